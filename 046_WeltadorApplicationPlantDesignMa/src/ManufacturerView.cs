/*
 * Defines a typed ManufacturerView row, its table, a one-table data set and the aggregate and
 * array wrappers. Unlike the LU entity rows, its schema derives from ElredorView.Schema. It is
 * filled once on first read and adds no columns beyond those inherited. The row and table
 * constructors both pass that shared schema to their bases.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU ManufacturerView: the columns its callers use.
   /// </summary>
   public class ManufacturerView : ElredorView
   {
      /// <summary>
      /// Filled lazily: FillSchema runs on the first read, and later reads return the cached
      /// collection.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public ManufacturerView() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "ManufacturerView", "ManufacturerView", ElredorView.Schema);
         // Caching before the links are set lets any read of Schema during the fill return this
         // collection rather than re-enter FillSchema.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(ManufacturerView);
         schemaTemp.TableType = typeof(ManufacturerViewTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.ManufacturerView";
         
         // This count marks where own columns would start; the view defines none.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public ManufacturerView Aggregate
         {
            // The cast to ManufacturerView throws InvalidCastException if the column holds another
            // type.
            get { return (ManufacturerView) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public ManufacturerViewTable Table
         { 
            get { return (ManufacturerViewTable) GetValue(); }
         }
      }
   }
     
   public class ManufacturerViewTable : ElredorTypedDataTableBase
   {
      public ManufacturerViewTable() : base(ManufacturerView.Schema)
      {
      }

      public void Add(ManufacturerView row)
      {
         this.Rows.Add(row);
      }

      public ManufacturerView this[int index]
      {
         get
         {
            // The row is cast to ManufacturerView, so a row of another type throws
            // InvalidCastException.
            return (ManufacturerView) this.Rows[index];
         }
      }
   }
   
   public class ManufacturerViewDataSet : ElredorTypedDataSetBase
   {
      ManufacturerViewTable table;
      
      public ManufacturerViewDataSet()
      {
         table = new ManufacturerViewTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public ManufacturerViewTable ManufacturerViewTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
