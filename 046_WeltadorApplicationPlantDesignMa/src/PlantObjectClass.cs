/*
 * Builds the PlantObjectClass schema once on first use and shares it among every instance, table
 * and data set. FillSchema registers the view, table and attribute types and the term path but
 * adds no columns, so the class has no column properties. The table holds PlantObjectClass rows
 * and the data set owns exactly one table.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantObjectClass: the columns its callers use.
   /// </summary>
   public class PlantObjectClass : ElredorLUEntityView
   {
      /// <summary>
      /// The first read calls FillSchema and later reads return the stored collection.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PlantObjectClass() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantObjectClass", "PlantObjectClass", ElredorLUEntityView.Schema);
         // Stored before the remaining setup, so a read of Schema during this method returns it
         // instead of refilling.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantObjectClass);
         schemaTemp.TableType = typeof(PlantObjectClassTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantObjectClass";
         
         // Count of the starting columns. No columns are added after it.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantObjectClass Aggregate
         {
            // Casts GetValue to PlantObjectClass, so a value of another type throws
            // InvalidCastException.
            get { return (PlantObjectClass) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantObjectClassTable Table
         { 
            get { return (PlantObjectClassTable) GetValue(); }
         }
      }
   }
     
   public class PlantObjectClassTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Reading PlantObjectClass.Schema here fills the schema if this table is its first user.
      /// </summary>
      public PlantObjectClassTable() : base(PlantObjectClass.Schema)
      {
      }

      public void Add(PlantObjectClass row)
      {
         this.Rows.Add(row);
      }

      public PlantObjectClass this[int index]
      {
         get
         {
            return (PlantObjectClass) this.Rows[index];
         }
      }
   }
   
   public class PlantObjectClassDataSet : ElredorTypedDataSetBase
   {
      /// <summary>
      /// Created and registered in the constructor. The property below returns this same instance.
      /// </summary>
      PlantObjectClassTable table;
      
      public PlantObjectClassDataSet()
      {
         table = new PlantObjectClassTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantObjectClassTable PlantObjectClassTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
