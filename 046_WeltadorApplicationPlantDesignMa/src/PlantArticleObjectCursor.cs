/*
 * Gives typed access to a data-table cursor over PlantArticleObject rows. It reads and moves the
 * current row through the inherited CurrencyManager, and fetches rows by index from its bound
 * list.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantArticleObjectCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantArticleObject Current
      {
         get { return (PlantArticleObject) this.CurrencyManager.Current; }
         // The position moves to the row's index in the bound list, so the row must already be in
         // that list.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantArticleObject this[int index]
      {
         get
         {
            return (PlantArticleObject) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantArticleObject row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
