/*
 * Keeps an ordered list of data rows and funnels row events into one internal ChildEvent. Insert
 * raises CheckRowAddAllowed first. A row already in the Deleted state is refused with a
 * RemovedRowAddAttempt event. Any other row is stored, subscribed to and announced with RowAdded.
 * Remove only sets a row's state to Deleted, while RemoveCore actually takes a row out of the list
 * and unsubscribes it. SortRows reorders the list in place with SortComparer, which converts dates
 * and numbers before comparing and uses list position to break ties.
 */
using System;
using System.Collections;

namespace Weltador.Elredor.Data
{
    /// <summary>
	/// A strongly-typed collection of <see cref="ElredorDataRow"/> objects.
	/// </summary>
    public class ElredorDataRowCollection : CollectionBase, IList
    {
        /// <summary>
        /// Created once in the constructor and kept as a field, so each row is attached and
        /// detached with the same handler.
        /// </summary>
        private ChildDataEventHandler childDataEventHandler;
        /// <summary>
        /// Set by SortRows and handed to SortComparer, where it only affects which way the text of
        /// tied values is compared.
        /// </summary>
        private SortOrder sortOrder { get; set; }

        #region WELTADOR Added Methods
        public ElredorDataRowCollection()
        {
            this.childDataEventHandler = new ChildDataEventHandler(this.HandleDataChildEvent);
        }
        #endregion

        #region WELTADOR Modified Methods
        /// <summary>
        /// Appends by inserting at Count, so the add check, the Deleted check and the RowAdded
        /// event in Insert all apply.
        /// </summary>
        public void Add(ElredorDataRow row)
        {
            this.Insert(this.Count, row);
        }

        public void Insert(int index, ElredorDataRow row)
        {
            // Raised for every row passed in, before the state check, so it fires even for rows
            // that end up refused.
            this.OnChildEvent(new ChildDataEventArgs(row, ChildEventType.CheckRowAddAllowed, null));
            // A Deleted row is not stored; listeners get RemovedRowAddAttempt instead and Insert
            // returns without throwing.
            if (row.RowState == ElredorDataRowState.Deleted)
                this.OnChildEvent(new ChildDataEventArgs(row, ChildEventType.RemovedRowAddAttempt, null));
            else
            {
                this.InnerList.Insert(index, row);
                // From here on, events the row raises reach this collection's ChildEvent through
                // HandleDataChildEvent.
                row.ChildEvent += childDataEventHandler;
                // Info is the int insertion index, which the data set casts back to int for its
                // public RowAdded event.
                this.OnChildEvent(new ChildDataEventArgs(ChildEventType.RowAdded, index));
            }
        }

        public bool Contains(ElredorDataRow row)
        {
            return (this.InnerList.Contains(row));
        }

        public void Remove(int index)
        {
            this.Remove(this[index]);
        }

        public int IndexOf(ElredorDataRow row)
        {
            return (this.InnerList.IndexOf(row));
        }

        public ElredorDataRow this[int index]
        {
            get { return ((ElredorDataRow)(this.InnerList[index])); }
        }

        public void CopyTo(ElredorDataRow[] rows, int index)
        {
            ((ICollection)this).CopyTo(rows, index);
        }

        public void Remove(object value)
        {
            this.Remove((ElredorDataRow)value);
        }

        public void Remove(ElredorDataRow row)
        {
            // This method only changes the row's state; it does not touch InnerList, so Count
            // stays the same here.
            row.RowState = ElredorDataRowState.Deleted;
        }

        public void RemoveAt(int index)
        {
            this.Remove(this[index]);
        }

        void IList.Remove(object o) { Remove(o); }
        void IList.RemoveAt(int index) { RemoveAt(index); }
        /// <summary>
        /// IndexOf gives -1 if the row was refused as Deleted, unless that same row is already in
        /// the list.
        /// </summary>
        int IList.Add(object o) { ElredorDataRow row = (ElredorDataRow)o; Add(row); return IndexOf(row); }
        void IList.Insert(int index, object o) { Insert(index, (ElredorDataRow)o); }

        object IList.this[int index]
        {
            get { return this[index]; }
            // Rows cannot be replaced through the non-generic indexer; the typed indexer is
            // get-only as well.
            set { throw new NotImplementedException("Use Remove/Insert to set a row at a specific location in the list"); }
        }

        /// <summary>
        /// Detaches every row before the base class empties InnerList, so cleared rows stop
        /// forwarding events here.
        /// </summary>
        protected override void OnClear()
        {
            foreach (ElredorDataRow row in InnerList)
                row.ChildEvent -= childDataEventHandler;
            base.OnClear();
        }

        protected override void OnClearComplete()
        {
            // Info is null here, and the event has an empty child path and no rows.
            this.OnChildEvent(new ChildDataEventArgs(ChildEventType.ClearComplete, null));
        }

        /// <summary>
        /// Removes the row from InnerList and then unsubscribes it, which Remove and RemoveAt do
        /// not do.
        /// </summary>
        internal void RemoveCore(ElredorDataRow row)
        {
            int index = InnerList.IndexOf(row);
            InnerList.RemoveAt(index);
            row.ChildEvent -= childDataEventHandler;
        }
        #endregion

