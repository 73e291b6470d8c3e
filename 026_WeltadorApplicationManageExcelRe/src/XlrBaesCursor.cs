/*
 * Typed cursor over the list held by an inherited currency manager. Current and the indexer cast
 * list items to XlrBaes. Setting Current moves the manager's position to that row's index in the
 * same list.
 */
using Weltador.Elredor.Feature;
using System.ComponentModel;

namespace Weltador.Application.ManageExcelReport
{
   internal class XlrBaesCursor : ElredorDataTableCursorBase
   {
      #region Public properties
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public XlrBaes Current
      {
         get
         {
            return (XlrBaes)CurrencyManager.Current;
         }

         set
         {
            // IList.IndexOf returns -1 for a row that is not in the list, and that -1 is passed on
            // unchanged as the new position.
            CurrencyManager.Position = CurrencyManager.List.IndexOf( value );
         }
      }

      public XlrBaes this[int index]
      {
         get
         {
            return (XlrBaes)CurrencyManager.List[index];
         }
      }

      #endregion

      #region Constructors
      /// <summary>
      /// Appends to the same list that Current and the indexer read from, so the new row is
      /// reachable at index Count - 1 of that list.
      /// </summary>
      private void Add( XlrBaes xlrBaes )
      {
         CurrencyManager.List.Add( xlrBaes );
      }

      #endregion
   }
}
