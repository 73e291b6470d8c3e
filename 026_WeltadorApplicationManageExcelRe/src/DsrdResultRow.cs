/*
 * Defines a typed result row record extending ElredorView, with an integer RowId and a nested
 * array of DsrdResultValue records. Schema is filled once, on the first read, into static fields
 * shared by all instances. Setting the ResultValues column's contained meta also fills
 * DsrdResultValue.Schema. Getters read the base indexer at attributeOffset plus the add order, and
 * the nested attribute types let a parent record hold rows as a DsrdResultRowTable.
 */
using Weltador.Elredor.Data;
using System;
using Weltador.Elredor.Data.Typed;
namespace Weltador.Application.ManageExcelReport
{
   internal class DsrdResultRow : ElredorView
   {
      public DsrdResultRow() : base(Schema) {}
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      /// <summary>
      /// The <c>Schema</c> of the <c>DsrdResultRow</c> used by this class. Schemas are used for
      ///  maintaining structural information. 
      /// </summary>
      public static ElredorDataColumnCollection Schema
      {
         get
         {
            // The first read builds the collection, and later reads reuse it.
            if (schema == null)
               FillSchema();
            return schema;
         }
      }

      private static void FillSchema()
      {
         ElredorDataColumnCollection columns = new ElredorDataColumnCollection("ManageExcelReport", "DsrdResultRow", "null", ElredorView.Schema);
         // Stored before columns are added, so a reentrant Schema read returns this collection.
         schema = columns;
         schema.ObjectType = typeof(DsrdResultRow);
         schema.TableType = typeof(DsrdResultRowTable);
         schema.AggregateAttributeType = typeof(AggregateAttribute);
         schema.ArrayAttributeType = typeof(ArrayAttribute);
         schema.FormatString = @"";
         schema.TermPath = "ManageExcelReport.DsrdResultRow";
         // Offset past the ElredorView base columns; RowId is index 0 after it.
         attributeOffset = columns.Count;
         columns.Add("RowId", ElredorAttributeType.Integer, "ManageExcelReport.DsrdResultRow.RowId", 1).Flags = ElredorColumnProperties.NotQueryable;
         columns.Add("ResultValues", ElredorAttributeType.Array, "ManageExcelReport.DsrdResultRow.ResultValues").ContainedRecordMeta = DsrdResultValue.Schema;
      }
      public ElredorIntegerAttribute RowId
      {
         get{ return (ElredorIntegerAttribute) this[attributeOffset + 0]; }
      }
      public DsrdResultValue.ArrayAttribute ResultValues
      {
         // Offset plus 1 is the array column; the cast expects its attribute to be
         // DsrdResultValue's ArrayAttribute type.
         get{ return (DsrdResultValue.ArrayAttribute) this[attributeOffset + 1]; }
      }
      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column) {}
         /// <summary>
         ///Access method for the <c>Aggregate</c> property.
         /// </summary>
         public DsrdResultRow Aggregate
         {
            get {return (DsrdResultRow) this.GetValue();}
            set {this.SetValue(value);}
         }
      }
      internal class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base(column) {}
         public DsrdResultRowTable Table
         {
            // Casts the array value to the typed table of rows.
            get {return (DsrdResultRowTable) this.GetValue();}
         }
      }
   }
}
