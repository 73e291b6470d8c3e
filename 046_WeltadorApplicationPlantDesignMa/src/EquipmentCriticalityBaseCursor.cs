using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Exposes EquipmentCriticalityBase rows through the base cursor's CurrencyManager, with Current
   /// bound to its position and an indexer over its list.
   /// </summary>
   public class EquipmentCriticalityBaseCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public EquipmentCriticalityBase Current
      {
         get { return (EquipmentCriticalityBase) this.CurrencyManager.Current; }
         // Sets the position from the row's list index; a row missing from the list yields -1,
         // which is assigned to Position as it is.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public EquipmentCriticalityBase this[int index]
      {
         get
         {
            return (EquipmentCriticalityBase) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(EquipmentCriticalityBase row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
