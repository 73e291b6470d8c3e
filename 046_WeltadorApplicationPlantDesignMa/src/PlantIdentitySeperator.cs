/*
 * Builds the PlantIdentitySeperator column schema once, shares it among all instances, and gives
 * typed access to each column. The static Schema getter fills the schema on first use. The
 * constructor, the table and the data set all read Schema, so whichever runs first triggers
 * FillSchema. Each property reads a column at attributeOffset plus that column's position in
 * FillSchema's Add order. PlantIdentitySeperatorTable holds rows of this view, and
 * PlantIdentitySeperatorDataSet owns one such table. The nested attribute types are registered in
 * the schema so that single-valued and list-valued references resolve to these classes.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantIdentitySeperator: the columns its callers use.
   /// </summary>
   public class PlantIdentitySeperator : ElredorLUEntityView
   {
      /// <summary>
      /// The first read calls FillSchema and later reads return the stored collection. Once schema
      /// is non-null it is never rebuilt.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Index of the first column this class adds. FillSchema sets it once, and every column
      /// property adds its own position to it.
      /// </summary>
      private static int attributeOffset;
      
      /// <summary>
      /// Reading Schema here makes sure FillSchema has run, and so that attributeOffset is set,
      /// before any column property of an instance is read.
      /// </summary>
      public PlantIdentitySeperator() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantIdentitySeperator", "PlantIdentitySeperator", ElredorLUEntityView.Schema);
         // schema is assigned before any column is added. A read of Schema during the rest of this
         // method therefore returns this collection instead of starting a second fill.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantIdentitySeperator);
         schemaTemp.TableType = typeof(PlantIdentitySeperatorTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantIdentitySeperator";
         
         // Count is taken before this class adds its own columns, so it marks where those columns
         // start. For example, if the collection already holds 4 columns, StdSq sits at index 4
         // and Suffixb at 4 + 25 = 29.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         // The Add order fixes each column's position after attributeOffset: StdSq is 0, ClassName
         // is 1, and so on up to Suffixb at 25. The properties below depend on this order, so
         // adding or moving a column means changing their offsets to match. The Number or Text
         // type given here must agree with the attribute type that the matching property casts to.
         column = schemaTemp.Add("StdSq", ElredorAttributeType.Number, "PlantIdentitySeperator.StdSq", 1);
         column = schemaTemp.Add("ClassName", ElredorAttributeType.Text, "PlantIdentitySeperator.ClassName", 2);
         column = schemaTemp.Add("Obj", ElredorAttributeType.Text, "PlantIdentitySeperator.Obj", 3);
         column = schemaTemp.Add("Art", ElredorAttributeType.Text, "PlantIdentitySeperator.Art", 4);
         column = schemaTemp.Add("Prefixa", ElredorAttributeType.Text, "PlantIdentitySeperator.Prefixa", 5);
         // The a group runs Prefixa, Sepa1 to Sepa9, then Suffixa. The b group repeats the same
         // layout with Prefixb, Sepb1 to Sepb9 and Suffixb.
         column = schemaTemp.Add("Sepa1", ElredorAttributeType.Text, "PlantIdentitySeperator.Sepa1", 6);
         column = schemaTemp.Add("Sepa2", ElredorAttributeType.Text, "PlantIdentitySeperator.Sepa2", 7);
         column = schemaTemp.Add("Sepa3", ElredorAttributeType.Text, "PlantIdentitySeperator.Sepa3", 8);
         column = schemaTemp.Add("Sepa4", ElredorAttributeType.Text, "PlantIdentitySeperator.Sepa4", 9);
         column = schemaTemp.Add("Sepa5", ElredorAttributeType.Text, "PlantIdentitySeperator.Sepa5", 10);
         column = schemaTemp.Add("Sepa6", ElredorAttributeType.Text, "PlantIdentitySeperator.Sepa6", 11);
         column = schemaTemp.Add("Sepa7", ElredorAttributeType.Text, "PlantIdentitySeperator.Sepa7", 12);
         column = schemaTemp.Add("Sepa8", ElredorAttributeType.Text, "PlantIdentitySeperator.Sepa8", 13);
         column = schemaTemp.Add("Sepa9", ElredorAttributeType.Text, "PlantIdentitySeperator.Sepa9", 14);
         column = schemaTemp.Add("Suffixa", ElredorAttributeType.Text, "PlantIdentitySeperator.Suffixa", 15);
         column = schemaTemp.Add("Prefixb", ElredorAttributeType.Text, "PlantIdentitySeperator.Prefixb", 16);
         column = schemaTemp.Add("Sepb1", ElredorAttributeType.Text, "PlantIdentitySeperator.Sepb1", 17);
         column = schemaTemp.Add("Sepb2", ElredorAttributeType.Text, "PlantIdentitySeperator.Sepb2", 18);
         column = schemaTemp.Add("Sepb3", ElredorAttributeType.Text, "PlantIdentitySeperator.Sepb3", 19);
         column = schemaTemp.Add("Sepb4", ElredorAttributeType.Text, "PlantIdentitySeperator.Sepb4", 20);
         column = schemaTemp.Add("Sepb5", ElredorAttributeType.Text, "PlantIdentitySeperator.Sepb5", 21);
         column = schemaTemp.Add("Sepb6", ElredorAttributeType.Text, "PlantIdentitySeperator.Sepb6", 22);
         column = schemaTemp.Add("Sepb7", ElredorAttributeType.Text, "PlantIdentitySeperator.Sepb7", 23);
         column = schemaTemp.Add("Sepb8", ElredorAttributeType.Text, "PlantIdentitySeperator.Sepb8", 24);
         column = schemaTemp.Add("Sepb9", ElredorAttributeType.Text, "PlantIdentitySeperator.Sepb9", 25);
         column = schemaTemp.Add("Suffixb", ElredorAttributeType.Text, "PlantIdentitySeperator.Suffixb", 26);
      }
               
      /// <summary>
      /// This is position 0 and is declared as Number in FillSchema, which is why it uses the
      /// ElredorNumberAttribute cast. Every other column of this view is Text.
      /// </summary>
      public ElredorNumberAttribute StdSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 0]; } 
      }
               
      /// <summary>
      /// Reads attributeOffset + 1. As in every property here, the cast throws InvalidCastException
      /// if the column's attribute is not of the cast type.
      /// </summary>
      public ElredorTextAttribute ClassName
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 1]; } 
      }
               
      public ElredorTextAttribute Obj
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 2]; } 
      }
               
      public ElredorTextAttribute Art
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 3]; } 
      }
               
      public ElredorTextAttribute Prefixa
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 4]; } 
      }
               
      /// <summary>
      /// Sepa1 through Sepa9 read positions 5 to 13 in turn, matching their Add order.
      /// </summary>
      public ElredorTextAttribute Sepa1
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 5]; } 
      }
               
      public ElredorTextAttribute Sepa2
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 6]; } 
      }
               
      public ElredorTextAttribute Sepa3
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 7]; } 
      }
               
      public ElredorTextAttribute Sepa4
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 8]; } 
      }
               
      public ElredorTextAttribute Sepa5
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 9]; } 
      }
               
      public ElredorTextAttribute Sepa6
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 10]; } 
      }
               
      public ElredorTextAttribute Sepa7
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 11]; } 
      }
               
      public ElredorTextAttribute Sepa8
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 12]; } 
      }
               
      public ElredorTextAttribute Sepa9
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 13]; } 
      }
               
      /// <summary>
      /// Suffixa at position 14 closes the a group. The b group follows at positions 15 to 25.
      /// </summary>
      public ElredorTextAttribute Suffixa
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 14]; } 
      }
               
      public ElredorTextAttribute Prefixb
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 15]; } 
      }
               
      /// <summary>
      /// Sepb1 through Sepb9 read positions 16 to 24.
      /// </summary>
      public ElredorTextAttribute Sepb1
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 16]; } 
      }
               
      public ElredorTextAttribute Sepb2
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 17]; } 
      }
               
      public ElredorTextAttribute Sepb3
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 18]; } 
      }
               
      public ElredorTextAttribute Sepb4
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 19]; } 
      }
               
      public ElredorTextAttribute Sepb5
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 20]; } 
      }
               
      public ElredorTextAttribute Sepb6
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 21]; } 
      }
               
      public ElredorTextAttribute Sepb7
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 22]; } 
      }
               
      public ElredorTextAttribute Sepb8
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 23]; } 
      }
               
      public ElredorTextAttribute Sepb9
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 24]; } 
      }
               
      /// <summary>
      /// This is the last column, at position 25. With attributeOffset added, it is the highest
      /// index any property reads.
      /// </summary>
      public ElredorTextAttribute Suffixb
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 25]; } 
      }
            
      /// <summary>
      /// Registered as the schema's AggregateAttributeType. Its value is a single
      /// PlantIdentitySeperator.
      /// </summary>
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantIdentitySeperator Aggregate
         {
            // Casts whatever GetValue returns, so a value of any other type throws
            // InvalidCastException.
            get { return (PlantIdentitySeperator) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      /// <summary>
      /// Registered as the schema's ArrayAttributeType. Its value is a whole
      /// PlantIdentitySeperatorTable rather than one row.
      /// </summary>
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantIdentitySeperatorTable Table
         { 
            get { return (PlantIdentitySeperatorTable) GetValue(); }
         }
      }
   }
     
   /// <summary>
   /// Typed table whose columns come from PlantIdentitySeperator.Schema. Creating a table also
   /// triggers the schema fill if that has not happened yet.
   /// </summary>
   public class PlantIdentitySeperatorTable : ElredorTypedDataTableBase
   {
      public PlantIdentitySeperatorTable() : base(PlantIdentitySeperator.Schema)
      {
      }

      /// <summary>
      /// Accepts only PlantIdentitySeperator rows, so rows added here always pass the cast in the
      /// indexer.
      /// </summary>
      public void Add(PlantIdentitySeperator row)
      {
         this.Rows.Add(row);
      }

      public PlantIdentitySeperator this[int index]
      {
         get
         {
            // Casts the stored row. Any row placed in Rows by other means must also be a
            // PlantIdentitySeperator, or the cast throws.
            return (PlantIdentitySeperator) this.Rows[index];
         }
      }
   }
   
   public class PlantIdentitySeperatorDataSet : ElredorTypedDataSetBase
   {
      /// <summary>
      /// The single table this data set creates and registers. The property below returns this same
      /// instance every time.
      /// </summary>
      PlantIdentitySeperatorTable table;
      
      public PlantIdentitySeperatorDataSet()
      {
         table = new PlantIdentitySeperatorTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantIdentitySeperatorTable PlantIdentitySeperatorTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
