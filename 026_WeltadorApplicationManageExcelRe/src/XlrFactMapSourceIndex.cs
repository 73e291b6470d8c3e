/*
 * Typed storage and navigation for XlrFactMapSourceIndex rows: the data set owns a single
 * XlrFactMapSourceIndexTable, and the cursor reads and moves through rows via its CurrencyManager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using Weltador.Elredor.Feature;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Core;

namespace Weltador.Application.ManageExcelReport
{
   internal class XlrFactMapSourceIndexDataSet : ElredorTypedDataSetBase
   {
      private XlrFactMapSourceIndexTable table;

      public XlrFactMapSourceIndexDataSet()
         : base()
      {
         // The table is created once here, and the property below returns this same instance, so
         // rows added through it are the ones registered in Tables.
         this.table = new XlrFactMapSourceIndexTable();
         base.Tables.Add(this.table);
      }

      [Browsable(false)]
      public XlrFactMapSourceIndexTable XlrFactMapSourceIndexTable
      {
         get
         {
            return this.table;
         }
      }
   }

   internal class XlrFactMapSourceIndexCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      new public XlrFactMapSourceIndex Current
      {
         get
         {
            return (XlrFactMapSourceIndex)this.CurrencyManager.Current;
         }
         set
         {
            // The item is selected by its list index; for an item not in the list, IndexOf yields
            // -1, and that value is assigned to Position.
            this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value);
         }
      }
      public XlrFactMapSourceIndex this[int index]
      {
         get
         {
            return (XlrFactMapSourceIndex)this.CurrencyManager.List[index];
         }
      }

      private void Add(XlrFactMapSourceIndex xlrFactMapSourceIndex)
      {
         this.CurrencyManager.List.Add(xlrFactMapSourceIndex);
      }

   }
}
