/*
 * Holds a single XlrFactMapDimTable. The constructor creates it and adds it to Tables, and the
 * property returns that same instance each time.
 */
using System.ComponentModel;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   internal class XlrFactMapDimDataSet : ElredorTypedDataSetBase
   {
      private XlrFactMapDimTable table;

      public XlrFactMapDimDataSet()
      {
         table = new XlrFactMapDimTable();
         // Without this call the table would exist but not belong to the data set's Tables.
         Tables.Add( table );
      }

      #region Public properties
      [Browsable(false)]
      public XlrFactMapDimTable XlrFactMapDimTable
      {
         get
         {
            return table;
         }
      }
      #endregion
   }
}
