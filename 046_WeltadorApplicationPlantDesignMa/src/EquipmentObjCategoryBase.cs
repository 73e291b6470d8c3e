/*
 * Holds the typed layer for EquipmentObjCategoryBase data: a row class, its table, and a data set
 * owning one table. Both the row and the table pass the static Schema to their base classes, and
 * FillSchema fills that schema once, the first time it is read. FillSchema also names the row,
 * table and attribute types on the schema, and those types in turn cast stored values back to this
 * row or table type.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU EquipmentObjCategoryBase: the columns its callers use.
   /// </summary>
   public class EquipmentObjCategoryBase : ElredorLUEntityView
   {
      /// <summary>
      /// Built only on the first read; later rows and tables reuse the same cached collection.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public EquipmentObjCategoryBase() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "EquipmentObjCategoryBase", "EquipmentObjCategoryBase", ElredorLUEntityView.Schema);
         // Caching here, before the remaining properties are assigned, means Schema returns this
         // collection from now on rather than rebuilding it.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(EquipmentObjCategoryBase);
         schemaTemp.TableType = typeof(EquipmentObjCategoryBaseTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.EquipmentObjCategoryBase";
         
         // Stores the column total immediately after the base view's columns are in place; 5 base
         // columns would store 5.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public EquipmentObjCategoryBase Aggregate
         {
            // The cast throws InvalidCastException for a value of another type; null passes
            // through unchanged.
            get { return (EquipmentObjCategoryBase) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public EquipmentObjCategoryBaseTable Table
         { 
            get { return (EquipmentObjCategoryBaseTable) GetValue(); }
         }
      }
   }
     
   public class EquipmentObjCategoryBaseTable : ElredorTypedDataTableBase
   {
      public EquipmentObjCategoryBaseTable() : base(EquipmentObjCategoryBase.Schema)
      {
      }

      public void Add(EquipmentObjCategoryBase row)
      {
         this.Rows.Add(row);
      }

      public EquipmentObjCategoryBase this[int index]
      {
         get
         {
            return (EquipmentObjCategoryBase) this.Rows[index];
         }
      }
   }
   
   public class EquipmentObjCategoryBaseDataSet : ElredorTypedDataSetBase
   {
      EquipmentObjCategoryBaseTable table;
      
      public EquipmentObjCategoryBaseDataSet()
      {
         // The table is built and added to Tables once, so the property below always returns the
         // same instance.
         table = new EquipmentObjCategoryBaseTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public EquipmentObjCategoryBaseTable EquipmentObjCategoryBaseTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
