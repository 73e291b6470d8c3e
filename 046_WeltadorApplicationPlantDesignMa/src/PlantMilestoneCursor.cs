/*
 * Gives typed access to PlantMilestone rows held by the CurrencyManager of the cursor base.
 * Current reads or moves the selected row, and the indexer casts the list item at a position.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantMilestoneCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantMilestone Current
      {
         get { return (PlantMilestone) this.CurrencyManager.Current; }
         // Moves the selection to the row's list index. A row not in the list gives IndexOf -1.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantMilestone this[int index]
      {
         get
         {
            return (PlantMilestone) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantMilestone row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
