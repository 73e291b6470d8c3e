/*
 * Builds the PlantKeyLabelModel schema once on first use, with three columns, and gives typed
 * access to them. Every instance, table and data set shares that one static schema. The properties
 * read attributes at attributeOffset plus their Add position. The table holds rows of this view
 * and the data set owns one table. The nested attribute types let single-valued and table-valued
 * references resolve to these classes.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantKeyLabelModel: the columns its callers use.
   /// </summary>
   public class PlantKeyLabelModel : ElredorLUEntityView
   {
      /// <summary>
      /// The first read calls FillSchema and later reads return the stored collection, so the
      /// schema is built at most once.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Where this view's own columns begin. It is set in FillSchema before the columns are added.
      /// </summary>
      private static int attributeOffset;
      
      public PlantKeyLabelModel() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantKeyLabelModel", "PlantKeyLabelModel", ElredorLUEntityView.Schema);
         // schema is stored before the columns are added, so a read of Schema later in this method
         // finds it and does not start a second fill.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantKeyLabelModel);
         schemaTemp.TableType = typeof(PlantKeyLabelModelTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantKeyLabelModel";
         
         // Count marks where this class's columns start. For example, if 4 columns are already
         // present, StdSq is at index 4, ModelName at 5 and ModelSq at 6.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         // The properties below depend on this Add order (0, 1, 2) and on the Number or Text type
         // of each column. Any change here must be mirrored in their offsets and casts.
         column = schemaTemp.Add("StdSq", ElredorAttributeType.Number, "PlantKeyLabelModel.StdSq", 1);
         column = schemaTemp.Add("ModelName", ElredorAttributeType.Text, "PlantKeyLabelModel.ModelName", 2);
         column = schemaTemp.Add("ModelSq", ElredorAttributeType.Number, "PlantKeyLabelModel.ModelSq", 3);
      }
               
      public ElredorNumberAttribute StdSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorTextAttribute ModelName
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 1]; } 
      }
               
      /// <summary>
      /// Position 2, a Number column like StdSq, hence the ElredorNumberAttribute cast.
      /// </summary>
      public ElredorNumberAttribute ModelSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 2]; } 
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantKeyLabelModel Aggregate
         {
            get { return (PlantKeyLabelModel) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantKeyLabelModelTable Table
         { 
            get { return (PlantKeyLabelModelTable) GetValue(); }
         }
      }
   }
     
   public class PlantKeyLabelModelTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Takes its columns from PlantKeyLabelModel.Schema, so constructing a table fills the schema
      /// if needed.
      /// </summary>
      public PlantKeyLabelModelTable() : base(PlantKeyLabelModel.Schema)
      {
      }

      public void Add(PlantKeyLabelModel row)
      {
         this.Rows.Add(row);
      }

      public PlantKeyLabelModel this[int index]
      {
         get
         {
            // The cast throws if Rows holds anything other than a PlantKeyLabelModel at this
            // index.
            return (PlantKeyLabelModel) this.Rows[index];
         }
      }
   }
   
   public class PlantKeyLabelModelDataSet : ElredorTypedDataSetBase
   {
      /// <summary>
      /// Created in the constructor and added to Tables. The property hands out this same instance.
      /// </summary>
      PlantKeyLabelModelTable table;
      
      public PlantKeyLabelModelDataSet()
      {
         table = new PlantKeyLabelModelTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantKeyLabelModelTable PlantKeyLabelModelTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
