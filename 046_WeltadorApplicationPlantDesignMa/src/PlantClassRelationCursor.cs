/*
 * Typed cursor for PlantClassRelation rows. Current and the indexer cast items from the base's
 * CurrencyManager list, and assigning Current sets the position to the index IndexOf returns.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantClassRelationCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantClassRelation Current
      {
         get { return (PlantClassRelation) this.CurrencyManager.Current; }
         // The row must already be in the bound list for this to select it.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantClassRelation this[int index]
      {
         get
         {
            return (PlantClassRelation) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantClassRelation row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
