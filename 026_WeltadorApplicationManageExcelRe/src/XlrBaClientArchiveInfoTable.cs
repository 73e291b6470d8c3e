/*
 * Typed table laid out by XlrBaClientArchiveInfo.Schema. Add appends a record to Rows, and the
 * indexer casts a row back to XlrBaClientArchiveInfo.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Typed table of XlrBaClientArchiveInfo records.
   /// </summary>
   internal class XlrBaClientArchiveInfoTable : ElredorTypedDataTableBase
   {
   
      public XlrBaClientArchiveInfoTable() : base(XlrBaClientArchiveInfo.Schema)
      {

      }

      public void Add( XlrBaClientArchiveInfo row )
      {
         Rows.Add(row);
      }
      
      public XlrBaClientArchiveInfo this[ int index ]
      {
         // Throws InvalidCastException when the row at index is not an XlrBaClientArchiveInfo.
         get { return (XlrBaClientArchiveInfo)Rows[index]; }
      }
   }
}
