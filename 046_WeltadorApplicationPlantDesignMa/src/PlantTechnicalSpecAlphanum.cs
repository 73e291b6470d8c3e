/*
 * Describes the PlantTechnicalSpecAlphanum record, which adds one text column, Attribute, to the
 * base view's columns. The schema is filled on first read of Schema and shared by the row type,
 * its table, the one-table data set and the nested attribute wrappers those types register.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantTechnicalSpecAlphanum: the columns its callers use.
   /// </summary>
   public class PlantTechnicalSpecAlphanum : ElredorLUEntityView
   {
      /// <summary>
      /// Only a null schema runs FillSchema; later reads return the cached collection.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PlantTechnicalSpecAlphanum() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantTechnicalSpecAlphanum", "PlantTechnicalSpecAlphanum", ElredorLUEntityView.Schema);
         // Assigned ahead of the column Add so a nested read of Schema during filling sees this
         // collection.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantTechnicalSpecAlphanum);
         schemaTemp.TableType = typeof(PlantTechnicalSpecAlphanumTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantTechnicalSpecAlphanum";
         
         // The base columns occupy indexes below this offset; if there are 4, Attribute is at
         // index 4.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         column = schemaTemp.Add("Attribute", ElredorAttributeType.Text, "PlantTechnicalSpecAlphanum.Attribute", 1);
      }
               
      public ElredorTextAttribute Attribute
      {
         // Step 0 holds only while Attribute stays the first column added in FillSchema.
         get { return (ElredorTextAttribute)this[attributeOffset + 0]; } 
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantTechnicalSpecAlphanum Aggregate
         {
            // The cast accepts null but throws InvalidCastException for a value of another type.
            get { return (PlantTechnicalSpecAlphanum) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantTechnicalSpecAlphanumTable Table
         { 
            // Cast to the TableType that FillSchema registered.
            get { return (PlantTechnicalSpecAlphanumTable) GetValue(); }
         }
      }
   }
     
   public class PlantTechnicalSpecAlphanumTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Constructing the table reads Schema, filling it if needed.
      /// </summary>
      public PlantTechnicalSpecAlphanumTable() : base(PlantTechnicalSpecAlphanum.Schema)
      {
      }

      public void Add(PlantTechnicalSpecAlphanum row)
      {
         this.Rows.Add(row);
      }

      public PlantTechnicalSpecAlphanum this[int index]
      {
         get
         {
            return (PlantTechnicalSpecAlphanum) this.Rows[index];
         }
      }
   }
   
   public class PlantTechnicalSpecAlphanumDataSet : ElredorTypedDataSetBase
   {
      /// <summary>
      /// Assigned only in the constructor, so the property always returns the table created there.
      /// </summary>
      PlantTechnicalSpecAlphanumTable table;
      
      public PlantTechnicalSpecAlphanumDataSet()
      {
         table = new PlantTechnicalSpecAlphanumTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantTechnicalSpecAlphanumTable PlantTechnicalSpecAlphanumTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
