/*
 * Typed table built on ExcelReportArchive.Schema, keyed by ReportId and ResultKey; Add stores rows
 * and the indexer casts each back to ExcelReportArchive.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   internal class ExcelReportArchiveTable : ElredorTypedDataTableBase
   {
      public ExcelReportArchiveTable()
      : base(ExcelReportArchive.Schema)
      {
      }

      public void Add(ExcelReportArchive row)
      {
         Rows.Add(row);
      }

      new public ExcelReportArchive this[int index]
      {
         get { return ((ExcelReportArchive)(Rows[index])); }
      }
   }
}
