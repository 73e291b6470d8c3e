/*
 * Wraps the base cursor's CurrencyManager so callers get PlantTechnicalClassTemplates rows instead
 * of plain objects: Current reads or moves the bound position, and the indexer reads rows by their
 * place in the bound list.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantTechnicalClassTemplatesCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantTechnicalClassTemplates Current
      {
         get { return (PlantTechnicalClassTemplates) this.CurrencyManager.Current; }
         // Selects by looking the row up in the bound list; a row not in it makes IndexOf give -1,
         // which goes to Position as is.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantTechnicalClassTemplates this[int index]
      {
         get
         {
            return (PlantTechnicalClassTemplates) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantTechnicalClassTemplates row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
