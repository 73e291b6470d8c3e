/*
 * Owns exactly one DsrdResultValueTable, which the constructor creates and adds to Tables, so the
 * property returns that registered instance.
 */
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   internal class DsrdResultValueDataSet : ElredorTypedDataSetBase
   {
      private DsrdResultValueTable table;
      public DsrdResultValueDataSet() : base()
      {
         table = new DsrdResultValueTable();
         this.Tables.Add(table);
      }

      /// <summary>
      /// Hidden from designer property grids.
      /// </summary>
      [Browsable(false)]
      public DsrdResultValueTable DsrdResultValueTable
      {
         get { return table; }
      }
   }
}
