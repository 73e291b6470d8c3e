/*
 * Describes the TechnicalAttribNumeric record as one static column collection that is built lazily
 * and gives typed access to its attributes. The first read of Schema, from a row constructor or
 * from TechnicalAttribNumericTable, runs FillSchema once. FillSchema extends the inherited view
 * schema with seven columns and records the row, table and nested attribute types. Each property
 * reaches its attribute at the stored offset plus a fixed position, so column order and property
 * order must stay in step. The table, data set and nested attribute classes all wrap this same
 * schema.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU TechnicalAttribNumeric: the columns its callers use.
   /// </summary>
   public class TechnicalAttribNumeric : ElredorLUEntityView
   {
      /// <summary>
      /// Built on first read, then shared by every row and table of this type; a null field is the
      /// only sign that setup has not run yet.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Number of inherited columns counted when FillSchema ran; the columns added here start at
      /// this index.
      /// </summary>
      private static int attributeOffset;
      
      public TechnicalAttribNumeric() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "TechnicalAttribNumeric", "TechnicalAttribNumeric", ElredorLUEntityView.Schema);
         // The collection is stored before any columns are added, so a read of Schema during the
         // rest of setup gets this collection instead of entering FillSchema again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(TechnicalAttribNumeric);
         schemaTemp.TableType = typeof(TechnicalAttribNumericTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.TechnicalAttribNumeric";
         
         // For example, with three inherited columns the offset is 3, so AttribNumber sits at
         // index 3 and Unit at index 9.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         // The order of the Add calls fixes each column's index. Reordering them without changing
         // the offsets in the getters below makes a getter return the wrong attribute or fail its
         // cast.
         column = schemaTemp.Add("AttribNumber", ElredorAttributeType.Number, "TechnicalAttribNumeric.AttribNumber", 1);
         column = schemaTemp.Add("Attribute", ElredorAttributeType.Text, "TechnicalAttribNumeric.Attribute", 2);
         column = schemaTemp.Add("Info", ElredorAttributeType.Text, "TechnicalAttribNumeric.Info", 3);
         column = schemaTemp.Add("Summary", ElredorAttributeType.Text, "TechnicalAttribNumeric.Summary", 4);
         column = schemaTemp.Add("SummaryPrefix", ElredorAttributeType.Text, "TechnicalAttribNumeric.SummaryPrefix", 5);
         column = schemaTemp.Add("TechnicalClass", ElredorAttributeType.Text, "TechnicalAttribNumeric.TechnicalClass", 6);
         column = schemaTemp.Add("Unit", ElredorAttributeType.Text, "TechnicalAttribNumeric.Unit", 7);
      }
               
      public ElredorNumberAttribute AttribNumber
      {
         // The cast throws InvalidCastException if the attribute at this index is not a number
         // attribute.
         get { return (ElredorNumberAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorTextAttribute Attribute
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 1]; } 
      }
               
      public ElredorTextAttribute Info
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 2]; } 
      }
               
      public ElredorTextAttribute Summary
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 3]; } 
      }
               
      public ElredorTextAttribute SummaryPrefix
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 4]; } 
      }
               
      public ElredorTextAttribute TechnicalClass
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 5]; } 
      }
               
      public ElredorTextAttribute Unit
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 6]; } 
      }
            
      /// <summary>
      /// Holds one embedded TechnicalAttribNumeric value; the getter casts whatever GetValue
      /// returns, and the setter hands the row to SetValue.
      /// </summary>
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public TechnicalAttribNumeric Aggregate
         {
            get { return (TechnicalAttribNumeric) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         /// <summary>
         /// Read-only; the cast requires the stored value to be a TechnicalAttribNumericTable.
         /// </summary>
         public TechnicalAttribNumericTable Table
         { 
            get { return (TechnicalAttribNumericTable) GetValue(); }
         }
      }
   }
     
   public class TechnicalAttribNumericTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Reading Schema here builds the schema if no row has been created yet.
      /// </summary>
      public TechnicalAttribNumericTable() : base(TechnicalAttribNumeric.Schema)
      {
      }

      public void Add(TechnicalAttribNumeric row)
      {
         this.Rows.Add(row);
      }

      /// <summary>
      /// The cast fails if a row of another type was placed in Rows by some path other than Add.
      /// </summary>
      public TechnicalAttribNumeric this[int index]
      {
         get
         {
            return (TechnicalAttribNumeric) this.Rows[index];
         }
      }
   }
   
   public class TechnicalAttribNumericDataSet : ElredorTypedDataSetBase
   {
      TechnicalAttribNumericTable table;
      
      public TechnicalAttribNumericDataSet()
      {
         // The table is registered in Tables, and the property below returns this same instance,
         // so rows added through it belong to this data set.
         table = new TechnicalAttribNumericTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public TechnicalAttribNumericTable TechnicalAttribNumericTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
