/*
 * Exposes the rows of a bound cursor as PlantSerialPartEquipLov records. Current reads and moves
 * the currency manager's position, and the indexer reads rows by list index.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantSerialPartEquipLovCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantSerialPartEquipLov Current
      {
         get { return (PlantSerialPartEquipLov) this.CurrencyManager.Current; }
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantSerialPartEquipLov this[int index]
      {
         get
         {
            // Throws InvalidCastException if the list holds an item of another type.
            return (PlantSerialPartEquipLov) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantSerialPartEquipLov row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
