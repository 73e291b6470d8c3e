/*
 * Exposes a table cursor's currency manager as DsrdResultRow rows. Current casts the current item,
 * its setter moves Position to the row's list index, and the indexer casts by position.
 */
using Weltador.Elredor.Data;
using System;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;
using System.ComponentModel;
namespace Weltador.Application.ManageExcelReport
{
   internal class DsrdResultRowCursor : ElredorDataTableCursorBase
   {
   #region Properties
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public DsrdResultRow Current
      {
         get{ return (DsrdResultRow)this.CurrencyManager.Current;    }
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf((object)value); }
      }
      public DsrdResultRow this[int index]
      {
         get { return (DsrdResultRow)this.CurrencyManager.List[index];}
      }
   #endregion
   #region Modifier methods
      /// <summary>
      /// Adds the row through the currency manager's list rather than through a typed table.
      /// </summary>
      private void Add(DsrdResultRow dsrdResultRow)
      {
         this.CurrencyManager.List.Add(dsrdResultRow);
      }
   #endregion
   }
}
