/*
 * Gives typed access to PlantIdentitySeperator rows held by the CurrencyManager of the cursor
 * base. Current reads or moves the selected row, and the indexer casts the list item at a given
 * position.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantIdentitySeperatorCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantIdentitySeperator Current
      {
         get { return (PlantIdentitySeperator) this.CurrencyManager.Current; }
         // Moves the selection to the row's list index. A row missing from the list gives IndexOf
         // -1, and Position then receives -1.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantIdentitySeperator this[int index]
      {
         get
         {
            return (PlantIdentitySeperator) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantIdentitySeperator row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
