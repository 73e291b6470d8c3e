/*
 * Gives typed Dsrd access to a table cursor. Current casts the currency manager's current item,
 * its setter moves Position to the row's list index, and the indexer casts by position.
 */
using Weltador.Elredor.Data;
using System;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;
using System.ComponentModel;
namespace Weltador.Application.ManageExcelReport
{
   internal class DsrdCursor : ElredorDataTableCursorBase
   {
   #region Properties
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public Dsrd Current
      {
         get{ return (Dsrd)this.CurrencyManager.Current;    }
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf((object)value); }
      }
      public Dsrd this[int index]
      {
         get { return (Dsrd)this.CurrencyManager.List[index];}
      }
   #endregion
   #region Modifier methods
      /// <summary>
      /// Adds the row through the currency manager's list rather than through a typed table.
      /// </summary>
      private void Add(Dsrd dsrd)
      {
         this.CurrencyManager.List.Add(dsrd);
      }
   #endregion
   }
}
