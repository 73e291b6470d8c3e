/*
 * Typed wrapper over the base cursor's CurrencyManager for PlantTechnicalSpecNumeric: Current
 * follows the bound position and the indexer reads the bound list by position.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantTechnicalSpecNumericCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantTechnicalSpecNumeric Current
      {
         get { return (PlantTechnicalSpecNumeric) this.CurrencyManager.Current; }
         // Looks the row up with IndexOf; a row not in the list gives position -1.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantTechnicalSpecNumeric this[int index]
      {
         get
         {
            return (PlantTechnicalSpecNumeric) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantTechnicalSpecNumeric row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
