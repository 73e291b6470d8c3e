/*
 * Defines the RequestForOrderQuotation entity view row, a typed table for such rows, a data set
 * holding exactly one such table, and aggregate and array attribute wrappers. All of them share a
 * single static column schema, which is built on the first read of Schema and is created with the
 * base entity view's schema passed in. FillSchema records the row, table and attribute types on
 * that schema. The attribute classes let a column hold either one row or a whole table of rows.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU RequestForOrderQuotation: the columns its callers use.
   /// </summary>
   public class RequestForOrderQuotation : ElredorLUEntityView
   {
      /// <summary>
      /// Lazy: FillSchema runs only while the field is null, and every later read, from a row, a
      /// table or a data set, returns the same collection.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public RequestForOrderQuotation() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "RequestForOrderQuotation", "RequestForOrderQuotation", ElredorLUEntityView.Schema);
         // The collection is stored before its properties are filled, so any read of Schema during
         // the rest of this method returns it and does not start the build again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(RequestForOrderQuotation);
         schemaTemp.TableType = typeof(RequestForOrderQuotationTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.RequestForOrderQuotation";
         
         // The count is taken before this view adds any column, so it marks where own columns
         // would start: with 4 columns present, the first own column would be index 4.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public RequestForOrderQuotation Aggregate
         {
            // GetValue returns the column value, and the cast raises InvalidCastException if a
            // value of another type is stored.
            get { return (RequestForOrderQuotation) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public RequestForOrderQuotationTable Table
         { 
            get { return (RequestForOrderQuotationTable) GetValue(); }
         }
      }
   }
     
   public class RequestForOrderQuotationTable : ElredorTypedDataTableBase
   {
      public RequestForOrderQuotationTable() : base(RequestForOrderQuotation.Schema)
      {
      }

      public void Add(RequestForOrderQuotation row)
      {
         this.Rows.Add(row);
      }

      public RequestForOrderQuotation this[int index]
      {
         get
         {
            return (RequestForOrderQuotation) this.Rows[index];
         }
      }
   }
   
   public class RequestForOrderQuotationDataSet : ElredorTypedDataSetBase
   {
      RequestForOrderQuotationTable table;
      
      public RequestForOrderQuotationDataSet()
      {
         // The one table is created and added here, and the property below returns that same
         // instance.
         table = new RequestForOrderQuotationTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public RequestForOrderQuotationTable RequestForOrderQuotationTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
