/*
 * Gives typed access to DocLog rows through the base cursor's CurrencyManager. Current reads the
 * row at the current position, or moves to a given row. The indexer reads by position.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.DocumentManagement
{
   public class DocLogCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public DocLog Current
      {
         get { return (DocLog) this.CurrencyManager.Current; }
         // The position comes from the row's index in the bound list, so the row assigned must
         // already be in that list.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public DocLog this[int index]
      {
         get
         {
            return (DocLog) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(DocLog row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
