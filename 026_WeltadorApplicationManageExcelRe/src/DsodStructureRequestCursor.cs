/*
 * Gives typed access to a data table cursor by casting what its currency manager holds to
 * DsodStructureRequest. Current reads or moves the current position, and the indexer reads by list
 * position.
 */
using Weltador.Elredor.Data;
using System;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;
using System.ComponentModel;
namespace Weltador.Application.ManageExcelReport
{
   internal class DsodStructureRequestCursor : ElredorDataTableCursorBase
   {
   #region Properties
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public DsodStructureRequest Current
      {
         get{ return (DsodStructureRequest)this.CurrencyManager.Current;    }
         // Selects the row by looking it up in the list and moving Position there, so the list
         // itself is left unchanged.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf((object)value); }
      }
      public DsodStructureRequest this[int index]
      {
         get { return (DsodStructureRequest)this.CurrencyManager.List[index];}
      }
   #endregion
   #region Modifier methods
      private void Add(DsodStructureRequest dsodStructureRequest)
      {
         this.CurrencyManager.List.Add(dsodStructureRequest);
      }
   #endregion
   }
}
