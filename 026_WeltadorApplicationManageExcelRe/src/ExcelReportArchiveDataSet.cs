/*
 * Owns exactly one ExcelReportArchiveTable, which the constructor creates and adds to Tables, so
 * the property returns that registered instance.
 */
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   internal class ExcelReportArchiveDataSet : ElredorTypedDataSetBase
   {
      private ExcelReportArchiveTable table;
      public ExcelReportArchiveDataSet() : base()
      {
         table = new ExcelReportArchiveTable();
         this.Tables.Add(table);
      }

      /// <summary>
      /// Hidden from designer property grids.
      /// </summary>
      [Browsable(false)]
      public ExcelReportArchiveTable ExcelReportArchiveTable
      {
         get { return table; }
      }
   }
}
