/*
 * Stores DsrdParameterValue rows in a table whose columns come from DsrdParameterValue.Schema,
 * adding to Rows and casting on read by index.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
namespace Weltador.Application.ManageExcelReport
{
   internal class DsrdParameterValueTable : ElredorTypedDataTableBase
   {
      public DsrdParameterValueTable() : base(DsrdParameterValue.Schema) {}
      public void Add(DsrdParameterValue row)
      {
         this.Rows.Add(row);
      }
      public DsrdParameterValue this[int index]
      {
         get {return (DsrdParameterValue) this.Rows[index];}
      }
   }
}
