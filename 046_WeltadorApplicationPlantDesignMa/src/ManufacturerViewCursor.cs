/*
 * Reads ManufacturerView rows by index or as the current row through the base class's
 * CurrencyManager. Assigning Current repositions the cursor on the row given.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class ManufacturerViewCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public ManufacturerView Current
      {
         get { return (ManufacturerView) this.CurrencyManager.Current; }
         // IndexOf returns -1 for a row not in the list, and Position receives that value
         // unchanged.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public ManufacturerView this[int index]
      {
         get
         {
            return (ManufacturerView) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(ManufacturerView row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
