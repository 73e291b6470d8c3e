/*
 * Describes the PlantObjectCode1Lov view to the Elredor data layer and ties it to a row table and
 * a data set that holds one table. The schema is built once, on the first read of Schema, which
 * happens whenever a row or a table is constructed. From then on every instance shares that single
 * collection. The view adds no columns beyond those it inherits, so it has no typed column
 * accessors.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantObjectCode1Lov: the columns its callers use.
   /// </summary>
   public class PlantObjectCode1Lov : ElredorLUEntityView
   {
      /// <summary>
      /// Builds the column collection on first use and returns the cached collection on every later
      /// read.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Holds the number of inherited columns, counted before any own columns are added; typed
      /// accessors index from this point.
      /// </summary>
      private static int attributeOffset;
      
      public PlantObjectCode1Lov() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantObjectCode1Lov", "PlantObjectCode1Lov", ElredorLUEntityView.Schema);
         // The collection is published before the remaining setup, so a Schema read made during
         // that setup returns this collection instead of starting FillSchema again.
         schema     = schemaTemp;

         // Records which classes stand for a row, a table and the nested aggregate and array
         // attributes of this view.
         schemaTemp.ObjectType = typeof(PlantObjectCode1Lov);
         schemaTemp.TableType = typeof(PlantObjectCode1LovTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantObjectCode1Lov";
         
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantObjectCode1Lov Aggregate
         {
            get { return (PlantObjectCode1Lov) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantObjectCode1LovTable Table
         { 
            get { return (PlantObjectCode1LovTable) GetValue(); }
         }
      }
   }
     
   public class PlantObjectCode1LovTable : ElredorTypedDataTableBase
   {
      public PlantObjectCode1LovTable() : base(PlantObjectCode1Lov.Schema)
      {
      }

      public void Add(PlantObjectCode1Lov row)
      {
         this.Rows.Add(row);
      }

      public PlantObjectCode1Lov this[int index]
      {
         get
         {
            return (PlantObjectCode1Lov) this.Rows[index];
         }
      }
   }
   
   /// <summary>
   /// The constructor creates the only table and adds it to Tables, so the property below returns
   /// that same instance and never returns null.
   /// </summary>
   public class PlantObjectCode1LovDataSet : ElredorTypedDataSetBase
   {
      PlantObjectCode1LovTable table;
      
      public PlantObjectCode1LovDataSet()
      {
         table = new PlantObjectCode1LovTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantObjectCode1LovTable PlantObjectCode1LovTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
