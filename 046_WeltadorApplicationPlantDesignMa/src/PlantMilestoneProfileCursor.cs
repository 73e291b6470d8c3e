/*
 * Gives typed access to PlantMilestoneProfile rows held by the CurrencyManager of the cursor base.
 * Current reads or moves the selected row, and the indexer casts the list item at a position.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantMilestoneProfileCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantMilestoneProfile Current
      {
         get { return (PlantMilestoneProfile) this.CurrencyManager.Current; }
         // Selecting a row sets Position to its list index. A row not in the list gives IndexOf
         // -1.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantMilestoneProfile this[int index]
      {
         get
         {
            return (PlantMilestoneProfile) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantMilestoneProfile row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
