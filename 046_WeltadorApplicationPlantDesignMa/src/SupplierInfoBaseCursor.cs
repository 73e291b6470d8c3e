/*
 * Gives typed access to the rows a CurrencyManager exposes, returning either the current
 * SupplierInfoBase or one picked by its list index.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class SupplierInfoBaseCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public SupplierInfoBase Current
      {
         get { return (SupplierInfoBase) this.CurrencyManager.Current; }
         // Moves the position to the given row; IndexOf returns -1 when that row is not in the
         // list.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public SupplierInfoBase this[int index]
      {
         get
         {
            return (SupplierInfoBase) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(SupplierInfoBase row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
