/*
 * Describes the SiteView view to the Elredor data layer and wraps it in typed classes. One static
 * column collection, built on ElredorView.Schema, is created on first use and shared by every
 * SiteView row and every SiteViewTable; SiteViewDataSet holds a single such table. The nested
 * attribute classes let another entity's column hold one SiteView or a whole table of them.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU SiteView: the columns its callers use.
   /// </summary>
   public class SiteView : ElredorView
   {
      /// <summary>
      /// The first read, from either the SiteView or the SiteViewTable constructor, runs
      /// FillSchema; every later read returns that same collection.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public SiteView() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "SiteView", "SiteView", ElredorView.Schema);
         // Stored before the settings below, so a read of Schema made during filling returns this
         // collection instead of starting FillSchema again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(SiteView);
         schemaTemp.TableType = typeof(SiteViewTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.SiteView";
         
         // Read before any column is added here, so it marks the index where this type's own
         // columns would start; SiteView adds none.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public SiteView Aggregate
         {
            get { return (SiteView) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public SiteViewTable Table
         { 
            get { return (SiteViewTable) GetValue(); }
         }
      }
   }
     
   public class SiteViewTable : ElredorTypedDataTableBase
   {
      public SiteViewTable() : base(SiteView.Schema)
      {
      }

      public void Add(SiteView row)
      {
         this.Rows.Add(row);
      }

      public SiteView this[int index]
      {
         get
         {
            return (SiteView) this.Rows[index];
         }
      }
   }
   
   public class SiteViewDataSet : ElredorTypedDataSetBase
   {
      SiteViewTable table;
      
      public SiteViewDataSet()
      {
         table = new SiteViewTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public SiteViewTable SiteViewTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
