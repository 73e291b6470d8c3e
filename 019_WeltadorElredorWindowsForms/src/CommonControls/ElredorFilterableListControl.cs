/*
 * Combines a filter text box, a match-count label, a clear icon and an owner-drawn list into one
 * control built on an ElredorFilterableListModel. The list box is bound to the model's
 * VisibleItems, so every change the model makes there shows at once. Each key release pushes the
 * trimmed text to two places: the model, which counts matches and in Filter mode moves them to the
 * top, and the list box, which shades matches when it repaints. The model's CountChanged event
 * feeds the count label. The text box shows a greyed hint whenever it is empty and unfocused.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Weltador.Elredor.Windows.Forms.CommonControls.Properties;
using Weltador.Elredor.ThemeManager;

namespace Weltador.Elredor.Windows.Forms.CommonControls
{
    public partial class ElredorFilterableListControl : UserControl
    {
        public enum SearchTypes
        {
            Filter, Highlight
        }

        private ElredorFilterableListModel _items;
        private string _filterText;
        /// <summary>
        /// The hint text shown in the empty, unfocused filter box. It is also compared with the box
        /// text to tell the hint apart from a real filter.
        /// </summary>
        private string DEFAULT_FILTER_TEXT;
        private SearchTypes _searchType = SearchTypes.Highlight;

        public ElredorFilterableListControl()
        {
            InitializeComponent();

            _items = new ElredorFilterableListModel();
            _items.CountChanged += new EventHandler(OnCountChanged);
            // The list shows the visible list, not the master list, so moving and filtering act on
            // what the user sees.
            listBox.DataSource = _items.VisibleItems;

            // This must come after _items is created, because the setter writes
            // IsBringMatchesToTop. It also replaces the Highlight default of _searchType and puts
            // the hint into the box.
            SearchType = SearchTypes.Filter;
            txtFilter.ForeColor = ElredorThemedStyles.Common.DisabledLight;
        }

        #region Exposed Public Methods

        /// <summary>
        /// Once this is set, Add places new items in the order they have in this list instead of
        /// appending them.
        /// </summary>
        public void PreserveMasterListOrder(List<ElredorListItem> masterList) { _items.PreserveMasterListOrder(masterList); }

        /// <summary>
        /// Move the selected items down
        /// </summary>
        public void MoveDown() { _Move(true); }

        /// <summary>
        /// Move the selected items up
        /// </summary>
        public void MoveUp() { _Move(false); }

        /// <summary>
        /// Move the selected items to top
        /// </summary>
        public void MoveToTop()
        {
            while (_Move(false)) ;
        }

        /// <summary>
        /// Move the selected items to bottom
        /// </summary>
        public void MoveToBottom()
        {
            while (_Move(true)) ;
        }

        #endregion

        #region Exposed Public Properties

        /// <summary>
        /// If to Highlight or to Filter
        /// </summary>
        [Category("Custom"), Description("If to Highlight or to Filter")]
        public SearchTypes SearchType
        {
            get { return _searchType; }
            set
            {
                _searchType = value;

                switch (_searchType)
                {
                    case SearchTypes.Highlight:
                        DEFAULT_FILTER_TEXT = Resources.HIGHLIGHT_TEXT + "...";
                        // Highlight mode only shades matches; the model leaves them where they
                        // are.
                        _items.IsBringMatchesToTop = false;
                        break;
                    case SearchTypes.Filter:
                        DEFAULT_FILTER_TEXT = Resources.FILTER_TEXT + "...";
                        _items.IsBringMatchesToTop = true;
                        break;
                }

                // Writing Text directly does not go through FilterText, so the model keeps
                // whatever filter it already had.
                txtFilter.Text = DEFAULT_FILTER_TEXT;
            }
        }

        /// <summary>
        /// Selected indices of the List
        /// </summary>
        public int[] SelectedIndices
        {
            get
            {
                // Copies the indices into a new array. They index the visible list, whose order
                // can differ from the master list.
                int[] temp = new int[listBox.SelectedIndices.Count];

                for (int i = 0; i < listBox.SelectedIndices.Count; i++)
                { temp[i] = listBox.SelectedIndices[i]; }

                return temp;
            }
        }

        /// <summary>
        /// Selected Items of the List
        /// </summary>
        public ElredorListItem[] SelectedItems
        {
            get
            {
                int size = listBox.SelectedItems.Count;
                ElredorListItem[] temp = new ElredorListItem[size];
                // Entries that are not ElredorListItem become null in the result.
                for (int i = 0; i < size; i++)
                { temp[i] = listBox.SelectedItems[i] as ElredorListItem; }

                return temp;
            }
        }

        /// <summary>
        /// All items of the List
        /// </summary>
        public ElredorListItem[] AllItems
        {
            get
            {
                // Reads the list box items, so the order is the visible order; in Filter mode
                // matches come first.
                int size = listBox.Items.Count;
                ElredorListItem[] temp = new ElredorListItem[size];
                for (int i = 0; i < size; i++)
                { temp[i] = listBox.Items[i] as ElredorListItem; }
                return temp;
            }
        }

        /// <summary>
        /// Returns the model itself, which is the master list in insertion order. Calls made
        /// through this List reference use the base List methods, not the model's Add, Remove and
        /// Clear, so VisibleItems does not follow them.
        /// </summary>
        internal List<ElredorListItem> Items { get { return _items; } }

        public List<ElredorListItem> DataSource
        {
            get { return Items; }
            set
            {
                // Both lists are emptied first, so assigning replaces the items rather than adding
                // to them. UpdateList then adds all new items with a single visible-list rebuild
                // at the end. A null value makes its foreach throw.
                _items.Clear();
                listBox.SuspendLayout();
                _items.UpdateList(value);
                listBox.ResumeLayout();
            }
        }

        private string FilterText
        {
            set
            {
                // Null becomes empty and surrounding spaces are dropped. Since _filterText starts
                // as null, the first call always goes through. Example: after "ab", typing a
                // trailing space gives "ab" again and nothing is redone.
                string theText = string.IsNullOrEmpty(value) ? string.Empty : value.Trim();
                //If filter string changed, show new result list
                if (!theText.Equals(_filterText))
                {
                    _filterText = theText;
                    // The box gets the trimmed text before the model is told, so the CountChanged
                    // handler that the model raises reads the new text.
                    txtFilter.Text = theText;
                    _items.FilterText = theText;
                    listBox.filterText = theText;
                    // Needed because the list box reads filterText only while painting.
                    listBox.Invalidate();
                }
            }
        }

        public bool SuspendUpdate
        {
            // While this is true, Add does not rebuild the visible list. Setting it back to false
            // does not rebuild either.
            set { _items.SuspendUpdate = value; }
        }

        #endregion

        #region UI Events and Handlers

        public event EventHandler OnListBoxDoubleClick;

        public void Add(ElredorListItem item) { _items.Add(item); }

        /// <summary>
        /// Removes the item from both lists without a rebuild, so the count label is not refreshed.
        /// </summary>
        public void Remove(ElredorListItem item) { _items.Remove(item); }

        private void OnCountChanged(object sender, EventArgs e)
        {
            CountChangedEventArgs eArgs = e as CountChangedEventArgs;
            if (eArgs != null)
            {
                string searchText = txtFilter.Text.Trim();

                // Example: 3 matches for the text "app" shows "(3)".
                if (searchText.Equals(DEFAULT_FILTER_TEXT)) //Hint text
                { lblCount.Text = string.Empty; }
                else if (string.IsNullOrEmpty(searchText))  //Empty text
                { lblCount.Text = string.Empty; }
                else
                { lblCount.Text = "(" + eArgs.Count + ")"; }
            }
        }

        private void listBox_DoubleClick(object sender, EventArgs e)
        {
            // The list box is passed as sender, not this control.
            if (OnListBoxDoubleClick != null)
                OnListBoxDoubleClick(sender, e);
        }

        private void pictureBoxCancelFilter_Click(object sender, EventArgs e)
        {
            // While the box has focus the user keeps typing into an empty box, so the hint comes
            // back only when focus is elsewhere. The grey colour is set in both cases.
            if (txtFilter.Focused)
            { FilterText = string.Empty; }
            else
            { FilterText = string.Empty; txtFilter.Text = DEFAULT_FILTER_TEXT; }

            txtFilter.ForeColor = ElredorThemedStyles.Common.DisabledLight;
        }

        /// <summary>
        /// A click runs the same hint removal as gaining focus.
        /// </summary>
        private void txtFilter_Click(object sender, EventArgs e) { txtFilter_Enter(sender, e); }

        private void txtFilter_Enter(object sender, EventArgs e)
        {
            if (txtFilter.Text.Equals(DEFAULT_FILTER_TEXT))
            {
                txtFilter.Text = string.Empty;
                txtFilter.ForeColor = ElredorThemedStyles.Common.Foreground;
            }
        }

        /// <summary>
        /// Every key release, including arrows and modifier keys, reapplies the text. FilterText
        /// ignores it when the trimmed text has not changed.
        /// </summary>
        private void txtFilter_KeyUp(object sender, KeyEventArgs e) { FilterText = txtFilter.Text; }

        private void txtFilter_Leave(object sender, EventArgs e)
        {
            // Text made only of spaces counts as empty.
            if (string.IsNullOrEmpty(txtFilter.Text.Trim()))
            {
                txtFilter.Text = DEFAULT_FILTER_TEXT;
                txtFilter.ForeColor = ElredorThemedStyles.Common.DisabledLight;
            }
        }

        #endregion

        #region Private Methods

        private bool _Move(bool down = false)
        {
            // Returns false when nothing can move, and that is what ends the loops in MoveToTop
            // and MoveToBottom.
            if (listBox.SelectedIndices.Count < 1) return false;

            int[] selected = new int[listBox.SelectedIndices.Count];
            for (int i = 0; i < listBox.SelectedIndices.Count; i++)
            { selected[i] = listBox.SelectedIndices[i]; }

            // The first entry is treated as the topmost selection and the last as the bottommost,
            // and the whole block stops once either reaches the edge. Example: with 5 items,
            // selection {2,3} can move down because 3 is not above 3, but selection {3,4} cannot.
            if (down)
            { if (selected[selected.Length - 1] > (listBox.Items.Count - 2)) return false; }
            else
            { if (selected[0] < 1) return false; }

            //Deselect all
            foreach (int i in selected.ToList())
            { listBox.SetSelected(i, false); }

            IEnumerable<int> indices = selected;
            // Moving down goes from the bottom up, so each item steps into a slot its lower
            // neighbour has already left; going top-down would carry the first item along.
            // Example: moving {2,3} down swaps 3 with 4, then 2 with 3, ending as {3,4}.
            if (down) { indices = Enumerable.Reverse(selected); }

            foreach (int i in indices)
            {
                if (down)
                {
                    // Swap changes only the visible list, and it makes the model keep that order
                    // when the filter changes later.
                    _items.Swap(i, i + 1);
                    listBox.SetSelected(i + 1, true);
                }
                else
                {
                    _items.Swap(i - 1, i);
                    listBox.SetSelected(i - 1, true);
                }
            }

            return true;
        }    

        #endregion
    }
}
