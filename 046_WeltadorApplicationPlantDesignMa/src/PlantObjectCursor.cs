/*
 * Lets callers read and select bound PlantObject rows as typed objects by casting what the base
 * cursor's currency manager returns.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantObjectCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantObject Current
      {
         get { return (PlantObject) this.CurrencyManager.Current; }
         // Sets the position to the row's list index, which is -1 for a row not held in the list.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantObject this[int index]
      {
         get
         {
            return (PlantObject) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantObject row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
