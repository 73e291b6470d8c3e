/*
 * Typed cursor over the currency manager's list of XlrFactMap rows. The indexer and Current cast
 * items to XlrFactMap, and assigning Current looks up the row's index to move the position.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.ManageExcelReport
{
   internal class XlrFactMapCursor : ElredorDataTableCursorBase
   {
      #region Public properties
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public XlrFactMap Current
      {
         get
         {
            return (XlrFactMap)CurrencyManager.Current;
         }

         set
         {
            // A row that is not in the list gives IndexOf -1, which is assigned as the position
            // without a check.
            CurrencyManager.Position = CurrencyManager.List.IndexOf( value );
         }
      }

      public XlrFactMap this[int index]
      {
         get
         {
            return (XlrFactMap)CurrencyManager.List[index];
         }
      }

      #endregion

      #region Constructors
      private void Add( XlrFactMap xlrFactMap )
      {
         // The row goes into the list Current and the indexer read, at its last index.
         CurrencyManager.List.Add( xlrFactMap );
      }

      #endregion
   }
}
