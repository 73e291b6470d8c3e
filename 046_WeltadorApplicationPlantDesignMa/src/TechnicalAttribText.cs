/*
 * Defines the TechnicalAttribText record schema and typed access over it. Schema is filled once,
 * on first read, by appending three text columns to the inherited view schema and recording the
 * row, table and nested attribute types. Property getters find their attribute at the inherited
 * column count plus a fixed position, so the Add order in FillSchema and the numbers in the
 * getters must agree. The table and data set wrap the same static schema, and a new data set
 * starts with one such table.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU TechnicalAttribText: the columns its callers use.
   /// </summary>
   public class TechnicalAttribText : ElredorLUEntityView
   {
      /// <summary>
      /// Lazily built and static, so every TechnicalAttribText row and table shares one column
      /// collection.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Index of the first column added by FillSchema, equal to the number of inherited columns.
      /// </summary>
      private static int attributeOffset;
      
      public TechnicalAttribText() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "TechnicalAttribText", "TechnicalAttribText", ElredorLUEntityView.Schema);
         // Stored before setup finishes, so a read of Schema during the remaining steps returns
         // this collection rather than running FillSchema again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(TechnicalAttribText);
         schemaTemp.TableType = typeof(TechnicalAttribTextTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.TechnicalAttribText";
         
         // For example, with four inherited columns the offset is 4, so TechnicalClass, Attribute
         // and ValueText land at 4, 5 and 6.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         // These calls must stay in the order the getters' offsets assume: TechnicalClass first,
         // then Attribute, then ValueText.
         column = schemaTemp.Add("TechnicalClass", ElredorAttributeType.Text, "TechnicalAttribText.TechnicalClass", 1);
         column = schemaTemp.Add("Attribute", ElredorAttributeType.Text, "TechnicalAttribText.Attribute", 2);
         column = schemaTemp.Add("ValueText", ElredorAttributeType.Text, "TechnicalAttribText.ValueText", 3);
      }
               
      public ElredorTextAttribute TechnicalClass
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorTextAttribute Attribute
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 1]; } 
      }
               
      public ElredorTextAttribute ValueText
      {
         // The cast throws InvalidCastException if the attribute at this position is not a text
         // attribute.
         get { return (ElredorTextAttribute)this[attributeOffset + 2]; } 
      }
            
      /// <summary>
      /// Holds one embedded TechnicalAttribText value; the setter passes the row to SetValue and
      /// the getter casts it back.
      /// </summary>
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public TechnicalAttribText Aggregate
         {
            get { return (TechnicalAttribText) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         /// <summary>
         /// Read-only access; the stored value must be a TechnicalAttribTextTable or the cast
         /// fails.
         /// </summary>
         public TechnicalAttribTextTable Table
         { 
            get { return (TechnicalAttribTextTable) GetValue(); }
         }
      }
   }
     
   public class TechnicalAttribTextTable : ElredorTypedDataTableBase
   {
      public TechnicalAttribTextTable() : base(TechnicalAttribText.Schema)
      {
      }

      public void Add(TechnicalAttribText row)
      {
         this.Rows.Add(row);
      }

      public TechnicalAttribText this[int index]
      {
         get
         {
            // The cast requires every row in Rows to be a TechnicalAttribText.
            return (TechnicalAttribText) this.Rows[index];
         }
      }
   }
   
   public class TechnicalAttribTextDataSet : ElredorTypedDataSetBase
   {
      TechnicalAttribTextTable table;
      
      public TechnicalAttribTextDataSet()
      {
         // The property below returns this same registered instance, so rows added through it are
         // part of the data set.
         table = new TechnicalAttribTextTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public TechnicalAttribTextTable TechnicalAttribTextTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
