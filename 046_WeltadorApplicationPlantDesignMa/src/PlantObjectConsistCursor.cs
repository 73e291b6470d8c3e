/*
 * Gives typed access to PlantObjectConsist rows through the base cursor's currency manager:
 * Current and the indexer cast entries of its list, and assigning Current selects a row.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantObjectConsistCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantObjectConsist Current
      {
         get { return (PlantObjectConsist) this.CurrencyManager.Current; }
         // Selection is done by the row's index in the bound list, so the row must already be in
         // that list.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantObjectConsist this[int index]
      {
         get
         {
            return (PlantObjectConsist) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantObjectConsist row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
