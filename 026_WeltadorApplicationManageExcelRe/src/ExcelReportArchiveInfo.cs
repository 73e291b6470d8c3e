using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Same key and header columns as ExcelReportArchive but without the two binary files or the PDF
   /// flag, so rows stay small when only listing reports.
   /// </summary>
   internal class ExcelReportArchiveInfo : Weltador.Elredor.Data.Typed.ElredorLUEntityView
   {
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Inherited attribute count. The five columns below follow it in Add order.
      /// </summary>
      private static int attributeOffset;

      public ExcelReportArchiveInfo() : base(Schema)
      {
      }

      /// <summary>
      /// Returns the ElredorDataColumnCollection ElredorDataColumnCollection containing the attribute metadata for this class.
      /// </summary>
      new public static ElredorDataColumnCollection Schema
      {
         get
         {
            // Lazy, unlocked fill, shared by every instance of this type.
            if (schema == null)
               FillSchema();
            return ExcelReportArchiveInfo.schema;
         }
      }

      /// <summary>
      /// Method for filling the attribute metadata of this class.
      /// </summary>
      private static void FillSchema()
      {
         // Belongs to the ManageExcelReport component but names ExcelReportArchive as its entity,
         // so it reads the same stored archive rows.
         ElredorDataColumnCollection newSchema = new ElredorDataColumnCollection("ManageExcelReport", "ExcelReportArchiveInfo", "ExcelReportArchive", ElredorLUEntityView.Schema);
         // Set before the columns are added, so a re-entrant Schema read during the fill returns
         // this collection.
         schema = newSchema;
         newSchema.ObjectType = typeof(ExcelReportArchiveInfo);
         newSchema.TableType = typeof(ExcelReportArchiveInfoTable);
         newSchema.AggregateAttributeType = typeof(AggregateAttribute);
         newSchema.ArrayAttributeType = typeof(ArrayAttribute);

         // ElredorObject properties;
         newSchema.FormatString = "";
         newSchema.TermPath = "ManageExcelReport.ExcelReportArchiveInfo";

         // Must precede the first Add. Moving it shifts every getter by the number of columns
         // added above it.
         attributeOffset = newSchema.Count;

         ElredorDataColumn column;
         // Primary key is ReportId plus ResultKey, matching ExcelReportArchive, so a row here
         // identifies the full archive record.
         column = newSchema.Add("ReportId", (ElredorAttributeType)11, "ExcelReportArchive.AbstractExcelReportArchive.ReportId", 1);
         newSchema.PrimaryKey.Add(column);

         column = newSchema.Add("ResultKey", (ElredorAttributeType)10, "ExcelReportArchive.AbstractExcelReportArchive.ResultKey", 2);
         newSchema.PrimaryKey.Add(column);

         newSchema.Add("CreatedBy", (ElredorAttributeType)11, "ExcelReportArchive.AbstractExcelReportArchive.CreatedBy", 3);
         newSchema.Add("CreatedDate", (ElredorAttributeType)13, "ExcelReportArchive.AbstractExcelReportArchive.CreatedDate", 4);
         // Unlike the key columns, this term path is under ManageExcelReport, not the archive
         // entity.
         newSchema.Add("ReportResultId", (ElredorAttributeType)10, "ManageExcelReport.ExcelReportArchiveInfo.ReportResultId", 5);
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
            // Last slot, offset plus 4. There are no file columns to read here.
            return ((ElredorNumberAttribute)base[attributeOffset + 4]);
         }
      }

      /// <summary>
      /// Wrapper for a single nested ExcelReportArchiveInfo record.
      /// </summary>
      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column)
         {
         }

         new public ExcelReportArchiveInfo Aggregate
         {
            get
            {
               return (ExcelReportArchiveInfo)GetValue();
            }

            set
            {
               SetValue(value);
            }
         }
      }

      /// <summary>
      /// Wrapper for a nested list of ExcelReportArchiveInfo, typed as ExcelReportArchiveInfoTable.
      /// </summary>
      internal class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column)
         : base(column)
         {
         }

         new public ExcelReportArchiveInfoTable Table
         {
            get
            {
               return ((ExcelReportArchiveInfoTable)(base.GetValue()));
            }
         }
      }
   }
}
