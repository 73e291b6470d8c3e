/*
 * Defines a typed result item record extending ElredorView, with an integer item number, two text
 * ids and a Boolean flag. FillSchema builds its columns once, on the first Schema read, into
 * static fields that every instance and DsrdResultItemTable share. Each getter casts the base
 * indexer entry at attributeOffset plus the column's add order to the matching attribute type. The
 * nested AggregateAttribute and ArrayAttribute types are registered so that other records can hold
 * one item or a table of them.
 */
using Weltador.Elredor.Data;
using System;
using Weltador.Elredor.Data.Typed;
namespace Weltador.Application.ManageExcelReport
{
   internal class DsrdResultItem : ElredorView
   {
      public DsrdResultItem() : base(Schema) {}
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      /// <summary>
      /// The <c>Schema</c> of the <c>DsrdResultItem</c> used by this class. Schemas are used for
      ///  maintaining structural information. 
      /// </summary>
      public static ElredorDataColumnCollection Schema
      {
         get
         {
            // The first read triggers FillSchema; every later read returns the stored collection.
            if (schema == null)
               FillSchema();
            return schema;
         }
      }

      private static void FillSchema()
      {
         ElredorDataColumnCollection columns = new ElredorDataColumnCollection("ManageExcelReport", "DsrdResultItem", "null", ElredorView.Schema);
         // Assigned before the columns, so a Schema read made while filling does not start a
         // second fill.
         schema = columns;
         schema.ObjectType = typeof(DsrdResultItem);
         schema.TableType = typeof(DsrdResultItemTable);
         schema.AggregateAttributeType = typeof(AggregateAttribute);
         schema.ArrayAttributeType = typeof(ArrayAttribute);
         schema.FormatString = @"";
         schema.TermPath = "ManageExcelReport.DsrdResultItem";
         // Offset past the ElredorView base columns; ItemNo is index 0 after it.
         attributeOffset = columns.Count;
         columns.Add("ItemNo", ElredorAttributeType.Integer, "ManageExcelReport.DsrdResultItem.ItemNo", 1).Flags = ElredorColumnProperties.NotQueryable;
         columns.Add("DimensionItemId", ElredorAttributeType.Text, "ManageExcelReport.DsrdResultItem.DimensionItemId", 2).Flags = ElredorColumnProperties.NotQueryable;
         columns.Add("FactItemId", ElredorAttributeType.Text, "ManageExcelReport.DsrdResultItem.FactItemId", 3).Flags = ElredorColumnProperties.NotQueryable;
         // MinMaxUsed is the only Boolean column in these schemas; its getter casts to
         // ElredorBoolAttribute.
         columns.Add("MinMaxUsed", ElredorAttributeType.Boolean, "ManageExcelReport.DsrdResultItem.MinMaxUsed", 4).Flags = ElredorColumnProperties.NotQueryable;
      }
      public ElredorIntegerAttribute ItemNo
      {
         // With k inherited columns, ItemNo is column k, and MinMaxUsed, added fourth, is column k
         // + 3.
         get{ return (ElredorIntegerAttribute) this[attributeOffset + 0]; }
      }
      public ElredorTextAttribute DimensionItemId
      {
         get{ return (ElredorTextAttribute) this[attributeOffset + 1]; }
      }
      public ElredorTextAttribute FactItemId
      {
         get{ return (ElredorTextAttribute) this[attributeOffset + 2]; }
      }
      public ElredorBoolAttribute MinMaxUsed
      {
         // Reordering the adds in FillSchema would make this cast land on a different column's
         // attribute and throw.
         get{ return (ElredorBoolAttribute) this[attributeOffset + 3]; }
      }
      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column) {}
         /// <summary>
         ///Access method for the <c>Aggregate</c> property.
         /// </summary>
         public DsrdResultItem Aggregate
         {
            // The cast passes null through and throws InvalidCastException for a stored record of
            // any other type.
            get {return (DsrdResultItem) this.GetValue();}
            set {this.SetValue(value);}
         }
      }
      internal class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base(column) {}
         public DsrdResultItemTable Table
         {
            // Casts the array value to the typed table of result items.
            get {return (DsrdResultItemTable) this.GetValue();}
         }
      }
   }
}
