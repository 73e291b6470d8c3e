/*
 * Gives typed access to a data-table cursor over PlantClassObjTechClass rows. It reads and moves
 * the current row through the inherited CurrencyManager, and indexes into its bound list.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantClassObjTechClassCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantClassObjTechClass Current
      {
         get { return (PlantClassObjTechClass) this.CurrencyManager.Current; }
         // Sets the position to the row's index in the bound list, so the row must already be in
         // that list.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantClassObjTechClass this[int index]
      {
         get
         {
            return (PlantClassObjTechClass) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantClassObjTechClass row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
