/*
 * Holds a collection of tables and turns the internal child events they forward into public events
 * while tracking edit and dirty state. Each constructor wires the table collection's ChildEvent to
 * HandleDataChildEvent and its CollectionChanged to TablesChanged. The parameterless constructor
 * also records the instance in a per-thread list of weak references, which DisposeCachedDataSets
 * walks. ChildDataEventArgs builds a child path and a row path as an event bubbles up. The
 * remaining classes carry the public events' data, including the edit verdict that ColumnChanging
 * handlers hand back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Weltador.Elredor.Data
{
    /// <summary>
    /// Represents data structure.
    /// </summary>
    [DesignerAttribute("Weltador.Elredor.Data.Design.ElredorDataSetDesigner, Weltador.Elredor.Data.Design, Version=1.1.0.0, Culture=neutral, PublicKeyToken=ff90f512e10aef0d")]
    public class ElredorDataSet : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
    {
        // The number of levels of data we create recursively on SetDataSource() design time.
        private const int MAX_DESIGNER_DEMO_DATA_LEVELS = 4;

        #region Constructors
        /// <summary>
		/// Initializes a new instance of the <see cref="ElredorDataSet"/> class.
		/// </summary>
        public ElredorDataSet()
        {
            ElredorDataSetConstructor();

            // The list is ThreadStatic, so it starts out null on each thread and is created here
            // on first use.
            if (cachedDataSets == null)
                cachedDataSets = new List<WeakReference>();
            // A weak reference does not keep the data set alive, so collected instances simply
            // show up with a null Target later.
            cachedDataSets.Add(new WeakReference(this));
        }

        /// <summary>
		/// Initializes a new instance of the <see cref="ElredorDataSet"/> class
		/// with the specified <see cref="Container"/>.
		/// </summary>
		/// <param name="container">
		/// The <see cref="Container"/> to which this <see cref="ElredorDataSet"/>
		/// should be added.
		/// </param>
        public ElredorDataSet(IContainer container)
        {
            ElredorDataSetConstructor();

            // The tables are created and wired before this check, and this constructor does not
            // add the instance to the per-thread list.
            if (container == null)
                throw new ArgumentNullException("container");
            container.Add(this);
        }

        private void ElredorDataSetConstructor()
        {
            this.tables = new ElredorDataTableCollection();
            this.tables.ChildEvent += new ChildDataEventHandler(this.HandleDataChildEvent);
            this.tables.CollectionChanged += new CollectionChangeEventHandler(this.TablesChanged);
        }
        #endregion

        #region Disposal
        /// <summary>
        /// Disposes every data set still alive that was made with the parameterless constructor on
        /// the calling thread, then empties that thread's list; lists on other threads are not
        /// touched.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        static public void DisposeCachedDataSets(bool disposing)
        {
            if (cachedDataSets == null)
                return;
            foreach (WeakReference w in cachedDataSets)
            {
                ElredorDataSet ds = w.Target as ElredorDataSet;
                if (ds != null)
                {
                    ds.Dispose(disposing);
                    w.Target = null;
                }
            }
            cachedDataSets.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.tables != null)
                {
                    // Removing a freshly created delegate works because delegate equality compares
                    // target and method. After this, Tables returns null.
                    this.tables.ChildEvent -= new ChildDataEventHandler(this.HandleDataChildEvent);
                    this.tables.CollectionChanged -= new CollectionChangeEventHandler(this.TablesChanged);
                    this.tables = null;
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Public Methods
        /// <summary>
		/// Validates all tables in the data set.
		/// </summary>
        public bool Validate()
        {
            bool retVal = true;
            // Every table is validated even after one fails; the result is true only if all pass,
            // and it is true when there are no tables.
            foreach (ElredorDataTable table in Tables)
                if (!table.ValidateTable())
                    retVal = false;
            return retVal;
        }
        #endregion

        #region Internal Methods and Properties
        internal void Refresh()
        {
        }
        #endregion

        #region Event handlers of Tables property
        private void TablesChanged(object sender, CollectionChangeEventArgs e)
        {
            this.Refresh();
        }
        #endregion

        #region Internal Event handling
        private void HandleDataChildEvent(object sender, ChildDataEventArgs e)
        {
            switch (e.EventType)
            {
                // BeginEdit sets edit mode, while EndEdit and CancelEdit clear it. EditModeChanged
                // is raised for each of these events, even when the mode was already in that
                // state.
                case ChildEventType.BeginEdit:
                    editMode = true;
                    if (EditModeChanged != null)
                        EditModeChanged(this, new EventArgs());
                    break;

                case ChildEventType.EndEdit:
                    editMode = false;
                    if (EditModeChanged != null)
                        EditModeChanged(this, new EventArgs());
                    break;

                case ChildEventType.CancelEdit:
                    editMode = false;
                    if (EditModeChanged != null)
                        EditModeChanged(this, new EventArgs());
                    break;

                // A count is kept instead of a flag, so DirtyStateChanged fires only on the step
                // from 0 to 1 and on the step back to 0. Example: Dirty, Dirty, then Clean leaves
                // the count at 1, Dirty stays true, and only the first Dirty raised the event.
                case ChildEventType.Dirty:
                    dirtyChildrenCount++;
                    if (dirtyChildrenCount==1)
                        if (DirtyStateChanged!=null)
                            DirtyStateChanged(this,new EventArgs());
                    break;

                case ChildEventType.Clean:
                    dirtyChildrenCount--;
                    if (dirtyChildrenCount==0)
                        if (DirtyStateChanged!=null)
                            DirtyStateChanged(this,new EventArgs());
                    break;

                case ChildEventType.ColumnChanging:
                    if (this.ColumnChanging != null)
                    {
                        // Handlers receive a copy of the values. IsInvalid and ErrorText are
                        // written back into the ElredorDataEditValues that came with the event, which
                        // is how a handler's verdict reaches the sender.
                        ElredorDataEditValues editInfo = (ElredorDataEditValues)e.Info; // alias
                        // All handlers share this one args object, so a later handler sees
                        // IsInvalid and ErrorText as an earlier one left them.
                        ElredorDataEditEventArgs args = new ElredorDataEditEventArgs(e.ChildPath, e.RowPath, editInfo);
                        this.ColumnChanging(this, args);
                        ((ElredorDataEditValues)e.Info).NewValue = args.NewValue;
                        ((ElredorDataEditValues)e.Info).IsInvalid = args.IsInvalid;
                        ((ElredorDataEditValues)e.Info).ErrorText = args.ErrorText;
                    }
                    break;

                case ChildEventType.ColumnChanged:
                    if (this.ColumnChanged != null)
                        this.ColumnChanged(
                            this,
                            new ElredorDataPathEventArgs(e.ChildPath, e.RowPath));
                    break;

                case ChildEventType.DeferredPopulate:
                    if (this.DeferredPopulate != null)
                        this.DeferredPopulate(
                            this,
                            new ElredorDataPathEventArgs(e.ChildPath, e.RowPath));
                    break;

                // For RowAdded, Info is the int index supplied when the row was inserted.
                case ChildEventType.RowAdded:
                    if (this.RowAdded != null)
                        this.RowAdded(
                            this,
                            new ElredorRowCollectionChangedEventArgs(
                                e.ChildPath,
                                e.RowPath,
                                (int)e.Info));
                    break;
                // For RowRemoved, Info must be an object array whose element 1 is the int index;
                // element 0 is not read here.
                case ChildEventType.RowRemoved:
                    if (this.RowRemoved != null)
                        this.RowRemoved(
                            this,
                            new ElredorRowCollectionChangedEventArgs(
                                e.ChildPath,
                                e.RowPath,
                                (int)((object[])e.Info)[1]));
                    break;
                case ChildEventType.ValidateRowError:
                    // For ValidateRowError, Info is a message string, and its _CHILDPATH_
                    // placeholder is replaced with the event's child path before tracing.
                    ElredorTrace.WriteLine(((string)e.Info).Replace("_CHILDPATH_", e.ChildPath));
                    break;

                // UnmarshalComplete and any event type without a case raise no public event.
                case ChildEventType.UnmarshalComplete:
                    // ignore
                    break;
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
		/// Gets the collection of tables contained in the data set (Read-only).
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [ListBindable(false)]
        public ElredorDataTableCollection Tables
        {
            get
            {
                return this.tables;
            }
        }

        /// <summary>
		/// Gets a value indicating whether any data in the data set has been changed (Read-Only).
		/// </summary>
        [Browsable(false)]
        public bool Dirty
        {
            get
            {
                // Derived from the count of Dirty minus Clean events, so any positive balance
                // means dirty.
                return dirtyChildrenCount > 0;
            }
        }

        [Browsable(false)]
        public bool EditMode
        {
            get { return editMode; }
        }
        #endregion

        #region Public Events
        public event ElredorDataEditEventHandler ColumnChanging;
        public event ElredorDataPathEventHandler ColumnChanged;
        public event ElredorRowCollectionChangedEventHandler RowAdded;
        public event ElredorRowCollectionChangedEventHandler RowRemoved;
        public event ElredorDataPathEventHandler DeferredPopulate;
        public event EventHandler DirtyStateChanged;
        public event EventHandler EditModeChanged;
        #endregion

        #region ISupportInitialize Members
        public void BeginInit()
        {
        }

        public void EndInit()
        {
            this.Refresh();
        }
        #endregion


        #region Private variables
        private bool editMode = false;
        /// <summary>
        /// Changed only by Dirty and Clean child events; nothing else in this class resets it.
        /// </summary>
        private int dirtyChildrenCount;

        private ElredorDataTableCollection tables;
        /// <summary>
        /// Each thread has its own list, which holds only data sets constructed on that thread.
        /// </summary>
        [ThreadStatic]
        private static List<WeakReference> cachedDataSets;
        #endregion


        #region Demo data

        /// <summary>
        /// Adds one sample row to the first table when that table's columns name a row type, then
        /// fills nested values recursively.
        /// </summary>
        private void BuildDesignerDemoData()
        {
            if (this.tables.Count > 0 && this.tables[0].Columns.ObjectType != null)
            {
                this.tables[0].Rows.Add(BuildDesignerDemoRow(0, this.tables[0].Columns.ObjectType));
            }
        }

        private ElredorDataRow BuildDesignerDemoRow(int indent, Type type)
        {
            // The row type must have a public parameterless constructor, because it is invoked
            // with no arguments.
            ElredorDataRow row = (ElredorDataRow)type.GetConstructor(new Type[] { }).Invoke(new object[] { });
            for (int i = 0; i < row.Columns.Count; i++)
            {
                BuildDesignerDemoAttributeValue(indent, row[row.Columns[i].Name]);
            }
            return row;
        }

        private void BuildDesignerDemoAttributeValue(int indent, ElredorAttribute attr)
        {
            // The top row is level 0, and a row built at level 4 gets no values filled. Nesting
            // therefore stops with rows at levels 0 through 4.
            if (indent == MAX_DESIGNER_DEMO_DATA_LEVELS)
                return;
            ElredorAttributeType t = attr.GetAttributeType();
            
            // Binary values need no contained type. Array and Aggregate values are skipped when
            // the column has no contained record type.
            if(t!=ElredorAttributeType.Binary)
            {
                if(attr.Column.ContainedRecordMeta==null || attr.Column.ContainedRecordMeta.ObjectType==null)
                    return;
            }
            // Only Array, Aggregate and Binary values get demo content; all other types are left
            // as they are.
            switch (t)
            {
                case ElredorAttributeType.Array:
                    ElredorArrayAttribute arr = (ElredorArrayAttribute)attr;
                    arr.GetValue().Rows.Add(BuildDesignerDemoRow(indent + 1, attr.Column.ContainedRecordMeta.ObjectType));
                    break;
                case ElredorAttributeType.Aggregate:
                    ElredorAggregateAttribute agg = (ElredorAggregateAttribute)attr;
                    agg.SetValue(BuildDesignerDemoRow(indent + 1, attr.Column.ContainedRecordMeta.ObjectType));
                    break;
                case ElredorAttributeType.Binary:
                    ElredorBinaryAttribute bin = (ElredorBinaryAttribute)attr;
                    // Binary values get an empty byte array rather than sample content.
                    bin.SetValue(new byte[0]);
                    break;
            }
        }

        #endregion

    }

    /// <summary>
    /// Provides data for events that refer to a child path and a path of data rows.
    /// </summary>
    public class ElredorDataPathEventArgs : System.EventArgs
    {
        #region Construction and Disposal

        private string childPath;
        private ElredorDataRow[] rowPath;

        /// <summary>
        /// Initializes a new instance of the <see cref="ElredorDataPathEventArgs"/> class.
        /// </summary>
        /// <param name="childPath">The path of the child that raised the event.</param>
        /// <param name="rowPath">The data rows leading to the child.</param>
        public ElredorDataPathEventArgs(string childPath, ElredorDataRow[] rowPath)
        {
            this.childPath = childPath;
            this.rowPath = rowPath;
        }

        #endregion

        #region Properties

        public string ChildPath
        {
            get { return childPath; }
            set { childPath = value; }
        }

        public ElredorDataRow[] RowPath
        {
            get { return rowPath; }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Uses RowPath[0], the row that MergeDataRow prepended last, to build the condition row,
        /// so RowPath must hold at least one row.
        /// </summary>
        public ElredorDataRow CreateDeferredPopulateCondition(ElredorDeferredPopulateStrategy strategy)
        {
            return this.rowPath[0].DeferredPopulateConditionFromEventArguments(this, strategy);
        }
        #endregion
    }

    #region Internal eventhandling classes
    /// <summary>
    /// Internal event data that carries an event type and an Info object, whose meaning depends on
    /// the type, plus the inherited child path and row path.
    /// </summary>
    internal class ChildDataEventArgs : ElredorDataPathEventArgs
    {
        private ChildEventType eventType;
        private object info;

        private ChildDataEventArgs(string name, ElredorDataRow[] rowPath): base(name, rowPath)
        {
        }

        /// <summary>
        /// Collection-level events start with an empty name and no rows.
        /// </summary>
        internal ChildDataEventArgs(ChildEventType eventType, object info): base("", null)
        {
            this.eventType = eventType;
            this.info = info;
        }

        /// <summary>
        /// A column or table event starts the child path with that object's name, with no rows yet.
        /// </summary>
        internal ChildDataEventArgs(
            ElredorDataColumn column, 
            ChildEventType eventType, 
            object info = null) : base(column.Name, null)
        {
            this.eventType = eventType;
            this.info = info;
        }

        /// <summary>
        /// A row event starts the row path with that row and leaves the name empty.
        /// </summary>
        internal ChildDataEventArgs(
            ElredorDataRow row, 
            ChildEventType eventType, 
            object info = null) : base("", new ElredorDataRow[] { row })
        {
            this.eventType = eventType;
            this.info = info;
        }

        internal ChildDataEventArgs(
            ElredorDataTable table, 
            ChildEventType eventType, 
            object info) : base(table.Name, null)
        {
            this.eventType = eventType;
            this.info = info;
        }

        internal ChildEventType EventType
        {
            get { return this.eventType; }
        }



        internal object Info
        {
            get { return this.info; }
        }


        /// <summary>
        /// Returns a new args object and leaves this one unchanged. Example: ChildPath "Col" merged
        /// with "Table" gives "Table/Col". A ChildPath that ElredorString.IsEmpty reports as empty
        /// gives just "Table".
        /// </summary>
        internal ChildDataEventArgs MergeName(string newName)
        {
            string mergedName = "";
            if (ElredorString.IsEmpty(this.ChildPath))
                mergedName = newName;
            else
                mergedName = newName + "/" + this.ChildPath;
            ChildDataEventArgs result = 
                new ChildDataEventArgs(mergedName, this.RowPath);
            // Type and info are set through the fields because the private constructor takes only
            // name and rows.
            result.info = this.info;
            result.eventType = this.eventType;
            return result;
        }

        /// <summary>
        /// Returns a new args object with newRow at index 0. Example: path [A] merged with B gives
        /// [B, A], and a null path gives [B]. The loop copies into index i+1 to leave index 0 free.
        /// </summary>
        internal ChildDataEventArgs MergeDataRow(ElredorDataRow newRow)
        {
            ElredorDataRow[] path;
            if (this.RowPath == null)
                path = new ElredorDataRow[1];
            else
            {
                path = new ElredorDataRow[this.RowPath.Length + 1];
                for (int i = 0; i < this.RowPath.Length; i++)
                    path[i+1] = this.RowPath[i];
            }
            path[0] = newRow;
            ChildDataEventArgs result = 
                new ChildDataEventArgs(this.ChildPath, path);
            result.info = this.info;
            result.eventType = this.eventType;
            return result;
        }
    }
    #endregion

    #region Public event handling argument definitions
    /// <summary>
    /// Provides data about a change of the state of a data row.
    /// </summary>
    public class ElredorRowStateChangedEventArgs : EventArgs
    {
        #region Private variables
        private ElredorDataRowState oldState = ElredorDataRowState.Unchanged;
        private ElredorDataRowState newState = ElredorDataRowState.Unchanged;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance with the row state before and after the change.
        /// </summary>
        /// <param name="oldState">Row state before the change.</param>
        /// <param name="newState">Row state after the change.</param>
        public ElredorRowStateChangedEventArgs(ElredorDataRowState oldState, ElredorDataRowState newState)
        {
            this.oldState = oldState;
            this.newState = newState;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Row state before the change.
        /// </summary>
        public ElredorDataRowState OldState
        {
            get { return oldState; }
        }

        /// <summary>
        /// Row state after the change.
        /// </summary>
        public ElredorDataRowState NewState
        {
            get { return newState; }
        }
        #endregion
    }

    /// <summary>
    /// Contains the ColumnChanging event data.
    /// </summary>
    public class ElredorDataEditEventArgs : ElredorDataPathEventArgs
    {
        #region Private variables
        /// <summary>
        /// Copies of the fields of the ElredorDataEditValues passed in; only IsInvalid and
        /// ErrorText can be changed by handlers.
        /// </summary>
        private object oldValue;
        private object newValue;
        private bool isInvalid;
        private string errorText;
        #endregion

        #region Constructor
        /// <summary>
        /// Info must be a ElredorDataEditValues. The values are copied, so changes to these args reach
        /// the sender only through the write-back in HandleDataChildEvent.
        /// </summary>
        internal ElredorDataEditEventArgs(string childPath, ElredorDataRow[] rowPath, object info)
            : base(childPath, rowPath)
        {
            oldValue = ((ElredorDataEditValues)info).OldValue;
            newValue = ((ElredorDataEditValues)info).NewValue;
            isInvalid = ((ElredorDataEditValues)info).IsInvalid;
            errorText = ((ElredorDataEditValues)info).ErrorText;
        }
        #endregion

        #region Public properties
        /// <summary> Gets the previous value. </summary>
        /// <value>Object value.</value>
        public object OldValue
        {
            get { return oldValue; }
        }

        /// <summary>
        /// Gets the new value.
        /// </summary>
        public object NewValue
        {
            get { return newValue; }
        }

        /// <summary>
        /// A handler sets this to reject the new value. HandleDataChildEvent copies it back to the
        /// sender's ElredorDataEditValues after all handlers have run.
        /// </summary>
        public bool IsInvalid
        {
            get { return isInvalid; }
            set { isInvalid = value; }
        }

        public string ErrorText
        {
            get { return errorText; }
            set { errorText = value; }
        }
        #endregion
    }

    /// <summary>
    /// Mutable holder passed as Info of a ColumnChanging event. HandleDataChildEvent writes
    /// NewValue, IsInvalid and ErrorText back into this same object, so the code that raised the
    /// event can read the outcome from it.
    /// </summary>
    class ElredorDataEditValues
    {
        private object oldValue;
        private object newValue;
        private bool isInvalid;
        private string errorText;

        public ElredorDataEditValues(object oldValue, object newValue, bool isInvalid, string errorText)
        {
            this.oldValue = oldValue;
            this.newValue = newValue;
            this.isInvalid = isInvalid;
            this.errorText = errorText;
        }

        public bool IsInvalid
        {
            get { return isInvalid; }
            set { isInvalid = value; }
        }

        public string ErrorText
        {
            get { return errorText; }
            set { errorText = value; }
        }

        public object OldValue
        {
            get { return oldValue; }
            set { oldValue = value; }
        }

        public object NewValue
        {
            get { return newValue; }
            set { newValue = value; }
        }
    }

    /// <summary>
    /// Provides data for the <see cref="ElredorDataSet.RowAdded"/> and <see cref="ElredorDataSet.RowRemoved"/> events.
    /// </summary>
    public class ElredorRowCollectionChangedEventArgs : ElredorDataPathEventArgs
    {
        /// <summary>
        /// The row position taken from the child event's Info, as cast in HandleDataChildEvent.
        /// </summary>
        private int index;

        #region Construction and destruction
        public ElredorRowCollectionChangedEventArgs(string childPath, ElredorDataRow[] rowPath, int index)
            : base(childPath, rowPath)
        {
            this.index = index;
        }
        #endregion

        #region Public Properties

        public int Index
        {
            get { return this.index; }
        }

        #endregion
    }
    #endregion
}
