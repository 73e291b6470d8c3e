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
   /// The Cursor class <b>ExcelReportArchiveInfoCursor</b> is generated for the Entity ExcelReportArchiveInfo.
   /// </para>
   /// </summary>
   internal class ExcelReportArchiveInfoCursor : ElredorDataTableCursorBase
   {
      /// <summary>
      /// <para>
      /// The current record of the cursor, returned as an object of the type ExcelReportArchiveInfo.
      /// </para>
      /// </summary>
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public ExcelReportArchiveInfo Current
      {
         get
         {
            // The cast fails if the bound list contains anything other than ExcelReportArchiveInfo
            // rows.
            return (ExcelReportArchiveInfo)CurrencyManager.Current;
         }

         set
         {
            // If the record is not in the bound list, IndexOf returns -1, and Position is set to
            // that value unchecked.
            CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
         }
      }

      public ExcelReportArchiveInfo this[int index]
      {
         get
         {
            // The index refers to the bound list view, which can differ from the order of rows in
            // the underlying table.
            return (ExcelReportArchiveInfo) CurrencyManager.List[index];
         }
      }

      /// <summary>
      /// <para>
      /// Method for adding a row to the cursor list.
      /// </para>
      /// </summary>
      private void Add(ExcelReportArchiveInfo excelReportArchiveInfo)
      {
         // Added through the CurrencyManager list, so every control bound to this cursor sees the
         // new row.
         CurrencyManager.List.Add(excelReportArchiveInfo);
      }
   }
}
