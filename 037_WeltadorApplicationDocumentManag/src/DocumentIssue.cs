/*
 * Defines the DocIssue entity as a typed row, table and one-table data set over a lazily built
 * static schema. FillSchema appends nineteen columns after those already in the base entity-view
 * schema, with a four-part primary key of DocClass, DocNo, DocSheet and DocRev, and three Number
 * and two TimeStamp columns among the text ones. Each accessor reads its attribute by adding a
 * fixed position to attributeOffset, so the accessors and the Add calls must stay in the same
 * order. Constructing a row or table reads Schema first, which sets the offset before any accessor
 * runs.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.DocumentManagement
{
   /// <summary>
   /// Generated from LU DocIssue: the columns its callers use.
   /// </summary>
   public class DocumentIssue : ElredorLUEntityView
   {
      /// <summary>
      /// Built on the first read and shared afterwards by every DocumentIssue, DocumentIssueTable
      /// and DocumentIssueDataSet.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      /// <summary>
      /// Reading Schema here is what triggers FillSchema, so no row can exist with attributeOffset
      /// still unset.
      /// </summary>
      public DocumentIssue() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("DocumentManagementGroup", "DocumentIssue", "DocIssue", ElredorLUEntityView.Schema);
         // Assigned before the columns are added, so any read of Schema while the rest of this
         // method runs returns this collection and does not recurse into FillSchema.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(DocumentIssue);
         schemaTemp.TableType = typeof(DocumentIssueTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "DocumentManagementGroup.DocumentIssue";
         
         // Column count before own columns are added; with a count of 3, DocClass lands at 3 and
         // KeyValue, the nineteenth column, at 3 + 18 = 21.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         column = schemaTemp.Add("DocClass", ElredorAttributeType.Text, "DocIssue.DocClass", 1);
         // Key columns are added to PrimaryKey in the order DocClass, DocNo, DocSheet, DocRev,
         // each right after it is created.
         schemaTemp.PrimaryKey.Add(column);
         column = schemaTemp.Add("DocNo", ElredorAttributeType.Text, "DocIssue.DocNo", 2);
         schemaTemp.PrimaryKey.Add(column);
         column = schemaTemp.Add("DocSheet", ElredorAttributeType.Text, "DocIssue.DocSheet", 3);
         schemaTemp.PrimaryKey.Add(column);
         column = schemaTemp.Add("DocRev", ElredorAttributeType.Text, "DocIssue.DocRev", 4);
         schemaTemp.PrimaryKey.Add(column);
         column = schemaTemp.Add("DocRevText", ElredorAttributeType.Text, "DocIssue.DocRevText", 5);
         // RevNo, SheetOrder and NumberOfSheets are Number columns; their accessors below cast to
         // ElredorNumberAttribute to match.
         column = schemaTemp.Add("RevNo", ElredorAttributeType.Number, "DocIssue.RevNo", 6);
         column = schemaTemp.Add("SheetOrder", ElredorAttributeType.Number, "DocIssue.SheetOrder", 7);
         column = schemaTemp.Add("NumberOfSheets", ElredorAttributeType.Number, "DocIssue.NumberOfSheets", 8);
         column = schemaTemp.Add("NextDocSheet", ElredorAttributeType.Text, "DocIssue.NextDocSheet", 9);
         column = schemaTemp.Add("FormatSize", ElredorAttributeType.Text, "DocIssue.FormatSize", 10);
         column = schemaTemp.Add("DocRespSign", ElredorAttributeType.Text, "DocIssue.DocRespSign", 11);
         column = schemaTemp.Add("ApprovalUpdate", ElredorAttributeType.Text, "DocIssue.ApprovalUpdate", 12);
         column = schemaTemp.Add("UserCreated", ElredorAttributeType.Text, "DocIssue.UserCreated", 13);
         column = schemaTemp.Add("UserSign", ElredorAttributeType.Text, "DocIssue.UserSign", 14);
         // DtCre and DtChg are the only TimeStamp columns, read through ElredorTimeStampAttribute.
         column = schemaTemp.Add("DtCre", ElredorAttributeType.TimeStamp, "DocIssue.DtCre", 15);
         column = schemaTemp.Add("DtChg", ElredorAttributeType.TimeStamp, "DocIssue.DtChg", 16);
         column = schemaTemp.Add("Objstate", ElredorAttributeType.Text, "DocIssue.Objstate", 17);
         column = schemaTemp.Add("LuName", ElredorAttributeType.Text, "DocIssue.LuName", 18);
         column = schemaTemp.Add("KeyValue", ElredorAttributeType.Text, "DocIssue.KeyValue", 19);
      }
               
      public ElredorTextAttribute DocClass
      {
         // Position 0 matches the first Add in FillSchema; renumbering one accessor without moving
         // its Add returns a different column.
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
               
      public ElredorTextAttribute DocRevText
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 4]; } 
      }
               
      public ElredorNumberAttribute RevNo
      {
         // The attribute type in the cast matches the Number column added sixth in FillSchema.
         get { return (ElredorNumberAttribute)this[attributeOffset + 5]; } 
      }
               
      public ElredorNumberAttribute SheetOrder
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 6]; } 
      }
               
      public ElredorNumberAttribute NumberOfSheets
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 7]; } 
      }
               
      public ElredorTextAttribute NextDocSheet
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 8]; } 
      }
               
      public ElredorTextAttribute FormatSize
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 9]; } 
      }
               
      public ElredorTextAttribute DocRespSign
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 10]; } 
      }
               
      public ElredorTextAttribute ApprovalUpdate
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 11]; } 
      }
               
      public ElredorTextAttribute UserCreated
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 12]; } 
      }
               
      public ElredorTextAttribute UserSign
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 13]; } 
      }
               
      public ElredorTimeStampAttribute DtCre
      {
         get { return (ElredorTimeStampAttribute)this[attributeOffset + 14]; } 
      }
               
      public ElredorTimeStampAttribute DtChg
      {
         get { return (ElredorTimeStampAttribute)this[attributeOffset + 15]; } 
      }
               
      public ElredorTextAttribute Objstate
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 16]; } 
      }
               
      public ElredorTextAttribute LuName
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 17]; } 
      }
               
      public ElredorTextAttribute KeyValue
      {
         // Position 18 is the last of nineteen columns; a new column needs an Add appended to
         // FillSchema and an accessor at position 19.
         get { return (ElredorTextAttribute)this[attributeOffset + 18]; } 
      }
            
      /// <summary>
      /// Registered as the schema's AggregateAttributeType; Aggregate reads and writes a single
      /// DocumentIssue through the base attribute's value.
      /// </summary>
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public DocumentIssue Aggregate
         {
            get { return (DocumentIssue) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      /// <summary>
      /// Registered as the schema's ArrayAttributeType; Table casts the base attribute's value to
      /// DocumentIssueTable.
      /// </summary>
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public DocumentIssueTable Table
         { 
            get { return (DocumentIssueTable) GetValue(); }
         }
      }
   }
     
   public class DocumentIssueTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Uses the same static schema as single rows, so every table of issues shares one column
      /// layout.
      /// </summary>
      public DocumentIssueTable() : base(DocumentIssue.Schema)
      {
      }

      /// <summary>
      /// Accepts only typed issue rows, which are built on this same schema.
      /// </summary>
      public void Add(DocumentIssue row)
      {
         this.Rows.Add(row);
      }

      public DocumentIssue this[int index]
      {
         get
         {
            // The cast throws InvalidCastException if the row at that index is not a
            // DocumentIssue.
            return (DocumentIssue) this.Rows[index];
         }
      }
   }
   
   public class DocumentIssueDataSet : ElredorTypedDataSetBase
   {
      DocumentIssueTable table;
      
      public DocumentIssueDataSet()
      {
         // The one table is created and registered here, so DocumentIssueTable returns it from
         // construction onward.
         table = new DocumentIssueTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public DocumentIssueTable DocumentIssueTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
