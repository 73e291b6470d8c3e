/*
 * Typed access to TechnicalSpecNumeric rows through the base cursor's CurrencyManager: Current and
 * the indexer read from its list, and assigning Current moves its position to that row's index.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class TechnicalSpecNumericCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public TechnicalSpecNumeric Current
      {
         get { return (TechnicalSpecNumeric) this.CurrencyManager.Current; }
         // The position comes from the row's index in the list; the cursor itself stores no row.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public TechnicalSpecNumeric this[int index]
      {
         get
         {
            return (TechnicalSpecNumeric) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(TechnicalSpecNumeric row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
