/*
 * Casts the contents of a table cursor's currency manager to DsrdResultItem, so Current and the
 * indexer return typed rows. Assigning Current moves Position to that row.
 */
using Weltador.Elredor.Data;
using System;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;
using System.ComponentModel;
namespace Weltador.Application.ManageExcelReport
{
   internal class DsrdResultItemCursor : ElredorDataTableCursorBase
   {
   #region Properties
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public DsrdResultItem Current
      {
         get{ return (DsrdResultItem)this.CurrencyManager.Current;    }
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf((object)value); }
      }
      public DsrdResultItem this[int index]
      {
         // A list entry of another type throws InvalidCastException at this cast.
         get { return (DsrdResultItem)this.CurrencyManager.List[index];}
      }
   #endregion
   #region Modifier methods
      private void Add(DsrdResultItem dsrdResultItem)
      {
         this.CurrencyManager.List.Add(dsrdResultItem);
      }
   #endregion
   }
}
