/*
 * Typed data set around an XlrBaClientArchiveTable. The constructor creates the table and adds it
 * to Tables, and the property returns that same instance.
 */
using System;
using System.Data.SqlClient;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Represents XlrBaClientArchiveTable in a Type safe DataSets.
   /// </summary>
   internal class XlrBaClientArchiveDataSet : ElredorTypedDataSetBase
   {
      #region Declarations

      private XlrBaClientArchiveTable table;

      #endregion

	   #region Constructors

      public XlrBaClientArchiveDataSet()
      {
		   // Creating the table reads XlrBaClientArchive.Schema, which builds that shared schema
		   // if no other code has built it yet.
		   table = new XlrBaClientArchiveTable();
         Tables.Add(table);
      }

      #endregion

      #region Properties

      /// <summary>
      /// Database table data.
		/// </summary>
      [System.ComponentModel.Browsable(false)]
      public XlrBaClientArchiveTable XlrBaClientArchiveTable
      {
         get { return table; }
      }
      #endregion
   }
}
