/*
 * Describes the PlantClassArtTechClass record as a three-column schema of StdSq, ClassName and
 * TechnicalClass, and exposes each column as a typed attribute. Schema fills the collection once,
 * on first read. FillSchema records where the own columns begin in attributeOffset, and each
 * accessor reads at that offset plus 0, 1 or 2. The table, the data set and the nested attribute
 * types are all built on this schema.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantClassArtTechClass: the columns its callers use.
   /// </summary>
   public class PlantClassArtTechClass : ElredorLUEntityView
   {
      /// <summary>
      /// The first read runs FillSchema. Every later read, including those from the record and
      /// table constructors, returns the same collection.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PlantClassArtTechClass() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantClassArtTechClass", "PlantClassArtTechClass", ElredorLUEntityView.Schema);
         // Assigned before the columns are added, so a read of Schema during the fill sees this
         // collection rather than starting FillSchema again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantClassArtTechClass);
         schemaTemp.TableType = typeof(PlantClassArtTechClassTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantClassArtTechClass";
         
         // Count before the Add calls is where the own columns begin. With, say, 4 earlier
         // columns, StdSq is at 4, ClassName at 5 and TechnicalClass at 6.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         // The Add order fixes the accessors' steps, with StdSq at + 0, ClassName at + 1 and
         // TechnicalClass at + 2. Only StdSq is Number, and only its accessor casts to
         // ElredorNumberAttribute.
         column = schemaTemp.Add("StdSq", ElredorAttributeType.Number, "PlantClassArtTechClass.StdSq", 1);
         column = schemaTemp.Add("ClassName", ElredorAttributeType.Text, "PlantClassArtTechClass.ClassName", 2);
         column = schemaTemp.Add("TechnicalClass", ElredorAttributeType.Text, "PlantClassArtTechClass.TechnicalClass", 3);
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
      
         public PlantClassArtTechClass Aggregate
         {
            get { return (PlantClassArtTechClass) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantClassArtTechClassTable Table
         { 
            get { return (PlantClassArtTechClassTable) GetValue(); }
         }
      }
   }
     
   /// <summary>
   /// Built on PlantClassArtTechClass.Schema, so creating a table also creates that schema if it
   /// has not been read yet.
   /// </summary>
   public class PlantClassArtTechClassTable : ElredorTypedDataTableBase
   {
      public PlantClassArtTechClassTable() : base(PlantClassArtTechClass.Schema)
      {
      }

      public void Add(PlantClassArtTechClass row)
      {
         this.Rows.Add(row);
      }

      public PlantClassArtTechClass this[int index]
      {
         get
         {
            return (PlantClassArtTechClass) this.Rows[index];
         }
      }
   }
   
   /// <summary>
   /// Creates its one table when constructed and adds it to Tables, so the property and Tables hold
   /// the same object.
   /// </summary>
   public class PlantClassArtTechClassDataSet : ElredorTypedDataSetBase
   {
      PlantClassArtTechClassTable table;
      
      public PlantClassArtTechClassDataSet()
      {
         table = new PlantClassArtTechClassTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantClassArtTechClassTable PlantClassArtTechClassTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
