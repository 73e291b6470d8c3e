/*
 * Gives typed access to a data-table cursor over PlantClass rows. It gets and sets the current row
 * through the inherited CurrencyManager, and reads rows by index.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantClassCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantClass Current
      {
         get { return (PlantClass) this.CurrencyManager.Current; }
         // The position moves to the row's index in the bound list, so the row passed must be in
         // that list.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantClass this[int index]
      {
         get
         {
            return (PlantClass) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantClass row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
