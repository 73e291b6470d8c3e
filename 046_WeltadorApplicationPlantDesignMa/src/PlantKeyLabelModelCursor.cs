/*
 * Gives typed access to PlantKeyLabelModel rows held by the CurrencyManager of the cursor base.
 * Current reads or moves the selected row, and the indexer casts the list item at a position.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantKeyLabelModelCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantKeyLabelModel Current
      {
         get { return (PlantKeyLabelModel) this.CurrencyManager.Current; }
         // Moves the selection to the row's list index. A row missing from the list gives IndexOf
         // -1, and Position receives -1.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantKeyLabelModel this[int index]
      {
         get
         {
            return (PlantKeyLabelModel) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantKeyLabelModel row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
