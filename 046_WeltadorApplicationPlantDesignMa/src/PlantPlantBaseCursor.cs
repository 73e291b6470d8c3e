/*
 * Gives typed access to the rows behind a data table cursor, reading and moving the currency
 * manager's current position as PlantPlantBase records.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantPlantBaseCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantPlantBase Current
      {
         get { return (PlantPlantBase) this.CurrencyManager.Current; }
         // IndexOf yields -1 for a row that is not in the list, and that value goes to Position
         // unchanged.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantPlantBase this[int index]
      {
         get
         {
            return (PlantPlantBase) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantPlantBase row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
