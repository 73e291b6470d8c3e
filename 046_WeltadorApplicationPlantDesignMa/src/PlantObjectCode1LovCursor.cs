/*
 * Gives typed access to PlantObjectCode1Lov rows held by the base cursor's currency manager:
 * Current and the indexer cast from its list, and assigning Current moves the position.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantObjectCode1LovCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantObjectCode1Lov Current
      {
         get { return (PlantObjectCode1Lov) this.CurrencyManager.Current; }
         // Uses the row's index in the bound list, so the row must already be in that list.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantObjectCode1Lov this[int index]
      {
         get
         {
            return (PlantObjectCode1Lov) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantObjectCode1Lov row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
