/*
 * Defines the PlantTechnicalClassTemplates record, its typed table and a one-table dataset.
 * FillSchema appends nine columns after those of the base entity-view schema. These are text and
 * number columns, plus TechnicalAttribTexts, an array column whose rows follow the
 * PlantTechnicalAttributeValueDefinition schema. Each typed property reads its attribute at the
 * shared offset plus its add position, so the Add order and the accessor offsets must stay
 * aligned.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantTechnicalClassTemplates: the columns its callers use.
   /// </summary>
   public class PlantTechnicalClassTemplates : ElredorLUEntityView
   {
      /// <summary>
      /// Built on first access and then cached. That first build also reaches
      /// PlantTechnicalAttributeValueDefinition.Schema through the array column.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PlantTechnicalClassTemplates() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantTechnicalClassTemplates", "PlantTechnicalClassTemplates", ElredorLUEntityView.Schema);
         // Published before filling, so a Schema read reached during the fill gets this instance
         // instead of recursing into FillSchema.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantTechnicalClassTemplates);
         schemaTemp.TableType = typeof(PlantTechnicalClassTemplatesTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantTechnicalClassTemplates";
         
         // Start of the nine own columns. If the collection held 5 columns here, TechnicalClass is
         // at 5, TechnicalAttribTexts at 7 and Info at 13.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         column = schemaTemp.Add("TechnicalClass", ElredorAttributeType.Text, "PlantTechnicalClassTemplates.TechnicalClass", 1);
         column = schemaTemp.Add("Attribute", ElredorAttributeType.Text, "PlantTechnicalClassTemplates.Attribute", 2);
         // The array column takes no trailing number, and the numbers resume at 4 for
         // AttribNumber. They follow each column's place in the list, including this one.
         column = schemaTemp.Add("TechnicalAttribTexts", ElredorAttributeType.Array, "PlantTechnicalClassTemplates.TechnicalAttribTexts");
         // Sets the layout of the array's rows to the value-definition schema. Reading that Schema
         // here builds it if nothing has built it yet.
         column.ContainedRecordMeta = PlantTechnicalAttributeValueDefinition.Schema;
         column = schemaTemp.Add("AttribNumber", ElredorAttributeType.Number, "PlantTechnicalClassTemplates.AttribNumber", 4);
         column = schemaTemp.Add("Summary", ElredorAttributeType.Text, "PlantTechnicalClassTemplates.Summary", 5);
         column = schemaTemp.Add("Unit", ElredorAttributeType.Text, "PlantTechnicalClassTemplates.Unit", 6);
         column = schemaTemp.Add("SummaryDb", ElredorAttributeType.Text, "PlantTechnicalClassTemplates.SummaryDb", 7);
         column = schemaTemp.Add("SummaryPrefix", ElredorAttributeType.Text, "PlantTechnicalClassTemplates.SummaryPrefix", 8);
         column = schemaTemp.Add("Info", ElredorAttributeType.Text, "PlantTechnicalClassTemplates.Info", 9);
      }
               
      public ElredorTextAttribute TechnicalClass
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorTextAttribute Attribute
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 1]; } 
      }
               
      public PlantTechnicalAttributeValueDefinition.ArrayAttribute TechnicalAttribTexts
      {
         // Cast to the nested class's ArrayAttribute, matching the ArrayAttributeType that the
         // contained schema registers for itself. Its Table property then gives the rows as a
         // typed table.
         get { return (PlantTechnicalAttributeValueDefinition.ArrayAttribute)this[attributeOffset + 2]; } 
      }
               
      public ElredorNumberAttribute AttribNumber
      {
         // Offset 3 follows the array column at 2. Inserting a column before this one would leave
         // every later accessor reading its neighbour.
         get { return (ElredorNumberAttribute)this[attributeOffset + 3]; } 
      }
               
      public ElredorTextAttribute Summary
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 4]; } 
      }
               
      public ElredorTextAttribute Unit
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 5]; } 
      }
               
      public ElredorTextAttribute SummaryDb
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 6]; } 
      }
               
      public ElredorTextAttribute SummaryPrefix
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 7]; } 
      }
               
      public ElredorTextAttribute Info
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 8]; } 
      }
            
      /// <summary>
      /// Wraps a column holding one nested PlantTechnicalClassTemplates record, cast on read and
      /// stored through SetValue on write.
      /// </summary>
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantTechnicalClassTemplates Aggregate
         {
            get { return (PlantTechnicalClassTemplates) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantTechnicalClassTemplatesTable Table
         { 
            get { return (PlantTechnicalClassTemplatesTable) GetValue(); }
         }
      }
   }
     
   /// <summary>
   /// Built on the shared Schema, so its rows include the array column and its nested
   /// value-definition layout.
   /// </summary>
   public class PlantTechnicalClassTemplatesTable : ElredorTypedDataTableBase
   {
      public PlantTechnicalClassTemplatesTable() : base(PlantTechnicalClassTemplates.Schema)
      {
      }

      public void Add(PlantTechnicalClassTemplates row)
      {
         this.Rows.Add(row);
      }

      public PlantTechnicalClassTemplates this[int index]
      {
         get
         {
            return (PlantTechnicalClassTemplates) this.Rows[index];
         }
      }
   }
   
   /// <summary>
   /// The constructor creates the one table and adds it to Tables, and the property below returns
   /// that same instance.
   /// </summary>
   public class PlantTechnicalClassTemplatesDataSet : ElredorTypedDataSetBase
   {
      PlantTechnicalClassTemplatesTable table;
      
      public PlantTechnicalClassTemplatesDataSet()
      {
         table = new PlantTechnicalClassTemplatesTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantTechnicalClassTemplatesTable PlantTechnicalClassTemplatesTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
