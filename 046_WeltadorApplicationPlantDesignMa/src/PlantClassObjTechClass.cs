/*
 * Describes the PlantClassObjTechClass record as a three-column schema of StdSq, ClassName and
 * TechnicalClass, and exposes each column as a typed attribute. Schema fills the collection once,
 * on first read. FillSchema records the start of the own columns in attributeOffset, and each
 * accessor reads at that offset plus 0, 1 or 2. The table, the data set and the nested attribute
 * types are built on this schema.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantClassObjTechClass: the columns its callers use.
   /// </summary>
   public class PlantClassObjTechClass : ElredorLUEntityView
   {
      /// <summary>
      /// The first read runs FillSchema. Every later read, including those from the record and
      /// table constructors, returns the same collection.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PlantClassObjTechClass() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantClassObjTechClass", "PlantClassObjTechClass", ElredorLUEntityView.Schema);
         // Assigned before the columns are added, so a read of Schema during the fill gets this
         // collection rather than starting FillSchema again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantClassObjTechClass);
         schemaTemp.TableType = typeof(PlantClassObjTechClassTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantClassObjTechClass";
         
         // Count before the Add calls marks where the own columns begin. With, say, 4 earlier
         // columns, StdSq is at 4, ClassName at 5 and TechnicalClass at 6.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         // The Add order fixes the accessors' steps, with StdSq at + 0, ClassName at + 1 and
         // TechnicalClass at + 2. Only StdSq is Number, and only its accessor casts to
         // ElredorNumberAttribute.
         column = schemaTemp.Add("StdSq", ElredorAttributeType.Number, "PlantClassObjTechClass.StdSq", 1);
         column = schemaTemp.Add("ClassName", ElredorAttributeType.Text, "PlantClassObjTechClass.ClassName", 2);
         column = schemaTemp.Add("TechnicalClass", ElredorAttributeType.Text, "PlantClassObjTechClass.TechnicalClass", 3);
      }
               
      public ElredorNumberAttribute StdSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorTextAttribute ClassName
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 1]; } 
      }
               
      public ElredorTextAttribute TechnicalClass
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 2]; } 
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantClassObjTechClass Aggregate
         {
            get { return (PlantClassObjTechClass) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantClassObjTechClassTable Table
         { 
            get { return (PlantClassObjTechClassTable) GetValue(); }
         }
      }
   }
     
   /// <summary>
   /// Built on PlantClassObjTechClass.Schema, so creating a table also creates that schema if it
   /// has not been read yet.
   /// </summary>
   public class PlantClassObjTechClassTable : ElredorTypedDataTableBase
   {
      public PlantClassObjTechClassTable() : base(PlantClassObjTechClass.Schema)
      {
      }

      public void Add(PlantClassObjTechClass row)
      {
         this.Rows.Add(row);
      }

      public PlantClassObjTechClass this[int index]
      {
         get
         {
            return (PlantClassObjTechClass) this.Rows[index];
         }
      }
   }
   
   /// <summary>
   /// Creates its one table when constructed and adds it to Tables, so the property and Tables hold
   /// the same object.
   /// </summary>
   public class PlantClassObjTechClassDataSet : ElredorTypedDataSetBase
   {
      PlantClassObjTechClassTable table;
      
      public PlantClassObjTechClassDataSet()
      {
         table = new PlantClassObjTechClassTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantClassObjTechClassTable PlantClassObjTechClassTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
