/*
 * Typed cursor over the currency manager's list of XlrFactMapDim rows. Current and the indexer
 * cast items to XlrFactMapDim, and setting Current moves the position to the index of the given
 * row.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.ManageExcelReport
{
   internal class XlrFactMapDimCursor : ElredorDataTableCursorBase
   {
      #region Public properties
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public XlrFactMapDim Current
      {
         get
         {
            return (XlrFactMapDim)CurrencyManager.Current;
         }

         set
         {
            // IndexOf returns -1 for a row outside the list, and that value is passed on as the
            // position.
            CurrencyManager.Position = CurrencyManager.List.IndexOf( value );
         }
      }

      public XlrFactMapDim this[int index]
      {
         get
         {
            return (XlrFactMapDim)CurrencyManager.List[index];
         }
      }

      #endregion

      #region Constructors
      private void Add( XlrFactMapDim xlrFactMapDim )
      {
         // Appends to the list that the indexer and Current read from.
         CurrencyManager.List.Add( xlrFactMapDim );
      }

      #endregion
   }
}
