using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Feature;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// <para>
   /// Cursor class intended as a substitution of the ElredorCursor class to ensure type safety on the client side.
   /// </para>
   /// <para>
   /// The Cursor class <b>DsrdResultSetCursor</b> is generated for the view DsrdResultSet.
   /// </para>
   /// </summary>
   internal class DsrdResultSetCursor : ElredorDataTableCursorBase
   {
      /// <summary>
      /// <para>
      /// The current record of the cursor, returned as an object of the type DsrdResultSet.
      /// </para>
      /// </summary>
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public DsrdResultSet Current
      {
         get
         {
            // The cast throws if the bound list holds anything other than DsrdResultSet rows.
            return (DsrdResultSet)CurrencyManager.Current;
         }

         set
         {
            // IndexOf returns -1 for a record that is not in the list. The position is then handed
            // to the CurrencyManager without any check.
            CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
         }
      }

      public DsrdResultSet this[int index]
      {
         get
         {
            // Reads from the bound list, so the index follows the cursor's current sort or filter
            // view rather than the table rows.
            return (DsrdResultSet) CurrencyManager.List[index];
         }
      }

      /// <summary>
      /// <para>
      /// Method for adding a row to the cursor list.
      /// </para>
      /// </summary>
      private void Add(DsrdResultSet dsrdResultSet)
      {
         // Adds through the bound list, so the row becomes visible to every control bound to the
         // same CurrencyManager.
         CurrencyManager.List.Add(dsrdResultSet);
      }
   }
}
