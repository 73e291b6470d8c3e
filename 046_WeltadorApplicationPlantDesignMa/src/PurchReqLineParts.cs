/*
 * Defines the PurchReqLineParts entity view row plus a typed table, a one-table data set and
 * attribute wrappers, all using one static column schema. The schema is built on the first read of
 * Schema, from any of the constructors here, and is created with the base entity view's schema
 * passed in. FillSchema then records the row, table and attribute types on it. Every row, table
 * and data set created afterwards uses that same collection object.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PurchReqLineParts: the columns its callers use.
   /// </summary>
   public class PurchReqLineParts : ElredorLUEntityView
   {
      /// <summary>
      /// FillSchema runs only while the cached field is null. After the first read, every caller
      /// receives the same instance.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PurchReqLineParts() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PurchReqLineParts", "PurchReqLineParts", ElredorLUEntityView.Schema);
         // The field is assigned before the type properties are set, so a Schema read made during
         // the rest of this method returns this collection instead of starting a new build.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PurchReqLineParts);
         schemaTemp.TableType = typeof(PurchReqLinePartsTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PurchReqLineParts";
         
         // The count is taken before any own column is added and marks their start: with 5 columns
         // present here, an own first column would be index 5.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PurchReqLineParts Aggregate
         {
            get { return (PurchReqLineParts) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PurchReqLinePartsTable Table
         { 
            get { return (PurchReqLinePartsTable) GetValue(); }
         }
      }
   }
     
   public class PurchReqLinePartsTable : ElredorTypedDataTableBase
   {
      public PurchReqLinePartsTable() : base(PurchReqLineParts.Schema)
      {
      }

      public void Add(PurchReqLineParts row)
      {
         this.Rows.Add(row);
      }

      public PurchReqLineParts this[int index]
      {
         get
         {
            return (PurchReqLineParts) this.Rows[index];
         }
      }
   }
   
   public class PurchReqLinePartsDataSet : ElredorTypedDataSetBase
   {
      PurchReqLinePartsTable table;
      
      public PurchReqLinePartsDataSet()
      {
         table = new PurchReqLinePartsTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PurchReqLinePartsTable PurchReqLinePartsTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
