/*
 * Presents the currency manager's list as NewRecObjectView rows, casting each entry on read so
 * that any other entry type throws.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class NewRecObjectViewCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public NewRecObjectView Current
      {
         get { return (NewRecObjectView) this.CurrencyManager.Current; }
         // Looks the row up in the list and moves the position there, so the row must already be
         // in that list.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public NewRecObjectView this[int index]
      {
         get
         {
            return (NewRecObjectView) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(NewRecObjectView row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
