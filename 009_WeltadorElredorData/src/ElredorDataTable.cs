using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Text;
using Weltador.Elredor.Buffer;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Data
{
   /// <summary>
   /// Rows of one record type (Columns). A table is the value of an array attribute and the
   /// content of a data set. In the buffer it is written as ESC, one row block per row (deleted
   /// rows included, so the server sees the deletion) and SUB.
   /// </summary>
   public class ElredorDataTable : IEnumerable
   {
      private const char BeginBuffer = ElredorBuffer.BeginBufferMarker;
      private const char EndBuffer = ElredorBuffer.EndBufferMarker;

      private ElredorDataColumnCollection columns;
      private ElredorDataRowCollection rows = new ElredorDataRowCollection();
      private string name = "";
      private bool unMarshalling;
      private bool partialResult;
      // Dirty state last reported to the parent through Dirty/Clean.
      private bool reportedDirty;

      internal event ChildDataEventHandler ChildEvent;

      #region Constructors
      public ElredorDataTable()
         : this(new ElredorDataColumnCollection())
      {
      }

      public ElredorDataTable(string type)
         : this(new ElredorDataColumnCollection(type))
      {
      }

      public ElredorDataTable(ElredorDataColumnCollection columns)
      {
         this.columns = columns;
         rows.ChildEvent += new ChildDataEventHandler(HandleRowsEvent);
      }
      #endregion

      #region Properties
      /// <summary>
      /// The record type of the rows; rows of a table share it.
      /// </summary>
      public ElredorDataColumnCollection Columns
      {
         get { return columns; }
      }

      public ElredorDataRowCollection Rows
      {
         get { return rows; }
      }

      /// <summary>
      /// Number of rows, deleted rows not yet removed included.
      /// </summary>
      public int Count
      {
         get { return rows.Count; }
      }

      /// <summary>
      /// Name given to the table, used as the path of the events the table raises itself.
      /// </summary>
      public string Name
      {
         get { return name; }
         set { name = value; }
      }

      /// <summary>
      /// True while rows are being read into the table.
      /// </summary>
      [Browsable(false)]
      public bool UnMarshalling
      {
         get { return unMarshalling; }
      }

      /// <summary>
      /// Set when the server returned only part of the rows asked for.
      /// </summary>
      [Browsable(false)]
      public bool PartialResult
      {
         get { return partialResult; }
         set { partialResult = value; }
      }

      /// <summary>
      /// True when a row is added, modified or deleted.
      /// </summary>
      [Browsable(false)]
      public bool Dirty
      {
         get
         {
            foreach (ElredorDataRow row in rows)
               if (row.Dirty)
                  return true;
            return false;
         }
      }
      #endregion

      #region Rows
      /// <summary>
      /// A new row of the table's record type (the typed row class when the schema names one). The
      /// row is not added.
      /// </summary>
      public ElredorDataRow NewRow()
      {
         return columns.CreateRow();
      }

      public IEnumerator GetEnumerator()
      {
         return rows.GetEnumerator();
      }

      /// <summary>
      /// Finds the row with the given identity among the rows of the table.
      /// </summary>
      public bool FindRow(string identity, ref ElredorDataRow row)
      {
         ElredorDataRow found = FindRow(identity);
         if (found == null)
            return false;
         row = found;
         return true;
      }

      private ElredorDataRow FindRow(string identity)
      {
         foreach (ElredorDataRow row in rows)
            if (row.RowIdentity == identity)
               return row;
         return null;
      }

      /// <summary>
      /// Replaces the rows by copies of the source's rows (of this table's row class).
      /// </summary>
      public void LoadDataTable(ElredorDataTable source)
      {
         rows.Clear();
         foreach (ElredorDataRow sourceRow in source.Rows)
            AddCopy(sourceRow);
         UpdateDirtyState();
         OnChildEvent(new ChildDataEventArgs(this, ChildEventType.UnmarshalComplete, null));
      }

      /// <summary>
      /// A table with the same columns and no rows; typed tables give their own class.
      /// </summary>
      internal virtual ElredorDataTable CreateEmptySibling()
      {
         return new ElredorDataTable(columns);
      }

      public ElredorDataTable Clone()
      {
         ElredorDataTable clone = CreateEmptySibling();
         clone.name = name;
         clone.partialResult = partialResult;
         foreach (ElredorDataRow row in rows)
            clone.AddCopy(row);
         clone.UpdateDirtyState();
         return clone;
      }

      /// <summary>
      /// Adds a copy of the row (same identity, state and values) of this table's row class. The
      /// copy is added before it is loaded, so that a deleted row gets in too.
      /// </summary>
      private void AddCopy(ElredorDataRow source)
      {
         ElredorDataRow copy = NewRow();
         bool wasUnMarshalling = unMarshalling;
         unMarshalling = true;
         try
         {
            rows.Add(copy);
            copy.LoadDataRow(source);
         }
         finally
         {
            unMarshalling = wasUnMarshalling;
         }
      }
      #endregion

      #region Changes
      /// <summary>
      /// The rows that are added, modified or deleted.
      /// </summary>
      public ArrayList GetChanges()
      {
         ArrayList changes = new ArrayList();
         foreach (ElredorDataRow row in rows)
            if (row.Dirty)
               changes.Add(row);
         return changes;
      }

      /// <summary>
      /// A table of the changed rows: added rows whole, modified rows with their changed values
      /// (onlyDirty) or whole, deleted rows with their content (onlyDirty) or with the state only.
      /// </summary>
      public ElredorDataTable GetChanges(bool onlyDirty)
      {
         ElredorDataTable changes = CreateEmptySibling();
         foreach (ElredorDataRow row in rows)
         {
            if (!row.Dirty)
               continue;
            if (row.RowState == ElredorDataRowState.Modified && onlyDirty)
               changes.AddCopy(row.GetChanges());
            else
               changes.AddCopy(row.Clone(row.RowState != ElredorDataRowState.Deleted || onlyDirty));
         }
         changes.UpdateDirtyState();
         return changes;
      }

      public ElredorDataTable GetChangesAsTable()
      {
         return GetChanges(true);
      }

      /// <summary>
      /// Accepts the changes: deleted rows leave the table, the others become unchanged.
      /// </summary>
      public void ClearDirty()
      {
         for (int i = rows.Count - 1; i >= 0; i--)
         {
            ElredorDataRow row = rows[i];
            if (row.RowState == ElredorDataRowState.Deleted)
               rows.RemoveCore(row);
            else
               row.ClearDirty();
         }
         UpdateDirtyState();
      }

      /// <summary>
      /// Merges the server's reply to a save: each reply row goes into the row of the same
      /// identity; a row the server reports deleted leaves the table.
      /// </summary>
      public void ApplyChanges(ElredorDataTable source)
      {
         foreach (ElredorDataRow sourceRow in source.Rows)
         {
            ElredorDataRow row = FindRow(sourceRow.RowIdentity);
            if (row == null)
               continue;
            if (sourceRow.RowState == ElredorDataRowState.Deleted)
               rows.RemoveCore(row);
            else
               row.ApplyChanges(sourceRow);
         }
         UpdateDirtyState();
      }

      /// <summary>
      /// Marks the invalid values the server found on the rows of the same identity.
      /// </summary>
      public void ApplyInvalidValues(ElredorDataTable source)
      {
         foreach (ElredorDataRow sourceRow in source.Rows)
         {
            ElredorDataRow row = FindRow(sourceRow.RowIdentity);
            if (row != null)
               row.ApplyInvalidValues(sourceRow);
         }
      }

      /// <summary>
      /// Merges a deferred populate reply: rows of the same identity merge, other rows are added.
      /// </summary>
      public void DeferredPopulateMerge(ElredorDataTable source)
      {
         foreach (ElredorDataRow sourceRow in source.Rows)
         {
            ElredorDataRow row = FindRow(sourceRow.RowIdentity);
            if (row != null)
               row.DeferredPopulateMerge(sourceRow);
            else
               AddCopy(sourceRow);
         }
         UpdateDirtyState();
      }

      /// <summary>
      /// Validates every row; all rows are checked even after a failing one.
      /// </summary>
      public bool ValidateTable()
      {
         bool valid = true;
         foreach (ElredorDataRow row in rows)
            if (!row.ValidateRow())
               valid = false;
         return valid;
      }
      #endregion

      #region Serialization
      internal void Write(BinaryWriter writer)
      {
         writer.Write(BeginBuffer);
         foreach (ElredorDataRow row in rows)
            row.InternalWrite(writer);
         writer.Write(EndBuffer);
      }

      /// <summary>
      /// Reads the rows of an array value; the reader stands on the ESC and is left on the SUB.
      /// </summary>
      internal void Read(ElredorTokenReader tr, ElredorDataColumn column)
      {
         Read(tr, false);
      }

      /// <summary>
      /// With unMarshalByIndex the first row names the columns and the following rows give their
      /// values in column order.
      /// </summary>
      private void Read(ElredorTokenReader tr, bool unMarshalByIndex)
      {
         unMarshalling = true;
         try
         {
            rows.Clear();
            tr.MatchDelimiter(BeginBuffer);
            while (tr.Delimiter != EndBuffer)
            {
               // Added before it is read, so that a deleted row gets in too.
               ElredorDataRow row = NewRow();
               rows.Add(row);
               row.Read(tr, row.Columns, unMarshalByIndex && rows.Count > 1);
            }
            tr.CheckDelimiter(EndBuffer);
         }
         finally
         {
            unMarshalling = false;
         }
         UpdateDirtyState();
         OnChildEvent(new ChildDataEventArgs(this, ChildEventType.UnmarshalComplete, null));
      }

      public byte[] SaveBytes()
      {
         return SaveBytes(false);
      }

      /// <summary>
      /// The table in the buffer format, GZip-compressed when compress is set.
      /// </summary>
      public byte[] SaveBytes(bool compress)
      {
         MemoryStream stream = new MemoryStream();
         ElredorBinaryWriter writer = new ElredorBinaryWriter(stream, Encoding.UTF8);
         Write(writer);
         writer.Flush();
         return compress ? ElredorCompressionUtil.Compress(stream.ToArray()) : stream.ToArray();
      }

      public void LoadBytes(byte[] data)
      {
         LoadBytes(data, false);
      }

      /// <summary>
      /// Loads what SaveBytes wrote; compressed tells that the bytes are GZip-compressed.
      /// </summary>
      public void LoadBytes(byte[] data, bool compressed)
      {
         LoadRows(compressed ? ElredorCompressionUtil.Decompress(data) : data, false);
      }

      /// <summary>
      /// Loads the rows of a PL/SQL select result: the table buffer format, with the columns named
      /// by the first row and the values of the following rows in column order.
      /// </summary>
      public void LoadPLSQLSelectCommandResult(byte[] data)
      {
         LoadRows(data, true);
      }

      private void LoadRows(byte[] data, bool unMarshalByIndex)
      {
         ElredorTokenReader tr = new ElredorTokenReader(new MemoryStream(data), Encoding.UTF8);
         if (data.Length == 0)
         {
            rows.Clear();
            return;
         }
         tr.Advance();
         Read(tr, unMarshalByIndex);
      }
      #endregion

      #region Events
      /// <summary>
      /// Events of the rows reach the parent with this table as sender. Row state changes are
      /// turned into Dirty/Clean of the table; a deleted row is reported removed, and an added
      /// row that is deleted leaves the table at once.
      /// </summary>
      private void HandleRowsEvent(object sender, ChildDataEventArgs e)
      {
         switch (e.EventType)
         {
            case ChildEventType.RowStateChanged:
               ElredorDataRowState[] states = (ElredorDataRowState[])e.Info;
               if (!unMarshalling && states[1] == ElredorDataRowState.Deleted && e.RowPath != null)
               {
                  ElredorDataRow row = e.RowPath[0];
                  int index = rows.IndexOf(row);
                  if (states[0] == ElredorDataRowState.Added)
                     rows.RemoveCore(row);
                  OnChildEvent(new ChildDataEventArgs(this, ChildEventType.RowRemoved, new object[] { row, index }));
               }
               UpdateDirtyState();
               return;
            case ChildEventType.RowAdded:
            case ChildEventType.ClearComplete:
               OnChildEvent(e);
               UpdateDirtyState();
               return;
            default:
               OnChildEvent(e);
               return;
         }
      }

      private void UpdateDirtyState()
      {
         bool dirty = Dirty;
         if (dirty != reportedDirty)
         {
            reportedDirty = dirty;
            OnChildEvent(new ChildDataEventArgs(this, dirty ? ChildEventType.Dirty : ChildEventType.Clean, null));
         }
      }

      private void OnChildEvent(ChildDataEventArgs e)
      {
         if (ChildEvent != null)
            ChildEvent(this, e);
      }
      #endregion
   }
}
