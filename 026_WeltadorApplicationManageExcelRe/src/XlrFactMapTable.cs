/*
 * Typed table built on the shared XlrFactMap schema. Rows are added through Add and read back
 * through the indexer as XlrFactMap.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   internal class XlrFactMapTable : ElredorTypedDataTableBase
   {
      #region Constructors
      /// <summary>
      /// Creating a table reads XlrFactMap.Schema and so builds it, and every contained schema, on
      /// first use.
      /// </summary>
      public XlrFactMapTable() : base( XlrFactMap.Schema )
      {
      }
      #endregion

      #region Public methods

      public void Add( XlrFactMap row )
      {
         Rows.Add( row );
      }
      #endregion

      #region Indexer properties
      public XlrFactMap this[int index]
      {
         get
         {
            // A row of another type at this index makes this cast throw InvalidCastException.
            return (XlrFactMap)Rows[index];
         }
      }
      #endregion

   }
}
