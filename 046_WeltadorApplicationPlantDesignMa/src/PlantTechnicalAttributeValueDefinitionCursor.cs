/*
 * Lets callers treat the cursor's bound list as PlantTechnicalAttributeValueDefinition rows. They
 * can read or change the current row through the currency manager, or fetch a row by index.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantTechnicalAttributeValueDefinitionCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantTechnicalAttributeValueDefinition Current
      {
         get { return (PlantTechnicalAttributeValueDefinition) this.CurrencyManager.Current; }
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantTechnicalAttributeValueDefinition this[int index]
      {
         get
         {
            return (PlantTechnicalAttributeValueDefinition) this.CurrencyManager.List[index];
         }
      }
      
      /// <summary>
      /// Goes through CurrencyManager.List, so the row joins the same list that Current and the
      /// indexer read.
      /// </summary>
      private void Add(PlantTechnicalAttributeValueDefinition row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
