/*
 * Exposes EquipmentObjectGroupBase rows through the base cursor's CurrencyManager: Current tracks
 * its position, and the indexer reads its list directly.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class EquipmentObjectGroupBaseCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public EquipmentObjectGroupBase Current
      {
         get { return (EquipmentObjectGroupBase) this.CurrencyManager.Current; }
         // Sets the position to the row's index in the list; a row not in the list gives IndexOf
         // -1, which is assigned as it is.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public EquipmentObjectGroupBase this[int index]
      {
         get
         {
            return (EquipmentObjectGroupBase) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(EquipmentObjectGroupBase row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
