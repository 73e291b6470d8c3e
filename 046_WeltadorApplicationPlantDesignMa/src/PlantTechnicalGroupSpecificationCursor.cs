/*
 * Exposes PlantTechnicalGroupSpecification rows through the base cursor's CurrencyManager: Current
 * maps to the bound position and the indexer to the bound list.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantTechnicalGroupSpecificationCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantTechnicalGroupSpecification Current
      {
         get { return (PlantTechnicalGroupSpecification) this.CurrencyManager.Current; }
         // Finds the row by IndexOf in the bound list; a row absent from it gives -1 as the new
         // position.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantTechnicalGroupSpecification this[int index]
      {
         get
         {
            return (PlantTechnicalGroupSpecification) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantTechnicalGroupSpecification row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
