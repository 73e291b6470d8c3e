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
   /// The Cursor class <b>DsrdResultValueCursor</b> is generated for the view DsrdResultValue.
   /// </para>
   /// </summary>
   internal class DsrdResultValueCursor : ElredorDataTableCursorBase
   {
      /// <summary>
      /// <para>
      /// The current record of the cursor, returned as an object of the type DsrdResultValue.
      /// </para>
      /// </summary>
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public DsrdResultValue Current
      {
         get
         {
            // Casts the binding's current item. It throws if the list holds other record types.
            return (DsrdResultValue)CurrencyManager.Current;
         }

         set
         {
            // A record that is not in the list gives IndexOf -1, and that value is passed to
            // Position as it is.
            CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
         }
      }

      public DsrdResultValue this[int index]
      {
         get
         {
            // The index is resolved against the bound list view, not the underlying table.
            return (DsrdResultValue) CurrencyManager.List[index];
         }
      }

      /// <summary>
      /// <para>
      /// Method for adding a row to the cursor list.
      /// </para>
      /// </summary>
      private void Add(DsrdResultValue dsrdResultValue)
      {
         // Goes through the CurrencyManager list, so bound controls see the new row.
         CurrencyManager.List.Add(dsrdResultValue);
      }
   }
}
