/*
 * Wraps the base cursor's currency manager so that PlantObjectRelationType rows come back typed.
 * Current and the indexer cast entries from its list, and assigning Current moves the position to
 * the given row.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantObjectRelationTypeCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantObjectRelationType Current
      {
         get { return (PlantObjectRelationType) this.CurrencyManager.Current; }
         // IndexOf gives -1 when the row is not in the bound list, so assign only a listed row.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantObjectRelationType this[int index]
      {
         get
         {
            return (PlantObjectRelationType) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantObjectRelationType row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
