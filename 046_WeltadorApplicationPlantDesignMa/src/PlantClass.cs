/*
 * Describes the PlantClass record as a column schema and exposes each column as a typed attribute.
 * Schema builds the schema once, the first time it is read, by calling FillSchema. FillSchema
 * stores the index of the first own column in attributeOffset, and every accessor reads its column
 * at that offset plus a fixed step. PlantClassTable and PlantClassDataSet are built on the same
 * schema. The nested attribute types let another record hold one PlantClass or a whole table of
 * them.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantClass: the columns its callers use.
   /// </summary>
   public class PlantClass : ElredorLUEntityView
   {
      /// <summary>
      /// Builds the shared schema lazily on the first read. Every PlantClass, PlantClassTable and
      /// PlantClassDataSet goes through this getter, so later reads return the same collection.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Index in the schema of ClassName, the first column added here. FillSchema sets it once,
      /// and all instances share it.
      /// </summary>
      private static int attributeOffset;
      
      public PlantClass() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantClass", "PlantClass", ElredorLUEntityView.Schema);
         // The collection is published before the columns are added. A read of Schema made while
         // the fill runs therefore gets this collection and does not call FillSchema again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantClass);
         schemaTemp.TableType = typeof(PlantClassTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantClass";
         
         // Count here is the number of columns the collection holds before the Add calls, so the
         // own columns start there. For example, with 5 such columns, ClassName sits at 5 and
         // ClassParent at 14.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         // The order of these Add calls fixes each column's index, from ClassName at offset + 0 to
         // ClassParent at + 9. The accessors below depend on that order, so inserting or moving a
         // line shifts every accessor after it.
         column = schemaTemp.Add("ClassName", ElredorAttributeType.Text, "PlantClass.ClassName", 1);
         // StdSq is the only Number column here, and its accessor casts to ElredorNumberAttribute
         // to match. A type changed in this call must also be changed in that cast.
         column = schemaTemp.Add("StdSq", ElredorAttributeType.Number, "PlantClass.StdSq", 2);
         column = schemaTemp.Add("TechnicalClass", ElredorAttributeType.Text, "PlantClass.TechnicalClass", 3);
         column = schemaTemp.Add("Electrical", ElredorAttributeType.Text, "PlantClass.Electrical", 4);
         column = schemaTemp.Add("Instrument", ElredorAttributeType.Text, "PlantClass.Instrument", 5);
         column = schemaTemp.Add("Mechanical", ElredorAttributeType.Text, "PlantClass.Mechanical", 6);
         column = schemaTemp.Add("Process", ElredorAttributeType.Text, "PlantClass.Process", 7);
         column = schemaTemp.Add("Obj", ElredorAttributeType.Text, "PlantClass.Obj", 8);
         column = schemaTemp.Add("Art", ElredorAttributeType.Text, "PlantClass.Art", 9);
         column = schemaTemp.Add("ClassParent", ElredorAttributeType.Text, "PlantClass.ClassParent", 10);
      }
               
      public ElredorTextAttribute ClassName
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorNumberAttribute StdSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 1]; } 
      }
               
      public ElredorTextAttribute TechnicalClass
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 2]; } 
      }
               
      public ElredorTextAttribute Electrical
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 3]; } 
      }
               
      public ElredorTextAttribute Instrument
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 4]; } 
      }
               
      public ElredorTextAttribute Mechanical
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 5]; } 
      }
               
      public ElredorTextAttribute Process
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 6]; } 
      }
               
      public ElredorTextAttribute Obj
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 7]; } 
      }
               
      public ElredorTextAttribute Art
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 8]; } 
      }
               
      public ElredorTextAttribute ClassParent
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 9]; } 
      }
            
      /// <summary>
      /// Wraps a column that holds a single PlantClass, typed over the base attribute's GetValue
      /// and SetValue.
      /// </summary>
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantClass Aggregate
         {
            get { return (PlantClass) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      /// <summary>
      /// Wraps a column that holds a whole PlantClassTable. It can only be read.
      /// </summary>
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantClassTable Table
         { 
            get { return (PlantClassTable) GetValue(); }
         }
      }
   }
     
   public class PlantClassTable : ElredorTypedDataTableBase
   {
      public PlantClassTable() : base(PlantClass.Schema)
      {
      }

      public void Add(PlantClass row)
      {
         this.Rows.Add(row);
      }

      public PlantClass this[int index]
      {
         get
         {
            return (PlantClass) this.Rows[index];
         }
      }
   }
   
   /// <summary>
   /// Creates its one table at construction and adds it to Tables, so the property and Tables refer
   /// to the same object.
   /// </summary>
   public class PlantClassDataSet : ElredorTypedDataSetBase
   {
      PlantClassTable table;
      
      public PlantClassDataSet()
      {
         table = new PlantClassTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantClassTable PlantClassTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
