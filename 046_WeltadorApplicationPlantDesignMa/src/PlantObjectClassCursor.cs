/*
 * Wraps the base cursor's currency manager so that bound PlantObjectClass rows are read and
 * selected as typed objects rather than as plain list entries.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantObjectClassCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantObjectClass Current
      {
         get { return (PlantObjectClass) this.CurrencyManager.Current; }
         // IndexOf returns -1 for a row that is not in the bound list, so assign only a row that
         // list already holds.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantObjectClass this[int index]
      {
         get
         {
            return (PlantObjectClass) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantObjectClass row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
