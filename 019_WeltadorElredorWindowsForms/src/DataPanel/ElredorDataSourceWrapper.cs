using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;

namespace Weltador.Elredor.Windows.Forms.DataPanel
{
    /// <summary>
    /// This class will wrap an object or a list containing data into an 
    /// IBindingList. This to make it possible for the Elredor Layout Base Panel
    /// to set a new datasource and be notified for any changes made to the data.
    /// </summary>
    class ElredorDataSourceWrapper : IBindingList, ITypedList
    {
        //The new item, if any, that has been added to the list
        private object newItem;
        
        //Whether new items can be created for the list
        private bool allowNew;

        //true if the wrapped list is an IBindingList, false otherwise
        private bool isBindingList;

        //The type of the items in the list. Applicable only if the
        //wrapped list is not an IBindingList
        private Type itemType;

        //The list that we are wrapping
        private IList wrappedList;

        //The properties of the item in the list. Applicable only if the
        //wrapped list is not an IBindingList
        private PropertyDescriptorCollection props;

        //The default constructor for the type of the item in the list.
        //Used when creating a new object for editing
        private ConstructorInfo defaultConstructor;

        //The ListChanged event
        private ListChangedEventHandler ListChanged;

        //The PropertyChanged event
        private EventHandler PropertyChanged;

        /// <summary>
        /// Required by IBindingList
        /// </summary>
        event ListChangedEventHandler IBindingList.ListChanged
        {
            add { ListChanged += value; }
            remove { ListChanged -= value; }
        }

        /// <summary>
        /// Required by IBindingList
        /// </summary>
        bool IBindingList.AllowEdit
        {
            get
            {
                if (wrappedList == null) return false;

                if (isBindingList)
                {
                    IBindingList bl = wrappedList as IBindingList;
                    return (bl.AllowEdit);
                }
                else return (!wrappedList.IsReadOnly);
            }
        }

        /// <summary>
        /// Required by IBindingList
        /// </summary>
        bool IBindingList.AllowNew
        {
            get
            {
                if (wrappedList == null) return false;

                if (isBindingList)
                {
                    IBindingList bl = wrappedList as IBindingList;
                    return bl.AllowNew;
                }
                else
                    return !wrappedList.IsFixedSize && allowNew;
            }
        }

        /// <summary>
        /// Required by IBindingList
        /// </summary>
        bool IBindingList.AllowRemove
        {
            get
            {
                if (wrappedList == null) return false;

                if (isBindingList)
                {
                    IBindingList bl = wrappedList as IBindingList;
                    return bl.AllowRemove;
                }
                else return !wrappedList.IsFixedSize;
            }
        }

        /// <summary>
        /// Required by IBindingList
        /// </summary>
        bool IBindingList.IsSorted
        {
            get
            {
                if (isBindingList)
                {
                    IBindingList bl = wrappedList as IBindingList;
                    return bl.IsSorted;
                }
                else return false;
            }
        }

        /// <summary>
        /// Required by IBindingList
        /// </summary>
        ListSortDirection IBindingList.SortDirection
        {
            get
            {
                if (isBindingList)
                {
                    IBindingList bl = wrappedList as IBindingList;
                    return bl.SortDirection;
                }
                else return ListSortDirection.Ascending;
            }
        }

        /// <summary>
        /// Required by IBindingList
        /// </summary>
        PropertyDescriptor IBindingList.SortProperty
        {
            get
            {
                if (isBindingList)
                {
                    IBindingList bl = wrappedList as IBindingList;
                    return bl.SortProperty;
                }
                else return null;
            }
        }

        /// <summary>
        /// Required by IBindingList
        /// </summary>
        bool IBindingList.SupportsChangeNotification
        {
            get { return true; }
        }

        /// <summary>
        /// Required by IBindingList
        /// </summary>
        bool IBindingList.SupportsSearching
        {
            get
            {
                if (isBindingList)
                {
                    IBindingList bl = wrappedList as IBindingList;
                    return bl.SupportsSearching;
                }
                else return false;
            }
        }

