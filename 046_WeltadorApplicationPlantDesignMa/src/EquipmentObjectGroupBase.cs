/*
 * Sets out the typed row for EquipmentObjectGroupBase, a table holding such rows and a data set
 * with one of those tables. The row and the table pass the shared Schema to their bases, and
 * FillSchema builds that schema once, the first time it is read. FillSchema also records the row,
 * table and attribute types on the schema, and the nested attribute classes cast column values
 * back to those types.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU EquipmentObjectGroupBase: the columns its callers use.
   /// </summary>
   public class EquipmentObjectGroupBase : ElredorLUEntityView
   {
      /// <summary>
      /// A null cache sends the first read through FillSchema; every later read returns the same
      /// collection.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public EquipmentObjectGroupBase() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "EquipmentObjectGroupBase", "EquipmentObjectGroupBase", ElredorLUEntityView.Schema);
         // Cached ahead of the remaining property assignments, so Schema returns this collection
         // from here on and a second build cannot start.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(EquipmentObjectGroupBase);
         schemaTemp.TableType = typeof(EquipmentObjectGroupBaseTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.EquipmentObjectGroupBase";
         
         // Records the column count once the base view's columns are included; with 5 such columns
         // the stored value is 5.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public EquipmentObjectGroupBase Aggregate
         {
            // The getter casts the stored value, so a value of another type throws
            // InvalidCastException, while null passes.
            get { return (EquipmentObjectGroupBase) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public EquipmentObjectGroupBaseTable Table
         { 
            get { return (EquipmentObjectGroupBaseTable) GetValue(); }
         }
      }
   }
     
   public class EquipmentObjectGroupBaseTable : ElredorTypedDataTableBase
   {
      public EquipmentObjectGroupBaseTable() : base(EquipmentObjectGroupBase.Schema)
      {
      }

      public void Add(EquipmentObjectGroupBase row)
      {
         this.Rows.Add(row);
      }

      public EquipmentObjectGroupBase this[int index]
      {
         get
         {
            return (EquipmentObjectGroupBase) this.Rows[index];
         }
      }
   }
   
   public class EquipmentObjectGroupBaseDataSet : ElredorTypedDataSetBase
   {
      EquipmentObjectGroupBaseTable table;
      
      public EquipmentObjectGroupBaseDataSet()
      {
         // Built and registered once, so Tables and the property below always refer to the same
         // table.
         table = new EquipmentObjectGroupBaseTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public EquipmentObjectGroupBaseTable EquipmentObjectGroupBaseTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
