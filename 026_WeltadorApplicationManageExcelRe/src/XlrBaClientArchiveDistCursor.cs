/*
 * Gives typed access to the rows in the cursor's CurrencyManager list as XlrBaClientArchiveDist
 * records. It offers a settable current row, reads by index and a private method that appends to
 * the list.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Feature;
using Weltador.Elredor.Data;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Cursor class for XlrBaClientArchiveDist.
   /// </summary>
   internal class XlrBaClientArchiveDistCursor : ElredorDataTableCursorBase
   {
      [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public XlrBaClientArchiveDist Current
      {
         get { return (XlrBaClientArchiveDist)CurrencyManager.Current; }
         // The setter finds the record's index in the bound list. A record that is not in that
         // list gives -1 from IndexOf.
         set { CurrencyManager.Position = CurrencyManager.List.IndexOf(value); }
      }

      public XlrBaClientArchiveDist this[ int index ]
      {
         get { return (XlrBaClientArchiveDist)CurrencyManager.List[index]; }
      }

      private void Add( XlrBaClientArchiveDist xlrBaClientArchiveDist )
      {
         CurrencyManager.List.Add( xlrBaClientArchiveDist );
      }

   }
}
