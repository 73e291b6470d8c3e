/*
 * Exposes the cells of one index list column as an IList without storing them itself: reads and
 * removals work on the owning column's cells array, which is null when there are no cells.
 * Insertion is passed to the column's InsertCell, while RemoveAt and Clear rebuild or drop the
 * array here and detach each removed cell. Each added cell is subscribed to for caption and
 * candidate changes, and these are rebroadcast as the collection's SortByListChanged and
 * GroupByListChanged events, which also fire when candidate cells are added or removed.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Weltador.Elredor.Windows.Forms
{
    /// <summary>
    /// Represents the collection of ElredorIndexListCells assigned to the ElredorIndexListColumn.
    /// </summary>
    public class ElredorIndexListCellCollection : IList
    {
        #region Member variables
        private EventHandler eventSortByListChanged;
        private EventHandler eventGroupByListChanged;

        /// <summary>
        /// Column whose cells array this collection reads and replaces; it must be non-null, since
        /// Count and the indexer read owner.cells directly.
        /// </summary>
        ElredorIndexListColumn owner;
        #endregion

        #region Events
        /// <summary>
        /// Same lock-free compare-and-swap subscription as the cell events: retries until no other
        /// thread has replaced the delegate between the read and the exchange.
        /// </summary>
        internal event EventHandler SortByListChanged
        {
            add
            {
                EventHandler prevHandler;
                EventHandler currHandler = this.eventSortByListChanged;
                do
                {
                    prevHandler = currHandler;
                    EventHandler newHandler = (EventHandler)System.Delegate.Combine(prevHandler, value);
                    currHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.eventSortByListChanged, newHandler, prevHandler);
                }
                while ((object)currHandler != (object)prevHandler);
            }
            remove
            {
                EventHandler prevHandler;
                EventHandler currHandler = this.eventSortByListChanged;
                do
                {
                    prevHandler = currHandler;
                    EventHandler newHandler = (EventHandler)System.Delegate.Remove(prevHandler, value);
                    currHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.eventSortByListChanged, newHandler, prevHandler);
                }
                while ((object)currHandler != (object)prevHandler);
            }
        }

        /// <summary>
        /// The same loop, applied to the group-by event.
        /// </summary>
        internal event EventHandler GroupByListChanged
        {
            add
            {
                EventHandler prevHandler;
                EventHandler currHandler = this.eventGroupByListChanged;
                do
                {
                    prevHandler = currHandler;
                    EventHandler newHandler = (EventHandler)System.Delegate.Combine(prevHandler, value);
                    currHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.eventGroupByListChanged, newHandler, prevHandler);
                }
                while ((object)currHandler != (object)prevHandler);
            }
            remove
            {
                EventHandler prevHandler;
                EventHandler currHandler = this.eventGroupByListChanged;
                do
                {
                    prevHandler = currHandler;
                    EventHandler newHandler = (EventHandler)System.Delegate.Remove(prevHandler, value);
                    currHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.eventGroupByListChanged, newHandler, prevHandler);
                }
                while ((object)currHandler != (object)prevHandler);
            }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the ElredorIndexListCellCollection class.
        /// </summary>
        /// <param name="owner">Represents the ElredorIndexListColumn object associated with this collection</param>
        internal ElredorIndexListCellCollection(ElredorIndexListColumn owner)
        {
            this.owner = owner;
        }

        #region Public Properties
        /// <summary>
        /// Gets the cell at the specified index.
        /// </summary>
        public ElredorIndexListCell this[int index]
        {
            get
            {
                // A null cells array means the collection is empty, so every index throws; valid
                // indexes run from 0 to Length - 1.
                if ((owner.cells != null) && (index >= 0) && (index < owner.cells.Length))
                {
                    return owner.cells[index];
                }

                throw new ArgumentOutOfRangeException("index", index, "Specified argument was out of the range of valid values.");
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Adds a cell to the collection
        /// </summary>
        public int Add(ElredorIndexListCell value)
        {
            // The append position is read before inserting, so the returned index is where the
            // cell lands, e.g. 3 for a column that held three cells.
            Int32 index = Count;

            owner.InsertCell(index, value);

            // Events fire here before the new cell is hooked, while Insert hooks first; either way
            // listeners hear only if the cell is a group or sort candidate.
            CheckAndRaiseEvents(value);

            this.HookCellEvents(value);

            return index;
        }

        /// <summary>
        /// Adds an array of cells to the collection.
        /// </summary>
        public void AddRange(ElredorIndexListCell[] values)
        {
            // Cells are added one at a time, so events are raised per candidate cell, and an
            // exception partway through leaves the earlier cells added.
            if (values == null)
            {
                throw new ArgumentNullException("values");
            }

            foreach (ElredorIndexListCell value in values)
            {
                Add(value);
            }
        }

        /// <summary>
        /// Gets whether the ressepected cell is contained in the collection.
        /// </summary>
        public bool Contains(ElredorIndexListCell value)
        {
            return (IndexOf(value) != -1);
        }

        /// <summary>
        /// Determines the index of a specified item in the collection.
        /// </summary>
        public Int32 IndexOf(ElredorIndexListCell value)
        {
            // Linear scan by reference; the cell type defines no equality of its own, so two cells
            // with identical settings are still different entries.
            for (Int32 index = 0; index < Count; index++)
            {
                if (this[index] == value)
                {
                    return index;
                }
            }

            return -1;
        }

        /// <summary>
        /// Inserts a cell into the collection at the ressepected index.
        /// </summary>
        /// <param name="index">The specified position to the position.</param>
        /// <param name="value">The cell to insert</param>
        public void Insert(Int32 index, ElredorIndexListCell value)
        {
            // Count itself is accepted, which appends the cell.
            if ((index < 0) || (index > Count))
            {
                throw new ArgumentOutOfRangeException("index");
            }

            this.owner.InsertCell(index, value);

            HookCellEvents(value);

            CheckAndRaiseEvents(value);
        }

        /// <summary>
        /// Removes the specified cell from the collection.
        /// </summary>
        public void Remove(ElredorIndexListCell cell)
        {
            Int32 index = IndexOf(cell);

            if (index != -1)
            {
                // RemoveAt already unhooks the cell, detaches it and raises both list events; the
                // calls after it unhook again and raise the matching event a second time for a
                // candidate cell.
                RemoveAt(index);
                UnhookCellEvents(cell);
                CheckAndRaiseEvents(cell);
            }
        }
        #endregion

        #region Event Raising
        /// <summary>
        /// Raises the GroupByListChanged event.
        /// </summary>
        /// <param name="e">The event data</param>
        protected virtual void OnGroupByListChanged(EventArgs e)
        {
            if (eventGroupByListChanged != null)
            {
                eventGroupByListChanged(this, e);
            }
        }

        /// <summary>
        /// Raises the SortByListChanged event.
        /// </summary>
        /// <param name="e">The event data</param>
        protected virtual void OnSortByListChanged(EventArgs e)
        {
            if (eventSortByListChanged != null)
            {
                eventSortByListChanged(this, e);
            }
        }
        #endregion

        #region Private Members
        /// <summary>
        /// Raises only the events matching the cell's flags; a cell that is neither a group nor a
        /// sort candidate triggers nothing.
        /// </summary>
        private void CheckAndRaiseEvents(ElredorIndexListCell cell)
        {
            if (cell.IsGroupByCandidate)
            {
                OnGroupByListChanged(EventArgs.Empty);
            }

            if (cell.IsSortByCandidate)
            {
                OnSortByListChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Subscribes the collection to the cell so later changes to its caption or candidate flags
        /// reach list listeners.
        /// </summary>
        private void HookCellEvents(ElredorIndexListCell cell)
        {
            if (cell != null)
            {
                cell.CaptionChanged += new EventHandler(cell_CaptionChanged);
                cell.IsGroupByCandidateChanged += new EventHandler(cell_IsGroupByCandidateChanged);
                cell.IsSortByCandidateChanged += new EventHandler(cell_IsSortByCandidateChanged);
            }
        }

        /// <summary>
        /// Removal works with freshly created delegates because delegates with the same target and
        /// method compare equal.
        /// </summary>
        private void UnhookCellEvents(ElredorIndexListCell cell)
        {
            if (cell != null)
            {
                cell.CaptionChanged -= new EventHandler(cell_CaptionChanged);
                cell.IsGroupByCandidateChanged -= new EventHandler(cell_IsGroupByCandidateChanged);
                cell.IsSortByCandidateChanged -= new EventHandler(cell_IsSortByCandidateChanged);
            }
        }

        /// <summary>
        /// A caption change can affect both the sort and the group lists, so both events fire.
        /// </summary>
        private void cell_CaptionChanged(object sender, EventArgs e)
        {
            OnSortByListChanged(e);
            OnGroupByListChanged(e);
        }

        private void cell_IsGroupByCandidateChanged(object sender, EventArgs e)
        {
            OnGroupByListChanged(e);
        }

        private void cell_IsSortByCandidateChanged(object sender, EventArgs e)
        {
            OnSortByListChanged(e);
        }
        #endregion

        #region IList Members
        public bool IsReadOnly
        {
            get { return false; }
        }

        object IList.this[int index]
        {
            get { return this[index]; }
            // Replacing a cell by index is not supported; RemoveAt followed by Insert gives the
            // same result.
            set { throw new NotSupportedException(); }
        }

        public void Clear()
        {
            if (owner.cells == null)
            {
                return;
            }

            // Each cell is unhooked and detached from the column before the array is dropped, so a
            // cleared cell no longer forwards events here and its font and colour getters stop
            // reading this column.
            for (Int32 index = (owner.cells.Length - 1); index >= 0; index--)
            {
                UnhookCellEvents(owner.cells[index]);
                owner.cells[index].OwnerColumn = null;
            }

            owner.cells = null;

            // Both events fire whether or not any cleared cell was a candidate.
            OnGroupByListChanged(EventArgs.Empty);
            OnSortByListChanged(EventArgs.Empty);
        }

        public void RemoveAt(int index)
        {
            if ((index < 0) || (index >= Count))
            {
                throw new ArgumentOutOfRangeException("index", index,"Specified argument was out of the range of valid values.");
            }

            UnhookCellEvents(owner.cells[index]);

            // Once detached, the cell's font and colour getters return their own values or the
            // control defaults instead of this column's.
            owner.cells[index].OwnerColumn = null;

            Int32 oldLength = owner.cells.Length;

            if (oldLength == 1)
            {
                owner.cells = null;
            }
            else
            {
                // oldLength is decremented to the new length on this line. Example: with four
                // cells and index 1, a three-slot array is made; the first copy moves cell 0, and
                // the second moves cells 2 and 3 into slots 1 and 2. For the last index the second
                // copy is skipped.
                ElredorIndexListCell[] newCells = new ElredorIndexListCell[oldLength -= 1];
                if (index > 0)
                {
                    Array.Copy(owner.cells, 0, newCells, 0, index);
                }

                if (index < oldLength)
                {
                    Array.Copy(owner.cells, index + 1, newCells, index, oldLength - index);
                }

                // The column receives a new array, so enumerators obtained earlier keep walking
                // the old one.
                owner.cells = newCells;
            }

            OnGroupByListChanged(EventArgs.Empty);
            OnSortByListChanged(EventArgs.Empty);
        }

        #region Explicit interface implementation for IList
        Int32 IList.Add(Object value)
        {
            if (value is ElredorIndexListCell)
            {
                return Add((ElredorIndexListCell)value);
            }

            throw new ArgumentException("Argument must be of type ElredorIndexListCell.", "value");
        }

        Boolean IList.Contains(Object value)
        {
            return ((value is ElredorIndexListCell) && Contains((ElredorIndexListCell)value));
        }

        Int32 IList.IndexOf(Object value)
        {
            if (value is ElredorIndexListCell)
            {
                return IndexOf((ElredorIndexListCell)value);
            }

            return -1;
        }

        /// <summary>
        /// Values that are not cells are ignored silently here, while IList.Add throws for them.
        /// </summary>
        void IList.Insert(Int32 index, Object value)
        {
            if (value is ElredorIndexListCell)
            {
                Insert(index, (ElredorIndexListCell)value);
            }
        }

        void IList.Remove(Object value)
        {
            if (value is ElredorIndexListCell)
            {
                Remove((ElredorIndexListCell)value);
            }
        }

        Boolean IList.IsFixedSize { get { return false; } }
        #endregion

        #endregion

        #region ICollection Members

        #region Public Properties
        public Int32 Count
        {
            get
            {
                if (owner.cells != null)
                {
                    return owner.cells.Length;
                }

                return 0;
            }
        }
        #endregion

        void ICollection.CopyTo(Array array, Int32 index)
        {
            if (Count > 0)
            {
                // Copies Count references starting at the given array index; with no cells nothing
                // is copied.
                Array.Copy(owner.cells, 0, array, index, Count);
            }
        }

        /// <summary>
        /// Reports the collection as synchronized and uses the collection itself as the lock
        /// object.
        /// </summary>
        Boolean ICollection.IsSynchronized { get { return true; } }

        Object ICollection.SyncRoot { get { return this; } }
        #endregion
        #region IEnumerable Members
        public IEnumerator GetEnumerator()
        {
            if (owner.cells != null)
            {
                return owner.cells.GetEnumerator();
            }

            // A fresh empty array gives callers an enumerator even when the cells array is null.
            return new ElredorIndexListCell[0].GetEnumerator();
        }
        #endregion
    }
}
