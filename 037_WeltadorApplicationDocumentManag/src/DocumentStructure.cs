/*
 * Gives the DocStructure entity typed rows, a table and a one-table data set over a static schema
 * that FillSchema builds on first read. The nine text columns come after the base entity-view
 * columns; the first eight, four Doc columns followed by the matching four SubDoc columns, all
 * form the primary key, leaving RelativePath as the only non-key column. Accessors read
 * attributeOffset plus the column's place in the Add order.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.DocumentManagement
{
   /// <summary>
   /// Generated from LU DocStructure: the columns its callers use.
   /// </summary>
   public class DocumentStructure : ElredorLUEntityView
   {
      /// <summary>
      /// Lazily built and shared by all rows, tables and data sets of this type.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      /// <summary>
      /// Reading Schema in the base call ensures attributeOffset is set before this row's accessors
      /// run.
      /// </summary>
      public DocumentStructure() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("DocumentManagementGroup", "DocumentStructure", "DocStructure", ElredorLUEntityView.Schema);
         // Assigned before any column is added, so reads of Schema while population continues
         // return this collection without re-entering FillSchema.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(DocumentStructure);
         schemaTemp.TableType = typeof(DocumentStructureTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "DocumentManagementGroup.DocumentStructure";
         
         // Count before own columns are added; with a Count of 3, DocClass is at 3, SubDocClass at
         // 3 + 4 = 7 and RelativePath at 3 + 8 = 11.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         column = schemaTemp.Add("DocClass", ElredorAttributeType.Text, "DocStructure.DocClass", 1);
         // Each key column is added to PrimaryKey right after creation, giving an eight-part key
         // in column order.
         schemaTemp.PrimaryKey.Add(column);
         column = schemaTemp.Add("DocNo", ElredorAttributeType.Text, "DocStructure.DocNo", 2);
         schemaTemp.PrimaryKey.Add(column);
         column = schemaTemp.Add("DocSheet", ElredorAttributeType.Text, "DocStructure.DocSheet", 3);
         schemaTemp.PrimaryKey.Add(column);
         column = schemaTemp.Add("DocRev", ElredorAttributeType.Text, "DocStructure.DocRev", 4);
         schemaTemp.PrimaryKey.Add(column);
         // The Sub columns repeat the four Doc columns' names and order and are key columns too.
         column = schemaTemp.Add("SubDocClass", ElredorAttributeType.Text, "DocStructure.SubDocClass", 5);
         schemaTemp.PrimaryKey.Add(column);
         column = schemaTemp.Add("SubDocNo", ElredorAttributeType.Text, "DocStructure.SubDocNo", 6);
         schemaTemp.PrimaryKey.Add(column);
         column = schemaTemp.Add("SubDocSheet", ElredorAttributeType.Text, "DocStructure.SubDocSheet", 7);
         schemaTemp.PrimaryKey.Add(column);
         column = schemaTemp.Add("SubDocRev", ElredorAttributeType.Text, "DocStructure.SubDocRev", 8);
         schemaTemp.PrimaryKey.Add(column);
         // The only column left out of PrimaryKey.
         column = schemaTemp.Add("RelativePath", ElredorAttributeType.Text, "DocStructure.RelativePath", 9);
      }
               
      public ElredorTextAttribute DocClass
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorTextAttribute DocNo
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 1]; } 
      }
               
      public ElredorTextAttribute DocSheet
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 2]; } 
      }
               
      public ElredorTextAttribute DocRev
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 3]; } 
      }
               
      public ElredorTextAttribute SubDocClass
      {
         // Position 4 is the first Sub column, four places after DocClass.
         get { return (ElredorTextAttribute)this[attributeOffset + 4]; } 
      }
               
      public ElredorTextAttribute SubDocNo
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 5]; } 
      }
               
      public ElredorTextAttribute SubDocSheet
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 6]; } 
      }
               
      public ElredorTextAttribute SubDocRev
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 7]; } 
      }
               
      public ElredorTextAttribute RelativePath
      {
         // Position 8 is the last column; accessor positions must stay in step with the Add order
         // in FillSchema.
         get { return (ElredorTextAttribute)this[attributeOffset + 8]; } 
      }
            
      /// <summary>
      /// Registered as AggregateAttributeType; Aggregate reads and writes one DocumentStructure via
      /// the base attribute value.
      /// </summary>
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public DocumentStructure Aggregate
         {
            get { return (DocumentStructure) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      /// <summary>
      /// Registered as ArrayAttributeType; Table is read-only and casts the value to
      /// DocumentStructureTable.
      /// </summary>
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public DocumentStructureTable Table
         { 
            get { return (DocumentStructureTable) GetValue(); }
         }
      }
   }
     
   public class DocumentStructureTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Shares the static schema with single rows, so the table's columns and eight-part key match
      /// theirs.
      /// </summary>
      public DocumentStructureTable() : base(DocumentStructure.Schema)
      {
      }

      public void Add(DocumentStructure row)
      {
         this.Rows.Add(row);
      }

      public DocumentStructure this[int index]
      {
         get
         {
            return (DocumentStructure) this.Rows[index];
         }
      }
   }
   
   public class DocumentStructureDataSet : ElredorTypedDataSetBase
   {
      DocumentStructureTable table;
      
      public DocumentStructureDataSet()
      {
         // The only table of the data set, created and added to Tables in the constructor.
         table = new DocumentStructureTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public DocumentStructureTable DocumentStructureTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
