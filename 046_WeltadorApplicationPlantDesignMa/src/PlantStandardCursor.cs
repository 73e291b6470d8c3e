/*
 * Presents the cursor's underlying list as PlantStandard rows, for reading the current one,
 * jumping to a given one, or reading by index.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantStandardCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantStandard Current
      {
         get { return (PlantStandard) this.CurrencyManager.Current; }
         // Setting a row that the list lacks passes -1 from IndexOf straight to Position.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantStandard this[int index]
      {
         get
         {
            return (PlantStandard) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantStandard row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
