/*
 * Keeps DsrdGpValue rows in a table built from DsrdGpValue.Schema, with a typed Add and an indexer
 * that casts each row.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
namespace Weltador.Application.ManageExcelReport
{
   internal class DsrdGpValueTable : ElredorTypedDataTableBase
   {
      public DsrdGpValueTable() : base(DsrdGpValue.Schema) {}
      public void Add(DsrdGpValue row)
      {
         this.Rows.Add(row);
      }
      public DsrdGpValue this[int index]
      {
         get {return (DsrdGpValue) this.Rows[index];}
      }
   }
}
