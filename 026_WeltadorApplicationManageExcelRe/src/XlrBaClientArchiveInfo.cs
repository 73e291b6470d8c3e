/*
 * Defines the XlrBaClientArchiveInfo record: a shared column schema built on demand, and typed
 * properties that fetch each attribute by its position in that schema. Its eleven columns repeat
 * the scalar columns of XlrBaClientArchive in the same order and with the same term paths and
 * flags, but it has no ReportFile binary column and no XlrBaClientArchiveDist array.
 * XlrBaClientArchiveInfoTable and its data set take their layout from this Schema. The nested
 * AggregateAttribute and ArrayAttribute types are registered as wrappers for this record as a
 * single value or as a table.
 */
using System;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Record for Entity XlrBaClientArchiveInfo.
   /// </summary>
   internal class XlrBaClientArchiveInfo : ElredorLUEntityView
   {
      #region Static declarations

      /// <summary>
      /// Shared by all instances. It stays null until Schema is first read.
      /// </summary>
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Index of the first column this class adds, equal to the number of columns inherited from
      /// ElredorLUEntityView.Schema. It is set inside FillSchema, and the constructor reads Schema,
      /// so an instance always sees it set.
      /// </summary>
      private static int attributeOffset;
      #endregion

      #region Constructor

      public XlrBaClientArchiveInfo() : base(Schema)
      {
      
      }

      #endregion

      #region Layout Information

      /// <summary>
      /// Returns the schema information.
      /// The object X.Schema is mapped 1to1 to XlrBaClientArchiveInfo.Schema,
      /// e.g. has references to all column and object definitions of X.
      /// </summary>
      public static ElredorDataColumnCollection Schema
      {
         get
         {
            // A null field means the schema has not been built yet. FillSchema assigns the field,
            // so later reads go straight to the return.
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
         // The first two names differ from the ones XlrBaClientArchive passes, while the column
         // term paths below still point into XlrBaClientArchive.AbstractXlrBaClientArchive.
         ElredorDataColumnCollection columns = new ElredorDataColumnCollection("ManageExcelReport", "XlrBaClientArchiveInfo", "XlrBaClientArchive", ElredorLUEntityView.Schema);
         // Assigned before the columns are added. A read of Schema reached while filling returns
         // this collection instead of entering FillSchema again.
         schema = columns;

         #endregion

         columns.ObjectType = typeof(XlrBaClientArchiveInfo);
         columns.TableType = typeof(XlrBaClientArchiveInfoTable);
         columns.AggregateAttributeType = typeof(AggregateAttribute);
         columns.ArrayAttributeType = typeof(ArrayAttribute);
         columns.FormatString = "";
         columns.TermPath = "ManageExcelReport.XlrBaClientArchiveInfo";

         // Taken before the first Add, so it is the index InstanceId receives.
         attributeOffset = columns.Count;
         #region Attributes

         column = columns.Add("InstanceId", ElredorAttributeType.Number, "XlrBaClientArchive.AbstractXlrBaClientArchive.InstanceId",1);
         // InstanceId is the one key column this class adds.
         columns.PrimaryKey.Add(column);
         // Every column from InstanceId through ExpireDate is flagged NotQueryable. TemplateId and
         // the columns after it are given no flag.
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
         column = columns.Add("TemplateId", ElredorAttributeType.Text, "XlrBaClientArchive.AbstractXlrBaClientArchive.TemplateId",7);
         column = columns.Add("OfflineExportFileName", ElredorAttributeType.Text, "XlrBaClientArchive.AbstractXlrBaClientArchive.OfflineExportFileName",8);
         column = columns.Add("OfflineExportPath", ElredorAttributeType.Text, "XlrBaClientArchive.AbstractXlrBaClientArchive.OfflineExportPath",9);
         column = columns.Add("OfflineExportMachineId", ElredorAttributeType.Text, "XlrBaClientArchive.AbstractXlrBaClientArchive.OfflineExportMachineId",10);
         // Adding a new column after ExcelVersion keeps every accessor offset valid. An Add placed
         // earlier shifts every later column by one.
         column = columns.Add("ExcelVersion", ElredorAttributeType.Text, "XlrBaClientArchive.AbstractXlrBaClientArchive.ExcelVersion",11);
         #endregion
      }
      #endregion

      #region Attributes
      /// <summary>
      /// The column INSTANCE_ID description
      /// </summary>
      public ElredorNumberAttribute InstanceId
      {
         // Positions follow the order of the Add calls. If the base schema supplied 4 columns,
         // InstanceId would be at 4, FileName at 5 and ExcelVersion at 14.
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
         // The cast matches the TimeStamp type given to CreatedDate. ExpireDate, further down, is
         // a Date column and uses ElredorDateAttribute.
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
         // ExcelVersion sits at attributeOffset+10 because it is the eleventh of the eleven
         // columns added.
         get { return (ElredorTextAttribute)this[attributeOffset+10]; }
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

         public XlrBaClientArchiveInfo Aggregate
         {
            // Throws InvalidCastException if the stored value is not an XlrBaClientArchiveInfo.
            get { return (XlrBaClientArchiveInfo)GetValue(); }
            set { SetValue(value); }
         }
      }

      #endregion

      #region Array Attributes
      /// <summary>
      /// Represents the relation to the attribute XlrBaClientArchiveInfo.
      /// </summary>
      internal class ArrayAttribute : ElredorArrayAttribute
      {
      
      
         public ArrayAttribute( ElredorDataColumn column ) : base(column)
         {
         
         }

		  public XlrBaClientArchiveInfoTable Table
         {
            // Casts the attribute's value to XlrBaClientArchiveInfoTable, the TableType registered
            // in this schema.
            get{ return (XlrBaClientArchiveInfoTable)GetValue(); }
         }
      }

      #endregion
   
   }
}
