/*
 * Gives a typed view of ISOUnitBase rows through the base class's CurrencyManager. Current and the
 * indexer cast items from its list, and setting Current moves the position to the given row.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class ISOUnitBaseCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public ISOUnitBase Current
      {
         get { return (ISOUnitBase) this.CurrencyManager.Current; }
         // IndexOf returns -1 for a row that is not in the list, and Position receives that -1
         // unchanged.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public ISOUnitBase this[int index]
      {
         get
         {
            return (ISOUnitBase) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(ISOUnitBase row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
