/*
 * Gives the DocReferenceObject entity typed rows, a table and a one-table data set, all over one
 * static schema that FillSchema builds on first read. The twelve text columns follow the base
 * entity-view columns, and six of them form the primary key: LuName, KeyRef, DocClass, DocNo,
 * DocSheet and DocRev. The key is not contiguous, because KeyValue sits between KeyRef and
 * DocClass without being part of it. Accessors locate each column as attributeOffset plus its
 * position in the Add sequence.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.DocumentManagement
{
   /// <summary>
   /// Generated from LU DocReferenceObject: the columns its callers use.
   /// </summary>
   public class DocumentObjectConnection : ElredorLUEntityView
   {
      /// <summary>
      /// First read runs FillSchema; the row, table and data set constructors all go through here.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      /// <summary>
      /// Passing Schema ensures FillSchema has run and attributeOffset is set before any accessor
      /// is used.
      /// </summary>
      public DocumentObjectConnection() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("DocumentManagementGroup", "DocumentObjectConnection", "DocReferenceObject", ElredorLUEntityView.Schema);
         // Stored before population so a nested read of Schema gets this instance instead of
         // starting a second FillSchema.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(DocumentObjectConnection);
         schemaTemp.TableType = typeof(DocumentObjectConnectionTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "DocumentManagementGroup.DocumentObjectConnection";
         
         // Own columns start after the existing ones: with a Count of 3, LuName is at 3 and
         // SurveyLockedFlag at 3 + 11 = 14.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         column = schemaTemp.Add("LuName", ElredorAttributeType.Text, "DocReferenceObject.LuName", 1);
         schemaTemp.PrimaryKey.Add(column);
         column = schemaTemp.Add("KeyRef", ElredorAttributeType.Text, "DocReferenceObject.KeyRef", 2);
         schemaTemp.PrimaryKey.Add(column);
         // KeyValue gets no PrimaryKey entry, so the key skips it even though it sits between key
         // columns.
         column = schemaTemp.Add("KeyValue", ElredorAttributeType.Text, "DocReferenceObject.KeyValue", 3);
         column = schemaTemp.Add("DocClass", ElredorAttributeType.Text, "DocReferenceObject.DocClass", 4);
         // PrimaryKey order follows the Add order, so DocClass is third in the key though it is
         // the fourth column.
         schemaTemp.PrimaryKey.Add(column);
         column = schemaTemp.Add("DocNo", ElredorAttributeType.Text, "DocReferenceObject.DocNo", 5);
         schemaTemp.PrimaryKey.Add(column);
         column = schemaTemp.Add("DocSheet", ElredorAttributeType.Text, "DocReferenceObject.DocSheet", 6);
         schemaTemp.PrimaryKey.Add(column);
         column = schemaTemp.Add("DocRev", ElredorAttributeType.Text, "DocReferenceObject.DocRev", 7);
         schemaTemp.PrimaryKey.Add(column);
         // No column from here on is part of the key.
         column = schemaTemp.Add("DocObjectDesc", ElredorAttributeType.Text, "DocReferenceObject.DocObjectDesc", 8);
         column = schemaTemp.Add("Category", ElredorAttributeType.Text, "DocReferenceObject.Category", 9);
         column = schemaTemp.Add("CopyFlag", ElredorAttributeType.Text, "DocReferenceObject.CopyFlag", 10);
         column = schemaTemp.Add("KeepLastDocRev", ElredorAttributeType.Text, "DocReferenceObject.KeepLastDocRev", 11);
         column = schemaTemp.Add("SurveyLockedFlag", ElredorAttributeType.Text, "DocReferenceObject.SurveyLockedFlag", 12);
      }
               
      public ElredorTextAttribute LuName
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorTextAttribute KeyRef
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 1]; } 
      }
               
      public ElredorTextAttribute KeyValue
      {
         // Position 2 is KeyValue, the non-key column between KeyRef and DocClass; DocClass
         // therefore reads position 3.
         get { return (ElredorTextAttribute)this[attributeOffset + 2]; } 
      }
               
      public ElredorTextAttribute DocClass
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 3]; } 
      }
               
      public ElredorTextAttribute DocNo
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 4]; } 
      }
               
      public ElredorTextAttribute DocSheet
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 5]; } 
      }
               
      public ElredorTextAttribute DocRev
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 6]; } 
      }
               
      public ElredorTextAttribute DocObjectDesc
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 7]; } 
      }
               
      public ElredorTextAttribute Category
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 8]; } 
      }
               
      public ElredorTextAttribute CopyFlag
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 9]; } 
      }
               
      public ElredorTextAttribute KeepLastDocRev
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 10]; } 
      }
               
      public ElredorTextAttribute SurveyLockedFlag
      {
         // Position 11 is the last of twelve; a new column needs an Add at the end of FillSchema
         // and an accessor at position 12.
         get { return (ElredorTextAttribute)this[attributeOffset + 11]; } 
      }
            
      /// <summary>
      /// Registered as AggregateAttributeType; Aggregate casts the stored value to
      /// DocumentObjectConnection and passes writes to SetValue.
      /// </summary>
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public DocumentObjectConnection Aggregate
         {
            get { return (DocumentObjectConnection) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      /// <summary>
      /// Registered as ArrayAttributeType; Table exposes the stored value as a typed
      /// DocumentObjectConnectionTable and is read-only.
      /// </summary>
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public DocumentObjectConnectionTable Table
         { 
            get { return (DocumentObjectConnectionTable) GetValue(); }
         }
      }
   }
     
   public class DocumentObjectConnectionTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Built on the shared static schema, so columns and key match those of single rows.
      /// </summary>
      public DocumentObjectConnectionTable() : base(DocumentObjectConnection.Schema)
      {
      }

      public void Add(DocumentObjectConnection row)
      {
         this.Rows.Add(row);
      }

      public DocumentObjectConnection this[int index]
      {
         get
         {
            // A row that is not a DocumentObjectConnection throws InvalidCastException here.
            return (DocumentObjectConnection) this.Rows[index];
         }
      }
   }
   
   public class DocumentObjectConnectionDataSet : ElredorTypedDataSetBase
   {
      DocumentObjectConnectionTable table;
      
      public DocumentObjectConnectionDataSet()
      {
         // Created once and added to Tables, so the typed property and the data set's table list
         // hold the same instance.
         table = new DocumentObjectConnectionTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public DocumentObjectConnectionTable DocumentObjectConnectionTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
