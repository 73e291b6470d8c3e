/*
 * Gives typed access to the rows in this cursor's CurrencyManager list as XlrBaClientArchive
 * records: the current row can be read or set, rows can be read by index, and a private method
 * appends a row.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Feature;
using Weltador.Elredor.Data;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Cursor class for XlrBaClientArchive.
   /// </summary>
   internal class XlrBaClientArchiveCursor : ElredorDataTableCursorBase
   {
      [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public XlrBaClientArchive Current
      {
         get { return (XlrBaClientArchive)CurrencyManager.Current; }
         // To move to a record, the setter looks up its index in the bound list. IndexOf returns
         // -1 for a record that is not in that list.
         set { CurrencyManager.Position = CurrencyManager.List.IndexOf(value); }
      }

      public XlrBaClientArchive this[ int index ]
      {
         get { return (XlrBaClientArchive)CurrencyManager.List[index]; }
      }

      private void Add( XlrBaClientArchive xlrBaClientArchive )
      {
         CurrencyManager.List.Add( xlrBaClientArchive );
      }

   }
}
