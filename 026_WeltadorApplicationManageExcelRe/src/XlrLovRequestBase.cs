/*
 * Defines XlrLovRequest, a record with two text attributes, DimensionItemId and FactItemId,
 * stacked on the columns of ElredorView.Schema, along with its typed table, data set and cursor.
 * The column schema is built once, on the first read of Schema, and is shared by every instance
 * and by XlrLovRequestTable, whose constructor also reads it. The schema also records the record,
 * table and nested attribute types, which ties them to one another. The named accessors read
 * attributes by position, so their order must follow the order in which FillSchema adds the
 * columns.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;

namespace Weltador.Application.ManageExcelReport
{  
   internal class XlrLovRequest : ElredorView
   {      
      private static ElredorDataColumnCollection schema = null;
     
      /// <summary>
      /// Set only in FillSchema. The constructor passes Schema to the base, so creating any
      /// instance fills it before an accessor can use it.
      /// </summary>
      private static int attributeOffset;

      public XlrLovRequest() : base( Schema ){}     

      public static ElredorDataColumnCollection Schema
      {
         get
         {
            // The first read builds the collection, and every later read, whether from an instance
            // or from XlrLovRequestTable, gets that same one.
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

         ElredorDataColumnCollection schemaCollection = new ElredorDataColumnCollection( "ManageExcelReport", "XlrLovRequest", "null", ElredorView.Schema);
         // The field is assigned before any column is added, so a read of Schema made while the
         // build is still running finds it set and does not start a second build.
         schema = schemaCollection;

         schemaCollection.ObjectType = typeof( XlrLovRequest );
         schemaCollection.TableType = typeof( XlrLovRequestTable );
         schemaCollection.AggregateAttributeType = typeof( XlrLovRequest.AggregateAttribute );
         schemaCollection.ArrayAttributeType = typeof( XlrLovRequest.ArrayAttribute );
         schemaCollection.FormatString = "";
         schemaCollection.TermPath = "ManageExcelReport.XlrLovRequest";

         // The own columns come after those of ElredorView.Schema; the offset is the count of the
         // inherited ones, and every accessor below indexes from it.
         attributeOffset = schemaCollection.Count;

         // Both own columns are added with the numbers 1 and 2, in the order the accessors index
         // them, and both carry the NotQueryable flag.
         column = schemaCollection.Add("DimensionItemId" , ElredorAttributeType.Text, "ManageExcelReport.XlrLovRequest.DimensionItemId", 1);
         column.Flags = ElredorColumnProperties.NotQueryable;

         column = schemaCollection.Add("FactItemId" , ElredorAttributeType.Text, "ManageExcelReport.XlrLovRequest.FactItemId", 2);
         column.Flags = ElredorColumnProperties.NotQueryable;
      }

      /// <summary>
      /// Holds one XlrLovRequest as an attribute value, casting what the base GetValue returns and
      /// storing values through SetValue.
      /// </summary>
      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column) {}
   
         public XlrLovRequest Aggregate
         {
            get{ return (XlrLovRequest)GetValue(); }
            set{ SetValue(value); }
         }      
      }

      internal class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base(column) {}
   
         public XlrLovRequestTable Table
         {
            get{ return (XlrLovRequestTable)GetValue(); }
         }      
      }     

      public ElredorTextAttribute DimensionItemId
      {
         // Example: if ElredorView.Schema has N columns, DimensionItemId is at N and FactItemId at
         // N + 1, matching the order FillSchema adds them.
         get{ return (ElredorTextAttribute)this[attributeOffset]; }
      }

      public ElredorTextAttribute FactItemId
      {
         get{ return (ElredorTextAttribute)this[attributeOffset + 1]; }
      }
   }               
   
   internal class XlrLovRequestTable : ElredorTypedDataTableBase 
   {      
      public XlrLovRequestTable() : base( XlrLovRequest.Schema) {}

      public void Add( XlrLovRequest row )
      {
         Rows.Add( row );
      }           

      public XlrLovRequest this[int index]
      {
         get{ return (XlrLovRequest)Rows[index]; } 
      }
   }   

   internal class XlrLovRequestDataSet : ElredorTypedDataSetBase 
   {      
      private XlrLovRequestTable table;

      public XlrLovRequestDataSet() 
      {  
         table = new XlrLovRequestTable();          
         // The data set owns the one table made here, and the XlrLovRequestTable property always
         // returns that instance.
         Tables.Add( table );                                 
      }

      [Browsable(false)]
      public XlrLovRequestTable XlrLovRequestTable
      {
         get{ return table; }
      }   
   }

   internal class XlrLovRequestCursor : ElredorDataTableCursorBase
   {
      private void Add( XlrLovRequest xlrLovRequest )
      {
         CurrencyManager.List.Add( xlrLovRequest );
      }

      [Browsable(false)]      
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public XlrLovRequest Current
      {
           get{ return (XlrLovRequest)CurrencyManager.Current; }
           set{ CurrencyManager.Position = CurrencyManager.List.IndexOf( value ); }
      }

      public XlrLovRequest this[int index]
      {
         get{ return (XlrLovRequest)CurrencyManager.List[index]; } 
      }   
   }   
}
