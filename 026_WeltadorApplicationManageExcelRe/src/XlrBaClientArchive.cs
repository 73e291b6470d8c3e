using System;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Record for Entity XlrBaClientArchive.
   /// </summary>
   internal class XlrBaClientArchive : ElredorLUEntityView
   {
      #region Static declarations

      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      #endregion

      #region Constructor

      /// <summary>
      /// The schema is built on first use and shared by every instance, so all records of this type
      /// carry the same column layout.
      /// </summary>
      public XlrBaClientArchive() : base(Schema)
      {
      
      }

      #endregion

      #region Layout Information

      /// <summary>
      /// Returns the schema information.
      /// The object X.Schema is mapped 1to1 to XlrBaClientArchive.Schema,
      /// e.g. has references to all column and object definitions of X.
      /// </summary>
      public static ElredorDataColumnCollection Schema
      {
         get
         {
            // The schema is built lazily on first access with no locking, so two threads touching
            // it for the first time could both run FillSchema.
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
         ElredorDataColumnCollection columns = new ElredorDataColumnCollection("XlrBaClientArchive", "XlrBaClientArchive", "XlrBaClientArchive", ElredorLUEntityView.Schema);
         // The field is assigned before any columns are added, so a read of Schema during the rest
         // of FillSchema gets the partly filled collection instead of starting a second build.
         schema = columns;

         #endregion

         columns.ObjectType = typeof(XlrBaClientArchive);
         columns.TableType = typeof(XlrBaClientArchiveTable);
         columns.AggregateAttributeType = typeof(AggregateAttribute);
         columns.ArrayAttributeType = typeof(ArrayAttribute);
         columns.FormatString = "";
         columns.TermPath = "XlrBaClientArchive.XlrBaClientArchive";

         // Columns inherited from ElredorLUEntityView.Schema come first, so this count is where this
         // entity's own columns begin. Each accessor below reads attributeOffset plus its position
         // in the Add sequence, so inserting, removing or reordering an Add shifts every later
         // accessor.
         attributeOffset = columns.Count;
         #region Attributes

         column = columns.Add("InstanceId", ElredorAttributeType.Number, "XlrBaClientArchive.AbstractXlrBaClientArchive.InstanceId",1);
         // InstanceId is the only primary key column, so each archive row is identified by this
         // number alone.
         columns.PrimaryKey.Add(column);
         column.Flags = ElredorColumnProperties.NotQueryable;
         column = columns.Add("FileName", ElredorAttributeType.Text, "XlrBaClientArchive.AbstractXlrBaClientArchive.FileName",2);
         column.Flags = ElredorColumnProperties.NotQueryable;
         column = columns.Add("Description", ElredorAttributeType.Text, "XlrBaClientArchive.AbstractXlrBaClientArchive.Description",3);
         column.Flags = ElredorColumnProperties.NotQueryable;
         column = columns.Add("CreatedDate", ElredorAttributeType.TimeStamp, "XlrBaClientArchive.AbstractXlrBaClientArchive.CreatedDate",4);
         column.Flags = ElredorColumnProperties.NotQueryable;
         column = columns.Add("Owner", ElredorAttributeType.Text, "XlrBaClientArchive.AbstractXlrBaClientArchive.Owner",5);
         column.Flags = ElredorColumnProperties.NotQueryable;
         column = columns.Add("ExpireDate", ElredorAttributeType.Date, "XlrBaClientArchive.AbstractXlrBaClientArchive.ExpireDate",6);
         column.Flags = ElredorColumnProperties.NotQueryable;
         // From here on no NotNull flag is set, so these columns may be left empty.
         column = columns.Add("TemplateId", ElredorAttributeType.Text, "XlrBaClientArchive.AbstractXlrBaClientArchive.TemplateId",7);
         column = columns.Add("OfflineExportFileName", ElredorAttributeType.Text, "XlrBaClientArchive.AbstractXlrBaClientArchive.OfflineExportFileName",8);
         column = columns.Add("OfflineExportPath", ElredorAttributeType.Text, "XlrBaClientArchive.AbstractXlrBaClientArchive.OfflineExportPath",9);
         column = columns.Add("OfflineExportMachineId", ElredorAttributeType.Text, "XlrBaClientArchive.AbstractXlrBaClientArchive.OfflineExportMachineId",10);
         column = columns.Add("ExcelVersion", ElredorAttributeType.Text, "XlrBaClientArchive.AbstractXlrBaClientArchive.ExcelVersion",11);
         // ReportFile is the last plain column and holds the report content as binary. It is the
         // only one whose path names the concrete view rather than the abstract entity.
         column = columns.Add("ReportFile", ElredorAttributeType.Binary, "XlrBaClientArchive.XlrBaClientArchive.ReportFile",12);
         // This array column has no trailing sequence number, unlike the ones above, and its
         // distribution rows are typed by the XlrBaClientArchiveDist schema assigned next.
         column = columns.Add("XlrBaClientArchiveDist", ElredorAttributeType.Array, "XlrBaClientArchive.XlrBaClientArchive.XlrBaClientArchiveDist");
         // Reading XlrBaClientArchiveDist.Schema here builds the child schema if it has not been
         // built yet.
         column.ContainedRecordMeta = Weltador.Application.ManageExcelReport.XlrBaClientArchiveDist.Schema;
         #endregion
      }
      #endregion

      #region Attributes
      /// <summary>
      /// The column INSTANCE_ID description
      /// </summary>
      public ElredorNumberAttribute InstanceId
      {
         // The offset plus 0 is the first column added after the inherited ones; the other
         // accessors count up from here in the order of FillSchema.
         get { return (ElredorNumberAttribute)this[attributeOffset]; }
      }

      /// <summary>
      /// The column FILE_NAME description
      /// </summary>
      public ElredorTextAttribute FileName
      {
         get { return (ElredorTextAttribute)this[attributeOffset+1]; }
      }

      /// <summary>
      /// The column DESCRIPTION description
      /// </summary>
      public ElredorTextAttribute Description
      {
         get { return (ElredorTextAttribute)this[attributeOffset+2]; }
      }

      /// <summary>
      /// The column CREATED_DATE description
      /// </summary>
      public ElredorTimeStampAttribute CreatedDate
      {
         get { return (ElredorTimeStampAttribute)this[attributeOffset+3]; }
      }

      /// <summary>
      /// The column OWNER description
      /// </summary>
      public ElredorTextAttribute Owner
      {
         get { return (ElredorTextAttribute)this[attributeOffset+4]; }
      }

      /// <summary>
      /// The column EXPIRE_DATE description
      /// </summary>
      public ElredorDateAttribute ExpireDate
      {
         get { return (ElredorDateAttribute)this[attributeOffset+5]; }
      }

      /// <summary>
      /// The column TEMPLATE_ID description
      /// </summary>
      public ElredorTextAttribute TemplateId
      {
         get { return (ElredorTextAttribute)this[attributeOffset+6]; }
      }

      /// <summary>
      /// The column OFFLINE_EXPORT_FILE_NAME description
      /// </summary>
      public ElredorTextAttribute OfflineExportFileName
      {
         get { return (ElredorTextAttribute)this[attributeOffset+7]; }
      }

      /// <summary>
      /// The column OFFLINE_EXPORT_PATH description
      /// </summary>
      public ElredorTextAttribute OfflineExportPath
      {
         get { return (ElredorTextAttribute)this[attributeOffset+8]; }
      }

      /// <summary>
      /// The column OFFLINE_EXPORT_MACHINE_ID description
      /// </summary>
      public ElredorTextAttribute OfflineExportMachineId
      {
         get { return (ElredorTextAttribute)this[attributeOffset+9]; }
      }

      /// <summary>
      /// The column EXCEL_VERSION description
      /// </summary>
      public ElredorTextAttribute ExcelVersion
      {
         get { return (ElredorTextAttribute)this[attributeOffset+10]; }
      }

      /// <summary>
      /// The column REPORT_FILE description
      /// </summary>
      public ElredorBinaryAttribute ReportFile
      {
         get { return (ElredorBinaryAttribute)this[attributeOffset+11]; }
      }

      /// <summary>
      /// The column XlrBaClientArchiveDist description
      /// </summary>
      public XlrBaClientArchiveDist.ArrayAttribute XlrBaClientArchiveDist
      {
         // Offset plus 12 is the distribution array, the thirteenth column added, and it relies on
         // ReportFile staying at plus 11.
         get { return (XlrBaClientArchiveDist.ArrayAttribute)this[attributeOffset+12]; }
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

         public XlrBaClientArchive Aggregate
         {
            get { return (XlrBaClientArchive)GetValue(); }
            set { SetValue(value); }
         }
      }

      #endregion

      #region Array Attributes
      /// <summary>
      /// Represents the relation to the attribute XlrBaClientArchive.
      /// </summary>
      internal class ArrayAttribute : ElredorArrayAttribute
      {
      
      
         public ArrayAttribute( ElredorDataColumn column ) : base(column)
         {
         
         }

		  /// <summary>
		  /// The cast assumes the framework stores an XlrBaClientArchiveTable in this attribute,
		  /// which follows from the TableType registered in FillSchema.
		  /// </summary>
		  public XlrBaClientArchiveTable Table
         {
            get{ return (XlrBaClientArchiveTable)GetValue(); }
         }
      }

      #endregion
   
   }
}
