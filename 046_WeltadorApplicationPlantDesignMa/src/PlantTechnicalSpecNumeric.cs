/*
 * Describes the PlantTechnicalSpecNumeric record, which adds a single text column, Attribute,
 * after the base view's columns. The schema is built on first read of Schema and then shared by
 * the row type, its table, the one-table data set and the nested wrappers registered on it.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantTechnicalSpecNumeric: the columns its callers use.
   /// </summary>
   public class PlantTechnicalSpecNumeric : ElredorLUEntityView
   {
      /// <summary>
      /// A null schema means not yet built, so the first read runs FillSchema and later reads reuse
      /// the result.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PlantTechnicalSpecNumeric() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantTechnicalSpecNumeric", "PlantTechnicalSpecNumeric", ElredorLUEntityView.Schema);
         // Published before the column is added, so a read of Schema during filling gets this
         // collection and does not start FillSchema again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantTechnicalSpecNumeric);
         schemaTemp.TableType = typeof(PlantTechnicalSpecNumericTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantTechnicalSpecNumeric";
         
         // Holds the base column count; with 4 base columns, Attribute reads index 4.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         column = schemaTemp.Add("Attribute", ElredorAttributeType.Text, "PlantTechnicalSpecNumeric.Attribute", 1);
      }
               
      public ElredorTextAttribute Attribute
      {
         // Step 0 stays correct only while Attribute remains the first Add in FillSchema.
         get { return (ElredorTextAttribute)this[attributeOffset + 0]; } 
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantTechnicalSpecNumeric Aggregate
         {
            // Casting null passes through, but a value of another type throws
            // InvalidCastException.
            get { return (PlantTechnicalSpecNumeric) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantTechnicalSpecNumericTable Table
         { 
            // Cast to the TableType set in FillSchema.
            get { return (PlantTechnicalSpecNumericTable) GetValue(); }
         }
      }
   }
     
   public class PlantTechnicalSpecNumericTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Reading Schema here builds the columns if no row has yet.
      /// </summary>
      public PlantTechnicalSpecNumericTable() : base(PlantTechnicalSpecNumeric.Schema)
      {
      }

      public void Add(PlantTechnicalSpecNumeric row)
      {
         this.Rows.Add(row);
      }

      public PlantTechnicalSpecNumeric this[int index]
      {
         get
         {
            return (PlantTechnicalSpecNumeric) this.Rows[index];
         }
      }
   }
   
   public class PlantTechnicalSpecNumericDataSet : ElredorTypedDataSetBase
   {
      /// <summary>
      /// Assigned only in the constructor, where it is also added to Tables; the property returns
      /// it.
      /// </summary>
      PlantTechnicalSpecNumericTable table;
      
      public PlantTechnicalSpecNumericDataSet()
      {
         table = new PlantTechnicalSpecNumericTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantTechnicalSpecNumericTable PlantTechnicalSpecNumericTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
