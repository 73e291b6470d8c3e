/*
 * Describes AccountingCodePartValue data as three types: a typed row, a table of those rows, and a
 * data set holding one such table. The row and the table both hand the shared Schema to their base
 * classes, and FillSchema builds that schema once, on first use. The nested attribute classes give
 * typed access to a column that holds one such row or a whole table of them.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU AccountingCodePartValue: the columns its callers use.
   /// </summary>
   public class AccountingCodePartValue : ElredorLUEntityView
   {
      /// <summary>
      /// The first read calls FillSchema and later reads return the cached collection, so whichever
      /// row or table is constructed first builds it.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public AccountingCodePartValue() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "AccountingCodePartValue", "AccountingCodePartValue", ElredorLUEntityView.Schema);
         // Assigned before the type properties are set, so from here on Schema returns this
         // collection instead of calling FillSchema again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(AccountingCodePartValue);
         schemaTemp.TableType = typeof(AccountingCodePartValueTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.AccountingCodePartValue";
         
         // Counts the columns present right after building on the base view's schema; with 4 such
         // columns this stores 4.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public AccountingCodePartValue Aggregate
         {
            // A stored value of another type makes the cast throw InvalidCastException, while null
            // passes through.
            get { return (AccountingCodePartValue) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public AccountingCodePartValueTable Table
         { 
            get { return (AccountingCodePartValueTable) GetValue(); }
         }
      }
   }
     
   public class AccountingCodePartValueTable : ElredorTypedDataTableBase
   {
      public AccountingCodePartValueTable() : base(AccountingCodePartValue.Schema)
      {
      }

      public void Add(AccountingCodePartValue row)
      {
         this.Rows.Add(row);
      }

      public AccountingCodePartValue this[int index]
      {
         get
         {
            return (AccountingCodePartValue) this.Rows[index];
         }
      }
   }
   
   public class AccountingCodePartValueDataSet : ElredorTypedDataSetBase
   {
      AccountingCodePartValueTable table;
      
      public AccountingCodePartValueDataSet()
      {
         // Created once and registered in Tables, so the property below always returns the same
         // table this data set holds.
         table = new AccountingCodePartValueTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public AccountingCodePartValueTable AccountingCodePartValueTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
