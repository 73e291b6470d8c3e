/*
 * Defines a typed record view over the Elredor data layer, together with a matching table, a data
 * set holding one such table, and a cursor that gives typed access to rows. The column schema is
 * built once, on the first read of Schema, and is shared by every DocumentFile and
 * DocumentFileTable, so either constructor triggers the build. Each attribute property reads the
 * row slot at attributeOffset plus a fixed position, and that position matches the order in which
 * FillSchema adds the columns after those inherited from the base view. The nested aggregate and
 * array attribute types are registered in the schema so that fields holding a DocumentFile or a
 * DocumentFileTable come back with these typed wrappers.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Feature;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.DocumentManagement
{
   public class DocumentFile : ElredorLUEntityView
   {
      /// <summary>
      /// Returns the cached collection and calls FillSchema only while the static field is still
      /// null.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Number of columns inherited from the base view's schema, captured before this class adds
      /// its own columns. For example, if the base schema had 4 columns, DocClass would sit at row
      /// index 4 and Entitystate at index 24.
      /// </summary>
      private static int attributeOffset;
      
      public DocumentFile() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         // The base view's schema is passed in, so its columns come first and this class's columns
         // are appended after them.
         schemaTemp = new ElredorDataColumnCollection("DocumentManagementGroup", "DocumentFile", "EdmFile", ElredorLUEntityView.Schema);
         // The static field is set before the columns are added. Any read of Schema during the
         // rest of this method therefore returns this same collection instead of starting a second
         // fill.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(DocumentFile);
         schemaTemp.TableType = typeof(DocumentFileTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "DocumentManagementGroup.DocumentFile";
         
         // Read before the first Add, so it equals the count of inherited columns only.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         // The last argument numbers the columns 1 to 21, and each property getter uses that
         // number minus one as its offset. Inserting or reordering an Add call shifts every later
         // column, so the getters would then read the wrong slot or fail their cast.
         column = schemaTemp.Add("DocClass", ElredorAttributeType.Text, "DocumentFileReference.AbstractDocumentFileReference.DocClass", 1);
         // DocClass, DocNo, DocSheet, DocRev, DocType and FileNo together form the composite
         // primary key, in this order.
         schemaTemp.PrimaryKey.Add(column);
         
         column = schemaTemp.Add("DocNo", ElredorAttributeType.Text, "DocumentFileReference.AbstractDocumentFileReference.DocNo", 2);
         schemaTemp.PrimaryKey.Add(column);
         
         column = schemaTemp.Add("DocSheet", ElredorAttributeType.Text, "DocumentFileReference.AbstractDocumentFileReference.DocSheet", 3);
         schemaTemp.PrimaryKey.Add(column);
         
         column = schemaTemp.Add("DocRev", ElredorAttributeType.Text, "DocumentFileReference.AbstractDocumentFileReference.DocRev", 4);
         schemaTemp.PrimaryKey.Add(column);
         
         column = schemaTemp.Add("DocType", ElredorAttributeType.Text, "DocumentFileReference.AbstractDocumentFileReference.DocType", 5);
         schemaTemp.PrimaryKey.Add(column);
         
         column = schemaTemp.Add("FileNo", ElredorAttributeType.Number, "DocumentFileReference.AbstractDocumentFileReference.FileNo", 6);
         schemaTemp.PrimaryKey.Add(column);
         
         // The remaining columns are plain attributes and are not part of the key.
         column = schemaTemp.Add("FileName", ElredorAttributeType.Text, "DocumentFileReference.DocumentFileReference.FileName", 7);
         column = schemaTemp.Add("LocalPath", ElredorAttributeType.Text, "DocumentFileReference.DocumentFileReference.LocalPath", 8);
         column = schemaTemp.Add("CheckedInSign", ElredorAttributeType.Text, "DocumentFileReference.DocumentFileReference.CheckedInSign", 9);
         column = schemaTemp.Add("CheckedInDate", ElredorAttributeType.TimeStamp, "DocumentFileReference.DocumentFileReference.CheckedInDate", 10);
         column = schemaTemp.Add("CheckedOutSign", ElredorAttributeType.Text, "DocumentFileReference.DocumentFileReference.CheckedOutSign", 11);
         column = schemaTemp.Add("CheckedOutDate", ElredorAttributeType.TimeStamp, "DocumentFileReference.DocumentFileReference.CheckedOutDate", 12);
         column = schemaTemp.Add("LocationName", ElredorAttributeType.Text, "DocumentFileReference.DocumentFileReference.LocationName", 13);
         column = schemaTemp.Add("FileType", ElredorAttributeType.Text, "DocumentFileReference.DocumentFileReference.FileType", 14);
         column = schemaTemp.Add("Path", ElredorAttributeType.Text, "DocumentFileReference.DocumentFileReference.Path", 15);
         column = schemaTemp.Add("LocalFilename", ElredorAttributeType.Text, "DocumentFileReference.DocumentFileReference.LocalFilename", 16);
         column = schemaTemp.Add("UserFileName", ElredorAttributeType.Text, "DocumentFileReference.DocumentFileReference.UserFileName", 17);
         column = schemaTemp.Add("Objstate", ElredorAttributeType.Text, "DocumentFileReference.DocumentFileReference.Objstate", 18);
         // Objstate, Objevents and State carry the ClientCalculated flag, unlike every other
         // column added here.
         column.Flags = ElredorColumnProperties.ClientCalculated;
         
         column = schemaTemp.Add("Objevents", ElredorAttributeType.Text, "DocumentFileReference.DocumentFileReference.Objevents", 19);
         column.Flags = ElredorColumnProperties.ClientCalculated;
         
         column = schemaTemp.Add("State", ElredorAttributeType.Text, "DocumentFileReference.DocumentFileReference.State", 20);
         column.Flags = ElredorColumnProperties.ClientCalculated;
         
         // Entitystate has an empty path and takes its values from the enumeration type set on the
         // next line.
         column = schemaTemp.Add("Entitystate", ElredorAttributeType.Enumeration, "", 21);
         column.EnumerationType = typeof(EdmFileStateEnumerationAttribute);
      }
               
      /// <summary>
      /// Each getter casts the attribute in its slot to the type used for that column in
      /// FillSchema. If the order or types there change, the cast throws InvalidCastException.
      /// </summary>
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
      
      public ElredorTextAttribute DocType
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 4]; } 
      }
      
      /// <summary>
      /// FileNo is the only number column and the last of the six key columns.
      /// </summary>
      public ElredorNumberAttribute FileNo
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 5]; } 
      }
      
      public ElredorTextAttribute FileName
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 6]; } 
      }
      
      public ElredorTextAttribute LocalPath
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 7]; } 
      }
      
      public ElredorTextAttribute CheckedInSign
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 8]; } 
      }
      
      public ElredorTimeStampAttribute CheckedInDate
      {
         get { return (ElredorTimeStampAttribute)this[attributeOffset + 9]; } 
      }
      
      public ElredorTextAttribute CheckedOutSign
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 10]; } 
      }
      
      public ElredorTimeStampAttribute CheckedOutDate
      {
         get { return (ElredorTimeStampAttribute)this[attributeOffset + 11]; } 
      }
      
      public ElredorTextAttribute LocationName
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 12]; } 
      }
      
      public ElredorTextAttribute FileType
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 13]; } 
      }
      
      public ElredorTextAttribute Path
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 14]; } 
      }
      
      public ElredorTextAttribute LocalFilename
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 15]; } 
      }
      
      public ElredorTextAttribute UserFileName
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 16]; } 
      }
      
      public ElredorTextAttribute Objstate
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 17]; } 
      }
      
      public ElredorTextAttribute Objevents
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 18]; } 
      }
      
      public ElredorTextAttribute State
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 19]; } 
      }
      
      /// <summary>
      /// The 21st and last column, so its offset is 20.
      /// </summary>
      public EdmFileStateEnumerationAttribute Entitystate
      {
         get { return (EdmFileStateEnumerationAttribute)this[attributeOffset + 20]; } 
      }
            
      /// <summary>
      /// Registered as the schema's AggregateAttributeType. Aggregate casts the stored value to
      /// DocumentFile and writes it back through SetValue.
      /// </summary>
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public DocumentFile Aggregate
         {
            get { return (DocumentFile) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      /// <summary>
      /// Registered as the schema's ArrayAttributeType. Table only reads the value and casts it to
      /// DocumentFileTable; it has no setter.
      /// </summary>
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public DocumentFileTable Table
         { 
            get { return (DocumentFileTable) GetValue(); }
         }
      }
   }
     
   public class DocumentFileTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Uses the same shared schema as DocumentFile, so creating a table also builds the schema if
      /// nothing has read it yet.
      /// </summary>
      public DocumentFileTable() : base(DocumentFile.Schema)
      {
      }

      /// <summary>
      /// Accepts only DocumentFile rows, which share this table's schema.
      /// </summary>
      public void Add(DocumentFile row)
      {
         this.Rows.Add(row);
      }

      public DocumentFile this[int index]
      {
         get
         {
            // Casts the stored row, so an index outside Rows fails in the underlying collection.
            return (DocumentFile) this.Rows[index];
         }
      }
   }
   
   public class DocumentFileDataSet : ElredorTypedDataSetBase
   {
      /// <summary>
      /// Created once in the constructor and returned unchanged by the DocumentFileTable property.
      /// </summary>
      DocumentFileTable table;
      
      public DocumentFileDataSet()
      {
         table = new DocumentFileTable();
         // Registering the table in Tables makes it part of this data set as well as reachable
         // through the typed property.
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public DocumentFileTable DocumentFileTable
      {
         get 
         { 
            return table;
         }
      }
   }

   public class DocumentFileCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public DocumentFile Current
      {
         // Casts the currency manager's current item, so every item in its list is expected to be
         // a DocumentFile.
         get { return (DocumentFile) this.CurrencyManager.Current; }
         // Moves the position to wherever the given row already sits in the bound list, found with
         // IndexOf. The row must therefore already be in that list.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public DocumentFile this[int index]
      {
         get
         {
            // Reads straight from the currency manager's list by index and does not change the
            // current position.
            return (DocumentFile) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(DocumentFile documentFile)
      {
         // Appends to the bound list rather than to a DocumentFileTable directly.
         this.CurrencyManager.List.Add(documentFile);
      }
   }
   
}
