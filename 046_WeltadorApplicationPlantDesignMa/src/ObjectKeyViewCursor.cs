/*
 * Wraps the currency manager's list as ObjectKeyView rows: reads cast the entries, and assigning
 * Current moves the position to the row's index in the list.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class ObjectKeyViewCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public ObjectKeyView Current
      {
         get { return (ObjectKeyView) this.CurrencyManager.Current; }
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public ObjectKeyView this[int index]
      {
         get
         {
            return (ObjectKeyView) this.CurrencyManager.List[index];
         }
      }
      
      /// <summary>
      /// Appends straight to the list the currency manager reads.
      /// </summary>
      private void Add(ObjectKeyView row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
