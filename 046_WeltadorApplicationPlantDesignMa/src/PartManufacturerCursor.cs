/*
 * Typed cursor over the PartManufacturer rows in a currency manager's list, casting entries on
 * read and setting the position from a row's index on write.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PartManufacturerCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PartManufacturer Current
      {
         get { return (PartManufacturer) this.CurrencyManager.Current; }
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      /// <summary>
      /// The index goes straight to the list, so it follows list order rather than the current
      /// position.
      /// </summary>
      public PartManufacturer this[int index]
      {
         get
         {
            return (PartManufacturer) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PartManufacturer row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
