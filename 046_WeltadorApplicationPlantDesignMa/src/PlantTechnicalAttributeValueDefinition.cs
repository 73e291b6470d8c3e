/*
 * Defines the PlantTechnicalAttributeValueDefinition record, with the text columns ValueText,
 * TechnicalClass and Attribute, plus its typed table and a dataset holding one such table. The
 * schema is created lazily from the base entity-view schema and shared by every record and table.
 * PlantTechnicalClassTemplates also points its TechnicalAttribTexts array column at this schema.
 * That column's accessor is therefore cast to the ArrayAttribute class defined here.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantTechnicalAttributeValueDefinition: the columns its callers use.
   /// </summary>
   public class PlantTechnicalAttributeValueDefinition : ElredorLUEntityView
   {
      /// <summary>
      /// The first read runs FillSchema, and later reads return the cached collection, including
      /// reads from schemas that nest this one.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PlantTechnicalAttributeValueDefinition() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantTechnicalAttributeValueDefinition", "PlantTechnicalAttributeValueDefinition", ElredorLUEntityView.Schema);
         // Assigned up front, so a Schema read made while columns are still being added returns
         // this collection instead of building another.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantTechnicalAttributeValueDefinition);
         schemaTemp.TableType = typeof(PlantTechnicalAttributeValueDefinitionTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantTechnicalAttributeValueDefinition";
         
         // Own columns begin here. If the collection held 4 columns at this point, ValueText is at
         // 4, TechnicalClass at 5 and Attribute at 6.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         // Keep the add order aligned with the property offsets below, because each property reads
         // by position, not by name.
         column = schemaTemp.Add("ValueText", ElredorAttributeType.Text, "PlantTechnicalAttributeValueDefinition.ValueText", 1);
         column = schemaTemp.Add("TechnicalClass", ElredorAttributeType.Text, "PlantTechnicalAttributeValueDefinition.TechnicalClass", 2);
         column = schemaTemp.Add("Attribute", ElredorAttributeType.Text, "PlantTechnicalAttributeValueDefinition.Attribute", 3);
      }
               
      public ElredorTextAttribute ValueText
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorTextAttribute TechnicalClass
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 1]; } 
      }
               
      public ElredorTextAttribute Attribute
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 2]; } 
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantTechnicalAttributeValueDefinition Aggregate
         {
            get { return (PlantTechnicalAttributeValueDefinition) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      /// <summary>
      /// Typed view of an array column holding a table of these records. The Table getter casts
      /// GetValue to PlantTechnicalAttributeValueDefinitionTable.
      /// </summary>
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantTechnicalAttributeValueDefinitionTable Table
         { 
            get { return (PlantTechnicalAttributeValueDefinitionTable) GetValue(); }
         }
      }
   }
     
   public class PlantTechnicalAttributeValueDefinitionTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Using the shared Schema gives every table of this type the same column layout as the
      /// records added to it.
      /// </summary>
      public PlantTechnicalAttributeValueDefinitionTable() : base(PlantTechnicalAttributeValueDefinition.Schema)
      {
      }

      public void Add(PlantTechnicalAttributeValueDefinition row)
      {
         this.Rows.Add(row);
      }

      public PlantTechnicalAttributeValueDefinition this[int index]
      {
         get
         {
            return (PlantTechnicalAttributeValueDefinition) this.Rows[index];
         }
      }
   }
   
   /// <summary>
   /// Creates its table in the constructor and registers it in Tables, so the dataset always has
   /// exactly this one table.
   /// </summary>
   public class PlantTechnicalAttributeValueDefinitionDataSet : ElredorTypedDataSetBase
   {
      PlantTechnicalAttributeValueDefinitionTable table;
      
      public PlantTechnicalAttributeValueDefinitionDataSet()
      {
         table = new PlantTechnicalAttributeValueDefinitionTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantTechnicalAttributeValueDefinitionTable PlantTechnicalAttributeValueDefinitionTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
