/*
 * Lets callers read and select EquipmentObjCategory rows through the base cursor's CurrencyManager
 * without casting.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class EquipmentObjCategoryCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public EquipmentObjCategory Current
      {
         get { return (EquipmentObjCategory) this.CurrencyManager.Current; }
         // Selects by index in the list; when the row is absent, IndexOf returns -1 and that value
         // is assigned to Position.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public EquipmentObjCategory this[int index]
      {
         get
         {
            return (EquipmentObjCategory) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(EquipmentObjCategory row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
