/*
 * Defines the PlantObjectRelationType view with four columns of its own, ConnType, RelationType,
 * SuperDescription and SubDescription, appended after the inherited ones. The schema is built
 * once, on the first read of Schema, and is shared by every row and table. Each accessor finds its
 * column at attributeOffset plus its position in the Add sequence. A row table and a one-table
 * data set wrap the view for binding.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantObjectRelationType: the columns its callers use.
   /// </summary>
   public class PlantObjectRelationType : ElredorLUEntityView
   {
      /// <summary>
      /// Builds the schema on the first read and returns the same cached collection afterwards.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Holds the inherited column count. With N inherited columns, ConnType is at N, RelationType
      /// at N + 1 and SubDescription at N + 3.
      /// </summary>
      private static int attributeOffset;
      
      public PlantObjectRelationType() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantObjectRelationType", "PlantObjectRelationType", ElredorLUEntityView.Schema);
         // Published early, so a Schema read during the rest of the setup gets this collection
         // rather than a second FillSchema run.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantObjectRelationType);
         schemaTemp.TableType = typeof(PlantObjectRelationTypeTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantObjectRelationType";
         
         // Taken before the Add calls, so it counts only the inherited columns.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         // The accessors below assume exactly this order. Only RelationType is a number and the
         // other three columns are text, and each accessor's cast matches that type.
         column = schemaTemp.Add("ConnType", ElredorAttributeType.Text, "PlantObjectRelationType.ConnType", 1);
         column = schemaTemp.Add("RelationType", ElredorAttributeType.Number, "PlantObjectRelationType.RelationType", 2);
         column = schemaTemp.Add("SuperDescription", ElredorAttributeType.Text, "PlantObjectRelationType.SuperDescription", 3);
         column = schemaTemp.Add("SubDescription", ElredorAttributeType.Text, "PlantObjectRelationType.SubDescription", 4);
      }
               
      public ElredorTextAttribute ConnType
      {
         // Offset 0 pairs with the first Add call; a cast that does not fit the stored attribute
         // throws InvalidCastException.
         get { return (ElredorTextAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorNumberAttribute RelationType
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 1]; } 
      }
               
      public ElredorTextAttribute SuperDescription
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 2]; } 
      }
               
      public ElredorTextAttribute SubDescription
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 3]; } 
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantObjectRelationType Aggregate
         {
            get { return (PlantObjectRelationType) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantObjectRelationTypeTable Table
         { 
            get { return (PlantObjectRelationTypeTable) GetValue(); }
         }
      }
   }
     
   public class PlantObjectRelationTypeTable : ElredorTypedDataTableBase
   {
      public PlantObjectRelationTypeTable() : base(PlantObjectRelationType.Schema)
      {
      }

      public void Add(PlantObjectRelationType row)
      {
         this.Rows.Add(row);
      }

      public PlantObjectRelationType this[int index]
      {
         get
         {
            return (PlantObjectRelationType) this.Rows[index];
         }
      }
   }
   
   /// <summary>
   /// The constructor creates the table and adds it to Tables, and the property returns that
   /// instance.
   /// </summary>
   public class PlantObjectRelationTypeDataSet : ElredorTypedDataSetBase
   {
      PlantObjectRelationTypeTable table;
      
      public PlantObjectRelationTypeDataSet()
      {
         table = new PlantObjectRelationTypeTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantObjectRelationTypeTable PlantObjectRelationTypeTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
