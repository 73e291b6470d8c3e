/*
 * Typed cursor over the currency manager's list of XlrBaesMonitor rows. Current and the indexer
 * cast items to XlrBaesMonitor, and setting Current moves the position to that row's index.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.ManageExcelReport
{
   internal class XlrBaesMonitorCursor : ElredorDataTableCursorBase
   {
      #region Public properties
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public XlrBaesMonitor Current
      {
         get
         {
            return (XlrBaesMonitor)CurrencyManager.Current;
         }

         set
         {
            // For a row missing from the list, IndexOf yields -1, and that -1 becomes the
            // requested position.
            CurrencyManager.Position = CurrencyManager.List.IndexOf( value );
         }
      }

      public XlrBaesMonitor this[int index]
      {
         get
         {
            return (XlrBaesMonitor)CurrencyManager.List[index];
         }
      }

      #endregion

      #region Constructors
      private void Add( XlrBaesMonitor xlrBaesMonitor )
      {
         // Adds to the very list the indexer and Current read, so the row lands at the list's last
         // index.
         CurrencyManager.List.Add( xlrBaesMonitor );
      }

      #endregion
   }
}
