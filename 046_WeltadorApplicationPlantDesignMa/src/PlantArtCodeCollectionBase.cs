/*
 * Declares PlantArtCodeCollectionBase as a record on the ElredorLUEntityView schema, together with
 * a typed table of such records and a data set owning one table. FillSchema adds no columns after
 * building the collection, so this type offers no column accessors. It does record its own object,
 * table and attribute wrapper types on the schema.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantArtCodeCollectionBase: the columns its callers use.
   /// </summary>
   public class PlantArtCodeCollectionBase : ElredorLUEntityView
   {
      /// <summary>
      /// Built on the first read, after which the same collection is returned to every view and
      /// table.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PlantArtCodeCollectionBase() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantArtCodeCollectionBase", "PlantArtCodeCollectionBase", ElredorLUEntityView.Schema);
         // Published before the rest of FillSchema runs, so a read of Schema inside it does not
         // start a second fill.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantArtCodeCollectionBase);
         schemaTemp.TableType = typeof(PlantArtCodeCollectionBaseTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         // The term path is the group name and the record name joined by a dot.
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantArtCodeCollectionBase";
         
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      /// <summary>
      /// Wrapper for an attribute holding one PlantArtCodeCollectionBase, with typed get and set.
      /// </summary>
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantArtCodeCollectionBase Aggregate
         {
            get { return (PlantArtCodeCollectionBase) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      /// <summary>
      /// Wrapper for an attribute holding a PlantArtCodeCollectionBaseTable; it can only be read.
      /// </summary>
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantArtCodeCollectionBaseTable Table
         { 
            get { return (PlantArtCodeCollectionBaseTable) GetValue(); }
         }
      }
   }
     
   public class PlantArtCodeCollectionBaseTable : ElredorTypedDataTableBase
   {
      public PlantArtCodeCollectionBaseTable() : base(PlantArtCodeCollectionBase.Schema)
      {
      }

      public void Add(PlantArtCodeCollectionBase row)
      {
         this.Rows.Add(row);
      }

      public PlantArtCodeCollectionBase this[int index]
      {
         get
         {
            return (PlantArtCodeCollectionBase) this.Rows[index];
         }
      }
   }
   
   public class PlantArtCodeCollectionBaseDataSet : ElredorTypedDataSetBase
   {
      PlantArtCodeCollectionBaseTable table;
      
      /// <summary>
      /// Creates the single table and adds it to Tables, so the property returns the table
      /// registered in the set.
      /// </summary>
      public PlantArtCodeCollectionBaseDataSet()
      {
         table = new PlantArtCodeCollectionBaseTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantArtCodeCollectionBaseTable PlantArtCodeCollectionBaseTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
