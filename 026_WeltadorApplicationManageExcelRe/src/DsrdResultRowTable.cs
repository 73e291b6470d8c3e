/*
 * Holds DsrdResultRow rows under DsrdResultRow.Schema, with an Add that puts a row in Rows and an
 * indexer that casts it back.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
namespace Weltador.Application.ManageExcelReport
{
   internal class DsrdResultRowTable : ElredorTypedDataTableBase
   {
      public DsrdResultRowTable() : base(DsrdResultRow.Schema) {}
      public void Add(DsrdResultRow row)
      {
         this.Rows.Add(row);
      }
      public DsrdResultRow this[int index]
      {
         get {return (DsrdResultRow) this.Rows[index];}
      }
   }
}
