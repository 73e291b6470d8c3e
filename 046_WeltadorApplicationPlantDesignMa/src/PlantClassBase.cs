/*
 * Describes PlantClassBase as a schema that adds no columns of its own, so it carries only the
 * columns the collection holds from construction. Its table, data set and nested attribute types
 * are built on it the same way as for the other records.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantClassBase: the columns its callers use.
   /// </summary>
   public class PlantClassBase : ElredorLUEntityView
   {
      /// <summary>
      /// The first read runs FillSchema. Later reads, and the constructors of PlantClassBase and
      /// PlantClassBaseTable, reuse the same collection.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PlantClassBase() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantClassBase", "PlantClassBase", ElredorLUEntityView.Schema);
         // Published before the remaining settings are applied, so a read of Schema during the
         // fill returns this collection and does not call FillSchema again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantClassBase);
         schemaTemp.TableType = typeof(PlantClassBaseTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantClassBase";
         
         // No Add calls follow, so attributeOffset equals the schema's full column count, and no
         // accessor reads from it.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      /// <summary>
      /// Holds one PlantClassBase in a column of another record, through GetValue and SetValue.
      /// </summary>
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantClassBase Aggregate
         {
            get { return (PlantClassBase) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      /// <summary>
      /// Holds a whole PlantClassBaseTable. It can only be read.
      /// </summary>
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantClassBaseTable Table
         { 
            get { return (PlantClassBaseTable) GetValue(); }
         }
      }
   }
     
   public class PlantClassBaseTable : ElredorTypedDataTableBase
   {
      public PlantClassBaseTable() : base(PlantClassBase.Schema)
      {
      }

      public void Add(PlantClassBase row)
      {
         this.Rows.Add(row);
      }

      public PlantClassBase this[int index]
      {
         get
         {
            return (PlantClassBase) this.Rows[index];
         }
      }
   }
   
   /// <summary>
   /// Creates its one table at construction and registers it in Tables, so the property and Tables
   /// refer to the same object.
   /// </summary>
   public class PlantClassBaseDataSet : ElredorTypedDataSetBase
   {
      PlantClassBaseTable table;
      
      public PlantClassBaseDataSet()
      {
         table = new PlantClassBaseTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantClassBaseTable PlantClassBaseTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
