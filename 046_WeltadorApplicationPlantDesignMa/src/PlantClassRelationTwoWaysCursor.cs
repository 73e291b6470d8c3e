/*
 * Typed cursor for PlantClassRelationTwoWays rows bound through the base's CurrencyManager. It
 * casts the current and indexed items to that type and selects a row by moving the position to its
 * list index.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantClassRelationTwoWaysCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantClassRelationTwoWays Current
      {
         get { return (PlantClassRelationTwoWays) this.CurrencyManager.Current; }
         // Only a row already in the bound list can be selected.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantClassRelationTwoWays this[int index]
      {
         get
         {
            return (PlantClassRelationTwoWays) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantClassRelationTwoWays row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
