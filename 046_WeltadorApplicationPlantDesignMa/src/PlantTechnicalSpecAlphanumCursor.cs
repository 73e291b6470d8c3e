/*
 * Gives PlantTechnicalSpecAlphanum-typed access to the base cursor's CurrencyManager, with Current
 * tied to the bound position and the indexer to the bound list.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantTechnicalSpecAlphanumCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantTechnicalSpecAlphanum Current
      {
         get { return (PlantTechnicalSpecAlphanum) this.CurrencyManager.Current; }
         // Selection goes through IndexOf in the bound list; a row outside the list becomes
         // position -1.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantTechnicalSpecAlphanum this[int index]
      {
         get
         {
            return (PlantTechnicalSpecAlphanum) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantTechnicalSpecAlphanum row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
