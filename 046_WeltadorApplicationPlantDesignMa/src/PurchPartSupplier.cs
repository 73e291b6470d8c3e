/*
 * Defines the PurchPartSupplier entity view row and wraps it in a typed table, a data set that
 * holds one such table, and aggregate and array attribute classes, all sharing one column schema.
 * The schema comes into being on the first read of Schema, which may come from a row constructor,
 * the table constructor or the data set constructor. Once built, it stays cached in a static field
 * for the life of the process, and it names the row, table and attribute types here.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PurchPartSupplier: the columns its callers use.
   /// </summary>
   public class PurchPartSupplier : ElredorLUEntityView
   {
      /// <summary>
      /// Lazy creation: FillSchema runs only while the field is still null, and later reads return
      /// the stored collection unchanged.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PurchPartSupplier() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PurchPartSupplier", "PurchPartSupplier", ElredorLUEntityView.Schema);
         // The collection is stored before its properties are set. A read of Schema that happens
         // during the rest of this method therefore sees it and does not build it again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PurchPartSupplier);
         schemaTemp.TableType = typeof(PurchPartSupplierTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PurchPartSupplier";
         
         // This is the column count just after creation, before any own column: if 3 columns are
         // present at this point, an own column added next would get index 3.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PurchPartSupplier Aggregate
         {
            get { return (PurchPartSupplier) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PurchPartSupplierTable Table
         { 
            get { return (PurchPartSupplierTable) GetValue(); }
         }
      }
   }
     
   public class PurchPartSupplierTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Reading PurchPartSupplier.Schema here builds the schema if no row exists yet, so a table
      /// can be created before any row.
      /// </summary>
      public PurchPartSupplierTable() : base(PurchPartSupplier.Schema)
      {
      }

      public void Add(PurchPartSupplier row)
      {
         this.Rows.Add(row);
      }

      public PurchPartSupplier this[int index]
      {
         get
         {
            return (PurchPartSupplier) this.Rows[index];
         }
      }
   }
   
   public class PurchPartSupplierDataSet : ElredorTypedDataSetBase
   {
      PurchPartSupplierTable table;
      
      public PurchPartSupplierDataSet()
      {
         table = new PurchPartSupplierTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PurchPartSupplierTable PurchPartSupplierTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
