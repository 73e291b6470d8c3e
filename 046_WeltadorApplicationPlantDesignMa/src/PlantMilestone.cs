/*
 * Builds the PlantMilestone schema once on first use and shares it among all instances, tables and
 * data sets. FillSchema registers the view, table and attribute types and the term path but adds
 * no columns. The class therefore has no column properties of its own. The table holds
 * PlantMilestone rows, and the data set owns exactly one table.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantMilestone: the columns its callers use.
   /// </summary>
   public class PlantMilestone : ElredorLUEntityView
   {
      /// <summary>
      /// The first read calls FillSchema and later reads return the stored collection.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PlantMilestone() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantMilestone", "PlantMilestone", ElredorLUEntityView.Schema);
         // Stored before the remaining setup, so a read of Schema during this method returns it
         // instead of refilling.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantMilestone);
         schemaTemp.TableType = typeof(PlantMilestoneTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantMilestone";
         
         // Count of the starting columns. No columns follow, so nothing reads this offset.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantMilestone Aggregate
         {
            // Casts GetValue to PlantMilestone, so a value of another type throws
            // InvalidCastException.
            get { return (PlantMilestone) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantMilestoneTable Table
         { 
            get { return (PlantMilestoneTable) GetValue(); }
         }
      }
   }
     
   public class PlantMilestoneTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Reading PlantMilestone.Schema here fills the schema if this table is its first user.
      /// </summary>
      public PlantMilestoneTable() : base(PlantMilestone.Schema)
      {
      }

      public void Add(PlantMilestone row)
      {
         this.Rows.Add(row);
      }

      public PlantMilestone this[int index]
      {
         get
         {
            return (PlantMilestone) this.Rows[index];
         }
      }
   }
   
   public class PlantMilestoneDataSet : ElredorTypedDataSetBase
   {
      /// <summary>
      /// Created and added to Tables in the constructor. The property returns this same instance.
      /// </summary>
      PlantMilestoneTable table;
      
      public PlantMilestoneDataSet()
      {
         table = new PlantMilestoneTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantMilestoneTable PlantMilestoneTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
