/*
 * Defines the typed record, table and dataset for the PlantSerialPartEquipLov view. The record's
 * schema is built once, on the first read of Schema, starting from the base entity-view schema.
 * The table hands that schema to its base, and the dataset creates one table and registers it.
 * This view adds no columns of its own, so each record carries only the columns the collection
 * already holds when it is constructed.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantSerialPartEquipLov: the columns its callers use.
   /// </summary>
   public class PlantSerialPartEquipLov : ElredorLUEntityView
   {
      /// <summary>
      /// Builds the schema lazily on first access, then returns the cached static instance for
      /// every record and table.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PlantSerialPartEquipLov() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantSerialPartEquipLov", "PlantSerialPartEquipLov", ElredorLUEntityView.Schema);
         // The field is set before the schema is filled, so any Schema read made while filling
         // returns this same instance instead of calling FillSchema again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantSerialPartEquipLov);
         schemaTemp.TableType = typeof(PlantSerialPartEquipLovTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantSerialPartEquipLov";
         
         // Marks where this class's own columns would start, but none are added here.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      /// <summary>
      /// Typed wrapper for a column that holds a single nested PlantSerialPartEquipLov record.
      /// FillSchema registers it as the schema's aggregate attribute type.
      /// </summary>
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantSerialPartEquipLov Aggregate
         {
            get { return (PlantSerialPartEquipLov) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      /// <summary>
      /// Typed wrapper for a column whose value is a whole PlantSerialPartEquipLovTable. Table only
      /// casts what GetValue returns.
      /// </summary>
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantSerialPartEquipLovTable Table
         { 
            get { return (PlantSerialPartEquipLovTable) GetValue(); }
         }
      }
   }
     
   public class PlantSerialPartEquipLovTable : ElredorTypedDataTableBase
   {
      public PlantSerialPartEquipLovTable() : base(PlantSerialPartEquipLov.Schema)
      {
      }

      public void Add(PlantSerialPartEquipLov row)
      {
         this.Rows.Add(row);
      }

      public PlantSerialPartEquipLov this[int index]
      {
         get
         {
            return (PlantSerialPartEquipLov) this.Rows[index];
         }
      }
   }
   
   public class PlantSerialPartEquipLovDataSet : ElredorTypedDataSetBase
   {
      PlantSerialPartEquipLovTable table;
      
      /// <summary>
      /// Creates the dataset's only table and adds it to Tables, so the property below always
      /// returns the table the dataset holds.
      /// </summary>
      public PlantSerialPartEquipLovDataSet()
      {
         table = new PlantSerialPartEquipLovTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantSerialPartEquipLovTable PlantSerialPartEquipLovTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
