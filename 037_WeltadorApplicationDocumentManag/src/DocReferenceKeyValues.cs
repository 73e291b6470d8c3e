/*
 * Typed view over the DocReferenceKeyValues entity. It has a text ClassName, a text key KeyA, ten
 * more text keys KeyA01 to KeyA10, and a numeric ArticleVersion. A typed table and a one-table
 * data set share the same schema. The schema is created on the first read of Schema, on top of
 * ElredorLUEntityView's schema. attributeOffset holds the count of inherited columns, so each
 * typed property reaches its column at attributeOffset plus its position in the Add order.
 * FillSchema marks no primary-key column here.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.DocumentManagement
{
   /// <summary>
   /// Generated from LU DocReferenceKeyValues: the columns its callers use.
   /// </summary>
   public class DocReferenceKeyValues : ElredorLUEntityView
   {
      /// <summary>
      /// Reading Schema from the entity, table or data set constructor builds the schema once and
      /// returns that same object after that.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public DocReferenceKeyValues() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("DocumentManagementGroup", "DocReferenceKeyValues", "DocReferenceKeyValues", ElredorLUEntityView.Schema);
         // Assigning schema before filling it means any reentrant read of Schema gets this object
         // rather than starting a second FillSchema.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(DocReferenceKeyValues);
         schemaTemp.TableType = typeof(DocReferenceKeyValuesTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "DocumentManagementGroup.DocReferenceKeyValues";
         
         // Read before any Add, so it counts only the inherited columns.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         // The last argument runs from 1 to 13 in the same order as the property offsets 0 to 12.
         // Adding, removing or moving a column means updating both sequences and every offset
         // after it.
         column = schemaTemp.Add("ClassName", ElredorAttributeType.Text, "DocReferenceKeyValues.ClassName", 1);
         column = schemaTemp.Add("KeyA", ElredorAttributeType.Text, "DocReferenceKeyValues.KeyA", 2);
         column = schemaTemp.Add("KeyA01", ElredorAttributeType.Text, "DocReferenceKeyValues.KeyA01", 3);
         column = schemaTemp.Add("KeyA02", ElredorAttributeType.Text, "DocReferenceKeyValues.KeyA02", 4);
         column = schemaTemp.Add("KeyA03", ElredorAttributeType.Text, "DocReferenceKeyValues.KeyA03", 5);
         column = schemaTemp.Add("KeyA04", ElredorAttributeType.Text, "DocReferenceKeyValues.KeyA04", 6);
         column = schemaTemp.Add("KeyA05", ElredorAttributeType.Text, "DocReferenceKeyValues.KeyA05", 7);
         column = schemaTemp.Add("KeyA06", ElredorAttributeType.Text, "DocReferenceKeyValues.KeyA06", 8);
         column = schemaTemp.Add("KeyA07", ElredorAttributeType.Text, "DocReferenceKeyValues.KeyA07", 9);
         column = schemaTemp.Add("KeyA08", ElredorAttributeType.Text, "DocReferenceKeyValues.KeyA08", 10);
         column = schemaTemp.Add("KeyA09", ElredorAttributeType.Text, "DocReferenceKeyValues.KeyA09", 11);
         column = schemaTemp.Add("KeyA10", ElredorAttributeType.Text, "DocReferenceKeyValues.KeyA10", 12);
         // ArticleVersion is the only Number column, which is why its property casts to
         // ElredorNumberAttribute. A change to its type must be made in both places.
         column = schemaTemp.Add("ArticleVersion", ElredorAttributeType.Number, "DocReferenceKeyValues.ArticleVersion", 13);
      }
               
      public ElredorTextAttribute ClassName
      {
         // Worked example: with 4 inherited columns, ClassName is at index 4, KeyA at 5, KeyA01 at
         // 6, KeyA10 at 15 and ArticleVersion at 16.
         get { return (ElredorTextAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorTextAttribute KeyA
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 1]; } 
      }
               
      public ElredorTextAttribute KeyA01
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 2]; } 
      }
               
      public ElredorTextAttribute KeyA02
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 3]; } 
      }
               
      public ElredorTextAttribute KeyA03
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 4]; } 
      }
               
      public ElredorTextAttribute KeyA04
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 5]; } 
      }
               
      public ElredorTextAttribute KeyA05
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 6]; } 
      }
               
      public ElredorTextAttribute KeyA06
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 7]; } 
      }
               
      public ElredorTextAttribute KeyA07
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 8]; } 
      }
               
      public ElredorTextAttribute KeyA08
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 9]; } 
      }
               
      public ElredorTextAttribute KeyA09
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 10]; } 
      }
               
      public ElredorTextAttribute KeyA10
      {
         // KeyA10 is the last text column, at offset 11, and sits just before ArticleVersion at
         // 12.
         get { return (ElredorTextAttribute)this[attributeOffset + 11]; } 
      }
               
      public ElredorNumberAttribute ArticleVersion
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 12]; } 
      }
            
      /// <summary>
      /// This is the type FillSchema registers as AggregateAttributeType. Its Aggregate property
      /// casts the stored value to DocReferenceKeyValues, so only that type should be set through
      /// it.
      /// </summary>
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public DocReferenceKeyValues Aggregate
         {
            get { return (DocReferenceKeyValues) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      /// <summary>
      /// This is the type FillSchema registers as ArrayAttributeType. Table casts the stored value
      /// to DocReferenceKeyValuesTable and has no setter.
      /// </summary>
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public DocReferenceKeyValuesTable Table
         { 
            get { return (DocReferenceKeyValuesTable) GetValue(); }
         }
      }
   }
     
   public class DocReferenceKeyValuesTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Passing Schema here means that creating a table alone is enough to build the schema.
      /// </summary>
      public DocReferenceKeyValuesTable() : base(DocReferenceKeyValues.Schema)
      {
      }

      public void Add(DocReferenceKeyValues row)
      {
         // Add takes only DocReferenceKeyValues, which keeps the cast in the indexer valid for
         // rows added this way.
         this.Rows.Add(row);
      }

      public DocReferenceKeyValues this[int index]
      {
         get
         {
            // A row of another type at this index makes the cast throw InvalidCastException.
            return (DocReferenceKeyValues) this.Rows[index];
         }
      }
   }
   
   public class DocReferenceKeyValuesDataSet : ElredorTypedDataSetBase
   {
      DocReferenceKeyValuesTable table;
      
      public DocReferenceKeyValuesDataSet()
      {
         // The data set owns exactly one table, created here, and the DocReferenceKeyValuesTable
         // property always returns that same instance.
         table = new DocReferenceKeyValuesTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public DocReferenceKeyValuesTable DocReferenceKeyValuesTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
