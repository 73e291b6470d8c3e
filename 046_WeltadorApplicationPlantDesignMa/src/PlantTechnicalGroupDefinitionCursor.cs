/*
 * Typed view over the base cursor's CurrencyManager for PlantTechnicalGroupDefinition rows:
 * Current follows the bound position and the indexer reads rows by their place in the bound list.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantTechnicalGroupDefinitionCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantTechnicalGroupDefinition Current
      {
         get { return (PlantTechnicalGroupDefinition) this.CurrencyManager.Current; }
         // Moves the position to the row's index in the list; a row not found yields -1 there.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantTechnicalGroupDefinition this[int index]
      {
         get
         {
            return (PlantTechnicalGroupDefinition) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantTechnicalGroupDefinition row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
