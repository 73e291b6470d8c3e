/*
 * Supplies the typed pieces for EquipmentCriticalityBase data: the row class, a table of rows, and
 * a data set with exactly one table. The row and table constructors read Schema, and on that first
 * read FillSchema creates the collection on top of the base view's schema and records the row,
 * table and attribute types. The nested attribute classes cast column values to this row or table
 * type.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU EquipmentCriticalityBase: the columns its callers use.
   /// </summary>
   public class EquipmentCriticalityBase : ElredorLUEntityView
   {
      /// <summary>
      /// Builds on first access only; after that the same collection is shared by every row and
      /// table of this type.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public EquipmentCriticalityBase() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "EquipmentCriticalityBase", "EquipmentCriticalityBase", ElredorLUEntityView.Schema);
         // Cached before the type properties are filled in, so from this line on Schema returns
         // this collection and does not call FillSchema again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(EquipmentCriticalityBase);
         schemaTemp.TableType = typeof(EquipmentCriticalityBaseTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.EquipmentCriticalityBase";
         
         // Captures how many columns exist once the base view's schema is included; if it brings 6
         // columns the value is 6.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public EquipmentCriticalityBase Aggregate
         {
            // The getter casts whatever GetValue returns, so a value of a different type throws
            // InvalidCastException, while null is returned as is.
            get { return (EquipmentCriticalityBase) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public EquipmentCriticalityBaseTable Table
         { 
            get { return (EquipmentCriticalityBaseTable) GetValue(); }
         }
      }
   }
     
   public class EquipmentCriticalityBaseTable : ElredorTypedDataTableBase
   {
      public EquipmentCriticalityBaseTable() : base(EquipmentCriticalityBase.Schema)
      {
      }

      public void Add(EquipmentCriticalityBase row)
      {
         this.Rows.Add(row);
      }

      public EquipmentCriticalityBase this[int index]
      {
         get
         {
            return (EquipmentCriticalityBase) this.Rows[index];
         }
      }
   }
   
   public class EquipmentCriticalityBaseDataSet : ElredorTypedDataSetBase
   {
      EquipmentCriticalityBaseTable table;
      
      public EquipmentCriticalityBaseDataSet()
      {
         // Creates the single table and adds it to Tables, so the property below and Tables refer
         // to the same object.
         table = new EquipmentCriticalityBaseTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public EquipmentCriticalityBaseTable EquipmentCriticalityBaseTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
