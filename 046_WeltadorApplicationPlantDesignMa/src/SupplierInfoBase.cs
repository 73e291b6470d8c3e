/*
 * Describes the SupplierInfoBase entity view to the Elredor data layer and wraps it in typed
 * classes. One static column collection, built on ElredorLUEntityView.Schema, is created on first
 * use and shared by every SupplierInfoBase row and every SupplierInfoBaseTable;
 * SupplierInfoBaseDataSet holds a single such table. The nested attribute classes let another
 * entity's column hold one SupplierInfoBase or a whole table of them, each returned by casting the
 * stored value.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU SupplierInfoBase: the columns its callers use.
   /// </summary>
   public class SupplierInfoBase : ElredorLUEntityView
   {
      /// <summary>
      /// The first read, from either the SupplierInfoBase or the SupplierInfoBaseTable constructor,
      /// runs FillSchema; every later read returns that same collection.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public SupplierInfoBase() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "SupplierInfoBase", "SupplierInfoBase", ElredorLUEntityView.Schema);
         // Stored before the settings below, so a read of Schema made during filling returns this
         // collection instead of starting FillSchema again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(SupplierInfoBase);
         schemaTemp.TableType = typeof(SupplierInfoBaseTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.SupplierInfoBase";
         
         // Read before any column is added here, so it marks the index where this type's own
         // columns would start; SupplierInfoBase adds none.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public SupplierInfoBase Aggregate
         {
            get { return (SupplierInfoBase) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public SupplierInfoBaseTable Table
         { 
            get { return (SupplierInfoBaseTable) GetValue(); }
         }
      }
   }
     
   public class SupplierInfoBaseTable : ElredorTypedDataTableBase
   {
      public SupplierInfoBaseTable() : base(SupplierInfoBase.Schema)
      {
      }

      public void Add(SupplierInfoBase row)
      {
         this.Rows.Add(row);
      }

      public SupplierInfoBase this[int index]
      {
         get
         {
            return (SupplierInfoBase) this.Rows[index];
         }
      }
   }
   
   public class SupplierInfoBaseDataSet : ElredorTypedDataSetBase
   {
      SupplierInfoBaseTable table;
      
      public SupplierInfoBaseDataSet()
      {
         table = new SupplierInfoBaseTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public SupplierInfoBaseTable SupplierInfoBaseTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
