/*
 * Typed table whose columns come from XlrBaClientArchiveDist.Schema. Add appends a record to Rows.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Typed table of XlrBaClientArchiveDist records.
   /// </summary>
   internal class XlrBaClientArchiveDistTable : ElredorTypedDataTableBase
   {
   
      public XlrBaClientArchiveDistTable() : base(XlrBaClientArchiveDist.Schema)
      {

      }

      public void Add( XlrBaClientArchiveDist row )
      {
         Rows.Add(row);
      }
      
      public XlrBaClientArchiveDist this[ int index ]
      {
         // The cast throws InvalidCastException if the row at index is not an
         // XlrBaClientArchiveDist.
         get { return (XlrBaClientArchiveDist)Rows[index]; }
      }
   }
}