        /// <summary>
        /// Required by IBindingList
        /// </summary>
        bool IBindingList.SupportsSorting
        {
            get
            {
                if (isBindingList)
                {
                    IBindingList bl = wrappedList as IBindingList;
                    return bl.SupportsSorting;
                }
                else return false;
            }
        }

        /// <summary>
        /// Required by IBindingList
        /// </summary>
        /// <param name="property"></param>
        void IBindingList.AddIndex(PropertyDescriptor property)
        {
            if (isBindingList)
            {
                IBindingList bl = wrappedList as IBindingList;
                bl.AddIndex(property);
            }
        }

        /// <summary>
        /// Required by IBindingList
        /// </summary>
        /// <returns></returns>
        object IBindingList.AddNew()
        {
            // A wrapped binding list manages its own pending item; the wrapper keeps newItem only
            // for plain lists.
            if (isBindingList)
            {
                IBindingList bl = wrappedList as IBindingList;
                return bl.AddNew();
            }
            else
            {
                if (wrappedList == null)
                    throw new InvalidOperationException("List not found.");

                if (wrappedList.IsFixedSize || wrappedList.IsReadOnly)
                    throw new InvalidOperationException("Cannot add new to a read-only list");

                if (!allowNew)
                    throw new InvalidOperationException("A parameterless constructor is required to create new list items.");

                //Add previous new Item to list
                if (newItem != null) wrappedList.Add(newItem);

                //Create new item and wire it
                newItem = defaultConstructor.Invoke(null);
                WirePropertyChangedNotification(newItem);

                //Trigger new item event
                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, wrappedList.Count));

