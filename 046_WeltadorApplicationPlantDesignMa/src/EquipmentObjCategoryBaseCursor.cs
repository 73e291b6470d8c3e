/*
 * Binds EquipmentObjCategoryBase rows to the base cursor's CurrencyManager: Current reads or moves
 * its position, and the indexer reads its list.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class EquipmentObjCategoryBaseCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public EquipmentObjCategoryBase Current
      {
         get { return (EquipmentObjCategoryBase) this.CurrencyManager.Current; }
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public EquipmentObjCategoryBase this[int index]
      {
         get
         {
            // Reads by list index without moving the current position; an out-of-range index fails
            // in the list.
            return (EquipmentObjCategoryBase) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(EquipmentObjCategoryBase row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
