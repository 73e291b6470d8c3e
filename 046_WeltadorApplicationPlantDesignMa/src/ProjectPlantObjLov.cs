/*
 * Describes the ProjectPlantObjLov record with no columns of its own: FillSchema registers the
 * row, table and wrapper types and the term path but adds nothing to the base view's columns. The
 * schema is built on first read and shared by the row type, its table and the one-table data set.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU ProjectPlantObjLov: the columns its callers use.
   /// </summary>
   public class ProjectPlantObjLov : ElredorLUEntityView
   {
      /// <summary>
      /// The first read runs FillSchema; later reads return the cached collection.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public ProjectPlantObjLov() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "ProjectPlantObjLov", "ProjectPlantObjLov", ElredorLUEntityView.Schema);
         // Assigned before the rest of the setup so a read of Schema during filling sees this
         // collection.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(ProjectPlantObjLov);
         schemaTemp.TableType = typeof(ProjectPlantObjLovTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.ProjectPlantObjLov";
         
         // Any column added below would start at this index, and its getter would read
         // attributeOffset plus its place in the Add order.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public ProjectPlantObjLov Aggregate
         {
            // A non-null value of another type makes this cast throw InvalidCastException.
            get { return (ProjectPlantObjLov) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public ProjectPlantObjLovTable Table
         { 
            // Cast to the TableType registered in FillSchema.
            get { return (ProjectPlantObjLovTable) GetValue(); }
         }
      }
   }
     
   public class ProjectPlantObjLovTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Reads Schema, so building a table fills it if needed.
      /// </summary>
      public ProjectPlantObjLovTable() : base(ProjectPlantObjLov.Schema)
      {
      }

      public void Add(ProjectPlantObjLov row)
      {
         this.Rows.Add(row);
      }

      public ProjectPlantObjLov this[int index]
      {
         get
         {
            return (ProjectPlantObjLov) this.Rows[index];
         }
      }
   }
   
   public class ProjectPlantObjLovDataSet : ElredorTypedDataSetBase
   {
      /// <summary>
      /// Created in the constructor and added to Tables there, then returned by the property below.
      /// </summary>
      ProjectPlantObjLovTable table;
      
      public ProjectPlantObjLovDataSet()
      {
         table = new ProjectPlantObjLovTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public ProjectPlantObjLovTable ProjectPlantObjLovTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
