/*
 * Presents a currency manager's list as PartCatalogBase rows; Current and the indexer cast each
 * entry, so a list holding another type throws on read.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PartCatalogBaseCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PartCatalogBase Current
      {
         get { return (PartCatalogBase) this.CurrencyManager.Current; }
         // Repositions to the index of the given row in the list.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PartCatalogBase this[int index]
      {
         get
         {
            return (PartCatalogBase) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PartCatalogBase row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
