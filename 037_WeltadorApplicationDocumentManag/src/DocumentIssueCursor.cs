/*
 * Typed cursor for DocumentIssue rows: Current and the indexer read through the base cursor's
 * currency manager and cast each element, and setting Current moves its position.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.DocumentManagement
{
   public class DocumentIssueCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public DocumentIssue Current
      {
         get { return (DocumentIssue) this.CurrencyManager.Current; }
         // The position comes from IndexOf, so the row must be one held by the list.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public DocumentIssue this[int index]
      {
         get
         {
            return (DocumentIssue) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(DocumentIssue row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
