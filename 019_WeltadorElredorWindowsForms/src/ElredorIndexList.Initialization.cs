/*
 * Supports the index list's data binding, search highlighting, context menu and What's This help.
 * BeginInit sets initMode; EndInit clears it, then rebinds, validates and rebuilds the group-by
 * and sort-by lists in that order. The columns array is shared state: the data-member lookup and
 * the hit test both read it. InternalItems, also shared, holds the per-item cell instances whose
 * search state ClearSearchResults resets. InitializeComponent builds the commands, binds each
 * context menu item to its command, and registers both with one command manager.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.ComponentModel.Design;
using Microsoft.Win32;
using System.Windows.Forms.VisualStyles;
using Weltador.Elredor.Data;
using Weltador.Elredor.Windows.Forms.Interfaces;

using Weltador.Elredor;

namespace Weltador.Elredor.Windows.Forms
{
    public partial class ElredorIndexList : ElredorListControlBase, IElredorThemeable, ISupportInitialize, IElredorDataSourceAccessor, IElredorWhatsThisContainerControl
    {
        /// <summary>
        /// Reads the GroupBy string to see if such a column name exists - clears GroupBy if no.
        /// </summary>
        private void EnforceValidGroupByMember()
        {
            // Checks the GroupBy property but clears the groupByColumn field; an unknown column
            // name falls back to no grouping instead of grouping by a missing column.
            if (string.Empty.Equals(GroupBy))
            {
                return;
            }

            if (GetDataColumn(groupByColumn) == null)
            {
                groupByColumn = string.Empty;
            }
        }

        /// <summary>
        /// Reads the SortBy string to see if such a column name exists - clears SortBy if no.
        /// </summary>
        private void EnforceValidSortByMember()
        {
            // Empty SortBy means no sorting, so there is no column to look up.
            if (string.Empty.Equals(SortBy))
            {
                return;
            }

            // Same rule as for grouping: if GetDataColumn finds nothing for sortByColumn, the name
            // becomes empty and later sorting sees no sort column.
            if (GetDataColumn(sortByColumn) == null)
            {
                sortByColumn = string.Empty;
            }
        }

        #region
        /// <summary>
        /// Clears the search text, LastFoundIndex and character ranges of every non-group cell.
        /// Then it repaints only the item rectangles of visible rows that showed a highlight, not
        /// the whole control.
        /// </summary>
        internal void ClearSearchResults()
        {
            //we don't want to redraw every line since we can't instantly know if 
            //the search result was visible or in valid at all.

            ArrayList linesToRedraw = new ArrayList(); //list with line indexes

            // Works on a copy of the item list, so the loop reads a fixed set of items.
            ElredorIndexListItem[] items = new ElredorIndexListItem[this.InternalItems.Count];
            this.InternalItems.CopyTo(items);

            // i indexes the full item list and is compared with FirstVisibleItem and
            // LastVisibleItem, so those bounds are read as indexes into that list. For example,
            // with items 10 to 30 visible, a match on item 5 is cleared but not repainted.
            for (int i = 0; i < items.Length; i++)
            {
                // Group rows have no search highlights of their own, so they are skipped.
                if (items[i].IsGroup)
                {
                    continue;
                }

                ElredorIndexListCellInstance[] cells = new ElredorIndexListCellInstance[items[i].CellInfo.Count];
                items[i].CellInfo.CopyTo(cells);

                for (int j = 0; j < cells.Length; j++)
                {
                    //we dont want to render unless there was a search result visible
                    if (Weltador.Elredor.ElredorString.HasValue(cells[j].SearchText) &&
                         cells[j].SearchTextCharRanges.Count > 0 &&
                         i >= this.FirstVisibleItem && i <= this.LastVisibleItem)
                    {
                        // A line can be added once per matching cell, so the same rectangle may be
                        // invalidated more than once; that only repeats the repaint.
                        linesToRedraw.Add(i);
                    }
                    // Every cell is reset, visible or not, so a later search starts from scratch
                    // (LastFoundIndex -1 means no match found yet).
                    cells[j].SearchText = string.Empty;
                    cells[j].LastFoundIndex = -1;
                    cells[j].SearchTextCharRanges.Clear();
                }
            }
            //now redraw any lines with search matches in them
            for (int i = 0; i < linesToRedraw.Count; i++)
            {
                // Only lines that showed a highlight and were on screen are repainted, instead of
                // the whole control.
                Invalidate(GetItemRect((int)linesToRedraw[i]));
            }
        }
        #endregion

        #region NAF-STYLE IMPLEMENTATION
        #region IElredorThemeable Members
        /// <summary>
        /// Reads the layout theme copied to the control.
        /// </summary>
        public void SetTheme()
        {
            // Theming is handed entirely to SetThemeVariables; nothing else is read or stored
            // here.
            SetThemeVariables();
        }

        #endregion


        #region ISupportInitialize Members

        #region BeginInit
        /// <summary>
        /// BeginInit marks that initialization is going on.
        /// </summary>
        public void BeginInit()
        {
            // While initMode is set, the work done in EndInit is held back until all properties
            // have been assigned.
            this.initMode = true;
        }

        #endregion
        #region EndInit
        /// <summary>
        /// EndInit ends initialization and does UpdateDataBinding, HandleValidations and refreshes the group by and sort by lists.
        /// </summary>
        public void EndInit()
        {
            // The flag is cleared before the steps below, so they run with initMode already false.
            initMode = false;

            // Binding is updated first so the group-by and sort-by lists below are built from the
            // bound columns.
            UpdateDataBinding();

            HandleValidations();

            // Both lists are rebuilt after HandleValidations, so they are built from the state
            // left once validation has run.
            RefreshGroupByList();
            RefreshSortByList();
        }

        #endregion
        #endregion

        #region IElredorDataSourceAccessor Members

        #region GetDataMembersForDataSource
        /// <summary>
        /// Returns a array containing all cell display members if the data source is used by this list.
        /// </summary>
        /// <param name="dataSource">ElredorBindingListBase</param>
        /// <returns>string[] containing all cell display members if the data source is used by this list.</returns>
        public string[] GetDataMembersForDataSource(object dataSource)
        {
            // Answers only for the list's own data source; a different source or a list without
            // columns gives null rather than an empty array.
            if (this.DataSource == dataSource as ElredorBindingListBase && this.columns.Length > 0)
            {
                // Display members are gathered in column order, then cell order within each
                // column.
                ArrayList dataSources = new ArrayList();

                // For example, two columns whose cells show A, B and A give the array {A, B, A}.
                for (int columnIndex = 0; columnIndex < this.columns.Length; columnIndex++)
                {
                    if (this.columns[columnIndex].Cells.Count > 0)
                    {
                        for (int cellIndex = 0; cellIndex < this.columns[columnIndex].Cells.Count; cellIndex++)
                        {
                            // One entry per cell, so a display member used by several cells
                            // appears more than once.
                            dataSources.Add(this.columns[columnIndex].Cells[cellIndex].DisplayMember);
                        }
                    }
                }

                // Columns without cells also give null, so callers need only test for null.
                if (dataSources.Count > 0)
                {
                    string[] dataMembers = new string[dataSources.Count];
                    dataSources.CopyTo(dataMembers);

                    return dataMembers;
                }
            }

            // Reached when the source differs from this list's own source, when there are no
            // columns, or when no column has any cells.
            return null;
        }

        #endregion

        #endregion
        #endregion
        #region INIT
        /// <summary>
        /// Creates every command and menu item with the components container. It registers all
        /// commands and the context menu with the command manager, then applies localized resources
        /// by name. It hooks the Execute and Inquire handlers and binds each menu item to its
        /// command. commandSortBy, commandGroupBy and commandExpandCollapse receive resources but
        /// no handlers here; the expand/collapse item carries the group and item submenu. Layout is
        /// suspended throughout and resumed with false, so no layout pass is forced at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElredorIndexList));

            this.elredorCommandManager = new ElredorCommandManager(this.components);
            this.commandResetToDefaultView = new ElredorCommand(this.components);
            this.commandSortAscending = new ElredorCommand(this.components);
            this.commandSortDescending = new ElredorCommand(this.components);
            this.commandSortBy = new ElredorCommand(this.components);
            this.commandCustomSort = new ElredorCommand(this.components);
            this.commandGroupAscending = new ElredorCommand(this.components);
            this.commandGroupDescending = new ElredorCommand(this.components);
            this.commandGroupBy = new ElredorCommand(this.components);
            this.commandCollapseAllGroups = new ElredorCommand(this.components);
            this.commandExpandAllGroups = new ElredorCommand(this.components);
            this.commandCollapseAllItems = new ElredorCommand(this.components);
            this.commandExpandAllItems = new ElredorCommand(this.components);
            this.commandUnGroup = new ElredorCommand(this.components);
            this.commandSelectAll = new ElredorCommand(this.components);
            this.commandFindText = new ElredorCommand(this.components);
            this.commandExpandCollapse = new ElredorCommand(this.components);
            this.commandSortByItemCount = new ElredorCommand(this.components);
            this.commandSortByItemCountAscending = new ElredorCommand(this.components);
            this.commandSortByItemCountDescending = new ElredorCommand(this.components);
            this.contextMenu = new Weltador.Elredor.Windows.Forms.ElredorContextMenuStrip(this.components);
            this.menuItemSeparator = new ElredorToolStripSeparator(this.components);
            this.menuItemResetToDefaultView = new ElredorToolStripMenuItem(this.components);
            this.menuItemSortAscending = new ElredorToolStripMenuItem(this.components);
            this.menuItemSortDescending = new ElredorToolStripMenuItem(this.components);
            this.menuItemSortByGroupItemCount = new ElredorToolStripMenuItem(this.components);
            this.menuItemSortByGroupItemCountAscending = new ElredorToolStripMenuItem(this.components);
            this.menuItemSortByGroupItemCountDescending = new ElredorToolStripMenuItem(this.components);
            this.menuItemSortBy = new ElredorToolStripMenuItem(this.components);
            this.menuItemCustomSort = new ElredorToolStripMenuItem(this.components);
            this.menuItemGroupAscending = new ElredorToolStripMenuItem(this.components);
            this.menuItemGroupDescending = new ElredorToolStripMenuItem(this.components);
            this.menuItemGroupBy = new ElredorToolStripMenuItem(this.components);
            this.menuItemUnGroup = new ElredorToolStripMenuItem(this.components);
            this.menuItemExpandCollapse = new ElredorToolStripMenuItem(this.components);
            this.menuItemExpandAllGroups = new ElredorToolStripMenuItem(this.components);
            this.menuItemCollapseAllGroups = new ElredorToolStripMenuItem(this.components);
            this.menuItemSeparator1 = new ElredorToolStripSeparator(this.components);
            this.menuItemExpandAllItems = new ElredorToolStripMenuItem(this.components);
            this.menuItemCollapseAllItems = new ElredorToolStripMenuItem(this.components);
            this.menuItemSelectAll = new ElredorToolStripMenuItem(this.components);
            this.menuItemFind = new ElredorToolStripMenuItem(this.components);
            this.SuspendLayout();
            //
            // elredorCommandManager
            //
            this.elredorCommandManager.Commands.Add(this.commandResetToDefaultView);
            this.elredorCommandManager.Commands.Add(this.commandSortAscending);
            this.elredorCommandManager.Commands.Add(this.commandSortDescending);
            this.elredorCommandManager.Commands.Add(this.commandSortBy);
            this.elredorCommandManager.Commands.Add(this.commandCustomSort);
            this.elredorCommandManager.Commands.Add(this.commandGroupAscending);
            this.elredorCommandManager.Commands.Add(this.commandGroupDescending);
            this.elredorCommandManager.Commands.Add(this.commandGroupBy);
            this.elredorCommandManager.Commands.Add(this.commandCollapseAllGroups);
            this.elredorCommandManager.Commands.Add(this.commandExpandAllGroups);
            this.elredorCommandManager.Commands.Add(this.commandCollapseAllItems);
            this.elredorCommandManager.Commands.Add(this.commandExpandAllItems);
            this.elredorCommandManager.Commands.Add(this.commandUnGroup);
            this.elredorCommandManager.Commands.Add(this.commandSelectAll);
            this.elredorCommandManager.Commands.Add(this.commandFindText);
            this.elredorCommandManager.Commands.Add(this.commandExpandCollapse);
            this.elredorCommandManager.Commands.Add(this.commandSortByItemCount);
            this.elredorCommandManager.Commands.Add(this.commandSortByItemCountAscending);
            this.elredorCommandManager.Commands.Add(this.commandSortByItemCountDescending);
            this.elredorCommandManager.ContextMenus.Add(this.contextMenu);
            this.elredorCommandManager.ImageList = null;
            this.elredorCommandManager.Parent = null;
            //
            // commandResetToDefaultView
            //
            resources.ApplyResources(this.commandResetToDefaultView, "commandResetToDefaultView");
            this.commandResetToDefaultView.Execute += new ElredorCommandExecuteHandler(this.commandResetToDefaultView_Execute);
            this.commandResetToDefaultView.Inquire += new ElredorCommandInquireHandler(this.commandResetToDefaultView_Inquire);
            //
            // commandSortAscending
            //
            resources.ApplyResources(this.commandSortAscending, "commandSortAscending");
            this.commandSortAscending.ImageResource = "FNDWIN/SortAscending";
            this.commandSortAscending.Execute += new ElredorCommandExecuteHandler(this.commandSortAscending_Execute);
            this.commandSortAscending.Inquire += new ElredorCommandInquireHandler(this.commandSortAscending_Inquire);
            //
            // commandSortDescending
            //
            resources.ApplyResources(this.commandSortDescending, "commandSortDescending");
            this.commandSortDescending.ImageResource = "FNDWIN/SortDescending";
            this.commandSortDescending.Execute += new ElredorCommandExecuteHandler(this.commandSortDescending_Execute);
            this.commandSortDescending.Inquire += new ElredorCommandInquireHandler(this.commandSortDescending_Inquire);
            //
            // commandSortBy
            //
            resources.ApplyResources(this.commandSortBy, "commandSortBy");
            //
            // commandCustomSort
            //
            resources.ApplyResources(this.commandCustomSort, "commandCustomSort");
            this.commandCustomSort.Execute += new ElredorCommandExecuteHandler(this.commandCustomSort_Execute);
            //
            // commandGroupAscending
            //
            resources.ApplyResources(this.commandGroupAscending, "commandGroupAscending");
            this.commandGroupAscending.ImageResource = "FNDWIN/SortAscending";
            this.commandGroupAscending.Execute += new ElredorCommandExecuteHandler(this.commandGroupAscending_Execute);
            this.commandGroupAscending.Inquire += new ElredorCommandInquireHandler(this.commandGroupAscending_Inquire);
            //
            // commandGroupDescending
            //
            resources.ApplyResources(this.commandGroupDescending, "commandGroupDescending");
            this.commandGroupDescending.ImageResource = "FNDWIN/SortDescending";
            this.commandGroupDescending.Execute += new ElredorCommandExecuteHandler(this.commandGroupDescending_Execute);
            this.commandGroupDescending.Inquire += new ElredorCommandInquireHandler(this.commandGroupDescending_Inquire);
            //
            // commandGroupBy
            //
            resources.ApplyResources(this.commandGroupBy, "commandGroupBy");
            //
            //commandCollapseAllGroups
            //
            resources.ApplyResources(this.commandCollapseAllGroups, "commandCollapseAllGroups");
            this.commandCollapseAllGroups.Execute += new ElredorCommandExecuteHandler(this.commandCollapseAllGroups_Execute);
            this.commandCollapseAllGroups.Inquire += new ElredorCommandInquireHandler(this.commandCollapseAllGroups_Inquire);
            //
            //commandExpandAllGroups
            //
            resources.ApplyResources(this.commandExpandAllGroups, "commandExpandAllGroups");
            this.commandExpandAllGroups.Execute += new ElredorCommandExecuteHandler(this.commandExpandAllGroups_Execute);
            this.commandExpandAllGroups.Inquire += new ElredorCommandInquireHandler(this.commandExpandAllGroups_Inquire);
            //
            // commandCollapseAllItems
            //
            resources.ApplyResources(this.commandCollapseAllItems, "commandCollapseAllItems");
            this.commandCollapseAllItems.Execute += new ElredorCommandExecuteHandler(this.commandCollapseAllItems_Execute);
            //
            // commandExpandAllItems
            //
            resources.ApplyResources(this.commandExpandAllItems, "commandExpandAllItems");
            this.commandExpandAllItems.Execute += new ElredorCommandExecuteHandler(this.commandExpandAllItems_Execute);
            //
            // commandUnGroup
            //
            resources.ApplyResources(this.commandUnGroup, "commandUnGroup");
            this.commandUnGroup.Execute += new ElredorCommandExecuteHandler(this.commandUnGroup_Execute);
            this.commandUnGroup.Inquire += new ElredorCommandInquireHandler(this.commandUnGroup_Inquire);
            //
            // commandSelectAll
            //
            resources.ApplyResources(this.commandSelectAll, "commandSelectAll");
            this.commandSelectAll.Execute += new ElredorCommandExecuteHandler(this.commandSelectAll_Execute);
            this.commandSelectAll.Inquire += new ElredorCommandInquireHandler(this.commandSelectAll_Inquire);
            //
            // commandFindText
            //
            resources.ApplyResources(this.commandFindText, "commandFindText");
            this.commandFindText.Execute += new ElredorCommandExecuteHandler(this.commandFindText_Execute);
            this.commandFindText.Inquire += new ElredorCommandInquireHandler(this.commandFindText_Inquire);
            //
            // commandExpandCollapse
            //
            resources.ApplyResources(this.commandExpandCollapse, "commandExpandCollapse");
            //
            // commandSortByItemCount
            //
            resources.ApplyResources(this.commandSortByItemCount, "commandSortByItemCount");
            this.commandSortByItemCount.Inquire += new ElredorCommandInquireHandler(this.commandSortByItemCount_Inquire);
            //
            // commandSortByItemCountAscending
            //
            resources.ApplyResources(this.commandSortByItemCountAscending, "commandSortByItemCountAscending");
            this.commandSortByItemCountAscending.ImageResource = "FNDWIN/SortAscending";
            this.commandSortByItemCountAscending.Execute += new ElredorCommandExecuteHandler(this.commandSortByItemCountAscending_Execute);
            this.commandSortByItemCountAscending.Inquire += new ElredorCommandInquireHandler(this.commandSortByItemCountAscending_Inquire);
            //
            // commandSortByItemCountDescending
            //
            resources.ApplyResources(this.commandSortByItemCountDescending, "commandSortByItemCountDescending");
            this.commandSortByItemCountDescending.ImageResource = "FNDWIN/SortDescending";
            this.commandSortByItemCountDescending.Execute += new ElredorCommandExecuteHandler(this.commandSortByItemCountDescending_Execute);
            this.commandSortByItemCountDescending.Inquire += new ElredorCommandInquireHandler(this.commandSortByItemCountDescending_Inquire);
            //
            // contextMenu
            //
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Popup);
            // Also held by the base control, which Mono's right-click reads in place of the property.
            this.ContextMenuStrip = this.contextMenu;
            //
            // menuItemSeparator
            //
            this.menuItemSeparator.Name = "menuItemSeparator";
            resources.ApplyResources(this.menuItemSeparator, "menuItemSeparator");
            //
            // menuItemResetToDefaultView
            //
            this.menuItemResetToDefaultView.Command = this.commandResetToDefaultView;
            this.menuItemResetToDefaultView.Name = "menuItemResetToDefaultView";
            resources.ApplyResources(this.menuItemResetToDefaultView, "menuItemResetToDefaultView");
            //
            //menuItemSortAscending
            //
            this.menuItemSortAscending.Command = this.commandSortAscending;
            resources.ApplyResources(this.menuItemSortAscending, "menuItemSortAscending");
            this.menuItemSortAscending.Name = "menuItemSortAscending";
            //
            //menuItemSortDescending
            //
            this.menuItemSortDescending.Command = this.commandSortDescending;
            resources.ApplyResources(this.menuItemSortDescending, "menuItemSortDescending");
            this.menuItemSortDescending.Name = "menuItemSortDescending";
            //
            // menuItemSortByGroupItemCount
            //
            this.menuItemSortByGroupItemCount.Command = this.commandSortByItemCount;
            this.menuItemSortByGroupItemCount.Name = "menuItemSortByGroupItemCount";
            resources.ApplyResources(this.menuItemSortByGroupItemCount, "menuItemSortByGroupItemCount");
            //
            //menuItemSortByGroupItemCountAscending
            //
            this.menuItemSortByGroupItemCountAscending.Command = this.commandSortByItemCountAscending;
            resources.ApplyResources(this.menuItemSortByGroupItemCountAscending, "menuItemSortByGroupItemCountAscending");
            this.menuItemSortByGroupItemCountAscending.Name = "menuItemSortByGroupItemCountAscending";
            //
            //menuItemSortByGroupItemCountDescending
            //
            this.menuItemSortByGroupItemCountDescending.Command = this.commandSortByItemCountDescending;
            resources.ApplyResources(this.menuItemSortByGroupItemCountDescending, "menuItemSortByGroupItemCountDescending");
            this.menuItemSortByGroupItemCountDescending.Name = "menuItemSortByGroupItemCountDescending";
            //
            // menuItemSortBy
            //
            this.menuItemSortBy.Command = this.commandSortBy;
            this.menuItemSortBy.Name = "menuItemSortBy";
            resources.ApplyResources(this.menuItemSortBy, "menuItemSortBy");
            //
            // menuItemCustomSort
            //
            this.menuItemCustomSort.Command = this.commandCustomSort;
            this.menuItemCustomSort.Name = "menuItemCustomSort";
            resources.ApplyResources(this.menuItemCustomSort, "menuItemCustomSort");
            //
            // menuItemGroupAscending
            //
            this.menuItemGroupAscending.Command = this.commandGroupAscending;
            resources.ApplyResources(this.menuItemGroupAscending, "menuItemGroupAscending");
            this.menuItemGroupAscending.Name = "menuItemGroupAscending";
            //
            //menuItemGroupDescending
            //
            this.menuItemGroupDescending.Command = this.commandGroupDescending;
            resources.ApplyResources(this.menuItemGroupDescending, "menuItemGroupDescending");
            this.menuItemGroupDescending.Name = "menuItemGroupDescending";
            //
            //menuItemGroupBy
            //
            this.menuItemGroupBy.Command = this.commandGroupBy;
            this.menuItemGroupBy.Name = "menuItemGroupBy";
            resources.ApplyResources(this.menuItemGroupBy, "menuItemGroupBy");
            //
            //menuItemUnGroup
            //
            this.menuItemUnGroup.Command = this.commandUnGroup;
            this.menuItemUnGroup.Name = "menuItemUnGroup";
            resources.ApplyResources(this.menuItemUnGroup, "menuItemUnGroup");
            //
            // menuItemExpandCollapse
            //
            this.menuItemExpandCollapse.Command = this.commandExpandCollapse;
            this.menuItemExpandCollapse.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemExpandAllGroups,
            this.menuItemCollapseAllGroups,
            this.menuItemSeparator1,
            this.menuItemExpandAllItems,
            this.menuItemCollapseAllItems});
            this.menuItemExpandCollapse.Name = "menuItemExpandCollapse";
            resources.ApplyResources(this.menuItemExpandCollapse, "menuItemExpandCollapse");
            //
            // menuItemExpandAllGroups
            //
            this.menuItemExpandAllGroups.Command = this.commandExpandAllGroups;
            this.menuItemExpandAllGroups.Name = "menuItemExpandAllGroups";
            resources.ApplyResources(this.menuItemExpandAllGroups, "menuItemExpandAllGroups");
            //
            // menuItemCollapseAllGroups
            //
            this.menuItemCollapseAllGroups.Command = this.commandCollapseAllGroups;
            this.menuItemCollapseAllGroups.Name = "menuItemCollapseAllGroups";
            resources.ApplyResources(this.menuItemCollapseAllGroups, "menuItemCollapseAllGroups");
            //
            // menuItemSeparator1
            //
            this.menuItemSeparator1.Name = "menuItemSeparator1";
            resources.ApplyResources(this.menuItemSeparator1, "menuItemSeparator1");
            //
            //menuItemExpandAllItems
            //
            this.menuItemExpandAllItems.Command = this.commandExpandAllItems;
            this.menuItemExpandAllItems.Name = "menuItemExpandAllItems";
            resources.ApplyResources(this.menuItemExpandAllItems, "menuItemExpandAllItems");
            //
            // menuItemCollapseAllItems
            //
            this.menuItemCollapseAllItems.Command = this.commandCollapseAllItems;
            this.menuItemCollapseAllItems.Name = "menuItemCollapseAllItems";
            resources.ApplyResources(this.menuItemCollapseAllItems, "menuItemCollapseAllItems");
            //
            // menuItemSelectAll
            //
            this.menuItemSelectAll.Command = this.commandSelectAll;
            this.menuItemSelectAll.Name = "menuItemSelectAll";
            resources.ApplyResources(this.menuItemSelectAll, "menuItemSelectAll");
            //
            // menuItemFind
            //
            this.menuItemFind.Command = this.commandFindText;
            this.menuItemFind.Name = "menuItemFind";
            resources.ApplyResources(this.menuItemFind, "menuItemFind");

            this.ResumeLayout(false);

        }
        #endregion


        #region IElredorWhatsThisContainerControl Members

        /// <summary>
        /// Returns the column cell associated with a particular position in the control.
        /// </summary>
        /// <param name="x">x coordinate</param>
        /// <param name="y">y coordinate</param>
        /// <returns>object Translatable if x,y is the control bounds else null</returns>
        public object GetTranslatableAt(int x, int y)
        {
            Point p = new Point(x, y);

            ElredorIndexListItem item = GetItemAt(p);
            // A point that hits no item gives null.
            if (item != null)
            {
                // Group header rows carry no column cell, so no help target is returned for them.
                if (item.Group != null)
                {
                    return null;
                }

                // The cell lookup gets the raw coordinates, not the Point, and may return null or
                // negative indexes.
                ElredorIndexListCellInstance cellInstance = item.GetCellInfo(x, y);
                // A negative ColumnIndex or CellIndex means the point lies on the item but outside
                // any cell.
                if (cellInstance != null && cellInstance.ColumnIndex > -1 && cellInstance.CellIndex > -1)
                {
                    // Returns the column's cell definition, shared by all rows, rather than the
                    // per-item cell instance, so every row of one column gives the same help
                    // target.
                    return this.columns[cellInstance.ColumnIndex].cells[cellInstance.CellIndex];
                }
            }

            return null;
        }

        #endregion
    }
}
