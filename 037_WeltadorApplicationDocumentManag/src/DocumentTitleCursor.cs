/*
 * Gives typed access to DocumentTitle rows through the base cursor's CurrencyManager. Current and
 * the indexer cast list items to DocumentTitle, and setting Current moves the position to that
 * row's index in the bound list.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.DocumentManagement
{
   public class DocumentTitleCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public DocumentTitle Current
      {
         get { return (DocumentTitle) this.CurrencyManager.Current; }
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public DocumentTitle this[int index]
      {
         get
         {
            return (DocumentTitle) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(DocumentTitle row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
