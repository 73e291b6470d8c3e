/*
 * Gives typed access to a data-table cursor over PlantClassObjKeyModel rows. It reads and moves
 * the current row through the inherited CurrencyManager, and indexes into its bound list.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantClassObjKeyModelCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantClassObjKeyModel Current
      {
         get { return (PlantClassObjKeyModel) this.CurrencyManager.Current; }
         // The position becomes the row's index in the bound list, so the row must already be in
         // that list.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantClassObjKeyModel this[int index]
      {
         get
         {
            return (PlantClassObjKeyModel) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantClassObjKeyModel row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
