/*
 * Typed table laid out by XlrBaClientArchive.Schema. Add appends a record to Rows, and the indexer
 * returns a row as XlrBaClientArchive.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Typed table of XlrBaClientArchive records.
   /// </summary>
   internal class XlrBaClientArchiveTable : ElredorTypedDataTableBase
   {
   
      public XlrBaClientArchiveTable() : base(XlrBaClientArchive.Schema)
      {

      }

      public void Add( XlrBaClientArchive row )
      {
         Rows.Add(row);
      }
      
      public XlrBaClientArchive this[ int index ]
      {
         // The cast throws InvalidCastException if the row is not an XlrBaClientArchive.
         get { return (XlrBaClientArchive)Rows[index]; }
      }
   }
}
