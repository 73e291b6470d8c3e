/*
 * Wraps XlrLovProperty records, built on XlrLovProperty.Schema, in three typed containers: a table
 * that adds and indexes rows, a data set that creates one such table and registers it in Tables,
 * and a cursor that reads and moves the current record through its CurrencyManager. The table and
 * cursor indexers cast whatever their base lists hold, so every stored item must be an
 * XlrLovProperty.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;

namespace Weltador.Application.ManageExcelReport
{  
   internal class XlrLovPropertyTable : ElredorTypedDataTableBase 
   {      
      public XlrLovPropertyTable() : base( XlrLovProperty.Schema) {}

      public void Add( XlrLovProperty row )
      {
         Rows.Add( row );
      }           

      public XlrLovProperty this[int index]
      {
         get{ return (XlrLovProperty)Rows[index]; } 
      }
   }   

   internal class XlrLovPropertyDataSet : ElredorTypedDataSetBase 
   {      
      private XlrLovPropertyTable table;

      public XlrLovPropertyDataSet() 
      {  
         table = new XlrLovPropertyTable();          
         Tables.Add( table );                                 
      }

      [Browsable(false)]
      public XlrLovPropertyTable XlrLovPropertyTable
      {
         get{ return table; }
      }   
   }

   internal class XlrLovPropertyCursor : ElredorDataTableCursorBase
   {
      private void Add( XlrLovProperty xlrLovProperty )
      {
         CurrencyManager.List.Add( xlrLovProperty );
      }

      [Browsable(false)]      
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public XlrLovProperty Current
      {
           get{ return (XlrLovProperty)CurrencyManager.Current; }
           // IndexOf finds the record's index in the cursor's list, and that index becomes the
           // position, so the record should already be in that list.
           set{ CurrencyManager.Position = CurrencyManager.List.IndexOf( value ); }
      }

      public XlrLovProperty this[int index]
      {
         get{ return (XlrLovProperty)CurrencyManager.List[index]; } 
      }   
   }   
}
