/*
 * Gives typed reads and selection of EquipmentObjLevel rows through the CurrencyManager that the
 * base cursor supplies.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class EquipmentObjLevelCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public EquipmentObjLevel Current
      {
         get { return (EquipmentObjLevel) this.CurrencyManager.Current; }
         // Translates the row into its list index for Position; a row not in the list gives -1,
         // which is passed on unchanged.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public EquipmentObjLevel this[int index]
      {
         get
         {
            return (EquipmentObjLevel) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(EquipmentObjLevel row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
