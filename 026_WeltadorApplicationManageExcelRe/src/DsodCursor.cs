/*
 * Cursor over Dsod rows that exposes the base class's CurrencyManager with Dsod typing for the
 * current row and for indexed access.
 */
namespace Weltador.Application.ManageExcelReport
{
   using System;
   using System.ComponentModel;

   using Weltador.Elredor.Feature;
   
   /// <summary>
   /// Represents cursor of table type class.
   /// </summary>
   [DesignTimeVisible(true)]
   internal class DsodCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
      public Dsod Current
      {
         get
         {
            return (Dsod)CurrencyManager.Current;
         }
         set
         {
            // Selection works by finding the row's index in the bound list, so the row must
            // already be there to become current.
            CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
         }
      }
      public new Dsod this[int index]
      {
         get
         {
            return (Dsod)CurrencyManager.List[index];
         }
      }

      private void Add(Dsod dsod)
      {
         CurrencyManager.List.Add (dsod);
      }
   }
}
