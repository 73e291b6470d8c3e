/*
 * Defines XlrLovSortItem, a record that adds DimensionItemId, FactItemId and a Boolean
 * AscendingSort to the columns of ElredorView.Schema, together with a typed table, a data set and
 * a cursor for it. Schema is filled lazily by FillSchema on its first read; the constructor and
 * XlrLovSortItemTable both read it, so creating either one builds it. The typed accessors depend
 * on attributeOffset and on the add order in FillSchema. Any column inserted, removed or reordered
 * there shifts the offsets the accessors use.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;

namespace Weltador.Application.ManageExcelReport
{  
   internal class XlrLovSortItem : ElredorView
   {      
      private static ElredorDataColumnCollection schema = null;
     
      /// <summary>
      /// Index of the first own column; it stays zero until FillSchema runs, which the
      /// constructor's read of Schema guarantees happens first.
      /// </summary>
      private static int attributeOffset;

      public XlrLovSortItem() : base( Schema ){}     

      public static ElredorDataColumnCollection Schema
      {
         get
         {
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

         ElredorDataColumnCollection schemaCollection = new ElredorDataColumnCollection( "ManageExcelReport", "XlrLovSortItem", "null", ElredorView.Schema);
         // Assigning the field before the columns are filled means a read of Schema during this
         // build returns the same collection.
         schema = schemaCollection;

         schemaCollection.ObjectType = typeof( XlrLovSortItem );
         schemaCollection.TableType = typeof( XlrLovSortItemTable );
         schemaCollection.AggregateAttributeType = typeof( XlrLovSortItem.AggregateAttribute );
         schemaCollection.ArrayAttributeType = typeof( XlrLovSortItem.ArrayAttribute );
         schemaCollection.FormatString = "";
         schemaCollection.TermPath = "ManageExcelReport.XlrLovSortItem";

         // Everything already in the collection comes from ElredorView.Schema, so this count is
         // where the three own columns start; the accessors add 0, 1 and 2 to it.
         attributeOffset = schemaCollection.Count;

         column = schemaCollection.Add("DimensionItemId" , ElredorAttributeType.Text, "ManageExcelReport.XlrLovSortItem.DimensionItemId", 1);
         column.Flags = ElredorColumnProperties.NotQueryable;

         column = schemaCollection.Add("FactItemId" , ElredorAttributeType.Text, "ManageExcelReport.XlrLovSortItem.FactItemId", 2);
         column.Flags = ElredorColumnProperties.NotQueryable;

         // AscendingSort is the only Boolean column here and, like the two text columns, is
         // flagged NotQueryable.
         column = schemaCollection.Add("AscendingSort" , ElredorAttributeType.Boolean, "ManageExcelReport.XlrLovSortItem.AscendingSort", 3);
         column.Flags = ElredorColumnProperties.NotQueryable;
      }

      /// <summary>
      /// Typed view of an attribute holding a single XlrLovSortItem; the getter casts the base
      /// value and the setter passes it to SetValue.
      /// </summary>
      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column) {}
   
         public XlrLovSortItem Aggregate
         {
            get{ return (XlrLovSortItem)GetValue(); }
            set{ SetValue(value); }
         }      
      }

      /// <summary>
      /// Typed view of an array attribute whose value is an XlrLovSortItemTable; it is read-only
      /// through this type.
      /// </summary>
      internal class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base(column) {}
   
         public XlrLovSortItemTable Table
         {
            get{ return (XlrLovSortItemTable)GetValue(); }
         }      
      }     

      public ElredorTextAttribute DimensionItemId
      {
         get{ return (ElredorTextAttribute)this[attributeOffset]; }
      }

      public ElredorTextAttribute FactItemId
      {
         get{ return (ElredorTextAttribute)this[attributeOffset + 1]; }
      }

      public ElredorBoolAttribute AscendingSort
      {
         // Example: with N inherited columns, AscendingSort sits at N + 2, the third own column.
         // The cast to ElredorBoolAttribute matches its Boolean column type.
         get{ return (ElredorBoolAttribute)this[attributeOffset + 2]; }
      }
   }               
   
   internal class XlrLovSortItemTable : ElredorTypedDataTableBase 
   {      
      public XlrLovSortItemTable() : base( XlrLovSortItem.Schema) {}

      public void Add( XlrLovSortItem row )
      {
         Rows.Add( row );
      }           

      /// <summary>
      /// Casts the row at index; a row of any other type placed in Rows would make this cast throw.
      /// </summary>
      public XlrLovSortItem this[int index]
      {
         get{ return (XlrLovSortItem)Rows[index]; } 
      }
   }   

   internal class XlrLovSortItemDataSet : ElredorTypedDataSetBase 
   {      
      private XlrLovSortItemTable table;

      public XlrLovSortItemDataSet() 
      {  
         table = new XlrLovSortItemTable();          
         Tables.Add( table );                                 
      }

      [Browsable(false)]
      public XlrLovSortItemTable XlrLovSortItemTable
      {
         get{ return table; }
      }   
   }

   internal class XlrLovSortItemCursor : ElredorDataTableCursorBase
   {
      private void Add( XlrLovSortItem xlrLovSortItem )
      {
         CurrencyManager.List.Add( xlrLovSortItem );
      }

      [Browsable(false)]      
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public XlrLovSortItem Current
      {
           get{ return (XlrLovSortItem)CurrencyManager.Current; }
           // Moves the position to the list index of the given record, as found by IndexOf.
           set{ CurrencyManager.Position = CurrencyManager.List.IndexOf( value ); }
      }

      public XlrLovSortItem this[int index]
      {
         get{ return (XlrLovSortItem)CurrencyManager.List[index]; } 
      }   
   }   
}
