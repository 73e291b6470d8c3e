/*
 * Extends the WinForms ListView with a read-only mode, theme-driven colours, typed column sorting
 * and themed header drawing, and defines the comparer used for that sorting. AddColumn records
 * each column's data type by column key. Sort(index) picks a comparison type from that record, or
 * by probing the column's text, then installs a new ElredorListViewItemSorter with the current
 * order; assigning ListViewItemSorter is what makes the ListView re-sort. Column clicks toggle the
 * shared order before calling Sort. Updatable drives the colours, the per-item highlight and the
 * ReadOnlyChanged event, and WndProc drops key and left-click messages while it is false.
 */
namespace Weltador.Elredor.Windows.Forms
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::System.Drawing;
    using global::System.Drawing.Design;
    using global::System.Windows.Forms;
    using global::System.Windows.Forms.Design;
    using global::Weltador.Elredor.Windows.Forms.Interfaces;
    using Weltador.Elredor.Data;
    using Weltador.Elredor.Core;
    using Weltador.Elredor.Explorer.Interfaces;
    using Weltador.Elredor.ThemeManager;

    public class ElredorListView : ListView, IElredorUpdatable, IElredorThemeable
    {
        #region Constants
        /// <summary>
        /// Win32 window message identifiers compared against Message.Msg in WndProc.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_CHAR = 0x0102;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONDBLCLK = 0x0203;
        private const int WM_RBUTTONDOWN = 0x0204;
        private const int WM_PAINT = 0x000F;
        #endregion

        #region Class Members
        /// <summary>
        /// Gates only the whole-list recolouring in HighlightSelectedItems; a single item is still
        /// recoloured on each selection change whatever this flag holds.
        /// </summary>
        private bool focusSelection;
        #endregion
        private System.ComponentModel.Container components;
        /// <summary>
        /// Order used by every Sort call and toggled by column clicks; it is shared by all columns,
        /// so a click on a new column continues from the last order rather than starting fresh.
        /// </summary>
        private System.Windows.Forms.SortOrder sortOrderInternal;

        #region Constructors
        public ElredorListView()
        {
            // Field initialisers run before this body, so the Color.Empty defaults are replaced by
            // the platform colours; SetDefaultValues restores these if no colour is ever assigned.
            tempBackColor = base.BackColor;
            tempForeColor = base.ForeColor;
            InitializeComponent();

            // Enable buffering to avoid flickers
            this.DoubleBuffered = true;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Determines whether the controls is updatable or not.
        /// </summary>
        [Category("Behavior")]
        [Description("Determines whether the controls is updatable or not.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(true)]
        public bool Updatable
        {
            get { return updatable; }
            set
            {
                // The order matters: SetTheme sets BackColor and ForeColor first, so
                // HighlightSelectedItems gives unselected items the new colours, and only then do
                // listeners hear of the change.
                if (updatable != value)
                {
                    updatable = value;
                    SetTheme();
                    HighlightSelectedItems();
                    OnReadOnlyChanged();
                }
            }
        }

        /// <summary>
        /// Determines whether the updatable state of the control is automatically handled or not.
        /// <Note>Note that this is only valid when the control is data bound.</Note>
        /// </summary>
        [Category("Behavior")]
        [Description(
            "Determines whether the updatable state of the control is automatically handled or not.\r\nNote that this is only valid when the control is data bound."
        )]
        [DefaultValue(true)]
        public bool AutoHandleUpdatable
        {
            get { return autoHandleUpdatable; }
            set
            {
                if (value != autoHandleUpdatable)
                {
                    autoHandleUpdatable = value;
                }
            }
        }

        /// <summary>
        /// Specifies whether the theming should 
        /// be used with this control.
        /// </summary>
        [Category("Appearance")]
        [Description("Specifies whether the theming should  be used with this control.")]
        [DefaultValue(true)]
        public bool UseThemes
        {
            get { return useThemes; }
            set
            {
                if (useThemes != value)
                {
                    useThemes = value;
                    SetTheme();
                }
            }
        }

        [Category("Behavior")]
        [Description("Specifies whether the selection is highlighted with Focused colours even when the control has lost its focus")]
        [DefaultValue(false)]
        public bool FocusSelection
        {
            get { return focusSelection; }
            set
            {
                if (value != focusSelection)
                {
                    focusSelection = value;
                }
            }
        }

        /// <summary>
        /// Inverse view of Updatable; writing it goes through the Updatable setter, so theming,
        /// highlighting and ReadOnlyChanged all follow.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        [Description("Specifies whether the control is readonly")]
        public bool ReadOnly
        {
            get
            {
                return !Updatable;
            }
            set
            {
                Updatable = !value;
            }
        }

        public event EventHandler ReadOnlyChanged;

        public event EventHandler<DrawListViewColumnHeaderEventArgs> DrawCustomColumnHeader;

        /// <summary>
        /// Returns -1 until an ElredorListViewItemSorter is installed. The setter changes the column of
        /// an existing sorter in place, keeping its type and order. Without a sorter, it installs a
        /// String sorter using the current order.
        /// </summary>
        [Browsable(false)]
        [Description("Index of the column for which the list view is sorted")]
        public int SortColumn
        {
            get
            {
                if (ListViewItemSorter is ElredorListViewItemSorter)
                    return ((ElredorListViewItemSorter)ListViewItemSorter).Column;
                return -1;
            }
            set
            {
                // Changing Column on the existing sorter only edits its field and does not reorder
                // the items; a reorder follows only when a new sorter object is assigned.
                if (ListViewItemSorter is ElredorListViewItemSorter)
                    ((ElredorListViewItemSorter)ListViewItemSorter).Column = value;
                else
                    ListViewItemSorter = new ElredorListViewItemSorter(value, ElredorListViewItemSortType.String, sortOrderInternal);
            }
        }

        /// <summary>
        /// Hides the base property so the order is also kept in sortOrderInternal, which Sort and
        /// OnColumnClick read; the base value is kept in step as well.
        /// </summary>
        [Category("Behavior")]
        [Description("Gets or sets the sort order for items in the control")]
        [DefaultValue(SortOrder.None)]
        public new System.Windows.Forms.SortOrder Sorting
        {
            get
            {
                return sortOrderInternal;
            }
            set
            {
                sortOrderInternal = value;
                base.Sorting = value;
            }
        }

        /// <summary>
        /// Read by OnColumnClick; when false, header clicks still raise ColumnClick but do not
        /// sort.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("Indicates if the list is allowed to be sorted when column header is clicked.")]
        public bool AllowSort
        {
            get
            {
                return allowSort;
            }
            set
            {
                allowSort = value;
            }
        }

        #endregion

        #region Implementation

        private bool updatable = true;
        private bool autoHandleUpdatable = true;
        private bool useThemes = true;
        private Color tempBackColor = System.Drawing.Color.Empty;
        private Color tempForeColor = System.Drawing.Color.Empty;
        /// <summary>
        /// Column key to data type, filled by AddColumn and cleared by RemoveColumn; Sort uses it
        /// to choose the comparison, and columns without an entry fall back to probing their text.
        /// </summary>
        private Dictionary<string, ElredorAttributeType> columnDataTypes = new Dictionary<string, ElredorAttributeType>();
        private bool allowSort = true;
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {

            components = new System.ComponentModel.Container();
        }

        protected virtual void OnReadOnlyChanged()
        {
            // The handler is copied to a local first so an unsubscribe between the null check and
            // the call cannot leave a null delegate to invoke.
            EventHandler handler = this.ReadOnlyChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private delegate void highlightMethod();
        private void HighlightSelectedItems()
        {
            // set the item highlight only if focusSelection is 
            // set to true.
            if (focusSelection)
            {
                // Called from a worker thread, the method re-enters itself on the control's UI
                // thread through Invoke and does the recolouring there.
                if (this.InvokeRequired)
                {
                    this.Invoke(new highlightMethod(HighlightSelectedItems));
                }
                else
                {
                    for (int i = 0; i < Items.Count; i++)
                    {
                        ListViewItem item = Items[i];
                        UpdateItemHighlight(item);
                    }
                }
            }
        }

        private void UpdateItemHighlight(ListViewItem item)
        {
            if (item != null)
            {
                bool isSelected = false;
                // An ArgumentException raised while reading Selected is swallowed, and the item is
                // then painted as unselected.
                try
                {
                    isSelected = item.Selected;
                }
                catch (ArgumentException)
                {
                }

                if (isSelected)
                {
                    item.BackColor = ElredorThemedStyles.DataGrid.SelectedCellBackground;
                    item.ForeColor = ElredorThemedStyles.DataGrid.CellForegroundHighlight;
                }
                else
                {
                    // Unselected items take the control's current colours, which SetTheme may just
                    // have changed; they are not reset to any per-item colour.
                    item.BackColor = BackColor;
                    item.ForeColor = ForeColor;
                }
            }
        }

        /// <summary>
        /// Adds a column to the list view and resizes all the columns.
        /// This method should be used when adding columns to the list view.
        /// </summary>
        /// <param name="name">key of the column</param>
        /// <param name="dataType">data type of the column</param>
        /// <param name="title">string name as it appears on the column header</param>
        public void AddColumn(string name, ElredorAttributeType dataType, string title)
        {
            // The column key is name, the same string used as the key in columnDataTypes, so Sort
            // can look the type up through Columns[index].Name.
            Columns.Add(name, title);
            SetColumnDataType(name, dataType);
            foreach (ColumnHeader ch in Columns)
            {
                ch.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            }
            // In WinForms a width of -2 sizes a column to its header text, and for the last column
            // fills the remaining width of the control.
            Columns[Columns.Count - 1].Width = -2;
        }

        /// <summary>
        /// Sets the data type of the given column of the list view.
        /// </summary>
        /// <param name="name">Column name</param>
        /// <param name="dataType">Data type by ElredorAttributeType</param>
        private void SetColumnDataType(string name, ElredorAttributeType dataType)
        {
            // A key already present is overwritten, so the last type given wins for every column
            // added under that key.
            if (columnDataTypes.ContainsKey(name))
            {
                columnDataTypes[name] = dataType;
            }
            else
            {
                columnDataTypes.Add(name, dataType);
            }
        }

        /// <summary>
        /// Removes a column from list view. This method should be used 
        /// to remove the column in stead of Columns.Remove.
        /// </summary>
        /// <param name="name">Key of the column</param>
        public void RemoveColumn(String name)
        {
            // Both calls do nothing when the key is absent, so removing an unknown column is
            // harmless.
            Columns.RemoveByKey(name);
            columnDataTypes.Remove(name);
        }

        /// <summary>
        /// Sorts the items in the list view.
        /// This sorts all the items and items with missing sub items will be
        /// sorted first.
        /// This method method should always be used instead of
        /// calling the list view's Sort method.
        /// </summary>
        /// <param name="index">zero based index of the column</param>
        public void Sort(int index)
        {
            // Returns early only when index is greater than the column count and there are at
            // least two items to order.
            if (Columns.Count < index && Items.Count > 1)
                return;
            ElredorListViewItemSortType sortType = ElredorListViewItemSortType.String;
            // A column with a recorded type skips probing; for example a column added as Integer
            // sorts numerically even if its first cell is blank.
            if (Columns.Count > index && columnDataTypes.ContainsKey(Columns[index].Name))
            {
                sortType = GetSortType(columnDataTypes[Columns[index].Name]);
            }
            else
            {
                // Probing scans items in order and stops at the first item lacking that sub-item;
                // the first text parsing as a number picks Numeric, else the first parsing as a
                // date picks DateTime, and if neither is found String remains. For texts "abc",
                // "12" the second item selects Numeric.
                for (int i = 0; i < Items.Count; i++)
                {
                    if (index >= Items[i].SubItems.Count)
                        break;
                    string data = Items[i].SubItems[index].Text.ToUpper().Trim();
                    double val;
                    if (double.TryParse(data, out val))
                    {
                        // it is string type of number
                        sortType = ElredorListViewItemSortType.Numeric;
                        break;
                    }
                    else
                    {
                        DateTime date = DateTime.MinValue;
                        if (DateTime.TryParse(data, out date))
                        {
                            // it is string type of date
                            sortType = ElredorListViewItemSortType.DateTime;
                            break;
                        }
                    }
                }
            }
            // A new comparer is built on every call so it carries the current sortOrderInternal;
            // assigning a different sorter object makes the ListView re-sort.
            ElredorListViewItemSorter comparer = new ElredorListViewItemSorter(index, sortType, sortOrderInternal);
            ListViewItemSorter = comparer;

            SetSortIcon(index, sortOrderInternal);
        }
        /// <summary>
        /// Sort type by ElredorAttributeType
        /// To be extended for other dataTypes as necessary.
        /// </summary>
        /// <param name="dataType">ElredorAttributeType</param>
        /// <returns>ElredorListViewItemSortType</returns>
        private ElredorListViewItemSortType GetSortType(ElredorAttributeType dataType)
        {
            // Time maps to Numeric, so time texts that do not parse as numbers fall back to plain
            // string comparison in the comparer.
            switch (dataType)
            {
                case ElredorAttributeType.Date:
                case ElredorAttributeType.TimeStamp:
                    return ElredorListViewItemSortType.DateTime;
                case ElredorAttributeType.Number:
                case ElredorAttributeType.Integer:
                case ElredorAttributeType.Time:
                    return ElredorListViewItemSortType.Numeric;
                default:
                    return ElredorListViewItemSortType.String;
            }
        }

        /// <summary>
        /// Sets the hilight image for the given column index.
        /// </summary>
        /// <param name="colIndex">column index for which sortIcon need to be displayed</param>
        /// <param name="sortOrder">the sort order</param>
        private void SetSortIcon(int colIndex, SortOrder sortOrder)
        {
            ListViewExtensions.SetSortIcon(this, colIndex, sortOrder);
        }

        /// <summary>
        /// Paints the column header of the list view.
        /// This paints the header using themed colours.
        /// If external clients have subscribed to DrawCustomColumnHeader,
        /// the event is raised instead and they take care of drawing the header.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            // The ListView raises this only when OwnerDraw is true; subscribers then draw the
            // whole header and the themed drawing below is skipped.
            if (DrawCustomColumnHeader != null)
            {
                DrawCustomColumnHeader(this, e);

            }
            else
            {
                using (SolidBrush sb = new SolidBrush(ElredorThemedStyles.DataGrid.ColumnHeaderBackground))
                {
                    e.Graphics.FillRectangle(sb, e.Bounds);
                }
                
                // The arguments are rebuilt so that DrawText uses the themed header foreground,
                // background and font; the caller's original argument object is left unchanged.
                e = new DrawListViewColumnHeaderEventArgs(e.Graphics, e.Bounds, e.ColumnIndex, e.Header, e.State, ElredorThemedStyles.DataGrid.HeaderForeground, ElredorThemedStyles.DataGrid.ColumnHeaderBackground, ElredorThemedStyles.Common.Normal);
                {
                    // HidePrefix shows ampersands literally, WordEllipsis truncates long titles,
                    // and the Preserve flags keep the clipping and translation already set on the
                    // header's Graphics.
                    TextFormatFlags flags = TextFormatFlags.HidePrefix | TextFormatFlags.VerticalCenter
                        | TextFormatFlags.WordEllipsis | TextFormatFlags.PreserveGraphicsClipping
                        | TextFormatFlags.PreserveGraphicsTranslateTransform;
                    if (ElredorRightToLeftUtilities.IsRightToLeft)
                    {
                        flags |= TextFormatFlags.RightToLeft;
                    }
                    e.DrawText(flags);
                }
            }

        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            // The ListView draws items itself, so under OwnerDraw only the column headers get
            // custom drawing here.
            e.DrawDefault = true;
            base.OnDrawItem(e);
        }

        /// <summary>
        /// The getter reports the colour actually shown, while the setter only records the
        /// requested colour and lets SetTheme decide. For example, with Updatable and UseThemes
        /// true at run time, setting Red leaves the themed background visible; with UseThemes
        /// false, Red is applied.
        /// </summary>
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                // Assigning the colour already recorded does nothing, so SetTheme runs only for a
                // real change.
                if (tempBackColor != value)
                {
                    tempBackColor = value;
                    SetTheme();
                }
            }
        }

        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                if (tempForeColor != value)
                {
                    tempForeColor = value;
                    SetTheme();
                }
            }
        }

        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            // Sorting on click only happens in Details view, the only view that shows column
            // headers.
            if (allowSort && View == View.Details)
            {
                // Ascending becomes Descending; None and Descending become Ascending, so the first
                // click on an unsorted list sorts ascending.
                switch (sortOrderInternal)
                {
                    case SortOrder.Ascending:
                        {
                            sortOrderInternal = SortOrder.Descending;
                        }
                        break;
                    case SortOrder.None:
                    case SortOrder.Descending:
                        {
                            sortOrderInternal = SortOrder.Ascending;
                        }
                        break;
                }
                Sort(e.Column);
            }

            // The base call comes last, so ColumnClick subscribers see the list already re-sorted.
            base.OnColumnClick(e);
        }

        #region set theme
        /// <summary>
        /// Sets the theming for the list view control.
        /// </summary>
        public void SetTheme()
        {
            // In the designer the requested colours are shown as set; at run time the theme rules
            // apply.
            if (!this.DesignMode)
                SetThemeVariables();
            else
                SetDefaultValues();
        }

        /// <summary>
        /// Sets the theme for the control based on
        /// the updatable and use theme flags.
        /// </summary>
        private void SetThemeVariables()
        {
            // Updatable with themes uses the common theme colours and without themes the requested
            // colours. Read-only uses the theme background with the profile's read-only text
            // colour whenever an application instance exists, regardless of UseThemes, and
            // otherwise the requested colours.
            if (Updatable)
            {
                if (useThemes)
                {
                    base.BackColor = ElredorThemedStyles.Common.Background;
                    base.ForeColor = ElredorThemedStyles.Common.Foreground;
                }
                else
                {
                    SetDefaultValues();
                }
            }
            else
            {
                if (IElredorApplication.ElredorApplication != null)
                {
                    base.BackColor = ElredorThemedStyles.Common.Background;
                    base.ForeColor = IElredorApplication.ElredorApplication.UserProfileOptions.ReadOnlyTextColor;
                }
                else
                {
                    SetDefaultValues();
                }
            }
        }

        private void SetDefaultValues()
        {
            // Writes go to base directly because the overridden setters never change the shown
            // colour; they only record it and call SetTheme.
            base.BackColor = tempBackColor;
            base.ForeColor = tempForeColor;
        }
        #endregion

        #region On events.

        /// <summary>
        /// Recolouring on focus gain and loss lets selected items keep their highlight colours when
        /// FocusSelection is on.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            HighlightSelectedItems();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            HighlightSelectedItems();
        }

        protected override void OnRightToLeftChanged(EventArgs e)
        {
            base.OnRightToLeftChanged(e);
            // Mirrors the layout only when RightToLeft is Yes; Inherit and No both turn mirroring
            // off.
            RightToLeftLayout = (RightToLeft == System.Windows.Forms.RightToLeft.Yes ? true : false);
        }

        protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs e)
        {
            base.OnItemSelectionChanged(e);
            // Only the item whose selection changed is recoloured, and this runs regardless of
            // FocusSelection.
            UpdateItemHighlight(e.Item);

        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Text changes also trigger a full recolour pass, subject to FocusSelection.
            HighlightSelectedItems();
        }

        /// <summary>
        /// Overrides the WndProc of the ListView class.
        /// When the control is not updatable, mouse and keyboard input is not
        /// passed on; the control is focused and the context menu can still be shown.
        /// </summary>
        /// <param name="m">Message</param>
        protected override void WndProc(ref Message m)
        {
            // When the control is not updatable, key presses and left clicks are swallowed, but the
            // control still takes focus.
            switch (m.Msg)
            {
                case WM_KEYDOWN:
                case WM_CHAR:
                case WM_LBUTTONDOWN:
                case WM_LBUTTONDBLCLK:
                    {
                        if (Updatable)
                        {
                            base.WndProc(ref m);
                        }
                        else
                        {
                            // The click or key is discarded, but focus still moves to the control
                            // so it behaves as a focusable read-only list.
                            this.Focus();
                        }
                        break;
                    }
                case WM_RBUTTONDOWN:
                    {
                        if (Updatable)
                        {
                            base.WndProc(ref m);
                        }
                        else
                        {
                            // The control's own ContextMenuStrip is used if set; otherwise the
                            // nearest ancestor with one, up the Parent chain, supplies it.
                            ContextMenuStrip contextMenu = this.ContextMenuStrip;
                            Control parent = this;
                            while (parent != null && contextMenu == null)
                            {
                                contextMenu = parent.ContextMenuStrip;
                                if (contextMenu == null)
                                {
                                    parent = parent.Parent;
                                }
                            }
                            if (contextMenu != null)
                            {
                                // The cursor's screen position is converted to this control's
                                // client coordinates, as Show(control, point) expects; the message
                                // itself never reaches the base ListView.
                                contextMenu.Show(this, this.PointToClient(Cursor.Position));
                            }
                        }
                    }
                    break;
                default:
                    // Every other message, painting included, is handled normally whatever the
                    // Updatable state.
                    base.WndProc(ref m);
                    break;
            }
        }
        #endregion
    }

    #region ElredorListViewItemSorter Class
    /// <summary>
    /// Provides sorting capabilities for the ElredorListView.
    /// </summary>
    class ElredorListViewItemSorter : IComparer
    {
        /// <summary>
        /// Index of the compared sub-item; 0 is the item's own text. ElredorListView.SortColumn can
        /// change it in place.
        /// </summary>
        int m_Column;
        ElredorListViewItemSortType m_sortType;
        SortOrder m_SortOrder;

        public ElredorListViewItemSorter(int column, ElredorListViewItemSortType sortType, SortOrder sortOrder)
        {
            m_Column = column;
            m_sortType = sortType;
            m_SortOrder = sortOrder;
        }

        public int Column
        {
            get { return m_Column; }
            set { m_Column = value; }
        }

        public int Compare(object object1, object object2)
        {
            int returnValue = 0;
            // Two arguments that are both not ListViewItems compare equal.
            if (!(object1 is ListViewItem) && !(object2 is ListViewItem))
                return 0;

            ListViewItem viewItem1 = (ListViewItem)object1;
            ListViewItem viewItem2 = (ListViewItem)object2;

            // A negative column, or one that neither item has, makes the pair equal, keeping their
            // relative order open.
            if (m_Column < 0 || (m_Column >= viewItem1.SubItems.Count && m_Column >= viewItem2.SubItems.Count))
            {
                return 0;
            }

            // The item missing the sub-item sorts first in ascending and None order (-1) and last
            // in descending (-1 * -1 = 1); these early returns already include the order, so the
            // final flip is skipped.
            if (m_Column >= viewItem1.SubItems.Count && m_Column < viewItem2.SubItems.Count)
            {
                return (-1 * (m_SortOrder == SortOrder.Descending ? -1 : 1));
            }

            // Mirror of the previous case: the item that has the sub-item returns 1 in ascending
            // order and -1 in descending.
            if (m_Column < viewItem1.SubItems.Count && m_Column >= viewItem2.SubItems.Count)
            {
                if (m_SortOrder == SortOrder.Descending)
                    return -1;
                return 1;
            }

            // Numeric comparison applies only when both texts parse; otherwise this pair falls
            // back to string order. For "9" and "10" numbers give 9 before 10, whereas string
            // order would put "10" first.
            if (m_sortType == ElredorListViewItemSortType.Numeric)
            {
                double num1, num2;
                bool isNumeric = double.TryParse(viewItem1.SubItems[m_Column].Text, out num1);
                isNumeric &= double.TryParse(viewItem2.SubItems[m_Column].Text, out num2);

                if (isNumeric)
                {
                    returnValue = num1.CompareTo(num2);
                }
                else
                {
                    returnValue = String.Compare(viewItem1.SubItems[m_Column].Text, viewItem2.SubItems[m_Column].Text);
                }
            }
            else if (m_sortType == ElredorListViewItemSortType.DateTime)
            {
                // Same rule as the numeric branch: both texts must parse as dates, or the pair is
                // compared as strings.
                DateTime date1 = DateTime.MinValue;
                DateTime date2 = DateTime.MinValue;
                bool isDateTime = DateTime.TryParse(viewItem1.SubItems[m_Column].Text, out date1);
                isDateTime &= DateTime.TryParse(viewItem2.SubItems[m_Column].Text, out date2);

                if (isDateTime)
                {
                    returnValue = DateTime.Compare(date1, date2);
                }
                else
                {
                    returnValue = String.Compare(viewItem1.SubItems[m_Column].Text, viewItem2.SubItems[m_Column].Text);
                }
            }
            else
            {
                // String.Compare with two arguments is culture-sensitive and case-sensitive.
                returnValue = String.Compare(viewItem1.SubItems[m_Column].Text, viewItem2.SubItems[m_Column].Text);
            }

            // Only Descending reverses the result, so None sorts the same as Ascending.
            if (m_SortOrder == SortOrder.Descending)
                returnValue *= -1;

            return returnValue;
        }
    }
    #endregion
}
