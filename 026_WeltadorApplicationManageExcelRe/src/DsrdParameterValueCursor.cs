/*
 * Presents a table cursor's currency manager as DsrdParameterValue rows. Current and the indexer
 * cast what it holds, and assigning Current moves Position to that row's index.
 */
using Weltador.Elredor.Data;
using System;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;
using System.ComponentModel;
namespace Weltador.Application.ManageExcelReport
{
   internal class DsrdParameterValueCursor : ElredorDataTableCursorBase
   {
   #region Properties
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public DsrdParameterValue Current
      {
         get{ return (DsrdParameterValue)this.CurrencyManager.Current;    }
         // Looks the row up with IndexOf and moves the position; the list itself is left
         // unchanged.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf((object)value); }
      }
      public DsrdParameterValue this[int index]
      {
         get { return (DsrdParameterValue)this.CurrencyManager.List[index];}
      }
   #endregion
   #region Modifier methods
      private void Add(DsrdParameterValue dsrdParameterValue)
      {
         this.CurrencyManager.List.Add(dsrdParameterValue);
      }
   #endregion
   }
}
