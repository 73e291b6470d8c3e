/*
 * Defines the typed record, table and dataset for PlantStandardBase, a view that adds no columns
 * beyond the base entity-view schema. Schema is filled on first use, and all records and tables
 * share that static collection. The dataset owns exactly one table built from it. The nested
 * attribute classes wrap columns holding either one such record or a table of them.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantStandardBase: the columns its callers use.
   /// </summary>
   public class PlantStandardBase : ElredorLUEntityView
   {
      /// <summary>
      /// Cached after the first read, so FillSchema runs only once however many records or tables
      /// are created.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PlantStandardBase() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantStandardBase", "PlantStandardBase", ElredorLUEntityView.Schema);
         // Assigned before filling, so a reentrant Schema read finds a non-null field and does not
         // rebuild.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantStandardBase);
         schemaTemp.TableType = typeof(PlantStandardBaseTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantStandardBase";
         
         // No columns are added after this point, so the offset equals the final column count.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantStandardBase Aggregate
         {
            get { return (PlantStandardBase) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      /// <summary>
      /// Wraps a column whose value is a whole PlantStandardBaseTable. The Table getter only casts
      /// what GetValue returns.
      /// </summary>
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantStandardBaseTable Table
         { 
            get { return (PlantStandardBaseTable) GetValue(); }
         }
      }
   }
     
   public class PlantStandardBaseTable : ElredorTypedDataTableBase
   {
      public PlantStandardBaseTable() : base(PlantStandardBase.Schema)
      {
      }

      public void Add(PlantStandardBase row)
      {
         this.Rows.Add(row);
      }

      public PlantStandardBase this[int index]
      {
         get
         {
            return (PlantStandardBase) this.Rows[index];
         }
      }
   }
   
   public class PlantStandardBaseDataSet : ElredorTypedDataSetBase
   {
      PlantStandardBaseTable table;
      
      public PlantStandardBaseDataSet()
      {
         // The constructor both creates the table and adds it to Tables, so the property below
         // always returns the table the dataset holds.
         table = new PlantStandardBaseTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantStandardBaseTable PlantStandardBaseTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
