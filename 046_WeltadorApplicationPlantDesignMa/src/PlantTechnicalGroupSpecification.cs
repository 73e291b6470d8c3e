/*
 * Describes the PlantTechnicalGroupSpecification record, the element type of the Specs array in
 * PlantTechnicalGroupDefinition, and gives typed access to its four columns. The static schema is
 * filled on first read and shared by rows, table, data set and the nested wrappers. Getter steps
 * past attributeOffset follow the Add order.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantTechnicalGroupSpecification: the columns its callers use.
   /// </summary>
   public class PlantTechnicalGroupSpecification : ElredorLUEntityView
   {
      /// <summary>
      /// The first read fills the collection, possibly from inside PlantTechnicalGroupDefinition's
      /// FillSchema; later reads return the cached one.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PlantTechnicalGroupSpecification() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantTechnicalGroupSpecification", "PlantTechnicalGroupSpecification", ElredorLUEntityView.Schema);
         // Set before the columns are added, so a read of Schema during filling returns this
         // collection rather than re-entering FillSchema.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantTechnicalGroupSpecification);
         schemaTemp.TableType = typeof(PlantTechnicalGroupSpecificationTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantTechnicalGroupSpecification";
         
         // Everything the base schema contributed comes first; with an offset of 4, Attribute is
         // index 4 and GroupName index 7.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         // Getters rely on this Add order, not on the trailing number argument.
         column = schemaTemp.Add("Attribute", ElredorAttributeType.Text, "PlantTechnicalGroupSpecification.Attribute", 1);
         column = schemaTemp.Add("SpecOrder", ElredorAttributeType.Number, "PlantTechnicalGroupSpecification.SpecOrder", 2);
         column = schemaTemp.Add("TechnicalClass", ElredorAttributeType.Text, "PlantTechnicalGroupSpecification.TechnicalClass", 3);
         column = schemaTemp.Add("GroupName", ElredorAttributeType.Text, "PlantTechnicalGroupSpecification.GroupName", 4);
      }
               
      public ElredorTextAttribute Attribute
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorNumberAttribute SpecOrder
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 1]; } 
      }
               
      public ElredorTextAttribute TechnicalClass
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 2]; } 
      }
               
      public ElredorTextAttribute GroupName
      {
         // Step 3 is the fourth Add; inserting a column between the others would shift this step.
         get { return (ElredorTextAttribute)this[attributeOffset + 3]; } 
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         /// <summary>
         /// Get casts GetValue's result, so a non-null value of another type throws
         /// InvalidCastException; set hands the value to SetValue.
         /// </summary>
         public PlantTechnicalGroupSpecification Aggregate
         {
            get { return (PlantTechnicalGroupSpecification) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantTechnicalGroupSpecificationTable Table
         { 
            // Returns the nested table as the TableType registered in FillSchema.
            get { return (PlantTechnicalGroupSpecificationTable) GetValue(); }
         }
      }
   }
     
   public class PlantTechnicalGroupSpecificationTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Using Schema here triggers the lazy fill if nothing else has.
      /// </summary>
      public PlantTechnicalGroupSpecificationTable() : base(PlantTechnicalGroupSpecification.Schema)
      {
      }

      public void Add(PlantTechnicalGroupSpecification row)
      {
         this.Rows.Add(row);
      }

      public PlantTechnicalGroupSpecification this[int index]
      {
         get
         {
            return (PlantTechnicalGroupSpecification) this.Rows[index];
         }
      }
   }
   
   public class PlantTechnicalGroupSpecificationDataSet : ElredorTypedDataSetBase
   {
      /// <summary>
      /// Built once in the constructor and returned by the property below; it is also the set's
      /// only table.
      /// </summary>
      PlantTechnicalGroupSpecificationTable table;
      
      public PlantTechnicalGroupSpecificationDataSet()
      {
         table = new PlantTechnicalGroupSpecificationTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantTechnicalGroupSpecificationTable PlantTechnicalGroupSpecificationTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
