/*
 * Holds DsrdCsvValue rows under DsrdCsvValue.Schema, adds them to Rows and reads them back by
 * position with a cast.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
namespace Weltador.Application.ManageExcelReport
{
   internal class DsrdCsvValueTable : ElredorTypedDataTableBase
   {
      public DsrdCsvValueTable() : base(DsrdCsvValue.Schema) {}
      public void Add(DsrdCsvValue row)
      {
         this.Rows.Add(row);
      }
      public DsrdCsvValue this[int index]
      {
         get {return (DsrdCsvValue) this.Rows[index];}
      }
   }
}
