/*
 * Defines a typed record whose only column is an array of list-of-values sort items. It extends
 * ElredorView.Schema and is built lazily like the other records. Building it also reads
 * XlrLovSortItem.Schema, which builds that record's schema first if needed. The getter returns the
 * array attribute typed as XlrLovSortItem.ArrayAttribute.
 */
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Properties of a list of values; its table, data set and cursor are in XlrLovPropertyBase.cs.
   /// </summary>
   internal class XlrLovProperty : ElredorView
   {
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;

      public XlrLovProperty() : base(Schema)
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
         ElredorDataColumnCollection columns = schema = new ElredorDataColumnCollection("ManageExcelReport", "XlrLovProperty", "null", ElredorView.Schema);
         columns.ObjectType = typeof(XlrLovProperty);
         columns.TableType = typeof(XlrLovPropertyTable);
         columns.AggregateAttributeType = typeof(AggregateAttribute);
         columns.ArrayAttributeType = typeof(ArrayAttribute);
         columns.FormatString = "";
         columns.TermPath = "ManageExcelReport.XlrLovProperty";
         attributeOffset = columns.Count;

         ElredorDataColumn column;
         // The column has no trailing number, unlike the scalar columns, and is typed Array.
         column = columns.Add("LovSortItems", ElredorAttributeType.Array, "ManageExcelReport.XlrLovProperty.LovSortItems");
         // Reading XlrLovSortItem.Schema here builds that schema if needed and names it as the
         // record type held in the array.
         column.ContainedRecordMeta = XlrLovSortItem.Schema;
      }

      public XlrLovSortItem.ArrayAttribute LovSortItems
      {
         get
         {
            // The slot at the offset is cast to XlrLovSortItem.ArrayAttribute, the type that
            // schema names as its ArrayAttributeType. A different contained schema set above would
            // make this cast throw.
            return ((XlrLovSortItem.ArrayAttribute)(this[attributeOffset]));
         }
      }

      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column)
         {
         }

         public XlrLovProperty Aggregate
         {
            get
            {
               return ((XlrLovProperty)(GetValue()));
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

         public XlrLovPropertyTable Table
         {
            get
            {
               return ((XlrLovPropertyTable)(GetValue()));
            }
         }
      }
   }

}
