/*
 * Reads KeyValues rows from the base class's CurrencyManager by index or as the current row.
 * Assigning Current finds the row's index and sets the position to it.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class KeyValuesCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public KeyValues Current
      {
         get { return (KeyValues) this.CurrencyManager.Current; }
         // A row absent from the list gives IndexOf -1, and that value reaches Position as is.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public KeyValues this[int index]
      {
         get
         {
            return (KeyValues) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(KeyValues row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
