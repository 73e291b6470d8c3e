/*
 * Defines a typed Dsod row on ElredorLUEntityView with scalar columns, a two-part key and two
 * nested array columns, plus a table and a data set for it. Reading Schema builds the collection
 * once. While doing so, FillSchema reads DsodSet.Schema and DsodStructureRequest.Schema and
 * records them as the contents of the Sets and StructureRequests columns. Each accessor casts the
 * column at attributeOffset plus its Add position, so the nested columns come back as those types'
 * ArrayAttribute classes.
 */
namespace Weltador.Application.ManageExcelReport
{
   using System;
   using System.ComponentModel;
   using Weltador.Elredor.Data;
   using Weltador.Elredor.Data.Typed;

   
   
   internal class Dsod : ElredorLUEntityView
   {
      /// <summary>
      /// Null until Schema is first read. After that, all Dsod rows and DsodTable instances share
      /// it.
      /// </summary>
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;

      #region Constructors

      public Dsod() : base(Schema)
      {
      }

      #endregion

      #region Meta Methods

      public static ElredorDataColumnCollection Schema
      {
         get
         {
            if( schema == null )
            {
               FillSchema();
            }
                  
            return schema;
         }
      }
      
      private static void FillSchema()
      {
         schema = new ElredorDataColumnCollection("Dsod", "Dsod", "Dsod", Weltador.Elredor.Data.Typed.ElredorLUEntityView.Schema);
         schema.ObjectType = typeof(Dsod);
         schema.TableType = typeof(DsodTable);
         schema.AggregateAttributeType = typeof(Dsod.AggregateAttribute);
         schema.ArrayAttributeType = typeof(Dsod.ArrayAttribute);
         schema.FormatString = "";
         schema.TermPath = "Dsod.Dsod";
         // Taken before the Add calls. With N inherited columns, TemplateId is at N, SourceType at
         // N + 4 and StructureRequests at N + 6.
         attributeOffset = schema.Count;
         ElredorDataColumn column;
         column = schema.Add("TemplateId", ElredorAttributeType.Text, "Dsod.AbstractDsod.TemplateId", 1);
         // TemplateId and DsodId are the two columns this method adds to the primary key, in that
         // order.
         schema.PrimaryKey.Add(column);
         column = schema.Add("DsodId", ElredorAttributeType.Integer, "Dsod.AbstractDsod.DsodId", 2);
         schema.PrimaryKey.Add(column);
         column = schema.Add("CreatedBy", ElredorAttributeType.Text, "Dsod.AbstractDsod.CreatedBy", 3);
         column = schema.Add("CreatedDate", ElredorAttributeType.TimeStamp, "Dsod.AbstractDsod.CreatedDate", 4);
         column = schema.Add("SourceType", ElredorAttributeType.Enumeration, "Dsod.Dsod.SourceType", 5);
         column.EnumerationType = typeof(XlrSourceTypeEnumerationAttribute);
         // Array columns are added without the trailing number the scalar columns take.
         // ContainedRecordMeta records the schema of the records each one holds.
         column = schema.Add("Sets", ElredorAttributeType.Array, "Dsod.Dsod.Sets");
         column.ContainedRecordMeta = Weltador.Application.ManageExcelReport.DsodSet.Schema;
         column = schema.Add("StructureRequests", ElredorAttributeType.Array, "Dsod.Dsod.StructureRequests");
         column.ContainedRecordMeta = Weltador.Application.ManageExcelReport.DsodStructureRequest.Schema;
      }
      #endregion

      #region Attribute Accessors
      public ElredorTextAttribute TemplateId
      {
         get
         {
            return (ElredorTextAttribute)this[attributeOffset];
         }
      }   
      public ElredorIntegerAttribute DsodId
      {
         get
         {
            return (ElredorIntegerAttribute)this[attributeOffset + 1];
         }
      }   
      public ElredorTextAttribute CreatedBy
      {
         get
         {
            return (ElredorTextAttribute)this[attributeOffset + 2];
         }
      }   
      public ElredorTimeStampAttribute CreatedDate
      {
         get
         {
            return (ElredorTimeStampAttribute)this[attributeOffset + 3];
         }
      }   
      public XlrSourceTypeEnumerationAttribute SourceType
      {
         get
         {
            return (XlrSourceTypeEnumerationAttribute)this[attributeOffset + 4];
         }
      }   
      public Weltador.Application.ManageExcelReport.DsodSet.ArrayAttribute Sets
      {
         get
         {
            // The cast to DsodSet.ArrayAttribute matches the DsodSet schema given to this column
            // as ContainedRecordMeta.
            return (Weltador.Application.ManageExcelReport.DsodSet.ArrayAttribute)this[attributeOffset + 5];
         }
      }   
      public Weltador.Application.ManageExcelReport.DsodStructureRequest.ArrayAttribute StructureRequests
      {
         get
         {
            // Offset 6 is the last column added. The cast matches the DsodStructureRequest schema
            // set on it.
            return (Weltador.Application.ManageExcelReport.DsodStructureRequest.ArrayAttribute)this[attributeOffset + 6];
         }
      }   
      #endregion
      #region View Classes
      /// <summary>
      /// Registered as the schema's AggregateAttributeType. It gets and sets the column value as a
      /// Dsod.
      /// </summary>
      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column)
         {
         }

         public Dsod Aggregate
         {
            get
            {
               return (Dsod)GetValue();
            }
            set
            {
               SetValue(value);
            }
         }
      }

      /// <summary>
      /// Registered as the schema's ArrayAttributeType. This is the same pattern Sets and
      /// StructureRequests use for their contained records. Table casts the column value to
      /// DsodTable and has no setter.
      /// </summary>
      internal class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base(column)
         {
         }

         public DsodTable Table
         {
            get
            {
               return (DsodTable)GetValue();
            }
         }
      }

      #endregion
   }

   /// <summary>
   /// Represents a typed data table.
   /// </summary>
   internal class DsodTable : ElredorTypedDataTableBase
   {
      public DsodTable() : base(Dsod.Schema)
      {
      }
            
      public void Add(Dsod row)
      {
         Rows.Add(row);
      }

      /// <summary>
      /// Hides the base indexer so callers get a Dsod without casting Rows themselves.
      /// </summary>
      public new Dsod this[int index]
      {
         get
         {
            return (Dsod)Rows[index];
         }
      }
   }

   /// <summary>
   /// Represents a typed data set.
   /// </summary>
   internal class DsodDataSet : ElredorTypedDataSetBase
   {
      DsodTable table;

      public DsodDataSet()
      {
         // Creates the only table this data set holds and registers it in Tables. The DsodTable
         // property returns that same instance.
         this.table = new DsodTable();
         Tables.Add(this.table);
      }

      [Browsable(false)]
      public DsodTable DsodTable
      {
         get
         {
            return table;
         }
      }
   }   

}
