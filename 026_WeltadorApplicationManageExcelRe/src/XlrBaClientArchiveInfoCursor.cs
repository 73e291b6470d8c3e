/*
 * Gives typed access to the rows in the cursor's CurrencyManager list as XlrBaClientArchiveInfo
 * records. It offers a current row that can be read or moved, reads by index and a private method
 * that appends.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Feature;
using Weltador.Elredor.Data;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Cursor class for XlrBaClientArchiveInfo.
   /// </summary>
   internal class XlrBaClientArchiveInfoCursor : ElredorDataTableCursorBase
   {
      [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public XlrBaClientArchiveInfo Current
      {
         get { return (XlrBaClientArchiveInfo)CurrencyManager.Current; }
         // The new position is the record's index in the bound list. IndexOf gives -1 when the
         // record is not in that list.
         set { CurrencyManager.Position = CurrencyManager.List.IndexOf(value); }
      }

      public XlrBaClientArchiveInfo this[ int index ]
      {
         get { return (XlrBaClientArchiveInfo)CurrencyManager.List[index]; }
      }

      private void Add( XlrBaClientArchiveInfo xlrBaClientArchiveInfo )
      {
         CurrencyManager.List.Add( xlrBaClientArchiveInfo );
      }

   }
}
