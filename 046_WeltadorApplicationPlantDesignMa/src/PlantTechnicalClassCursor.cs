/*
 * Wraps the cursor's currency manager so the current row and indexed rows come back as
 * PlantTechnicalClass records, and the current row can be set by value.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantTechnicalClassCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantTechnicalClass Current
      {
         get { return (PlantTechnicalClass) this.CurrencyManager.Current; }
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantTechnicalClass this[int index]
      {
         get
         {
            // An entry that is not a PlantTechnicalClass makes this cast throw
            // InvalidCastException.
            return (PlantTechnicalClass) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantTechnicalClass row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
