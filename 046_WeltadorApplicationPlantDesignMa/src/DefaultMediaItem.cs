/*
 * Models DefaultMediaItem data as a typed row, a table of such rows, and a data set that owns one
 * table. Both the row and the table construct their bases from the static Schema, which FillSchema
 * fills lazily and only once. The nested attribute types wrap a column whose value is a single
 * DefaultMediaItem or a DefaultMediaItemTable.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU DefaultMediaItem: the columns its callers use.
   /// </summary>
   public class DefaultMediaItem : ElredorLUEntityView
   {
      /// <summary>
      /// Lazy: a null cache triggers FillSchema, so the first DefaultMediaItem or
      /// DefaultMediaItemTable created pays for building the schema.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public DefaultMediaItem() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "DefaultMediaItem", "DefaultMediaItem", ElredorLUEntityView.Schema);
         // Stored in the cache before the remaining properties are filled in, so reads of Schema
         // from this point return this collection.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(DefaultMediaItem);
         schemaTemp.TableType = typeof(DefaultMediaItemTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.DefaultMediaItem";
         
         // Holds the column count reached after the base view's schema is applied; a base
         // contributing 4 columns leaves 4 here.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public DefaultMediaItem Aggregate
         {
            get { return (DefaultMediaItem) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public DefaultMediaItemTable Table
         { 
            get { return (DefaultMediaItemTable) GetValue(); }
         }
      }
   }
     
   public class DefaultMediaItemTable : ElredorTypedDataTableBase
   {
      public DefaultMediaItemTable() : base(DefaultMediaItem.Schema)
      {
      }

      public void Add(DefaultMediaItem row)
      {
         this.Rows.Add(row);
      }

      public DefaultMediaItem this[int index]
      {
         get
         {
            // Casts the row at the given index; an index outside Rows fails there before any cast
            // happens.
            return (DefaultMediaItem) this.Rows[index];
         }
      }
   }
   
   public class DefaultMediaItemDataSet : ElredorTypedDataSetBase
   {
      DefaultMediaItemTable table;
      
      public DefaultMediaItemDataSet()
      {
         // The one table is registered in Tables here, and the property below returns that same
         // instance.
         table = new DefaultMediaItemTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public DefaultMediaItemTable DefaultMediaItemTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