        #region WELTADOR Additions & Eices of .NET
        /// <summary>
        /// SortOrd 1 means Ascending, 0 means None, and any other value means Descending. The
        /// multiplier is 1 only for Ascending, so None reverses compared values just as Descending
        /// does. For example, SortOrd 0 gives multiplier -1.
        /// </summary>
        public void SortRows(ElredorDataColumn col, int SortOrd)
        {
            switch (SortOrd)
            {
                case 1:
                    sortOrder = SortOrder.Ascending;
                    break;
                case 0:
                    sortOrder = SortOrder.None;
                    break;
                default:
                    sortOrder = SortOrder.Descending;
                    break;
            }
            int multiplier = (sortOrder == SortOrder.Ascending) ? 1 : -1;
            // The list is rearranged directly, and no ChildEvent is raised for the new order.
            InnerList.Sort(new SortComparer(this, col, multiplier, sortOrder));
        }

        private void HandleDataChildEvent(object sender, ChildDataEventArgs e)
        {
            this.OnChildEvent(e);
        }

        private void OnChildEvent(ChildDataEventArgs e)
        {
            if (ChildEvent != null)
                ChildEvent(this, e);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        internal event ChildDataEventHandler ChildEvent;

        #endregion
    }

    /// <summary>
    /// Orders rows by one column's value. Dates and numbers are parsed from text, and the direction
    /// multiplier is applied. Ties fall back to the rows' positions in the collection.
    /// </summary>
    class SortComparer : IComparer
    {
        ElredorDataColumn SortColumn;
        ElredorDataRowCollection SortRows;
        int sortDirectionMultiplier;
        SortOrder sortOrder;

        internal SortComparer(ElredorDataRowCollection rows, ElredorDataColumn col, int multiplier, SortOrder sortOrder)
        {
            this.SortRows = rows;
            this.SortColumn = col;
            this.sortDirectionMultiplier = multiplier;
            this.sortOrder = sortOrder;
        }

        int IComparer.Compare(object x, object y)
        {
            try
            {
                // The same reference, or no sort column, counts as equal.
                if (x == y || SortColumn == null)
                    return 0;
                ElredorDataRow aRow = (ElredorDataRow)x;
                ElredorDataRow bRow = (ElredorDataRow)y;

                // text vs number issue. if we have a '10' on one row and '8' on another we don't want 10 to sort less than 8!

                object xval = aRow.GetAttributeValue(SortColumn);
                object yval = bRow.GetAttributeValue(SortColumn);
                // Values are converted only when both are non-null with non-empty text. Otherwise
                // the raw values go to CompareAttributeValues, which puts empty values after
                // non-empty ones before the multiplier is applied.
                if (xval != null && yval != null && !String.IsNullOrEmpty(xval.ToString()) && !String.IsNullOrEmpty(yval.ToString()))
                {

                    switch (SortColumn.Type)
                    {
                        case ElredorAttributeType.Date:
                            xval = DateTime.Parse(xval.ToString());
                            yval = DateTime.Parse(yval.ToString());
                            break;
                        case ElredorAttributeType.Number:
                            // The percent sign is stripped, and NumberStyles.Any lets Double.Parse
                            // accept currency symbols, group separators and exponents in the
                            // current culture, so '12.5%' becomes 12.5.
                            xval = xval.ToString().Replace("%", "");
                            yval = yval.ToString().Replace("%", "");
                            xval = Double.Parse(xval.ToString(), System.Globalization.NumberStyles.Any);
                            yval = Double.Parse(yval.ToString(), System.Globalization.NumberStyles.Any);
                            break;
                        default:
                            // For other types, equal values are ordered by current list position.
                            // These returns skip the multiplier, so equal rows keep their relative
                            // order in both directions.
                            if (Object.Equals(xval, yval))
                            {
                                if (SortRows.IndexOf(aRow) < SortRows.IndexOf(bRow))
                                {
                                    return -1;
                                }
                                else if (SortRows.IndexOf(aRow) > SortRows.IndexOf(bRow))
                                {
                                    return 1;
                                }
                                else return 0;
                            }
                            break;
                    }
                }
                // A non-zero result is multiplied by the direction, flipping it for every order
                // except Ascending.
                int result = CompareAttributeValues(xval, yval);
                if (result!=0)
                    return result * sortDirectionMultiplier;

                if (SortRows.IndexOf(aRow) < SortRows.IndexOf(bRow))
                {
                    return -1;
                }
                else if (SortRows.IndexOf(aRow) > SortRows.IndexOf(bRow))
                {
                    return 1;
                }
                else if (sortOrder == SortOrder.Descending)
                    return String.Compare(yval.ToString(), xval.ToString());
                
                return String.Compare(xval.ToString(), yval.ToString());
            }
            catch (Exception)
            {
                // Any exception, such as a date or number that does not parse or a CompareTo
                // between different types, makes the pair compare as equal.
                return 0;
            }
        }


        /// <summary>
        /// A null value, a value that is not IComparable, and a value with empty text all count as
        /// empty. Two empty values are equal, and an empty value sorts after a non-empty one. Two
        /// non-empty values use x.CompareTo(y). Example: (null, 5) gives 1 and (5, "") gives -1.
        /// </summary>
        internal static int CompareAttributeValues(object x, object y)
        {
            IComparable xComparable = x as IComparable;
            IComparable yComparable = y as IComparable;
            if (xComparable==null || String.IsNullOrEmpty(xComparable.ToString()))
            {
                if (yComparable!=null && !String.IsNullOrEmpty(yComparable.ToString()))
                    return 1;
                else
                    return 0;
            }
            else 
            {
                if (yComparable != null && !String.IsNullOrEmpty(yComparable.ToString())) 
                    return xComparable.CompareTo(yComparable);
                else
                    return -1;
            }
        }
    }
}
