/*
 * Typed table built on the shared XlrFactMapDim schema. Add and the indexer put and get
 * XlrFactMapDim rows through the base Rows collection.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   internal class XlrFactMapDimTable : ElredorTypedDataTableBase
   {
      #region Constructors
      /// <summary>
      /// Reading XlrFactMapDim.Schema here builds the schema, and its contained schemas, if that
      /// has not happened yet.
      /// </summary>
      public XlrFactMapDimTable() : base( XlrFactMapDim.Schema )
      {
      }
      #endregion

      #region Public methods

      public void Add( XlrFactMapDim row )
      {
         Rows.Add( row );
      }
      #endregion

      #region Indexer properties
      public XlrFactMapDim this[int index]
      {
         get
         {
            // The cast throws InvalidCastException if the row at this index is not an
            // XlrFactMapDim.
            return (XlrFactMapDim)Rows[index];
         }
      }
      #endregion

   }
}
