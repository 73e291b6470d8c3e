/*
 * Gives typed access to a data-table cursor over PlantClassArtTechClass rows. It reads and moves
 * the current row through the inherited CurrencyManager, and indexes into its bound list.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantClassArtTechClassCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantClassArtTechClass Current
      {
         get { return (PlantClassArtTechClass) this.CurrencyManager.Current; }
         // The position becomes the row's index in the bound list, so the row must already be in
         // that list.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantClassArtTechClass this[int index]
      {
         get
         {
            return (PlantClassArtTechClass) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantClassArtTechClass row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
