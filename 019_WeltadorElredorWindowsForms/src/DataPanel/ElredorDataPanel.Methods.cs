/*
 * Keeps the panel in step with a bound list and the master list it hangs from. Setting DataSource
 * swaps event subscriptions and raises a pending-setup flag. The first position or list event
 * afterwards, from either list, runs SetCurrencyInfrastructureIfNeeded, which points the wrapper
 * at the master list itself or at the parent's current item, then refreshes both sub-panels. The
 * navigation and action methods raise a cancelable "-ing" event, change the list, then raise the
 * matching "-ed" event. The finishedAddNew flag ties AddNew to Delete.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weltador.Elredor.Data;
using System.ComponentModel;

namespace Weltador.Elredor.Windows.Forms.DataPanel
{
    internal partial class ElredorDataPanel : System.Windows.Forms.Panel
    {
        #region Adding bindings to control if any
        /// <summary>
        /// The flag is cleared before the null check, so setup runs once per DataSource change.
        /// When the new source is null, nothing more happens until the next change. Every list and
        /// parent event handler calls this first, so whichever event arrives first after assignment
        /// performs the setup.
        /// </summary>
        protected virtual void SetCurrencyInfrastructureIfNeeded()
        {
            if (!dataSourceChanged)
                return;
            dataSourceChanged = false;
            if (dataSource == null)
                return;

            // Any list that is not an ElredorMasterBindingList counts as detail; the wrapper is then
            // fed the parent's current item, and stays uninitialized while the parent has no valid
            // current row.
            if (IsDataDetail(dataSource))
            {
                // A detail list gets data only when the parent has a valid current row. Otherwise
                // the wrapper keeps its previous contents, but execution still falls through to
                // enable the panels and raise the event below.
                if (parentDataSource != null && parentDataSource.Position >= 0 &&
                    parentDataSource.Current != null && parentDataSource.Count > 0)
                {
                    // For a detail list, the wrapper is fed the parent's current item rather than
                    // the detail list itself.
                    dataSourceWrapper.Initialize(parentDataSource.Current);
                    dataSourceWrapper.MetaDataChanged();
                }
            }
            else if (IsDataMaster(dataSource))
            {
                // For a master list, the wrapper wraps the bound list directly.
                dataSourceWrapper.Initialize(dataSource);
                dataSourceWrapper.MetaDataChanged();
            }
            else
                return;

            // Reached for every non-null source, because a non-null list is always either master
            // or detail. This includes a detail list whose parent has no current row.
            EnableNavigationPanel();
            EnableActionsPanel();
            OnCurrencyInitialized(EventArgs.Empty);
        }
        /// <summary>
        /// The handlers are removed with new delegate instances. This still detaches the ones
        /// WireDataSource added, because delegate equality compares the target and the method.
        /// </summary>
        protected virtual void UnwireDataSource(ElredorBindingListBase dataSource)
        {
            if (dataSource != null)
            {
                dataSource.PositionChanged -= new EventHandler(dataSource_PositionChanged);
                dataSource.ListChanged -= new ListChangedEventHandler(dataSource_ListChanged);
            }
        }
        protected virtual void WireDataSource(ElredorBindingListBase dataSource)
        {
            // While EventWiringInProgress is true, no handlers are attached. It is set and cleared
            // around the two subscriptions, and it can also be set from outside through the
            // internal property.
            if ((!EventWiringInProgress) && (dataSource != null))
            {
                EventWiringInProgress = true;
                // Using "real" events instead of PositionChanging/PositionChanged.
                // They are not raised if the Position is not present in List.
                dataSource.PositionChanged += new EventHandler(dataSource_PositionChanged);
                dataSource.ListChanged += new ListChangedEventHandler(dataSource_ListChanged);
                EventWiringInProgress = false;
            }
        }
        /// <summary>
        /// For a non-null list, exactly one of IsDataDetail and IsDataMaster is true.
        /// </summary>
        private bool IsDataDetail(ElredorBindingListBase dataSource)
        {
            return dataSource != null && !(dataSource is ElredorMasterBindingList);
        }
        private bool IsDataMaster(ElredorBindingListBase dataSource)
        {
            return dataSource != null && dataSource is ElredorMasterBindingList;
        }
        /// <summary>
        /// The master list of a detail list; a master list or no list has no parent.
        /// </summary>
        private ElredorBindingListBase GetParentDataSource(ElredorBindingListBase dataSource)
        {
            // Only an ElredorDetailBindingList yields a parent. Any other non-master list is
            // treated as detail but has no parent, so the setup never initialises the wrapper for
            // it.
            ElredorDetailBindingList detail = dataSource as ElredorDetailBindingList;
            return detail != null ? detail.MasterBindingList : null;
        }
        #endregion
        #region Interface members - Setting properties

        /// <summary>
        /// For use by derived classes. UserSets functionality of standard ds,pds combination.
        /// </summary>
        /// <param name="newDataSource"></param>
        /// <param name="newParentDataSource"></param>
        /// <param name="oldDataSource"></param>
        /// <param name="oldParentDataSource"></param>
        private void InitialiseDataSource(ElredorBindingListBase newDataSource, ElredorBindingListBase newParentDataSource,
                                         ElredorBindingListBase oldDataSource, ElredorBindingListBase oldParentDataSource)
        {
            // Old subscriptions are removed before new ones are added. If the old and new parent
            // are the same list, it ends with exactly one set of parent handlers instead of two.
            UnwireDataSource(oldDataSource);
            UnwireParentDataSource(oldParentDataSource);
            WireDataSource(newDataSource);
            WireParentDataSource(newParentDataSource);
        }
        #endregion

        #region Utility methods

        /// <summary>
        /// For use by derived classes. UserStandard behaviour for connecting a parent data source.
        /// </summary>
        /// <param name="parentDataSource"></param>
        private void UnwireParentDataSource(ElredorBindingListBase parentDataSource)
        {
            if (parentDataSource != null)
            {
                parentDataSource.PositionChanged -= new EventHandler(parentDataSource_PositionChanged);
                parentDataSource.ListChanged -= new ListChangedEventHandler(parentDataSource_ListChanged);
            }
        }

        /// <summary>
        /// For use by derived classes. UserStandard behaviour for connecting a parent data source.
        /// </summary>
        /// <param name="parentDataSource"></param>
        private void WireParentDataSource(ElredorBindingListBase parentDataSource)
        {
            if (parentDataSource != null)
            {
                parentDataSource.PositionChanged += new EventHandler(parentDataSource_PositionChanged);
                parentDataSource.ListChanged += new ListChangedEventHandler(parentDataSource_ListChanged);
            }
        }
        #endregion
        #region Data source event handlers

        /// <summary>
        /// The setup runs first so the panels see an initialised wrapper. Then the record number
        /// and buttons are refreshed, and only then are PositionChanged and CurrentChanged raised.
        /// </summary>
        private void dataSource_PositionChanged(object sender, EventArgs e)
        {
            SetCurrencyInfrastructureIfNeeded();
            EnableNavigationPanel();
            EnableActionsPanel();
            OnPositionChanged(e);
            OnCurrentChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Adds, removals and resets refresh the record number and button state but raise no panel
        /// event.
        /// </summary>
        private void dataSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            SetCurrencyInfrastructureIfNeeded();
            EnableNavigationPanel();
            EnableActionsPanel();
        }

        /// <summary>
        /// On each parent move, the wrapper is re-pointed at the parent's current item, or at null
        /// when the parent is empty, and then reset. OnParentPositionChanged fires before the
        /// switch and OnParentCurrentChanged after it.
        /// </summary>
        private void parentDataSource_PositionChanged(object sender, EventArgs e)
        {
            SetCurrencyInfrastructureIfNeeded();
            OnParentPositionChanged(EventArgs.Empty);
            if (parentDataSource != null && parentDataSource.Count > 0)
                dataSourceWrapper.Initialize(parentDataSource.Current);
            else
                dataSourceWrapper.Initialize(null);
            dataSourceWrapper.ResetList();
            OnParentCurrentChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Parent list changes only trigger any pending setup.
        /// </summary>
        private void parentDataSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            SetCurrencyInfrastructureIfNeeded();
        }

        #endregion
        #region Misc
        /// <summary>
        /// A non-null Name is returned alone, even when it is empty. The bracketed type name
        /// appears only when Name is null.
        /// </summary>
        public override string ToString()
        {
            string s = "";
            if (Name != null)
            {
                s += Name;
                return s;
            }
            return s + "[" + this.GetType().ToString() + "]";
        }
        #endregion

        #region Navigation panel methods

        /// <summary>
        /// Use this method to show actions buttons and navigation information.
        /// </summary>
        private void EnableNavigationPanel()
        {
            // Both panel helpers receive dataSource, which may be null.
            navigationPanel.SetRecordNumberText(dataSource);
            navigationPanel.EnableNavigation(dataSource);
        }

        #endregion

        #region Actions panel methods

        /// <summary>
        /// Use this method to show edit within dialog, delete and add new data row.
        /// </summary>
        private void EnableActionsPanel()
        {
            actionsPanel.EnableActions(dataSource);
        }

        /// <summary>
        /// AddingNew is raised before the null check, so handlers can cancel even when there is no
        /// list. A pending edit is committed before the new row is created.
        /// </summary>
        public void AddNew()
        {
            CancelEventArgs a = new CancelEventArgs(false);
            OnAddingNew(a);
            if (a.Cancel)
                return;
            if (dataSource == null)
                return;
            dataSource.EndEdit();
            // Marks the new row as uncommitted until Delete finishes it with EndEdit.
            finishedAddNew = false;
            // Add returns the new row's index, and Position moves to it, so Current below is the
            // new row.
            dataSource.Position = dataSource.Add(dataSource.AllColumns.CreateRow());
            ElredorDataPanelAddNewEventArgs addedNewArgs = new ElredorDataPanelAddNewEventArgs(false);
            addedNewArgs.NewObject = dataSource != null ? dataSource.Current : null;
            OnAddedNew(addedNewArgs);
        }

        /// <summary>
        /// Deleted is raised whenever Deleting was not cancelled and a removable list exists, even
        /// when the list is empty and nothing was removed.
        /// </summary>
        public void Delete()
        {
            CancelEventArgs e = new CancelEventArgs(false);
            OnDeleting(e);
            if (e.Cancel)
                return;
            if (dataSource == null || !dataSource.AllowRemove)
                return;
            if (dataSource.Count > 0)
            {
                // A row added but not yet committed is completed instead of removed when it is the last row.
                if (!finishedAddNew)
                {
                    // Example: after AddNew on 3 rows, Count is 4 and Position is 3, so Delete
                    // commits the row and keeps it. If the user has moved to Position 1, row 1 is
                    // removed and the flag stays false.
                    if (dataSource.Position == dataSource.Count - 1)
                    {
                        this.dataSource.EndEdit();
                        finishedAddNew = true; 
                    }
                    else
                        this.dataSource.RemoveAt(this.dataSource.Position);
                }
                else
                {
                    this.dataSource.RemoveAt(this.dataSource.Position);
                }

            }
            OnDeleted(EventArgs.Empty); 
        }

        /// <summary>
        /// SendToBack moves both panels to the end of the Controls collection. WinForms docks those
        /// first, so the top and bottom panels claim their edges before added controls fill the
        /// rest.
        /// </summary>
        public void Add(Control control)
        {
            Controls.Add(control);
            navigationPanel.SendToBack();
            actionsPanel.SendToBack();
        }

        public void Clear()
        {
            // Iterates backwards because each removal shifts the later indexes down. Every child
            // except navigationPanel is removed.
            for (int i = Controls.Count - 1; i >= 0; i--)
                if (Controls[i] != navigationPanel)
                    Controls.Remove(Controls[i]);
        }

        /// <summary>
        /// navigationPanel can never be removed through this method.
        /// </summary>
        public void Remove(Control control)
        {
            if (control != navigationPanel)
                Controls.Remove(control);
        }
        
        /// <summary>
        /// Displays selected data in equivalent editor (dialog)
        /// </summary>
        internal void Edit()
        {
            // EndEdit commits any pending changes on the current row before Edited is raised.
            CancelEventArgs e = new CancelEventArgs(false);
            OnEditing(e);
            if (e.Cancel)
                return;
            dataSource.EndEdit();
            OnEdited(EventArgs.Empty);
        }

        #endregion

        #region Navigation method

        /// <summary>
        /// Sets Position 0 even on an empty list. MovedFirst is raised even when there is no list.
        /// </summary>
        internal void MoveFirst()
        {
            CancelEventArgs e = new CancelEventArgs(false);
            OnMovingFirst(e);
            if (e.Cancel)
                return;
            if (dataSource != null)
                dataSource.Position = 0;
            OnMovedFirst(EventArgs.Empty);
        }

        internal void MoveLast()
        {
            CancelEventArgs e = new CancelEventArgs(false);
            OnMovingLast(e);
            if (e.Cancel)
                return;
            // On an empty list this sets Position to -1.
            if (dataSource != null)
                dataSource.Position = dataSource.Count - 1;
            OnMovedLast(EventArgs.Empty);
        }

        internal void MoveNext()
        {
            CancelEventArgs e = new CancelEventArgs(false);
            OnMovingNext(e);
            if (e.Cancel)
                return;
            // No bounds check is made here; out-of-range handling is left to the list's Position
            // setter.
            if (dataSource != null)
                dataSource.Position++;
            OnMovedNext(EventArgs.Empty);
        }

        internal void MovePrevious()
        {
            CancelEventArgs e = new CancelEventArgs(false);
            OnMovingPrevious(e);
            if (e.Cancel)
                return;
            // Like MoveNext, range handling is left to the list's Position setter.
            if (dataSource != null)
                dataSource.Position--;
            OnMovedPrevious(EventArgs.Empty);
        }

        #endregion

    }
}
