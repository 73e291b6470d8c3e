/*
 * Gives typed access to the rows a CurrencyManager exposes, returning either the current SiteView
 * or one picked by list index.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class SiteViewCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public SiteView Current
      {
         get { return (SiteView) this.CurrencyManager.Current; }
         // Moves the position to the given row; IndexOf returns -1 when that row is not in the
         // list.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public SiteView this[int index]
      {
         get
         {
            return (SiteView) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(SiteView row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
