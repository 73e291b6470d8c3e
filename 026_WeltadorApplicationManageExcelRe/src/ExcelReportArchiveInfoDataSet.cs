/*
 * Owns exactly one ExcelReportArchiveInfoTable, which the constructor creates and adds to Tables,
 * so the property returns that same registered instance.
 */
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   internal class ExcelReportArchiveInfoDataSet : ElredorTypedDataSetBase
   {
      private ExcelReportArchiveInfoTable table;
      public ExcelReportArchiveInfoDataSet() : base()
      {
         table = new ExcelReportArchiveInfoTable();
         this.Tables.Add(table);
      }

      /// <summary>
      /// Hidden from designer property grids.
      /// </summary>
      [Browsable(false)]
      public ExcelReportArchiveInfoTable ExcelReportArchiveInfoTable
      {
         get { return table; }
      }
   }
}
