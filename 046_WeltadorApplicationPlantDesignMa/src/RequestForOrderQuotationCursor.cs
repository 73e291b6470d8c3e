/*
 * Exposes the base cursor's CurrencyManager as a list of RequestForOrderQuotation rows, so callers
 * get and set the current row and read rows by index without casting.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class RequestForOrderQuotationCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public RequestForOrderQuotation Current
      {
         get { return (RequestForOrderQuotation) this.CurrencyManager.Current; }
         // IndexOf compares by equality, and a row not in the list gives -1, which is then
         // assigned to Position.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public RequestForOrderQuotation this[int index]
      {
         get
         {
            return (RequestForOrderQuotation) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(RequestForOrderQuotation row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
