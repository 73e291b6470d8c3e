/*
 * Typed wrapper over the base cursor's CurrencyManager for PlantUnitOfMeasure: Current follows the
 * bound position and the indexer reads the bound list.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantUnitOfMeasureCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantUnitOfMeasure Current
      {
         get { return (PlantUnitOfMeasure) this.CurrencyManager.Current; }
         // Finds the row with IndexOf; a row not in the list gives position -1.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantUnitOfMeasure this[int index]
      {
         get
         {
            return (PlantUnitOfMeasure) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantUnitOfMeasure row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
