/*
 * Typed table built on ExcelReportArchiveInfo.Schema, keyed by ReportId and ResultKey; Add stores
 * rows as given.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   internal class ExcelReportArchiveInfoTable : ElredorTypedDataTableBase
   {
      public ExcelReportArchiveInfoTable()
      : base(ExcelReportArchiveInfo.Schema)
      {
      }

      public void Add(ExcelReportArchiveInfo row)
      {
         Rows.Add(row);
      }

      /// <summary>
      /// Hides the base indexer; a row of another type fails the cast.
      /// </summary>
      new public ExcelReportArchiveInfo this[int index]
      {
         get { return ((ExcelReportArchiveInfo)(Rows[index])); }
      }
   }
}
