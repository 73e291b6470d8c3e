/*
 * Defines the typed view XlrFactMapZoomInUrl with its table, data set and cursor. The schema adds
 * two text columns and an array column after the columns of ElredorView.Schema. The array column
 * holds nested XlrFactMapZoomInUrlItem records, and building this schema also builds
 * XlrFactMapZoomInUrlItem.Schema. The ZoomInUrlItems accessor returns that column as
 * XlrFactMapZoomInUrlItem.ArrayAttribute, whose Table property gives the nested rows as a typed
 * table.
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
   internal class XlrFactMapZoomInUrl : ElredorView
   {
      /// <summary>
      /// Static cache of the schema; null until Schema is first read.
      /// </summary>
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Base index of this class's columns, equal to the inherited column count.
      /// </summary>
      private static int attributeOffset;
      public XlrFactMapZoomInUrl()
         : base(Schema)
      {
      }

      new public static ElredorDataColumnCollection Schema
      {
         get
         {
            if (schema == null)
            {
               // Only the first read reaches FillSchema; afterwards the cached collection is
               // returned directly.
               FillSchema();
            }
            return schema;
         }
      }

      private static void FillSchema()
      {
         ElredorDataColumnCollection schema = new ElredorDataColumnCollection("ManageExcelReport", "XlrFactMapZoomInUrl", "null", ElredorView.Schema);
         // The cache is filled before the columns are added, so a read of Schema during the build
         // does not start FillSchema a second time.
         XlrFactMapZoomInUrl.schema = schema;
         schema.ObjectType = typeof(XlrFactMapZoomInUrl);
         schema.TableType = typeof(XlrFactMapZoomInUrlTable);
         schema.AggregateAttributeType = typeof(XlrFactMapZoomInUrl.AggregateAttribute);
         schema.ArrayAttributeType = typeof(XlrFactMapZoomInUrl.ArrayAttribute);
         schema.FormatString = "";
         schema.TermPath = "ManageExcelReport.XlrFactMapZoomInUrl";
         // Taken before the adds, so UrlString, UrlText and ZoomInUrlItems get offsets 0, 1 and 2
         // in the order they are added below.
         attributeOffset = schema.Count;

         schema.Add("UrlString", ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapZoomInUrl.UrlString", 1).Flags = ElredorColumnProperties.NotQueryable;
         schema.Add("UrlText", ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapZoomInUrl.UrlText", 2).Flags = ElredorColumnProperties.NotQueryable;
         // Reading XlrFactMapZoomInUrlItem.Schema here builds that schema if it is not yet built.
         // Unlike the two text columns, this column gets neither a numeric last argument nor a
         // Flags assignment.
         schema.Add("ZoomInUrlItems", ElredorAttributeType.Array, "ManageExcelReport.XlrFactMapZoomInUrl.ZoomInUrlItems").ContainedRecordMeta = XlrFactMapZoomInUrlItem.Schema;
      }

      public ElredorTextAttribute UrlString
      {
          get
          {
              return (ElredorTextAttribute)base[attributeOffset + 0];
          }
      }
      public ElredorTextAttribute UrlText
      {
          get
          {
              return (ElredorTextAttribute)base[attributeOffset + 1];
          }
      }
      public XlrFactMapZoomInUrlItem.ArrayAttribute ZoomInUrlItems
      {
          get
          {
              // The cast matches XlrFactMapZoomInUrlItem.ArrayAttribute, the nested record's array
              // type; an attribute of another class at this index throws InvalidCastException.
              return (XlrFactMapZoomInUrlItem.ArrayAttribute)base[attributeOffset + 2];
          }
      }

      internal class AggregateAttribute : ElredorAggregateAttribute
      {
          public AggregateAttribute(ElredorDataColumn column)
              : base(column)
         {
         }

         /// <summary>
         /// Registered as the schema's AggregateAttributeType; the getter casts the column value to
         /// XlrFactMapZoomInUrl, and the setter forwards it to SetValue.
         /// </summary>
         public new XlrFactMapZoomInUrl Aggregate
         {
             get
            {
                return (XlrFactMapZoomInUrl)GetValue();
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
         /// Gives the column value as the typed table named by schema.TableType.
         /// </summary>
         public new XlrFactMapZoomInUrlTable Table
         {
            get
            {
               return (XlrFactMapZoomInUrlTable)GetValue();
            }
         }
      }
   }

   internal class XlrFactMapZoomInUrlTable : ElredorTypedDataTableBase
   {
       /// <summary>
       /// The table takes the view's Schema, so it has the same columns, including the nested array
       /// column.
       /// </summary>
       public XlrFactMapZoomInUrlTable()
           : base(XlrFactMapZoomInUrl.Schema)
      {
      }

      public void Add(XlrFactMapZoomInUrl row)
      {
         Rows.Add(row);
      }

      new public XlrFactMapZoomInUrl this[int index]
      {
         get
         {
             // Each entry in Rows must be an XlrFactMapZoomInUrl for this cast to succeed, which
             // holds for rows added through Add.
             return (XlrFactMapZoomInUrl) Rows[index];
         }
      }
   }

   internal class XlrFactMapZoomInUrlDataSet : ElredorTypedDataSetBase
   {
      private XlrFactMapZoomInUrlTable table;

      public XlrFactMapZoomInUrlDataSet()
         : base()
      {
         // The only table of this data set, registered in Tables and returned by the property
         // below.
         this.table = new XlrFactMapZoomInUrlTable();
         base.Tables.Add(this.table);
      }

      [Browsable(false)]
      public XlrFactMapZoomInUrlTable XlrFactMapZoomInUrlTable
      {
         get
         {
            return this.table;
         }
      }
   }

   internal class XlrFactMapZoomInUrlCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      new public XlrFactMapZoomInUrl Current
      {
         get
         {
            return (XlrFactMapZoomInUrl)this.CurrencyManager.Current;
         }
         set
         {
            // The item's index in the list becomes Position; an item not in the list gives -1.
            this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value);
         }
      }
      public XlrFactMapZoomInUrl this[int index]
      {
         get
         {
            return (XlrFactMapZoomInUrl)this.CurrencyManager.List[index];
         }
      }

      private void Add(XlrFactMapZoomInUrl xlrFactMapZoomInUrl)
      {
         this.CurrencyManager.List.Add(xlrFactMapZoomInUrl);
      }

   }
}
