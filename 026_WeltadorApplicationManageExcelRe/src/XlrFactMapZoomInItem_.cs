/*
 * Defines the typed view XlrFactMapZoomInItem with its table, data set and cursor. Schema is built
 * once, on first access, by FillSchema. It extends ElredorView.Schema with two text columns and an
 * integer column, and each accessor reaches its column by adding a fixed index to attributeOffset.
 * The table is built from the same Schema, the data set holds one such table, and the cursor casts
 * the entries of its CurrencyManager list to the view.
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
   /// <summary>
   /// Zoom-in item view with three hidden columns following the columns inherited from ElredorView.
   /// </summary>
   internal class XlrFactMapZoomInItem : ElredorView
   {
      /// <summary>
      /// Static cache of the column collection; it stays null until Schema is first read.
      /// </summary>
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Number of inherited columns, used as the base index for the three accessors.
      /// </summary>
      private static int attributeOffset;
      public XlrFactMapZoomInItem()
         : base(Schema)
      {
      }

      new public static ElredorDataColumnCollection Schema
      {
         get
         {
            if (schema == null)
            {
               // Runs only while the cache is null, so the columns are added on the first read and
               // not again after that.
               FillSchema();
            }
            return schema;
         }
      }

      private static void FillSchema()
      {
         ElredorDataColumnCollection schema = new ElredorDataColumnCollection("ManageExcelReport", "XlrFactMapZoomInItem", "null", ElredorView.Schema);
         // Caching the collection before the columns are added means a read of Schema made during
         // the build returns this object rather than starting a second build.
         XlrFactMapZoomInItem.schema = schema;
         schema.ObjectType = typeof(XlrFactMapZoomInItem);
         schema.TableType = typeof(XlrFactMapZoomInItemTable);
         schema.AggregateAttributeType = typeof(XlrFactMapZoomInItem.AggregateAttribute);
         schema.ArrayAttributeType = typeof(XlrFactMapZoomInItem.ArrayAttribute);
         schema.FormatString = "";
         schema.TermPath = "ManageExcelReport.XlrFactMapZoomInItem";
         // Read before the adds, this count covers only the inherited columns, so DimensionItemId,
         // FactItemId and DisplayOrder get offsets 0, 1 and 2. Reordering the adds without
         // changing the accessors would pair each name with the wrong column.
         attributeOffset = schema.Count;

         // The plain assignment to Flags overrides any flags set by Add, so the column ends up
         // with NotQueryable alone.
         schema.Add("DimensionItemId", ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapZoomInItem.DimensionItemId", 1).Flags = ElredorColumnProperties.NotQueryable;
         schema.Add("FactItemId", ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapZoomInItem.FactItemId", 2).Flags = ElredorColumnProperties.NotQueryable;
         schema.Add("DisplayOrder", ElredorAttributeType.Integer, "ManageExcelReport.XlrFactMapZoomInItem.DisplayOrder", 3).Flags = ElredorColumnProperties.NotQueryable;
      }

      public ElredorTextAttribute DimensionItemId
      {
          get
          {
              // For example, if ElredorView.Schema holds three columns, this reads index 3,
              // FactItemId reads 4 and DisplayOrder reads 5.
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
      public ElredorIntegerAttribute DisplayOrder
      {
          get
          {
              return (ElredorIntegerAttribute)base[attributeOffset + 2];
          }
      }

      /// <summary>
      /// Named by schema.AggregateAttributeType; the Aggregate getter casts GetValue() to
      /// XlrFactMapZoomInItem, and the setter passes the value to SetValue unchanged.
      /// </summary>
      internal class AggregateAttribute : ElredorAggregateAttribute
      {
          public AggregateAttribute(ElredorDataColumn column)
              : base(column)
         {
         }

         public new XlrFactMapZoomInItem Aggregate
         {
             get
            {
                return (XlrFactMapZoomInItem)GetValue();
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
         /// Returns the column value as the typed table; a value of any other type makes the cast
         /// throw.
         /// </summary>
         public new XlrFactMapZoomInItemTable Table
         {
            get
            {
               return (XlrFactMapZoomInItemTable)GetValue();
            }
         }
      }
   }

   internal class XlrFactMapZoomInItemTable : ElredorTypedDataTableBase
   {
       /// <summary>
       /// Passing the view's Schema gives this table the same column layout as each
       /// XlrFactMapZoomInItem row.
       /// </summary>
       public XlrFactMapZoomInItemTable()
           : base(XlrFactMapZoomInItem.Schema)
      {
      }

      public void Add(XlrFactMapZoomInItem row)
      {
         Rows.Add(row);
      }

      new public XlrFactMapZoomInItem this[int index]
      {
         get
         {
             // Rows is expected to hold only XlrFactMapZoomInItem rows, which Add ensures for rows
             // it appends.
             return (XlrFactMapZoomInItem) Rows[index];
         }
      }
   }

   internal class XlrFactMapZoomInItemDataSet : ElredorTypedDataSetBase
   {
      private XlrFactMapZoomInItemTable table;

      public XlrFactMapZoomInItemDataSet()
         : base()
      {
         // The data set creates and registers its single table here, and the property below
         // exposes that instance.
         this.table = new XlrFactMapZoomInItemTable();
         base.Tables.Add(this.table);
      }

      [Browsable(false)]
      public XlrFactMapZoomInItemTable XlrFactMapZoomInItemTable
      {
         get
         {
            return this.table;
         }
      }
   }

   internal class XlrFactMapZoomInItemCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      new public XlrFactMapZoomInItem Current
      {
         get
         {
            return (XlrFactMapZoomInItem)this.CurrencyManager.Current;
         }
         set
         {
            // Position is set from the item's list index; an item absent from the list gives -1.
            this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value);
         }
      }
      public XlrFactMapZoomInItem this[int index]
      {
         get
         {
            return (XlrFactMapZoomInItem)this.CurrencyManager.List[index];
         }
      }

      private void Add(XlrFactMapZoomInItem xlrFactMapZoomInItem)
      {
         this.CurrencyManager.List.Add(xlrFactMapZoomInItem);
      }

   }
}
