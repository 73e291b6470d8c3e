/*
 * Wraps a table cursor so that its currency manager's current row and list entries come back typed
 * as DsrdCsvValue. Assigning Current moves the position to that row.
 */
using Weltador.Elredor.Data;
using System;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;
using System.ComponentModel;
namespace Weltador.Application.ManageExcelReport
{
   internal class DsrdCsvValueCursor : ElredorDataTableCursorBase
   {
   #region Properties
      /// <summary>
      /// Hides Current from the property browser and keeps the designer from serializing it into
      /// code.
      /// </summary>
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public DsrdCsvValue Current
      {
         get{ return (DsrdCsvValue)this.CurrencyManager.Current;    }
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf((object)value); }
      }
      public DsrdCsvValue this[int index]
      {
         get { return (DsrdCsvValue)this.CurrencyManager.List[index];}
      }
   #endregion
   #region Modifier methods
      private void Add(DsrdCsvValue dsrdCsvValue)
      {
         this.CurrencyManager.List.Add(dsrdCsvValue);
      }
   #endregion
   }
}
