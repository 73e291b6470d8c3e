/*
 * Holds exactly one XlrBaesMonitorTable. The constructor creates it and registers it in Tables,
 * and the property returns that same instance.
 */
using System.ComponentModel;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   internal class XlrBaesMonitorDataSet : ElredorTypedDataSetBase
   {
      private XlrBaesMonitorTable table;

      public XlrBaesMonitorDataSet()
      {
         table = new XlrBaesMonitorTable();
         // Registering the table in Tables makes it part of the data set rather than a
         // free-standing table.
         Tables.Add( table );
      }

      #region Public properties
      [Browsable(false)]
      public XlrBaesMonitorTable XlrBaesMonitorTable
      {
         get
         {
            return table;
         }
      }
      #endregion
   }
}
