/*
 * Defines the typed record for one drill-down URL, plus its table, a data set that holds one such
 * table, and a cursor over bound rows. FillSchema runs on the first read of Schema and appends two
 * text columns and one array column after the base ElredorView columns. The array column holds
 * records that follow XlrFactMapDrillDownUrlItem.Schema. The typed properties read these columns
 * by position from attributeOffset. The table, data set and cursor cast stored rows back to
 * XlrFactMapDrillDownUrl.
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
   class XlrFactMapDrillDownUrl : DataSetTyping.ElredorView
   {
      /// <summary>
      /// Null until Schema is first read. FillSchema assigns it before adding columns.
      /// </summary>
      private static DataObjects.ElredorDataColumnCollection schema;
      /// <summary>
      /// Base column count captured in FillSchema. The properties add 0 to 2 to it.
      /// </summary>
      private static int          attributeOffset;

      public XlrFactMapDrillDownUrl() : base(Schema)
      {
      }

      public static DataObjects.ElredorDataColumnCollection Schema
      {
         get
         {
            // FillSchema assigns schema early, so a nested read of Schema while it runs returns
            // the partly built collection.
            if (schema == null)
            {
               FillSchema();
            }
            return schema;
         }
      }

      /// <summary>
      /// Typed wrapper for a column that holds one XlrFactMapDrillDownUrl. The getter casts
      /// GetValue's result.
      /// </summary>
      internal class AggregateAttribute : DataObjects.ElredorAggregateAttribute
      {
         public AggregateAttribute(DataObjects.ElredorDataColumn column) : base(column)
         {
         }

         public XlrFactMapDrillDownUrl Aggregate
         {
            get
            {
               return (XlrFactMapDrillDownUrl)GetValue();
            }
            set
            {
               SetValue(value);
            }
         }
      }

      /// <summary>
      /// Typed wrapper for an array column of these records. Table is read-only and casts the
      /// stored value to XlrFactMapDrillDownUrlTable.
      /// </summary>
      internal class ArrayAttribute : DataObjects.ElredorArrayAttribute
      {
         public ArrayAttribute(DataObjects.ElredorDataColumn column) : base(column)
         {
         }

         public XlrFactMapDrillDownUrlTable Table
         {
            get
            {
               return (XlrFactMapDrillDownUrlTable)GetValue();
            }
         }
      }

      private static void FillSchema()
      {
         DataObjects.ElredorDataColumnCollection c;

         c = new DataObjects.ElredorDataColumnCollection("ManageExcelReport", "XlrFactMapDrillDownUrl", "null", Weltador.Elredor.Data.Typed.ElredorView.Schema);
         // Assigned before the columns below are added, so a read of Schema during the rest of
         // this method does not call FillSchema again.
         schema = c;
         c.ObjectType           = typeof(XlrFactMapDrillDownUrl);
         c.TableType            = typeof(XlrFactMapDrillDownUrlTable);
         c.AggregateAttributeType = typeof(AggregateAttribute);
         c.ArrayAttributeType   = typeof(ArrayAttribute);
         c.FormatString         = "";
         c.TermPath             = "ManageExcelReport.XlrFactMapDrillDownUrl";

         // Example: with N base columns, UrlString is at N, UrlText at N + 1 and DrillDownUrlItems
         // at N + 2.
         attributeOffset        = c.Count;
         c.Add("UrlString", Weltador.Elredor.Data.ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapDrillDownUrl.UrlString", 1).Flags = Weltador.Elredor.Data.ElredorColumnProperties.NotQueryable;
         c.Add("UrlText", Weltador.Elredor.Data.ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapDrillDownUrl.UrlText", 2).Flags = Weltador.Elredor.Data.ElredorColumnProperties.NotQueryable;
         // DrillDownUrlItems is the only column without Flags. Reading
         // XlrFactMapDrillDownUrlItem.Schema here builds that schema if it does not exist yet.
         c.Add("DrillDownUrlItems", Weltador.Elredor.Data.ElredorAttributeType.Array, "ManageExcelReport.XlrFactMapDrillDownUrl.DrillDownUrlItems").ContainedRecordMeta = XlrFactMapDrillDownUrlItem.Schema;
      }

      public DataObjects.ElredorTextAttribute UrlString
      {
         get
         {
            return (DataObjects.ElredorTextAttribute)(this[attributeOffset]);
         }
      }

      public DataObjects.ElredorTextAttribute UrlText
      {
         get
         {
            return (DataObjects.ElredorTextAttribute)(this[attributeOffset + 1]);
         }
      }

      public XlrFactMapDrillDownUrlItem.ArrayAttribute DrillDownUrlItems
      {
         get
         {
            // Typed as XlrFactMapDrillDownUrlItem.ArrayAttribute, matching the schema set as
            // ContainedRecordMeta for this column.
            return (XlrFactMapDrillDownUrlItem.ArrayAttribute)(this[attributeOffset + 2]);
         }
      }
   }

   /// <summary>
   /// Table built on XlrFactMapDrillDownUrl.Schema. Add appends a row, and the indexer casts the
   /// stored row back to the record type.
   /// </summary>
   class XlrFactMapDrillDownUrlTable : DataSetTyping.ElredorTypedDataTableBase
   {
      public XlrFactMapDrillDownUrlTable() : base(XlrFactMapDrillDownUrl.Schema)
      {
      }

      public void Add(XlrFactMapDrillDownUrl row)
      {
         Rows.Add(row);
      }

      public XlrFactMapDrillDownUrl this[int index]
      {
         get
         {
            return (XlrFactMapDrillDownUrl)(Rows[index]);
         }
      }
   }

   class XlrFactMapDrillDownUrlDataSet : DataSetTyping.ElredorTypedDataSetBase
   {
      /// <summary>
      /// Created once in the constructor and added to Tables. The property returns this same
      /// instance.
      /// </summary>
      private XlrFactMapDrillDownUrlTable table;
      public XlrFactMapDrillDownUrlDataSet()
      {
         table = new XlrFactMapDrillDownUrlTable();
         Tables.Add(table);
      }

      [Browsable(false)]
      public XlrFactMapDrillDownUrlTable XlrFactMapDrillDownUrlTable
      {
         get
         {            
            return table;
         }
      }
   }

   /// <summary>
   /// Typed view over the list held by the base class's CurrencyManager. Current and the indexer
   /// cast entries to XlrFactMapDrillDownUrl.
   /// </summary>
   class XlrFactMapDrillDownUrlCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public XlrFactMapDrillDownUrl Current
      {
         get
         {
            return (XlrFactMapDrillDownUrl)CurrencyManager.Current;
         }
         set
         {
            // Moves the position to the index of value in the bound list. A value that is not in
            // the list makes IndexOf return -1.
            CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
         }
      }

      private void Add(XlrFactMapDrillDownUrl xlrFactMapDrillDownUrl)
      {
         // This method is private and appends straight into the bound list.
         CurrencyManager.List.Add((object)xlrFactMapDrillDownUrl);
      }

      public XlrFactMapDrillDownUrl this[int index]
      {
         get
         {
            return (XlrFactMapDrillDownUrl)(CurrencyManager.List[index]);
         }
      }
   }
}
