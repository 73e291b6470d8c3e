/*
 * Defines a typed IsoCurrency row, its table, a one-table data set and wrappers for a column
 * holding one IsoCurrency or a table of them. Schema is filled lazily once and then shared by the
 * row and table constructors. The row defines no columns of its own, so it carries only what
 * ElredorLUEntityView.Schema supplies.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU IsoCurrency: the columns its callers use.
   /// </summary>
   public class IsoCurrency : ElredorLUEntityView
   {
      /// <summary>
      /// FillSchema runs only while the cached field is null, which is on the first read.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public IsoCurrency() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "IsoCurrency", "IsoCurrency", ElredorLUEntityView.Schema);
         // The cache is assigned before ObjectType and the other links are set, so any Schema read
         // during this method returns the collection under construction instead of calling
         // FillSchema again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(IsoCurrency);
         schemaTemp.TableType = typeof(IsoCurrencyTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.IsoCurrency";
         
         // This is the count before own columns are added, so it is the index any own column would
         // start at. None are added here.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public IsoCurrency Aggregate
         {
            // Casts whatever the column holds to IsoCurrency, and a mismatched value throws
            // InvalidCastException.
            get { return (IsoCurrency) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         /// <summary>
         /// This is read-only: the wrapper exposes the table held in the column, and callers change
         /// rows inside it rather than replacing it.
         /// </summary>
         public IsoCurrencyTable Table
         { 
            get { return (IsoCurrencyTable) GetValue(); }
         }
      }
   }
     
   public class IsoCurrencyTable : ElredorTypedDataTableBase
   {
      public IsoCurrencyTable() : base(IsoCurrency.Schema)
      {
      }

      public void Add(IsoCurrency row)
      {
         this.Rows.Add(row);
      }

      public IsoCurrency this[int index]
      {
         get
         {
            return (IsoCurrency) this.Rows[index];
         }
      }
   }
   
   public class IsoCurrencyDataSet : ElredorTypedDataSetBase
   {
      IsoCurrencyTable table;
      
      public IsoCurrencyDataSet()
      {
         table = new IsoCurrencyTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public IsoCurrencyTable IsoCurrencyTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
