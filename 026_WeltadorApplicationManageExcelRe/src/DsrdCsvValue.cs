/*
 * Defines a typed record of two text columns, CsvName and CsvValue, on top of ElredorView.
 * FillSchema builds the schema on the first read and keeps it in static fields shared by all
 * instances, and the constructor hands it to the base. The two getters index past the inherited
 * columns by attributeOffset. The nested attribute types let another record embed this one singly
 * or as a DsrdCsvValueTable.
 */
using Weltador.Elredor.Data;
using System;
using Weltador.Elredor.Data.Typed;
namespace Weltador.Application.ManageExcelReport
{
   internal class DsrdCsvValue : ElredorView
   {
      public DsrdCsvValue() : base(Schema) {}
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      /// <summary>
      /// The <c>Schema</c> of the <c>DsrdCsvValue</c> used by this class. Schemas are used for
      ///  maintaining structural information. 
      /// </summary>
      public static ElredorDataColumnCollection Schema
      {
         get
         {
            // Only the first read builds the collection; later reads return the cached one.
            if (schema == null)
               FillSchema();
            return schema;
         }
      }

      private static void FillSchema()
      {
         ElredorDataColumnCollection columns = new ElredorDataColumnCollection("ManageExcelReport", "DsrdCsvValue", "null", ElredorView.Schema);
         // Assigned before the columns are added, so a Schema read during the fill gets this
         // collection rather than filling again.
         schema = columns;
         schema.ObjectType = typeof(DsrdCsvValue);
         schema.TableType = typeof(DsrdCsvValueTable);
         schema.AggregateAttributeType = typeof(AggregateAttribute);
         schema.ArrayAttributeType = typeof(ArrayAttribute);
         schema.FormatString = @"";
         schema.TermPath = "ManageExcelReport.DsrdCsvValue";
         // Offset past the inherited ElredorView columns, so index 0 below means CsvName.
         attributeOffset = columns.Count;
         columns.Add("CsvName", ElredorAttributeType.Text, "ManageExcelReport.DsrdCsvValue.CsvName", 1).Flags = ElredorColumnProperties.NotQueryable;
         columns.Add("CsvValue", ElredorAttributeType.Text, "ManageExcelReport.DsrdCsvValue.CsvValue", 2).Flags = ElredorColumnProperties.NotQueryable;
      }
      public ElredorTextAttribute CsvName
      {
         get{ return (ElredorTextAttribute) this[attributeOffset + 0]; }
      }
      /// <summary>
      /// This is the second column added, so it sits at offset plus 1; adding a column between the
      /// two would shift this index.
      /// </summary>
      public ElredorTextAttribute CsvValue
      {
         get{ return (ElredorTextAttribute) this[attributeOffset + 1]; }
      }
      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column) {}
         /// <summary>
         ///Access method for the <c>Aggregate</c> property.
         /// </summary>
         public DsrdCsvValue Aggregate
         {
            get {return (DsrdCsvValue) this.GetValue();}
            set {this.SetValue(value);}
         }
      }
      internal class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base(column) {}
         public DsrdCsvValueTable Table
         {
            // Casts the array's stored value to the typed table of CSV rows.
            get {return (DsrdCsvValueTable) this.GetValue();}
         }
      }
   }
}
