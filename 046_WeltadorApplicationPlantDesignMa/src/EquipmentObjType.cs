/*
 * Covers EquipmentObjType data with a typed row, a table of those rows, and a data set that holds
 * one table. The row and table constructors both read Schema, which FillSchema creates once on top
 * of the base view's schema. The nested attribute classes cast column values to a single
 * EquipmentObjType or to an EquipmentObjTypeTable.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU EquipmentObjType: the columns its callers use.
   /// </summary>
   public class EquipmentObjType : ElredorLUEntityView
   {
      /// <summary>
      /// Lazily initialised: the first call builds the schema through FillSchema, and later calls
      /// return the cached collection.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public EquipmentObjType() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "EquipmentObjType", "EquipmentObjType", ElredorLUEntityView.Schema);
         // Stored before the type properties are filled in, so later reads of Schema see this
         // collection instead of calling FillSchema again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(EquipmentObjType);
         schemaTemp.TableType = typeof(EquipmentObjTypeTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.EquipmentObjType";
         
         // The number of columns after the base view's schema is applied; 7 inherited columns
         // would give 7.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public EquipmentObjType Aggregate
         {
            // A value of a different type makes the cast throw InvalidCastException; null comes
            // back as null.
            get { return (EquipmentObjType) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public EquipmentObjTypeTable Table
         { 
            get { return (EquipmentObjTypeTable) GetValue(); }
         }
      }
   }
     
   public class EquipmentObjTypeTable : ElredorTypedDataTableBase
   {
      public EquipmentObjTypeTable() : base(EquipmentObjType.Schema)
      {
      }

      public void Add(EquipmentObjType row)
      {
         this.Rows.Add(row);
      }

      public EquipmentObjType this[int index]
      {
         get
         {
            return (EquipmentObjType) this.Rows[index];
         }
      }
   }
   
   public class EquipmentObjTypeDataSet : ElredorTypedDataSetBase
   {
      EquipmentObjTypeTable table;
      
      public EquipmentObjTypeDataSet()
      {
         // The single table is made and added to Tables here, and the property below returns that
         // instance.
         table = new EquipmentObjTypeTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public EquipmentObjTypeTable EquipmentObjTypeTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
