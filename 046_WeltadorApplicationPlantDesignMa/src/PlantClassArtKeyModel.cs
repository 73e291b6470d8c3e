/*
 * Describes the PlantClassArtKeyModel record as a three-column schema of StdSq, ModelSq and
 * ClassName, and exposes each column as a typed attribute. Schema builds the collection once, on
 * first read. FillSchema stores the index of the first own column in attributeOffset, and each
 * accessor reads at that offset plus 0, 1 or 2. The table, the data set and the nested attribute
 * types share the same schema.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantClassArtKeyModel: the columns its callers use.
   /// </summary>
   public class PlantClassArtKeyModel : ElredorLUEntityView
   {
      /// <summary>
      /// The first read runs FillSchema. All later reads, including those from the constructors of
      /// the record and its table, return that one collection.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PlantClassArtKeyModel() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantClassArtKeyModel", "PlantClassArtKeyModel", ElredorLUEntityView.Schema);
         // Set before the columns are added, so any read of Schema during the fill returns this
         // collection and does not start FillSchema again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantClassArtKeyModel);
         schemaTemp.TableType = typeof(PlantClassArtKeyModelTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantClassArtKeyModel";
         
         // With, say, 4 columns already in the collection, StdSq lands at 4, ModelSq at 5 and
         // ClassName at 6.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         // The Add order must match the accessors' steps: StdSq at + 0, ModelSq at + 1, ClassName
         // at + 2. The two Number columns are read as ElredorNumberAttribute, and ClassName as
         // ElredorTextAttribute.
         column = schemaTemp.Add("StdSq", ElredorAttributeType.Number, "PlantClassArtKeyModel.StdSq", 1);
         column = schemaTemp.Add("ModelSq", ElredorAttributeType.Number, "PlantClassArtKeyModel.ModelSq", 2);
         column = schemaTemp.Add("ClassName", ElredorAttributeType.Text, "PlantClassArtKeyModel.ClassName", 3);
      }
               
      public ElredorNumberAttribute StdSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorNumberAttribute ModelSq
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
      
         public PlantClassArtKeyModel Aggregate
         {
            get { return (PlantClassArtKeyModel) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantClassArtKeyModelTable Table
         { 
            get { return (PlantClassArtKeyModelTable) GetValue(); }
         }
      }
   }
     
   /// <summary>
   /// Rows of this table use PlantClassArtKeyModel.Schema, so building a table also builds the
   /// schema if it does not exist yet.
   /// </summary>
   public class PlantClassArtKeyModelTable : ElredorTypedDataTableBase
   {
      public PlantClassArtKeyModelTable() : base(PlantClassArtKeyModel.Schema)
      {
      }

      public void Add(PlantClassArtKeyModel row)
      {
         this.Rows.Add(row);
      }

      public PlantClassArtKeyModel this[int index]
      {
         get
         {
            return (PlantClassArtKeyModel) this.Rows[index];
         }
      }
   }
   
   /// <summary>
   /// Creates its single table when constructed and registers it in Tables, so the property and
   /// Tables refer to the same object.
   /// </summary>
   public class PlantClassArtKeyModelDataSet : ElredorTypedDataSetBase
   {
      PlantClassArtKeyModelTable table;
      
      public PlantClassArtKeyModelDataSet()
      {
         table = new PlantClassArtKeyModelTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantClassArtKeyModelTable PlantClassArtKeyModelTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
