using System;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;

namespace Weltador.Application.ManageExcelReport
{
   ///<summary>
   /// When results from publicly available queries are transferred between Server and Client the results
   /// are passed as an ElredorView object. An ElredorView object is a Record object intended to make information 
   /// fetched from different Entities easier to handle. It can generally be seen as a temporary table 
   /// that is only present at the client (caller) side.
   /// <para>The ElredorView class <b>DsrdResultSet</b> is the view class for DSRD_RESULT_SET.</para>
   ///</summary>
   internal class DsrdResultSet : ElredorView
   {
      /// <summary>
      /// Built once on first access to Schema and shared by every DsrdResultSet, table and cursor
      /// in the process.
      /// </summary>
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Index of the first attribute declared here, equal to the number of attributes inherited
      /// from ElredorView. Each property getter adds its own position to it.
      /// </summary>
      private static int attributeOffset;


      ///<summary>
      /// DsrdResultSet is the constructor for this class.
      ///</summary>
      public DsrdResultSet() : base(Schema)
      {
      }

      /// <summary>
      /// Returns the ElredorDataColumnCollection ElredorDataColumnCollection containing the attribute metadata for this class.
      /// </summary>
      public static ElredorDataColumnCollection Schema
      {
         get
         {
            // The check and fill are not locked. Two threads reaching this at once could each
            // build a schema.
            if (schema == null)
               FillSchema();
            return DsrdResultSet.schema;
         }
      }

      /// <summary>
      /// Method for filling the attribute metadata of this class.
      /// </summary>
      private static void FillSchema()
      {
         // Inherits ElredorView.Schema, so the base attributes come first and the ones added below
         // follow them.
         ElredorDataColumnCollection newSchema = new ElredorDataColumnCollection("ManageExcelReport", "DsrdResultSet", "null", ElredorView.Schema);
         // Assigned before any columns are added, so a nested Schema lookup during the fill sees
         // this collection and does not start a second fill.
         schema = newSchema;
         newSchema.ObjectType = typeof(DsrdResultSet);
         newSchema.TableType = typeof(DsrdResultSetTable);
         newSchema.AggregateAttributeType = typeof(AggregateAttribute);
         newSchema.ArrayAttributeType = typeof(ArrayAttribute);

         // ElredorObject properties;
         newSchema.FormatString = "";
         newSchema.TermPath = "ManageExcelReport.DsrdResultSet";

         // Must be read before the first Add. If this moves below an Add, every getter reads the
         // wrong slot.
         attributeOffset = newSchema.Count;

         ElredorDataColumn column;
         // The order of these Add calls fixes the slots that the getters read. Columns added first
         // sit at attributeOffset, e.g. with 5 inherited attributes ResultSetId is at 5 and
         // UsedSourceType at 15.
         column = newSchema.Add("ResultSetId", (ElredorAttributeType)9, "ManageExcelReport.DsrdResultSet.ResultSetId", 1);
         column.Flags = (ElredorColumnProperties)(2);

         column = newSchema.Add("SetId", (ElredorAttributeType)9, "ManageExcelReport.DsrdResultSet.SetId", 2);
         column.Flags = (ElredorColumnProperties)(2);

         column = newSchema.Add("DsodId", (ElredorAttributeType)9, "ManageExcelReport.DsrdResultSet.DsodId", 3);
         column.Flags = (ElredorColumnProperties)(2);

         column = newSchema.Add("TemplateId", (ElredorAttributeType)11, "ManageExcelReport.DsrdResultSet.TemplateId", 4);
         column.Flags = (ElredorColumnProperties)(2);

         column = newSchema.Add("MinMaxUsed", (ElredorAttributeType)4, "ManageExcelReport.DsrdResultSet.MinMaxUsed", 5);
         column.Flags = (ElredorColumnProperties)(2);

         column = newSchema.Add("TooManyRows", (ElredorAttributeType)4, "ManageExcelReport.DsrdResultSet.TooManyRows", 6);
         column.Flags = (ElredorColumnProperties)(2);

         column = newSchema.Add("NumberOfRows", (ElredorAttributeType)9, "ManageExcelReport.DsrdResultSet.NumberOfRows", 7);
         column.Flags = (ElredorColumnProperties)(2);

         column = newSchema.Add("ExecutionTime", (ElredorAttributeType)9, "ManageExcelReport.DsrdResultSet.ExecutionTime", 8);
         column.Flags = (ElredorColumnProperties)(2);

         column = newSchema.Add("ExeTimePrecise", (ElredorAttributeType)10, "ManageExcelReport.DsrdResultSet.ExeTimePrecise", 9);
         column.Flags = (ElredorColumnProperties)(2);

         ElredorDataColumn enumColumn;
         enumColumn = newSchema.Add("ResultCategory", (ElredorAttributeType)7, "ManageExcelReport.DsrdResultSet.ResultCategory", 10);
         // The getter casts this slot to XlrDsodSetCategoryEnumerationAttribute, so this type and
         // the property type must stay the same.
         enumColumn.EnumerationType = typeof(XlrDsodSetCategoryEnumerationAttribute);
         enumColumn.Flags = (ElredorColumnProperties)(2);

         enumColumn = newSchema.Add("UsedSourceType", (ElredorAttributeType)7, "ManageExcelReport.DsrdResultSet.UsedSourceType", 11);
         enumColumn.EnumerationType = typeof(XlrSourceTypeEnumerationAttribute);
         enumColumn.Flags = (ElredorColumnProperties)(2);
         // The two array columns go last and take no position argument. They hold nested records
         // described by the row and item schemas.
         column = newSchema.Add("ResultRows", (ElredorAttributeType)2, "ManageExcelReport.DsrdResultSet.ResultRows");
         // This touches DsrdResultRow.Schema, so that schema is filled while this one is still
         // being built.
         column.ContainedRecordMeta = DsrdResultRow.Schema;
         column = newSchema.Add("ResultItems", (ElredorAttributeType)2, "ManageExcelReport.DsrdResultSet.ResultItems");
         column.ContainedRecordMeta = DsrdResultItem.Schema;
      }


