/*
 * Exposes a bound list of PlantDesignPartBillOfMaterial rows through the CurrencyManager of the
 * cursor base. Current reads or moves the selected row, and the indexer reads any row by its list
 * position, casting each item to PlantDesignPartBillOfMaterial.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantDesignPartBillOfMaterialCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantDesignPartBillOfMaterial Current
      {
         get { return (PlantDesignPartBillOfMaterial) this.CurrencyManager.Current; }
         // Selecting a row sets Position to the row's index in the bound list. A row that is not
         // in the list gives IndexOf -1, and Position then receives -1.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantDesignPartBillOfMaterial this[int index]
      {
         get
         {
            return (PlantDesignPartBillOfMaterial) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantDesignPartBillOfMaterial row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
