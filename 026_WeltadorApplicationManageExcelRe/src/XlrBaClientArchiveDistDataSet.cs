/*
 * Typed data set built around an XlrBaClientArchiveDistTable. The table is created and added to
 * Tables in the constructor, and the property returns that same instance.
 */
using System;
using System.Data.SqlClient;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Represents XlrBaClientArchiveDistTable in a Type safe DataSets.
   /// </summary>
   internal class XlrBaClientArchiveDistDataSet : ElredorTypedDataSetBase
   {
      #region Declarations

      private XlrBaClientArchiveDistTable table;

      #endregion

	   #region Constructors

      public XlrBaClientArchiveDistDataSet()
      {
		   // Creating the table reads XlrBaClientArchiveDist.Schema, which builds the shared
		   // schema if no other code has done so yet.
		   table = new XlrBaClientArchiveDistTable();
         Tables.Add(table);
      }

      #endregion

      #region Properties

      /// <summary>
      /// Database table data.
		/// </summary>
      [System.ComponentModel.Browsable(false)]
      public XlrBaClientArchiveDistTable XlrBaClientArchiveDistTable
      {
         get { return table; }
      }
      #endregion
   }
}
