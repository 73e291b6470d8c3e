/*
 * Defines the typed row view for PlantClassProperties, its table and a data set holding one such
 * table. The static schema is built once, on the first read of Schema, which every constructor
 * triggers. The schema places three own columns after those already in the collection, and the
 * typed accessors read each column by that offset. The nested aggregate and array attribute types
 * are registered in the schema, so a value can hold a single PlantClassProperties or a whole table
 * of them.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantClassProperties: the columns its callers use.
   /// </summary>
   public class PlantClassProperties : ElredorLUEntityView
   {
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PlantClassProperties() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantClassProperties", "PlantClassProperties", ElredorLUEntityView.Schema);
         // Publishing schema before the columns are added means any Schema read made while filling
         // returns this collection rather than starting FillSchema again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantClassProperties);
         schemaTemp.TableType = typeof(PlantClassPropertiesTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantClassProperties";
         
         // The count before this class adds its columns becomes their starting index: if it were
         // 5, StdSq would sit at 5, ClassName at 6 and Name at 7.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         column = schemaTemp.Add("StdSq", ElredorAttributeType.Number, "PlantClassProperties.StdSq", 1);
         column = schemaTemp.Add("ClassName", ElredorAttributeType.Text, "PlantClassProperties.ClassName", 2);
         column = schemaTemp.Add("Name", ElredorAttributeType.Enumeration, "PlantClassProperties.Name", 3);
         // The Name accessor casts to this same type, so change the two together.
         column.EnumerationType = typeof(PlantClassPropNameEnumerationAttribute);
      }
               
      public ElredorNumberAttribute StdSq
      {
         // Offsets 0 to 2 follow the order of the Add calls in FillSchema, so reordering or
         // inserting a column there shifts every accessor after it.
         get { return (ElredorNumberAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorTextAttribute ClassName
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 1]; } 
      }
               
      public PlantClassPropNameEnumerationAttribute Name
      {
         get { return (PlantClassPropNameEnumerationAttribute)this[attributeOffset + 2]; } 
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantClassProperties Aggregate
         {
            // An explicit cast, so a stored value of another type throws InvalidCastException,
            // while null passes through.
            get { return (PlantClassProperties) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantClassPropertiesTable Table
         { 
            get { return (PlantClassPropertiesTable) GetValue(); }
         }
      }
   }
     
   public class PlantClassPropertiesTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Every table shares the one static column collection of the row view.
      /// </summary>
      public PlantClassPropertiesTable() : base(PlantClassProperties.Schema)
      {
      }

      public void Add(PlantClassProperties row)
      {
         this.Rows.Add(row);
      }

      public PlantClassProperties this[int index]
      {
         get
         {
            return (PlantClassProperties) this.Rows[index];
         }
      }
   }
   
   public class PlantClassPropertiesDataSet : ElredorTypedDataSetBase
   {
      PlantClassPropertiesTable table;
      
      public PlantClassPropertiesDataSet()
      {
         table = new PlantClassPropertiesTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantClassPropertiesTable PlantClassPropertiesTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
