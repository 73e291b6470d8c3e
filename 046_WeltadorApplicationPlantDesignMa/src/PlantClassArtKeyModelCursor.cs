/*
 * Gives typed access to a data-table cursor over PlantClassArtKeyModel rows. It gets and sets the
 * current row through the inherited CurrencyManager, and indexes into its bound list.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantClassArtKeyModelCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantClassArtKeyModel Current
      {
         get { return (PlantClassArtKeyModel) this.CurrencyManager.Current; }
         // Moves the position to the row's index in the bound list, so the row must already be in
         // that list.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantClassArtKeyModel this[int index]
      {
         get
         {
            return (PlantClassArtKeyModel) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantClassArtKeyModel row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
