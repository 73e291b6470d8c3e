/*
 * Defines a typed ISOUnitBase row, its table, a one-table data set and wrappers for columns that
 * hold one such row or a whole table of them. The column schema is built once, on the first read
 * of Schema. The row constructor, the table constructor and the schema's own type links all share
 * that single collection. No columns are added beyond those the parent ElredorLUEntityView.Schema
 * brings in.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU ISOUnitBase: the columns its callers use.
   /// </summary>
   public class ISOUnitBase : ElredorLUEntityView
   {
      /// <summary>
      /// The first read calls FillSchema, and every later read returns the cached collection.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public ISOUnitBase() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "ISOUnitBase", "ISOUnitBase", ElredorLUEntityView.Schema);
         // The field is set before the type links are filled in, so a read of Schema during the
         // rest of the fill gets this same collection instead of starting a second fill.
         schema     = schemaTemp;

         // These links tie the schema back to the row, table and nested wrapper types below, so
         // the schema and the classes must change together.
         schemaTemp.ObjectType = typeof(ISOUnitBase);
         schemaTemp.TableType = typeof(ISOUnitBaseTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.ISOUnitBase";
         
         // This count is taken before any column of this class would be added, so an own column k
         // would sit at attributeOffset + k. Here none follow.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public ISOUnitBase Aggregate
         {
            // The stored value is cast to ISOUnitBase, so a value of any other type throws
            // InvalidCastException.
            get { return (ISOUnitBase) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public ISOUnitBaseTable Table
         { 
            get { return (ISOUnitBaseTable) GetValue(); }
         }
      }
   }
     
   public class ISOUnitBaseTable : ElredorTypedDataTableBase
   {
      public ISOUnitBaseTable() : base(ISOUnitBase.Schema)
      {
      }

      public void Add(ISOUnitBase row)
      {
         this.Rows.Add(row);
      }

      public ISOUnitBase this[int index]
      {
         get
         {
            return (ISOUnitBase) this.Rows[index];
         }
      }
   }
   
   public class ISOUnitBaseDataSet : ElredorTypedDataSetBase
   {
      ISOUnitBaseTable table;
      
      public ISOUnitBaseDataSet()
      {
         table = new ISOUnitBaseTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public ISOUnitBaseTable ISOUnitBaseTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
