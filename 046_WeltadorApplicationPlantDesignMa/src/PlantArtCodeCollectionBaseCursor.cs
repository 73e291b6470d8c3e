/*
 * Turns the currency manager's untyped list into PlantArtCodeCollectionBase rows. The getters cast
 * entries, so a different entry type throws InvalidCastException, and assigning Current
 * repositions to that row's index in the list.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantArtCodeCollectionBaseCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantArtCodeCollectionBase Current
      {
         get { return (PlantArtCodeCollectionBase) this.CurrencyManager.Current; }
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantArtCodeCollectionBase this[int index]
      {
         get
         {
            return (PlantArtCodeCollectionBase) this.CurrencyManager.List[index];
         }
      }
      
      /// <summary>
      /// Adds the row to the list the currency manager reads.
      /// </summary>
      private void Add(PlantArtCodeCollectionBase row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
