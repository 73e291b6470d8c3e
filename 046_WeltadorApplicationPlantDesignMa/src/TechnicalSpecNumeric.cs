/*
 * Defines the TechnicalSpecNumeric record and typed access to its eleven number and text
 * attributes. Schema is filled once, on first read. FillSchema stores the collection, records the
 * row, table and nested attribute types and appends columns after the inherited ones. Getters
 * return the attribute at the inherited column count plus the column's position in the Add order,
 * cast to the matching attribute kind. The table, data set and nested attribute classes reuse this
 * static schema. The column list matches TechnicalSpecAlphanum, but each type keeps its own schema
 * and offset.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU TechnicalSpecNumeric: the columns its callers use.
   /// </summary>
   public class TechnicalSpecNumeric : ElredorLUEntityView
   {
      /// <summary>
      /// Static and built on demand, so every TechnicalSpecNumeric row and table shares one
      /// collection.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Index of the first column added below, equal to the number of inherited columns.
      /// </summary>
      private static int attributeOffset;
      
      public TechnicalSpecNumeric() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "TechnicalSpecNumeric", "TechnicalSpecNumeric", ElredorLUEntityView.Schema);
         // Stored before columns are added, so a read of Schema during the remaining setup gets
         // this collection rather than running FillSchema again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(TechnicalSpecNumeric);
         schemaTemp.TableType = typeof(TechnicalSpecNumericTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.TechnicalSpecNumeric";
         
         // For example, with four inherited columns the offset is 4, so TechnicalSpecNo is at 4,
         // LowerLimit at 12 and AltUnit at 14.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         // The order of these calls sets the positions 0 to 10 that the getters add to the offset.
         // Moving one column shifts the index of every later one.
         column = schemaTemp.Add("TechnicalSpecNo", ElredorAttributeType.Number, "TechnicalSpecNumeric.TechnicalSpecNo", 1);
         column = schemaTemp.Add("TechnicalClass", ElredorAttributeType.Text, "TechnicalSpecNumeric.TechnicalClass", 2);
         column = schemaTemp.Add("Attribute", ElredorAttributeType.Text, "TechnicalSpecNumeric.Attribute", 3);
         column = schemaTemp.Add("AttribNumber", ElredorAttributeType.Number, "TechnicalSpecNumeric.AttribNumber", 4);
         column = schemaTemp.Add("ValueText", ElredorAttributeType.Text, "TechnicalSpecNumeric.ValueText", 5);
         column = schemaTemp.Add("Info", ElredorAttributeType.Text, "TechnicalSpecNumeric.Info", 6);
         column = schemaTemp.Add("ValueNo", ElredorAttributeType.Number, "TechnicalSpecNumeric.ValueNo", 7);
         column = schemaTemp.Add("AltValueNo", ElredorAttributeType.Number, "TechnicalSpecNumeric.AltValueNo", 8);
         column = schemaTemp.Add("LowerLimit", ElredorAttributeType.Number, "TechnicalSpecNumeric.LowerLimit", 9);
         column = schemaTemp.Add("UpperLimit", ElredorAttributeType.Number, "TechnicalSpecNumeric.UpperLimit", 10);
         column = schemaTemp.Add("AltUnit", ElredorAttributeType.Text, "TechnicalSpecNumeric.AltUnit", 11);
      }
               
      public ElredorNumberAttribute TechnicalSpecNo
      {
         // The cast throws InvalidCastException if the attribute at this position is not a number
         // attribute.
         get { return (ElredorNumberAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorTextAttribute TechnicalClass
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 1]; } 
      }
               
      public ElredorTextAttribute Attribute
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 2]; } 
      }
               
      public ElredorNumberAttribute AttribNumber
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 3]; } 
      }
               
      public ElredorTextAttribute ValueText
      {
         // A text attribute is expected at position 4, between the number attributes AttribNumber
         // and ValueNo.
         get { return (ElredorTextAttribute)this[attributeOffset + 4]; } 
      }
               
      public ElredorTextAttribute Info
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 5]; } 
      }
               
      public ElredorNumberAttribute ValueNo
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 6]; } 
      }
               
      public ElredorNumberAttribute AltValueNo
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 7]; } 
      }
               
      public ElredorNumberAttribute LowerLimit
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 8]; } 
      }
               
      public ElredorNumberAttribute UpperLimit
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 9]; } 
      }
               
      public ElredorTextAttribute AltUnit
      {
         // The last column added, at position 10.
         get { return (ElredorTextAttribute)this[attributeOffset + 10]; } 
      }
            
      /// <summary>
      /// Holds one embedded TechnicalSpecNumeric value; the getter casts GetValue's result and the
      /// setter passes the row to SetValue.
      /// </summary>
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public TechnicalSpecNumeric Aggregate
         {
            get { return (TechnicalSpecNumeric) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      /// <summary>
      /// Exposes a nested list of these records; Table is read-only and casts the stored value to
      /// TechnicalSpecNumericTable.
      /// </summary>
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public TechnicalSpecNumericTable Table
         { 
            get { return (TechnicalSpecNumericTable) GetValue(); }
         }
      }
   }
     
   public class TechnicalSpecNumericTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Reading Schema here builds the schema if it does not exist yet.
      /// </summary>
      public TechnicalSpecNumericTable() : base(TechnicalSpecNumeric.Schema)
      {
      }

      /// <summary>
      /// Accepts only TechnicalSpecNumeric rows, which keeps the indexer's cast valid for rows
      /// added this way.
      /// </summary>
      public void Add(TechnicalSpecNumeric row)
      {
         this.Rows.Add(row);
      }

      public TechnicalSpecNumeric this[int index]
      {
         get
         {
            return (TechnicalSpecNumeric) this.Rows[index];
         }
      }
   }
   
   public class TechnicalSpecNumericDataSet : ElredorTypedDataSetBase
   {
      TechnicalSpecNumericTable table;
      
      public TechnicalSpecNumericDataSet()
      {
         // The table is registered in Tables, and the property below returns this same instance,
         // so rows added through it are part of the data set.
         table = new TechnicalSpecNumericTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public TechnicalSpecNumericTable TechnicalSpecNumericTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
