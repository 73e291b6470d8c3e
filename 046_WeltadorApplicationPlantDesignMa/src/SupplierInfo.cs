/*
 * Describes the SupplierInfo entity view to the Elredor data layer and wraps it in typed classes.
 * One static column collection, built on ElredorLUEntityView.Schema, is created on first use and
 * shared by every SupplierInfo row and every SupplierInfoTable; SupplierInfoDataSet holds a single
 * such table. The nested attribute classes let another entity's column hold one SupplierInfo or a
 * whole table of them.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU SupplierInfo: the columns its callers use.
   /// </summary>
   public class SupplierInfo : ElredorLUEntityView
   {
      /// <summary>
      /// The first read, from either the SupplierInfo or the SupplierInfoTable constructor, runs
      /// FillSchema; every later read returns that same collection.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public SupplierInfo() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "SupplierInfo", "SupplierInfo", ElredorLUEntityView.Schema);
         // Stored before the settings below, so a read of Schema made during filling returns this
         // collection instead of starting FillSchema again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(SupplierInfo);
         schemaTemp.TableType = typeof(SupplierInfoTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.SupplierInfo";
         
         // Read before any column is added here, so it marks the index where this type's own
         // columns would start; SupplierInfo adds none.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public SupplierInfo Aggregate
         {
            get { return (SupplierInfo) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public SupplierInfoTable Table
         { 
            get { return (SupplierInfoTable) GetValue(); }
         }
      }
   }
     
   public class SupplierInfoTable : ElredorTypedDataTableBase
   {
      public SupplierInfoTable() : base(SupplierInfo.Schema)
      {
      }

      public void Add(SupplierInfo row)
      {
         this.Rows.Add(row);
      }

      public SupplierInfo this[int index]
      {
         get
         {
            return (SupplierInfo) this.Rows[index];
         }
      }
   }
   
   public class SupplierInfoDataSet : ElredorTypedDataSetBase
   {
      SupplierInfoTable table;
      
      public SupplierInfoDataSet()
      {
         table = new SupplierInfoTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public SupplierInfoTable SupplierInfoTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
