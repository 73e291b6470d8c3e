/*
 * Declares the PlantPlantBase view to the Elredor data layer, together with a typed row table and
 * a data set that holds only that table. The first Schema read, from a row or a table constructor,
 * runs FillSchema, and every instance shares the result. No columns are added past the inherited
 * ones, so the view has no typed accessors.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantPlantBase: the columns its callers use.
   /// </summary>
   public class PlantPlantBase : ElredorLUEntityView
   {
      /// <summary>
      /// The first read fills the schema and caches it; later reads return the cached collection
      /// directly.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Number of inherited columns, recorded before any own columns would be added.
      /// </summary>
      private static int attributeOffset;
      
      public PlantPlantBase() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantPlantBase", "PlantPlantBase", ElredorLUEntityView.Schema);
         // Stored before the remaining setup, so a Schema read made during that setup returns this
         // collection instead of rebuilding it.
         schema     = schemaTemp;

         // Names the classes that represent a row, a table and the nested attributes of this view.
         schemaTemp.ObjectType = typeof(PlantPlantBase);
         schemaTemp.TableType = typeof(PlantPlantBaseTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantPlantBase";
         
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantPlantBase Aggregate
         {
            get { return (PlantPlantBase) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantPlantBaseTable Table
         { 
            get { return (PlantPlantBaseTable) GetValue(); }
         }
      }
   }
     
   public class PlantPlantBaseTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Reading PlantPlantBase.Schema here means that creating a table alone is enough to build
      /// the schema.
      /// </summary>
      public PlantPlantBaseTable() : base(PlantPlantBase.Schema)
      {
      }

      public void Add(PlantPlantBase row)
      {
         this.Rows.Add(row);
      }

      public PlantPlantBase this[int index]
      {
         get
         {
            return (PlantPlantBase) this.Rows[index];
         }
      }
   }
   
   /// <summary>
   /// The constructor creates the only table and adds it to Tables, and the property hands back
   /// that same instance.
   /// </summary>
   public class PlantPlantBaseDataSet : ElredorTypedDataSetBase
   {
      PlantPlantBaseTable table;
      
      public PlantPlantBaseDataSet()
      {
         table = new PlantPlantBaseTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantPlantBaseTable PlantPlantBaseTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
