/*
 * Typed cursor for DocumentStructure rows: Current and the indexer read through the base cursor's
 * currency manager and cast each element, and setting Current moves its position.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.DocumentManagement
{
   public class DocumentStructureCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public DocumentStructure Current
      {
         get { return (DocumentStructure) this.CurrencyManager.Current; }
         // Found with IndexOf, so the row must be one already in the list.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public DocumentStructure this[int index]
      {
         get
         {
            return (DocumentStructure) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(DocumentStructure row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
