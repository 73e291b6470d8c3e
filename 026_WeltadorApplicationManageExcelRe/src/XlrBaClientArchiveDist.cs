/*
 * Defines the XlrBaClientArchiveDist record: a shared column schema built on first use, and typed
 * properties that read each attribute by its position in that schema. XlrBaClientArchive sets this
 * Schema as the contained record layout of its XlrBaClientArchiveDist array column.
 * XlrBaClientArchiveDistTable and its data set use the same Schema. The nested AggregateAttribute
 * and ArrayAttribute classes are registered in the schema as the types that wrap this record as a
 * single value or as a table.
 */
using System;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Record for Entity XlrBaClientArchiveDist.
   /// </summary>
   internal class XlrBaClientArchiveDist : ElredorLUEntityView
   {
      #region Static declarations

      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Number of columns inherited from ElredorLUEntityView.Schema, which is also the index of
      /// this record's first own column. It is set only inside FillSchema.
      /// </summary>
      private static int attributeOffset;
      #endregion

      #region Constructor

      /// <summary>
      /// The first construction reads Schema here and so builds the shared column collection. Every
      /// later instance reuses it.
      /// </summary>
      public XlrBaClientArchiveDist() : base(Schema)
      {
      
      }

      #endregion

      #region Layout Information

      /// <summary>
      /// Returns the schema information.
      /// The object X.Schema is mapped 1to1 to XlrBaClientArchiveDist.Schema,
      /// e.g. has references to all column and object definitions of X.
      /// </summary>
      public static ElredorDataColumnCollection Schema
      {
         get
         {
            if (schema == null)
            {
               FillSchema();
            }
            return schema;
         }
      }

      private static void FillSchema()
      {
         #region Initial Init
         ElredorDataColumn column;
         ElredorDataColumnCollection columns = new ElredorDataColumnCollection("XlrBaClientArchiveDist", "XlrBaClientArchiveDist", "XlrBaClientArchiveDist", ElredorLUEntityView.Schema);
         // The field is assigned before any column is added. Any read of Schema reached from the
         // steps below gets this partly filled collection and does not start FillSchema again.
         schema = columns;

         #endregion

         columns.ObjectType = typeof(XlrBaClientArchiveDist);
         columns.TableType = typeof(XlrBaClientArchiveDistTable);
         columns.AggregateAttributeType = typeof(AggregateAttribute);
         columns.ArrayAttributeType = typeof(ArrayAttribute);
         columns.FormatString = "";
         columns.TermPath = "XlrBaClientArchiveDist.XlrBaClientArchiveDist";

         // Read before the first Add, so it equals the index where InstanceId is placed.
         attributeOffset = columns.Count;
         #region Attributes

         column = columns.Add("InstanceId", ElredorAttributeType.Number, "XlrBaClientArchiveDist.AbstractXlrBaClientArchiveDist.InstanceId",1);
         // InstanceId and Username together make up the key columns this class adds. Both are
         // flagged NotQueryable.
         columns.PrimaryKey.Add(column);
         column.Flags = ElredorColumnProperties.NotQueryable;
         column = columns.Add("Username", ElredorAttributeType.Text, "XlrBaClientArchiveDist.AbstractXlrBaClientArchiveDist.Username",2);
         columns.PrimaryKey.Add(column);
         column.Flags = ElredorColumnProperties.NotQueryable;
         // ExpireDate gets no flag. Its term path is under
         // XlrBaClientArchiveDist.XlrBaClientArchiveDist rather than the Abstract prefix used by
         // the two key columns.
         column = columns.Add("ExpireDate", ElredorAttributeType.Date, "XlrBaClientArchiveDist.XlrBaClientArchiveDist.ExpireDate",3);
         #endregion
      }
      #endregion

      #region Attributes
      /// <summary>
      /// The column INSTANCE_ID description
      /// </summary>
      public ElredorNumberAttribute InstanceId
      {
         get { return (ElredorNumberAttribute)this[attributeOffset]; }
      }

      /// <summary>
      /// The column USERNAME description
      /// </summary>
      public ElredorTextAttribute Username
      {
         get { return (ElredorTextAttribute)this[attributeOffset+1]; }
      }

      /// <summary>
      /// The column EXPIRE_DATE description
      /// </summary>
      public ElredorDateAttribute ExpireDate
      {
         // Positions follow the order of the Add calls. With 5 inherited columns, for example,
         // InstanceId is at 5, Username at 6 and ExpireDate at 7. Reordering the Add calls breaks
         // these lookups.
         get { return (ElredorDateAttribute)this[attributeOffset+2]; }
      }
      #endregion

      #region Aggregate Attributes

      /// <summary>
      /// Holds the aggregated record of the column Aggregate.
      /// </summary>
      internal class AggregateAttribute : ElredorAggregateAttribute
      {
      
         public AggregateAttribute( ElredorDataColumn column ) : base(column)
         {
         }

         public XlrBaClientArchiveDist Aggregate
         {
            // The getter throws InvalidCastException if the stored value is not an
            // XlrBaClientArchiveDist.
            get { return (XlrBaClientArchiveDist)GetValue(); }
            set { SetValue(value); }
         }
      }

      #endregion

      #region Array Attributes
      /// <summary>
      /// Represents the relation to the attribute XlrBaClientArchiveDist.
      /// </summary>
      internal class ArrayAttribute : ElredorArrayAttribute
      {
      
      
         public ArrayAttribute( ElredorDataColumn column ) : base(column)
         {
         
         }

		  public XlrBaClientArchiveDistTable Table
         {
            get{ return (XlrBaClientArchiveDistTable)GetValue(); }
         }
      }

      #endregion
   
   }
}
