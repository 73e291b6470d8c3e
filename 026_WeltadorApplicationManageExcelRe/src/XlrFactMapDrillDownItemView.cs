/*
 * Defines the typed record for one drill-down item, plus its table, a data set that holds one such
 * table, and a cursor over bound rows. FillSchema runs on the first read of Schema and appends
 * three columns after the base ElredorView columns: two text columns and one integer column, with
 * no array columns. The typed properties read these columns at attributeOffset, attributeOffset +
 * 1 and attributeOffset + 2. The table, data set and cursor cast stored rows back to
 * XlrFactMapDrillDownItem.
 */
namespace Weltador.Application.ManageExcelReport
{
   using System;
   using System.ComponentModel;
   using System.Windows.Forms;
   using DataObjects=Weltador.Elredor.Data;
   using DataSetTyping=Weltador.Elredor.Data.Typed;
   using Weltador.Elredor.Feature;

   /// <summary>
   /// Every instance passes the same static Schema to the base constructor.
   /// </summary>
   class XlrFactMapDrillDownItem : DataSetTyping.ElredorView
   {
      /// <summary>
      /// Null until Schema is first read. FillSchema assigns it before adding columns.
      /// </summary>
      private static DataObjects.ElredorDataColumnCollection schema;
      /// <summary>
      /// Base column count captured in FillSchema. The properties add 0 to 2 to it.
      /// </summary>
      private static int          attributeOffset;

      public XlrFactMapDrillDownItem() : base(Schema)
      {
      }

      public static DataObjects.ElredorDataColumnCollection Schema
      {
         get
         {
            // FillSchema assigns schema early, so a read of Schema while FillSchema is running
            // does not start a second fill.
            if (schema == null)
            {
               FillSchema();
            }
            return schema;
         }
      }

      /// <summary>
      /// Typed wrapper for a column that holds one XlrFactMapDrillDownItem. The getter casts
      /// GetValue's result.
      /// </summary>
      internal class AggregateAttribute : DataObjects.ElredorAggregateAttribute
      {
         public AggregateAttribute(DataObjects.ElredorDataColumn column) : base(column)
         {
         }

         public XlrFactMapDrillDownItem Aggregate
         {
            get
            {
               return (XlrFactMapDrillDownItem)GetValue();
            }
            set
            {
               SetValue(value);
            }
         }
      }

      /// <summary>
      /// Typed wrapper for an array column of these records. Table is read-only and casts the
      /// stored value to XlrFactMapDrillDownItemTable.
      /// </summary>
      internal class ArrayAttribute : DataObjects.ElredorArrayAttribute
      {
         public ArrayAttribute(DataObjects.ElredorDataColumn column) : base(column)
         {
         }

         public XlrFactMapDrillDownItemTable Table
         {
            get
            {
               return (XlrFactMapDrillDownItemTable)GetValue();
            }
         }
      }

      private static void FillSchema()
      {
         DataObjects.ElredorDataColumnCollection c;

         c = new DataObjects.ElredorDataColumnCollection("ManageExcelReport", "XlrFactMapDrillDownItem", "null", Weltador.Elredor.Data.Typed.ElredorView.Schema);
         // Assigned before the columns below are added, so a read of Schema during the rest of
         // this method returns this collection.
         schema = c;
         c.ObjectType           = typeof(XlrFactMapDrillDownItem);
         c.TableType            = typeof(XlrFactMapDrillDownItemTable);
         c.AggregateAttributeType = typeof(AggregateAttribute);
         c.ArrayAttributeType   = typeof(ArrayAttribute);
         c.FormatString         = "";
         c.TermPath             = "ManageExcelReport.XlrFactMapDrillDownItem";

         // Example: with N base columns, DimensionItemId is at N, FactItemId at N + 1 and
         // DisplayOrder at N + 2.
         attributeOffset        = c.Count;
         // Both text columns are marked NotQueryable through the Flags of the column that Add
         // returns.
         c.Add("DimensionItemId", Weltador.Elredor.Data.ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapDrillDownItem.DimensionItemId", 1).Flags = Weltador.Elredor.Data.ElredorColumnProperties.NotQueryable;
         c.Add("FactItemId", Weltador.Elredor.Data.ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapDrillDownItem.FactItemId", 2).Flags = Weltador.Elredor.Data.ElredorColumnProperties.NotQueryable;
         // DisplayOrder is the only integer column. The accessor casts it to ElredorIntegerAttribute,
         // so changing its type breaks that accessor.
         c.Add("DisplayOrder", Weltador.Elredor.Data.ElredorAttributeType.Integer, "ManageExcelReport.XlrFactMapDrillDownItem.DisplayOrder", 3).Flags = Weltador.Elredor.Data.ElredorColumnProperties.NotQueryable;
      }

      public DataObjects.ElredorTextAttribute DimensionItemId
      {
         get
         {
            // If this index and the Add order in FillSchema drift apart, the cast can throw
            // InvalidCastException.
            return (DataObjects.ElredorTextAttribute)(this[attributeOffset]);
         }
      }

      public DataObjects.ElredorTextAttribute FactItemId
      {
         get
         {
            return (DataObjects.ElredorTextAttribute)(this[attributeOffset + 1]);
         }
      }

      public DataObjects.ElredorIntegerAttribute DisplayOrder
      {
         get
         {
            return (DataObjects.ElredorIntegerAttribute)(this[attributeOffset + 2]);
         }
      }
   }

   /// <summary>
   /// Table built on XlrFactMapDrillDownItem.Schema. Add appends a row, and the indexer casts the
   /// stored row back to the record type.
   /// </summary>
   class XlrFactMapDrillDownItemTable : DataSetTyping.ElredorTypedDataTableBase
   {
      public XlrFactMapDrillDownItemTable() : base(XlrFactMapDrillDownItem.Schema)
      {
      }

      public void Add(XlrFactMapDrillDownItem row)
      {
         Rows.Add(row);
      }

      public XlrFactMapDrillDownItem this[int index]
      {
         get
         {
            return (XlrFactMapDrillDownItem)(Rows[index]);
         }
      }
   }

   class XlrFactMapDrillDownItemDataSet : DataSetTyping.ElredorTypedDataSetBase
   {
      /// <summary>
      /// Created once in the constructor and added to Tables. The property returns this same
      /// instance.
      /// </summary>
      private XlrFactMapDrillDownItemTable table;
      public XlrFactMapDrillDownItemDataSet()
      {
         table = new XlrFactMapDrillDownItemTable();
         Tables.Add(table);
      }

      [Browsable(false)]
      public XlrFactMapDrillDownItemTable XlrFactMapDrillDownItemTable
      {
         get
         {            
            return table;
         }
      }
   }

   /// <summary>
   /// Typed view over the list held by the base class's CurrencyManager. Current and the indexer
   /// cast entries to XlrFactMapDrillDownItem.
   /// </summary>
   class XlrFactMapDrillDownItemCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public XlrFactMapDrillDownItem Current
      {
         get
         {
            return (XlrFactMapDrillDownItem)CurrencyManager.Current;
         }
         set
         {
            // Moves the position to the index of value in the bound list. A value that is not in
            // the list makes IndexOf return -1.
            CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
         }
      }

      /// <summary>
      /// This method is private and appends straight into the bound list.
      /// </summary>
      private void Add(XlrFactMapDrillDownItem xlrFactMapDrillDownItem)
      {
         CurrencyManager.List.Add((object)xlrFactMapDrillDownItem);
      }

      public XlrFactMapDrillDownItem this[int index]
      {
         get
         {
            return (XlrFactMapDrillDownItem)(CurrencyManager.List[index]);
         }
      }
   }
}
