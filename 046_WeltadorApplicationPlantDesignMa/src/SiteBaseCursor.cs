/*
 * Gives typed access to the rows a CurrencyManager exposes, returning either the current SiteBase
 * or one picked by list index.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class SiteBaseCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public SiteBase Current
      {
         get { return (SiteBase) this.CurrencyManager.Current; }
         // Moves the position to the given row; IndexOf returns -1 when that row is not in the
         // list.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public SiteBase this[int index]
      {
         get
         {
            return (SiteBase) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(SiteBase row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
