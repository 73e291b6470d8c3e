/*
 * Owns exactly one DsrdResultSetTable, which the constructor creates and adds to Tables, so the
 * property returns that registered instance.
 */
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   internal class DsrdResultSetDataSet : ElredorTypedDataSetBase
   {
      private DsrdResultSetTable table;
      public DsrdResultSetDataSet() : base()
      {
         table = new DsrdResultSetTable();
         this.Tables.Add(table);
      }

      /// <summary>
      /// Hidden from designer property grids.
      /// </summary>
      [Browsable(false)]
      public DsrdResultSetTable DsrdResultSetTable
      {
         get { return table; }
      }
   }
}
