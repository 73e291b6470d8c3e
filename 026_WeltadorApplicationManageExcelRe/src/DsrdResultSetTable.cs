/*
 * Typed table whose columns come from DsrdResultSet.Schema, built on first access; Add and the
 * indexer take and return rows as DsrdResultSet.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   internal class DsrdResultSetTable : ElredorTypedDataTableBase
   {
      public DsrdResultSetTable()
      : base(DsrdResultSet.Schema)
      {
      }

      public void Add(DsrdResultSet row)
      {
         Rows.Add(row);
      }

      new public DsrdResultSet this[int index]
      {
         get { return ((DsrdResultSet)(Rows[index])); }
      }
   }
}
