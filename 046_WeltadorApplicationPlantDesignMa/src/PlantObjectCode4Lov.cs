/*
 * Builds the PlantObjectCode4Lov view's schema for the Elredor data layer and couples it with a
 * row table and a one-table data set. Schema is filled on its first read, which the row and table
 * constructors both trigger. Every later instance shares the same collection. The view has no
 * columns of its own, so only the inherited ones are present.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantObjectCode4Lov: the columns its callers use.
   /// </summary>
   public class PlantObjectCode4Lov : ElredorLUEntityView
   {
      /// <summary>
      /// Reads trigger FillSchema only once; after that, the same cached collection is returned.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Records the inherited column count, the index where any of this view's own columns would
      /// begin.
      /// </summary>
      private static int attributeOffset;
      
      public PlantObjectCode4Lov() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantObjectCode4Lov", "PlantObjectCode4Lov", ElredorLUEntityView.Schema);
         // Assigned ahead of the type setup, so any Schema read during that setup gets this
         // collection and FillSchema does not run twice.
         schema     = schemaTemp;

         // Ties the view to its row, table, aggregate attribute and array attribute classes.
         schemaTemp.ObjectType = typeof(PlantObjectCode4Lov);
         schemaTemp.TableType = typeof(PlantObjectCode4LovTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantObjectCode4Lov";
         
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantObjectCode4Lov Aggregate
         {
            get { return (PlantObjectCode4Lov) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantObjectCode4LovTable Table
         { 
            get { return (PlantObjectCode4LovTable) GetValue(); }
         }
      }
   }
     
   public class PlantObjectCode4LovTable : ElredorTypedDataTableBase
   {
      public PlantObjectCode4LovTable() : base(PlantObjectCode4Lov.Schema)
      {
      }

      public void Add(PlantObjectCode4Lov row)
      {
         this.Rows.Add(row);
      }

      public PlantObjectCode4Lov this[int index]
      {
         get
         {
            return (PlantObjectCode4Lov) this.Rows[index];
         }
      }
   }
   
   /// <summary>
   /// The single table is made in the constructor and added to Tables; the property returns it.
   /// </summary>
   public class PlantObjectCode4LovDataSet : ElredorTypedDataSetBase
   {
      PlantObjectCode4LovTable table;
      
      public PlantObjectCode4LovDataSet()
      {
         table = new PlantObjectCode4LovTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantObjectCode4LovTable PlantObjectCode4LovTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
