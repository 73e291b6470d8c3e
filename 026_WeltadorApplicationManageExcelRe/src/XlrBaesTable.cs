/*
 * Typed table laid out by XlrBaes.Schema. Add appends to Rows, and the indexer returns a row as
 * XlrBaes.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Typed table of XlrBaes records.
   /// </summary>
   internal class XlrBaesTable : ElredorTypedDataTableBase
   {
   
      public XlrBaesTable() : base(XlrBaes.Schema)
      {

      }

      public void Add( XlrBaes row )
      {
         Rows.Add(row);
      }
      
      public XlrBaes this[ int index ]
      {
         // Throws InvalidCastException if the row is not an XlrBaes.
         get { return (XlrBaes)Rows[index]; }
      }
   }
}
