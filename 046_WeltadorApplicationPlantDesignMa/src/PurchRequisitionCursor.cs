/*
 * Types the base cursor's CurrencyManager for PurchRequisition rows: reading Current casts the
 * manager's current item, assigning it moves the position to that row's index, and the indexer
 * reads by index.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PurchRequisitionCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PurchRequisition Current
      {
         // A current item of another type makes this cast raise InvalidCastException.
         get { return (PurchRequisition) this.CurrencyManager.Current; }
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PurchRequisition this[int index]
      {
         get
         {
            return (PurchRequisition) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PurchRequisition row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
