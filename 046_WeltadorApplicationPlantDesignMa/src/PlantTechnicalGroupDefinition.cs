/*
 * Describes the PlantTechnicalGroupDefinition record and gives typed access to it. A static column
 * collection, built on first read of Schema from the base view's schema plus six columns, is
 * shared by each row, the table, the one-table data set and the nested attribute wrappers. Getters
 * read columns at fixed steps past attributeOffset, so the Add order and the getter steps must
 * match.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantTechnicalGroupDefinition: the columns its callers use.
   /// </summary>
   public class PlantTechnicalGroupDefinition : ElredorLUEntityView
   {
      /// <summary>
      /// The first read runs FillSchema and later reads return the cached collection; the view and
      /// table constructors both come through here.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Count of columns already in the collection before this view's own are added; the getters
      /// add steps 0 to 5 to it.
      /// </summary>
      private static int attributeOffset;
      
      public PlantTechnicalGroupDefinition() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantTechnicalGroupDefinition", "PlantTechnicalGroupDefinition", ElredorLUEntityView.Schema);
         // Published before any column is added, so a read of Schema while filling, such as
         // through a contained schema, gets this collection instead of starting FillSchema again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantTechnicalGroupDefinition);
         schemaTemp.TableType = typeof(PlantTechnicalGroupDefinitionTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantTechnicalGroupDefinition";
         
         // Example: if the base schema left 4 columns, Specs sits at index 4 and GroupOrder at
         // index 9.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         column = schemaTemp.Add("Specs", ElredorAttributeType.Array, "PlantTechnicalGroupDefinition.Specs");
         // Reading the specification Schema here fills it if it isn't built yet; its
         // ArrayAttributeType is the type the Specs getter casts to.
         column.ContainedRecordMeta = PlantTechnicalGroupSpecification.Schema;
         // Getters follow the order of these Add calls, not the trailing number argument, which
         // the Specs column doesn't pass.
         column = schemaTemp.Add("TechnicalClass", ElredorAttributeType.Text, "PlantTechnicalGroupDefinition.TechnicalClass", 2);
         column = schemaTemp.Add("GroupName", ElredorAttributeType.Text, "PlantTechnicalGroupDefinition.GroupName", 3);
         column = schemaTemp.Add("StdSq", ElredorAttributeType.Number, "PlantTechnicalGroupDefinition.StdSq", 4);
         column = schemaTemp.Add("GroupDesc", ElredorAttributeType.Text, "PlantTechnicalGroupDefinition.GroupDesc", 5);
         column = schemaTemp.Add("GroupOrder", ElredorAttributeType.Number, "PlantTechnicalGroupDefinition.GroupOrder", 6);
      }
               
      public PlantTechnicalGroupSpecification.ArrayAttribute Specs
      {
         get { return (PlantTechnicalGroupSpecification.ArrayAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorTextAttribute TechnicalClass
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 1]; } 
      }
               
      public ElredorTextAttribute GroupName
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 2]; } 
      }
               
      public ElredorNumberAttribute StdSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 3]; } 
      }
               
      public ElredorTextAttribute GroupDesc
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 4]; } 
      }
               
      public ElredorNumberAttribute GroupOrder
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 5]; } 
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         /// <summary>
         /// Casts whatever GetValue returns, so a non-null value of another type throws
         /// InvalidCastException here.
         /// </summary>
         public PlantTechnicalGroupDefinition Aggregate
         {
            get { return (PlantTechnicalGroupDefinition) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantTechnicalGroupDefinitionTable Table
         { 
            // The cast matches the TableType registered in FillSchema.
            get { return (PlantTechnicalGroupDefinitionTable) GetValue(); }
         }
      }
   }
     
   public class PlantTechnicalGroupDefinitionTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Passing Schema here fills it first if no view has been built yet.
      /// </summary>
      public PlantTechnicalGroupDefinitionTable() : base(PlantTechnicalGroupDefinition.Schema)
      {
      }

      public void Add(PlantTechnicalGroupDefinition row)
      {
         this.Rows.Add(row);
      }

      public PlantTechnicalGroupDefinition this[int index]
      {
         get
         {
            return (PlantTechnicalGroupDefinition) this.Rows[index];
         }
      }
   }
   
   public class PlantTechnicalGroupDefinitionDataSet : ElredorTypedDataSetBase
   {
      /// <summary>
      /// Created once in the constructor and never reassigned, so the property below always returns
      /// that same table.
      /// </summary>
      PlantTechnicalGroupDefinitionTable table;
      
      public PlantTechnicalGroupDefinitionDataSet()
      {
         table = new PlantTechnicalGroupDefinitionTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantTechnicalGroupDefinitionTable PlantTechnicalGroupDefinitionTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
