/*
 * Gives typed access to AccountingCodePartValue rows through the base cursor's CurrencyManager:
 * Current follows its position, and the indexer reads its list by position.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class AccountingCodePartValueCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public AccountingCodePartValue Current
      {
         get { return (AccountingCodePartValue) this.CurrencyManager.Current; }
         // Moves the position to the row's index in the list; a row that is not in the list makes
         // IndexOf return -1, which is passed on unchanged.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public AccountingCodePartValue this[int index]
      {
         get
         {
            return (AccountingCodePartValue) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(AccountingCodePartValue row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
