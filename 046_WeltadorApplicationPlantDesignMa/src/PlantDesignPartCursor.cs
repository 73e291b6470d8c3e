/*
 * Gives typed access to PlantDesignPart rows held by the CurrencyManager of the cursor base.
 * Current tracks the selected row and the indexer reads rows by position, casting each list item
 * to PlantDesignPart.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantDesignPartCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantDesignPart Current
      {
         get { return (PlantDesignPart) this.CurrencyManager.Current; }
         // Moves the selection by looking up the row's list index. The row must already be in the
         // bound list, because a missing row gives IndexOf -1.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantDesignPart this[int index]
      {
         get
         {
            return (PlantDesignPart) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantDesignPart row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
