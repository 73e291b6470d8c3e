/*
 * Gives typed access to the rows a CurrencyManager exposes, returning either the current
 * SupplierInfo or one picked by list index.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class SupplierInfoCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public SupplierInfo Current
      {
         get { return (SupplierInfo) this.CurrencyManager.Current; }
         // Moves the position to the given row; IndexOf returns -1 when that row is not in the
         // list.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public SupplierInfo this[int index]
      {
         get
         {
            return (SupplierInfo) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(SupplierInfo row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
