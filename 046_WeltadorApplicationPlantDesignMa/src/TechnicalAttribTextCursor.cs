/*
 * Gives typed access to TechnicalAttribText rows held by the base cursor's CurrencyManager. It
 * exposes the current row and rows by index, each cast to TechnicalAttribText.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class TechnicalAttribTextCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public TechnicalAttribText Current
      {
         get { return (TechnicalAttribText) this.CurrencyManager.Current; }
         // Selecting a row sets the position to its index in the list, so a row that is not an
         // item of that list gives no valid position.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public TechnicalAttribText this[int index]
      {
         get
         {
            return (TechnicalAttribText) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(TechnicalAttribText row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
