/*
 * Holds one record of named, typed attributes whose column metadata can be shared among rows. Each
 * attribute has a status entry with flags, and the row also keeps a row state, action flags, a
 * GUID identity and an optional query condition. Attribute values sit in an AttrStatus array that
 * runs parallel to the column collection; setters go through ValidateColumn, ValidateValue and the
 * flag helpers, which move the row between Unchanged and Modified as dirty flags come and go.
 * Nested rows and tables stored as values are subscribed to, so their change, state, edit and
 * deferred-populate events bubble upward through HandleDataChildEvent and ChildEvent. Rows marshal
 * to and from a delimiter-framed buffer, and that buffer also backs cloning, file storage,
 * ToString and condition strings.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Xml.Schema;
using System.Data;
using Weltador.Elredor.Core;
using Weltador.Elredor.Buffer;
using Weltador.Elredor.Data.Typed;
using System.Data.SqlTypes;

namespace Weltador.Elredor.Data
{
  /// <summary>
  /// A record that binding code can edit in sessions through IEditableObject, which also ends or
  /// cancels the sessions of rows in nested arrays. Invalid attribute values are reported per
  /// column and for the whole row through IDataErrorInfo.
  /// </summary>
  public class ElredorDataRow : IEditableObject, IDataErrorInfo
  {
    #region Types

    /// <summary>
    /// Status of one attribute. Flags carry the attribute bits (1 dirty, 2 exists, 4 mandatory, 8
    /// read-only, 64 child data prepared). Bit 256 marks Value as an int count, and action bits 16
    /// and 32 may also appear here.
    /// </summary>
    internal struct AttrStatus
    {
        public object Value;
        public int Flags;
    }

    /// <summary>
    /// Describes a row to TypeDescriptor by its columns, the descriptors a binding list hands out
    /// through ITypedList. Mono's simple binding (Control.DataBindings) reads and writes the current
    /// row through TypeDescriptor.GetProperties(row), not through the list's item properties.
    /// </summary>
    private sealed class ColumnsTypeDescriptionProvider : TypeDescriptionProvider
    {
      /// <summary>
      /// The base provider is the one registered for the type before this one, so every query this
      /// provider does not change is answered as it was before.
      /// </summary>
      public ColumnsTypeDescriptionProvider() : base(TypeDescriptor.GetProvider(typeof(ElredorDataRow))) { }

      public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
      {
        ElredorDataRow row = instance as ElredorDataRow;
        // Only real row instances get the column-based descriptor; type-level queries and other
        // instances keep the ordinary descriptor.
        return row == null ? base.GetTypeDescriptor(objectType, instance) : new ColumnsTypeDescriptor(base.GetTypeDescriptor(objectType, instance), row);
      }
    }

    /// <summary>
    /// Wraps the default descriptor and replaces only the property list, so other descriptor
    /// queries still go to the parent.
    /// </summary>
    private sealed class ColumnsTypeDescriptor : CustomTypeDescriptor
    {
      private readonly ElredorDataRow row;

      public ColumnsTypeDescriptor(ICustomTypeDescriptor parent, ElredorDataRow row) : base(parent) { this.row = row; }

      /// <summary>
      /// Both overloads return the row's own column collection and ignore any attribute filter, so
      /// every column is exposed as a bindable property.
      /// </summary>
      public override PropertyDescriptorCollection GetProperties() { return row.meta; }

      public override PropertyDescriptorCollection GetProperties(Attribute[] attributes) { return row.meta; }
    }

    #endregion

    #region Constants

    /// <summary>
    /// Layout of the row's flags field: bit 1 means edit mode and bit 2 means touched. Bits 16 and
    /// 32 are row actions under mask 240, and the row state sits under mask 3840. Added is 0, so a
    /// row whose flags are 0 reads as Added.
    /// </summary>
    private const int RowInEditMode = 1;
    private const int RowIsTouchedNewRowCandidate = 2;
    private const int RowActionMask = 240;
    private const int RowActionNone = 0;
    private const int RowActionGetDefaults = 16;
    private const int RowActionRemoveNotAllowed = 32;
    private const int RowStateMask = 3840;
    private const int RowStateAdded = 0;
    private const int RowStateModified = 256;
    private const int RowStateUnchanged = 512;
    private const int RowStateDeleted = 768;

    /// <summary>
    /// Bits of AttrStatus.Flags. ChildsDataPrepared is set, together with Exist and
    /// RowActionRemoveNotAllowed, on the attributes that link the condition rows built for deferred
    /// populate.
    /// </summary>
    private const int AttributeDirtyFlag = 1;
    private const int AttributeExistFlag = 2;
    private const int AttributeMandatoryFlag = 4;
    private const int AttributeReadOnlyFlag = 8;
    private const int ChildsDataPrepared = 64;

    /// <summary>
    /// Framing characters of the marshaled buffer. Begin/End open and close nested blocks. Each of
    /// the others comes before the token it names: buffer or attribute name, type, state marker,
    /// action marker, row identity.
    /// </summary>
    private const char BeginBuffer = '\u001B';
    private const char EndBuffer = '\u001A';
    private const char NameDelimiter = '\u0018';
    private const char TypeDelimiter = '\u0017';
    private const char StateDelimiter = '\u0016';
    private const char ActionDelimiter = '\u001C';
    private const char RowIdentityDelimiter = '\u000E';

    #endregion

    #region Private fields

    /// <summary>
    /// GUID string set at construction and on Reset. Clone copies it, it is written to and read
    /// from the buffer header, and DeferredPopulateMerge and MergeInvalidValues use it to match
    /// rows.
    /// </summary>
    private string rowIdentity;
    /// <summary>
    /// Written after the attributes by Write. Read restores it from an attribute tagged __COMPOUND,
    /// __SIMPLE or __DETAIL.
    /// </summary>
    private ElredorCondition condition;
    /// <summary>
    /// The same instance may be shared by several rows, because clones receive it unchanged.
    /// Columns can therefore be added after values was sized, which is why accessors call
    /// ExtendValues.
    /// </summary>
    private ElredorDataColumnCollection meta;
    // meta.Count == values.Length at all time.
    private int flags;
    /// <summary>
    /// Entries are structs, so code that changes one writes through values[i] or a ref parameter,
    /// never through a local copy.
    /// </summary>
    private AttrStatus[] values;
    /// <summary>
    /// True only while this row itself switched on the static ElredorAttribute.EncodeAttributeNames, so
    /// only that call switches it off again and an outer caller's setting stays in place.
    /// </summary>
    private bool encodeAttributeNameEntry;

    #endregion

    #region Events

    /// <summary>
    /// Parent rows and tables attach HandleDataChildEvent here via SubscribeToChild; OnChildEvent
    /// raises it with this row as sender.
    /// </summary>
    private ChildDataEventHandler ChildEventHandler;

    internal event ChildDataEventHandler ChildEvent
    {
      add { ChildEventHandler += value; }
      remove { ChildEventHandler -= value; }
    }

    /// <summary>
    /// Raised only from HandleDataChildEvent, when a nested row or table reports a state change.
    /// This row's own state changes go out through ChildEvent instead.
    /// </summary>
    public event ElredorRowStateChangedEventHandler RowStateChanged;

    #endregion

    #region Constructor/destructor

    static ElredorDataRow()
    {
      // Only Mono needs it: the .NET Framework binds through the list's ITypedList already.
      if (Type.GetType("Mono.Runtime") != null)
        TypeDescriptor.AddProvider(new ColumnsTypeDescriptionProvider(), typeof(ElredorDataRow));
    }

    /// <summary>
    /// Starts with an empty column collection; columns appear as attributes are added or read from
    /// a buffer.
    /// </summary>
    public ElredorDataRow()
      : this(new ElredorDataColumnCollection()) { }

    /// <summary>
    /// The new row has flags 0, so RowState is Added, edit mode is off, and it counts as an
    /// untouched new-row candidate.
    /// </summary>
    public ElredorDataRow(ElredorDataColumnCollection meta)
    {
      this.meta = meta;
      values = new AttrStatus[meta.Count];
      rowIdentity = System.Guid.NewGuid().ToString();
    }

    /// <summary>
    /// Copies the values by position without Exist or Dirty flags. A values array longer than
    /// meta.Count throws IndexOutOfRangeException.
    /// </summary>
    public ElredorDataRow(ElredorDataColumnCollection meta, object[] values)
    {
      this.meta = meta;
      this.values = new AttrStatus[meta.Count];
      rowIdentity = System.Guid.NewGuid().ToString();
      for (int i = 0; i < values.Length; i++)
      {
        this.values[i].Value = values[i];
      }
    }

    /// <summary>
    /// The type string goes to the column collection constructor.
    /// </summary>
    public ElredorDataRow(string type)
      : this(new ElredorDataColumnCollection(type)) { }

    #endregion

    #region Attribute accessors

    /// <summary>
    /// Each get builds a fresh attribute object through the column's NewAttribute, bound to this
    /// row. If meta has 3 columns and values only 2, reading index 2 grows values first.
    /// </summary>
    public ElredorAttribute this[int index]
    {
      get
      {
        if (meta.Count < index + 1 || index < 0)
          throw new ArgumentOutOfRangeException();

        if (values.Length < index + 1)
          ExtendValues();

        return meta[index].NewAttribute(this);
      }
    }

    /// <summary>
    /// Raises DeferredPopulate with the column name merged in. Parents forward it upward through
    /// HandleDataChildEvent, so a listener higher up can fill the missing attribute.
    /// </summary>
    protected virtual void OnDeferredPopulate(ElredorDataColumn column)
    {
      ChildDataEventArgs eventArgs = new ChildDataEventArgs(this,
				ChildEventType.DeferredPopulate);
      OnChildEvent(eventArgs.MergeName(column.Name));
    }

    /// <summary>
    /// A column from another collection gets IndexOf -1 and ends in the ArgumentOutOfRangeException
    /// of the int indexer.
    /// </summary>
    private ElredorAttribute this[ElredorDataColumn column]
    {
      get { return this[meta.IndexOf(column)]; }
    }

    /// <summary>
    /// Unlike the int indexer, an unknown name throws ElredorSystemException.
    /// </summary>
    public ElredorAttribute this[string name]
    {
      get
      {
        ElredorDataColumn column = meta[name];
        if (column == null)
          throw new ElredorSystemException("Column " + name + " not found in DataRow");
        return this[column];
      }
    }

    #endregion

    /// <summary>
    /// When true, Read adds unknown columns to the metadata and takes over the type token, and
    /// Reset replaces meta with an empty collection. Subclasses returning false keep fixed metadata
    /// and discard unknown attributes.
    /// </summary>
    protected virtual bool DynamicMeta
    {
      get { return true; }
    }

    public ElredorDataColumnCollection Columns
    {
      get { return meta; }
    }

    #region Copy/Load
   
    /// <summary>
    /// Calls ExcludeQueryResult on every column's attribute. Deferred populate uses this to strip a
    /// condition row before it includes the attributes it wants.
    /// </summary>
    public void ExcludeQueryResult()
    {
      foreach (ElredorDataColumn column in meta)
      {
        this[column.Name].ExcludeQueryResult();
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public int Count
    {
      get { return Columns.Count; }
    }

    #endregion

    #region Row status and counter attribute status methods

    /// <summary>
    /// Bit 2 is cleared for a new-row candidate and set by Touch; UntouchedNewRowCandidate is true
    /// while it is clear. New rows and reset rows start untouched.
    /// </summary>
    internal void SetNewRowCandidate()
    {
      ElredorFlagUtil.ClearFlag(ref flags, RowIsTouchedNewRowCandidate);
    }

    internal void Touch()
    {
      ElredorFlagUtil.SetFlag(ref flags, RowIsTouchedNewRowCandidate);
    }

    internal bool UntouchedNewRowCandidate
    {
      get
      {
        return !ElredorFlagUtil.ContainsFlag(flags, RowIsTouchedNewRowCandidate);
      }
    }

     /// <summary>
     /// Bit 1 of flags. BeginEdit sets it; EndEdit and CancelEdit clear it.
     /// </summary>
     internal bool EditMode
    {
      get
      {
        return ElredorFlagUtil.ContainsFlag(flags, RowInEditMode);
      }
      set
      {
        if (value)
          ElredorFlagUtil.SetFlag(ref flags, RowInEditMode);
        else
          ElredorFlagUtil.ClearFlag(ref flags, RowInEditMode);
      }
    }

    /// <summary>
    /// Looks one level deep, at non-null array attributes, and ends or cancels each nested row
    /// still in edit mode. Those rows' own EndEdit or CancelEdit recurse further. Reading IsNull
    /// goes through the attribute and may trigger deferred populate.
    /// </summary>
    private void EndEditRecursive(bool cancel)
    {
      // Ok, we have to walk through all arrays an check for edited records
      for (int i = 0; i < Count; i++)
      {
        ElredorAttribute attr = this[i];
        if (attr.GetAttributeType() == ElredorAttributeType.Array && !attr.IsNull)
        {
          // Ok, got one . cxheck records
          ElredorDataTable dt = ((ElredorArrayAttribute)attr).GetValue();
          for (int r = 0; r < dt.Rows.Count; r++)
          {
            ElredorDataRow record = dt.Rows[r];
            if (record.EditMode)
            {
              if (cancel)
                ((IEditableObject)record).CancelEdit();
              else
                ((IEditableObject)record).EndEdit();
            }
          }
        }
      }
    }

    /// <summary>
    /// Maps the masked state bits to the enum: 0 is Added, 256 Modified, 768 Deleted, anything else
    /// Unchanged.
    /// </summary>
    public ElredorDataRowState RowState
    {
      get
      {
        int state = ElredorFlagUtil.ReadIntFlag(flags, RowStateMask);
        switch (state)
        {
          case RowStateAdded: return ElredorDataRowState.Added;
          case RowStateDeleted: return ElredorDataRowState.Deleted;
          case RowStateModified: return ElredorDataRowState.Modified;
          default: return ElredorDataRowState.Unchanged;
        }
      }
      set
      {
        SetRowState(value, false);
      }
    }

    /// <summary>
    /// Does nothing when the state is unchanged. Leaving Deleted checks CanRemove only when not
    /// unmarshaling, so a buffer can always restore a Deleted row.
    /// </summary>
    private void SetRowState(ElredorDataRowState value, bool unmarshaling)
    {
      ElredorDataRowState oldValue = this.RowState;
      ElredorDataRowState newValue = value;

      if (oldValue.Equals(newValue))
        return;
      
      if (!unmarshaling && newValue == ElredorDataRowState.Deleted && !CanRemove)
        throw new ElredorSystemException("Remove is not allowed for this row");

      // Added is 0, so after the state bits are cleared the Added case adds nothing and the row
      // reads as Added.
      ElredorFlagUtil.ClearFlag(ref flags, RowStateMask);
      switch (newValue)
      {
        case ElredorDataRowState.Added: 
					ElredorFlagUtil.SetFlag(ref flags, RowStateAdded);
					break;
				case ElredorDataRowState.Deleted: 
					ElredorFlagUtil.SetFlag(ref flags, RowStateDeleted);
					break;
        case ElredorDataRowState.Modified: 
					ElredorFlagUtil.SetFlag(ref flags, RowStateModified);
					break;
        case ElredorDataRowState.Unchanged: 
					ElredorFlagUtil.SetFlag(ref flags, RowStateUnchanged);
					break;
      }
      
      // The state already reads Unchanged here, so the ClearAttributeFlag calls inside
      // ClearDirtyFlags do not change the state again.
      if (newValue == ElredorDataRowState.Unchanged)
      {
        ClearDirtyFlags();
      }

      // Read passes unmarshaling = true and stays silent. Unmarshal reports the net state change
      // once, after it finishes.
      if (!unmarshaling)
        OnChildEvent(new ChildDataEventArgs(
                  this, ChildEventType.RowStateChanged,
                  new ElredorDataRowState[] { oldValue, newValue } ));

    }

		/// <summary>
		/// For each dirty attribute, clears the dirty bit and asks a nested row or table value to
		/// clear its own dirty state as well. Non-dirty nested values are left alone.
		/// </summary>
		private void ClearDirtyFlags()
    {
      for (int i = 0; i < values.Length; i++)
      {
        if (ElredorFlagUtil.ContainsFlag(values[i].Flags, AttributeDirtyFlag))
        {
          SetAttributeDirtyState(meta[i], false);

          object o = values[i].Value;
          if (o is ElredorDataRow)
            ((ElredorDataRow)o).ClearDirty();
          else if (o is ElredorDataTable)
            ((ElredorDataTable)o).ClearDirty();
        }
      }
    }

    /// <summary>
    /// Added and Deleted rows count as dirty, as well as Modified ones.
    /// </summary>
    public bool Dirty
    {
      get { return this.RowState != ElredorDataRowState.Unchanged; }
    }

    /// <summary>
    /// Setting Unchanged clears this row's dirty bits and those of dirty nested values, then raises
    /// RowStateChanged through ChildEvent.
    /// </summary>
    public void ClearDirty()
    {
      this.RowState = ElredorDataRowState.Unchanged;
    }
    
    /// <summary>
    /// Counts only this row's attribute bits. A nested value counts when its attribute carries the
    /// dirty bit, whatever its own state.
    /// </summary>
    private int CountDirtyChildren()
    {
      int dirtyChildren = 0;
      for (int i = 0; i < values.Length; i++)
      {
        if (ElredorFlagUtil.ContainsFlag(values[i].Flags, AttributeDirtyFlag))
        {
          dirtyChildren++;
        }
      }
      return dirtyChildren;
    }

    #endregion


    #region Serialization Methods

    [EditorBrowsable(EditorBrowsableState.Never)]
    public byte[] SaveBytes() 
    {
      return SaveBytes(ElredorMarshalOptions.None);
    }

    /// <summary>
    /// Uses the full top-level framing and UTF-8, which LoadBytes with the same options expects.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public byte[] SaveBytes(ElredorMarshalOptions marshalOptions)
    {
      MemoryStream stream = new MemoryStream();
      Marshal(stream, marshalOptions);
      return stream.ToArray();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void Marshal(Stream stream)
    {
      Marshal(stream, ElredorMarshalOptions.None);
    }

    /// <summary>
    /// The writer wraps the caller's stream with UTF-8.
    /// </summary>
    private void Marshal(Stream stream, ElredorMarshalOptions marshalOptions)
    {
      ElredorBinaryWriter writer = new ElredorBinaryWriter(stream, Encoding.UTF8);
      Marshal(writer, marshalOptions);
    }

    /// <summary>
    /// Layout: without ExcludeTopBuffer it writes Begin, Name and the qualified type, then Begin,
    /// the DATA block from Write, then End, and a final End for the outer wrapper. The files
    /// written by SaveToFile skip the outer Begin/Name/type and its End.
    /// </summary>
    private void Marshal(BinaryWriter writer, ElredorMarshalOptions marshalOptions)
    {
      bool topLevel = !marshalOptions.HasFlag(ElredorMarshalOptions.ExcludeTopBuffer);

      if (topLevel)
      {
        writer.Write(BeginBuffer);
        writer.Write(NameDelimiter);

        if (meta.Type != null)
        {
          if (meta.Package != null)
          {
            writer.Write(meta.Package);
            writer.Write(".");
          }

          writer.Write(meta.Type);
        }
      }

      writer.Write(BeginBuffer);

      try
      {
        // The static switch is turned on only if it was off, so a caller that already enabled it
        // keeps control.
        if (marshalOptions.HasFlag(ElredorMarshalOptions.EncodedAttributeNames) && !ElredorAttribute.EncodeAttributeNames)
          ElredorAttribute.EncodeAttributeNames = encodeAttributeNameEntry = true;

        InternalWrite(writer);
      }
      finally
      {
        if (encodeAttributeNameEntry)
          ElredorAttribute.EncodeAttributeNames = encodeAttributeNameEntry = false;
      }

      writer.Write(EndBuffer);

      if (topLevel)
        writer.Write(EndBuffer);

      // Flushes so the bytes reach the stream before SaveBytes calls ToArray.
      writer.Flush();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void LoadBytes(byte[] data)
    {
      LoadBytes(data, ElredorMarshalOptions.None);
    }

    /// <summary>
    /// An empty array resets the row instead of unmarshaling. This gives fresh identity, Added
    /// state, no condition and, with DynamicMeta, fresh empty metadata.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void LoadBytes(byte[] data, ElredorMarshalOptions marshalOptions)
    {
      if (data.Length > 0)
      {
        MemoryStream stream = new MemoryStream();
        stream.Write(data, 0, data.Length);
        stream.Flush();
        stream.Position = 0;
        Unmarshal(stream, marshalOptions);
        stream.Close();
      }
      else
      {
        Reset();
      }
    }

    /// <summary>
    /// Reads with Encoding.Default and no outer wrapper, matching SaveToFile. The stream is closed
    /// and the exception rethrown on failure.
    /// </summary>
    public void LoadFromFile(string fileName)
    {
      FileStream inStream = null;
      try
      {
        inStream = new FileStream(fileName,FileMode.Open);

        Unmarshal(new ElredorTokenReader(inStream, Encoding.Default), 
          ElredorMarshalOptions.ExcludeTopBuffer);

        inStream.Close();
      }
      catch
      {
        if (inStream != null)
          inStream.Close();
        throw;
      }
    }

    /// <summary>
    /// Writes with Encoding.Default and without the top-level wrapper, so only LoadFromFile reads
    /// the file back, not LoadBytes.
    /// </summary>
    public void SaveToFile(string fileName)
    {
      BinaryWriter os = null;
      try
      {
        os = new ElredorBinaryWriter(new FileStream(fileName,
          System.IO.FileMode.Create, System.IO.FileAccess.Write, 
          System.IO.FileShare.Read), Encoding.Default);
        Marshal(os, ElredorMarshalOptions.ExcludeTopBuffer);
      }
      finally
      {
        if (os != null)
          os.Close();
      }
    }

    /// <summary>
    /// Writes already marshaled bytes as they are. File.Create replaces an existing file.
    /// </summary>
    internal static void SaveToFile(byte[] bytes, string fileName)
    {
      FileStream outStream = null;

      try
      {
        outStream = File.Create(fileName);
        outStream.Write(bytes,0, bytes.Length);
        outStream.Flush();
        outStream.Close();
      }
      catch
      {
        if (outStream != null)
          outStream.Close();
        throw;
      }
    }

    /// <summary>
    /// Only attributes flagged as existing are visited, so GetAttributeValue here never fires
    /// deferred populate or auto-creates defaults.
    /// </summary>
    private void UnsubscribeFromChildren()
    {
      for (int i = 0; i < values.Length; i++)
      {
        AttrStatus status = values[i];
        if (ElredorFlagUtil.ContainsFlag(status.Flags, AttributeExistFlag))
				  UnsubscribeFromChild(GetAttributeValue(i));
      }
    }

    private void SubscribeToChildren()
    {
      for (int i = 0; i < values.Length; i++)
      {
        AttrStatus status = values[i];
        if (ElredorFlagUtil.ContainsFlag(status.Flags, AttributeExistFlag))
					SubscribeToChild(GetAttributeValue(i));
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void Unmarshal(Stream stream)
    {
      Unmarshal(stream, ElredorMarshalOptions.None);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void Unmarshal(Stream stream, ElredorMarshalOptions marshalOptions)
    {
      ElredorTokenReader reader = new ElredorTokenReader(stream, System.Text.Encoding.UTF8);
      Unmarshal(reader, marshalOptions);
    }

    private void Unmarshal(ElredorTokenReader tr, ElredorMarshalOptions marshalOptions)
    {
      bool topLevel = !marshalOptions.HasFlag(ElredorMarshalOptions.ExcludeTopBuffer);

      // Detaches from the old nested values before values is replaced, so their events stop
      // reaching this row.
      UnsubscribeFromChildren();
      
      values = new AttrStatus[meta.Count];

      if (meta == null)
        meta = new ElredorDataColumnCollection();

      // On a seekable stream, an empty stream counts as an empty row: values stay cleared and only
      // UnmarshalComplete is raised.
      if (tr.BaseStream.CanSeek)
      {
        if (tr.PeekChar() == -1)
        {
          OnChildEvent(new ChildDataEventArgs(this, ChildEventType.UnmarshalComplete));
          return;
        }

        tr.Advance();
      }
      else
      {
        //read from HttpResponseStream
        try
        {
          // A stream that cannot seek is probed by advancing, and EndOfStreamException is treated
          // as an empty stream.
          tr.Advance();
        }
        catch (EndOfStreamException)
        {
          OnChildEvent(new ChildDataEventArgs(this, ChildEventType.UnmarshalComplete));
          return;
        }
      }

      // The outer wrapper carries the row type; it overwrites meta.Type, which clones share.
      if (topLevel)
      {
        tr.MatchDelimiter(BeginBuffer);

        if (tr.Delimiter == NameDelimiter)
          meta.Type = tr.GetToken();
      }

      // The inner block may carry a type token after the wrapper, which is skipped here.
      if (tr.Delimiter == TypeDelimiter)
        tr.Advance();

      tr.MatchDelimiter(BeginBuffer);

      // Read sets the state silently, so the state before and after is compared here to raise a
      // single RowStateChanged.
      ElredorDataRowState oldState = RowState;

      try
      {
        if (marshalOptions.HasFlag(ElredorMarshalOptions.EncodedAttributeNames) && !ElredorAttribute.EncodeAttributeNames)
          ElredorAttribute.EncodeAttributeNames = encodeAttributeNameEntry = true;

        Read(tr, meta, false);
      }
      finally
      {
        if (encodeAttributeNameEntry)
          ElredorAttribute.EncodeAttributeNames = encodeAttributeNameEntry = false;
      }

      ElredorDataRowState newState = RowState;

      if (topLevel)
      {
        // Consumes the inner block's End, then checks for the wrapper's End.
        tr.MatchDelimiter(EndBuffer);
        tr.CheckDelimiter(EndBuffer);
      }

      // UnmarshalComplete goes out first, and the state change follows only if the loaded state
      // differs, for example Added before and Unchanged after.
      OnChildEvent(new ChildDataEventArgs(this, ChildEventType.UnmarshalComplete));

      if (oldState != newState)
        OnChildEvent(new ChildDataEventArgs(this,
          ChildEventType.RowStateChanged, new ElredorDataRowState[] { oldState, newState}));
    }

    internal void InternalWrite(BinaryWriter writer)
    {
      Write(writer);
    }

    /// <summary>
    /// Subclasses may override Write to change the buffer name or content; InternalWrite always
    /// goes through this virtual.
    /// </summary>
    protected virtual void Write(BinaryWriter writer)
    {
      Write(writer, "DATA");
    }

    /// <summary>
    /// Header tokens are optional. The state is written only when not Unchanged, the action marker
    /// only when an action bit is set, and the identity only when present. Read falls back to
    /// Unchanged and no action when a token is absent.
    /// </summary>
    internal void Write(BinaryWriter writer, string bufferName)
    {
      writer.Write(NameDelimiter);
      writer.Write(bufferName);

      if (meta.Type != null)
      {
        writer.Write(TypeDelimiter);

        if (meta.Package != null)
        {
          writer.Write(meta.Package);
          writer.Write(".");
        }

        writer.Write(meta.Type);
      }

      if (RowState != ElredorDataRowState.Unchanged)
      {
        writer.Write(StateDelimiter);
        writer.Write(ElredorDataColumnCollection.GetStateMarker(this.RowState));
      }

      if (RowAction != RowActionNone)
      {
        writer.Write(ActionDelimiter);
        writer.Write(FormatActionMarker(RowAction));
      }

      if (rowIdentity != null)
      {
        writer.Write(RowIdentityDelimiter);
        writer.Write(rowIdentity);
      }

      writer.Write(BeginBuffer);

      // Skips attributes that neither exist nor hold a count nor carry action bits, so attributes
      // never loaded are not sent.
      for (int i = 0; i < values.Length; i++)
      {
        if (ShouldMarshalAttribute(meta[i]))
          ElredorAttribute.InternalWrite(writer, meta[i], values[i]);
      }
      if (condition!=null)
        condition.Write(writer);

      writer.Write(EndBuffer);
    }

    /// <summary>
    /// Advances to the next End, counting each Begin passed, then recurses until the depth is back
    /// to zero. Trace: Begin Begin End End gives depth 2, then 1 after the first End, and the
    /// recursive call consumes the second End.
    /// </summary>
    private void SkipBufferBlock(ElredorTokenReader tr, ref int bufferBlockDeep)
    {
      while(tr.Delimiter!= EndBuffer)
      {
        if(tr.Delimiter== BeginBuffer)
          bufferBlockDeep++;

        tr.Advance();
      }

      tr.MatchDelimiter (EndBuffer);
      bufferBlockDeep--;

      while(bufferBlockDeep>0)
        SkipBufferBlock(tr, ref bufferBlockDeep);
    }

    /// <summary>
    /// Parses one row block. The header tokens come in fixed order: name, type, state, action,
    /// identity. The attribute loop then runs until the block's End, or the block is read by
    /// position when unMarshalByIndex is set.
    /// </summary>
    internal void Read(ElredorTokenReader tr, ElredorDataColumnCollection recordMeta, bool unMarshalByIndex)
    {
      if (tr.Delimiter == NameDelimiter)
        tr.Advance ();
      
      if (tr.Delimiter == TypeDelimiter)
      {
        // With fixed metadata the type token is consumed but not applied.
        if (DynamicMeta)
          recordMeta.Type = tr.GetToken();
        else
          tr.Advance ();
      }

      if (tr.Delimiter == StateDelimiter)
      {
        SetRowState(ElredorDataColumnCollection.GetState(tr.GetToken()), true);
      }
      else
      {
        // A missing state token means Unchanged, which also clears dirty bits left from earlier
        // content.
        SetRowState(ElredorDataRowState.Unchanged, true);
      }

      if (tr.Delimiter == ActionDelimiter)
      {
        RowAction = ParseActionMarker(tr.GetToken());
      }
      else
      {
        RowAction = RowActionNone;
      }

      // Without an identity token the row keeps its current identity.
      if (tr.Delimiter == RowIdentityDelimiter)
      {
        rowIdentity = tr.GetToken();
      }
      
     if (unMarshalByIndex)
     {
       ReadRowByIndex(tr, recordMeta);
     }
     else
     {
      
      tr.MatchDelimiter(BeginBuffer);
      while (tr.Delimiter != EndBuffer)
      {
        string tagName = null;
        ElredorDataColumn column = null;

        if (tr.Delimiter == NameDelimiter)
        {
          tagName = tr.GetToken();  
          // Names encoded with XmlConvert are decoded here, for example A_x0020_B becomes A B.
          if (ElredorAttribute.EncodeAttributeNames)
            tagName = XmlConvert.DecodeName(tagName);
        }

        // An attribute with no name token cannot be matched to a column, so its whole block is
        // skipped.
        if (tagName == null)	  
        {
          int bufferBlockDeep =0;
          SkipBufferBlock(tr, ref bufferBlockDeep);
        }   
        else if(tagName.Equals("__COMPOUND") || tagName.Equals("__SIMPLE") || tagName.Equals("__DETAIL"))
        {
          // These tag names hold the serialized condition, not an attribute.
          ElredorCondition elredor = ElredorCondition.Read(tr);
          this.condition = elredor;
        }
        else
        {
          ElredorDataColumn existingColumn = (ElredorDataColumn) recordMeta.Find(tagName, false);
          bool dynamicColumn = false;

          if (existingColumn != null)
          {
            // A known column takes the type marker sent in the buffer for this attribute.
            existingColumn.TypeMarker = tr.GetToken();
            column = existingColumn;
          }
          else
          {
            tr.CheckDelimiter(TypeDelimiter);
            string typeToken = tr.GetToken();
            // Registered generic aspects get a GenericAspect column with the registered contained
            // metadata, whatever DynamicMeta says.
            if (ElredorGenericAspects.Registered(tagName))
            {
              column = recordMeta.Add(tagName, ElredorAttributeType.GenericAspect);
              column.ContainedRecordMeta = ElredorGenericAspects.GetMeta(tagName);
              column.TypeMarker = typeToken;
              ExtendValues();
            }
            else if (DynamicMeta)
            {
              //Create meta data
              column = recordMeta.Add(tagName, ElredorDataColumn.GetType(typeToken));
              column.TypeMarker = typeToken;
              ExtendValues();
            }
            else
            {
              // With fixed metadata an unknown attribute is read into a temporary column and
              // status, only to consume its tokens.
              dynamicColumn = true;
              column = new ElredorDataColumn(tagName, typeToken,
                ElredorDataColumn.GetType(typeToken));
            }
          }

          if (dynamicColumn)
          {
            // Everything will be thrown away again so don't worry here
            AttrStatus status = new AttrStatus();
            ElredorAttribute.InternalRead(tr, column, ref status);
          }
          else
          {
            // The entry is seeded with GetPreservedValue before reading, so a subclass can supply
            // an existing object that InternalRead fills.
            int index = recordMeta.IndexOf(column);
            values[index].Value = GetPreservedValue(column);
            ElredorAttribute.InternalRead(tr, column, ref values[index]);
          }
        }
      }
     }
      // Resubscribes to every existing nested row or table that was just read.
      SubscribeToChildren();

      tr.MatchDelimiter(EndBuffer);
    }
    
        /// <summary>
        /// Reads attributes by position. If the metadata is empty, columns are created from each
        /// type token in order; otherwise column i of the buffer maps to column i of recordMeta.
        /// Type markers in the buffer are not compared with the columns.
        /// </summary>
        private void ReadRowByIndex(ElredorTokenReader tr, ElredorDataColumnCollection recordMeta)
    {
      bool typeTokenNotAvailable = false;
      int index = 0;

      if (recordMeta.Count == 0)
        typeTokenNotAvailable = true;
      

      tr.MatchDelimiter(BeginBuffer);

      while (tr.Delimiter != EndBuffer)
      {
        string tagName = null;
        ElredorDataColumn column = null;

        if (tr.Delimiter == NameDelimiter)
        {
          tagName = tr.GetToken(); 
        }

        if (tagName == null)	
        {
          int bufferBlockDeep =0;
          SkipBufferBlock(tr, ref bufferBlockDeep);
        }  
        

        if (typeTokenNotAvailable)
        {
          tr.CheckDelimiter(TypeDelimiter);
          string typeToken = tr.GetToken();
          column = recordMeta.Add(tagName, ElredorDataColumn.GetType(typeToken));
          column.TypeMarker = typeToken;
          ExtendValues();
        }
        else
        {
          tr.MatchDelimiter(TypeDelimiter);
          column = recordMeta[index];
        }

        ElredorAttribute.InternalRead(tr, column, ref values[index]);
        index++;
      }
   } 

    /// <summary>
    /// Base rows preserve nothing and start every read attribute from null.
    /// </summary>
    protected virtual object GetPreservedValue(ElredorDataColumn column)
    {
      return null;
    }

    #endregion

    #region Interface

    public virtual ElredorDataRow Clone()
    {
      return Clone(true);
    }

    /// <summary>
    /// The clone shares this row's metadata instance and identity, which DeferredPopulateMerge and
    /// MergeInvalidValues rely on. With attributes it copies through a marshal round trip; without
    /// them only the row state is copied.
    /// </summary>
    public virtual ElredorDataRow Clone(bool includeAttributes)
    {
      ElredorDataRow clone = new ElredorDataRow(meta);

      clone.SetRowIdentity(this.RowIdentity);

      if (includeAttributes)
        clone.LoadDataRow(this);
      else
        clone.RowState = this.RowState;

      return clone;
    }

    /// <summary>
    /// A byte round trip replaces this row's values, state, action bits, identity and condition
    /// with the source's.
    /// </summary>
    public void LoadDataRow(ElredorDataRow sourceRow)
    {
      LoadBytes(sourceRow.SaveBytes());
    }

    /// <summary>
    /// Sets a new condition for this bermuda-object
    /// </summary>
    /// <param name="newCondition">
    /// The new condition
    /// </param>
    /// <remarks>
    /// Note: use AddCondition to AND or OR a new condition with an existing ElredorCondition
    /// </remarks>
    public void SetCondition(ElredorCondition newCondition)
    {
      condition=newCondition;
    }

    /// <summary>
    /// Adds a new condition to this bermuda-object, 
    /// with the given ElredorConditionCategoryType (Or/And)
    /// </summary>
    /// <param name="newCondition">The new ElredorCondition object</param>
    /// <param name="cat">The ElredorConditionCategoryType for the newCondition</param>
    public void AddCondition(ElredorCondition newCondition, ElredorConditionCategoryType cat)
    {
      // Without an existing condition the new one is set and the category is ignored. A category
      // other than And or Or leaves the condition unchanged.
      ElredorCondition oldCondition=GetCondition();
      if(oldCondition==null)
        SetCondition(newCondition);
      else if(cat==ElredorConditionCategoryType.And)
        SetCondition(oldCondition.And(newCondition));
      else if(cat==ElredorConditionCategoryType.Or)
        SetCondition(oldCondition.Or(newCondition));
    }

    /// <summary>
    /// Adds a new condition to this bermuda-object ANDed by default
    /// </summary>
    /// <param name="newCondition">The condition to add</param>
    public void AddCondition(ElredorCondition newCondition)
    {
      AddCondition(newCondition, ElredorConditionCategoryType.And);
    }

    /// <summary>
    /// Gets the ElredorCondition object for this bermuda-object
    /// </summary>
    /// <returns></returns>
    public ElredorCondition GetCondition()
    {
      return condition;
    }

    void IEditableObject.EndEdit()
    {
      EndEdit();
    }

    /// <summary>
    /// Clears edit mode, raises EndEdit to parents, then commits nested array rows still being
    /// edited.
    /// </summary>
    protected void EndEdit()
    {
      this.EditMode = false;
      OnChildEvent(new ChildDataEventArgs(this, ChildEventType.EndEdit));
      EndEditRecursive(false);
    }

    void IEditableObject.CancelEdit()
    {
      CancelEdit();
    }

    /// <summary>
    /// Same order as EndEdit, but the nested array rows still being edited are cancelled.
    /// </summary>
    protected void CancelEdit()
    {
      this.EditMode = false;
      OnChildEvent(new ChildDataEventArgs(this, ChildEventType.CancelEdit));
      EndEditRecursive(true);
    }


    void IEditableObject.BeginEdit()
    {
      BeginEdit();
    }

    /// <summary>
    /// Unlike EndEdit and CancelEdit, it does not reach into nested arrays.
    /// </summary>
    protected void BeginEdit()
    {
      this.EditMode = true;
      OnChildEvent(new ChildDataEventArgs(this, ChildEventType.BeginEdit));
    }

    private void OnChildEvent(ChildDataEventArgs e)
    {
      if (ChildEventHandler != null)
        ChildEventHandler(this, e);
    }

    /// <summary>
    /// Finds every existing attribute whose value is the same object as attrValue and sets or
    /// clears its dirty bit. This can flip the row between Unchanged and Modified.
    /// </summary>
    private void UpdateAttrDirtyState(object attrValue, bool dirty)
    {
      for (int i = 0; i < values.Length; i++)
      {
        ElredorDataColumn column = meta[i];
        if (AttributeExistent(column) && GetAttributeValue(i) == attrValue)
        {
          SetAttributeDirtyState(column, dirty);
        }
      }
    }

    /// <summary>
    /// Receives events from nested rows and tables. State, dirty and clean events update the dirty
    /// bit of the attribute holding the sender. CheckRowAddAllowed is checked against read-only
    /// arrays, and every other event is passed up with this row and the attribute name merged in.
    /// </summary>
    private void HandleDataChildEvent(object sender, ChildDataEventArgs e)
    {
      object tmpVal = null;
      switch (e.EventType)
      {
        case ChildEventType.RowStateChanged: 
          ElredorDataRowState[]states = (ElredorDataRowState[]) e.Info;
          // A child leaving Unchanged makes its attribute dirty, and a child returning to
          // Unchanged makes it clean. A change between Added and Modified leaves the bit alone.
          if (states[0] == ElredorDataRowState.Unchanged)
            UpdateAttrDirtyState(sender, true);
          else if (states[1] == ElredorDataRowState.Unchanged)
            UpdateAttrDirtyState(sender, false);

          if (RowStateChanged != null) RowStateChanged(this, 
            new ElredorRowStateChangedEventArgs(states[0], states[1]));
          return;
        case ChildEventType.Dirty:
          UpdateAttrDirtyState(sender, true);
          return;
        case ChildEventType.Clean:
          UpdateAttrDirtyState(sender, false);
          return;
        // An insert into a table is refused when the attribute holding that table is read-only.
        case ChildEventType.CheckRowAddAllowed:
          int noOfColumns = meta.Count;
          int currentSize = values.Length;
          for (int i = 0; i < noOfColumns && i < currentSize; i++)
          {
            tmpVal = GetAttributeValue(i);
            if (tmpVal != null && tmpVal.Equals(sender)
              && ElredorFlagUtil.ContainsFlag(values[i].Flags, AttributeReadOnlyFlag))
              throw new ElredorSystemException("Insert not allowed on array attribute " + meta.Type + "." + meta[i].Name);
          }
          return;
        
        case ChildEventType.UnmarshalComplete:
          return;
        // Forwarded once for each existing attribute holding the sender. A DeferredPopulate
        // request stops at the first match, so a listener receives it only once.
        default:
          // Tell our parent.
          e = e.MergeDataRow(this);			

          noOfColumns = meta.Count;
          currentSize = values.Length;

          for (int i = 0; i < noOfColumns; i++)
          {
            if (i >= currentSize)
              continue;

            tmpVal = null;
            AttrStatus attrStatus = values[i];
            if (ElredorFlagUtil.ContainsFlag(attrStatus.Flags, AttributeExistFlag))
              tmpVal = GetAttributeValue(i);

            if (tmpVal != null && tmpVal.Equals(sender))
            {
              OnChildEvent(e.MergeName(meta[i].Name));
              if (e.EventType == ChildEventType.DeferredPopulate)
                return;
            }
          }
          return;
      }
    }

    /// <summary>
    /// Only ElredorDataRow and ElredorDataTable values take part in the event chain; other values are
    /// ignored.
    /// </summary>
    private void UnsubscribeFromChild(object value)
    {
      if (value is ElredorDataRow)
      {
        ((ElredorDataRow)value).ChildEvent -= 
          new ChildDataEventHandler(this.HandleDataChildEvent);
      }
      else if (value is ElredorDataTable)
      {
        ((ElredorDataTable)value).ChildEvent -= 
          new ChildDataEventHandler(this.HandleDataChildEvent);
      }
    }

    /// <summary>
    /// Each call adds another handler, so subscribing twice to the same value delivers its events
    /// twice; callers pair it with UnsubscribeFromChild.
    /// </summary>
    private void SubscribeToChild(object value)
    {
      if (value is ElredorDataRow)
      {
        ((ElredorDataRow)value).ChildEvent += 
          new ChildDataEventHandler(this.HandleDataChildEvent);
      }
      else if (value is ElredorDataTable)
      {
        ((ElredorDataTable)value).ChildEvent += 
          new ChildDataEventHandler(this.HandleDataChildEvent);
      }
    }

		/// <summary>
		/// Serializes the row and lets ElredorBuffer render the bytes as text.
		/// </summary>
		public override string ToString()
		{
		  ElredorBuffer buffer = new ElredorBuffer();
			buffer.LoadBytes(SaveBytes());
			return buffer.ToString();
		}

		public string FormatPrimaryKey()
		{
			return FormatPrimaryKey(false);
		}

		public string FormatPrimaryKeyRef()
		{
			return FormatPrimaryKey(true) + "^";
		}

		/// <summary>
		/// Key columns are taken in name order and joined by '^', and a '^' inside a value becomes
		/// %5E. With includeRef each part is prefixed by the column name from ToUpperCaseName and
		/// '='. Example: values x^y and 7 give x%5Ey^7.
		/// </summary>
		private string FormatPrimaryKey(bool includeRef)
		{
			SortedList key = GetSortedPrimaryKey();
			string res = "";
			string s;
			foreach (ElredorDataColumn column in key.Values)
			{
				if (res.Length > 0)
					res += "^";
				if (includeRef)
					res = res + ElredorDataColumn.ToUpperCaseName(column.Name) + "=";
				if (column.Type == ElredorAttributeType.Date)
				{
					// Dates use the client system format and fall back to the attribute's ToString
					// when that yields an empty string.
					s = ((ElredorDateAttribute) this[column]).ToStringClientSysFormat();
					if (string.IsNullOrEmpty(s))
						s = this[column].ToString();

					res += s.Replace("^", "%5E");
				}
				else
					res += this[column].ToString().Replace("^", "%5E");
			}
			return res;
		}

		/// <summary>
		/// Reverses FormatPrimaryKey: the string must hold exactly one '^'-separated part per key
		/// column, in column-name order. Every failure is wrapped in ElredorSystemException.
		/// </summary>
		public void LoadPrimaryKey(string formattedPrimaryKey)
		{
			// Parts are assigned in the same name order FormatPrimaryKey uses, so key 7^x from
			// FormatPrimaryKey loads back into the same two columns.
			try
			{
				SortedList key = GetSortedPrimaryKey();
				string[] parts = formattedPrimaryKey.Split('^');

				if (parts.Length != key.Count)
					throw new ElredorSystemException("Cannot load primary key '" + formattedPrimaryKey + "' into row " + meta.Type);

				int ix = 0;
				object val;
				foreach (ElredorDataColumn column in key.Values)
				{
					// A successful TryParse turns %5E back into '^' through val.ToString();
					// otherwise the raw part goes to ParseKeyValue.
					if (this[column].TryParse(parts[ix], out val)) // Try to parse, if it fails, use value as is
					{
						if (val != null && column.Type.Equals(ElredorAttributeType.Enumeration) && column.EnumerationType != null)
						{
							// Enumeration keys are converted from name to display value before
							// they are set.
							val = ElredorTypedEnumeration.NameToDisplayValue(column.EnumerationType, (string) val);
						}

						column.SetValue(this, val != null ? val.ToString().Replace("%5E", "^") : null);
					}
					else
						column.SetValue(this, ParseKeyValue(column.PropertyType, parts[ix]));
					ix++;
				}
			}
			catch (Exception e)
			{
				throw new ElredorSystemException("Primary key '" + formattedPrimaryKey + "' is not valid.", e);
			}
		}

		/// <summary>
		/// Supports string, long, double, bool and DateTime and parses with the current culture.
		/// Any other property type throws.
		/// </summary>
		private object ParseKeyValue(Type type, string sValue)
		{
			if (type == typeof(string))
				return sValue;
			if (type == typeof(long))
				return long.Parse(sValue);
			if (type == typeof(double))
				return double.Parse(sValue);
			if (type == typeof(bool))
				return bool.Parse(sValue);
			if (type == typeof(DateTime))
				return DateTime.Parse(sValue);
			throw new ElredorSystemException("Cannot parse primary key column of type " + type);
		}

		/// <summary>
		/// Matches a %-wrapped expression, optionally inside angle brackets, such as %ID% or
		/// &lt;%A.B%&gt;.
		/// </summary>
		private static Regex QuotedFieldExp = new Regex("<*%.+?%>*");

		/// <summary>
		/// SortedList orders the key columns by name, so formatting and loading agree on the order;
		/// a duplicate name throws from Add.
		/// </summary>
		private SortedList GetSortedPrimaryKey()
		{
			SortedList res = new SortedList();
			foreach (ElredorDataColumn column in meta.PrimaryKey)
			{
				res.Add(column.Name, column);
			}
			return res;
		}

		/// <summary>
		/// Replaces each %path% with the value found by following the dot-separated path from this
		/// row. Example: Order %ID% with ID 42 gives Order 42. Null or invalid values become an
		/// empty string.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string Format(string format) 
		{
			string s = format;
			object exprValue;
			ElredorAttributeType type = ElredorAttributeType.Unknown;
			MatchCollection mc = QuotedFieldExp.Matches(format);

			foreach (Match m in mc)
			{
				string expr = m.Value.Trim('<', '>', '%');
				exprValue = null;
				ElredorDataColumn.GetValue(expr.Split('.'), this, ref type, ref exprValue);
				s = s.Replace(m.Value,
					exprValue == null || exprValue is ElredorInvalidValue ? "" : exprValue.ToString());
			}
			return s;
		}

		/// <summary>
		/// Marshals the row, compresses the bytes and Base64-encodes them; LoadConditionRow
		/// reverses each step in the opposite order.
		/// </summary>
		public static string FormatConditionRow(ElredorDataRow condition)
		{
			return Convert.ToBase64String(ElredorCompressionUtil.Compress(condition.SaveBytes()));
		}

		public static void LoadConditionRow(string formattedCondition, ElredorDataRow conditionRow)
		{
			conditionRow.LoadBytes(ElredorCompressionUtil.
				Decompress(Convert.FromBase64String(formattedCondition)));
		}
    #endregion

    #region Misc
    /// <summary>
    /// Flags 0 means Added, no action, no edit mode and an untouched new-row candidate. Nested
    /// values are not unsubscribed here.
    /// </summary>
    private void Reset()
    {
      if (DynamicMeta)
        meta = new ElredorDataColumnCollection();
      
      values = new AttrStatus[meta.Count];
      flags = 0;
      rowIdentity = System.Guid.NewGuid().ToString();
      condition = null;
    }

    #endregion

    #region Public interface

    /// <summary>
    /// Starts from an attribute-free clone carrying the same state and identity, then copies only
    /// what an update needs. Aggregates are skipped, and arrays are reduced to their own changes.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public ElredorDataRow GetChanges()
    {
      ElredorDataRow dr = this.Clone(false);
      ElredorDataColumn column;
      bool dirty;
      for (int i = 0; i < meta.Count; i++)
      {
        column = meta[i];
        dirty = AttributeIsDirty(column);
        // Primary key, OBJ_VERSION and OBJ_ID are always sent, so the receiver can identify the
        // row even when they are clean.
        if (dirty || meta.IsPrimaryKey(column) || column.Name == "OBJ_VERSION" || column.Name == "OBJ_ID" )
        {
          switch (column.Type)
          {
            case ElredorAttributeType.Aggregate:
              continue;
            case ElredorAttributeType.Array:
              ElredorDataTable dt = (ElredorDataTable) GetAttributeValue(column);
              dr.SetAttributeValue(column, dt.GetChangesAsTable());
              break;
            default:
              // The dirty bit is copied as it is, so key columns that were not edited stay clean
              // in the result.
              dr.SetAttributeValue(column, GetAttributeValue(column), dirty);
              break;
          }
        }
      }
      return dr;
    }

    /// <summary>
    /// Merges a reply into this row and leaves it Unchanged. Attributes missing on either side are
    /// skipped, aggregates and arrays merge recursively, and simple values are set without marking
    /// them dirty. A ColumnChanged event is raised at the end.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ApplyChanges(ElredorDataRow source)
    {
      // A deleted row is replaced whole by the source.
      if (this.RowState == ElredorDataRowState.Deleted)
      {
        LoadDataRow(source);
        return;
      }
      for (int i = 0; i < source.Columns.Count; i++)
      {

        ElredorDataColumn column = source.Columns[i];
        if (!source.AttributeExistent(column) || !this.Columns.AttributeExist(column.Name))
          continue;

        // Read-only attributes are updated only while the row is still Added.
        if (GetAttributeBoolFlag(this.Columns[column.Name], AttributeReadOnlyFlag) 
          && this.RowState != ElredorDataRowState.Added)
          continue;

        ElredorDataColumn targetColumn = this.Columns[column.Name];
        switch (targetColumn.Type)
        {
          case ElredorAttributeType.Aggregate:
            ElredorDataRow sourceADR = (ElredorDataRow) source.GetAttributeValue(column);
            ElredorDataRow targetADR = (ElredorDataRow) GetAttributeValue(targetColumn);
            targetADR.ApplyChanges(sourceADR);
            break;
          case ElredorAttributeType.Array:
            ElredorDataTable sourceArray = (ElredorDataTable) source.GetAttributeValue(column);
            ElredorDataTable targetArray = (ElredorDataTable) GetAttributeValue(targetColumn);
            targetArray.ApplyChanges(sourceArray);
            break;
          default:
            SetAttributeValue(targetColumn, source.GetAttributeValue(column), false);
            break;
        }
        SetAttributeDirtyState(targetColumn, false);
      }
      // Clears the state and any dirty bits still set, including those of attributes the source
      // did not carry.
      this.ClearDirty();
      this.OnChildEvent(new ChildDataEventArgs(this, ChildEventType.ColumnChanged));
    }

    public string RowIdentity
    {
      get { return rowIdentity; }
    }

    internal void SetRowIdentity(string rowIdentity)
    {
      this.rowIdentity = rowIdentity;
    }

    #region Deferred populate

    /// <summary>
    /// Builds a condition hierarchy that asks for one missing attribute. e.RowPath lists the real
    /// rows from the root down, and e.ChildPath names one more part than there are rows. Each level
    /// is an attribute-free clone, linked into its parent clone, and the result is the root clone.
    /// </summary>
    internal ElredorDataRow DeferredPopulateConditionFromEventArguments(ElredorDataPathEventArgs e, 
      ElredorDeferredPopulateStrategy strategy)
    {
      ElredorDataRow rootRow = null;

      string[] childPathParts =  e.ChildPath.Split(new char[]{'/'});
	
      // Example: RowPath [root, order] needs a ChildPath with three parts such as X/Orders/Lines.
      // Orders links the order clone into the root clone, and Lines is the attribute requested.
      if (childPathParts.Length != e.RowPath.Length + 1)
	      throw new ElredorSystemException("Cannot create deferred populate condition from childpath " + e.ChildPath);

      ElredorDataRow parent = null;
      ElredorDataRow parentEquivalent = null;

      // Clone() all rows to be included in the hiearchy. Set the target row
      // as Unchanged and mark only the requested array or aggregate as unchanged. 
      // Always set the primary key of the cloned row as unchanged to make the 
      // reader find the row.
      for (int rowIndex = 0; rowIndex < e.RowPath.Length; rowIndex++)
	    { 
	      ElredorDataRow eventRow = e.RowPath[rowIndex]; // Real row

	      // Clone(false) keeps state and identity, and ExcludeQueryResult then drops every
	      // attribute from the query.
	      ElredorDataRow condRow = eventRow.Clone(false); // Condition row
	      
	      if (rowIndex == 0)
	        rootRow = condRow;

	      condRow.ExcludeQueryResult();

	      // clone has state modified/added when a Clone() is done on a row with a pk including a null or empty value
	      if (condRow.RowState != ElredorDataRowState.Unchanged)
	      { 
	    	// A clone that is not Unchanged gets its primary key values copied directly from the
	    	// real row, flagged only as existing.
	    	ElredorDataColumnCollection pk = condRow.meta.PrimaryKey;
		    for (int cp_ix = 0; cp_ix < pk.Count; cp_ix++)
		    {
		      ElredorDataColumn pkColumn = pk[cp_ix];
		      int columnIndex = condRow.meta.IndexOf(pkColumn);				
          // avoid cloning presrevered attributes on deferred poupulate
          condRow.values[columnIndex].Value = eventRow.values[columnIndex].Value;
          condRow.values[columnIndex].Flags = AttributeExistFlag;
		    }
	      }

	    // If we are on a level in the child path
	    if (rowIndex > 0)
	    {
	      // The parent's path attribute receives this level's clone, directly in values, with no
	      // dirty bit, no event and RemoveNotAllowed set.
	      ElredorDataColumn idColumn = parent.meta[childPathParts[rowIndex]];
          int columnIndex = parent.meta.IndexOf(idColumn);
        ElredorAttributeType type = idColumn.Type;
		    switch (type)
		    {
		      case ElredorAttributeType.Array:
			    ElredorDataTable dataTable = condRow.meta.CreateTable();
			    dataTable.Rows.Add(condRow);
			    parent.values[columnIndex].Value = dataTable;
			    parent.values[columnIndex].Flags = AttributeExistFlag | ChildsDataPrepared | RowActionRemoveNotAllowed; // don't set as changed => avoid full update
			    break;
		      case ElredorAttributeType.Aggregate:
			    parent.values[columnIndex].Value = condRow;
                parent.values[columnIndex].Flags = AttributeExistFlag | ChildsDataPrepared | RowActionRemoveNotAllowed; // don't set as changed => avoid full update
                // An aggregate link copies the dirty bit from the real parent row.
                if (parentEquivalent.AttributeIsDirty(idColumn))
              ElredorFlagUtil.SetFlag(ref parent.values[columnIndex].Flags, AttributeDirtyFlag); // Dirty flag will force move
			    break;
          default: 
            throw new ElredorSystemException("Cannot set level " + childPathParts[rowIndex] + " in defered populate condition, must be array or aggregate attribute");
        }
	    }

	    // If we are on the last row - specialcare depending on deferredpopulatestrategy
	    if (rowIndex == e.RowPath.Length - 1)
	    {
		    // At the last real row, the next path part names the requested attribute.
		    ElredorDataColumn requestedColumn = condRow.meta[childPathParts[rowIndex + 1]];
		    if ((requestedColumn.Type == ElredorAttributeType.Array
			    || requestedColumn.Type == ElredorAttributeType.Aggregate)
		      && strategy == ElredorDeferredPopulateStrategy.OneLevelPerRequest
          && requestedColumn.ContainedRecordMeta != null)
		    {
		      int columnIndex = condRow.meta.IndexOf(requestedColumn);
		      // Create a single row for the subref

          ElredorDataRow requestedRow = requestedColumn.ContainedRecordMeta.CreateRow();
          // For an array or aggregate with known contained metadata under OneLevelPerRequest, one
          // Unchanged placeholder row stands for the child level.
          requestedRow.RowState = ElredorDataRowState.Unchanged;

          switch (requestedColumn.Type)
          {
            case ElredorAttributeType.Aggregate:
              // if our target table is an aggregate we have to check if the referece columns exist in the source
              for (int i = 0; i < requestedColumn.ReferenceMirrorColumns.Count; i++)
              {
                // For an aggregate, the mirrored reference attributes of the condition row are
                // included, so the child can be joined.
                condRow[requestedColumn.ReferenceMirrorColumns[i].MirrorAttributeName].IncludeQueryResult();
              }
              condRow.values[columnIndex].Value = requestedRow;
              condRow.values[columnIndex].Flags = AttributeExistFlag; // don't set as changed => avoid full update
              break;
            case ElredorAttributeType.Array:
              ElredorDataTable dataTable = requestedColumn.ContainedRecordMeta.CreateTable();
              dataTable.Rows.Add(requestedRow);
              condRow.values[columnIndex].Value = dataTable;
              condRow.values[columnIndex].Flags = AttributeExistFlag; // don't set as changed => avoid full update
              break;
          }           

		      // Exclude may have affected RowState
          requestedRow.ExcludeQueryResult();

		      // Within the placeholder only simple attributes are queried, so nested arrays,
		      // aggregates and binaries wait for later requests.
		      for (int i = 0; i < requestedRow.Columns.Count; i++)
		      {
			      ElredorDataColumn cc = requestedRow.meta[i];
			      if (IsSimpleDeferredPopulateColumn(cc))
              requestedRow[i].IncludeQueryResult();
		      }
		    }
		    else
		    {
          // Let the row determine the other values
          condRow.DeferredPopulateIncludeAttributes(childPathParts[rowIndex + 1], eventRow, strategy);		      
		    }
	    }
	      // prepare for next level
	      parent = condRow;
        // The real row is kept so the next level can read its attribute dirty bits.
        parentEquivalent = eventRow;
	    }

	    return rootRow;
    }

    /// <summary>
    /// Chooses which attributes of the last condition row to query. CompleteSubStructure takes all
    /// attributes missing in the real row. OneLevelPerRequest takes either the missing simple
    /// attributes or only the requested array, aggregate or binary.
    /// </summary>
    private void DeferredPopulateIncludeAttributes(string requestedColumnName, 
        ElredorDataRow dataSetRow, ElredorDeferredPopulateStrategy strategy)
    {
      ElredorDataColumn requestedColumn = meta[requestedColumnName];
	    bool requestedColumnSimpleType = IsSimpleDeferredPopulateColumn(requestedColumn);

	    // Ok, we are on the last column in the childpath and this is an array,aggregate or binary attribute
	    // Use strategy to determine children
	    switch (strategy)
      {
		    case ElredorDeferredPopulateStrategy.None:
			    throw new ArgumentOutOfRangeException("Cannot create deferred populate arguments for strategy ElredorDeferredPopulateStrategy.None");
		    case ElredorDeferredPopulateStrategy.CompleteSubStructure:
      		for (int i = 0; i < meta.Count; i++)
		      {
            if (! dataSetRow.AttributeExistent(meta[i]))
			          this[i].IncludeQueryResult();
		      }
			    break;						
		    case ElredorDeferredPopulateStrategy.OneLevelPerRequest:
			    if (requestedColumnSimpleType) // Include all binaries
            for (int i = 0; i < meta.Count; i++)
            {
               ElredorDataColumn c = meta[i];
               if (! dataSetRow.AttributeExistent(c) && IsSimpleDeferredPopulateColumn(c))
                 this[i].IncludeQueryResult();
            }
          else
            this[requestedColumn].IncludeQueryResult();
          break;
      }
    }

    /// <summary>
    /// Array, aggregate and binary attributes are the ones loaded on demand; everything else counts
    /// as simple here.
    /// </summary>
    private static bool IsSimpleDeferredPopulateColumn(ElredorDataColumn column)
    {
      return column.Type != ElredorAttributeType.Array
        && column.Type != ElredorAttributeType.Aggregate
        && !(column.Type == ElredorAttributeType.Binary);
    }

    /// <summary>
    /// Merges a deferred-populate reply into this row. Both rows must share the same metadata
    /// instance, as clones do. Only attributes existing in the source are merged, after both status
    /// arrays are grown to the column count.
    /// </summary>
    public void DeferredPopulateMerge(ElredorDataRow source)
    {
      if (!ReferenceEquals(source.meta, this.meta))
      {
        throw new ElredorSystemException("Cannot merge datarow " + source.Columns.Type + 
          " into " + Columns.Type + ". Metadata missmatch.");
      }

      if (values.Length < meta.Count)
        ExtendValues();

      if (source.values.Length < meta.Count)
        source.ExtendValues();

      for (int i = 0; i < meta.Count; i++) 
      {
        ElredorDataColumn column = meta[i];
        if (source.AttributeExistent(column))
        {
          DeferredPopulateMergeAttributeStatus(ref source.values[i], ref values[i]);
        }
      }
    }

    /// <summary>
    /// Rules per attribute: a null source always wins, flags included. Rows with equal identity
    /// merge recursively, and other rows replace the destination only while it is not dirty. Tables
    /// merge or are cloned in. Invalid source values are ignored, and simple values fill only a
    /// destination that neither exists nor is dirty.
    /// </summary>
    private void DeferredPopulateMergeAttributeStatus(ref AttrStatus src, ref AttrStatus dest)
    {
      if (src.Value == null)
      {
        dest.Value = null;
        dest.Flags = src.Flags;
        return;
      }

      ElredorDataRow sourceDataRow = (src.Value as ElredorDataRow); 
      if (sourceDataRow != null)
      {
        ElredorDataRow targetDataRow = dest.Value as ElredorDataRow;

        if (targetDataRow != null && targetDataRow.rowIdentity == sourceDataRow.rowIdentity)
        {
          targetDataRow.DeferredPopulateMerge(sourceDataRow);
        }
        else if (!ElredorFlagUtil.ContainsFlag(dest.Flags, AttributeDirtyFlag))
        {
          // The clone is attached to this row's event chain like any nested value.
          dest.Value = sourceDataRow.Clone();
          dest.Flags = src.Flags;
          SubscribeToChild(dest.Value);
        }
      }
      else if (src.Value is ElredorDataTable)
      {
        if (dest.Value is ElredorDataTable)
          ((ElredorDataTable)dest.Value).DeferredPopulateMerge((ElredorDataTable)src.Value);
        else
        {
          dest.Value = ((ElredorDataTable)src.Value).Clone();
          dest.Flags = src.Flags;
          SubscribeToChild(dest.Value);
        }
      }
      else if (src.Value is ElredorInvalidValue)
      {   
      }
      else if (!ElredorFlagUtil.ContainsFlag(dest.Flags, AttributeExistFlag) && !ElredorFlagUtil.ContainsFlag(dest.Flags, AttributeDirtyFlag))
      {
        // Not preserved, just copy value
        dest.Value = src.Value;
        dest.Flags = src.Flags;
      }
    }


    #endregion

    #endregion
    #region Equality members

    /// <summary>
    /// Equality is reference equality, the same as object.Equals.
    /// </summary>
    public override bool Equals(object obj)
    {
      return base.Equals(obj);
    }

    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    /// <summary>
    /// Two nulls are equal and one null is not; other pairs fall through to Equals.
    /// </summary>
    public static bool operator ==(ElredorDataRow obj1, ElredorDataRow obj2)
    {
      if (Object.ReferenceEquals(obj1, null) || Object.ReferenceEquals(obj2, null))
        return Object.ReferenceEquals(obj1, obj2);
      else
        return obj1.Equals(obj2);
    }

    public static bool operator !=(ElredorDataRow obj1, ElredorDataRow obj2)
    {
      return !(obj1 == obj2);
    }

    #endregion


    /// <summary>
    /// Sets the GetDefaults action, which Write sends as marker D.
    /// </summary>
    public void RequestDefaultValues()
    {
      ElredorFlagUtil.SetFlag(ref flags, RowActionGetDefaults);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public bool HasRequestDefaultValues
    { 
      get { return ElredorFlagUtil.ContainsFlag(flags, RowActionGetDefaults); }
    }

    /// <summary>
    /// The action bits within mask 240. The setter clears all of them before setting the new value,
    /// so assigning RowActionNone clears both actions.
    /// </summary>
    private int RowAction
    {
      get 
      {
        return ElredorFlagUtil.ReadIntFlag(flags, RowActionMask);
      }
      set
      {
        ElredorFlagUtil.ClearFlag(ref flags, RowActionMask);
        ElredorFlagUtil.SetFlag(ref flags, value);
      }
    }

    /// <summary>
    /// Each letter sets one bit independently, so DR or RD both give 48. An empty or unknown marker
    /// gives RowActionNone.
    /// </summary>
    private static int ParseActionMarker(string marker)
    {
      int action = RowActionNone;
      if (marker.IndexOf("D") != -1)
      {
        ElredorFlagUtil.SetFlag(ref action, RowActionGetDefaults);
      }
      if (marker.IndexOf("R") != -1)
      {
        ElredorFlagUtil.SetFlag(ref action, RowActionRemoveNotAllowed);
      }
      return action;
    }

    /// <summary>
    /// Letters come in fixed order: 48 gives DR, 16 gives D, 32 gives R.
    /// </summary>
    private static string FormatActionMarker(int action)
    {
      string res = "";
      if (ElredorFlagUtil.ContainsFlag(action, RowActionGetDefaults))
      {
        res = res + "D";
      }
      if (ElredorFlagUtil.ContainsFlag(action, RowActionRemoveNotAllowed))
      {
        res = res + "R";
      }
      return res;
    }

    /// <summary>
    /// False when RowActionRemoveNotAllowed is set, which makes SetRowState refuse Deleted outside
    /// unmarshaling.
    /// </summary>
    internal bool CanRemove
    {
      get
      {
        return !ElredorFlagUtil.ContainsFlag(flags, RowActionRemoveNotAllowed);
      }
    }

    #region Internal attribute methods supporting the attributes

    /// <summary>
    /// Adds a column of the attribute's type to the shared metadata and binds the attribute to it.
    /// values grows later, on the next ValidateColumn or indexer access.
    /// </summary>
    public ElredorAttribute Add(string name, ElredorAttribute attribute)
    {
      ElredorDataColumn column = meta.Add(name, attribute.GetAttributeType());
      attribute.SetColumn(column);
      attribute.SetRow(this);
      return attribute;
    }

    /// <summary>
    /// Every attribute helper calls this first. A foreign column throws, and a column added to
    /// shared metadata after values was sized grows values.
    /// </summary>
    private void ValidateColumn(ElredorDataColumn column)
    {
      int columnIndex = this.meta.IndexOf(column);

      if (columnIndex < 0)
      {
        throw new ElredorSystemException("Column " + column.Name + " is not part of " + this.meta.Type);
      }
      if (values.Length < columnIndex + 1)
        ExtendValues();
    }

    /// <summary>
    /// Copies the old entries into an array sized to the current column count; the new entries
    /// start with null values and no flags.
    /// </summary>
    private void ExtendValues()
    {
      AttrStatus[] temp = new AttrStatus[meta.Count];
      values.CopyTo(temp, 0);
      values = temp;
    }

    private void SetAttributeDirtyState(ElredorDataColumn column, bool value)
    {
      if (value)
        SetAttributeFlag(column, AttributeDirtyFlag);
      else 
        ClearAttributeFlag(column, AttributeDirtyFlag);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void SetAttributeReadOnly(ElredorDataColumn column, bool val)
    {
      if (val)
        SetAttributeFlag(column, AttributeReadOnlyFlag);
      else
        ClearAttributeFlag(column, AttributeReadOnlyFlag);
    }

    internal void SetAttributeValue(ElredorDataColumn column, object value)
    {
      SetAttributeValue(column, value, true);
    }

    /// <summary>
    /// Runs ColumnChanging validation and conversion before the read-only check, so a handler sees
    /// even values that are then refused. Read-only attributes can be set only while the row is
    /// Added.
    /// </summary>
    internal void SetAttributeValue(ElredorDataColumn column, object value, bool makeDirty)
    {
      ValidateColumn(column);
      ValidateValue(column, ref value);
      int columnIndex = this.meta.IndexOf(column);
      if (ElredorFlagUtil.ContainsFlag(values[columnIndex].Flags, AttributeReadOnlyFlag) && this.RowState != ElredorDataRowState.Added)
        throw new ElredorSystemException("Cannot update readonly attribute " + column.Name);
      SetAttributeValue(columnIndex, value, makeDirty);
    }

    /// <summary>
    /// Moves event subscription from the old value to the new one and marks the attribute as
    /// existing. With makeDirty it also marks it dirty, which can switch an Unchanged row to
    /// Modified, and raises ColumnChanged.
    /// </summary>
    private void SetAttributeValue(int index, object value, bool makeDirty)
    {
          UnsubscribeFromChild(values[index].Value);
          values[index].Value = value;
          SubscribeToChild(value);
          SetAttributeFlag(this.meta[index], AttributeExistFlag);
          if (makeDirty)
          {
            SetAttributeFlag(this.meta[index], AttributeDirtyFlag);
            ChildDataEventArgs eventArgs = new ChildDataEventArgs(this.meta[index],
					ChildEventType.ColumnChanged);
            OnChildEvent(eventArgs.MergeDataRow(this));
          }

          // Aggregates refresh their mirror columns from the new row; an invalid value clears them
          // through the null and true arguments.
          if (this.meta[index].Type == ElredorAttributeType.Aggregate)
          {
            if (value is ElredorInvalidValue)
              this.meta[index].UpdateMirrorColumns(this, null, true);
            else
              this.meta[index].UpdateMirrorColumns(this, value as ElredorDataRow, false);
          }
    }

    /// <summary>
    /// Aggregates take their mandatory state from IsReferenceColumnsManadatory instead of their own
    /// flag. Editability is the inverse of the read-only bit.
    /// </summary>
    internal ElredorAttributeInfo GetAttributeInfo(ElredorDataColumn column)
    {
      AttrStatus status = GetAttributeStatus(column);

      if (column.Type == ElredorAttributeType.Aggregate)
				return new ElredorAttributeInfo(column.GetValue(this, true), IsReferenceColumnsManadatory(column), !ElredorFlagUtil.ContainsFlag(status.Flags, AttributeReadOnlyFlag));
        // For aggregations, don't check attribute mandatory flag. This is handled by the mirror columns
      
      return new ElredorAttributeInfo(column.GetValue(this, true),
        ElredorFlagUtil.ContainsFlag(status.Flags, AttributeMandatoryFlag), !ElredorFlagUtil.ContainsFlag(status.Flags, AttributeReadOnlyFlag));
    }

    private AttrStatus GetAttributeStatus(ElredorDataColumn column)
    {
      ValidateColumn(column);
      return GetAttributeStatus(this.meta.IndexOf(column));
    }
    
    /// <summary>
    /// Takes a copy, then rereads values[columnIndex], because the deferred-populate listener and
    /// the auto-created default may both replace the entry meanwhile.
    /// </summary>
    private AttrStatus GetAttributeStatus(int columnIndex)
    {
      AttrStatus status = values[columnIndex];

      // Count-value attributes skip populate and default creation.
      if (!ElredorFlagUtil.ContainsFlag(status.Flags, RowStateModified))
      {
        if (!ElredorFlagUtil.ContainsFlag(status.Flags, AttributeExistFlag))
        {
          OnDeferredPopulate(this.meta[columnIndex]);
        }

        // A value still null after populate gets the column's auto-created default, stored without
        // dirty bit or ColumnChanged event.
        if (values[columnIndex].Value == null)
        {
          // Attribute is not preserved. Lets see if meta data has some information how default should be set
          object o = meta[columnIndex].AutoCreateValue();
          if (o != null)
            SetAttributeValue(columnIndex, o, false);
        }
      }

      return values[columnIndex];
    }

    internal object GetAttributeValue(ElredorDataColumn column)
    {
      AttrStatus status = GetAttributeStatus(column);
      return status.Value;
    }

    internal object GetAttributeValue(int index)
    {
      AttrStatus status = GetAttributeStatus(index);
      return status.Value;
    }

    /// <summary>
    /// Returns the stored count only when the count bit is set, otherwise -1.
    /// </summary>
    internal int GetAttributeCountValue(ElredorDataColumn column)
    {
      ValidateColumn(column);
      int columnIndex = this.meta.IndexOf(column);
      if (ElredorFlagUtil.ContainsFlag(values[columnIndex].Flags, RowStateModified))
        return (int)(values[columnIndex].Value);
      else
        return -1;
    }

    internal bool AttributeIsDirty(ElredorDataColumn column)
    {
      ValidateColumn(column);
      return ElredorFlagUtil.ContainsFlag(values[this.meta.IndexOf(column)].Flags, AttributeDirtyFlag);
    }

    /// <summary>
    /// Reads through GetAttributeValue, so the check may trigger deferred populate or default
    /// creation.
    /// </summary>
    internal bool AttributeIsNull(ElredorDataColumn column)
    {
      ValidateColumn(column);
      return (GetAttributeValue(column) == null);
    }

    /// <summary>
    /// Checks only the bit, without triggering populate, which is why the event and subscription
    /// code tests this first.
    /// </summary>
    internal bool AttributeExistent(ElredorDataColumn column)
    {
      ValidateColumn(column);
      int columnIndex = this.meta.IndexOf(column);
      return ElredorFlagUtil.ContainsFlag(values[columnIndex].Flags, AttributeExistFlag);
    }

    internal bool AttributeHasCountValue(ElredorDataColumn column)
    {
      ValidateColumn(column);
      int columnIndex = this.meta.IndexOf(column);
      return ElredorFlagUtil.ContainsFlag(values[columnIndex].Flags, RowStateModified);
    }

    /// <summary>
    /// Any action bit on the attribute also forces it into the buffer.
    /// </summary>
    internal bool ShouldMarshalAttribute(ElredorDataColumn column)
    {
      ValidateColumn(column);
      int columnIndex = this.meta.IndexOf(column);
      return AttributeExistent(column) 
              || AttributeHasCountValue(column) 
              || ElredorFlagUtil.ReadIntFlag(values[columnIndex].Flags,RowActionMask) != RowActionNone;
    }

    internal void WriteAttribute(BinaryWriter writer, ElredorDataColumn column)
    {
      ValidateColumn(column);
      int columnIndex = this.meta.IndexOf(column);
      ElredorAttribute.InternalWrite(writer, column, values[columnIndex]);
    }

    internal void ReadAttribute(ElredorTokenReader tr, ElredorDataColumn column)
    {
      ValidateColumn(column);
      int columnIndex = this.meta.IndexOf(column);
      ElredorAttribute.InternalRead(tr, column, ref values[columnIndex]);
    }

    /// <summary>
    /// Setting the dirty bit moves an Unchanged row to Modified; Added and Deleted rows keep their
    /// state.
    /// </summary>
    internal void SetAttributeFlag(ElredorDataColumn column, int flag)
    {
      ValidateColumn(column);
      ElredorFlagUtil.SetFlag(ref values[this.meta.IndexOf(column)].Flags, flag);
      if (this.RowState == ElredorDataRowState.Unchanged && ElredorFlagUtil.ContainsFlag(flag, AttributeDirtyFlag))
        this.RowState = ElredorDataRowState.Modified;
    }

    internal bool GetAttributeBoolFlag(ElredorDataColumn column, int flag)
    {
      ValidateColumn(column);
      return ElredorFlagUtil.ContainsFlag(values[this.meta.IndexOf(column)].Flags, flag);
    }

    internal int GetAttributeIntFlag(ElredorDataColumn column, int flag)
    {
      ValidateColumn(column);
      return ElredorFlagUtil.ReadIntFlag(values[this.meta.IndexOf(column)].Flags, flag);
    }

    /// <summary>
    /// Clearing the last dirty bit returns a Modified row to Unchanged. Example: one dirty column,
    /// cleared, CountDirtyChildren is 0, so the row becomes Unchanged and raises RowStateChanged.
    /// </summary>
    internal void ClearAttributeFlag(ElredorDataColumn column, int flag)
    {
      ValidateColumn(column);
      int columnIndex = this.meta.IndexOf(column);
      ElredorFlagUtil.ClearFlag(ref values[columnIndex].Flags, flag);
      if (this.RowState == ElredorDataRowState.Modified && ElredorFlagUtil.ContainsFlag(flag, AttributeDirtyFlag) && CountDirtyChildren() == 0)
      {
        this.RowState = ElredorDataRowState.Unchanged;
      }
    }

    /// <summary>
    /// Verifies the change of value and raises the ColumnChanging event. The
    /// value may also be altered by the eventhandler.
    /// </summary>
    /// <param name="column">Column containing the value.</param>
    /// <param name="value">Value to be set or replaced by event handler.</param>
    internal void ValidateValue(ElredorDataColumn column, ref object value)
    {
      // The old value is read first and may trigger deferred populate. Listeners can mark the
      // value invalid, and it is then stored wrapped with their error text instead of being
      // rejected.
      object oldValue = GetAttributeValue(column);
      ElredorDataEditValues editValues = new ElredorDataEditValues(oldValue, value, false, null);

      ChildDataEventArgs eventArgs = new ChildDataEventArgs(
        this, ChildEventType.ColumnChanging, editValues);
      this.OnChildEvent(eventArgs.MergeName(column.Name));

      if (editValues.IsInvalid)
      {
        value = new ElredorInvalidValue(value, editValues.ErrorText);
      }

      if ((value == null) || (value is ElredorInvalidValue))
        return;

      // Aggregates, arrays and values already of the column's property type pass unchanged.
      if (column.Type.Equals(ElredorAttributeType.Aggregate) || column.Type.Equals(ElredorAttributeType.Array) || value.GetType() == column.PropertyType)
        return;

      try
      {
        // Doubles are parsed in the current culture with white space, signs and a decimal point
        // allowed but no thousands separators. Other types go through Convert.ChangeType, and any
        // failure becomes ElredorValidationException.
        if (column.PropertyType == typeof(double))
          value = double.Parse(value.ToString(),
            System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite
            | System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowTrailingSign
            | System.Globalization.NumberStyles.AllowDecimalPoint);
        else value = Convert.ChangeType(value, column.PropertyType);
      }
      catch (Exception e)
      {
        throw new ElredorValidationException(value + " is not a valid " + column.Type + " value", e);
      }
    }

 		/// <summary>
 		/// Handles apply changes in recieved records - called due to call to base.
 		/// Checks for invalid values (non database values) and handles rejected changes
 		/// </summary>
 		/// <param name="source"></param>
    [EditorBrowsable(EditorBrowsableState.Never)]
 		public void ApplyInvalidValues(ElredorDataRow source)
 		{
 			for (int i = 0; i < source.Columns.Count; i++)
 			{
 				ElredorDataColumn column = source.Columns[i];
 				if (!source.AttributeExistent(column) || !this.Columns.AttributeExist(column.Name))
 					continue;
 
 				ElredorDataColumn targetColumn = this.Columns[column.Name];
          // Reading the status also gives deferred populate and default creation their chance for
          // the target attribute.
          AttrStatus targetStatus = GetAttributeStatus(targetColumn);
 				switch (targetColumn.Type)
 				{
 					case ElredorAttributeType.Aggregate:
               // Don't populate if it exists in the record
               if (ElredorFlagUtil.ContainsFlag(targetStatus.Flags, AttributeReadOnlyFlag))
                  continue;
 						ElredorDataRow sourceADR = (ElredorDataRow) source.GetAttributeValue(column);
						ElredorDataRow targetADR = (ElredorDataRow) GetAttributeValue(targetColumn);
						targetADR.ApplyInvalidValues(sourceADR);
						break;
 					case ElredorAttributeType.Array:
 						// Don't populate if it exists in the record
 						if (ElredorFlagUtil.ContainsFlag(targetStatus.Flags, AttributeReadOnlyFlag))
 							continue;
 						ElredorDataTable sourceArray = (ElredorDataTable) source.GetAttributeValue(column);
						ElredorDataTable targetArray = (ElredorDataTable) GetAttributeValue(targetColumn);
						targetArray.ApplyInvalidValues(sourceArray);
 						break;
 					default:
 						// Simple values are copied, and marked dirty, only when the source holds
 						// an invalid value.
 						if (!source.GetAttributeInfo(column).IsValid)
             {
               SetAttributeValue(targetColumn, source.GetAttributeValue(column), true);
             }
 						break;
 				}
 			}
 			OnChildEvent(new ChildDataEventArgs(this, ChildEventType.ColumnChanged));
 		}

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MergeInvalidValues(ElredorDataRow invalid)
    {
      // Both rows must carry the same identity, as a clone and its original do.
      if (rowIdentity != invalid.rowIdentity)
        throw new ElredorSystemException("Unable to merge two records with not matching row identity");
      ApplyInvalidValues(invalid);
    }
 
 		/// <summary>
 		/// Replaces each ElredorInvalidValue with the value it wraps and keeps the dirty state. It
 		/// recurses into aggregate rows and the rows of every table value.
 		/// </summary>
 		internal void ClearInvalidValues()
 		{
      for (int i = 0; i < values.Length; i++)
      {
        object attributeValue = GetAttributeValue(i);
        ElredorDataColumn column = meta[i];
        if (column.Type == ElredorAttributeType.Aggregate)
        {
          ClearInvalidValue(this[i], attributeValue);
          if (attributeValue is ElredorDataRow)
            ((ElredorDataRow)attributeValue).ClearInvalidValues();
        }
        else if (attributeValue is ElredorDataTable)
        {
          foreach (ElredorDataRow row in ((ElredorDataTable)(attributeValue)).Rows)
            row.ClearInvalidValues();
        }
        else
        {
          ClearInvalidValue(this[i], attributeValue);
        }
      }
 		}
    
    /// <summary>
    /// Only attributes reporting an invalid value that is really stored as ElredorInvalidValue are
    /// changed.
    /// </summary>
    private void ClearInvalidValue(ElredorAttribute attr, object attributeValue)
    {
      if (attr.IsInvalidValue)
      {
        ElredorInvalidValue invValue = attributeValue as ElredorInvalidValue;
        if (invValue != null)
          attr.SetInternalValue(invValue.Value, attr.Dirty);
      }
    }

    /// <summary>
    /// Checks dirty or new simple attributes for mandatory values and all attributes for invalid
    /// ones. Failing attributes become ElredorInvalidValue and raise ValidateRowError, and all errors
    /// are collected instead of stopping at the first. Deleted rows only drop their invalid values
    /// and always pass.
    /// </summary>
    internal bool ValidateRow()
    {
      if (RowState == ElredorDataRowState.Deleted)
      {
        ClearInvalidValues();
        return true;
      }
      bool valid = true;
			
      for (int i = 0; i < values.Length; i++)
      {
        object attributeValue = GetAttributeValue(i);
        ElredorDataColumn column = meta[i];

        // Aggregate rows are validated only when Added or Modified; their result is combined with
        // the others, not returned early.
        if (column.Type == ElredorAttributeType.Aggregate)
        {
          ElredorDataRow adr = attributeValue as ElredorDataRow; 
          if (adr != null && (adr.RowState == ElredorDataRowState.Added || adr.RowState == ElredorDataRowState.Modified))
            valid &= adr.ValidateRow();
          continue;
        }
        if (attributeValue is ElredorDataTable)
        {
          if (!((ElredorDataTable)attributeValue).ValidateTable())
            valid = false;
          continue;
        }

        ElredorAttribute attribute = this[i];
        // Ok, simple attribute
        ElredorAttributeInfo attrInfo = GetAttributeInfo(meta[i]);
        // Mandatory values are checked only for dirty attributes or in new rows, and IsValueEmpty
        // counts null, DBNull and an empty string as empty.
        if (attribute.Dirty || RowState == ElredorDataRowState.Added)
        {
          // Dirty or new, validate mandatory
          if (attrInfo.Mandatory && IsValueEmpty(GetAttributeValue(i)))
          {
            SetAttributeValue(i,
              new ElredorInvalidValue(values[i].Value, "Mandatory field."), true);
            OnChildEvent(new ChildDataEventArgs(meta[i], ChildEventType.ValidateRowError,
                                                "Mandatory column _CHILDPATH_ have no value"));

            valid = false;
						
            // If this field has mirror columns in an Aggregate record - inforce the ADR to be invalid
            SetAggregateInvalidFromMirror(column);
            // An attribute that failed the mandatory check is not checked again for validity, so
            // it reports one error.
            continue;
          }
        } 
        // Invalid values are reported even on clean attributes.
        if (!attrInfo.IsValid)
        {
          OnChildEvent(new ChildDataEventArgs(meta[i], ChildEventType.ValidateRowError,
            "Value for _CHILDPATH_ is not valid"));
          valid = false;
        }
        
      } // end for
      return valid;
    }

		/// <summary>
		/// Marks each aggregate invalid when the failing column is one of its mirror attributes and
		/// all its reference columns are mandatory.
		/// </summary>
		private void SetAggregateInvalidFromMirror(ElredorDataColumn mirrorColumn)
		{									
			for (int i = 0; i < values.Length; i++)
			{
				ElredorDataColumn column = meta[i];				
				if (column.Type == ElredorAttributeType.Aggregate)
				{
					foreach (ElredorReferenceMirrorColumn r in column.ReferenceMirrorColumns)
					{
						if (r.MirrorAttributeName == mirrorColumn.Name && IsReferenceColumnsManadatory(column))
						{
							SetAttributeValue(i,
								new ElredorInvalidValue(values[i].Value, "Mandatory field."), true);
							OnChildEvent(new ChildDataEventArgs(column, ChildEventType.ValidateRowError,
								"Mandatory column _CHILDPATH_ have no value"));							
						}
					}
				}								
			}    
		}

		/// <summary>
		/// True only when the aggregate has at least one mirror column and every mirror attribute
		/// present in the metadata carries the mandatory bit. Mirror names missing from the
		/// metadata are skipped.
		/// </summary>
		private bool IsReferenceColumnsManadatory(ElredorDataColumn column)
		{
			if (column.ReferenceMirrorColumns != null && column.ReferenceMirrorColumns.Count > 0)
			{
				string colName = null;
				//check if all reference columns exsists for this aggregate and check dirty flag and value
				foreach (ElredorReferenceMirrorColumn r in column.ReferenceMirrorColumns)
				{
					colName = r.MirrorAttributeName;
					if (meta.AttributeExist(colName) && !GetAttributeBoolFlag(meta[colName], AttributeMandatoryFlag))
						return false;
				}
				return true;
			}
			return false;
		}
    
		private bool IsValueEmpty(object value)
    {
      return (value == null) || value.Equals(System.DBNull.Value) || (value is string && ((string)value).Length == 0);
    }
 
    #region IDataErroInfo Members

    string IDataErrorInfo.this[string columnName]
    {
      get
      {
        // The existence bit is checked first, so asking for an error never triggers deferred
        // populate. Unknown or not-yet-loaded columns report null.
        if ( meta.AttributeExist(columnName)  && GetAttributeBoolFlag(Columns[columnName], AttributeExistFlag))
        {
          ElredorAttributeInfo attrInfo = GetAttributeInfo(Columns[columnName]);
          if (!attrInfo.IsValid)
            return ((ElredorInvalidValue)attrInfo.Value).ErrorText;
        }
        return null;
      }
    }

    string IDataErrorInfo.Error
    {
      get { return this.Error; }
    }

    /// <summary>
    /// Collects DisplayName: error text for every existing invalid attribute, one per line, and
    /// returns null when there is none.
    /// </summary>
    protected string Error
    {
      get 
      {
        string retString="";
        ElredorAttributeInfo attrInfo;
        
        for (int i = 0; i < Count; i++)
        {
          if(this.GetAttributeBoolFlag(Columns[i], AttributeExistFlag))
          {
            attrInfo = GetAttributeInfo(Columns[i]);
            if (!attrInfo.IsValid)
            {
              if (retString.Length>0)
                retString+="\n";
              retString+= this[i].Column.DisplayName + ": " + ((ElredorInvalidValue)attrInfo.Value).ErrorText;
            }
          }
        }
        if (retString.Length > 0)
          return retString;
        else
          return null;
      }
    }
    #endregion

    #endregion
  }
}
