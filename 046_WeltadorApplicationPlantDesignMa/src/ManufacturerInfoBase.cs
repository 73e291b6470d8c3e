/*
 * Defines a typed ManufacturerInfoBase row, its table, a data set holding one such table, and
 * wrappers for columns that carry one row or a table of rows. FillSchema builds the schema once
 * from ElredorLUEntityView.Schema and adds no columns of its own. It also links the schema to
 * these types, which the table constructor and the row constructor then both use.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU ManufacturerInfoBase: the columns its callers use.
   /// </summary>
   public class ManufacturerInfoBase : ElredorLUEntityView
   {
      /// <summary>
      /// The getter fills the schema on the first call only, while the field is still null, and
      /// returns the same collection after that.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public ManufacturerInfoBase() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "ManufacturerInfoBase", "ManufacturerInfoBase", ElredorLUEntityView.Schema);
         // The field is set ahead of the type links, so reading Schema while the rest of
         // FillSchema runs returns this collection instead of running FillSchema again.
         schema     = schemaTemp;

         // Each link names a class defined in this file, so renaming or replacing one of them
         // means updating the matching link here.
         schemaTemp.ObjectType = typeof(ManufacturerInfoBase);
         schemaTemp.TableType = typeof(ManufacturerInfoBaseTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.ManufacturerInfoBase";
         
         // This index is where any own column would begin; none follow in this class.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public ManufacturerInfoBase Aggregate
         {
            // The stored value is cast to ManufacturerInfoBase, and a value of any other type
            // throws InvalidCastException.
            get { return (ManufacturerInfoBase) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public ManufacturerInfoBaseTable Table
         { 
            get { return (ManufacturerInfoBaseTable) GetValue(); }
         }
      }
   }
     
   public class ManufacturerInfoBaseTable : ElredorTypedDataTableBase
   {
      public ManufacturerInfoBaseTable() : base(ManufacturerInfoBase.Schema)
      {
      }

      public void Add(ManufacturerInfoBase row)
      {
         this.Rows.Add(row);
      }

      public ManufacturerInfoBase this[int index]
      {
         get
         {
            return (ManufacturerInfoBase) this.Rows[index];
         }
      }
   }
   
   public class ManufacturerInfoBaseDataSet : ElredorTypedDataSetBase
   {
      ManufacturerInfoBaseTable table;
      
      public ManufacturerInfoBaseDataSet()
      {
         // The constructor creates exactly one table and adds it to Tables; the property below
         // returns that same instance.
         table = new ManufacturerInfoBaseTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public ManufacturerInfoBaseTable ManufacturerInfoBaseTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
