/*
 * Typed table whose ItemNo and Value columns come from DsrdResultValue.Schema, built on first
 * access; Add and the indexer use DsrdResultValue rows.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   internal class DsrdResultValueTable : ElredorTypedDataTableBase
   {
      public DsrdResultValueTable()
      : base(DsrdResultValue.Schema)
      {
      }

      public void Add(DsrdResultValue row)
      {
         Rows.Add(row);
      }

      new public DsrdResultValue this[int index]
      {
         get { return ((DsrdResultValue)(Rows[index])); }
      }
   }
}
