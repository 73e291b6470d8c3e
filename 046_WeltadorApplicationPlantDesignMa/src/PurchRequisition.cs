/*
 * Defines the PurchRequisition entity view row together with a typed table, a data set holding one
 * such table, and two attribute classes, all sharing one column schema. The schema is built once,
 * at the first read of Schema, and is created with the base entity view's schema passed in.
 * FillSchema links the schema to the row, table and attribute types declared here. The table
 * constructor reads the same schema, so a table can be created before any row.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PurchRequisition: the columns its callers use.
   /// </summary>
   public class PurchRequisition : ElredorLUEntityView
   {
      /// <summary>
      /// FillSchema runs only on the first read, while the field is null. Later reads return the
      /// cached collection.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PurchRequisition() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PurchRequisition", "PurchRequisition", ElredorLUEntityView.Schema);
         // The field is assigned first, so a read of Schema made while this method is still
         // running finds the collection and does not build a second one.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PurchRequisition);
         schemaTemp.TableType = typeof(PurchRequisitionTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PurchRequisition";
         
         // This is the count before any column of this view is added: if it is 6, an own first
         // column would get index 6.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PurchRequisition Aggregate
         {
            get { return (PurchRequisition) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PurchRequisitionTable Table
         { 
            get { return (PurchRequisitionTable) GetValue(); }
         }
      }
   }
     
   public class PurchRequisitionTable : ElredorTypedDataTableBase
   {
      public PurchRequisitionTable() : base(PurchRequisition.Schema)
      {
      }

      public void Add(PurchRequisition row)
      {
         this.Rows.Add(row);
      }

      public PurchRequisition this[int index]
      {
         get
         {
            return (PurchRequisition) this.Rows[index];
         }
      }
   }
   
   public class PurchRequisitionDataSet : ElredorTypedDataSetBase
   {
      PurchRequisitionTable table;
      
      /// <summary>
      /// Creates the one table and adds it to Tables here, so the property below always returns the
      /// instance that sits in the set.
      /// </summary>
      public PurchRequisitionDataSet()
      {
         table = new PurchRequisitionTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PurchRequisitionTable PurchRequisitionTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
