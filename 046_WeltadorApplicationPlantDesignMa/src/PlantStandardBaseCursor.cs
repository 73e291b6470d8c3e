/*
 * Casts the currency manager's current item and its list entries to PlantStandardBase, and moves
 * the position by looking up a given row's index in that list.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantStandardBaseCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantStandardBase Current
      {
         get { return (PlantStandardBase) this.CurrencyManager.Current; }
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantStandardBase this[int index]
      {
         get
         {
            return (PlantStandardBase) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantStandardBase row)
      {
         // Appends through the currency manager's list, so the new row becomes part of what the
         // cursor reads.
         this.CurrencyManager.List.Add(row);
      }
   }
}
