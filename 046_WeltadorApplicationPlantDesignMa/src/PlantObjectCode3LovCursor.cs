/*
 * Casts what the base cursor's currency manager holds to PlantObjectCode3Lov, giving typed Current
 * and indexed access. Assigning Current selects a row by its position in the list.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantObjectCode3LovCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantObjectCode3Lov Current
      {
         get { return (PlantObjectCode3Lov) this.CurrencyManager.Current; }
         // The row is looked up in the bound list; IndexOf yields -1 when the row is absent.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantObjectCode3Lov this[int index]
      {
         get
         {
            return (PlantObjectCode3Lov) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantObjectCode3Lov row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
