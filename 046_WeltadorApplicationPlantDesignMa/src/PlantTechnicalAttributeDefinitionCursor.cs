/*
 * Adapts a data table cursor to PlantTechnicalAttributeDefinition records. Current reads and sets
 * the currency manager's position, and the indexer reads list entries with a cast.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantTechnicalAttributeDefinitionCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantTechnicalAttributeDefinition Current
      {
         get { return (PlantTechnicalAttributeDefinition) this.CurrencyManager.Current; }
         // Position becomes the row's index in the list, or -1 when the row is not found there.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantTechnicalAttributeDefinition this[int index]
      {
         get
         {
            return (PlantTechnicalAttributeDefinition) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantTechnicalAttributeDefinition row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
