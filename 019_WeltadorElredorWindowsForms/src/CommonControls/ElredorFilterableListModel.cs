/*
 * Keeps the master list of items, which is the class itself, together with a BindingList of
 * visible items that a list box binds to. Add, Remove and Clear update both lists. Add and
 * FilterText changes call _UpdateVisibleList, which counts filter matches, raises CountChanged
 * and, in bring-to-top mode, rebuilds the visible list with matches first. These methods hide the
 * List versions with new, so they run only when called through this type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Weltador.Elredor.Windows.Forms.CommonControls
{
    internal class ElredorFilterableListModel : List<ElredorListItem>
    {
        public bool SuspendUpdate { get; set; }
        private string _filterText = string.Empty;
        private List<ElredorListItem> _masterList;
        private BindingList<ElredorListItem> _visibleItems;
        private bool itemsSwapped = false;

        public event EventHandler CountChanged;
        internal string FilterText
        {
            set
            {
                //If filter string changed, show new result list
                if (!_filterText.Equals(value))
                {
                    _filterText = value;
                    // Rebuilds only when the text really changes. The control passes text that is
                    // already trimmed and not null.
                    _UpdateVisibleList();
                }
            }
        }
        private int _MatchCount { get; set; }
        /// <summary>
        /// True in Filter mode, where matches move to the front of the visible list. False leaves
        /// the order alone, and matches are only shaded.
        /// </summary>
        internal bool IsBringMatchesToTop { get; set; }


        internal BindingList<ElredorListItem> VisibleItems { get { return _visibleItems; } }

        internal ElredorFilterableListModel()
        {
            _visibleItems = new BindingList<ElredorListItem>();
        }

        internal void UpdateList(List<ElredorListItem> list)
        {
            // Suspending makes each Add skip its own rebuild, so a list of n items costs one
            // rebuild instead of n. SuspendUpdate ends false even if it was true before.
            SuspendUpdate = true;
            foreach (var item in list)
            {
                Add(item);
            }
            SuspendUpdate = false;

            _UpdateVisibleList();
        }

        internal new void Add(ElredorListItem item)
        {
            // When a master order is set and items are present, the new item goes before the first
            // later master item already in this list. Example: with master [A,B,C,D] and list
            // [A,D], adding C scans C and then D, finds D at index 1 and gives [A,C,D]. If no
            // later item is present, the item is appended.
            if (_masterList != null && this.Count > 0)
            {
                int index = _masterList.IndexOf(item);
                int i = 0;
                int insertIndex = 0;
                for (i = index; i < _masterList.Count; i++)
                {
                    if (this.Contains(_masterList[i]))
                    {
                        insertIndex = this.IndexOf(_masterList[i]);
                        break;
                    }
                }
                if (i >= _masterList.Count)
                    base.Add(item);
                else
                    this.Insert(insertIndex, item);
            }
            else
            {
                base.Add(item);
            }
            // The visible list always gets the item at its end; only a rebuild puts it into master
            // or match order.
            _visibleItems.Add(item);

            //Avoid duplicate update
            //For NEW/DEL, _UpdateVisibleList() is called in UpdateList
            if (!SuspendUpdate)
            { _UpdateVisibleList(); }
        }

        internal new void Clear()
        {
            base.Clear();
            _visibleItems.Clear();
        }

        internal void Swap(int x, int y)
        {
            ElredorListItem temp = _visibleItems[x];
            _visibleItems[x] = _visibleItems[y];
            _visibleItems[y] = temp;
            // No member here sets this back to false, so from the first swap on _UpdateVisibleList
            // no longer rebuilds the visible list.
            itemsSwapped = true;
        }

        internal void PreserveMasterListOrder(List<ElredorListItem> masterList)
        {
            this._masterList = masterList;
        }

        internal new void Remove(ElredorListItem item)
        {
            //First, remove from original list
            base.Remove(item);
            //Second, remove from display list
            _visibleItems.Remove(item);
        }

        private void _UpdateVisibleList()
        {
            List<ElredorListItem> sortedList = this;

            int searchResultCount = 0;
            
            if (!string.IsNullOrEmpty(_filterText))
                            {
                // Counted only for non-empty filter text, so an empty filter reports 0.
                searchResultCount = FindAll(x => ElredorFilterableListBox.IsMatchWords(_filterText, x.Value)).Count;

                            }

            _MatchCount = searchResultCount;
            // Raised on every rebuild, even when the count is unchanged.
            if (CountChanged != null)
            { CountChanged(this, new CountChangedEventArgs(_MatchCount)); }

            if (IsBringMatchesToTop && !string.IsNullOrEmpty(_filterText))
            {
                List<ElredorListItem> filterMatchedList = FindAll(x => 
                ElredorFilterableListBox.IsMatchWords(_filterText, x.Value));
                            
                // Non-matches keep their master order after the matches. Example: master [Apple,
                // Banana, Apricot] with filter "ap" gives [Apple, Apricot, Banana].
                sortedList = FindAll(x => !filterMatchedList.Contains(x));
                sortedList.InsertRange(0, filterMatchedList);
                        
          }

            // With filter text that has no matches, or after a swap, the current visible order is kept as it is.
            if ((searchResultCount != 0 || string.IsNullOrEmpty(_filterText)) && !itemsSwapped)
            {
                _visibleItems.Clear();
                        
                sortedList.ForEach(x => _visibleItems.Add(x));
                        }
                    }
               }
}
