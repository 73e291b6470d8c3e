/*
 * Describes TechnicalAttribAlphanum rows to the Elredor data layer: one number column and five
 * text columns added on top of those from ElredorLUEntityView.Schema. The static collection is
 * built once, on the first read of Schema, and shared by every row and every
 * TechnicalAttribAlphanumTable. Each typed property finds its column at attributeOffset plus a
 * fixed position, so FillSchema has to run before any property is read. The data set wraps a
 * single table.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU TechnicalAttribAlphanum: the columns its callers use.
   /// </summary>
   public class TechnicalAttribAlphanum : ElredorLUEntityView
   {
      /// <summary>
      /// The constructor's read here is what builds the collection, so attributeOffset is already
      /// set before any property below can use it.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public TechnicalAttribAlphanum() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "TechnicalAttribAlphanum", "TechnicalAttribAlphanum", ElredorLUEntityView.Schema);
         // Stored before the rest is filled, so a read of Schema made during filling returns this
         // collection instead of running FillSchema a second time.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(TechnicalAttribAlphanum);
         schemaTemp.TableType = typeof(TechnicalAttribAlphanumTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.TechnicalAttribAlphanum";
         
         // Read before the Adds below, so it equals the index the first added column takes. With a
         // count of 10 here, AttribNumber lands at 10 and TechnicalClass at 15.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         // The order of these Adds must match the offsets used by the properties below,
         // AttribNumber at +0 through TechnicalClass at +5; reordering or inserting a column
         // shifts every later property onto another column.
         column = schemaTemp.Add("AttribNumber", ElredorAttributeType.Number, "TechnicalAttribAlphanum.AttribNumber", 1);
         column = schemaTemp.Add("Attribute", ElredorAttributeType.Text, "TechnicalAttribAlphanum.Attribute", 2);
         column = schemaTemp.Add("Info", ElredorAttributeType.Text, "TechnicalAttribAlphanum.Info", 3);
         column = schemaTemp.Add("Summary", ElredorAttributeType.Text, "TechnicalAttribAlphanum.Summary", 4);
         column = schemaTemp.Add("SummaryPrefix", ElredorAttributeType.Text, "TechnicalAttribAlphanum.SummaryPrefix", 5);
         column = schemaTemp.Add("TechnicalClass", ElredorAttributeType.Text, "TechnicalAttribAlphanum.TechnicalClass", 6);
      }
               
      public ElredorNumberAttribute AttribNumber
      {
         // With an offset of 10 this reads slot 10, the AttribNumber column added first in
         // FillSchema.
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
         // TechnicalClass was added last, so it sits at offset + 5, slot 15 in the same example.
         get { return (ElredorTextAttribute)this[attributeOffset + 5]; } 
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public TechnicalAttribAlphanum Aggregate
         {
            get { return (TechnicalAttribAlphanum) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public TechnicalAttribAlphanumTable Table
         { 
            get { return (TechnicalAttribAlphanumTable) GetValue(); }
         }
      }
   }
     
   public class TechnicalAttribAlphanumTable : ElredorTypedDataTableBase
   {
      public TechnicalAttribAlphanumTable() : base(TechnicalAttribAlphanum.Schema)
      {
      }

      public void Add(TechnicalAttribAlphanum row)
      {
         this.Rows.Add(row);
      }

      public TechnicalAttribAlphanum this[int index]
      {
         get
         {
            return (TechnicalAttribAlphanum) this.Rows[index];
         }
      }
   }
   
   public class TechnicalAttribAlphanumDataSet : ElredorTypedDataSetBase
   {
      TechnicalAttribAlphanumTable table;
      
      public TechnicalAttribAlphanumDataSet()
      {
         table = new TechnicalAttribAlphanumTable();
         // The table is added once here, and the TechnicalAttribAlphanumTable property returns
         // this same instance.
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public TechnicalAttribAlphanumTable TechnicalAttribAlphanumTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
