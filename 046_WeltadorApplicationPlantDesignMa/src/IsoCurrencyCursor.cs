/*
 * Wraps the base class's CurrencyManager to read IsoCurrency rows by position or as the current
 * row. Setting Current positions the cursor on the row given.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class IsoCurrencyCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public IsoCurrency Current
      {
         get { return (IsoCurrency) this.CurrencyManager.Current; }
         // Passes IndexOf's result unchanged, so a row not in the list sends -1 to Position.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public IsoCurrency this[int index]
      {
         get
         {
            return (IsoCurrency) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(IsoCurrency row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
