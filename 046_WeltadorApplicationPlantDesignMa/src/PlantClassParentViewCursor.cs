/*
 * Gives a typed view of a bound PlantClassParentView list. It reads and moves the current
 * position, and indexes rows, through the cursor base's CurrencyManager, casting each item to
 * PlantClassParentView.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantClassParentViewCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantClassParentView Current
      {
         // A null current item casts to null, and an item of any other type throws
         // InvalidCastException.
         get { return (PlantClassParentView) this.CurrencyManager.Current; }
         // Moves the position to wherever IndexOf finds this row, so the row must already be in
         // the bound list.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantClassParentView this[int index]
      {
         get
         {
            return (PlantClassParentView) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantClassParentView row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
