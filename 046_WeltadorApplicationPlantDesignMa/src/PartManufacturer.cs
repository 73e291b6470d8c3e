/*
 * Declares PartManufacturer as a record on the ElredorLUEntityView schema, plus a typed table and
 * a data set that owns a single table. Its FillSchema adds no columns, only the type links and
 * term path, so no typed column accessors appear here; rows are reached through the table and data
 * set.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PartManufacturer: the columns its callers use.
   /// </summary>
   public class PartManufacturer : ElredorLUEntityView
   {
      /// <summary>
      /// The first read runs FillSchema; later reads return the stored collection.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PartManufacturer() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PartManufacturer", "PartManufacturer", ElredorLUEntityView.Schema);
         // Set before the type links are filled, so a reentrant read of Schema sees this
         // collection and does not fill again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PartManufacturer);
         schemaTemp.TableType = typeof(PartManufacturerTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PartManufacturer";
         
         // Records the column count, which here is also the final total because no columns are
         // added after it.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
      }
            
      /// <summary>
      /// Typed access to an attribute whose value is one PartManufacturer row.
      /// </summary>
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PartManufacturer Aggregate
         {
            get { return (PartManufacturer) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PartManufacturerTable Table
         { 
            get { return (PartManufacturerTable) GetValue(); }
         }
      }
   }
     
   public class PartManufacturerTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Passing Schema ensures the schema is filled before the first table exists.
      /// </summary>
      public PartManufacturerTable() : base(PartManufacturer.Schema)
      {
      }

      public void Add(PartManufacturer row)
      {
         this.Rows.Add(row);
      }

      public PartManufacturer this[int index]
      {
         get
         {
            return (PartManufacturer) this.Rows[index];
         }
      }
   }
   
   public class PartManufacturerDataSet : ElredorTypedDataSetBase
   {
      /// <summary>
      /// Created once and added to Tables in the constructor; the property hands back this
      /// instance.
      /// </summary>
      PartManufacturerTable table;
      
      public PartManufacturerDataSet()
      {
         table = new PartManufacturerTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PartManufacturerTable PartManufacturerTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