                return newItem;
            }
        }

        /// <summary>
        /// Required by IBindingList
        /// </summary>
        /// <param name="property"></param>
        /// <param name="sort"></param>
        void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection sort)
        {
            if (isBindingList)
            {
                IBindingList bl = wrappedList as IBindingList;
                bl.ApplySort(property, sort);
            }
        }

        /// <summary>
        /// Required by IBindingList
        /// </summary>
        /// <param name="property"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        int IBindingList.Find(PropertyDescriptor property, object key)
        {
            if (isBindingList)
            {
                IBindingList bl = wrappedList as IBindingList;
                return bl.Find(property, key);
            }
            else return -1;
        }

        /// <summary>
        /// Required by IBindingList
        /// </summary>
        /// <param name="property"></param>
        void IBindingList.RemoveIndex(PropertyDescriptor property)
        {
            if (isBindingList)
            {
                IBindingList bl = wrappedList as IBindingList;
                bl.RemoveIndex(property);
            }
        }

        /// <summary>
        /// Required by IBINDINGLIST
        /// </summary>
        void IBindingList.RemoveSort()
        {
            if (isBindingList)
            {
                IBindingList bl = wrappedList as IBindingList;
                bl.RemoveSort();
            }
        }

        bool IList.IsFixedSize
        {
            get
            {
                if (wrappedList == null) return true;
                return (wrappedList.IsFixedSize);
            }
        }

        bool IList.IsReadOnly
        {
            get
            {
                if (wrappedList == null) return true;
                return wrappedList.IsReadOnly;
            }
        }

        object IList.this[int index]
        {
            get
            {
                if (wrappedList == null)
                    throw new Weltador.Elredor.ElredorSystemException("The supplied index is out of range");

                // Index equal to wrappedList.Count addresses the pending new item. With 3 stored
                // items, index 3 returns newItem.
                if (index == wrappedList.Count && newItem != null)
                    return newItem;

                return (wrappedList[index]);
            }
            set
            {
                if (wrappedList == null)
                    throw new Weltador.Elredor.ElredorSystemException("The supplied index is out of range");

                // Writing at the pending position replaces the pending item without adding it to
                // the list.
                if (index == wrappedList.Count && newItem != null)
                    newItem = value;
                else
                    wrappedList[index] = value;

                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index));
            }
        }

        int IList.Add(object item)
        {
            int num = wrappedList.Add(item);

            // A binding list raises its own ItemAdded through OnBindingListChanged, so raising it
            // here as well would report the add twice.
            if (!isBindingList)
            {
                // wire propertychanged notifications to the added item
                WirePropertyChangedNotification(item);
                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, wrappedList.Count - 1));
            }
            return num;
        }

        void IList.Clear()
        {
            wrappedList.Clear();
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        bool IList.Contains(object item)
        {
            bool contains = wrappedList.Contains(item);

            // Contains and IndexOf treat the pending item as if it were part of the list.
            if (!contains && (item.Equals(newItem)))
                contains = true;

            return (contains);
        }

        int IList.IndexOf(object item)
        {
            int index = wrappedList.IndexOf(item);

            if ((index == -1) && (newItem != null && item.Equals(newItem)))
                index = wrappedList.Count;

            return (index);
        }

        void IList.Insert(int index, object item)
        {
            wrappedList.Insert(index, item);
            
            if (!isBindingList)
            {
                // wire propertychanged notifications to the inserted item
                WirePropertyChangedNotification(item);
                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
            }
        }

        void IList.Remove(object item)
        {
            int index = ((IList)this).IndexOf(item);

            if (index == -1) return;
            
            // An index equal to wrappedList.Count means the item is the pending one; it is
            // discarded instead of removed from the list.
            if (index < wrappedList.Count)
                wrappedList.Remove(item);
            else
                newItem = null;

            if (!isBindingList)
            {
                // unwire propertychanged notifications from the deleted item
                UnwirePropertyChangedNotification(item);
                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
            }
        }

        void IList.RemoveAt(int index)
        {
            if (isBindingList)
            {
                wrappedList.RemoveAt(index);
            }
            else
            {
                object item = ((IList)this)[index];

                // Removing at the pending position only discards newItem.
                if (index == wrappedList.Count)
                    newItem = null;
                else
                    wrappedList.RemoveAt(index);

                // unwire propertychanged notifications from the deleted item
                UnwirePropertyChangedNotification(item);
                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
            }
        }

        int ICollection.Count
        {
            get
            {
                if (wrappedList == null) return 0;

                // The pending item counts as one extra element, so bound controls can show it
                // before it is committed.
                if (newItem != null)
                    return wrappedList.Count + 1;
                else
                    return wrappedList.Count;
            }
        }

        bool ICollection.IsSynchronized
        {
            get
            {
                if (wrappedList == null) return false;
                return (wrappedList.IsSynchronized);
            }
        }

        object ICollection.SyncRoot
        {
            get
            {
                if (wrappedList == null) return null;
                return (wrappedList.SyncRoot);
            }
        }

        void ICollection.CopyTo(Array array, int index)
        {
            if (newItem == null)
            {
                wrappedList.CopyTo(array, index);
            }
            else
            {
                //Gather list into a new array
                object[] temp = new object[wrappedList.Count + 1];
                wrappedList.CopyTo(temp, 0);
                temp[wrappedList.Count] = newItem;

                temp.CopyTo(array, index);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            if (wrappedList == null)
                return (new object[0].GetEnumerator());

            if (newItem == null)
            {
                return (wrappedList.GetEnumerator());
            }
            else
            {
                //Gather list into a new array
                object[] temp = new object[wrappedList.Count + 1];
                wrappedList.CopyTo(temp, 0);
                temp[wrappedList.Count] = newItem;

                return (temp.GetEnumerator());
            }
        }

        PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            if (wrappedList != null)
            {
                ITypedList tl = wrappedList as ITypedList;

                if (tl != null)
                {
                    return tl.GetItemProperties(listAccessors);
                }
                
                // A nested list is found by following listAccessors through the first element of
                // each level.
                IList list = FindIList(wrappedList, listAccessors, 0);
                return GetItemProperties(list);
            }
            else
            {
                return new PropertyDescriptorCollection(null);
            }
        }

        string ITypedList.GetListName(PropertyDescriptor[] listAccessors)
        {
            ITypedList tl = wrappedList as ITypedList;

            if (tl != null)
            {
                return tl.GetListName(listAccessors);
            }
            else
            {
                if (wrappedList != null)
                {
                    IList temp = FindIList(wrappedList, listAccessors, 0);
                    return GetItemType(temp).ToString();
                }
                else return String.Empty;
            }
        }

        /// <summary>
        /// Returns an IList that contains data based on the PropertyDescriptor array.
        /// </summary>
        /// <param name="topList"></param>
        /// <param name="listAccessors"></param>
        /// <param name="searchDepth"></param>
        /// <returns></returns>
        private IList FindIList(IList topList, PropertyDescriptor[] listAccessors, int searchDepth)
        {
            // If we have reached the last PropertyDescriptor, then return the current list.
            if (listAccessors == null || listAccessors.Length == searchDepth)
            {
                return topList;
            }

            // Get the PropertyDescriptorCollection for the top list
            PropertyDescriptorCollection propList = GetItemProperties(topList);

            // Get the specific PropertyDescriptor that we are interested in 
            PropertyDescriptor pd = propList[listAccessors[searchDepth].Name];

            // Follow the list down and return the list found
            if (pd != null && typeof(IList).IsAssignableFrom(pd.PropertyType))
            {
                IList list = topList.Count > 0 ? pd.GetValue(topList[0]) as IList : new ArrayList();
                return FindIList(list, listAccessors, ++searchDepth);
            }
            else return null;
        }

        /// <summary>
        /// Returns a PropertyDescriptorCollection that contains information
        /// about the item in the list. In case the Item property can be found
        /// that is propertytype is returned back otherwise GetType is used on
        /// the list to get the type.
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        PropertyDescriptorCollection GetItemProperties(IList list)
        {
            // A typed indexer (a property named "Item" whose type is not object) gives the item
            // type even for an empty list. Otherwise the first element is used, and with no
            // elements the list's own properties are returned.
            PropertyInfo[] properties = list.GetType().GetProperties();

            for (int i = 0; i < properties.Length; i++)
            {
                if (properties[i].Name.Equals("Item") && properties[i].PropertyType != typeof(Object))
                {
                    Attribute[] atts = new Attribute[] { new BrowsableAttribute(true) };
                    return TypeDescriptor.GetProperties(properties[i].PropertyType, atts);
                }
            }

            if (list.Count > 0)
                return TypeDescriptor.GetProperties(list[0]);
            else
                return TypeDescriptor.GetProperties(list);
        }

        /// <summary>
        /// Similar to <see cref="GetItemProperties"/> but instead returns the type of
        /// the items in the list.
        /// </summary>
        /// <param name="list"></param>
        private Type GetItemType(IList list)
        {
            PropertyInfo[] properties = list.GetType().GetProperties();

            for (int i = 0; i < properties.Length; i++)
            {
                if (properties[i].Name.Equals("Item") && properties[i].PropertyType != typeof(Object))
                {
                    return properties[i].PropertyType;
                }
            }

            if (list.Count > 0)
                return list[0].GetType();
            else
                return list.GetType();
        }

        /// <summary>
        /// Called when the wrapped binding list changes. Forwards the event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBindingListChanged(object sender, ListChangedEventArgs e)
        {
            OnListChanged(e);
        }

        private void OnPropertyChanged(object sender, EventArgs e)
        {
            // Finds the row of the changed item by equality, so the pending item is reported at
            // index wrappedList.Count.
            int index = ((IList)this).IndexOf(sender);
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index));
        }

        protected virtual void OnListChanged(ListChangedEventArgs e)
        {
            if (ListChanged != null)
                ListChanged(this, e);
        }

        private void WirePropertyChangedNotification(object obj)
        {
            for (int i = 0; i < props.Count; i++)
            {
                props[i].AddValueChanged(obj, PropertyChanged);
            }
        }

        private void UnwirePropertyChangedNotification(object obj)
        {
            for (int i = 0; i < props.Count; i++)
            {
                props[i].RemoveValueChanged(obj, PropertyChanged);
            }
        }

        /// <summary>
        /// Detaches from the previous list before attaching to the new one, so no handler is left
        /// on an old list or its items. Order matters: the old hookups are removed using the old
        /// wrappedList and props before either is replaced.
        /// </summary>
        private void Initialize(IList list)
        {
            if (isBindingList)
            {
                ((IBindingList)wrappedList).ListChanged -= new ListChangedEventHandler(OnBindingListChanged);
            }
            else
            {
                // Any pending new item is dropped without being added to the old list.
                newItem = null;
                allowNew = false;
                defaultConstructor = null;
                itemType = null;

                if (wrappedList != null)
                {
                    for (int i = 0; i < wrappedList.Count; i++)
                    {
                        UnwirePropertyChangedNotification(wrappedList[i]);
                    }
                }
            }

            wrappedList = list;
            isBindingList = wrappedList as IBindingList != null;

            if (isBindingList)
            {
                ((IBindingList)wrappedList).ListChanged += new ListChangedEventHandler(OnBindingListChanged);
            }
            else
            {
                // Only reached when the caller passes null directly; props and the constructor
                // stay unset, so AddNew throws rather than creating items.
                if (wrappedList == null) return;

                itemType = GetItemType(wrappedList);
                // This value is overwritten on the next line; the props actually used come from
                // GetItemProperties.
                props = TypeDescriptor.GetProperties(itemType, new Attribute[] { new BrowsableAttribute(true) });
                props = GetItemProperties(wrappedList);

                // One shared handler instance, so each RemoveValueChanged call matches the
                // delegate that AddValueChanged registered.
                PropertyChanged = new EventHandler(OnPropertyChanged);

                for (int i = 0; i < wrappedList.Count; i++)
                {
                    WirePropertyChangedNotification(wrappedList[i]);
                }

                // Only a public parameterless constructor counts; without one, allowNew is false
                // and AddNew throws.
                defaultConstructor = itemType.GetConstructor(
                    BindingFlags.CreateInstance | BindingFlags.Instance | BindingFlags.Public,
                    null, new Type[] { }, null);
                allowNew = (defaultConstructor != null);
            }
        }

        /// <summary>
        /// Initialize the object with the data.
        /// </summary>
        /// <param name="obj">If obj is an IList that one is used as the data, otherwise
        /// the object is wrapped in an <see cref="ArrayList"/> and that is used 
        /// as the data.</param>
        internal void Initialize(object obj)
        {
            IList list;
            if (obj != null)
            {
                // is it a list ?
                list = obj as IList;
                if (list == null)
                {
                    // no - create a list:
                    list = new ArrayList();
                    // add the object to the list
                    list.Add(obj);
                }
            }
            else
            {
                list = new ArrayList();
            }
            // Initialize a binding list with one item.
            Initialize(list);
        }

        /// <summary>
        /// Cancels only when the position is the pending item; cancelling any other row does
        /// nothing here.
        /// </summary>
        internal void CancelCurrentEdit(int position)
        {
            if (newItem != null && position == wrappedList.Count)
            {
                UnwirePropertyChangedNotification(newItem);
                newItem = null;
                // Reported at wrappedList.Count, the index the pending item held.
                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, wrappedList.Count));
            }
        }

        /// <summary>
        /// Commits the pending item by appending it, so it moves from the pending slot to the last
        /// stored index at the same position.
        /// </summary>
        internal void EndCurrentEdit(int position)
        {
            if (newItem != null && position == wrappedList.Count)
            {
                wrappedList.Add(newItem);
                newItem = null;
                // Reported at wrappedList.Count - 1, the index the committed item now holds in the
                // list.
                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, wrappedList.Count - 1));
            }
        }

        /// <summary>
        /// Signals that the same or another list is available.
        /// </summary>
        internal void MetaDataChanged()
        {
            // A null descriptor tells bound controls that the item schema may have changed, so
            // columns are rebuilt.
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorChanged, null));
        }

        internal void ResetList()
        {
            // Index -1 with Reset tells bound controls to reread the whole list.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }
    }
}
