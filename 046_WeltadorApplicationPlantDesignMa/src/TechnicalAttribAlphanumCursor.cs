/*
 * Gives typed access to a bound list of TechnicalAttribAlphanum rows. Both the current row and
 * rows by index come from the base cursor's CurrencyManager and are cast to that type.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class TechnicalAttribAlphanumCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public TechnicalAttribAlphanum Current
      {
         get { return (TechnicalAttribAlphanum) this.CurrencyManager.Current; }
         // Selecting a row sets the position to that row's index in the list, so a row that is not
         // an item of the list gives no valid position.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public TechnicalAttribAlphanum this[int index]
      {
         get
         {
            return (TechnicalAttribAlphanum) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(TechnicalAttribAlphanum row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
