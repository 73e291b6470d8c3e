/*
 * Defines the typed view XlrFactMapSourceIndexItem with its table, data set and cursor. The view's
 * schema is built on the first read of Schema and appends a text column, an integer column and a
 * boolean column to the columns of ElredorView.Schema. Both the view's constructor and the table's
 * constructor read Schema, so creating either one builds it. The accessors find their columns by
 * counting past the inherited ones.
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
   internal class XlrFactMapSourceIndexItem : ElredorView
   {
      /// <summary>
      /// Shared by all instances and null until the first read of Schema fills it; later reads
      /// return the cached collection.
      /// </summary>
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Index of the first column this class adds, set once in FillSchema.
      /// </summary>
      private static int attributeOffset;
      public XlrFactMapSourceIndexItem()
         : base(Schema)
      {
      }

      /// <summary>
      /// Declared with new, so it hides ElredorView.Schema; inside FillSchema, ElredorView.Schema
      /// still means the base collection, which becomes the parent here.
      /// </summary>
      new public static ElredorDataColumnCollection Schema
      {
         get
         {
            if (schema == null)
            {
               FillSchema();
            }
            return schema;
         }
      }

      private static void FillSchema()
      {
         ElredorDataColumnCollection schema = new ElredorDataColumnCollection("ManageExcelReport", "XlrFactMapSourceIndexItem", "null", ElredorView.Schema);
         // The static field is set before any column is added, so a read of Schema made while this
         // build is running gets this collection instead of entering FillSchema again.
         XlrFactMapSourceIndexItem.schema = schema;
         schema.ObjectType = typeof(XlrFactMapSourceIndexItem);
         schema.TableType = typeof(XlrFactMapSourceIndexItemTable);
         schema.AggregateAttributeType = typeof(XlrFactMapSourceIndexItem.AggregateAttribute);
         schema.ArrayAttributeType = typeof(XlrFactMapSourceIndexItem.ArrayAttribute);
         schema.FormatString = "";
         schema.TermPath = "ManageExcelReport.XlrFactMapSourceIndexItem";
         // The offset is the column count inherited from ElredorView.Schema. The accessors below add
         // 0, 1, 2 to it, so the columns must be added in the same order as the accessors.
         attributeOffset = schema.Count;

         // Flags is assigned, not combined, which replaces any flags Add may have set and leaves
         // NotQueryable as the only one.
         schema.Add("ItemId", ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapSourceIndexItem.ItemId", 1).Flags = ElredorColumnProperties.NotQueryable;
         schema.Add("ColumnPosition", ElredorAttributeType.Integer, "ManageExcelReport.XlrFactMapSourceIndexItem.ColumnPosition", 2).Flags = ElredorColumnProperties.NotQueryable;
         schema.Add("VisibleInClient", ElredorAttributeType.Boolean, "ManageExcelReport.XlrFactMapSourceIndexItem.VisibleInClient", 3).Flags = ElredorColumnProperties.NotQueryable;
      }

      public ElredorTextAttribute ItemId
      {
          get
          {
              // For example, with four inherited columns, attributeOffset is 4, and ItemId,
              // ColumnPosition and VisibleInClient sit at indexes 4, 5 and 6; if the attribute at
              // that index is of another type, the cast throws InvalidCastException.
              return (ElredorTextAttribute)base[attributeOffset + 0];
          }
      }
      public ElredorIntegerAttribute ColumnPosition
      {
          get
          {
              return (ElredorIntegerAttribute)base[attributeOffset + 1];
          }
      }
      public ElredorBoolAttribute VisibleInClient
      {
          get
          {
              return (ElredorBoolAttribute)base[attributeOffset + 2];
          }
      }

      /// <summary>
      /// Registered as the schema's AggregateAttributeType; Aggregate casts the column value to
      /// this view on read and hands new values to SetValue.
      /// </summary>
      internal class AggregateAttribute : ElredorAggregateAttribute
      {
          public AggregateAttribute(ElredorDataColumn column)
              : base(column)
         {
         }

         public new XlrFactMapSourceIndexItem Aggregate
         {
             get
            {
                return (XlrFactMapSourceIndexItem)GetValue();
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
         /// Casts the column value to XlrFactMapSourceIndexItemTable, the type recorded as
         /// schema.TableType.
         /// </summary>
         public new XlrFactMapSourceIndexItemTable Table
         {
            get
            {
               return (XlrFactMapSourceIndexItemTable)GetValue();
            }
         }
      }
   }

   internal class XlrFactMapSourceIndexItemTable : ElredorTypedDataTableBase
   {
       /// <summary>
       /// The table shares the view's Schema, so its columns match those of the rows placed in it.
       /// </summary>
       public XlrFactMapSourceIndexItemTable()
           : base(XlrFactMapSourceIndexItem.Schema)
      {
      }

      public void Add(XlrFactMapSourceIndexItem row)
      {
         Rows.Add(row);
      }

      new public XlrFactMapSourceIndexItem this[int index]
      {
         get
         {
             // The cast relies on every entry in Rows being an XlrFactMapSourceIndexItem, as rows
             // added through Add are.
             return (XlrFactMapSourceIndexItem) Rows[index];
         }
      }
   }

   internal class XlrFactMapSourceIndexItemDataSet : ElredorTypedDataSetBase
   {
      private XlrFactMapSourceIndexItemTable table;

      public XlrFactMapSourceIndexItemDataSet()
         : base()
      {
         // One table per data set, added to Tables and returned unchanged by the property below.
         this.table = new XlrFactMapSourceIndexItemTable();
         base.Tables.Add(this.table);
      }

      [Browsable(false)]
      public XlrFactMapSourceIndexItemTable XlrFactMapSourceIndexItemTable
      {
         get
         {
            return this.table;
         }
      }
   }

   internal class XlrFactMapSourceIndexItemCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      new public XlrFactMapSourceIndexItem Current
      {
         get
         {
            return (XlrFactMapSourceIndexItem)this.CurrencyManager.Current;
         }
         set
         {
            // An item that is not in the list gives an index of -1, which is assigned to Position
            // as is.
            this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value);
         }
      }
      public XlrFactMapSourceIndexItem this[int index]
      {
         get
         {
            return (XlrFactMapSourceIndexItem)this.CurrencyManager.List[index];
         }
      }

      private void Add(XlrFactMapSourceIndexItem xlrFactMapSourceIndexItem)
      {
         this.CurrencyManager.List.Add(xlrFactMapSourceIndexItem);
      }

   }
}
