/*
 * Describes a record of twelve text attributes, ClassName followed by KeyA and KeyA01 to KeyA10,
 * along with its typed table and a data set owning one table. The static schema is filled once, on
 * the first read of Schema by a view or table constructor, and is shared by every instance. Each
 * accessor reads the view at attributeOffset plus a fixed position that follows the order of the
 * Add calls in FillSchema.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU ObjectKeyView: the columns its callers use.
   /// </summary>
   public class ObjectKeyView : ElredorView
   {
      /// <summary>
      /// Fills the shared collection on the first call and returns the same instance on every later
      /// one.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public ObjectKeyView() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "ObjectKeyView", "ObjectKeyView", ElredorView.Schema);
         // Assigned before the columns are added, so reading Schema while the rest of this method
         // runs returns this collection instead of filling again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(ObjectKeyView);
         schemaTemp.TableType = typeof(ObjectKeyViewTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.ObjectKeyView";
         
         // The column count before this record's own columns are added becomes the base for all
         // twelve accessors; with 3 already present, ClassName would be index 3 and KeyA10 index
         // 14.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         // The accessors depend on this order: adding, removing or moving a column here shifts the
         // index read by every accessor after it.
         column = schemaTemp.Add("ClassName", ElredorAttributeType.Text, "ObjectKeyView.ClassName", 1);
         column = schemaTemp.Add("KeyA", ElredorAttributeType.Text, "ObjectKeyView.KeyA", 2);
         column = schemaTemp.Add("KeyA01", ElredorAttributeType.Text, "ObjectKeyView.KeyA01", 3);
         column = schemaTemp.Add("KeyA02", ElredorAttributeType.Text, "ObjectKeyView.KeyA02", 4);
         column = schemaTemp.Add("KeyA03", ElredorAttributeType.Text, "ObjectKeyView.KeyA03", 5);
         column = schemaTemp.Add("KeyA04", ElredorAttributeType.Text, "ObjectKeyView.KeyA04", 6);
         column = schemaTemp.Add("KeyA05", ElredorAttributeType.Text, "ObjectKeyView.KeyA05", 7);
         column = schemaTemp.Add("KeyA06", ElredorAttributeType.Text, "ObjectKeyView.KeyA06", 8);
         column = schemaTemp.Add("KeyA07", ElredorAttributeType.Text, "ObjectKeyView.KeyA07", 9);
         column = schemaTemp.Add("KeyA08", ElredorAttributeType.Text, "ObjectKeyView.KeyA08", 10);
         column = schemaTemp.Add("KeyA09", ElredorAttributeType.Text, "ObjectKeyView.KeyA09", 11);
         column = schemaTemp.Add("KeyA10", ElredorAttributeType.Text, "ObjectKeyView.KeyA10", 12);
      }
               
      public ElredorTextAttribute ClassName
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorTextAttribute KeyA
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 1]; } 
      }
               
      public ElredorTextAttribute KeyA01
      {
         // KeyA01 to KeyA10 read positions 2 to 11, one more than their suffix, because ClassName
         // and KeyA take positions 0 and 1.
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
         // Position 11 is the last column added, so it is the highest index this type reads.
         get { return (ElredorTextAttribute)this[attributeOffset + 11]; } 
      }
            
      /// <summary>
      /// Typed wrapper for an attribute holding one ObjectKeyView; the schema names this type as
      /// its AggregateAttributeType.
      /// </summary>
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public ObjectKeyView Aggregate
         {
            get { return (ObjectKeyView) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      /// <summary>
      /// Read-only wrapper for an attribute holding a whole ObjectKeyViewTable; the schema names
      /// this type as its ArrayAttributeType.
      /// </summary>
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public ObjectKeyViewTable Table
         { 
            get { return (ObjectKeyViewTable) GetValue(); }
         }
      }
   }
     
   public class ObjectKeyViewTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Reading Schema here means a table built before any view still triggers the schema fill.
      /// </summary>
      public ObjectKeyViewTable() : base(ObjectKeyView.Schema)
      {
      }

      public void Add(ObjectKeyView row)
      {
         this.Rows.Add(row);
      }

      public ObjectKeyView this[int index]
      {
         get
         {
            return (ObjectKeyView) this.Rows[index];
         }
      }
   }
   
   public class ObjectKeyViewDataSet : ElredorTypedDataSetBase
   {
      /// <summary>
      /// Set once in the constructor and added to Tables, so the property always returns the table
      /// the set holds.
      /// </summary>
      ObjectKeyViewTable table;
      
      public ObjectKeyViewDataSet()
      {
         table = new ObjectKeyViewTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public ObjectKeyViewTable ObjectKeyViewTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
