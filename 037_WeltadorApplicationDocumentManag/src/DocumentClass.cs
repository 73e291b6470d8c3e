/*
 * Describes the DocClass entity for the Elredor data layer and gives it typed rows, a table and a
 * one-table data set. The static Schema is built on first read by FillSchema, which adds two text
 * columns after the base entity-view columns and keys on DocClass alone. Every constructor here
 * reads Schema first, so the offset the accessors rely on is set before any row or table exists.
 * DocumentClassTable and DocumentClassDataSet share that one schema instance.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.DocumentManagement
{
   /// <summary>
   /// Generated from LU DocClass: the columns its callers use.
   /// </summary>
   public class DocumentClass : ElredorLUEntityView
   {
      /// <summary>
      /// The first read fills the shared schema; later reads return the same instance.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public DocumentClass() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("DocumentManagementGroup", "DocumentClass", "DocClass", ElredorLUEntityView.Schema);
         // Published before the columns are added, so a read of Schema during the rest of this
         // method gets this collection instead of running FillSchema again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(DocumentClass);
         schemaTemp.TableType = typeof(DocumentClassTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "DocumentManagementGroup.DocumentClass";
         
         // Columns already in the collection come first and own columns start here: if Count were
         // 3, DocClass sits at index 3 and DocName at 4, which is what the accessors below
         // compute.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         column = schemaTemp.Add("DocClass", ElredorAttributeType.Text, "DocClass.DocClass", 1);
         schemaTemp.PrimaryKey.Add(column);
         column = schemaTemp.Add("DocName", ElredorAttributeType.Text, "DocClass.DocName", 2);
      }
               
      public ElredorTextAttribute DocClass
      {
         // Offsets must follow the order of the Add calls in FillSchema.
         get { return (ElredorTextAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorTextAttribute DocName
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 1]; } 
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public DocumentClass Aggregate
         {
            get { return (DocumentClass) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public DocumentClassTable Table
         { 
            get { return (DocumentClassTable) GetValue(); }
         }
      }
   }
     
   public class DocumentClassTable : ElredorTypedDataTableBase
   {
      public DocumentClassTable() : base(DocumentClass.Schema)
      {
      }

      public void Add(DocumentClass row)
      {
         this.Rows.Add(row);
      }

      public DocumentClass this[int index]
      {
         get
         {
            return (DocumentClass) this.Rows[index];
         }
      }
   }
   
   public class DocumentClassDataSet : ElredorTypedDataSetBase
   {
      DocumentClassTable table;
      
      public DocumentClassDataSet()
      {
         table = new DocumentClassTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public DocumentClassTable DocumentClassTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
