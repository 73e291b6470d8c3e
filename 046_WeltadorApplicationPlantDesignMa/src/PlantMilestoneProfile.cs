/*
 * Builds the PlantMilestoneProfile schema once on first use and shares it among every instance,
 * table and data set. FillSchema sets the view, table and attribute types and the term path but
 * adds no columns, so this view has no column properties. The table holds PlantMilestoneProfile
 * rows and the data set owns exactly one table.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantMilestoneProfile: the columns its callers use.
   /// </summary>
   public class PlantMilestoneProfile : ElredorLUEntityView
   {
      /// <summary>
      /// The first read calls FillSchema and later reads return the stored collection, so the
      /// schema is built at most once.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PlantMilestoneProfile() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantMilestoneProfile", "PlantMilestoneProfile", ElredorLUEntityView.Schema);
         // Stored before the rest of the setup, so a read of Schema during this method returns it
         // rather than starting another fill.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantMilestoneProfile);
         schemaTemp.TableType = typeof(PlantMilestoneProfileTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantMilestoneProfile";
         
         // Count of the starting columns. No columns are added after this point.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantMilestoneProfile Aggregate
         {
            // Casts GetValue to PlantMilestoneProfile, so a value of another type throws
            // InvalidCastException.
            get { return (PlantMilestoneProfile) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantMilestoneProfileTable Table
         { 
            // The array value is a whole PlantMilestoneProfileTable, not a single row.
            get { return (PlantMilestoneProfileTable) GetValue(); }
         }
      }
   }
     
   public class PlantMilestoneProfileTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Reading PlantMilestoneProfile.Schema here fills the schema if this table is its first
      /// user.
      /// </summary>
      public PlantMilestoneProfileTable() : base(PlantMilestoneProfile.Schema)
      {
      }

      public void Add(PlantMilestoneProfile row)
      {
         this.Rows.Add(row);
      }

      public PlantMilestoneProfile this[int index]
      {
         get
         {
            return (PlantMilestoneProfile) this.Rows[index];
         }
      }
   }
   
   public class PlantMilestoneProfileDataSet : ElredorTypedDataSetBase
   {
      /// <summary>
      /// Created and registered in the constructor. The property returns this same instance.
      /// </summary>
      PlantMilestoneProfileTable table;
      
      public PlantMilestoneProfileDataSet()
      {
         table = new PlantMilestoneProfileTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantMilestoneProfileTable PlantMilestoneProfileTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
