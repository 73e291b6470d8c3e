/*
 * Exposes the bound list, its derived parent, read-through list properties and switches for the
 * action buttons and the two sub-panels. Setting DataSource derives the parent, swaps the event
 * subscriptions and defers wrapper setup to the next list event through the dataSourceChanged
 * flag. The read-through properties return neutral values (null, 0, -1) when no list is bound.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Windows.Forms.DataPanel
{
    internal partial class ElredorDataPanel : System.Windows.Forms.Panel
    {
        #region Interface members - Source properties

        [Category("Data")]
        [Description("Use this property to get or set a list data source that inherit from ElredorBindingListBase.")]
        [TypeConverter("System.Windows.Forms.Design.DataSourceConverter, System.Design")]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(null)]
        public ElredorBindingListBase DataSource
        {
            get { return dataSource; }
            set
            {
                // This is a reference comparison. Assigning the same list again neither rewires
                // nor raises DataSourceChanged.
                if (dataSource == value)
                    return;

                // The old values are captured before the fields are overwritten, so unwiring
                // targets the previous lists.
                ElredorBindingListBase oldDataSource = dataSource;
                ElredorBindingListBase oldParentDataSource = parentDataSource;

                dataSource = value;
                // The parent is always derived from the list. ParentDataSource has no setter.
                parentDataSource = GetParentDataSource(dataSource);
                
                // ALL mapping needed to be rest to be drawn correctly.
                dataSourceChanged    = true;

                // The pending-setup flag is already set here, so the first event from the newly
                // wired lists performs the setup.
                InitialiseDataSource(dataSource, parentDataSource, oldDataSource, oldParentDataSource);
                OnDataSourceChanged(EventArgs.Empty);
            }
        }

        [Category("Data")]
        public ElredorBindingListBase ParentDataSource
        {
            get { return parentDataSource; }
        }

        #endregion
        #region Interface members - propagate
        [Browsable(false)]
        internal bool EventWiringInProgress
        {
            get { return eventWiringInProgress; }
            set { eventWiringInProgress = value; }
        }
        #endregion
        #region Interface members - List-based properties cast down to data source
        [Browsable(false)]
        public PropertyDescriptorCollection Properties
        {
            get
            {
                // Passing null accessors describes the properties of the list's own items.
                return dataSource == null ? null : dataSource.GetItemProperties(null);
            }
        }
        [Browsable(false)]
        public int Count
        {
            // Returns 0 with no list, consistent with Position returning -1.
            get { return dataSource == null ? 0 : dataSource.Count; }
        }
        [Browsable(false)]
        public object Current
        {
            get
            {
                return dataSource == null ? null : dataSource.Current;
            }
        }
        [Browsable(false)]
        public object CurrentParent
        {
            get
            {
                return parentDataSource == null ? null : parentDataSource.Current;
            }
        }
        [Browsable(false)]
        internal ElredorDataSourceWrapper DataSourceWrapper
        {
            get
            {
                return dataSourceWrapper;
            }
            set
            {
                dataSourceWrapper = value;
            }
        }
        [Browsable(false)]
        public System.Collections.IList List
        {
            get 
            {
                // Returns the bound list itself, whereas IListSource.GetList hands out the
                // wrapper.
                return dataSource == null ? null : dataSource;
            }
        }
        [Browsable(false)]
        public int Position
        {
            // -1 is the "no position" value when no list is bound.
            get { return dataSource == null ? -1 : dataSource.Position; }
            set
            {

                // Assignments are ignored while no list is bound.
                if (dataSource != null)
                    dataSource.Position = value;
            }
        }
        #endregion

        #region ALL Navigation and actions panel properties

        [Category("Behavior")]
        [Description("Shows/hides button allowing user to add new data items.")]
        [DefaultValue(true)]
        public bool ShowAddNewButton
        {
            get
            {
                return showAddButton;
            }
            set
            {
                // The backing field starts false, so the first assignment of true counts as a
                // change. The button's visibility is always updated, but the actions panel is only
                // notified while it is shown.
                if (showAddButton != value)
                {
                    showAddButton = value;
                    this.actionsPanel.Add.Visible = value;
                    if (this.showActionsPanel)
                        this.actionsPanel.ControlVisibilityChanged();
                }
            }
        }

        [Category("Behavior")]
        [Description("Shows/hides button allowing user to edit current data item in a dialog.")]
        [DefaultValue(true)]
        public bool ShowEditButton
        {
            get
            {
                return showEditButton;
            }
            set
            {
                if (showEditButton != value)
                {
                    showEditButton = value;
                    this.actionsPanel.Edit.Visible = value;
                    if (this.showActionsPanel)
                        this.actionsPanel.ControlVisibilityChanged();
                }
            }
        }

        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("Shows/hides button allowing user to delete data items.")]
        public bool ShowDeleteButton
        {
            get
            {
                return showDeleteButton;
            }
            set
            {
                if (showDeleteButton != value)
                {
                    showDeleteButton = value;
                    this.actionsPanel.Delete.Visible = value;
                    if (this.showActionsPanel)
                        this.actionsPanel.ControlVisibilityChanged();
                }
            }
        }

        [Category("Behavior")]
        [Description("Shows/hides navigation panel allowing user to navigate between the data items.")]
        [DefaultValue(true)]
        public bool ShowNavigationPanel
        {
            get
            {
                return showNavigationPanel;
            }
            set
            {
                // The navigation panel is notified only when it becomes visible.
                if (value != showNavigationPanel)
                {
                    showNavigationPanel = value;
                    this.navigationPanel.Visible = showNavigationPanel;
                    if (showNavigationPanel)
                        navigationPanel.ControlVisibilityChanged();
                }
            }
        }

        [Category("Behavior")]
        [Description("Shows/hides actions panel allowing user to manipulate with the data items.")]
        [DefaultValue(true)]
        public bool ShowActionsPanel
        {
            get
            {
                return showActionsPanel;
            }
            set
            {
                if (value != showActionsPanel)
                {
                    showActionsPanel = value;
                    // Hiding the actions panel skips the notification; the Show*Button setters
                    // also skip theirs while it is hidden.
                    this.actionsPanel.Visible = showActionsPanel;  
                    if (showActionsPanel)
                        this.actionsPanel.ControlVisibilityChanged();
                }
            }
        }
        #endregion
    }
}
