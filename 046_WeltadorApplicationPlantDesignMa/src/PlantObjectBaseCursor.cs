/*
 * Gives typed access to PlantObjectBase rows held by the CurrencyManager of the cursor base.
 * Current reads or moves the selected row, and the indexer casts the list item at a position.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantObjectBaseCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantObjectBase Current
      {
         get { return (PlantObjectBase) this.CurrencyManager.Current; }
         // Moves the selection to the row's list index. A row missing from the list gives IndexOf
         // -1.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantObjectBase this[int index]
      {
         get
         {
            return (PlantObjectBase) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantObjectBase row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
