/*
 * Typed data set around an XlrBaesTable. The constructor creates the table and adds it to Tables,
 * and the property returns that same instance.
 */
using System;
using System.Data.SqlClient;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Represents XlrBaesTable in a Type safe DataSets.
   /// </summary>
   internal class XlrBaesDataSet : ElredorTypedDataSetBase
   {
      #region Declarations

      private XlrBaesTable table;

      #endregion

	   #region Constructors

      public XlrBaesDataSet()
      {
		   // Creating the table reads XlrBaes.Schema, which builds the shared schema if it has not
		   // been built yet.
		   table = new XlrBaesTable();
         Tables.Add(table);
      }

      #endregion

      #region Properties

      /// <summary>
      /// Database table data.
		/// </summary>
      [System.ComponentModel.Browsable(false)]
      public XlrBaesTable XlrBaesTable
      {
         get { return table; }
      }
      #endregion
   }
}
