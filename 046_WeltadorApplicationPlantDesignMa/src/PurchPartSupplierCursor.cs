/*
 * Wraps the base cursor's CurrencyManager so its current item and its list entries come back typed
 * as PurchPartSupplier, and so that assigning a row moves the current position to that row.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PurchPartSupplierCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PurchPartSupplier Current
      {
         // The cast raises InvalidCastException if the current item is not a PurchPartSupplier.
         get { return (PurchPartSupplier) this.CurrencyManager.Current; }
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PurchPartSupplier this[int index]
      {
         get
         {
            return (PurchPartSupplier) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PurchPartSupplier row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
