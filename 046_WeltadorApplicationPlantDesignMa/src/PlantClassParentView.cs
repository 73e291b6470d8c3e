/*
 * Describes PlantClassParentView as a four-column schema of source and target columns, built on
 * ElredorView.Schema instead of the ElredorLUEntityView schema used by the other records here.
 * Schema builds the collection once, on first read. FillSchema stores the first own column's index
 * in attributeOffset, and each accessor reads at that offset plus 0 to 3. The table, the data set
 * and the nested attribute types share this schema.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantClassParentView: the columns its callers use.
   /// </summary>
   public class PlantClassParentView : ElredorView
   {
      /// <summary>
      /// The first read runs FillSchema. Later reads, including those from the view and table
      /// constructors, return the same collection.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PlantClassParentView() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantClassParentView", "PlantClassParentView", ElredorView.Schema);
         // Published before the columns are added, so a read of Schema during the fill returns
         // this collection and does not run FillSchema again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantClassParentView);
         schemaTemp.TableType = typeof(PlantClassParentViewTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantClassParentView";
         
         // With, say, 3 columns already present, SourceStdSq is at 3, SourceClassName at 4,
         // TargetClassName at 5 and TargetStdSq at 6.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         // The Add order sets the accessors' steps, from SourceStdSq at + 0 to TargetStdSq at + 3.
         // Inserting or moving a line shifts every accessor after it.
         column = schemaTemp.Add("SourceStdSq", ElredorAttributeType.Number, "PlantClassParentView.SourceStdSq", 1);
         column = schemaTemp.Add("SourceClassName", ElredorAttributeType.Text, "PlantClassParentView.SourceClassName", 2);
         column = schemaTemp.Add("TargetClassName", ElredorAttributeType.Text, "PlantClassParentView.TargetClassName", 3);
         // TargetStdSq is declared Text, unlike SourceStdSq, and its accessor casts to
         // ElredorTextAttribute to match. Changing the type here means changing that cast as well.
         column = schemaTemp.Add("TargetStdSq", ElredorAttributeType.Text, "PlantClassParentView.TargetStdSq", 4);
      }
               
      public ElredorNumberAttribute SourceStdSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorTextAttribute SourceClassName
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 1]; } 
      }
               
      public ElredorTextAttribute TargetClassName
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 2]; } 
      }
               
      public ElredorTextAttribute TargetStdSq
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 3]; } 
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantClassParentView Aggregate
         {
            get { return (PlantClassParentView) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantClassParentViewTable Table
         { 
            get { return (PlantClassParentViewTable) GetValue(); }
         }
      }
   }
     
   public class PlantClassParentViewTable : ElredorTypedDataTableBase
   {
      public PlantClassParentViewTable() : base(PlantClassParentView.Schema)
      {
      }

      public void Add(PlantClassParentView row)
      {
         this.Rows.Add(row);
      }

      public PlantClassParentView this[int index]
      {
         get
         {
            return (PlantClassParentView) this.Rows[index];
         }
      }
   }
   
   /// <summary>
   /// Creates its single table at construction and registers it in Tables, so the property and
   /// Tables refer to the same object.
   /// </summary>
   public class PlantClassParentViewDataSet : ElredorTypedDataSetBase
   {
      PlantClassParentViewTable table;
      
      public PlantClassParentViewDataSet()
      {
         table = new PlantClassParentViewTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantClassParentViewTable PlantClassParentViewTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
