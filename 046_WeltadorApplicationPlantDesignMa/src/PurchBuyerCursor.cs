/*
 * Types the base cursor's CurrencyManager as a list of PurchBuyer rows, so callers can read or set
 * the current row and read rows by position without casting.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PurchBuyerCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PurchBuyer Current
      {
         get { return (PurchBuyer) this.CurrencyManager.Current; }
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PurchBuyer this[int index]
      {
         get
         {
            // Reads the list directly, so the current position stays where it was.
            return (PurchBuyer) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PurchBuyer row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
