/*
 * Declares PlantArticleCodeBase on the ElredorLUEntityView schema, with a typed table and a
 * one-table data set. FillSchema only records the object, table and attribute types and the term
 * path, adding no columns, so the record has no column accessors here.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantArticleCodeBase: the columns its callers use.
   /// </summary>
   public class PlantArticleCodeBase : ElredorLUEntityView
   {
      /// <summary>
      /// The null check makes FillSchema run on first access only; later reads return the stored
      /// collection.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PlantArticleCodeBase() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantArticleCodeBase", "PlantArticleCodeBase", ElredorLUEntityView.Schema);
         // Assigned before the setup below, so a reentrant read of Schema returns this instance.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantArticleCodeBase);
         schemaTemp.TableType = typeof(PlantArticleCodeBaseTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantArticleCodeBase";
         
         // Taken at the point where own columns would start; it equals the final count because
         // none are added after it.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      /// <summary>
      /// Holds one PlantArticleCodeBase, casting on read and passing the value through on write.
      /// </summary>
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantArticleCodeBase Aggregate
         {
            get { return (PlantArticleCodeBase) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      /// <summary>
      /// Exposes a PlantArticleCodeBaseTable and can only be read.
      /// </summary>
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantArticleCodeBaseTable Table
         { 
            get { return (PlantArticleCodeBaseTable) GetValue(); }
         }
      }
   }
     
   public class PlantArticleCodeBaseTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Uses Schema, so a table created before any view still fills it first.
      /// </summary>
      public PlantArticleCodeBaseTable() : base(PlantArticleCodeBase.Schema)
      {
      }

      public void Add(PlantArticleCodeBase row)
      {
         this.Rows.Add(row);
      }

      public PlantArticleCodeBase this[int index]
      {
         get
         {
            return (PlantArticleCodeBase) this.Rows[index];
         }
      }
   }
   
   public class PlantArticleCodeBaseDataSet : ElredorTypedDataSetBase
   {
      /// <summary>
      /// Set in the constructor and added to Tables, so the property returns the table held by the
      /// set.
      /// </summary>
      PlantArticleCodeBaseTable table;
      
      public PlantArticleCodeBaseDataSet()
      {
         table = new PlantArticleCodeBaseTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantArticleCodeBaseTable PlantArticleCodeBaseTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
