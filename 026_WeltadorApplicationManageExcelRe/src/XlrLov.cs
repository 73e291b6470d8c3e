/*
 * Defines a typed record holding one integer, the report result id of a list-of-values run, with
 * its typed table, data set and cursor. The schema is built on the first read of Schema and adds
 * that one column after the columns of ElredorView.Schema. The table, data set and cursor follow
 * the same pattern as the other record types: the data set owns one table, and the cursor works
 * through a CurrencyManager.
 */
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Result of a list-of-values run (DesignXlrReport/ExecuteXlrReport.GetLov): the id of the report result that holds the values.
   /// </summary>
   internal class XlrLov : ElredorView
   {
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Equals the inherited column count; ReportResultId, the only added column, lives in this
      /// slot.
      /// </summary>
      private static int attributeOffset;

      public XlrLov() : base(Schema)
      {
      }

      public static ElredorDataColumnCollection Schema
      {
         get
         {
            if (schema == null)
               FillSchema();
            return schema;
         }
      }

      private static void FillSchema()
      {
         // schema is set before the column is added, so a nested Schema read sees this collection
         // rather than starting a second fill.
         ElredorDataColumnCollection columns = schema = new ElredorDataColumnCollection("ManageExcelReport", "XlrLov", "null", ElredorView.Schema);
         columns.ObjectType = typeof(XlrLov);
         columns.TableType = typeof(XlrLovTable);
         columns.AggregateAttributeType = typeof(AggregateAttribute);
         columns.ArrayAttributeType = typeof(ArrayAttribute);
         columns.FormatString = "";
         columns.TermPath = "ManageExcelReport.XlrLov";
         attributeOffset = columns.Count;

         ElredorDataColumn column;
         // The one column is an Integer, so its attribute is an ElredorIntegerAttribute, which the
         // getter's cast relies on.
         column = columns.Add("ReportResultId", ElredorAttributeType.Integer, "ManageExcelReport.XlrLov.ReportResultId", 1);
      }

      public ElredorIntegerAttribute ReportResultId
      {
         get
         {
            return ((ElredorIntegerAttribute)(this[attributeOffset]));
         }
      }

      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column)
         {
         }

         public XlrLov Aggregate
         {
            get
            {
               return ((XlrLov)(GetValue()));
            }
            set
            {
               SetValue(value);
            }
         }
      }

      internal class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base(column)
         {
         }

         public XlrLovTable Table
         {
            get
            {
               return ((XlrLovTable)(GetValue()));
            }
         }
      }
   }

   internal class XlrLovTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Reading XlrLov.Schema here builds the schema if needed, so a table can be created before
      /// any record.
      /// </summary>
      public XlrLovTable() : base(XlrLov.Schema)
      {
      }

      public void Add(XlrLov row)
      {
         Rows.Add(row);
      }

      new public XlrLov this[int index]
      {
         // The new modifier hides the base indexer, so the typed cast applies only when the table
         // is held as an XlrLovTable.
         get { return ((XlrLov)(Rows[index])); }
      }
   }

   internal class XlrLovDataSet : ElredorTypedDataSetBase
   {
      private XlrLovTable table;

      public XlrLovDataSet() : base()
      {
         // The one table is created here and registered in Tables; the property below returns the
         // same instance.
         table = new XlrLovTable();
         Tables.Add(table);
      }

      [Browsable(false)]
      public XlrLovTable XlrLovTable
      {
         get { return table; }
      }
   }

   internal class XlrLovCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public XlrLov Current
      {
         get
         {
            return (XlrLov)CurrencyManager.Current;
         }
         set
         {
            // Moves the CurrencyManager to the record's index in the bound list, so value must be
            // a row of that list.
            CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
         }
      }

      public XlrLov this[int index]
      {
         get
         {
            return (XlrLov)CurrencyManager.List[index];
         }
      }
   }

}
