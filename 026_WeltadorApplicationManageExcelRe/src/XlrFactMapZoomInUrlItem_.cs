/*
 * Defines the typed view XlrFactMapZoomInUrlItem with its table, data set and cursor. The view
 * adds three text columns after those of ElredorView.Schema; the schema is built on the first read
 * of Schema and cached in a static field. Its ArrayAttribute is the type that
 * XlrFactMapZoomInUrl.ZoomInUrlItems returns, and that array column's ContainedRecordMeta is this
 * Schema, so these rows are what XlrFactMapZoomInUrl nests.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using Weltador.Elredor.Feature;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Core;

namespace Weltador.Application.ManageExcelReport
{
   internal class XlrFactMapZoomInUrlItem : ElredorView
   {
      /// <summary>
      /// Cached column collection shared by every instance; null until the first access to Schema.
      /// </summary>
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Column count of the inherited schema, taken before this class adds its own columns.
      /// </summary>
      private static int attributeOffset;
      public XlrFactMapZoomInUrlItem()
         : base(Schema)
      {
      }

      new public static ElredorDataColumnCollection Schema
      {
         get
         {
            if (schema == null)
            {
               // The first read builds the collection; later reads skip this branch because the
               // field is then non-null.
               FillSchema();
            }
            return schema;
         }
      }

      private static void FillSchema()
      {
         ElredorDataColumnCollection schema = new ElredorDataColumnCollection("ManageExcelReport", "XlrFactMapZoomInUrlItem", "null", ElredorView.Schema);
         // The field is set before the adds, so any read of Schema during the build sees this
         // collection rather than a null field.
         XlrFactMapZoomInUrlItem.schema = schema;
         schema.ObjectType = typeof(XlrFactMapZoomInUrlItem);
         schema.TableType = typeof(XlrFactMapZoomInUrlItemTable);
         schema.AggregateAttributeType = typeof(XlrFactMapZoomInUrlItem.AggregateAttribute);
         schema.ArrayAttributeType = typeof(XlrFactMapZoomInUrlItem.ArrayAttribute);
         schema.FormatString = "";
         schema.TermPath = "ManageExcelReport.XlrFactMapZoomInUrlItem";
         // With this count as the base, DimensionItemId, FactItemId and QueryColumnName land at
         // offsets 0, 1 and 2, the same order the accessors use.
         attributeOffset = schema.Count;

         // Assigning Flags overwrites whatever Add set, so NotQueryable is the column's only flag.
         schema.Add("DimensionItemId", ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapZoomInUrlItem.DimensionItemId", 1).Flags = ElredorColumnProperties.NotQueryable;
         schema.Add("FactItemId", ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapZoomInUrlItem.FactItemId", 2).Flags = ElredorColumnProperties.NotQueryable;
         schema.Add("QueryColumnName", ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapZoomInUrlItem.QueryColumnName", 3).Flags = ElredorColumnProperties.NotQueryable;
      }

      public ElredorTextAttribute DimensionItemId
      {
          get
          {
              // For example, with five inherited columns, attributeOffset is 5, so this reads
              // index 5 and QueryColumnName reads index 7.
              return (ElredorTextAttribute)base[attributeOffset + 0];
          }
      }
      public ElredorTextAttribute FactItemId
      {
          get
          {
              return (ElredorTextAttribute)base[attributeOffset + 1];
          }
      }
      public ElredorTextAttribute QueryColumnName
      {
          get
          {
              return (ElredorTextAttribute)base[attributeOffset + 2];
          }
      }

      /// <summary>
      /// Registered through schema.AggregateAttributeType; it gives typed get and set access to a
      /// column value of type XlrFactMapZoomInUrlItem.
      /// </summary>
      internal class AggregateAttribute : ElredorAggregateAttribute
      {
          public AggregateAttribute(ElredorDataColumn column)
              : base(column)
         {
         }

         public new XlrFactMapZoomInUrlItem Aggregate
         {
             get
            {
                return (XlrFactMapZoomInUrlItem)GetValue();
            }
            set
            {
                SetValue(value);
            }
         }
      }

      internal class ArrayAttribute : ElredorArrayAttribute
      {
          public ArrayAttribute(ElredorDataColumn column)
              : base(column)
         {
         }

         /// <summary>
         /// XlrFactMapZoomInUrl.ZoomInUrlItems returns this attribute, so this property gives the
         /// nested rows of a URL as an XlrFactMapZoomInUrlItemTable.
         /// </summary>
         public new XlrFactMapZoomInUrlItemTable Table
         {
            get
            {
               return (XlrFactMapZoomInUrlItemTable)GetValue();
            }
         }
      }
   }

   internal class XlrFactMapZoomInUrlItemTable : ElredorTypedDataTableBase
   {
       /// <summary>
       /// Built on the view's Schema, so rows created from XlrFactMapZoomInUrlItem fit this table's
       /// columns.
       /// </summary>
       public XlrFactMapZoomInUrlItemTable()
           : base(XlrFactMapZoomInUrlItem.Schema)
      {
      }

      public void Add(XlrFactMapZoomInUrlItem row)
      {
         Rows.Add(row);
      }

      new public XlrFactMapZoomInUrlItem this[int index]
      {
         get
         {
             // The cast holds as long as rows enter only through Add, which accepts only
             // XlrFactMapZoomInUrlItem.
             return (XlrFactMapZoomInUrlItem) Rows[index];
         }
      }
   }

   internal class XlrFactMapZoomInUrlItemDataSet : ElredorTypedDataSetBase
   {
      private XlrFactMapZoomInUrlItemTable table;

      public XlrFactMapZoomInUrlItemDataSet()
         : base()
      {
         // A single table is created and added to Tables; the property returns the same object
         // each time.
         this.table = new XlrFactMapZoomInUrlItemTable();
         base.Tables.Add(this.table);
      }

      [Browsable(false)]
      public XlrFactMapZoomInUrlItemTable XlrFactMapZoomInUrlItemTable
      {
         get
         {
            return this.table;
         }
      }
   }

   internal class XlrFactMapZoomInUrlItemCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      new public XlrFactMapZoomInUrlItem Current
      {
         get
         {
            return (XlrFactMapZoomInUrlItem)this.CurrencyManager.Current;
         }
         set
         {
            // The position is the item's index in the list, which is -1 if the item is not in it.
            this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value);
         }
      }
      public XlrFactMapZoomInUrlItem this[int index]
      {
         get
         {
            return (XlrFactMapZoomInUrlItem)this.CurrencyManager.List[index];
         }
      }

      private void Add(XlrFactMapZoomInUrlItem xlrFactMapZoomInUrlItem)
      {
         this.CurrencyManager.List.Add(xlrFactMapZoomInUrlItem);
      }

   }
}
