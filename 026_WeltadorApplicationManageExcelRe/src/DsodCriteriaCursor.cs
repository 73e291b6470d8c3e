/*
 * Cursor over DsodCriteria rows that exposes the base class's CurrencyManager with DsodCriteria
 * typing for the current row and for indexed access.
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
   internal class DsodCriteriaCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
      public DsodCriteria Current
      {
         get
         {
            return (DsodCriteria)CurrencyManager.Current;
         }
         set
         {
            // Selection works by finding the row's index in the bound list, so the row must
            // already be in that list to become current.
            CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
         }
      }
      public new DsodCriteria this[int index]
      {
         get
         {
            return (DsodCriteria)CurrencyManager.List[index];
         }
      }

      private void Add(DsodCriteria dsodCriteria)
      {
         CurrencyManager.List.Add (dsodCriteria);
      }
   }
}
