/*
 * Provides typed access to EquipmentObjCategory data through a row class, a table of rows and a
 * data set with one table. The shared Schema is created lazily by FillSchema when a row or table
 * is first constructed. The nested attribute classes let another entity's column hold one
 * EquipmentObjCategory or an EquipmentObjCategoryTable.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU EquipmentObjCategory: the columns its callers use.
   /// </summary>
   public class EquipmentObjCategory : ElredorLUEntityView
   {
      /// <summary>
      /// A null field means not yet built: the first read runs FillSchema and every later read
      /// returns the stored collection.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public EquipmentObjCategory() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "EquipmentObjCategory", "EquipmentObjCategory", ElredorLUEntityView.Schema);
         // The static field is set first, then the type properties are filled in, so Schema
         // already returns this collection while that happens.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(EquipmentObjCategory);
         schemaTemp.TableType = typeof(EquipmentObjCategoryTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.EquipmentObjCategory";
         
         // The count taken right after inheriting the base view's columns; for example 3 inherited
         // columns give 3.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public EquipmentObjCategory Aggregate
         {
            get { return (EquipmentObjCategory) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public EquipmentObjCategoryTable Table
         { 
            // Read-only: the table is taken from the column value and cast, never created here.
            get { return (EquipmentObjCategoryTable) GetValue(); }
         }
      }
   }
     
   public class EquipmentObjCategoryTable : ElredorTypedDataTableBase
   {
      public EquipmentObjCategoryTable() : base(EquipmentObjCategory.Schema)
      {
      }

      public void Add(EquipmentObjCategory row)
      {
         this.Rows.Add(row);
      }

      public EquipmentObjCategory this[int index]
      {
         get
         {
            // The row at the given index is cast to this type; an index past the last row fails in
            // Rows.
            return (EquipmentObjCategory) this.Rows[index];
         }
      }
   }
   
   public class EquipmentObjCategoryDataSet : ElredorTypedDataSetBase
   {
      EquipmentObjCategoryTable table;
      
      public EquipmentObjCategoryDataSet()
      {
         // One table per data set, created and registered here and returned by the property below.
         table = new EquipmentObjCategoryTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public EquipmentObjCategoryTable EquipmentObjCategoryTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
