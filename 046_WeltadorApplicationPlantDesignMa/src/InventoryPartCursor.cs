/*
 * Gives typed access to InventoryPart rows through the base class's CurrencyManager. Reads cast
 * items from its list, and assigning Current looks up the row's index and moves the position
 * there.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class InventoryPartCursor : ElredorDataTableCursorBase
   {
      /// <summary>
      /// These attributes keep Current out of the property grid and out of designer-written code.
      /// </summary>
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public InventoryPart Current
      {
         get { return (InventoryPart) this.CurrencyManager.Current; }
         // A row missing from the list yields IndexOf -1, which is passed straight to Position.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public InventoryPart this[int index]
      {
         get
         {
            return (InventoryPart) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(InventoryPart row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
