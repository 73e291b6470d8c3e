/*
 * Keeps DsrdResultItem rows in a table whose columns come from DsrdResultItem.Schema, with a typed
 * Add and a casting indexer.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
namespace Weltador.Application.ManageExcelReport
{
   internal class DsrdResultItemTable : ElredorTypedDataTableBase
   {
      public DsrdResultItemTable() : base(DsrdResultItem.Schema) {}
      public void Add(DsrdResultItem row)
      {
         this.Rows.Add(row);
      }
      public DsrdResultItem this[int index]
      {
         get {return (DsrdResultItem) this.Rows[index];}
      }
   }
}
