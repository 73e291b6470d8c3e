/*
 * Holds Dsrd rows in a table built from Dsrd.Schema, adding to Rows and casting each read by
 * index.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
namespace Weltador.Application.ManageExcelReport
{
   internal class DsrdTable : ElredorTypedDataTableBase
   {
      public DsrdTable() : base(Dsrd.Schema) {}
      public void Add(Dsrd row)
      {
         this.Rows.Add(row);
      }
      public Dsrd this[int index]
      {
         get {return (Dsrd) this.Rows[index];}
      }
   }
}
