/*
 * Defines the PlantStandard record with three columns (StdSq, StdName and Denom1), plus its typed
 * table and single-table dataset. The schema is built once on first access: it starts from the
 * base entity-view schema and appends the three columns. Each typed property finds its attribute
 * by adding its position to the offset recorded before the columns were appended. Every table
 * built here shares that one static schema.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantStandard: the columns its callers use.
   /// </summary>
   public class PlantStandard : ElredorLUEntityView
   {
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PlantStandard() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantStandard", "PlantStandard", ElredorLUEntityView.Schema);
         // Publishing the schema before filling it means nested Schema reads during the fill get
         // this instance rather than starting a second FillSchema.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantStandard);
         schemaTemp.TableType = typeof(PlantStandardTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantStandard";
         
         // Count before the own columns are added. For example, if the collection already held 5
         // columns, StdSq lands at index 5, StdName at 6 and Denom1 at 7.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         // The order of these Add calls must match the +0, +1 and +2 offsets in the properties
         // below. Reordering one shifts every later accessor onto the wrong column.
         column = schemaTemp.Add("StdSq", ElredorAttributeType.Number, "PlantStandard.StdSq", 1);
         column = schemaTemp.Add("StdName", ElredorAttributeType.Text, "PlantStandard.StdName", 2);
         column = schemaTemp.Add("Denom1", ElredorAttributeType.Text, "PlantStandard.Denom1", 3);
      }
               
      public ElredorNumberAttribute StdSq
      {
         // The cast fails if the column at this index is not a number attribute, which happens
         // when the Add order and the offsets drift apart.
         get { return (ElredorNumberAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorTextAttribute StdName
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 1]; } 
      }
               
      public ElredorTextAttribute Denom1
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 2]; } 
      }
            
      /// <summary>
      /// Wraps a column holding one nested PlantStandard record. Aggregate casts on read and stores
      /// through SetValue on write.
      /// </summary>
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantStandard Aggregate
         {
            get { return (PlantStandard) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantStandardTable Table
         { 
            get { return (PlantStandardTable) GetValue(); }
         }
      }
   }
     
   public class PlantStandardTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Passing Schema to the base builds it first if no PlantStandard record has been created
      /// yet.
      /// </summary>
      public PlantStandardTable() : base(PlantStandard.Schema)
      {
      }

      public void Add(PlantStandard row)
      {
         this.Rows.Add(row);
      }

      public PlantStandard this[int index]
      {
         get
         {
            return (PlantStandard) this.Rows[index];
         }
      }
   }
   
   /// <summary>
   /// Holds exactly one PlantStandardTable, created and added to Tables in the constructor.
   /// </summary>
   public class PlantStandardDataSet : ElredorTypedDataSetBase
   {
      PlantStandardTable table;
      
      public PlantStandardDataSet()
      {
         table = new PlantStandardTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantStandardTable PlantStandardTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
