/*
 * Presents PlantObjectCode4Lov rows from the base cursor's currency manager as typed values. Both
 * Current and the indexer cast entries, and setting Current repositions the manager.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantObjectCode4LovCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantObjectCode4Lov Current
      {
         get { return (PlantObjectCode4Lov) this.CurrencyManager.Current; }
         // The new position is the row's index in the bound list, which is -1 for a row that is
         // not listed.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantObjectCode4Lov this[int index]
      {
         get
         {
            return (PlantObjectCode4Lov) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantObjectCode4Lov row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
