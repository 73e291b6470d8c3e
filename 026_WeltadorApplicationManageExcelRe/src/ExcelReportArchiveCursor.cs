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
   /// The Cursor class <b>ExcelReportArchiveCursor</b> is generated for the Entity ExcelReportArchive.
   /// </para>
   /// </summary>
   internal class ExcelReportArchiveCursor : ElredorDataTableCursorBase
   {
      /// <summary>
      /// <para>
      /// The current record of the cursor, returned as an object of the type ExcelReportArchive.
      /// </para>
      /// </summary>
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public ExcelReportArchive Current
      {
         get
         {
            // Casts the current binding item. It throws if the list holds records of another type.
            return (ExcelReportArchive)CurrencyManager.Current;
         }

         set
         {
            // An archive record that is not in the list gives -1 from IndexOf, and that value goes
            // straight to Position.
            CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
         }
      }

      public ExcelReportArchive this[int index]
      {
         get
         {
            // Indexes the bound list view, which can differ from the table's row order.
            return (ExcelReportArchive) CurrencyManager.List[index];
         }
      }

      /// <summary>
      /// <para>
      /// Method for adding a row to the cursor list.
      /// </para>
      /// </summary>
      private void Add(ExcelReportArchive excelReportArchive)
      {
         // Adding through the currency list updates every control bound to this cursor.
         CurrencyManager.List.Add(excelReportArchive);
      }
   }
}
