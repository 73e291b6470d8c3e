/*
 * Wraps a single XlrFactMapTable. The constructor creates it and adds it to Tables, and the
 * property always hands back that same table.
 */
using System.ComponentModel;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   internal class XlrFactMapDataSet : ElredorTypedDataSetBase
   {
      private XlrFactMapTable table;

      public XlrFactMapDataSet()
      {
         table = new XlrFactMapTable();
         // Adding the table to Tables attaches it to this data set.
         Tables.Add( table );
      }

      #region Public properties
      [Browsable(false)]
      public XlrFactMapTable XlrFactMapTable
      {
         get
         {
            return table;
         }
      }
      #endregion
   }
}
