/*
 * Defines a typed record of two text columns, GpName and GpValue, extending ElredorView. A static
 * Schema is filled on the first read and reused by every instance, since the constructor passes it
 * to the base. Getters read the base indexer at attributeOffset plus the column's add order. The
 * nested AggregateAttribute and ArrayAttribute types are registered so that another record can
 * hold this one directly or as a DsrdGpValueTable.
 */
using Weltador.Elredor.Data;
using System;
using Weltador.Elredor.Data.Typed;
namespace Weltador.Application.ManageExcelReport
{
   internal class DsrdGpValue : ElredorView
   {
      public DsrdGpValue() : base(Schema) {}
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      /// <summary>
      /// The <c>Schema</c> of the <c>DsrdGpValue</c> used by this class. Schemas are used for
      ///  maintaining structural information. 
      /// </summary>
      public static ElredorDataColumnCollection Schema
      {
         get
         {
            // Builds the columns once. With k inherited columns, GpName lands at k and GpValue at
            // k + 1.
            if (schema == null)
               FillSchema();
            return schema;
         }
      }

      private static void FillSchema()
      {
         ElredorDataColumnCollection columns = new ElredorDataColumnCollection("ManageExcelReport", "DsrdGpValue", "null", ElredorView.Schema);
         // Stored before the columns are added, so a reentrant Schema read sees the collection
         // being built.
         schema = columns;
         schema.ObjectType = typeof(DsrdGpValue);
         schema.TableType = typeof(DsrdGpValueTable);
         schema.AggregateAttributeType = typeof(AggregateAttribute);
         schema.ArrayAttributeType = typeof(ArrayAttribute);
         schema.FormatString = @"";
         schema.TermPath = "ManageExcelReport.DsrdGpValue";
         // Skips the inherited ElredorView columns, so index 0 below is GpName.
         attributeOffset = columns.Count;
         columns.Add("GpName", ElredorAttributeType.Text, "ManageExcelReport.DsrdGpValue.GpName", 1).Flags = ElredorColumnProperties.NotQueryable;
         columns.Add("GpValue", ElredorAttributeType.Text, "ManageExcelReport.DsrdGpValue.GpValue", 2).Flags = ElredorColumnProperties.NotQueryable;
      }
      public ElredorTextAttribute GpName
      {
         get{ return (ElredorTextAttribute) this[attributeOffset + 0]; }
      }
      public ElredorTextAttribute GpValue
      {
         get{ return (ElredorTextAttribute) this[attributeOffset + 1]; }
      }
      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column) {}
         /// <summary>
         ///Access method for the <c>Aggregate</c> property.
         /// </summary>
         public DsrdGpValue Aggregate
         {
            // A null value passes the cast and comes back as null.
            get {return (DsrdGpValue) this.GetValue();}
            set {this.SetValue(value);}
         }
      }
      internal class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base(column) {}
         public DsrdGpValueTable Table
         {
            // Casts the array's value to the typed table of GpValue rows.
            get {return (DsrdGpValueTable) this.GetValue();}
         }
      }
   }
}
