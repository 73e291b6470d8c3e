/*
 * Exposes Log rows from the base class's CurrencyManager by index or as the current row. Setting
 * Current moves the position to the given row.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class LogCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public Log Current
      {
         get { return (Log) this.CurrencyManager.Current; }
         // IndexOf gives -1 for a row not in the list, and Position gets that -1 unchanged.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public Log this[int index]
      {
         get
         {
            return (Log) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(Log row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
