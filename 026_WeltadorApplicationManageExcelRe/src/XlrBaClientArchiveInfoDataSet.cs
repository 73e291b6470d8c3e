/*
 * Typed data set around an XlrBaClientArchiveInfoTable. The constructor creates the table and adds
 * it to Tables, and the property returns that same instance.
 */
using System;
using System.Data.SqlClient;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Represents XlrBaClientArchiveInfoTable in a Type safe DataSets.
   /// </summary>
   internal class XlrBaClientArchiveInfoDataSet : ElredorTypedDataSetBase
   {
      #region Declarations

      private XlrBaClientArchiveInfoTable table;

      #endregion

	   #region Constructors

      public XlrBaClientArchiveInfoDataSet()
      {
		   // Creating the table reads XlrBaClientArchiveInfo.Schema, which builds the shared
		   // schema if it has not been built yet.
		   table = new XlrBaClientArchiveInfoTable();
         Tables.Add(table);
      }

      #endregion

      #region Properties

      /// <summary>
      /// Database table data.
		/// </summary>
      [System.ComponentModel.Browsable(false)]
      public XlrBaClientArchiveInfoTable XlrBaClientArchiveInfoTable
      {
         get { return table; }
      }
      #endregion
   }
}
