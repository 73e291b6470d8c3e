/*
 * Defines a typed data row for one drill-down URL item, with three text columns: DimensionItemId,
 * FactItemId and QueryColumnName. It also defines table, data set and cursor wrappers for these
 * rows. The column schema is built once, on the first read of Schema, and is shared by every row
 * and by the table, since both constructors read it. Each property reads its column by position
 * counted from attributeOffset, so the order of Add calls in FillSchema and the property offsets
 * must stay in step.
 */
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// One item of a drill-down URL, held in XlrFactMapDrillDownUrl.DrillDownUrlItems.
   /// </summary>
   internal class XlrFactMapDrillDownUrlItem : ElredorView
   {
      /// <summary>
      /// Shared by all instances; stays null until Schema is first read.
      /// </summary>
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Column count of the collection just before this type adds its own columns, so it indexes
      /// the first of them.
      /// </summary>
      private static int attributeOffset;

      /// <summary>
      /// Reading Schema here makes sure FillSchema has run, and attributeOffset is set, before any
      /// property of this row is used.
      /// </summary>
      public XlrFactMapDrillDownUrlItem() : base(Schema)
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
         // schema is assigned in the same statement that builds the collection, so a Schema read
         // later in this method returns this collection instead of calling FillSchema again.
         ElredorDataColumnCollection columns = schema = new ElredorDataColumnCollection("ManageExcelReport", "XlrFactMapDrillDownUrlItem", "null", ElredorView.Schema);
         columns.ObjectType = typeof(XlrFactMapDrillDownUrlItem);
         columns.TableType = typeof(XlrFactMapDrillDownUrlItemTable);
         columns.AggregateAttributeType = typeof(AggregateAttribute);
         columns.ArrayAttributeType = typeof(ArrayAttribute);
         columns.FormatString = "";
         columns.TermPath = "ManageExcelReport.XlrFactMapDrillDownUrlItem";
         // Taken before the three Add calls. If the collection held 4 columns here,
         // DimensionItemId is index 4, FactItemId 5 and QueryColumnName 6.
         attributeOffset = columns.Count;

         ElredorDataColumn column;
         column = columns.Add("DimensionItemId", ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapDrillDownUrlItem.DimensionItemId", 1);
         column = columns.Add("FactItemId", ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapDrillDownUrlItem.FactItemId", 2);
         column = columns.Add("QueryColumnName", ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapDrillDownUrlItem.QueryColumnName", 3);
      }

      public ElredorTextAttribute DimensionItemId
      {
         get
         {
            return ((ElredorTextAttribute)(this[attributeOffset]));
         }
      }

      public ElredorTextAttribute FactItemId
      {
         get
         {
            return ((ElredorTextAttribute)(this[attributeOffset + 1]));
         }
      }

      public ElredorTextAttribute QueryColumnName
      {
         get
         {
            return ((ElredorTextAttribute)(this[attributeOffset + 2]));
         }
      }

      /// <summary>
      /// Typed wrapper for a column holding a single XlrFactMapDrillDownUrlItem; FillSchema
      /// registers it as AggregateAttributeType.
      /// </summary>
      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column)
         {
         }

         public XlrFactMapDrillDownUrlItem Aggregate
         {
            get
            {
               return ((XlrFactMapDrillDownUrlItem)(GetValue()));
            }
            set
            {
               SetValue(value);
            }
         }
      }

      /// <summary>
      /// Typed wrapper for a column holding a table of these items, registered as
      /// ArrayAttributeType. It has no setter, so the table can be read here but not replaced.
      /// </summary>
      internal class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base(column)
         {
         }

         public XlrFactMapDrillDownUrlItemTable Table
         {
            get
            {
               return ((XlrFactMapDrillDownUrlItemTable)(GetValue()));
            }
         }
      }
   }

   internal class XlrFactMapDrillDownUrlItemTable : ElredorTypedDataTableBase
   {
      public XlrFactMapDrillDownUrlItemTable() : base(XlrFactMapDrillDownUrlItem.Schema)
      {
      }

      public void Add(XlrFactMapDrillDownUrlItem row)
      {
         Rows.Add(row);
      }

      /// <summary>
      /// Hides the base indexer and casts the row at index to the item type.
      /// </summary>
      new public XlrFactMapDrillDownUrlItem this[int index]
      {
         get { return ((XlrFactMapDrillDownUrlItem)(Rows[index])); }
      }
   }

   internal class XlrFactMapDrillDownUrlItemDataSet : ElredorTypedDataSetBase
   {
      private XlrFactMapDrillDownUrlItemTable table;

      public XlrFactMapDrillDownUrlItemDataSet() : base()
      {
         // Creates the single table once and registers it in Tables; the property below returns
         // that same instance.
         table = new XlrFactMapDrillDownUrlItemTable();
         Tables.Add(table);
      }

      [Browsable(false)]
      public XlrFactMapDrillDownUrlItemTable XlrFactMapDrillDownUrlItemTable
      {
         get { return table; }
      }
   }

   internal class XlrFactMapDrillDownUrlItemCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public XlrFactMapDrillDownUrlItem Current
      {
         get
         {
            return (XlrFactMapDrillDownUrlItem)CurrencyManager.Current;
         }
         set
         {
            // Selects an item by moving Position to that item's index in the bound list.
            CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
         }
      }

      public XlrFactMapDrillDownUrlItem this[int index]
      {
         get
         {
            return (XlrFactMapDrillDownUrlItem)CurrencyManager.List[index];
         }
      }
   }

}
