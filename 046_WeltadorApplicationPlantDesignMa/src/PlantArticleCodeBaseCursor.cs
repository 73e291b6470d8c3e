/*
 * Typed cursor for PlantArticleCodeBase rows behind a currency manager. Current and the indexer
 * cast list entries, and setting Current moves the position to the row's index in the list.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantArticleCodeBaseCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantArticleCodeBase Current
      {
         get { return (PlantArticleCodeBase) this.CurrencyManager.Current; }
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      /// <summary>
      /// Indexes the list directly, independent of the current position.
      /// </summary>
      public PlantArticleCodeBase this[int index]
      {
         get
         {
            return (PlantArticleCodeBase) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantArticleCodeBase row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
