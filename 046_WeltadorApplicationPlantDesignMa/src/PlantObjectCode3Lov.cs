/*
 * Sets up the PlantObjectCode3Lov view's column collection and pairs it with a typed row table and
 * a data set that holds one such table. The first access to Schema, from a row or a table
 * constructor, builds the collection. After that the collection is reused for every instance. Only
 * inherited columns exist here, so there are no typed accessors for this view's own columns.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantObjectCode3Lov: the columns its callers use.
   /// </summary>
   public class PlantObjectCode3Lov : ElredorLUEntityView
   {
      /// <summary>
      /// Lazily fills the schema on the first read; every row and table constructor passes through
      /// here.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// The count of inherited columns, taken before this view would add columns of its own.
      /// </summary>
      private static int attributeOffset;
      
      public PlantObjectCode3Lov() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantObjectCode3Lov", "PlantObjectCode3Lov", ElredorLUEntityView.Schema);
         // Stored before the rest of the setup, so a nested Schema read finds it instead of
         // building a second collection.
         schema     = schemaTemp;

         // Registers the classes that represent a row, a table and the nested attributes for this
         // view.
         schemaTemp.ObjectType = typeof(PlantObjectCode3Lov);
         schemaTemp.TableType = typeof(PlantObjectCode3LovTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantObjectCode3Lov";
         
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantObjectCode3Lov Aggregate
         {
            get { return (PlantObjectCode3Lov) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantObjectCode3LovTable Table
         { 
            get { return (PlantObjectCode3LovTable) GetValue(); }
         }
      }
   }
     
   public class PlantObjectCode3LovTable : ElredorTypedDataTableBase
   {
      public PlantObjectCode3LovTable() : base(PlantObjectCode3Lov.Schema)
      {
      }

      public void Add(PlantObjectCode3Lov row)
      {
         this.Rows.Add(row);
      }

      public PlantObjectCode3Lov this[int index]
      {
         get
         {
            return (PlantObjectCode3Lov) this.Rows[index];
         }
      }
   }
   
   /// <summary>
   /// Holds exactly one table, created and added to Tables in the constructor, and returned by the
   /// property below.
   /// </summary>
   public class PlantObjectCode3LovDataSet : ElredorTypedDataSetBase
   {
      PlantObjectCode3LovTable table;
      
      public PlantObjectCode3LovDataSet()
      {
         table = new PlantObjectCode3LovTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantObjectCode3LovTable PlantObjectCode3LovTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
