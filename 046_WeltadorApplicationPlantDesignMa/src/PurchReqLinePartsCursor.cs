/*
 * Exposes the rows of the base cursor's CurrencyManager as PurchReqLineParts items: Current gets
 * or sets the row at the current position, and the indexer reads any row by its list index.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PurchReqLinePartsCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PurchReqLineParts Current
      {
         get { return (PurchReqLineParts) this.CurrencyManager.Current; }
         // The position is looked up on each assignment, so it follows the row's place in the list
         // at that moment.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PurchReqLineParts this[int index]
      {
         get
         {
            return (PurchReqLineParts) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PurchReqLineParts row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
