/*
 * Typed table whose columns come from the shared XlrBaesMonitor schema. Add and the indexer store
 * and return XlrBaesMonitor rows through the base Rows collection.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   internal class XlrBaesMonitorTable : ElredorTypedDataTableBase
   {
      #region Constructors
      /// <summary>
      /// Reading XlrBaesMonitor.Schema here builds that schema if no row or table has done so yet.
      /// </summary>
      public XlrBaesMonitorTable() : base( XlrBaesMonitor.Schema )
      {
      }
      #endregion

      #region Public methods

      public void Add( XlrBaesMonitor row )
      {
         Rows.Add( row );
      }
      #endregion

      #region Indexer properties
      public XlrBaesMonitor this[int index]
      {
         get
         {
            // A row of another type at this index makes the cast throw InvalidCastException.
            return (XlrBaesMonitor)Rows[index];
         }
      }
      #endregion

   }
}
