/*
 * Builds the PlantKeyLabelModelBase schema once on first use and shares it among every instance,
 * table and data set of this view. FillSchema sets the schema's types and paths but adds no
 * columns. A row of this view therefore carries only the columns the collection starts with, and
 * the class has no column properties. The nested attribute types, the table and the data set
 * follow the same pattern as the other views.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantKeyLabelModelBase: the columns its callers use.
   /// </summary>
   public class PlantKeyLabelModelBase : ElredorLUEntityView
   {
      /// <summary>
      /// The first read runs FillSchema and later reads return the stored collection.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PlantKeyLabelModelBase() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantKeyLabelModelBase", "PlantKeyLabelModelBase", ElredorLUEntityView.Schema);
         // Stored before the rest of the setup, so a read of Schema during this method does not
         // start a second fill.
         schema     = schemaTemp;

         // Records which view, table and nested attribute types belong to this schema.
         schemaTemp.ObjectType = typeof(PlantKeyLabelModelBase);
         schemaTemp.TableType = typeof(PlantKeyLabelModelBaseTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantKeyLabelModelBase";
         
         // Taken after creation, when the collection holds only its starting columns. No columns
         // are added after this point.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantKeyLabelModelBase Aggregate
         {
            // Casts GetValue to PlantKeyLabelModelBase, so a value of another type throws
            // InvalidCastException.
            get { return (PlantKeyLabelModelBase) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantKeyLabelModelBaseTable Table
         { 
            get { return (PlantKeyLabelModelBaseTable) GetValue(); }
         }
      }
   }
     
   public class PlantKeyLabelModelBaseTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Reads PlantKeyLabelModelBase.Schema, which fills the schema if this is its first use.
      /// </summary>
      public PlantKeyLabelModelBaseTable() : base(PlantKeyLabelModelBase.Schema)
      {
      }

      public void Add(PlantKeyLabelModelBase row)
      {
         this.Rows.Add(row);
      }

      public PlantKeyLabelModelBase this[int index]
      {
         get
         {
            return (PlantKeyLabelModelBase) this.Rows[index];
         }
      }
   }
   
   public class PlantKeyLabelModelBaseDataSet : ElredorTypedDataSetBase
   {
      /// <summary>
      /// The only table of this data set. It is created and registered in the constructor and
      /// returned unchanged by the property.
      /// </summary>
      PlantKeyLabelModelBaseTable table;
      
      public PlantKeyLabelModelBaseDataSet()
      {
         table = new PlantKeyLabelModelBaseTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantKeyLabelModelBaseTable PlantKeyLabelModelBaseTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
