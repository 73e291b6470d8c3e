/*
 * Exposes PlantObjectCode2Lov rows from the base cursor's currency manager as typed objects.
 * Current reads or sets the manager's current row, and the indexer casts entries of its list.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantObjectCode2LovCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantObjectCode2Lov Current
      {
         get { return (PlantObjectCode2Lov) this.CurrencyManager.Current; }
         // Moves the position to the row's index in the bound list; a row outside that list has
         // index -1.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantObjectCode2Lov this[int index]
      {
         get
         {
            return (PlantObjectCode2Lov) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantObjectCode2Lov row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
