/*
 * Describes the SiteBase entity view to the Elredor data layer and wraps it in typed classes. One
 * static column collection, built on ElredorLUEntityView.Schema, is created on first use and
 * shared by every SiteBase row and every SiteBaseTable; SiteBaseDataSet holds a single such table.
 * The nested attribute classes let another entity's column hold one SiteBase or a whole table of
 * them.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU SiteBase: the columns its callers use.
   /// </summary>
   public class SiteBase : ElredorLUEntityView
   {
      /// <summary>
      /// The first read, from either the SiteBase or the SiteBaseTable constructor, runs
      /// FillSchema; every later read returns that same collection.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public SiteBase() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "SiteBase", "SiteBase", ElredorLUEntityView.Schema);
         // Stored before the settings below, so a read of Schema made during filling returns this
         // collection instead of starting FillSchema again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(SiteBase);
         schemaTemp.TableType = typeof(SiteBaseTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.SiteBase";
         
         // Read before any column is added here, so it marks the index where this type's own
         // columns would start; SiteBase adds none.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public SiteBase Aggregate
         {
            get { return (SiteBase) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public SiteBaseTable Table
         { 
            get { return (SiteBaseTable) GetValue(); }
         }
      }
   }
     
   public class SiteBaseTable : ElredorTypedDataTableBase
   {
      public SiteBaseTable() : base(SiteBase.Schema)
      {
      }

      public void Add(SiteBase row)
      {
         this.Rows.Add(row);
      }

      public SiteBase this[int index]
      {
         get
         {
            return (SiteBase) this.Rows[index];
         }
      }
   }
   
   public class SiteBaseDataSet : ElredorTypedDataSetBase
   {
      SiteBaseTable table;
      
      public SiteBaseDataSet()
      {
         table = new SiteBaseTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public SiteBaseTable SiteBaseTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
