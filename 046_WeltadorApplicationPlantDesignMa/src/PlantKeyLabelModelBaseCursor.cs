/*
 * Gives typed access to PlantKeyLabelModelBase rows held by the CurrencyManager of the cursor
 * base. Current reads or moves the selected row, and the indexer casts the list item at a given
 * position.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class PlantKeyLabelModelBaseCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public PlantKeyLabelModelBase Current
      {
         get { return (PlantKeyLabelModelBase) this.CurrencyManager.Current; }
         // Selecting a row sets Position to its list index. A row missing from the list gives
         // IndexOf -1.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public PlantKeyLabelModelBase this[int index]
      {
         get
         {
            return (PlantKeyLabelModelBase) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(PlantKeyLabelModelBase row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
