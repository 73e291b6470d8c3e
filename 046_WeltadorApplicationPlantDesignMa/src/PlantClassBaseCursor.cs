/*
 * Gives typed access to a data-table cursor over PlantClassBase rows. It gets and sets the current
 * row through the inherited CurrencyManager, and reads rows by index.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantClassBaseCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantClassBase Current
      {
         get { return (PlantClassBase) this.CurrencyManager.Current; }
         // Moves the position to the row's index in the bound list, so the row must already be in
         // that list.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantClassBase this[int index]
      {
         get
         {
            return (PlantClassBase) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantClassBase row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
