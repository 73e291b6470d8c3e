/*
 * Defines the PlantTechnicalAttributeDefinition record, with three text columns (Attribute,
 * AttribDesc and AttribType), together with its typed table and one-table dataset. FillSchema runs
 * once, on the first read of Schema, and appends the columns after those already in the collection
 * built on the base entity-view schema. The typed properties read each attribute by its position
 * relative to that starting offset. The schema order and the accessor offsets must therefore stay
 * in step.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantTechnicalAttributeDefinition: the columns its callers use.
   /// </summary>
   public class PlantTechnicalAttributeDefinition : ElredorLUEntityView
   {
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PlantTechnicalAttributeDefinition() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantTechnicalAttributeDefinition", "PlantTechnicalAttributeDefinition", ElredorLUEntityView.Schema);
         // Stored before the columns are added, so any Schema read during the fill sees this
         // instance and does not recurse into FillSchema.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantTechnicalAttributeDefinition);
         schemaTemp.TableType = typeof(PlantTechnicalAttributeDefinitionTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantTechnicalAttributeDefinition";
         
         // Offset of the first own column. With, say, 3 columns already present, Attribute is at
         // 3, AttribDesc at 4 and AttribType at 5.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         // All three are text columns, and their add order fixes the +0, +1 and +2 offsets used by
         // the properties.
         column = schemaTemp.Add("Attribute", ElredorAttributeType.Text, "PlantTechnicalAttributeDefinition.Attribute", 1);
         column = schemaTemp.Add("AttribDesc", ElredorAttributeType.Text, "PlantTechnicalAttributeDefinition.AttribDesc", 2);
         column = schemaTemp.Add("AttribType", ElredorAttributeType.Text, "PlantTechnicalAttributeDefinition.AttribType", 3);
      }
               
      public ElredorTextAttribute Attribute
      {
         // Reads by position only, so this returns whatever column sits first after the offset.
         get { return (ElredorTextAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorTextAttribute AttribDesc
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 1]; } 
      }
               
      public ElredorTextAttribute AttribType
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 2]; } 
      }
            
      /// <summary>
      /// Wraps a column holding one nested record of this type. Aggregate casts on read and stores
      /// through SetValue on write.
      /// </summary>
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantTechnicalAttributeDefinition Aggregate
         {
            get { return (PlantTechnicalAttributeDefinition) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      /// <summary>
      /// Wraps a column whose value is a PlantTechnicalAttributeDefinitionTable, cast from
      /// GetValue.
      /// </summary>
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantTechnicalAttributeDefinitionTable Table
         { 
            get { return (PlantTechnicalAttributeDefinitionTable) GetValue(); }
         }
      }
   }
     
   /// <summary>
   /// Passing Schema to the base runs FillSchema if no record has been created yet, so a table can
   /// be built before any record.
   /// </summary>
   public class PlantTechnicalAttributeDefinitionTable : ElredorTypedDataTableBase
   {
      public PlantTechnicalAttributeDefinitionTable() : base(PlantTechnicalAttributeDefinition.Schema)
      {
      }

      public void Add(PlantTechnicalAttributeDefinition row)
      {
         this.Rows.Add(row);
      }

      public PlantTechnicalAttributeDefinition this[int index]
      {
         get
         {
            return (PlantTechnicalAttributeDefinition) this.Rows[index];
         }
      }
   }
   
   /// <summary>
   /// Holds exactly one PlantTechnicalAttributeDefinitionTable, created and added to Tables when
   /// the dataset is constructed.
   /// </summary>
   public class PlantTechnicalAttributeDefinitionDataSet : ElredorTypedDataSetBase
   {
      PlantTechnicalAttributeDefinitionTable table;
      
      public PlantTechnicalAttributeDefinitionDataSet()
      {
         table = new PlantTechnicalAttributeDefinitionTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantTechnicalAttributeDefinitionTable PlantTechnicalAttributeDefinitionTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
