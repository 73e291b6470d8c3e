/*
 * Models a parameter name and value as a typed record with two text columns on ElredorView. Static
 * fields hold one schema for all instances. FillSchema builds it the first time Schema is read,
 * which can be during the first constructor call. Each getter reads the base indexer at the
 * inherited column count plus the column's place in FillSchema. The nested attribute types let a
 * Dsrd store these records as a DsrdParameterValueTable.
 */
using Weltador.Elredor.Data;
using System;
using Weltador.Elredor.Data.Typed;
namespace Weltador.Application.ManageExcelReport
{
   internal class DsrdParameterValue : ElredorView
   {
      public DsrdParameterValue() : base(Schema) {}
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      /// <summary>
      /// The <c>Schema</c> of the <c>DsrdParameterValue</c> used by this class. Schemas are used for
      ///  maintaining structural information. 
      /// </summary>
      public static ElredorDataColumnCollection Schema
      {
         get
         {
            // The field is null only until the first read; after that the cached collection is
            // returned.
            if (schema == null)
               FillSchema();
            return schema;
         }
      }

      private static void FillSchema()
      {
         ElredorDataColumnCollection columns = new ElredorDataColumnCollection("ManageExcelReport", "DsrdParameterValue", "null", ElredorView.Schema);
         // Set first, so any Schema read during the remaining steps returns this collection rather
         // than running FillSchema again.
         schema = columns;
         schema.ObjectType = typeof(DsrdParameterValue);
         schema.TableType = typeof(DsrdParameterValueTable);
         schema.AggregateAttributeType = typeof(AggregateAttribute);
         schema.ArrayAttributeType = typeof(ArrayAttribute);
         schema.FormatString = @"";
         schema.TermPath = "ManageExcelReport.DsrdParameterValue";
         // Offset past the ElredorView base columns; ParameterName sits at index 0 after it.
         attributeOffset = columns.Count;
         columns.Add("ParameterName", ElredorAttributeType.Text, "ManageExcelReport.DsrdParameterValue.ParameterName", 1).Flags = ElredorColumnProperties.NotQueryable;
         columns.Add("ParameterValue", ElredorAttributeType.Text, "ManageExcelReport.DsrdParameterValue.ParameterValue", 2).Flags = ElredorColumnProperties.NotQueryable;
      }
      public ElredorTextAttribute ParameterName
      {
         get{ return (ElredorTextAttribute) this[attributeOffset + 0]; }
      }
      public ElredorTextAttribute ParameterValue
      {
         // Offset plus 1 must stay in step with ParameterValue being the second column added.
         get{ return (ElredorTextAttribute) this[attributeOffset + 1]; }
      }
      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column) {}
         /// <summary>
         ///Access method for the <c>Aggregate</c> property.
         /// </summary>
         public DsrdParameterValue Aggregate
         {
            get {return (DsrdParameterValue) this.GetValue();}
            set {this.SetValue(value);}
         }
      }
      internal class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base(column) {}
         public DsrdParameterValueTable Table
         {
            // Casts the stored array value to the typed parameter table.
            get {return (DsrdParameterValueTable) this.GetValue();}
         }
      }
   }
}
