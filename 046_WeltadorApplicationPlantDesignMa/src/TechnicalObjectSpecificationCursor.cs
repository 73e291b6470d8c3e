/*
 * Gives typed access to TechnicalObjectSpecification rows from the base cursor's CurrencyManager.
 * Both the current row and rows by index are cast to that type.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class TechnicalObjectSpecificationCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public TechnicalObjectSpecification Current
      {
         get { return (TechnicalObjectSpecification) this.CurrencyManager.Current; }
         // Selecting a row sets the position to that row's index in the list, so a row that is not
         // an item of the list gives no valid position.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public TechnicalObjectSpecification this[int index]
      {
         get
         {
            return (TechnicalObjectSpecification) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(TechnicalObjectSpecification row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
