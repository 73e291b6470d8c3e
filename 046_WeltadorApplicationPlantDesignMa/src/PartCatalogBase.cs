/*
 * Declares PartCatalogBase as a record built on the ElredorLUEntityView schema, together with its
 * typed table and a data set owning one table. FillSchema links the object, table and attribute
 * types and sets the term path, but it adds no columns, so the record has no typed accessors of
 * its own.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PartCatalogBase: the columns its callers use.
   /// </summary>
   public class PartCatalogBase : ElredorLUEntityView
   {
      /// <summary>
      /// Filled once on first access and shared by every view and table of this type.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PartCatalogBase() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PartCatalogBase", "PartCatalogBase", ElredorLUEntityView.Schema);
         // Stored before the remaining setup, so a read of Schema during FillSchema returns this
         // instance.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PartCatalogBase);
         schemaTemp.TableType = typeof(PartCatalogBaseTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PartCatalogBase";
         
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      /// <summary>
      /// Lets an attribute hold one PartCatalogBase, casting the base value on read.
      /// </summary>
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PartCatalogBase Aggregate
         {
            get { return (PartCatalogBase) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      /// <summary>
      /// Lets an attribute expose a PartCatalogBaseTable; there is no setter.
      /// </summary>
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PartCatalogBaseTable Table
         { 
            get { return (PartCatalogBaseTable) GetValue(); }
         }
      }
   }
     
   public class PartCatalogBaseTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Takes Schema, so building a table first still fills the schema.
      /// </summary>
      public PartCatalogBaseTable() : base(PartCatalogBase.Schema)
      {
      }

      public void Add(PartCatalogBase row)
      {
         this.Rows.Add(row);
      }

      public PartCatalogBase this[int index]
      {
         get
         {
            return (PartCatalogBase) this.Rows[index];
         }
      }
   }
   
   public class PartCatalogBaseDataSet : ElredorTypedDataSetBase
   {
      /// <summary>
      /// Created in the constructor and added to Tables; the property returns this same table.
      /// </summary>
      PartCatalogBaseTable table;
      
      public PartCatalogBaseDataSet()
      {
         table = new PartCatalogBaseTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PartCatalogBaseTable PartCatalogBaseTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
