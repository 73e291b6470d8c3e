/*
 * Defines the typed row view for PlantDesignPartBase, its table and a one-table data set.
 * FillSchema sets the object, table and nested attribute types and the term path, but adds no own
 * columns. So the view has no typed accessors, and its rows hold only the columns present when the
 * collection is built.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantDesignPartBase: the columns its callers use.
   /// </summary>
   public class PlantDesignPartBase : ElredorLUEntityView
   {
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      /// <summary>
      /// Reading Schema here is what triggers FillSchema on first use.
      /// </summary>
      public PlantDesignPartBase() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantDesignPartBase", "PlantDesignPartBase", ElredorLUEntityView.Schema);
         // Assigned first, so a Schema read during setup returns this collection and does not
         // start FillSchema again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantDesignPartBase);
         schemaTemp.TableType = typeof(PlantDesignPartBaseTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantDesignPartBase";
         
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantDesignPartBase Aggregate
         {
            // An explicit cast, so a value of another type throws InvalidCastException, while null
            // is returned as null.
            get { return (PlantDesignPartBase) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantDesignPartBaseTable Table
         { 
            get { return (PlantDesignPartBaseTable) GetValue(); }
         }
      }
   }
     
   public class PlantDesignPartBaseTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Uses the shared static schema, building it if nothing has read Schema yet.
      /// </summary>
      public PlantDesignPartBaseTable() : base(PlantDesignPartBase.Schema)
      {
      }

      public void Add(PlantDesignPartBase row)
      {
         this.Rows.Add(row);
      }

      public PlantDesignPartBase this[int index]
      {
         get
         {
            // The cast holds for rows added through Add; any other row type in Rows throws
            // InvalidCastException here.
            return (PlantDesignPartBase) this.Rows[index];
         }
      }
   }
   
   public class PlantDesignPartBaseDataSet : ElredorTypedDataSetBase
   {
      PlantDesignPartBaseTable table;
      
      public PlantDesignPartBaseDataSet()
      {
         // Creates the single table and registers it; the property below returns this instance.
         table = new PlantDesignPartBaseTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantDesignPartBaseTable PlantDesignPartBaseTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
