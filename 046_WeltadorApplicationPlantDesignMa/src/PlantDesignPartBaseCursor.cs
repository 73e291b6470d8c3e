/*
 * Typed cursor for PlantDesignPartBase rows bound through the base's CurrencyManager. Current and
 * the indexer cast list items to that type, and setting Current moves the position to the row's
 * list index.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantDesignPartBaseCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantDesignPartBase Current
      {
         get { return (PlantDesignPartBase) this.CurrencyManager.Current; }
         // The row must already be in the bound list.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantDesignPartBase this[int index]
      {
         get
         {
            return (PlantDesignPartBase) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantDesignPartBase row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
