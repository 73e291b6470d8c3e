/*
 * Declares the PlantObjectCode2Lov view for the Elredor data layer, along with its row table and a
 * data set that holds only that table. Every row and table constructor reads Schema, so the first
 * of them triggers FillSchema. All later instances share the cached collection. No columns are
 * added past the inherited ones, which is why no typed accessors follow.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantObjectCode2Lov: the columns its callers use.
   /// </summary>
   public class PlantObjectCode2Lov : ElredorLUEntityView
   {
      /// <summary>
      /// FillSchema runs only while the cached field is still null; later reads return the stored
      /// collection.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Holds the inherited column count, which would be the base index for any column this view
      /// added.
      /// </summary>
      private static int attributeOffset;
      
      public PlantObjectCode2Lov() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantObjectCode2Lov", "PlantObjectCode2Lov", ElredorLUEntityView.Schema);
         // Set before the type registrations, so anything that reads Schema mid-setup sees this
         // collection rather than entering FillSchema again.
         schema     = schemaTemp;

         // Maps this view to its row, table, aggregate attribute and array attribute classes.
         schemaTemp.ObjectType = typeof(PlantObjectCode2Lov);
         schemaTemp.TableType = typeof(PlantObjectCode2LovTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantObjectCode2Lov";
         
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantObjectCode2Lov Aggregate
         {
            get { return (PlantObjectCode2Lov) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantObjectCode2LovTable Table
         { 
            get { return (PlantObjectCode2LovTable) GetValue(); }
         }
      }
   }
     
   public class PlantObjectCode2LovTable : ElredorTypedDataTableBase
   {
      public PlantObjectCode2LovTable() : base(PlantObjectCode2Lov.Schema)
      {
      }

      public void Add(PlantObjectCode2Lov row)
      {
         this.Rows.Add(row);
      }

      public PlantObjectCode2Lov this[int index]
      {
         get
         {
            return (PlantObjectCode2Lov) this.Rows[index];
         }
      }
   }
   
   /// <summary>
   /// The constructor creates the single table and registers it, and the property hands back that
   /// same instance.
   /// </summary>
   public class PlantObjectCode2LovDataSet : ElredorTypedDataSetBase
   {
      PlantObjectCode2LovTable table;
      
      public PlantObjectCode2LovDataSet()
      {
         table = new PlantObjectCode2LovTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantObjectCode2LovTable PlantObjectCode2LovTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
