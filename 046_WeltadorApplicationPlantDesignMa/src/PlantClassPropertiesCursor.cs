/*
 * Typed cursor over PlantClassProperties rows bound through the cursor base's CurrencyManager.
 * Current and the indexer cast list items to PlantClassProperties, and setting Current moves the
 * position to that row's index.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantClassPropertiesCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantClassProperties Current
      {
         get { return (PlantClassProperties) this.CurrencyManager.Current; }
         // Only rows already in the bound list can be selected this way.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantClassProperties this[int index]
      {
         get
         {
            return (PlantClassProperties) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantClassProperties row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
