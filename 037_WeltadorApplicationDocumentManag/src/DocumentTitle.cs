/*
 * Gives the DocTitle entity typed rows, a table and a one-table data set, all over a single static
 * schema that FillSchema builds on the first read of Schema. The twenty-three columns follow the
 * base entity-view columns and are keyed on DocClass and DocNo alone; most are text, with RevNoApp
 * and Structure as Number columns and DtCre as the one TimeStamp. Accessors fetch each column by
 * adding its place in the Add sequence to attributeOffset, so reordering either side alone makes a
 * property return a different column. Row and table constructors read Schema first, which sets the
 * offset before any accessor can run.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.DocumentManagement
{
   /// <summary>
   /// Generated from LU DocTitle: the columns its callers use.
   /// </summary>
   public class DocumentTitle : ElredorLUEntityView
   {
      /// <summary>
      /// The null check runs FillSchema on the first read; afterwards the same collection is
      /// returned to every row, table and data set.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Index of the first own column, set once by FillSchema; accessors are reachable only after
      /// a constructor has read Schema, so it is set before any accessor reads it.
      /// </summary>
      private static int attributeOffset;
      
      /// <summary>
      /// Passing Schema to the base both supplies the column layout and forces FillSchema on the
      /// first construction.
      /// </summary>
      public DocumentTitle() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("DocumentManagementGroup", "DocumentTitle", "DocTitle", ElredorLUEntityView.Schema);
         // Published early so that a read of Schema during the rest of this method returns this
         // collection rather than starting FillSchema again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(DocumentTitle);
         schemaTemp.TableType = typeof(DocumentTitleTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "DocumentManagementGroup.DocumentTitle";
         
         // Taken before own columns are added; with a Count of 3, DocClass is at 3, DtCre at 3 + 5
         // = 8 and ViewFileReq at 3 + 22 = 25.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         column = schemaTemp.Add("DocClass", ElredorAttributeType.Text, "DocTitle.DocClass", 1);
         // DocClass and DocNo are the whole primary key; no later column is added to it.
         schemaTemp.PrimaryKey.Add(column);
         column = schemaTemp.Add("DocNo", ElredorAttributeType.Text, "DocTitle.DocNo", 2);
         schemaTemp.PrimaryKey.Add(column);
         column = schemaTemp.Add("Title", ElredorAttributeType.Text, "DocTitle.Title", 3);
         column = schemaTemp.Add("AlternateDocumentNumber", ElredorAttributeType.Text, "DocTitle.AlternateDocumentNumber", 4);
         column = schemaTemp.Add("Confidential", ElredorAttributeType.Text, "DocTitle.Confidential", 5);
         // DtCre is the only TimeStamp column, so its accessor casts to ElredorTimeStampAttribute.
         column = schemaTemp.Add("DtCre", ElredorAttributeType.TimeStamp, "DocTitle.DtCre", 6);
         column = schemaTemp.Add("Info", ElredorAttributeType.Text, "DocTitle.Info", 7);
         column = schemaTemp.Add("IsoClassification", ElredorAttributeType.Text, "DocTitle.IsoClassification", 8);
         column = schemaTemp.Add("MakeWasteReq", ElredorAttributeType.Text, "DocTitle.MakeWasteReq", 9);
         column = schemaTemp.Add("ObjConnReq", ElredorAttributeType.Text, "DocTitle.ObjConnReq", 10);
         // The four Orig columns and the two ReplBy columns are plain text columns outside the
         // key.
         column = schemaTemp.Add("OrigDocClass", ElredorAttributeType.Text, "DocTitle.OrigDocClass", 11);
         column = schemaTemp.Add("OrigDocNo", ElredorAttributeType.Text, "DocTitle.OrigDocNo", 12);
         column = schemaTemp.Add("OrigDocSheet", ElredorAttributeType.Text, "DocTitle.OrigDocSheet", 13);
         column = schemaTemp.Add("OrigDocRev", ElredorAttributeType.Text, "DocTitle.OrigDocRev", 14);
         column = schemaTemp.Add("ReplByDocClass", ElredorAttributeType.Text, "DocTitle.ReplByDocClass", 15);
         column = schemaTemp.Add("ReplByDocNo", ElredorAttributeType.Text, "DocTitle.ReplByDocNo", 16);
         // RevNoApp and, two columns later, Structure are the Number columns; their accessors use
         // ElredorNumberAttribute.
         column = schemaTemp.Add("RevNoApp", ElredorAttributeType.Number, "DocTitle.RevNoApp", 17);
         column = schemaTemp.Add("SafetyCopyReq", ElredorAttributeType.Text, "DocTitle.SafetyCopyReq", 18);
         column = schemaTemp.Add("Structure", ElredorAttributeType.Number, "DocTitle.Structure", 19);
         column = schemaTemp.Add("TitleRev", ElredorAttributeType.Text, "DocTitle.TitleRev", 20);
         column = schemaTemp.Add("TitleRevNote", ElredorAttributeType.Text, "DocTitle.TitleRevNote", 21);
         column = schemaTemp.Add("UserCreated", ElredorAttributeType.Text, "DocTitle.UserCreated", 22);
         column = schemaTemp.Add("ViewFileReq", ElredorAttributeType.Text, "DocTitle.ViewFileReq", 23);
      }
               
      public ElredorTextAttribute DocClass
      {
         // Position 0 pairs with the first Add in FillSchema; keep each position equal to its
         // column's place in that sequence.
         get { return (ElredorTextAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorTextAttribute DocNo
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 1]; } 
      }
               
      public ElredorTextAttribute Title
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 2]; } 
      }
               
      public ElredorTextAttribute AlternateDocumentNumber
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 3]; } 
      }
               
      public ElredorTextAttribute Confidential
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 4]; } 
      }
               
      public ElredorTimeStampAttribute DtCre
      {
         // Position 5 is DtCre, the sixth column added.
         get { return (ElredorTimeStampAttribute)this[attributeOffset + 5]; } 
      }
               
      public ElredorTextAttribute Info
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 6]; } 
      }
               
      public ElredorTextAttribute IsoClassification
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 7]; } 
      }
               
      public ElredorTextAttribute MakeWasteReq
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 8]; } 
      }
               
      public ElredorTextAttribute ObjConnReq
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 9]; } 
      }
               
      public ElredorTextAttribute OrigDocClass
      {
         // Positions 10 to 13 cover the Orig columns in the order they were added.
         get { return (ElredorTextAttribute)this[attributeOffset + 10]; } 
      }
               
      public ElredorTextAttribute OrigDocNo
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 11]; } 
      }
               
      public ElredorTextAttribute OrigDocSheet
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 12]; } 
      }
               
      public ElredorTextAttribute OrigDocRev
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 13]; } 
      }
               
      public ElredorTextAttribute ReplByDocClass
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 14]; } 
      }
               
      public ElredorTextAttribute ReplByDocNo
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 15]; } 
      }
               
      public ElredorNumberAttribute RevNoApp
      {
         // Position 16 is RevNoApp, the seventeenth column and the first Number column.
         get { return (ElredorNumberAttribute)this[attributeOffset + 16]; } 
      }
               
      public ElredorTextAttribute SafetyCopyReq
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 17]; } 
      }
               
      public ElredorNumberAttribute Structure
      {
         // Position 18 is Structure, the nineteenth column, also of Number type.
         get { return (ElredorNumberAttribute)this[attributeOffset + 18]; } 
      }
               
      public ElredorTextAttribute TitleRev
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 19]; } 
      }
               
      public ElredorTextAttribute TitleRevNote
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 20]; } 
      }
               
      public ElredorTextAttribute UserCreated
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 21]; } 
      }
               
      public ElredorTextAttribute ViewFileReq
      {
         // Position 22 is the last of twenty-three; a new column needs an Add at the end of
         // FillSchema and an accessor at position 23.
         get { return (ElredorTextAttribute)this[attributeOffset + 22]; } 
      }
            
      /// <summary>
      /// Registered as the schema's AggregateAttributeType; Aggregate casts the base value to
      /// DocumentTitle on read and stores writes through SetValue.
      /// </summary>
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public DocumentTitle Aggregate
         {
            get { return (DocumentTitle) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      /// <summary>
      /// Registered as ArrayAttributeType; Table only reads, casting the base value to
      /// DocumentTitleTable.
      /// </summary>
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public DocumentTitleTable Table
         { 
            get { return (DocumentTitleTable) GetValue(); }
         }
      }
   }
     
   public class DocumentTitleTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Tables use the same static schema as rows, so both share one column layout and key.
      /// </summary>
      public DocumentTitleTable() : base(DocumentTitle.Schema)
      {
      }

      public void Add(DocumentTitle row)
      {
         this.Rows.Add(row);
      }

      public DocumentTitle this[int index]
      {
         get
         {
            // An element that is not a DocumentTitle makes this cast throw InvalidCastException.
            return (DocumentTitle) this.Rows[index];
         }
      }
   }
   
   public class DocumentTitleDataSet : ElredorTypedDataSetBase
   {
      DocumentTitleTable table;
      
      public DocumentTitleDataSet()
      {
         // The data set owns exactly one table, created and added to Tables here and returned by
         // DocumentTitleTable.
         table = new DocumentTitleTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public DocumentTitleTable DocumentTitleTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
