/*
 * Typed cursor for DocumentObjectConnection rows: Current and the indexer read through the base
 * cursor's currency manager and cast each element, while setting Current moves the manager's
 * position.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.DocumentManagement
{
   public class DocumentObjectConnectionCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public DocumentObjectConnection Current
      {
         get { return (DocumentObjectConnection) this.CurrencyManager.Current; }
         // IndexOf finds the row, so the value must be an element of the bound list.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public DocumentObjectConnection this[int index]
      {
         get
         {
            return (DocumentObjectConnection) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(DocumentObjectConnection row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
