/*
 * Defines the TechnicalSpecAlphanum record and typed access to its eleven number and text
 * attributes. The first read of Schema runs FillSchema once. FillSchema stores the collection,
 * records the row, table and nested attribute types and appends the columns after the inherited
 * view columns. Each getter returns the attribute at the inherited column count plus its position
 * in the Add order, cast to number or text. The table, data set and nested attribute classes reuse
 * this static schema. The column list matches TechnicalSpecNumeric, but each type keeps its own
 * schema and offset.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU TechnicalSpecAlphanum: the columns its callers use.
   /// </summary>
   public class TechnicalSpecAlphanum : ElredorLUEntityView
   {
      /// <summary>
      /// Lazily built and static; every row and table of this type shares one collection.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Index where this type's own columns begin, taken from the inherited column count.
      /// </summary>
      private static int attributeOffset;
      
      public TechnicalSpecAlphanum() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "TechnicalSpecAlphanum", "TechnicalSpecAlphanum", ElredorLUEntityView.Schema);
         // Stored before setup completes, so a read of Schema from within the remaining steps
         // returns this collection instead of re-entering FillSchema.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(TechnicalSpecAlphanum);
         schemaTemp.TableType = typeof(TechnicalSpecAlphanumTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.TechnicalSpecAlphanum";
         
         // For example, with three inherited columns the offset is 3, so TechnicalSpecNo is at 3,
         // ValueNo at 9 and AltUnit at 13.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         // The order of these calls defines the positions 0 to 10 used by the getters. Inserting
         // or moving a column means shifting every later getter's offset too.
         column = schemaTemp.Add("TechnicalSpecNo", ElredorAttributeType.Number, "TechnicalSpecAlphanum.TechnicalSpecNo", 1);
         column = schemaTemp.Add("TechnicalClass", ElredorAttributeType.Text, "TechnicalSpecAlphanum.TechnicalClass", 2);
         column = schemaTemp.Add("Attribute", ElredorAttributeType.Text, "TechnicalSpecAlphanum.Attribute", 3);
         column = schemaTemp.Add("AttribNumber", ElredorAttributeType.Number, "TechnicalSpecAlphanum.AttribNumber", 4);
         column = schemaTemp.Add("ValueText", ElredorAttributeType.Text, "TechnicalSpecAlphanum.ValueText", 5);
         column = schemaTemp.Add("Info", ElredorAttributeType.Text, "TechnicalSpecAlphanum.Info", 6);
         column = schemaTemp.Add("ValueNo", ElredorAttributeType.Number, "TechnicalSpecAlphanum.ValueNo", 7);
         column = schemaTemp.Add("AltValueNo", ElredorAttributeType.Number, "TechnicalSpecAlphanum.AltValueNo", 8);
         column = schemaTemp.Add("LowerLimit", ElredorAttributeType.Number, "TechnicalSpecAlphanum.LowerLimit", 9);
         column = schemaTemp.Add("UpperLimit", ElredorAttributeType.Number, "TechnicalSpecAlphanum.UpperLimit", 10);
         column = schemaTemp.Add("AltUnit", ElredorAttributeType.Text, "TechnicalSpecAlphanum.AltUnit", 11);
      }
               
      public ElredorNumberAttribute TechnicalSpecNo
      {
         // Throws InvalidCastException if the attribute at this position is not a number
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
         // A text attribute is expected here, between the number attributes AttribNumber and
         // ValueNo.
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
      /// Holds one embedded TechnicalSpecAlphanum value; the setter passes the row to SetValue and
      /// the getter casts GetValue's result back.
      /// </summary>
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public TechnicalSpecAlphanum Aggregate
         {
            get { return (TechnicalSpecAlphanum) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      /// <summary>
      /// Exposes a nested list of these records; Table is read-only and casts the stored value to
      /// TechnicalSpecAlphanumTable.
      /// </summary>
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public TechnicalSpecAlphanumTable Table
         { 
            get { return (TechnicalSpecAlphanumTable) GetValue(); }
         }
      }
   }
     
   public class TechnicalSpecAlphanumTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Reading Schema here builds the schema if no row has done so yet.
      /// </summary>
      public TechnicalSpecAlphanumTable() : base(TechnicalSpecAlphanum.Schema)
      {
      }

      /// <summary>
      /// Accepts only TechnicalSpecAlphanum rows, which keeps the cast in the indexer valid for
      /// rows added this way.
      /// </summary>
      public void Add(TechnicalSpecAlphanum row)
      {
         this.Rows.Add(row);
      }

      public TechnicalSpecAlphanum this[int index]
      {
         get
         {
            return (TechnicalSpecAlphanum) this.Rows[index];
         }
      }
   }
   
   public class TechnicalSpecAlphanumDataSet : ElredorTypedDataSetBase
   {
      TechnicalSpecAlphanumTable table;
      
      public TechnicalSpecAlphanumDataSet()
      {
         // The constructor registers the table in Tables, and the property below returns that
         // instance, so rows added there belong to the data set.
         table = new TechnicalSpecAlphanumTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public TechnicalSpecAlphanumTable TechnicalSpecAlphanumTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
