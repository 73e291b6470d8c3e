/*
 * Describes the PlantClassObjKeyModel record as a three-column schema of ModelSq, StdSq and
 * ClassName, and exposes each column as a typed attribute. Schema builds the collection once, on
 * first read. FillSchema stores the first own column's index in attributeOffset, and every
 * accessor reads at that offset plus 0, 1 or 2. The table, the data set and the nested attribute
 * types share the schema.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantClassObjKeyModel: the columns its callers use.
   /// </summary>
   public class PlantClassObjKeyModel : ElredorLUEntityView
   {
      /// <summary>
      /// The first read runs FillSchema. Later reads, including those from the record and table
      /// constructors, return the same collection.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PlantClassObjKeyModel() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantClassObjKeyModel", "PlantClassObjKeyModel", ElredorLUEntityView.Schema);
         // Published before the columns are added, so a read of Schema during the fill sees this
         // collection and does not run FillSchema again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantClassObjKeyModel);
         schemaTemp.TableType = typeof(PlantClassObjKeyModelTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantClassObjKeyModel";
         
         // With, say, 4 columns already present, ModelSq is at 4, StdSq at 5 and ClassName at 6.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         // Here ModelSq is added first, so it sits at + 0 and StdSq at + 1. This is the reverse of
         // PlantClassArtKeyModel, and the accessors below follow this order.
         column = schemaTemp.Add("ModelSq", ElredorAttributeType.Number, "PlantClassObjKeyModel.ModelSq", 1);
         column = schemaTemp.Add("StdSq", ElredorAttributeType.Number, "PlantClassObjKeyModel.StdSq", 2);
         column = schemaTemp.Add("ClassName", ElredorAttributeType.Text, "PlantClassObjKeyModel.ClassName", 3);
      }
               
      public ElredorNumberAttribute ModelSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorNumberAttribute StdSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 1]; } 
      }
               
      public ElredorTextAttribute ClassName
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 2]; } 
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantClassObjKeyModel Aggregate
         {
            get { return (PlantClassObjKeyModel) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantClassObjKeyModelTable Table
         { 
            get { return (PlantClassObjKeyModelTable) GetValue(); }
         }
      }
   }
     
   /// <summary>
   /// Built on PlantClassObjKeyModel.Schema, so creating a table also builds that schema if it has
   /// not been read yet.
   /// </summary>
   public class PlantClassObjKeyModelTable : ElredorTypedDataTableBase
   {
      public PlantClassObjKeyModelTable() : base(PlantClassObjKeyModel.Schema)
      {
      }

      public void Add(PlantClassObjKeyModel row)
      {
         this.Rows.Add(row);
      }

      public PlantClassObjKeyModel this[int index]
      {
         get
         {
            return (PlantClassObjKeyModel) this.Rows[index];
         }
      }
   }
   
   /// <summary>
   /// Creates its one table at construction and adds it to Tables, so the property and Tables refer
   /// to the same object.
   /// </summary>
   public class PlantClassObjKeyModelDataSet : ElredorTypedDataSetBase
   {
      PlantClassObjKeyModelTable table;
      
      public PlantClassObjKeyModelDataSet()
      {
         table = new PlantClassObjKeyModelTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantClassObjKeyModelTable PlantClassObjKeyModelTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
