/*
 * Defines XlrStructRequest, a record built on ElredorLUEntityView.Schema that is keyed by an
 * integer StructureRequestId. It adds text, Boolean and enumeration columns and a Parents array
 * whose rows follow XlrStructRequestParent.Schema, along with a typed table, data set and cursor.
 * The schema is built once, on the first read of Schema. Building it also reads
 * XlrStructRequestParent.Schema, so the contained record's schema is filled at that point if it
 * was not already. The accessors index from attributeOffset in the add order of FillSchema, with
 * Parents last at offset 7.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;

namespace Weltador.Application.ManageExcelReport
{  
   internal class XlrStructRequest : ElredorLUEntityView
   {      
      private static ElredorDataColumnCollection schema = null;
     
      /// <summary>
      /// Base index for the own columns, set in FillSchema before any of them is added; the
      /// constructor's read of Schema ensures it is set before use.
      /// </summary>
      private static int attributeOffset;

      public XlrStructRequest() : base( Schema ){}     

      public static ElredorDataColumnCollection Schema
      {
         get
         {
            // The first read triggers FillSchema, and later reads return the stored collection
            // unchanged.
            if ( schema == null )
            {
               FillSchema();
            }

            return schema;
         }
      }

      private static void FillSchema()
      {
         ElredorDataColumn column;

         ElredorDataColumnCollection schemaCollection = new ElredorDataColumnCollection( "XlrStructRequest", "XlrStructRequest", "XlrStructRequest", ElredorLUEntityView.Schema);
         // Assigned before filling, so a read of Schema that happens during this build returns
         // this collection instead of building another.
         schema = schemaCollection;

         schemaCollection.ObjectType = typeof( XlrStructRequest );
         schemaCollection.TableType = typeof( XlrStructRequestTable );
         schemaCollection.AggregateAttributeType = typeof( XlrStructRequest.AggregateAttribute );
         schemaCollection.ArrayAttributeType = typeof( XlrStructRequest.ArrayAttribute );
         schemaCollection.FormatString = "";
         schemaCollection.TermPath = "XlrStructRequest.XlrStructRequest";

         // Example: with N inherited columns, StructureRequestId is at N, SourceType at N + 6 and
         // Parents at N + 7.
         attributeOffset = schemaCollection.Count;

         column = schemaCollection.Add("StructureRequestId" , ElredorAttributeType.Integer, "XlrStructRequest.AbstractXlrStructRequest.StructureRequestId", 1);         
         // StructureRequestId is the sole primary key column.
         schemaCollection.PrimaryKey.Add( column );

         column = schemaCollection.Add("CreatedBy" , ElredorAttributeType.Text, "XlrStructRequest.AbstractXlrStructRequest.CreatedBy", 2);

         column = schemaCollection.Add("CreatedDate" , ElredorAttributeType.TimeStamp, "XlrStructRequest.AbstractXlrStructRequest.CreatedDate", 3);

         column = schemaCollection.Add("StructureItemId" , ElredorAttributeType.Text, "XlrStructRequest.XlrStructRequest.StructureItemId", 4);

         column = schemaCollection.Add("StructureItemValue" , ElredorAttributeType.Text, "XlrStructRequest.XlrStructRequest.StructureItemValue", 5);

         column = schemaCollection.Add("ValueIsParameter" , ElredorAttributeType.Boolean, "XlrStructRequest.XlrStructRequest.ValueIsParameter", 6);

         // SourceType is declared as an Enumeration column, and its enumeration type is set on it
         // right after it is added, while column still refers to it.
         column = schemaCollection.Add("SourceType" , ElredorAttributeType.Enumeration, "XlrStructRequest.XlrStructRequest.SourceType", 7);

         // The SourceType accessor casts to this same XlrSourceTypeEnumerationAttribute type, so
         // the two must change together.
         column.EnumerationType = typeof( XlrSourceTypeEnumerationAttribute );

         // Parents is added without a number argument, unlike the columns before it, and is an
         // Array column rather than a plain value.
         column = schemaCollection.Add("Parents" , ElredorAttributeType.Array, "XlrStructRequest.XlrStructRequest.Parents");
         // Each element of Parents is described by XlrStructRequestParent.Schema, and reading it
         // here builds that schema if it has not been read yet.
         column.ContainedRecordMeta = XlrStructRequestParent.Schema;
      }

      /// <summary>
      /// Typed holder for one XlrStructRequest value, casting on read and storing through SetValue.
      /// </summary>
      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column) {}
   
         public XlrStructRequest Aggregate
         {
            get{ return (XlrStructRequest)GetValue(); }
            set{ SetValue(value); }
         }      
      }

      /// <summary>
      /// Typed holder for an array value that is an XlrStructRequestTable; it is read-only through
      /// this type.
      /// </summary>
      internal class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base(column) {}
   
         public XlrStructRequestTable Table
         {
            get{ return (XlrStructRequestTable)GetValue(); }
         }      
      }     

      public ElredorIntegerAttribute StructureRequestId
      {
         get{ return (ElredorIntegerAttribute)this[attributeOffset]; }
      }

      public ElredorTextAttribute CreatedBy
      {
         get{ return (ElredorTextAttribute)this[attributeOffset + 1]; }
      }

      public ElredorTimeStampAttribute CreatedDate
      {
         // StructureRequestId, CreatedBy and CreatedDate come first, at offsets 0 to 2, so
         // CreatedDate is read at offset 2 as a TimeStamp attribute.
         get{ return (ElredorTimeStampAttribute)this[attributeOffset + 2]; }
      }

      public ElredorTextAttribute StructureItemId
      {
         get{ return (ElredorTextAttribute)this[attributeOffset + 3]; }
      }

      public ElredorTextAttribute StructureItemValue
      {
         get{ return (ElredorTextAttribute)this[attributeOffset + 4]; }
      }

      public ElredorBoolAttribute ValueIsParameter
      {
         // ValueIsParameter is the only Boolean column, at offset 5, and is read through
         // ElredorBoolAttribute.
         get{ return (ElredorBoolAttribute)this[attributeOffset + 5]; }
      }

      public XlrSourceTypeEnumerationAttribute SourceType
      {
         get{ return (XlrSourceTypeEnumerationAttribute)this[attributeOffset + 6]; }
      }

      public XlrStructRequestParent.ArrayAttribute Parents
      {
         // Parents is read at offset 7, the last column added, and is cast to the ArrayAttribute
         // type nested in XlrStructRequestParent.
         get{ return (XlrStructRequestParent.ArrayAttribute)this[attributeOffset + 7]; }
      }
   }               
   
   internal class XlrStructRequestTable : ElredorTypedDataTableBase 
   {      
      public XlrStructRequestTable() : base( XlrStructRequest.Schema) {}

      public void Add( XlrStructRequest row )
      {
         Rows.Add( row );
      }           

      public XlrStructRequest this[int index]
      {
         // Casts the row at index to XlrStructRequest; rows added through Add always pass this
         // cast.
         get{ return (XlrStructRequest)Rows[index]; } 
      }
   }   

   internal class XlrStructRequestDataSet : ElredorTypedDataSetBase 
   {      
      private XlrStructRequestTable table;

      public XlrStructRequestDataSet() 
      {  
         table = new XlrStructRequestTable();          
         // The data set holds only this one table, and the XlrStructRequestTable property returns
         // that instance.
         Tables.Add( table );                                 
      }

      [Browsable(false)]
      public XlrStructRequestTable XlrStructRequestTable
      {
         get{ return table; }
      }   
   }

   internal class XlrStructRequestCursor : ElredorDataTableCursorBase
   {
      private void Add( XlrStructRequest xlrStructRequest )
      {
         CurrencyManager.List.Add( xlrStructRequest );
      }

      [Browsable(false)]      
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public XlrStructRequest Current
      {
           get{ return (XlrStructRequest)CurrencyManager.Current; }
           // Finds the record's index with IndexOf and moves CurrencyManager.Position there, so
           // the record should already be in the cursor's list.
           set{ CurrencyManager.Position = CurrencyManager.List.IndexOf( value ); }
      }

      public XlrStructRequest this[int index]
      {
         get{ return (XlrStructRequest)CurrencyManager.List[index]; } 
      }   
   }   
}
