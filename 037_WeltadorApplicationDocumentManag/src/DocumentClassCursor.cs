/*
 * Typed cursor for DocumentClass rows: Current and the indexer read through the base cursor's
 * currency manager and cast each element, while setting Current moves its position.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.DocumentManagement
{
   public class DocumentClassCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public DocumentClass Current
      {
         get { return (DocumentClass) this.CurrencyManager.Current; }
         // The row is found with IndexOf, so pass one held by the list.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public DocumentClass this[int index]
      {
         get
         {
            return (DocumentClass) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(DocumentClass row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