      /// <summary>
      /// Gets the value of the <b>ElredorIntegerAttribute ResultSetId</b> object for this instance.
      /// </summary>
      public ElredorIntegerAttribute ResultSetId
      {
         get
         {
            // Slot positions follow the Add order in FillSchema. Inserting or removing a column
            // there shifts every following getter.
            return ((ElredorIntegerAttribute)base[attributeOffset]);
         }
      }


      /// <summary>
      /// Gets the value of the <b>ElredorIntegerAttribute SetId</b> object for this instance.
      /// </summary>
      public ElredorIntegerAttribute SetId
      {
         get
         {
            return ((ElredorIntegerAttribute)base[attributeOffset + 1]);
         }
      }


      /// <summary>
      /// Gets the value of the <b>ElredorIntegerAttribute DsodId</b> object for this instance.
      /// </summary>
      public ElredorIntegerAttribute DsodId
      {
         get
         {
            return ((ElredorIntegerAttribute)base[attributeOffset + 2]);
         }
      }


      /// <summary>
      /// Gets the value of the <b>ElredorTextAttribute TemplateId</b> object for this instance.
      /// </summary>
      public ElredorTextAttribute TemplateId
      {
         get
         {
            return ((ElredorTextAttribute)base[attributeOffset + 3]);
         }
      }


      /// <summary>
      /// Gets the value of the <b>ElredorBoolAttribute MinMaxUsed</b> object for this instance.
      /// </summary>
      public ElredorBoolAttribute MinMaxUsed
      {
         get
         {
            return ((ElredorBoolAttribute)base[attributeOffset + 4]);
         }
      }


      /// <summary>
      /// Gets the value of the <b>ElredorBoolAttribute TooManyRows</b> object for this instance.
      /// </summary>
      public ElredorBoolAttribute TooManyRows
      {
         get
         {
            return ((ElredorBoolAttribute)base[attributeOffset + 5]);
         }
      }


      /// <summary>
      /// Gets the value of the <b>ElredorIntegerAttribute NumberOfRows</b> object for this instance.
      /// </summary>
      public ElredorIntegerAttribute NumberOfRows
      {
         get
         {
            return ((ElredorIntegerAttribute)base[attributeOffset + 6]);
         }
      }


      /// <summary>
      /// Gets the value of the <b>ElredorIntegerAttribute ExecutionTime</b> object for this instance.
      /// </summary>
      public ElredorIntegerAttribute ExecutionTime
      {
         get
         {
            return ((ElredorIntegerAttribute)base[attributeOffset + 7]);
         }
      }


      /// <summary>
      /// Gets the value of the <b>ElredorNumberAttribute ExeTimePrecise</b> object for this instance.
      /// </summary>
      public ElredorNumberAttribute ExeTimePrecise
      {
         get
         {
            return ((ElredorNumberAttribute)base[attributeOffset + 8]);
         }
      }


      /// <summary>
      /// Gets the value of the <b>XlrDsodSetCategoryEnumerationAttribute ResultCategory</b> object for this instance.
      /// </summary>
      public XlrDsodSetCategoryEnumerationAttribute ResultCategory
      {
         get
         {
            return ((XlrDsodSetCategoryEnumerationAttribute)base[attributeOffset + 9]);
         }
      }


      /// <summary>
      /// Gets the value of the <b>XlrSourceTypeEnumerationAttribute UsedSourceType</b> object for this instance.
      /// </summary>
      public XlrSourceTypeEnumerationAttribute UsedSourceType
      {
         get
         {
            return ((XlrSourceTypeEnumerationAttribute)base[attributeOffset + 10]);
         }
      }


      /// <summary>
      /// Gets the value of the <b>DsrdResultRow.ArrayAttribute ResultRows</b> object for this instance.
      /// </summary>
      public DsrdResultRow.ArrayAttribute ResultRows
      {
         get
         {
            // Slot 11 is the first column added without a position number, right after
            // UsedSourceType.
            return ((DsrdResultRow.ArrayAttribute)base[attributeOffset + 11]);
         }
      }


      /// <summary>
      /// Gets the value of the <b>DsrdResultItem.ArrayAttribute ResultItems</b> object for this instance.
      /// </summary>
      public DsrdResultItem.ArrayAttribute ResultItems
      {
         get
         {
            return ((DsrdResultItem.ArrayAttribute)base[attributeOffset + 12]);
         }
      }

      /// <summary>
      /// Lets a single DsrdResultSet be held as a nested attribute of another record. The schema
      /// registers this type as AggregateAttributeType.
      /// </summary>
      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column)
         {
         }

         new public DsrdResultSet Aggregate
         {
            get
            {
               return (DsrdResultSet)GetValue();
            }

            set
            {
               SetValue(value);
            }
         }
      }

      /// <summary>
      /// Holds a nested list of DsrdResultSet records and exposes it as the typed table registered
      /// in TableType.
      /// </summary>
      internal class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column)
         : base(column)
         {
         }

         new public DsrdResultSetTable Table
         {
            get
            {
               return ((DsrdResultSetTable)(base.GetValue()));
            }
         }
      }
   }
}
