/*
 * Gives typed access to the NewRecBasicDataView rows in a currency manager's list: Current and the
 * indexer cast list entries to that type, and setting Current moves the position to the index
 * where the given row already sits in the list.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class NewRecBasicDataViewCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public NewRecBasicDataView Current
      {
         get { return (NewRecBasicDataView) this.CurrencyManager.Current; }
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public NewRecBasicDataView this[int index]
      {
         get
         {
            return (NewRecBasicDataView) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(NewRecBasicDataView row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
