/*
 * Builds, shows and runs the grid's context menu and the commands behind its items.
 * ShowContextMenu calls OnContextMenuLoad, which sets each built-in command's visibility and
 * enabled state from where the pointer is (ResetMenuItems) and applies UI security. It then
 * refills the control's strip with clones of the external menu and the grid's own menu, ordered by
 * section and relative index. If any item is available, the menu is shown and leaf items get a
 * click hook that restores the edit position and clears the column highlight. The command handlers
 * share the selection, currentGrid and the rowOnEdit/colOnEdit position recorded before the menu
 * opened. The Output submenu is rebuilt from the explorer's output channel service on each right
 * mouse button press.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.Windows.Forms.CommandUIProvider;
using Weltador.Elredor.Windows.Forms.Interfaces;

namespace Weltador.Elredor.Windows.Forms.DataGrid {
#pragma warning disable CA1001
    public partial class ElredorDataGrid : ElredorLocalizedUserControl, ISupportInitialize, IElredorDataSourceAccessor, IElredorThemeable, IElredorWhatsThisContainerControl, ICustomTypeDescriptor, IElredorUISecurity, IElredorListCommand, IElredorFrameworkControlContainer {
#pragma warning restore CA1001

        #region Commands

        /// <summary>
        /// Each kind of selection clears the error text of its own cells: selected cells, then
        /// every cell of each selected row, then every cell of each selected column. Only when all
        /// three selections are empty is the single cell at rowOnEdit/colOnEdit cleared. The flag
        /// calledFromLayoutRoutine only records whether any selection was processed. Example: two
        /// selected cells and no selected rows or columns clear just those two cells, and the edit
        /// cell is left as it is.
        /// </summary>
        private void commandClearError_Execute(object sender, ElredorCommandExecuteEventArgs e) {
            bool calledFromLayoutRoutine = false;
            if(this.selection.cells.Count > 0) {
                for(int i = 0; i < this.selection.cells.Count; i++)
                    this.selection.cells[i]._Error = String.Empty;
                calledFromLayoutRoutine = true;
            }
            // Every selected row, including a single one, has the errors of all its cells cleared.
            if(this.selection.rows.Count > 0) {
                ElredorDataGridRow row = null;
                for(int i = 0; i < this.selection.rows.Count; i++) {
                    row = this.selection.rows[i];
                    for(int j = 0; j < row.cells.Count; j++)
                        row.cells[j]._Error = string.Empty;
                }
                calledFromLayoutRoutine = true;
            }
            if(this.selection.columns.Count > 0) {
                ElredorDataGridColumn column = null;
                for(int i = 0; i < this.selection.columns.Count; i++) {
                    column = this.selection.columns[i];
                    // The loop bound comes from column.columns.rows, and column[j] picks the
                    // column's cell at row position j.
                    for(int j = 0; j < column.columns.rows.Count; j++)
                        column[j]._Error = String.Empty;
                }
                calledFromLayoutRoutine = true;
            }
            // Here rowOnEdit is read as a visible-row index through GetRowAtVisibleIndex, and
            // colOnEdit is cast to long to pick the cell in that row.
            if(!calledFromLayoutRoutine) {
                ElredorDataGridCell cell = this.currentGrid.rows.GetRowAtVisibleIndex(this.rowOnEdit)[(long)this.colOnEdit];
                cell._Error = String.Empty;
            }
            // Invalidate(false) repaints this control without invalidating its child controls, so
            // the cleared error markers disappear.
            this.Invalidate(false);
        }

        /// <summary>
        /// One check covers both permissions. ResetMenuItems enables the Delete entry under the
        /// same pair of flags, and also requires a non-empty deletable selection.
        /// </summary>
        private void commandDelete_Execute(object sender, ElredorCommandExecuteEventArgs e) {
            if(this.currentGrid.properties.allowDelete || this.currentGrid.properties.allowUnmark)
                this.selection.DeleteInternal();
        }

        private void commandFind_Execute(object sender, ElredorCommandExecuteEventArgs e) {
            this.LaunchFindDialog(false);
        }

        private void commandSelectAll_Execute(object sender, ElredorCommandExecuteEventArgs e) {
            this.selection.SelectAll();
        }

        private void commandInsertNewRow_Execute(object sender, ElredorCommandExecuteEventArgs e) {
            if(this.currentGrid.properties.allowAddNew) {
                // BeginUpdate and EndUpdate bracket the insertion at rowOnEdit, so they must stay
                // paired on the same grid.
                this.currentGrid.BeginUpdate();

                this.currentGrid.InsertNewRow(this.rowOnEdit, true);

                // The editor position is reset only when the event arguments are null, as happens
                // when this handler is called with null rather than through a command.
                if(e == null)
                    this.currentGrid.ResetEditorPosition(this.currentGrid.editor, false, false);

                this.currentGrid.EndUpdate();
            }
        }

        private void commandInsertRows_Execute(object sender, ElredorCommandExecuteEventArgs e) {
            if(this.currentGrid.properties.allowAddNew) {
                // The dialog is modal, and rows are inserted at rowOnEdit only when it closes with
                // OK, using the rows value the dialog collected.
                InsertNewRowsForm frm = new InsertNewRowsForm(IElredorApplication.GetExplorerFromCurrentThread());

                frm.ShowDialogEx(this);

                if(frm.DialogResult == DialogResult.OK)
                    this.currentGrid.InsertNewRows(rowOnEdit, frm.rows);
            }
        }

        private void commandFilter_Execute(object sender, ElredorCommandExecuteEventArgs e) {
            // colOnEdit indexes defaultColumns here, as it does in ResetMenuItems. Setting
            // Filterable makes ResetMenuItems show Remove Filter instead of Filter on the next
            // opening.
            ElredorDataGridColumn cl = this.currentGrid.properties.defaultColumns[this.colOnEdit];
            cl.Filterable = true;
            this._Refresh();
        }

        /// <summary>
        /// Undoes commandFilter: the column's selected filter is looked up by its displayName and
        /// removed if present. Row filters are then reset, and for merge-cell or tree-style grouped
        /// grids the groups are rebuilt so they match the unfiltered rows. Last, Filterable is
        /// cleared, which brings the Filter entry back.
        /// </summary>
        private void commandRemoveFilter_Execute(object sender, ElredorCommandExecuteEventArgs e) {
            ElredorDataGridColumn cl = this.currentGrid.properties.defaultColumns[this.colOnEdit];
            Filter filter = this.currentGrid.properties.selectedFilters[cl.displayName];
            this.currentGrid.BeginUpdate();
            if(filter != null)
                this.currentGrid.properties.selectedFilters.Remove(filter);
            this.currentGrid.rows.ResetFilters();
            if(this.currentGrid.properties.gridType == ElredorDataGridType.MergeCellGroupType
                || this.currentGrid.properties.gridType == ElredorDataGridType.TreeStyleGroupType) {
                this.currentGrid.rows.RefreshGroups(true);
            }
            cl.Filterable = false;
            this.currentGrid.EndUpdate();
        }

        private void commandFilterSettings_Execute(object sender, ElredorCommandExecuteEventArgs e) {
            FiltersFrm filterFrm = new FiltersFrm(IElredorApplication.GetExplorerFromCurrentThread());
            filterFrm.ShowDialogEx(this);
        }

        private void ElredorDataGrid_MouseDown(object sender, ElredorMouseEventArgs e) {
            // Only a right press rebuilds the Output submenu, before the menu opens. The old
            // dynamic channel commands are unhooked and disposed, but commandSaveAs is kept
            // because it is reused. The submenu is then emptied and refilled.
            if(e.Button == MouseButtons.Right) {
                foreach(ToolStripItem item in this.menuItemOutput.DropDownItems) {
                    ElredorToolStripMenuItem outputItem = item as ElredorToolStripMenuItem;
                    if(outputItem != null) {
                        ElredorGridCommand cmd = outputItem.Command as ElredorGridCommand;

                        // Separators are not ElredorToolStripMenuItem and are skipped; any item whose
                        // Command is not an ElredorGridCommand gives a null cmd here.
                        if(cmd != this.commandSaveAs) {
                            // Execute and Inquire is only needed for dynamic commands.
                            cmd.Inquire -= new ElredorCommandInquireHandler(commandOutputItem_Inquire);
                            cmd.Execute -= new ElredorCommandExecuteHandler(commandOutputItem_Execute);
                            cmd.Dispose();
                        }
                    }
                }
                // Clearing and disposing the items happens after the loop because the loop still
                // reads each item's Command.
                ToolStripDisposeUtil.ClearAndDisposeItems(this.menuItemOutput.DropDownItems);

                var explorer = IElredorApplication.GetExplorerFromCurrentThread();
                // With no explorer or no output service, the submenu stays empty after the clear
                // above.
                if(explorer != null) {
                    var outputService = explorer.Services.GetServiceProvider<IElredorOutputChannelsService>();

                    if(outputService != null) {
                        // Each channel name gets a new command whose Caption is the name. Example:
                        // names A and B give the items A, B, a separator, then Save As at the end.
                        foreach(var channelName in outputService.CurrentOutputChannelNames) {
                            var outputGridCommand = new ElredorGridCommand();
                            outputGridCommand.Caption = channelName;
                            outputGridCommand.Inquire += new ElredorCommandInquireHandler(commandOutputItem_Inquire);
                            outputGridCommand.Execute += new ElredorCommandExecuteHandler(commandOutputItem_Execute);

                            var outputILMenuItem = new ElredorToolStripMenuItem();
                            outputILMenuItem.Command = outputGridCommand;

                            this.menuItemOutput.DropDownItems.Add(outputILMenuItem);
                        }

                        ElredorToolStripSeparator toolStripSeparator = new ElredorToolStripSeparator();
                        this.menuItemOutput.DropDownItems.Add(toolStripSeparator);

                        ElredorToolStripMenuItem toolStripMenuItem = new ElredorToolStripMenuItem();
                        toolStripMenuItem.Command = this.commandSaveAs;
                        this.menuItemOutput.DropDownItems.Add(toolStripMenuItem);
                    }
                }
            }
        }

        /// <summary>
        /// This Inquire handler is shared by every dynamic channel command. The enabled state is
        /// the service's CurrentOutputChannelState, and false when the explorer or the service is
        /// missing.
        /// </summary>
        private void commandOutputItem_Inquire(object sender, ElredorCommandInquireEventArgs e) {
            bool state = false;
            IElredorExplorer explorer = IElredorApplication.GetExplorerFromCurrentThread();
            if(explorer != null) {
                IElredorOutputChannelsService outputService = explorer.Services.GetServiceProvider<IElredorOutputChannelsService>();

                if(outputService != null)
                    state = outputService.CurrentOutputChannelState;
            }
            if(sender is ElredorCommand)
                ((ElredorCommand)sender).Enabled = state;
        }

        private void commandOutputItem_Execute(object sender, ElredorCommandExecuteEventArgs e) {
            IElredorOutputChannelsService outputService = IElredorApplication.GetExplorerFromCurrentThread().Services.GetServiceProvider<IElredorOutputChannelsService>();
            if(outputService != null && sender is ElredorToolStripMenuItem) {
                // The channel to start is named by the Caption of the item's command, which
                // MouseDown set from the channel name.
                outputService.InitiateOutputChannel(((ElredorToolStripMenuItem)sender).Command.Caption);
            }
        }

        private void commandNew_Execute(object sender, ElredorCommandExecuteEventArgs e) {
            // This inserts through DataModel at rowOnEdit. The entry's enabled state is decided in
            // commandNew_Inquire.
            this.DataModel.InsertNewRow(this.rowOnEdit, true);
        }

        private void commandNew_Inquire(object sender, ElredorCommandInquireEventArgs e) {
            // New is enabled only when the grid is not ReadOnly and AllowAdd is true.
            if(!this.ReadOnly && this.AllowAdd)
                this.commandNew.Enabled = true;
            else
                this.commandNew.Enabled = false;
        }

        private void commandSaveAs_Inquire(object sender, ElredorCommandInquireEventArgs e) {
            bool state = false;
            var outputService = IElredorApplication.GetExplorerFromCurrentThread().Services.GetServiceProvider<IElredorOutputChannelsService>();

            // Save As is enabled only when at least one channel name exists and the channel state
            // is true. Example: with zero names it stays disabled whatever the state is.
            if(outputService != null && outputService.CurrentOutputChannelNames.Length > 0) {
                state = outputService.CurrentOutputChannelState;
            }
            this.commandSaveAs.Enabled = state;
        }

        private void commandSaveAs_Execute(object sender, ElredorCommandExecuteEventArgs e) {
            var outputService = IElredorApplication.GetExplorerFromCurrentThread().Services.GetServiceProvider<IElredorOutputChannelsService>();
            if(outputService != null)
                outputService.ExportData();
        }

        /// <summary>
        /// The parent Output entry uses the same channel state as its dynamic items, and is false
        /// when the explorer or the service is missing.
        /// </summary>
        private void commandOutput_Inquire(object sender, ElredorCommandInquireEventArgs e) {
            bool state = false;
            IElredorExplorer explorer = IElredorApplication.GetExplorerFromCurrentThread();
            if(explorer != null) {
                IElredorOutputChannelsService outputService = explorer.Services.GetServiceProvider<IElredorOutputChannelsService>();

                if(outputService != null)
                    state = outputService.CurrentOutputChannelState;
            }
            this.commandOutput.Enabled = state;
        }

        private void commandQuickChart_Inquire(object sender, ElredorCommandInquireEventArgs e) {
            // Quick Chart is enabled only when AllRowsCount is at least one.
            this.commandQuickChart.Enabled = this.currentGrid.rows.AllRowsCount > 0;
        }

        private void commandQuickChart_Execute(object sender, ElredorCommandExecuteEventArgs e) {
            var quickService = IElredorApplication.ElredorApplication.Services.GetServiceProvider<IElredorQuickChartService>();
            // The chart service is called with the Name of the parent control.
            quickService.QuickChart(this.Parent.Name);
        }

        private void commandPaste_Execute(object sender, ElredorCommandExecuteEventArgs e) {
            // After pasting, the mouse-down flag is cleared and the control is repainted.
            this.PasteCells();
            this.isMouseDown = false;
            this.Invalidate(false);
        }

        private void commandPrint_Execute(object sender, ElredorCommandExecuteEventArgs e) {
            this.printing.ShowPrintDialog();
        }

        private void commandTextEdit_Execute(object sender, ElredorCommandExecuteEventArgs e) {
            // Unlike commandClearError, this indexes currentGrid.rows with rowOnEdit directly
            // instead of through GetRowAtVisibleIndex.
            ShowTextEditDialog(this.currentGrid.rows[this.rowOnEdit].cells[(long)this.colOnEdit]);
        }
        #endregion


        /// <summary>
        /// Runs only when contextMenuVisible is true; otherwise the built-in commands keep their
        /// previous states. Each command is set from onColumnHeader and onTopHeader, the row and
        /// column at rowOnEdit/colOnEdit, and the grid's properties. hide is true when there are no
        /// default columns, and it turns off Insert New Row and Delete.
        /// </summary>
        internal void ResetMenuItems(System.Drawing.Point p) {
            if(this.contextMenuVisible) {
                bool hide = this.currentGrid.properties.defaultColumns.Count == 0;
                ElredorDataGridRow row = null;
                ElredorDataGridColumn col = null;
                ElredorDataGridCell cell = null;
                // An index of -1 or lower leaves row or col null. Output and Edit then depend only
                // on the header flags.
                if(this.rowOnEdit > -1)
                    row = this.currentGrid.rows.GetRowAtVisibleIndex(this.rowOnEdit);
                if(this.colOnEdit > -1)
                    col = this.currentGrid.properties.defaultColumns[this.colOnEdit];

                if(row != null && this.colOnEdit > -1)
                    cell = row[(long)this.colOnEdit];

                this.commandColumns.Visible = this.onColumnHeader || this.onTopHeader;
                // Grouping columns is offered on a column header unless both gridType and
                // gridTypeTmp are TreeType.
                this.commandGrouppingColumns.Visible = this.onColumnHeader && (!this.currentGrid.properties.gridType.Equals(ElredorDataGridType.TreeType) || !this.currentGrid.properties.gridTypeTmp.Equals(ElredorDataGridType.TreeType));
                this.commandColumnGroupping.Visible = this.onColumnHeader && this.RuntimeColumnGroupping;

                if(cell == null) {
                    if(col != null) {
                        var dummy = col.DataType;
                    }
                } else {
                    var dummy = cell.DataType;
                }

                this.commandTextEdit.Visible = false;
                // Insert New Row needs a position off the top header, permission to add, at least
                // one column, and either no grid design mode or no DataSource.
                this.commandInsertNewRow.Visible = !this.onTopHeader && this.currentGrid.properties.allowAddNew && !hide && (!this.GridDesignMode || this.DataSource == null);
                this.commandInsertRows.Visible = false;
                this.commandSelectAll.Visible = this.onColumnHeader;
                this.commandPrint.Visible = this.printing.RuntimePrintSupport;
                this.commandShowAllColumns.Enabled = (this.onColumnHeader || this.onTopHeader) && this.currentGrid.properties.allVisibleColumns.Count != this.currentGrid.properties.defaultColumns.Count;
                this.commandClearError.Visible = false;
                // Over a row, Output requires that row to be selected. With no row under the
                // pointer, it shows whenever the pointer is off both headers. Example: a right
                // click on an unselected row hides it.
                this.commandOutput.Visible = row == null ? !this.onColumnHeader && !this.onTopHeader : !this.onColumnHeader && !this.onTopHeader && row.selected;
                this.commandFilter.Visible = this.onColumnHeader && col != null && !col.Filterable;
                // On a column header, Remove Filter is the complement of Filter, so with col null,
                // Filter is hidden and Remove Filter is shown.
                this.commandRemoveFilter.Visible = this.onColumnHeader && !this.commandFilter.Visible;
                this.commandFilterSettings.Visible = this.onColumnHeader && this.currentGrid.properties.columns.defaultFilterColumns.Count > 0 && this.currentGrid.properties.selectedFilters.Count > 0;
                this.commandRangeConditions.Visible = this.onColumnHeader;
                this.commandRangeConditions.Enabled = !this.currentGrid.properties.ctrl.isListView && this.onColumnHeader;
                this.commandColumnEditor.Visible = this.onColumnHeader || this.onTopHeader;
                this.commandColumnEditor.Enabled = this.currentGrid.properties.allVisibleColumns.Count > 0;
                this.commandColumnHide.Visible = this.onColumnHeader;
                this.commandFreezePanes.Enabled = !this.currentGrid.properties.autoFillColumns;
                // Freeze is offered on a column header of a Normal or ListView-default grid
                // without column captions, and not at the column already frozen. Example: with
                // freezingFieldCount 2 and colOnEdit 2, Freeze is hidden but Unfreeze stays
                // visible.
                this.commandFreezePanes.Visible = ((this.colOnEdit > -1 || this.currentGrid.freezingFieldCount > -1) &&
                                               !this.currentGrid.properties.showColumnsCaption
                                               && (this.currentGrid.properties.gridType == ElredorDataGridType.Normal || this.currentGrid.properties.gridTypeDefault == ElredorDataGridType.ListView)
                                               && this.onColumnHeader
                                              && this.currentGrid.freezingFieldCount != this.colOnEdit);
                this.commandUnfreezePanes.Enabled = !this.currentGrid.properties.autoFillColumns;
                // Unfreeze adds the condition that a freeze exists, meaning freezingFieldCount is
                // above -1.
                this.commandUnfreezePanes.Visible = (this.colOnEdit > -1 || this.currentGrid.freezingFieldCount > -1) && !this.currentGrid.properties.showColumnsCaption
                                               && (this.currentGrid.properties.gridType == ElredorDataGridType.Normal || this.currentGrid.properties.gridTypeDefault == ElredorDataGridType.ListView)
                                               && this.onColumnHeader && this.currentGrid.freezingFieldCount > -1;

                this.commandOptimizeAll.Visible = this.onColumnHeader || this.onTopHeader;
                this.commandOptimize.Visible = this.onColumnHeader;
                this.commandEdit.Visible = row == null ? !this.onColumnHeader && !this.onTopHeader : !this.onColumnHeader && !this.onTopHeader && row.selected;
                // Delete needs a delete or unmark permission, at least one column, and something
                // deletable: editable cells in the cell or column selection, or any selected nodes
                // or rows.
                this.commandDelete.Enabled = (this.currentGrid.properties.allowDelete || this.currentGrid.properties.allowUnmark) && !hide
                   && (this.selection.cells.ContainsEditableCells() || this.selection.columns.ContainsEditableCells() || this.selection.nodes.Count > 0 || this.selection.rows.Count > 0);
                this.commandCopy.Enabled = this.selection.Count > 0 && (!this.GridDesignMode || this.DataSource == null);
                // Paste needs text on the clipboard. A null data object is replaced by an empty
                // DataObject, which reports no text and so disables Paste. It also needs editable
                // selected cells or, with no row under edit and AllowAdd set, somewhere to add new
                // rows.
                this.commandPaste.Enabled = this.AllowEdit && !this.ReadOnly
                   && (System.Windows.Forms.Clipboard.GetDataObject() ?? new DataObject()).GetDataPresent(DataFormats.Text)
                   && (this.selection.ContainsEditableCells() || (this.rowOnEdit < 0 && this.CurrentGrid.Properties.AllowAdd))
                   && (!this.GridDesignMode || this.DataSource == null);
                // Find is disabled when the pointer is on a column header.
                this.commandFind.Enabled = !this.onColumnHeader;
                this.commandAutoFill.Visible = this.onColumnHeader || this.onTopHeader;
                this.commandAutoFill.Checked = this.AutoFillColumns;
                this.commandResetDefault.Visible = this.onColumnHeader || this.onTopHeader;
                this.commandDissableDesignMode.Visible = this.GridDesignMode;
            }
        }

        /// <summary>
        /// Shows context menu
        /// </summary>
        internal void ShowContextMenu(Point point) {
            // Only an ElredorContextMenuStrip is shown, and only when OnContextMenuLoad reports an
            // available item. The highlight timer starts in OnContextMenuUnload, right after Show
            // is called.
            ElredorContextMenuStrip contextMenu = base.ContextMenuStrip as ElredorContextMenuStrip;
            if(contextMenu != null) {
                if(this.OnContextMenuLoad()) {
                    contextMenu.Show(this, point);
                    this.OnContextMenuUnload();
                }
            }
        }

        /// <summary>
        /// Shows the given menu directly, without resetting items, merging, applying security or
        /// hooking clicks.
        /// </summary>
        internal void ShowContextMenuInternal(ElredorContextMenuStrip contextMenu, Point point) {
            if(contextMenu != null) {
                contextMenu.Show(this, point);
            }
        }

        /// <summary>
        /// Checks if some menu are visible
        /// </summary>
        private bool IsContextMenuVisible() {
            // Checks the source menus, not the merged strip: true when any external item, or (with
            // contextMenuVisible) any built-in item, is Available after ResetMenuItems has set
            // visibility.
            if(this.contextMenu != null) {
                for(int i = 0; i < this.contextMenu.Items.Count; i++) {
                    if(this.contextMenu.Items[i].Available)
                        return true;
                }
            }
            if(this.contextMenuVisible) {
                for(int i = 0; i < this.contextMenuElredorDataGrid.Items.Count; i++) {
                    if(this.contextMenuElredorDataGrid.Items[i].Available)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Merges items of external context menu
        /// </summary>
        private void MergeExternalContextMenu() {
            // The strip is emptied and its items disposed each time before being refilled with
            // fresh clones, so items from an earlier opening never pile up.
            ToolStripDisposeUtil.ClearAndDisposeItems(base.ContextMenuStrip.Items);

            ElredorDataGridRow row = null;
            if(this.rowOnEdit > -1)
                row = this.currentGrid.rows.GetRowAtVisibleIndex(this.rowOnEdit);

            // External items are merged only when the pointer is off both headers. On a selected
            // row every section is merged; elsewhere only FeatureSection items are.
            if(this.contextMenu != null && this.contextMenu.Items.Count > 0 && !this.onColumnHeader && !this.onTopHeader) {
                if(row != null && row.selected == true)
                    this.MergeMenu(this.contextMenu);
                else
                    this.MergeMenu(this.contextMenu, ElredorContextMenuLocations.FeatureSection);
            }

            if(this.contextMenuVisible) {
                this.MergeMenu(this.contextMenuElredorDataGrid);
            }
        }

        /// <summary>
        /// An item already in the menu is skipped. An item that is not an IElredorMenuItem goes
        /// just before the last item. Other items are placed by section, where a section is a run
        /// of neighbouring items with equal ContextMenuSection, and sections are kept in descending
        /// section order. Example: sections [3,3,1] and a new item in section 2 give [3,3,2,1].
        /// Within its own section, the item goes before the first item with a larger RelativeIndex,
        /// or at the section's end when none is larger or its RelativeIndex is -1. Example:
        /// relative indexes [1,4] and a new 2 give [1,2,4].
        /// </summary>
        private void MergeContextMenuItem(ToolStripDropDownMenu parentMenu, ToolStripItem itemToAdd) {
            if(!parentMenu.Items.Contains(itemToAdd)) {
                IElredorMenuItem menuItem = itemToAdd as IElredorMenuItem;

                if(menuItem == null) {
                    parentMenu.Items.Insert(parentMenu.Items.Count - 1, itemToAdd);
                } else {

                    int idxSectionA;
                    int idxSectionB = -1;
                    int firstIndexInSection = -1;
                    int insertIndex = -1;
                    int finalInsertIndex = 0;

                    // The scan stops as soon as insertIndex is set, whether by finding the item's
                    // own section or a section it must precede.
                    for(int idx = 0; idx < parentMenu.Items.Count && insertIndex == -1; idx++) {
                        IElredorMenuItem item = parentMenu.Items[idx] as IElredorMenuItem;
                        if(item != null) {
                            bool enc = false;
                            idxSectionA = idx;
                            for(int idxB = idx; idxB < parentMenu.Items.Count && !enc; idxB++) {
                                IElredorMenuItem item2 = parentMenu.Items[idxB] as IElredorMenuItem;
                                // Every item from idx onward is cast to IElredorMenuItem, so a plain
                                // ToolStripItem inside the scanned range makes this comparison
                                // throw a NullReferenceException.
                                if(item.ContextMenuSection != item2.ContextMenuSection)
                                    enc = true;
                                else
                                    idxSectionB = idxB;
                            }

                            // Desired section is inferior
                            if(menuItem.ContextMenuSection < item.ContextMenuSection) {
                                // Moving idx to the section's last index makes the loop's
                                // increment resume at the next section. finalInsertIndex places
                                // the item after this section in case no later section matches,
                                // and idxSectionB is reset for the next scan.
                                idx = idxSectionB;
                                finalInsertIndex = idxSectionB + 1;
                                idxSectionB = -1;
                            } else if(menuItem.ContextMenuSection == item.ContextMenuSection) {
                                // Desired section found
                                for(int i = idxSectionA; i <= idxSectionB && insertIndex == -1; i++) {
                                    if(menuItem.RelativeIndex == -1) {
                                        break;
                                    } else {
                                        if(menuItem.RelativeIndex < ((IElredorMenuItem)parentMenu.Items[i]).RelativeIndex) {
                                            insertIndex = i;
                                        }
                                    }
                                }
                                if(insertIndex == -1)
                                    insertIndex = idxSectionB + 1;
                                finalInsertIndex = insertIndex;
                            } else {
                                // Search superior section
                                finalInsertIndex = firstIndexInSection == 0 ? 0 : idxSectionA;
                                insertIndex = finalInsertIndex;
                            }
                        }
                    }
                    // Falls back to index 0 when the menu holds no IElredorMenuItem at all.
                    parentMenu.Items.Insert(finalInsertIndex, itemToAdd);
                }
            }
        }

        /// <summary>
        /// Merge the submenu items of one section in principal context menu
        /// </summary>
        /// <param name="menu">contextmenu with items to merge</param>
        /// <param name="contextMenuSection">context menu section to merge</param>
        private void MergeMenu(ElredorContextMenuStrip menu, ElredorContextMenuLocations contextMenuSection) {
            // Standard items are added to the source menu once, before cloning, so they are merged
            // as well.
            if(menu != null && menu.IncludeStandardContextMenu)
                if(!menu.StandardContextMenuIncluded)
                    menu.OnDoIncludeStandardContextMenu();

            ToolStripItem toolStripItem;
            // Each source item is cloned, so the source menu keeps its own items. The clones
            // belong to the control's strip and are disposed at the next MergeExternalContextMenu.
            for(int i = 0; i < menu.Items.Count; i++) {
                toolStripItem = null;
                if(menu.Items[i] is ElredorToolStripMenuItem)
                    toolStripItem = ((ElredorToolStripMenuItem)menu.Items[i]).CloneMenu();
                else if(menu.Items[i] is ElredorToolStripSeparator)
                    toolStripItem = ((ElredorToolStripSeparator)menu.Items[i]).CloneMenu();
                else
                    toolStripItem = ((ICloneable)menu.Items[i]).Clone() as ToolStripItem;
                // Only clones whose section matches are merged; the cast assumes every cloned item
                // implements IElredorMenuItem.
                if(((IElredorMenuItem)toolStripItem).ContextMenuSection == contextMenuSection)
                    this.MergeContextMenuItem(base.ContextMenuStrip, toolStripItem);
            }
        }

        /// <summary>
        /// Merge all submenu items in principal context menu
        /// </summary>
        /// <param name="menu">contextmenu with items to merge</param>
        /// <remark>Merge all the menu or nothing, you dont have the ability to define a subsection of a menu</remark>
        private void MergeMenu(ElredorContextMenuStrip menu) {
            // Unlike the section overload, every cloned item is merged, whatever its section.
            if(menu != null && menu.IncludeStandardContextMenu)
                if(!menu.StandardContextMenuIncluded)
                    menu.OnDoIncludeStandardContextMenu();

            ToolStripItem toolStripItem;
            for(int i = 0; i < menu.Items.Count; i++) {
                toolStripItem = null;
                if(menu.Items[i] is ElredorToolStripMenuItem)
                    toolStripItem = ((ElredorToolStripMenuItem)menu.Items[i]).CloneMenu();
                else if(menu.Items[i] is ElredorToolStripSeparator)
                    toolStripItem = ((ElredorToolStripSeparator)menu.Items[i]).CloneMenu();
                else
                    toolStripItem = ((ICloneable)menu.Items[i]).Clone() as ToolStripItem;
                this.MergeContextMenuItem(base.ContextMenuStrip, toolStripItem);
            }
        }

        /// <summary>
        /// Runs after a leaf item is clicked. It stops the highlight timer and, when rowOnEdit is
        /// out of range, restores it from the current row if one exists. Example: rowOnEdit -2 with
        /// CurrentRow 5 becomes 5. It then unhooks the click handlers and clears the column
        /// highlight.
        /// </summary>
        private void OnContextMenuItemAfterClick(object sender, EventArgs e) {
            if(this.timerResetHilight != null)
                this.timerResetHilight.Stop();
            if(this.rowOnEdit < 0 || this.rowOnEdit >= this.currentGrid.rows.Count) {
                if(this.currentGrid.CurrentRow > -1)
                    this.rowOnEdit = this.currentGrid.CurrentRow;
            }
            this.DetachEventClick(base.ContextMenuStrip.Items);

            this.colOnMenu = -1;
            this.Invalidate(false);
        }

        /// <summary>
        /// The order matters: stale handlers are removed, the built-in states are set by position,
        /// UI security is applied, and only then are the menus cloned into the strip, so the clones
        /// carry the final states.
        /// </summary>
        private bool OnContextMenuLoad() {
            this.colOnMenu = -1;
            for(int i = 0; i < base.ContextMenuStrip.Items.Count; i++)
                base.ContextMenuStrip.Items[i].Click -= new EventHandler(OnContextMenuItemAfterClick);

            ResetMenuItems(this.PointToClient(System.Windows.Forms.Control.MousePosition));

            this.ApplyUISecurity();
            this.MergeExternalContextMenu();

            currentGrid.TryManagerPosition();
            if(this.IsContextMenuVisible()) {
                // colOnMenu takes colOnEdit only when rowOnEdit is -2 and a column is set. An item
                // click or the highlight timer clears it again.
                if(this.rowOnEdit == -2 && this.colOnEdit > -1)
                    this.colOnMenu = this.colOnEdit;

                this.Invalidate(false);

                this.AttachEventClick(base.ContextMenuStrip.Items);

                return true;
            }
            return false;
        }

        /// <summary>
        /// Only leaf items get the handler, and items with submenus are recursed into. Removing
        /// before adding keeps at most one handler per item even if this runs twice.
        /// </summary>
        private void AttachEventClick(ToolStripItemCollection items) {
            for(int i = 0; i < items.Count; i++) {
                ToolStripMenuItem item = items[i] as ToolStripMenuItem;
                if(item != null) {
                    if(item.DropDownItems == null || item.DropDownItems.Count == 0) {
                        item.Click -= new EventHandler(OnContextMenuItemAfterClick);
                        item.Click += new EventHandler(OnContextMenuItemAfterClick);
                    } else {
                        this.AttachEventClick(item.DropDownItems);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors AttachEventClick over the same leaf items, so every handler it added is removed.
        /// </summary>
        private void DetachEventClick(ToolStripItemCollection items) {
            for(int i = 0; i < items.Count; i++) {
                ToolStripMenuItem item = items[i] as ToolStripMenuItem;
                if(item != null) {
                    if(item.DropDownItems == null || item.DropDownItems.Count == 0) {
                        item.Click -= new EventHandler(OnContextMenuItemAfterClick);
                    } else {
                        this.DetachEventClick(item.DropDownItems);
                    }
                }
            }
        }

        /// <summary>
        /// The highlight is cleared only when the form owns no other forms, so it stays while, for
        /// example, a dialog opened from a menu command is showing. The timer is disabled after its
        /// first tick either way, and an item click clears the highlight itself.
        /// </summary>
        private void timerResetHilight_Tick(object sender, EventArgs e) {
            Form frm = this.FindForm();
            if(frm != null && frm.OwnedForms.Length == 0)
                if(this.colOnMenu > -1) {
                    this.colOnMenu = -1;
                    this.Invalidate(false);
                }
            this.timerResetHilight.Enabled = false;
        }

        private void OnContextMenuUnload() {
            // The timer starts only when a column is highlighted.
            if(this.colOnMenu > -1)
                this.timerResetHilight.Start();
            // Both mouse-move positions are reset to int.MinValue, a value no row or column index
            // takes.
            this.rowMouseMove = int.MinValue;
            this.colMouseMove = int.MinValue;
        }
    }
}
