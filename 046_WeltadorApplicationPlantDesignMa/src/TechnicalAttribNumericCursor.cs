/*
 * Gives typed access to TechnicalAttribNumeric rows. It reads the current row or a row by index
 * from the base cursor's CurrencyManager list and casts it.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class TechnicalAttribNumericCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public TechnicalAttribNumeric Current
      {
         get { return (TechnicalAttribNumeric) this.CurrencyManager.Current; }
         // Selecting a row sets the position to its index in that list, so a row that is not an
         // item of the list gives no valid position.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public TechnicalAttribNumeric this[int index]
      {
         get
         {
            return (TechnicalAttribNumeric) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(TechnicalAttribNumeric row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
