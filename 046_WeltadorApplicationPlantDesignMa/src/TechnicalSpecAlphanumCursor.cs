/*
 * Gives typed access to TechnicalSpecAlphanum rows from the base cursor's CurrencyManager. The
 * current row and rows by index are cast to that type.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class TechnicalSpecAlphanumCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public TechnicalSpecAlphanum Current
      {
         get { return (TechnicalSpecAlphanum) this.CurrencyManager.Current; }
         // Selecting a row sets the position to its index in the list, so a row that is not an
         // item of the list gives no valid position.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public TechnicalSpecAlphanum this[int index]
      {
         get
         {
            return (TechnicalSpecAlphanum) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(TechnicalSpecAlphanum row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
