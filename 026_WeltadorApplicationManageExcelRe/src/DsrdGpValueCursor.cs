/*
 * Types a data table cursor for DsrdGpValue rows. Reads cast what the currency manager holds, and
 * setting Current moves its Position to the row's index in the list.
 */
using Weltador.Elredor.Data;
using System;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;
using System.ComponentModel;
namespace Weltador.Application.ManageExcelReport
{
   internal class DsrdGpValueCursor : ElredorDataTableCursorBase
   {
   #region Properties
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public DsrdGpValue Current
      {
         get{ return (DsrdGpValue)this.CurrencyManager.Current;    }
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf((object)value); }
      }
      public DsrdGpValue this[int index]
      {
         // Indexes the currency manager's list, not the table's rows, so it follows that list's
         // order.
         get { return (DsrdGpValue)this.CurrencyManager.List[index];}
      }
   #endregion
   #region Modifier methods
      private void Add(DsrdGpValue dsrdGpValue)
      {
         this.CurrencyManager.List.Add(dsrdGpValue);
      }
   #endregion
   }
}
