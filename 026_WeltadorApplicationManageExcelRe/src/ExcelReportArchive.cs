using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Archived report entity: the spreadsheet file, an optional PDF file and a flag telling which
   /// is stored. Keyed by ReportId plus ResultKey.
   /// </summary>
   internal class ExcelReportArchive : Weltador.Elredor.Data.Typed.ElredorLUEntityView
   {
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Number of attributes inherited from ElredorLUEntityView. The getters read at this offset plus
      /// their own position.
      /// </summary>
      private static int attributeOffset;

      public ExcelReportArchive() : base(Schema)
      {
      }

      /// <summary>
      /// Returns the ElredorDataColumnCollection ElredorDataColumnCollection containing the attribute metadata for this class.
      /// </summary>
      new public static ElredorDataColumnCollection Schema
      {
         get
         {
            // Unlocked lazy fill. Simultaneous first use from two threads could build the schema
            // twice.
            if (schema == null)
               FillSchema();
            return ExcelReportArchive.schema;
         }
      }

      /// <summary>
      /// Method for filling the attribute metadata of this class.
      /// </summary>
      private static void FillSchema()
      {
         // Unlike the view records, this schema is named after the entity itself,
         // ExcelReportArchive, and inherits the entity base schema.
         ElredorDataColumnCollection newSchema = new ElredorDataColumnCollection("ExcelReportArchive", "ExcelReportArchive", "ExcelReportArchive", ElredorLUEntityView.Schema);
         // Published before the columns are added, so nested Schema access during the fill does
         // not recurse.
         schema = newSchema;
         newSchema.ObjectType = typeof(ExcelReportArchive);
         newSchema.TableType = typeof(ExcelReportArchiveTable);
         newSchema.AggregateAttributeType = typeof(AggregateAttribute);
         newSchema.ArrayAttributeType = typeof(ArrayAttribute);

         // ElredorObject properties;
         newSchema.FormatString = "";
         newSchema.TermPath = "ExcelReportArchive.ExcelReportArchive";

         // Captured before any Add, so it points at ReportId.
         attributeOffset = newSchema.Count;

         ElredorDataColumn column;
         // ReportId and ResultKey together form the primary key, in this order. Both must be set
         // to identify an archive row.
         column = newSchema.Add("ReportId", (ElredorAttributeType)11, "ExcelReportArchive.AbstractExcelReportArchive.ReportId", 1);
         newSchema.PrimaryKey.Add(column);

         column = newSchema.Add("ResultKey", (ElredorAttributeType)10, "ExcelReportArchive.AbstractExcelReportArchive.ResultKey", 2);
         newSchema.PrimaryKey.Add(column);

         newSchema.Add("CreatedBy", (ElredorAttributeType)11, "ExcelReportArchive.AbstractExcelReportArchive.CreatedBy", 3);
         newSchema.Add("CreatedDate", (ElredorAttributeType)13, "ExcelReportArchive.AbstractExcelReportArchive.CreatedDate", 4);
         newSchema.Add("ReportResultId", (ElredorAttributeType)10, "ExcelReportArchive.ExcelReportArchive.ReportResultId", 5);
         // ReportFile and PdfReportFile are binary columns, so a fetched row can carry both files
         // in memory.
         newSchema.Add("ReportFile", (ElredorAttributeType)3, "ExcelReportArchive.ExcelReportArchive.ReportFile", 6);
         newSchema.Add("PdfReportFile", (ElredorAttributeType)3, "ExcelReportArchive.ExcelReportArchive.PdfReportFile", 7);
         // The getters read these in Add order, e.g. StoredAsPdf is at offset plus 7.
         newSchema.Add("StoredAsPdf", (ElredorAttributeType)4, "ExcelReportArchive.ExcelReportArchive.StoredAsPdf", 8);
      }


      /// <summary>
      /// Gets the value of the <b>ElredorTextAttribute ReportId</b> object for this instance.
      /// </summary>
      public ElredorTextAttribute ReportId
      {
         get
         {
            return ((ElredorTextAttribute)base[attributeOffset]);
         }
      }
      /// <summary>
      /// Gets the value of the <b>ElredorNumberAttribute ResultKey</b> object for this instance.
      /// </summary>
      public ElredorNumberAttribute ResultKey
      {
         get
         {
            return ((ElredorNumberAttribute)base[attributeOffset + 1]);
         }
      }
      /// <summary>
      /// Gets the value of the <b>ElredorTextAttribute CreatedBy</b> object for this instance.
      /// </summary>
      public ElredorTextAttribute CreatedBy
      {
         get
         {
            return ((ElredorTextAttribute)base[attributeOffset + 2]);
         }
      }
      /// <summary>
      /// Gets the value of the <b>ElredorTimeStampAttribute CreatedDate</b> object for this instance.
      /// </summary>
      public ElredorTimeStampAttribute CreatedDate
      {
         get
         {
            return ((ElredorTimeStampAttribute)base[attributeOffset + 3]);
         }
      }
      /// <summary>
      /// Gets the value of the <b>ElredorNumberAttribute ReportResultId</b> object for this instance.
      /// </summary>
      public ElredorNumberAttribute ReportResultId
      {
         get
         {
            return ((ElredorNumberAttribute)base[attributeOffset + 4]);
         }
      }
      /// <summary>
      /// Gets the value of the <b>ElredorBinaryAttribute ReportFile</b> object for this instance.
      /// </summary>
      public ElredorBinaryAttribute ReportFile
      {
         get
         {
            return ((ElredorBinaryAttribute)base[attributeOffset + 5]);
         }
      }
      /// <summary>
      /// Gets the value of the <b>ElredorBinaryAttribute PdfReportFile</b> object for this instance.
      /// </summary>
      public ElredorBinaryAttribute PdfReportFile
      {
         get
         {
            return ((ElredorBinaryAttribute)base[attributeOffset + 6]);
         }
      }
      /// <summary>
      /// Gets the value of the <b>ElredorBoolAttribute StoredAsPdf</b> object for this instance.
      /// </summary>
      public ElredorBoolAttribute StoredAsPdf
      {
         get
         {
            // The last slot. New columns must be added after StoredAsPdf in FillSchema, or this
            // index moves.
            return ((ElredorBoolAttribute)base[attributeOffset + 7]);
         }
      }

      /// <summary>
      /// Wrapper for a single nested ExcelReportArchive record.
      /// </summary>
      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column)
         {
         }

         new public ExcelReportArchive Aggregate
         {
            get
            {
               return (ExcelReportArchive)GetValue();
            }

            set
            {
               SetValue(value);
            }
         }
      }

      /// <summary>
      /// Wrapper for a nested list of ExcelReportArchive, exposed as an ExcelReportArchiveTable.
      /// </summary>
      internal class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column)
         : base(column)
         {
         }

         new public ExcelReportArchiveTable Table
         {
            get
            {
               return ((ExcelReportArchiveTable)(base.GetValue()));
            }
         }
      }
   }
}
