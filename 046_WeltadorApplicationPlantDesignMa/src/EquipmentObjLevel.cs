/*
 * Defines EquipmentObjLevel as a typed row, together with a table of such rows and a data set
 * containing one table. The row and the table build on the shared static Schema, which FillSchema
 * populates once on first access. The nested attribute classes give other entities typed access to
 * a column holding one EquipmentObjLevel or a table of them.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU EquipmentObjLevel: the columns its callers use.
   /// </summary>
   public class EquipmentObjLevel : ElredorLUEntityView
   {
      /// <summary>
      /// The first read runs FillSchema; once the field is set, every later read returns the same
      /// collection.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public EquipmentObjLevel() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "EquipmentObjLevel", "EquipmentObjLevel", ElredorLUEntityView.Schema);
         // Cached before the type properties are set, so a read of Schema during the rest of this
         // method gets this collection and does not start a second build.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(EquipmentObjLevel);
         schemaTemp.TableType = typeof(EquipmentObjLevelTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.EquipmentObjLevel";
         
         // Column count right after building on the base view's schema; if that base has 4 columns
         // this is 4.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public EquipmentObjLevel Aggregate
         {
            get { return (EquipmentObjLevel) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public EquipmentObjLevelTable Table
         { 
            get { return (EquipmentObjLevelTable) GetValue(); }
         }
      }
   }
     
   public class EquipmentObjLevelTable : ElredorTypedDataTableBase
   {
      public EquipmentObjLevelTable() : base(EquipmentObjLevel.Schema)
      {
      }

      public void Add(EquipmentObjLevel row)
      {
         this.Rows.Add(row);
      }

      public EquipmentObjLevel this[int index]
      {
         get
         {
            // Casts the row found at the index; an index outside Rows fails in Rows itself.
            return (EquipmentObjLevel) this.Rows[index];
         }
      }
   }
   
   public class EquipmentObjLevelDataSet : ElredorTypedDataSetBase
   {
      EquipmentObjLevelTable table;
      
      public EquipmentObjLevelDataSet()
      {
         // Creates the only table and registers it, so the property below returns exactly what
         // Tables holds.
         table = new EquipmentObjLevelTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public EquipmentObjLevelTable EquipmentObjLevelTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
