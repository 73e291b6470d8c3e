/*
 * Wraps the base cursor's CurrencyManager so that DefaultMediaItem rows are read and selected
 * without casts at the call site.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class DefaultMediaItemCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public DefaultMediaItem Current
      {
         get { return (DefaultMediaItem) this.CurrencyManager.Current; }
         // Selection works by list index: an unknown row gives -1 from IndexOf, and that value
         // goes straight to Position.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public DefaultMediaItem this[int index]
      {
         get
         {
            return (DefaultMediaItem) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(DefaultMediaItem row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
