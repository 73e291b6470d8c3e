/*
 * Supplies the data side of an owner-drawn list: it holds default and configurable brushes, pens
 * and fonts, binds to an ElredorBindingListBase and turns its rows into display items. Every
 * change to the data source, grouping or sorting funnels into BuildItems, which sorts the rows,
 * optionally groups them under header items, clears the item caches and hands the items to Init
 * before recalculating ranges and repainting; while initMode is set those rebuilds are skipped.
 * DrawItem and DrawHeader paint from the same state, and DrawItem records each group header's
 * plus/minus box, which the mouse handlers test to expand or collapse groups.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor.Core;
using Weltador.Elredor.Data;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Windows.Forms.Interfaces;

namespace Weltador.Elredor.Windows.Forms
{
    /// <summary>
    /// The data half of the index list: default colours, the bound data source, grouping and sorting
    /// of the rows into items, and the painting of items and the header.
    /// </summary>
    public partial class ElredorIndexList
    {
        #region Defaults
        // Each call gives a new brush or pen, because the list disposes the ones it holds.
        private static SolidBrush DefaultBackBrush { get { return new SolidBrush(SystemColors.Window); } }
        private static SolidBrush DefaultAlternatingBackBrush { get { return new SolidBrush(SystemColors.Window); } }
        private static Color DefaultCellCaptionForeColor { get { return SystemColors.GrayText; } }
        private static Color DefaultCellCaptionSelectionForeColor { get { return SystemColors.HighlightText; } }
        private static SolidBrush DefaultGroupHeaderBackBrush { get { return new SolidBrush(SystemColors.Window); } }
        private static Pen DefaultGroupHeaderForePen { get { return new Pen(SystemColors.HotTrack); } }
        private static SolidBrush DefaultGroupHeaderSelectionForeBrush { get { return new SolidBrush(SystemColors.HighlightText); } }
        private static SolidBrush DefaultGroupHeaderLineBrush { get { return new SolidBrush(SystemColors.HotTrack); } }
        private static Color DefaultHeaderBackColor { get { return SystemColors.Control; } }
        private static Color DefaultHeaderBackColorLight { get { return SystemColors.ControlLightLight; } }
        private static SolidBrush DefaultHeaderForeBrush { get { return new SolidBrush(SystemColors.ControlText); } }
        private static Color DefaultHeaderSortDirectionMarkerColor { get { return SystemColors.ControlDark; } }
        private static SolidBrush DefaultLineBrush { get { return new SolidBrush(SystemColors.ControlLight); } }
        private static SolidBrush DefaultLinkBrush { get { return new SolidBrush(Color.Blue); } }
        private static SolidBrush DefaultLinkSelectionBrush { get { return new SolidBrush(SystemColors.HighlightText); } }
        private static SolidBrush DefaultSelectionBackBrush { get { return new SolidBrush(SystemColors.Highlight); } }
        private static SolidBrush DefaultSelectionForeBrush { get { return new SolidBrush(SystemColors.HighlightText); } }
        #endregion

        #region Colour and font properties
        /// <summary>
        /// Colour setters here replace the held brush or pen with a new one and repaint; the
        /// getters read the colour back from it.
        /// </summary>
        [Category("Colors")]
        public Color GroupHeaderBackColor
        {
            get { return groupHeaderBackBrush.Color; }
            set { groupHeaderBackBrush = new SolidBrush(value); Invalidate(); }
        }

        [Category("Appearance")]
        public Font GroupHeaderFont
        {
            // With no font set, a bold version of the control's Font is returned, built anew on
            // each read.
            get { return groupHeaderFont ?? new Font(Font, FontStyle.Bold); }
            set { groupHeaderFont = value; Invalidate(); }
        }

        [Category("Colors")]
        public Color GroupHeaderForeColor
        {
            get { return groupHeaderForePen.Color; }
            set { groupHeaderForePen = new Pen(value); Invalidate(); }
        }

        [Category("Colors")]
        public Color GroupHeaderLineColor
        {
            get { return groupHeaderLineBrush.Color; }
            set { groupHeaderLineBrush = new SolidBrush(value); Invalidate(); }
        }

        [Category("Colors")]
        public Color GroupHeaderSelectionForeColor
        {
            get { return groupHeaderSelectionForeBrush.Color; }
            set { groupHeaderSelectionForeBrush = new SolidBrush(value); Invalidate(); }
        }

        [Category("Colors")]
        public Color HeaderBackColor
        {
            get { return headerBackColor; }
            set { headerBackColor = value; Invalidate(); }
        }

        [Category("Colors")]
        public Color HeaderBackColorLight
        {
            get { return headerBackColorLight; }
            set { headerBackColorLight = value; Invalidate(); }
        }

        [Category("Colors")]
        public Color HeaderForeColor
        {
            get { return headerForeBrush.Color; }
            set { headerForeBrush = new SolidBrush(value); Invalidate(); }
        }

        [Category("Appearance")]
        public Font HeaderFont
        {
            // Without an explicit header font the control's Font is used, which also drives
            // PreferredHeaderHeight.
            get { return headerFont ?? Font; }
            set { headerFont = value; Invalidate(); }
        }

        [Category("Colors")]
        public Color HeaderSortDirectionMarkerColor
        {
            get { return headerSortDirectionMarkerColor; }
            set { headerSortDirectionMarkerColor = value; Invalidate(); }
        }

        [Category("Colors")]
        public Color LineColor
        {
            get { return lineBrush.Color; }
            set { lineBrush = new SolidBrush(value); Invalidate(); }
        }

        [Category("Colors")]
        public Color LinkColor
        {
            get { return linkBrush.Color; }
            set { linkBrush = new SolidBrush(value); Invalidate(); }
        }

        [Category("Colors")]
        public Color LinkSelectionColor
        {
            get { return linkSelectionBrush.Color; }
            set { linkSelectionBrush = new SolidBrush(value); Invalidate(); }
        }

        [Category("Colors")]
        public Color SelectionBackColor
        {
            get { return selectionBackBrush.Color; }
            set { selectionBackBrush = new SolidBrush(value); Invalidate(); }
        }

        [Category("Colors")]
        public Color SelectionForeColor
        {
            get { return selectionForeBrush.Color; }
            set { selectionForeBrush = new SolidBrush(value); Invalidate(); }
        }

        [Category("Layout")]
        [DefaultValue(3)]
        public int RowSpacing
        {
            get { return rowSpacing; }
            // Spacing changes every row's height, so the ranges are recalculated, not just
            // repainted.
            set { rowSpacing = value; RecalculateRanges(); }
        }

        /// <summary>
        /// Odd rows are drawn with AlternatingBackColor.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(false)]
        public bool LedgerStyle { get; set; }

        [Category("Appearance")]
        [DefaultValue(false)]
        public bool ShowItemImages
        {
            get { return showImage; }
            // Images change row height, so the ranges are recalculated.
            set { showImage = value; RecalculateRanges(); }
        }

        [Category("Appearance")]
        [DefaultValue(true)]
        public bool DrawEmptyCells
        {
            get { return showEmptyCells; }
            // Whether empty cells take space changes row heights, so the ranges are recalculated.
            set { showEmptyCells = value; RecalculateRanges(); }
        }

        [Category("Appearance")]
        [DefaultValue(true)]
        public bool HeaderVisible
        {
            get { return headerVisible; }
            // BuildItems passes PreferredHeaderHeight to Init, so toggling the header rebuilds the
            // items.
            set { headerVisible = value; BuildItems(); }
        }

        [Browsable(false)]
        public int PreferredHeaderHeight
        {
            // For example, a header font 13 pixels high gives 13 + 2 * S5; a hidden header takes
            // no height.
            get { return headerVisible ? HeaderFont.Height + 2 * DPIValue.S5 : 0; }
        }

        internal bool InDesignMode
        {
            get { return DesignMode; }
        }

        /// <summary>
        /// These give other classes in the assembly access to the base list's scroll state.
        /// </summary>
        internal int FirstVisibleItemInternal
        {
            get { return FirstVisibleItem; }
        }

        internal int FirstVisibleHiddenHeight
        {
            get { return FirstVisibleItemHiddenHeight; }
            set { FirstVisibleItemHiddenHeight = value; }
        }
        #endregion

        #region Data source, grouping and sorting
        /// <summary>
        /// The rows shown by the list. Changes to the list rebuild the items.
        /// </summary>
        [Category("Data")]
        [DefaultValue(null)]
        public ElredorBindingListBase DataSource
        {
            get { return dataSource; }
            set
            {
                // Assigning the same list again returns at once, so the ListChanged handler is
                // never attached twice.
                if (object.ReferenceEquals(dataSource, value))
                    return;
                // The handler is taken off the old list before the field changes, or that list
                // would keep rebuilding this control.
                UnWireDataSource();
                dataSource = value;
                if (dataSource != null)
                    dataSource.ListChanged += new ListChangedEventHandler(dataSource_ListChanged);
                // During initialisation the new source is stored but no items are built and no
                // members are checked.
                if (!initMode)
                {
                    UpdateDataBinding();
                    HandleValidations();
                }
            }
        }

        /// <summary>
        /// The items (group headers and rows) in display order.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ElredorIndexListItemCollection Items
        {
            // A new wrapper over this list is made on each read.
            get { return new ElredorIndexListItemCollection(this); }
        }

        [Category("Behavior")]
        [DefaultValue(false)]
        public bool Group
        {
            get { return isGrouped; }
            set
            {
                // Only a real change rebuilds, and initMode defers that too.
                if (isGrouped != value)
                {
                    isGrouped = value;
                    if (!initMode)
                        BuildItems();
                }
            }
        }

        /// <summary>
        /// The display member the rows are grouped by; empty for no grouping. A new column turns grouping on.
        /// </summary>
        [Category("Behavior")]
        public string GroupBy
        {
            get { return groupByColumn; }
            set
            {
                // Null is stored as empty, so groupByColumn is never null.
                string newValue = value ?? string.Empty;
                if (groupByColumn != newValue)
                {
                    groupByColumn = newValue;
                    // groupedColumnChanged stays true until the next BuildItems clears it.
                    groupedColumnChanged = true;
                    // Setting a column turns grouping on, but clearing it leaves Group as it was;
                    // BuildItems then shows a flat list because the member is empty.
                    isGrouped |= newValue.Length > 0;
                    if (!initMode)
                        BuildItems();
                }
            }
        }

        [Category("Behavior")]
        [DefaultValue(ElredorIndexListSortOrder.Ascending)]
        public ElredorIndexListSortOrder GroupOrder
        {
            get { return groupingDirection; }
            set
            {
                if (groupingDirection != value)
                {
                    groupingDirection = value;
                    if (!initMode)
                        BuildItems();
                }
            }
        }

        /// <summary>
        /// The display member the rows are sorted by; empty keeps the data source order.
        /// </summary>
        [Category("Behavior")]
        public string SortBy
        {
            get { return sortByColumn; }
            set
            {
                // Null becomes empty, which means no sort and keeps the data source order.
                string newValue = value ?? string.Empty;
                if (sortByColumn != newValue)
                {
                    sortByColumn = newValue;
                    if (!initMode)
                        BuildItems();
                }
            }
        }

        [Category("Behavior")]
        [DefaultValue(ElredorIndexListSortOrder.Ascending)]
        public ElredorIndexListSortOrder SortOrder
        {
            get { return sortingDirection; }
            set
            {
                if (sortingDirection != value)
                {
                    sortingDirection = value;
                    if (!initMode)
                        BuildItems();
                }
            }
        }

        /// <summary>
        /// When set, the rows are sorted by the custom sort items instead of SortBy.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        public bool CustomSorting
        {
            get { return customSorting; }
            // Setting this does not rebuild; the new order appears at the next BuildItems, for
            // example after SortBy or the data changes.
            set { customSorting = value; }
        }

        private void dataSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Any change in the bound list rebuilds all items from scratch.
            if (!initMode)
                BuildItems();
        }

        private void UnWireDataSource()
        {
            if (dataSource != null)
                dataSource.ListChanged -= new ListChangedEventHandler(dataSource_ListChanged);
        }

        private void UpdateDataBinding()
        {
            BuildItems();
        }

        /// <summary>
        /// Drops a group or sort member the data source does not have, and rebuilds when that
        /// changed anything.
        /// </summary>
        private void HandleValidations()
        {
            // The members are captured first; with no data source nothing is enforced and nothing
            // is rebuilt a second time.
            string oldGroupBy = groupByColumn;
            string oldSortBy = sortByColumn;
            if (dataSource != null)
            {
                EnforceValidGroupByMember();
                EnforceValidSortByMember();
            }
            if (oldGroupBy != groupByColumn || oldSortBy != sortByColumn)
                BuildItems();
        }

        /// <summary>
        /// The data column of the bound rows named by a display member, or null.
        /// </summary>
        internal ElredorDataColumn GetDataColumn(string displayMember)
        {
            // A null source, an empty member or a missing column collection all give null, which
            // callers treat as no value.
            if (dataSource == null || ElredorString.IsEmpty(displayMember))
                return null;
            ElredorDataColumnCollection allColumns = dataSource.AllColumns;
            return allColumns == null ? null : allColumns[displayMember];
        }

        private object GetRowValue(ElredorDataRow row, string displayMember)
        {
            ElredorDataColumn column = GetDataColumn(displayMember);
            // A member with no column yields null for every row, so such rows compare equal and
            // group under the empty key.
            return (column == null || row == null) ? null : column.GetValue(row);
        }

        private string GetCellText(int itemIndex, string displayMember)
        {
            // Out-of-range indexes and null values both give empty text, which GetCellHeight
            // treats as an empty cell.
            if (itemIndex < 0 || itemIndex >= InternalItems.Count)
                return string.Empty;
            object value = GetRowValue(InternalItems[itemIndex].DataRow, displayMember);
            return value == null ? string.Empty : value.ToString();
        }

        private void RefreshGroupByList()
        {
            // Cleared first so that cells of removed columns do not linger.
            GroupByCellList.Clear();
            FillCellList(GroupByCellList, true);
        }

        private void RefreshSortByList()
        {
            SortByCellList.Clear();
            FillCellList(SortByCellList, false);
        }

        private void FillCellList(SortedList list, bool groupBy)
        {
            if (columns == null)
                return;
            foreach (ElredorIndexListColumn column in columns)
            {
                for (int i = 0; i < column.Cells.Count; i++)
                {
                    ElredorIndexListCell cell = column.Cells[i];
                    bool candidate = groupBy ? cell.IsGroupByCandidate : cell.IsSortByCandidate;
                    // The list is keyed by caption, or by the display member when there is no
                    // caption.
                    string key = ElredorString.HasValue(cell.Caption) ? cell.Caption : cell.DisplayMember;
                    // The first cell with a key wins and later cells with the same key are
                    // skipped; cells with no display member never qualify. SortedList keeps the
                    // keys in order.
                    if (candidate && ElredorString.HasValue(cell.DisplayMember) && !list.ContainsKey(key))
                        list.Add(key, cell);
                }
            }
        }

        private int CompareRows(ElredorDataRow x, ElredorDataRow y, string displayMember, ElredorIndexListSortOrder order)
        {
            // None or an empty member reports every pair equal, so the index tie-break in
            // BuildItems keeps data source order.
            if (order == ElredorIndexListSortOrder.None || ElredorString.IsEmpty(displayMember))
                return 0;
            object a = GetRowValue(x, displayMember);
            object b = GetRowValue(y, displayMember);
            int result;
            // Nulls come first when ascending: a null against a value gives 0 - 1 = -1, two nulls
            // give 0. Values of one IComparable type use CompareTo; mixed types or non-comparable
            // values compare as text ignoring case in the current culture, so the int 10 against
            // the string "9" compares "10" before "9".
            if (a == null || b == null)
                result = (a == null ? 0 : 1) - (b == null ? 0 : 1);
            else if (a is IComparable && a.GetType() == b.GetType())
                result = ((IComparable)a).CompareTo(b);
            else
                result = string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
            // Descending simply negates the result, so nulls then come last.
            return order == ElredorIndexListSortOrder.Descending ? -result : result;
        }

        private int CompareBySort(ElredorDataRow x, ElredorDataRow y)
        {
            // Custom items apply in order, each breaking only the ties left by the ones before; a
            // null or empty array falls back to SortBy.
            if (customSorting && customSortItems != null && customSortItems.Length > 0)
            {
                foreach (ElredorIndexListSortItem item in customSortItems)
                {
                    int result = CompareRows(x, y, item.SortBy, item.SortOrder);
                    if (result != 0)
                        return result;
                }
                return 0;
            }
            return CompareRows(x, y, sortByColumn, sortingDirection);
        }

        /// <summary>
        /// The group a row falls in: the text of its group-by value (the year only, for dates when
        /// DateFieldGroupStyle is Year).
        /// </summary>
        private string GetGroupKey(ElredorDataRow row)
        {
            object value = GetRowValue(row, groupByColumn);
            // Rows with a null value all share the empty key and so form one group.
            if (value == null)
                return string.Empty;
            if (value is DateTime)
            {
                DateTime date = (DateTime)value;
                // With Year style all dates of one year share the key of that year number;
                // otherwise the time is dropped and the short date follows the current culture.
                return dateFieldGroupStyle == ElredorIndexListDateFieldGroupStyle.Year ? date.Year.ToString() : date.ToShortDateString();
            }
            return value.ToString();
        }

        /// <summary>
        /// Builds the items from the data source: rows sorted by SortBy (or the custom sort), and,
        /// when grouping is on, collected under one expanded group header per GroupBy value.
        /// </summary>
        private void BuildItems()
        {
            List<ElredorDataRow> rows = new List<ElredorDataRow>();
            if (dataSource != null)
            {
                for (int i = 0; i < dataSource.Count; i++)
                {
                    // Entries that are not ElredorDataRow are skipped and never become items.
                    ElredorDataRow row = dataSource[i] as ElredorDataRow;
                    if (row != null)
                        rows.Add(row);
                }
            }

            // A stable sort keeps the data source order among equal rows.
            List<KeyValuePair<int, ElredorDataRow>> ordered = new List<KeyValuePair<int, ElredorDataRow>>();
            for (int i = 0; i < rows.Count; i++)
                ordered.Add(new KeyValuePair<int, ElredorDataRow>(i, rows[i]));
            ordered.Sort(delegate (KeyValuePair<int, ElredorDataRow> a, KeyValuePair<int, ElredorDataRow> b)
            {
                int result = CompareBySort(a.Value, b.Value);
                // Ties fall back to the original position, because List.Sort alone does not keep
                // the order of equal elements.
                return result != 0 ? result : a.Key.CompareTo(b.Key);
            });

            List<ElredorIndexListItem> items = new List<ElredorIndexListItem>();
            // Grouping also needs a member naming a real column; otherwise the list is flat even
            // when Group is true.
            bool grouping = isGrouped && ElredorString.HasValue(groupByColumn) && GetDataColumn(groupByColumn) != null;
            if (!grouping)
            {
                foreach (KeyValuePair<int, ElredorDataRow> pair in ordered)
                    items.Add(CreateRowItem(pair.Value, null));
            }
            else
            {
                // keys keeps first-seen order, groups collects each key's rows in sort order, and
                // firstRows holds the first of those, whose value stands for the group when the
                // groups are ordered.
                List<string> keys = new List<string>();
                Dictionary<string, List<ElredorDataRow>> groups = new Dictionary<string, List<ElredorDataRow>>();
                Dictionary<string, ElredorDataRow> firstRows = new Dictionary<string, ElredorDataRow>();
                foreach (KeyValuePair<int, ElredorDataRow> pair in ordered)
                {
                    string key = GetGroupKey(pair.Value);
                    if (!groups.ContainsKey(key))
                    {
                        keys.Add(key);
                        groups[key] = new List<ElredorDataRow>();
                        firstRows[key] = pair.Value;
                    }
                    groups[key].Add(pair.Value);
                }
                // Groups order first by row count when doSortGroupsByItemCount is set (5 rows
                // before 3 when descending), then by their first rows' group-by values in
                // GroupOrder, then ordinally by key so that no two groups tie.
                keys.Sort(delegate (string a, string b)
                {
                    int result;
                    if (doSortGroupsByItemCount)
                    {
                        result = groups[a].Count.CompareTo(groups[b].Count);
                        if (sortByItemCountDirection == ElredorIndexListSortOrder.Descending)
                            result = -result;
                        if (result != 0)
                            return result;
                    }
                    // With Year style this compares the first rows' full dates, which orders the
                    // groups the same way as their years.
                    result = CompareRows(firstRows[a], firstRows[b], groupByColumn, groupingDirection);
                    return result != 0 ? result : string.CompareOrdinal(a, b);
                });

                foreach (string key in keys)
                {
                    ElredorIndexListGroup group = new ElredorIndexListGroup(this, key);
                    group.GroupId = key;
                    group.Caption = GetGroupCaption(key, firstRows[key]);
                    // Each group gets a header item named by its key, expanded from the start,
                    // followed by its row items parented to that header.
                    ElredorIndexListItem header = new ElredorIndexListItem(this, key);
                    header.DefineGroup(group);
                    header.expanded = true;
                    items.Add(header);
                    int from = items.Count;
                    foreach (ElredorDataRow row in groups[key])
                        items.Add(CreateRowItem(row, header));
                    // Range spans a header's rows: with groups of 2 and 3 rows, the first header
                    // sits at 0 with Range(1, 2) and the second at 3 with Range(4, 6). Every group
                    // has at least one row, so a range is never empty.
                    group.Range = new ElredorIndexListRange(from, items.Count - 1);
                    group.ItemCount = groups[key].Count;
                }
            }

            groupedColumnChanged = false;
            // Cached items and rectangles refer to old indexes, so both caches are cleared before
            // Init gets the new items and header height.
            ItemCache.Clear();
            ItemRectCache.Clear();
            Init(PreferredHeaderHeight, items);
            RecalculateRanges();
            Invalidate();
            // Raised after every rebuild, including the ones caused by property changes.
            if (ListChanged != null)
                ListChanged(this, new ElredorIndexListChangedEventArgs());
        }

        private ElredorIndexListItem CreateRowItem(ElredorDataRow row, ElredorIndexListItem parent)
        {
            // Row items have an empty name; parent is null in a flat list.
            ElredorIndexListItem item = new ElredorIndexListItem(this, string.Empty);
            item.Parent = parent;
            item.DataRow = row;
            return item;
        }

        private string GetGroupCaption(string key, ElredorDataRow firstRow)
        {
            // Without a handler the caption is the key; a handler gets the member, the first row's
            // raw value, the key and that row, and whatever it leaves in HeaderCaption is shown.
            if (FetchGroupHeaderCaption == null)
                return key;
            ElredorGroupHeaderCaptionEventArgs e = new ElredorGroupHeaderCaptionEventArgs(groupByColumn, GetRowValue(firstRow, groupByColumn), key, firstRow);
            FetchGroupHeaderCaption(this, e);
            return e.HeaderCaption;
        }
        #endregion

        #region Items
        /// <summary>
        /// The item at a point in client coordinates, or null.
        /// </summary>
        public ElredorIndexListItem GetItemAt(Point p)
        {
            int index = HitTest(p.X, p.Y);
            // A negative hit-test index means no item is under the point.
            return index < 0 ? null : InternalItems[index];
        }

        internal void InvokeGroupExpand(ElredorIndexListItem item)
        {
            if (GroupExpand != null)
                GroupExpand(this, new ElredorIndexListGroupExpandEventArgs(item));
        }

        protected virtual void OnFetchCellImageResource(ElredorCellImageResourceEventArgs e)
        {
            if (FetchCellImageResource != null)
                FetchCellImageResource(this, e);
        }

        internal void InsertColumn(int index, ElredorIndexListColumn column)
        {
            // index may equal the column count, which appends the column.
            if (column == null)
                throw new ArgumentException("'null' is not a valid value for 'column'.", "column");
            int count = columns == null ? 0 : columns.Length;
            if (index < 0 || index > count)
                throw new ArgumentOutOfRangeException("index");
            ElredorIndexListColumn[] newColumns = new ElredorIndexListColumn[count + 1];
            if (count > 0)
            {
                // Example: with 3 columns and index 1, column 0 goes to 0, columns 1 and 2 move to
                // 2 and 3, and the new column fills 1.
                Array.Copy(columns, 0, newColumns, 0, index);
                Array.Copy(columns, index, newColumns, index + 1, count - index);
            }
            newColumns[index] = column;
            // The column learns its owner before the new array replaces the old one.
            column.OwnerIndexList = this;
            columns = newColumns;
        }

        /// <summary>
        /// Expands (true) or collapses the text of the rows from index "from" to "to".
        /// </summary>
        private void ChangeStateInItemRange(int from, int to, bool expand)
        {
            // Only row items change; group headers keep their own state. The Count check stops a
            // 'to' past the end from failing.
            for (int i = from; i <= to && i < InternalItems.Count; i++)
            {
                if (!InternalItems[i].IsGroup)
                    InternalItems[i].expanded = expand;
            }
            // Expanding changes row heights, so the caches and ranges are rebuilt.
            ItemCache.Clear();
            ItemRectCache.Clear();
            RecalculateRanges();
            Invalidate();
        }

        public void ExpandAll()
        {
            // On an empty list 'to' is -1 and nothing changes except the repaint.
            ChangeStateInItemRange(0, InternalItems.Count - 1, true);
        }

        public void CollapseAll()
        {
            ChangeStateInItemRange(0, InternalItems.Count - 1, false);
        }

        public void ExpandAllGroups()
        {
            SetGroupsExpanded(true);
        }

        public void CollapseAllGroups()
        {
            SetGroupsExpanded(false);
        }

        private void SetGroupsExpanded(bool expand)
        {
            // Walks backwards because expanding or collapsing a header moves the items after it.
            for (int i = InternalItems.Count - 1; i >= 0; i--)
            {
                ElredorIndexListItem item = InternalItems[i];
                // Only headers whose state differs are toggled.
                if (item.IsGroup && item.Expanded != expand)
                    item.Expanded = expand;
            }
            Invalidate();
        }

        private void FindText()
        {
            // The last search text is offered again, and whatever the dialog holds when it closes
            // is kept for next time, whether or not it found anything.
            FindDialog dialog = new FindDialog(this, lastFoundSearchText, null);
            dialog.SearchSuccess += new EventHandler(FindDialog_SearchSuccess);
            dialog.ShowDialog(FindForm());
            lastFoundSearchText = dialog.SearchText;
        }
        #endregion

        #region Mouse
        /// <summary>
        /// A left click on a group header's plus/minus box expands or collapses the group; a click on a
        /// row selects it (Ctrl adds to the selection in a multi-select list), makes it the current row
        /// of the data source and raises ItemClicked, and LinkClicked when the cell under the mouse is a
        /// link.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only the left button selects or toggles.
            if (e.Button != MouseButtons.Left)
                return;
            // The list takes focus even when the click lands on empty space.
            Focus();
            int index = HitTest(e.X, e.Y);
            if (index < 0)
                return;
            ElredorIndexListItem item = InternalItems[index];
            // PlusMinusBounds is the box the last DrawItem painted, so the hit test matches what
            // is on screen.
            if (item.IsGroup && item.PlusMinusBounds.Contains(e.Location))
            {
                item.Expanded = !item.Expanded;
                Invalidate();
                return;
            }

            // Ctrl in a multi-select list toggles the clicked item and keeps the others; any other
            // click clears the selection and selects only this item.
            bool addToSelection = MultiSelect && (Control.ModifierKeys & Keys.Control) == Keys.Control;
            if (!addToSelection)
                Items.Clear();
            item.Selected = addToSelection ? !item.Selected : true;
            // The two flags are true only while FocusedIndex is assigned, so anything run inside
            // that assignment can tell the change came from the mouse.
            selectedIndexChangedCausedByMouse = true;
            selectedValueChangedCausedByMouse = true;
            FocusedIndex = index;
            selectedIndexChangedCausedByMouse = false;
            selectedValueChangedCausedByMouse = false;
            Invalidate();

            // A group header clicked outside its box is selected but raises no click events.
            if (item.IsGroup)
                return;
            ElredorIndexListCellInstance cellInfo = item.GetCellInfo(e.X, e.Y);
            // A click outside every cell reports -1 for both the column and the cell.
            int columnIndex = cellInfo.IsEmpty ? -1 : cellInfo.ColumnIndex;
            int cellIndex = cellInfo.IsEmpty ? -1 : cellInfo.CellIndex;
            if (ItemClicked != null)
                ItemClicked(this, new ElredorIndexListItemClickedEventArgs(index, item.DataRow, columnIndex, cellIndex));
            if (!cellInfo.IsEmpty && LinkClicked != null)
            {
                ElredorIndexListCell cell = item.GetCell(columnIndex, cellIndex);
                // A non-null item-level IsLink overrides the cell's Link setting, and a link cell
                // with no text raises nothing.
                if (cell != null && (item.IsLink ?? cell.Link) && ElredorString.HasValue(cellInfo.FullText))
                    LinkClicked(this, new ElredorIndexListLinkClickedEventArgs(cell.DisplayMember, item.DataRow, item));
            }
        }

        /// <summary>
        /// A double click on a group header expands or collapses it; on a row it raises ItemDoubleClick.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            // Unlike OnMouseDown, any mouse button is handled here.
            int index = HitTest(e.X, e.Y);
            if (index < 0)
                return;
            ElredorIndexListItem item = InternalItems[index];
            if (item.IsGroup)
            {
                item.Expanded = !item.Expanded;
                Invalidate();
            }
            else if (ItemDoubleClick != null)
            {
                ItemDoubleClick(this, new ElredorIndexListItemClickedEventArgs(index, item.DataRow, -1, -1));
            }
        }
        #endregion

        #region Measuring and painting
        private SizeF GetMinimumTextDisplayWidth(string text, Font font)
        {
            // Measured without a width limit, so the result is the single-line extent; null text
            // measures as empty.
            return Graphics.MeasureString(text ?? string.Empty, font, int.MaxValue, sf);
        }

        private int GetCellHeight(Graphics g, int rowIndex, int columnIndex, int cellIndex, ElredorIndexListCell cell)
        {
            string text = GetCellText(rowIndex, cell.DisplayMember);
            // An empty cell takes no height unless DisplayEmptyCell is set, and DrawItem skips
            // cells of height 0.
            if (ElredorString.IsEmpty(text) && !cell.DisplayEmptyCell)
                return 0;
            Font font = cell.TextFont ?? Font;
            // Height is the tallest of the text font, a visible caption's font and the image size.
            int height = font.Height;
            if (cell.CaptionVisible && ElredorString.HasValue(cell.Caption) && cell.CaptionFont != null)
                height = Math.Max(height, cell.CaptionFont.Height);
            if (cell.Image != null || ElredorString.HasValue(cell.ImageResource))
                height = Math.Max(height, ImageSize);
            return height;
        }

        /// <summary>
        /// Widths of the visible columns: fixed columns take their Width, the others share the rest
        /// by Percent.
        /// </summary>
        private int[] GetColumnWidths(int totalWidth)
        {
            // Hidden columns get width 0 and count in neither total; a Percent below 1 counts as
            // 1.
            int count = columns == null ? 0 : columns.Length;
            int[] widths = new int[count];
            int fixedTotal = 0, percentTotal = 0;
            for (int i = 0; i < count; i++)
            {
                if (!columns[i].Visible) continue;
                if (columns[i].FixedWidth) fixedTotal += columns[i].Width + columnSpacing;
                else percentTotal += Math.Max(columns[i].Percent, 1);
            }
            // Fixed columns and their spacing are taken first and the rest never drops below zero.
            // Example with columnSpacing 0: total 400, one fixed column of 100 and percent columns
            // of 30 and 70 leave 300, shared as 90 and 210. Integer division truncates, so the sum
            // can fall slightly short.
            int rest = Math.Max(totalWidth - fixedTotal, 0);
            for (int i = 0; i < count; i++)
            {
                if (!columns[i].Visible) continue;
                widths[i] = columns[i].FixedWidth ? columns[i].Width
                    : rest * Math.Max(columns[i].Percent, 1) / Math.Max(percentTotal, 1) - columnSpacing;
            }
            return widths;
        }

        protected override void DrawItem(int index, ElredorRTLGraphics g, Rectangle itemBounds, Rectangle clipRectangle, DrawItemState state)
        {
            if (index < 0 || index >= InternalItems.Count)
                return;
            ElredorIndexListItem item = InternalItems[index];
            // An item counts as selected when either the draw state or its own flag says so.
            bool selected = (state & DrawItemState.Selected) == DrawItemState.Selected || item.Selected;
            g.FillRectangle(GetBackBrush(index, item.IsGroup, selected), itemBounds);

            if (item.IsGroup)
            {
                Image glyph = item.Expanded ? imageMinus : imagePlus;
                // The box is centred vertically and inset S5 from the left edge.
                Rectangle box = new Rectangle(itemBounds.X + DPIValue.S5, itemBounds.Y + (itemBounds.Height - PlusMinusSize) / 2, PlusMinusSize, PlusMinusSize);
                // Stored while painting so that the mouse handlers hit-test the box where it was
                // drawn.
                item.PlusMinusBounds = box;
                // Without a plus or minus image an outlined box is drawn instead.
                if (glyph != null)
                    g.DrawImage(glyph, box);
                else
                    g.DrawRectangle(groupHeaderForePen, box);
                // The group's caption is shown, or the item name when no group is attached.
                string caption = item.Group != null ? item.Group.Caption : item.Name;
                Rectangle textRect = new Rectangle(box.Right + GroupInternalSpacer, itemBounds.Y, Math.Max(itemBounds.Width - box.Right - GroupInternalSpacer, 0), itemBounds.Height);
                // Selected headers use the selection brush; others draw in the header pen's
                // colour.
                Brush textBrush = selected ? (Brush)groupHeaderSelectionForeBrush : new SolidBrush(groupHeaderForePen.Color);
                g.DrawString(caption, GroupHeaderFont, textBrush, textRect, sf);
                g.FillRectangle(groupHeaderLineBrush, itemBounds.X, itemBounds.Bottom - 1, itemBounds.Width, 1);
                return;
            }

            int[] widths = GetColumnWidths(itemBounds.Width);
            // Rows inside a group are indented by GroupInternalSpacer.
            int x = itemBounds.X + (item.Parent != null ? GroupInternalSpacer : 0);
            for (int colIndex = 0; columns != null && colIndex < columns.Length; colIndex++)
            {
                if (!columns[colIndex].Visible)
                    continue;
                // Each column stacks its cells downward from RowSpacing below the item's top.
                int y = itemBounds.Y + RowSpacing;
                for (int cellIndex = 0; cellIndex < columns[colIndex].Cells.Count; cellIndex++)
                {
                    ElredorIndexListCell cell = columns[colIndex].Cells[cellIndex];
                    int height = GetCellHeight(Graphics, index, colIndex, cellIndex, cell);
                    if (height == 0)
                        continue;
                    // Cell padding shrinks the rectangle, and the width never goes below zero.
                    Rectangle cellRect = new Rectangle(x + cell.Padding.Left, y + cell.Padding.Top, Math.Max(widths[colIndex] - cell.Padding.Left - cell.Padding.Right, 0), height);
                    DrawCell(cellRect, g, GetBackBrush(index, false, selected), selected, index, colIndex, cellIndex, cell);
                    // The next cell starts below this one and its vertical padding.
                    y += height + cell.Padding.Top + cell.Padding.Bottom;
                    // A collapsed row shows only its first line.
                    if (!item.Expanded)
                        break;
                }
                // The next column starts after this width plus the spacing, matching
                // GetColumnWidths.
                x += widths[colIndex] + columnSpacing;
            }
            // A one-pixel separator is drawn under the row unless the line style is None.
            if (lineStyle != ElredorIndexListLineStyle.None)
                g.FillRectangle(lineBrush, itemBounds.X, itemBounds.Bottom - 1, itemBounds.Width, 1);
        }

        protected override void DrawHeader(ElredorRTLGraphics g, Rectangle headerBounds)
        {
            // Nothing is drawn when the header is hidden or has no height.
            if (!headerVisible || headerBounds.Height <= 0)
                return;
            using (SolidBrush back = new SolidBrush(headerBackColor))
            {
                g.FillRectangle(back, headerBounds);
            }
            // A copy of sf is centred so the shared format stays unchanged.
            StringFormat format = new StringFormat(sf);
            format.LineAlignment = StringAlignment.Center;
            int x = headerBounds.X + DPIValue.S5;
            // The group part comes first and shows the GroupOrder marker.
            if (isGrouped && ElredorString.HasValue(groupByColumn))
            {
                ElredorIndexListHeaderItem groupItem = new ElredorIndexListHeaderItem(GetCellCaption(groupByColumn));
                groupItem.SortDirection = groupingDirection;
                x = DrawHeaderPart(groupItem, x, headerBounds, format, g);
            }
            // The sort part is omitted while customSorting is on.
            if (ElredorString.HasValue(sortByColumn) && !customSorting)
            {
                ElredorIndexListHeaderItem sortItem = new ElredorIndexListHeaderItem(GetCellCaption(sortByColumn));
                sortItem.SortDirection = sortingDirection;
                // It starts where the group part ended, or at the left inset when there is no
                // group part.
                DrawHeaderPart(sortItem, x, headerBounds, format, g);
            }
            g.FillRectangle(lineBrush, headerBounds.X, headerBounds.Bottom - 1, headerBounds.Width, 1);
        }

        private int DrawHeaderPart(ElredorIndexListHeaderItem item, int x, Rectangle headerBounds, StringFormat format, ElredorRTLGraphics g)
        {
            // Width is the caption measured within 1000 pixels plus the marker, the spacer and the
            // right padding.
            int width = (int)g.MeasureString(item.Caption, HeaderFont, 1000, format).Width + SortOrderImageSize + HeaderItemInternalSpacer + HeaderCaptionRightPadding;
            // Clamped to the header's remaining width and never negative, so a part starting past
            // the right edge gets width 0.
            Rectangle bounds = new Rectangle(x, headerBounds.Y, Math.Min(width, Math.Max(headerBounds.Right - x, 0)), headerBounds.Height);
            DrawHeaderItem(item, bounds, format, g);
            // The next part starts one spacer to the right of this one.
            return bounds.Right + HeaderItemInternalSpacer;
        }

        private string GetCellCaption(string displayMember)
        {
            if (columns != null)
            {
                // The first cell with that member and a caption supplies the caption; otherwise
                // the member name itself is shown.
                foreach (ElredorIndexListColumn column in columns)
                    for (int i = 0; i < column.Cells.Count; i++)
                        if (column.Cells[i].DisplayMember == displayMember && ElredorString.HasValue(column.Cells[i].Caption))
                            return column.Cells[i].Caption;
            }
            return displayMember;
        }
        #endregion
    }
}
