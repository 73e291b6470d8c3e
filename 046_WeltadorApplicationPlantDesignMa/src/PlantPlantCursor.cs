/*
 * Wraps the cursor's currency manager so callers can get and set the current row, and read rows by
 * index, as PlantPlant records instead of untyped list items.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantPlantCursor : ElredorDataTableCursorBase
   {
      /// <summary>
      /// Hidden from the property grid and from designer serialization, because the current row is
      /// runtime state.
      /// </summary>
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantPlant Current
      {
         get { return (PlantPlant) this.CurrencyManager.Current; }
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantPlant this[int index]
      {
         get
         {
            return (PlantPlant) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantPlant row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
