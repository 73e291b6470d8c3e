/*
 * Defines the PurchBuyer entity view row, a typed table of such rows, a data set that holds one
 * such table, and two attribute wrappers, all built on one shared column schema. The schema is
 * created on the first read of Schema, whether that read comes from a new row, a new table or a
 * new data set. FillSchema records the row, table and attribute types on the schema itself, and
 * every later reader gets that same collection.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PurchBuyer: the columns its callers use.
   /// </summary>
   public class PurchBuyer : ElredorLUEntityView
   {
      /// <summary>
      /// The null check runs FillSchema only on the first read. Every later read, from any class
      /// below, returns the cached collection.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PurchBuyer() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PurchBuyer", "PurchBuyer", ElredorLUEntityView.Schema);
         // The field is set before the type properties are filled in, so a read of Schema made
         // while this method is still running finds this collection and does not start a second
         // build.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PurchBuyer);
         schemaTemp.TableType = typeof(PurchBuyerTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PurchBuyer";
         
         // Count is read before this view adds any column of its own, so it marks where such
         // columns would start: with 4 columns already present, the first own column would sit at
         // index 4.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PurchBuyer Aggregate
         {
            get { return (PurchBuyer) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PurchBuyerTable Table
         { 
            get { return (PurchBuyerTable) GetValue(); }
         }
      }
   }
     
   public class PurchBuyerTable : ElredorTypedDataTableBase
   {
      public PurchBuyerTable() : base(PurchBuyer.Schema)
      {
      }

      public void Add(PurchBuyer row)
      {
         this.Rows.Add(row);
      }

      public PurchBuyer this[int index]
      {
         get
         {
            return (PurchBuyer) this.Rows[index];
         }
      }
   }
   
   public class PurchBuyerDataSet : ElredorTypedDataSetBase
   {
      PurchBuyerTable table;
      
      public PurchBuyerDataSet()
      {
         table = new PurchBuyerTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PurchBuyerTable PurchBuyerTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
