/*
 * Defines the typed row view for PlantClassRelationTwoWays, its table and a data set with one such
 * table. FillSchema configures the schema's object, table and attribute types but adds no columns
 * of its own. As a result, rows carry only the columns the collection holds when created, and the
 * class has no typed accessors.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantClassRelationTwoWays: the columns its callers use.
   /// </summary>
   public class PlantClassRelationTwoWays : ElredorLUEntityView
   {
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PlantClassRelationTwoWays() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantClassRelationTwoWays", "PlantClassRelationTwoWays", ElredorLUEntityView.Schema);
         // Set before the rest of the setup, so a Schema read during the fill returns this
         // collection rather than calling FillSchema again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantClassRelationTwoWays);
         schemaTemp.TableType = typeof(PlantClassRelationTwoWaysTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantClassRelationTwoWays";
         
         // With no own columns added, this offset equals the full column count.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantClassRelationTwoWays Aggregate
         {
            // A stored value of another type makes this cast throw InvalidCastException; null
            // comes back as null.
            get { return (PlantClassRelationTwoWays) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantClassRelationTwoWaysTable Table
         { 
            get { return (PlantClassRelationTwoWaysTable) GetValue(); }
         }
      }
   }
     
   public class PlantClassRelationTwoWaysTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Reading Schema here builds the shared schema if no row view has done so yet.
      /// </summary>
      public PlantClassRelationTwoWaysTable() : base(PlantClassRelationTwoWays.Schema)
      {
      }

      public void Add(PlantClassRelationTwoWays row)
      {
         this.Rows.Add(row);
      }

      public PlantClassRelationTwoWays this[int index]
      {
         get
         {
            // The cast holds for rows added through Add; any other row object in Rows makes it
            // throw InvalidCastException.
            return (PlantClassRelationTwoWays) this.Rows[index];
         }
      }
   }
   
   public class PlantClassRelationTwoWaysDataSet : ElredorTypedDataSetBase
   {
      PlantClassRelationTwoWaysTable table;
      
      public PlantClassRelationTwoWaysDataSet()
      {
         // Creates the only table and registers it, so the data set and the property below share
         // one instance.
         table = new PlantClassRelationTwoWaysTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantClassRelationTwoWaysTable PlantClassRelationTwoWaysTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
