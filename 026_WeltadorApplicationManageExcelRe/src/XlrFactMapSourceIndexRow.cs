/*
 * Defines a typed record for one fact map source index, with a fact id, a source type and an index
 * name, and a typed table for holding such records. As in the other record types, the schema is
 * built lazily on the first read of Schema, starting from the columns of ElredorView.Schema. The
 * three new columns follow the inherited ones, and each getter reaches its column by a fixed step
 * from the saved offset.
 */
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Index of a fact map source; its data set and cursor are in XlrFactMapSourceIndex.cs.
   /// </summary>
   internal class XlrFactMapSourceIndex : ElredorView
   {
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Offset of FactId, equal to the inherited column count; IndexName is at offset + 2, so with
      /// 5 inherited columns it is slot 7.
      /// </summary>
      private static int attributeOffset;

      public XlrFactMapSourceIndex() : base(Schema)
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
         // Assigning schema before the columns are added means the null test in Schema fails from
         // here on, so FillSchema runs at most once in a single-threaded process.
         ElredorDataColumnCollection columns = schema = new ElredorDataColumnCollection("ManageExcelReport", "XlrFactMapSourceIndex", "null", ElredorView.Schema);
         columns.ObjectType = typeof(XlrFactMapSourceIndex);
         columns.TableType = typeof(XlrFactMapSourceIndexTable);
         columns.AggregateAttributeType = typeof(AggregateAttribute);
         columns.ArrayAttributeType = typeof(ArrayAttribute);
         columns.FormatString = "";
         columns.TermPath = "ManageExcelReport.XlrFactMapSourceIndex";
         attributeOffset = columns.Count;

         ElredorDataColumn column;
         column = columns.Add("FactId", ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapSourceIndex.FactId", 1);
         column = columns.Add("SourceType", ElredorAttributeType.Enumeration, "ManageExcelReport.XlrFactMapSourceIndex.SourceType", 2);
         // Sets the enumeration type on the SourceType column, which column still refers to, so
         // the attribute in that slot is an XlrSourceTypeEnumerationAttribute, as the SourceType
         // getter's cast expects.
         column.EnumerationType = typeof(XlrSourceTypeEnumerationAttribute);
         // A third column added here must be read at offset + 2; inserting a column before it
         // would shift IndexName and break its cast.
         column = columns.Add("IndexName", ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapSourceIndex.IndexName", 3);
      }

      public ElredorTextAttribute FactId
      {
         get
         {
            return ((ElredorTextAttribute)(this[attributeOffset]));
         }
      }

      public XlrSourceTypeEnumerationAttribute SourceType
      {
         get
         {
            return ((XlrSourceTypeEnumerationAttribute)(this[attributeOffset + 1]));
         }
      }

      public ElredorTextAttribute IndexName
      {
         get
         {
            return ((ElredorTextAttribute)(this[attributeOffset + 2]));
         }
      }

      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column)
         {
         }

         public XlrFactMapSourceIndex Aggregate
         {
            get
            {
               return ((XlrFactMapSourceIndex)(GetValue()));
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

         public XlrFactMapSourceIndexTable Table
         {
            get
            {
               return ((XlrFactMapSourceIndexTable)(GetValue()));
            }
         }
      }
   }

   internal class XlrFactMapSourceIndexTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Reading XlrFactMapSourceIndex.Schema here builds the schema if no record has been created
      /// yet, so a table can be made first.
      /// </summary>
      public XlrFactMapSourceIndexTable() : base(XlrFactMapSourceIndex.Schema)
      {
      }

      public void Add(XlrFactMapSourceIndex row)
      {
         Rows.Add(row);
      }

      /// <summary>
      /// The new modifier hides the base indexer. Only callers holding this table as an
      /// XlrFactMapSourceIndexTable get the typed cast; through the base type they reach the base
      /// indexer.
      /// </summary>
      new public XlrFactMapSourceIndex this[int index]
      {
         get { return ((XlrFactMapSourceIndex)(Rows[index])); }
      }
   }

}
