/*
 * Wraps the base cursor's CurrencyManager so EquipmentObjType rows come back typed, both as
 * Current and by list index.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class EquipmentObjTypeCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public EquipmentObjType Current
      {
         get { return (EquipmentObjType) this.CurrencyManager.Current; }
         // Looks the row up in the list to set the position; a row not found gives -1, which goes
         // to Position unchanged.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public EquipmentObjType this[int index]
      {
         get
         {
            return (EquipmentObjType) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(EquipmentObjType row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
