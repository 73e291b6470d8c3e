/*
 * Describes the TechnicalObjectSpecification record. It has five scalar columns and two array
 * columns whose items follow the schemas of PlantTechnicalSpecAlphanum and
 * PlantTechnicalSpecNumeric. FillSchema runs on the first read of Schema, stores the collection,
 * appends the columns and links each array column to the Schema of its item type. Getters reach
 * attributes at the inherited column count plus a fixed position. The array getters return the
 * nested types' own ArrayAttribute classes. The table and data set classes share the same static
 * schema.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU TechnicalObjectSpecification: the columns its callers use.
   /// </summary>
   public class TechnicalObjectSpecification : ElredorLUEntityView
   {
      /// <summary>
      /// Built on first read and then shared by all rows and tables of this type.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Count of inherited columns when FillSchema ran; every getter below adds its fixed position
      /// to this value.
      /// </summary>
      private static int attributeOffset;
      
      public TechnicalObjectSpecification() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "TechnicalObjectSpecification", "TechnicalObjectSpecification", ElredorLUEntityView.Schema);
         // Stored before the columns are added, so a read of Schema during setup sees this
         // collection and does not start FillSchema again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(TechnicalObjectSpecification);
         schemaTemp.TableType = typeof(TechnicalObjectSpecificationTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.TechnicalObjectSpecification";
         
         // For example, with two inherited columns KeyValue is at 2, DtOk at 6, SpecAlphanums at 7
         // and SpecNumerics at 8.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         column = schemaTemp.Add("KeyValue", ElredorAttributeType.Text, "TechnicalObjectSpecification.KeyValue", 1);
         column = schemaTemp.Add("TechnicalClass", ElredorAttributeType.Text, "TechnicalObjectSpecification.TechnicalClass", 2);
         column = schemaTemp.Add("LuName", ElredorAttributeType.Text, "TechnicalObjectSpecification.LuName", 3);
         column = schemaTemp.Add("KeyRef", ElredorAttributeType.Text, "TechnicalObjectSpecification.KeyRef", 4);
         column = schemaTemp.Add("DtOk", ElredorAttributeType.TimeStamp, "TechnicalObjectSpecification.DtOk", 5);
         // Array columns are added without the trailing number argument. The column returned by
         // Add is kept so its ContainedRecordMeta can be set on the next line.
         column = schemaTemp.Add("SpecAlphanums", ElredorAttributeType.Array, "TechnicalObjectSpecification.SpecAlphanums");
         // Links this array column to the column collection of the item type,
         // PlantTechnicalSpecAlphanum.Schema.
         column.ContainedRecordMeta = PlantTechnicalSpecAlphanum.Schema;
         column = schemaTemp.Add("SpecNumerics", ElredorAttributeType.Array, "TechnicalObjectSpecification.SpecNumerics");
         column.ContainedRecordMeta = PlantTechnicalSpecNumeric.Schema;
      }
               
      public ElredorTextAttribute KeyValue
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorTextAttribute TechnicalClass
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 1]; } 
      }
               
      public ElredorTextAttribute LuName
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 2]; } 
      }
               
      public ElredorTextAttribute KeyRef
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 3]; } 
      }
               
      public ElredorTimeStampAttribute DtOk
      {
         // The cast throws InvalidCastException if the attribute here is not a timestamp
         // attribute.
         get { return (ElredorTimeStampAttribute)this[attributeOffset + 4]; } 
      }
               
      public PlantTechnicalSpecAlphanum.ArrayAttribute SpecAlphanums
      {
         // The cast expects PlantTechnicalSpecAlphanum.ArrayAttribute, not this class's own
         // ArrayAttribute; any other attribute type at this position throws InvalidCastException.
         get { return (PlantTechnicalSpecAlphanum.ArrayAttribute)this[attributeOffset + 5]; } 
      }
               
      public PlantTechnicalSpecNumeric.ArrayAttribute SpecNumerics
      {
         // Like SpecAlphanums, but typed by PlantTechnicalSpecNumeric; it must stay at offset 6,
         // after SpecAlphanums in the Add order.
         get { return (PlantTechnicalSpecNumeric.ArrayAttribute)this[attributeOffset + 6]; } 
      }
            
      /// <summary>
      /// Holds one embedded TechnicalObjectSpecification value read through GetValue and written
      /// through SetValue.
      /// </summary>
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public TechnicalObjectSpecification Aggregate
         {
            get { return (TechnicalObjectSpecification) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public TechnicalObjectSpecificationTable Table
         { 
            get { return (TechnicalObjectSpecificationTable) GetValue(); }
         }
      }
   }
     
   public class TechnicalObjectSpecificationTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Reading Schema here builds the schema if it does not exist yet.
      /// </summary>
      public TechnicalObjectSpecificationTable() : base(TechnicalObjectSpecification.Schema)
      {
      }

      public void Add(TechnicalObjectSpecification row)
      {
         this.Rows.Add(row);
      }

      public TechnicalObjectSpecification this[int index]
      {
         get
         {
            // The cast requires each row in Rows to be a TechnicalObjectSpecification.
            return (TechnicalObjectSpecification) this.Rows[index];
         }
      }
   }
   
   public class TechnicalObjectSpecificationDataSet : ElredorTypedDataSetBase
   {
      TechnicalObjectSpecificationTable table;
      
      public TechnicalObjectSpecificationDataSet()
      {
         // The table is added to Tables, and the property returns the same instance, so both refer
         // to one table.
         table = new TechnicalObjectSpecificationTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public TechnicalObjectSpecificationTable TechnicalObjectSpecificationTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
