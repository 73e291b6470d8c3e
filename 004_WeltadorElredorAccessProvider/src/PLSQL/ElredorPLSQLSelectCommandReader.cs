using System.Collections;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.AccessProvider.PLSQL
{
  public enum ElredorPLSQLSelectCommandReaderState
  {
    MoreRowsToRead,
    AllRowsRead
  }

  /// <summary>
  /// One fetch of a select command: runs the command once for at most fetchSize rows (continuing
  /// the command's cursor, if the server opened one) and enumerates the rows returned. All rows are
  /// read when the server keeps no cursor open or returns fewer rows than asked for.
  /// </summary>
  public class ElredorPLSQLSelectCommandReader : IEnumerable
  {
    private ElredorDataTable result;
    private ElredorPLSQLSelectCommandReaderState state;

    internal ElredorPLSQLSelectCommandReader(ElredorPLSQLSelectCommand command, int fetchSize)
    {
      int maxRows = command.MaxRows;
      if (maxRows <= 0)
        command.MaxRows = fetchSize;
      try
      {
        command.ExecuteNonQuery();
      }
      finally
      {
        command.MaxRows = maxRows;
      }
      result = command.Result;
      int count = result == null ? 0 : result.Rows.Count;
      state = ElredorString.IsEmpty(command.CursorId) || count < fetchSize
        ? ElredorPLSQLSelectCommandReaderState.AllRowsRead
        : ElredorPLSQLSelectCommandReaderState.MoreRowsToRead;
    }

    public ElredorPLSQLSelectCommandReaderState State
    {
      get { return state; }
    }

    /// <summary>
    /// The columns of the rows read.
    /// </summary>
    public ElredorDataColumnCollection Schema
    {
      get { return result == null ? new ElredorDataColumnCollection() : result.Columns; }
    }

    public IEnumerator GetEnumerator()
    {
      ArrayList rows = new ArrayList();
      if (result != null)
        foreach (ElredorDataRow row in result.Rows)
          rows.Add(row);
      return rows.GetEnumerator();
    }
  }
}
