/*
 * Supplies design-time reset and serialize checks for the list's appearance and view properties,
 * the command handlers behind its context menu, theme loading and filtering of selection-change
 * events. Each menu command has an Inquire handler, which sets Enabled and Checked from the
 * current view, and an Execute handler, which changes that view. Most Execute handlers write the
 * shared view fields (isGrouped, groupByColumn, groupingDirection, sortByColumn, sortingDirection,
 * customSorting, doSortGroupsByItemCount) and then either call BuildItems or assign a public
 * property. When the menu pops up, a hit test picks one of four Prepare methods. Each one clears
 * the menu, may add the standard entries built by PrepareStandardContextMenu, and may then merge
 * an external menu.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Weltador.Elredor.Explorer.Interfaces;

using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Windows.Forms.Interfaces;

namespace Weltador.Elredor.Windows.Forms
{
    /// <summary>
    /// Displays a list of items ("IndexListItems") in a folder style in similar to Outlook bar in Word 97.
    /// It's a list without columns but it has clickable header.
    /// </summary>
    public partial class ElredorIndexList : ElredorListControlBase, IElredorThemeable, ISupportInitialize, IElredorDataSourceAccessor,
                                                    IElredorWhatsThisContainerControl
    {
        #region Protected member functions
        /// <summary>
        /// Resets the HeaderForeColor property to its default value.
        /// </summary> 
        protected void ResetHeaderForeColor()
        {
            // The reset assigns the property only when the serialize check reports a difference,
            // so the setter does not run when the color already equals the default brush's color.
            // The other Reset methods below follow the same pattern.
            if (ShouldSerializeHeaderForeColor())
                HeaderForeColor = DefaultHeaderForeBrush.Color;
        }

        /// <summary>
        /// Resets the HeaderSortDirectionMarkerColor property to its default value.
        /// </summary> 
        protected void ResetHeaderSortDirectionMarkerColor()
        {
            if (ShouldSerializeHeaderSortDirectionMarkerColor())
                HeaderSortDirectionMarkerColor = DefaultHeaderSortDirectionMarkerColor;
        }

        /// <summary>
        /// Resets the LineColor property to its default value.
        /// </summary> 
        protected void ResetLineColor()
        {
            if (ShouldSerializeLineColor())
                LineColor = DefaultLineBrush.Color;
        }

        /// <summary>
        /// Resets the LinkColor property to its default value.
        /// </summary> 
        protected void ResetLinkColor()
        {
            if (ShouldSerializeLinkColor())
                LinkColor = DefaultLinkBrush.Color;
        }

        /// <summary>
        /// Resets the LinkSelectionColor property to its default value.
        /// </summary> 
        protected void ResetLinkSelectionColor()
        {
            if (ShouldSerializeLinkSelectionColor())
                LinkSelectionColor = DefaultLinkSelectionBrush.Color;
        }

        /// <summary>
        /// Resets the SelectionBackColor property to its default value.
        /// </summary> 
        protected void ResetSelectionBackColor()
        {
            if (ShouldSerializeSelectionBackColor())
                SelectionBackColor = DefaultSelectionBackBrush.Color;
        }

        /// <summary>
        /// Resets the SelectionForeColor property to its default value.
        /// </summary> 
        protected void ResetSelectionForeColor()
        {
            if (ShouldSerializeSelectionForeColor())
                SelectionForeColor = DefaultSelectionForeBrush.Color;
        }

        /// <summary>
        /// Resets the GroupBy property to its default value.
        /// </summary> 
        protected void ResetGroupBy()
        {
            // Reset writes an empty string through the GroupBy property. It does so only when
            // ShouldSerializeGroupBy reports that ElredorString.HasValue accepts the current
            // groupByColumn.
            if (ShouldSerializeGroupBy())
                GroupBy = "";
        }

        /// <summary>
        /// Resets the SortBy property to its default value.
        /// </summary> 
        protected void ResetSortBy()
        {
            // Same pattern as GroupBy: SortBy is cleared to an empty string only when sortByColumn
            // currently counts as having a value.
            if (ShouldSerializeSortBy())
                SortBy = "";
        }

        /// <summary>
        /// Determines whether the AlternatingBackColor property should be persisted.
        /// </summary> 
        protected bool ShouldSerializeAlternatingBackColor()
        {
            // Compares the stored brush's color with the default brush's color, so only a color
            // that differs from the default is written out.
            return (!alternatingBackBrush.Color.Equals(DefaultAlternatingBackBrush.Color));
        }

        /// <summary>
        /// Determines whether the BackColor property should be persisted.
        /// </summary> 
        protected bool ShouldSerializeBackColor()
        {
            // This check reads the BackColor property rather than a brush field, and compares it
            // with the default back brush's color.
            return (!DefaultBackBrush.Color.Equals(BackColor));
        }

        /// <summary>
        /// Determines whether the CellCaptionForeColor property should be persisted.
        /// </summary> 
        protected bool ShouldSerializeCellCaptionForeColor()
        {
            return (!cellCaptionForeColor.Equals(DefaultCellCaptionForeColor));
        }

        /// <summary>
        /// Determines whether the CellCaptionSelectionForeColor property should be persisted.
        /// </summary> 
        protected bool ShouldSerializeCellCaptionSelectionForeColor()
        {
            return (!cellCaptionSelectionForeColor.Equals(DefaultCellCaptionSelectionForeColor));
        }

        /// <summary>
        /// Determines whether the GroupHeaderBackColor property should be persisted.
        /// </summary> 
        protected bool ShouldSerializeGroupHeaderBackColor()
        {
            // Unlike the color checks around it, this calls Equals on the two brush objects
            // themselves, not on their Color values.
            return (!groupHeaderBackBrush.Equals(DefaultGroupHeaderBackBrush));
        }

        /// <summary>
        /// Determines whether the GroupHeaderFont property should be persisted.
        /// </summary> 
        protected bool ShouldSerializeGroupHeaderFont()
        {
            // A group header font is persisted whenever the field holds one; a null field means
            // nothing is written.
            return (groupHeaderFont != null);
        }

        /// <summary>
        /// Determines whether the GroupHeaderForeColor property should be persisted.
        /// </summary> 
        protected bool ShouldSerializeGroupHeaderForeColor()
        {
            return (!groupHeaderForePen.Color.Equals(DefaultGroupHeaderForePen.Color));
        }

        /// <summary>
        /// Determines whether the GroupHeaderLineColor property should be persisted.
        /// </summary> 
        protected bool ShouldSerializeGroupHeaderLineColor()
        {
            return (!groupHeaderLineBrush.Color.Equals(DefaultGroupHeaderLineBrush.Color));
        }

        /// <summary>
        /// Determines whether the GroupHeaderSelectionForeColor property should be persisted.
        /// </summary> 
        protected bool ShouldSerializeGroupHeaderSelectionForeColor()
        {
            return (!groupHeaderSelectionForeBrush.Color.Equals(DefaultGroupHeaderSelectionForeBrush.Color));
        }

        /// <summary>
        /// Determines whether the HeaderBackColor property should be persisted.
        /// </summary> 
        protected bool ShouldSerializeHeaderBackColor()
        {
            return (!headerBackColor.Equals(DefaultHeaderBackColor));
        }

        /// <summary>
        /// Determines whether the HeaderBackColorLight property should be persisted.
        /// </summary> 
        protected bool ShouldSerializeHeaderBackColorLight()
        {
            return (!headerBackColorLight.Equals(DefaultHeaderBackColorLight));
        }

        /// <summary>
        /// Determines whether the HeaderFont property should be persisted.
        /// </summary> 
        protected bool ShouldSerializeHeaderFont()
        {
            // Same rule as the group header font: a non-null headerFont field is persisted and a
            // null field is not.
            return (headerFont != null);
        }

        /// <summary>
        /// Determines whether the HeaderForeColor property should be persisted.
        /// </summary> 
        protected bool ShouldSerializeHeaderForeColor()
        {
            return (!headerForeBrush.Color.Equals(DefaultHeaderForeBrush.Color));
        }

        /// <summary>
        /// Determines whether the HeaderSortDirectionMarkerColor property should be persisted.
        /// </summary> 
        protected bool ShouldSerializeHeaderSortDirectionMarkerColor()
        {
            return (!headerSortDirectionMarkerColor.Equals(DefaultHeaderSortDirectionMarkerColor));
        }

        /// <summary>
        /// Determines whether the LineColor property should be persisted.
        /// </summary> 
        protected bool ShouldSerializeLineColor()
        {
            return (!lineBrush.Color.Equals(DefaultLineBrush.Color));
        }

        /// <summary>
        /// Determines whether the LinkColor property should be persisted.
        /// </summary> 
        protected bool ShouldSerializeLinkColor()
        {
            return (!linkBrush.Color.Equals(DefaultLinkBrush.Color));
        }

        /// <summary>
        /// Determines whether the LinkSelectionColor property should be persisted.
        /// </summary> 
        protected bool ShouldSerializeLinkSelectionColor()
        {
            return (!linkSelectionBrush.Color.Equals(DefaultLinkSelectionBrush.Color));
        }

        /// <summary>
        /// Determines whether the SelectionBackColor property should be persisted.
        /// </summary> 
        protected bool ShouldSerializeSelectionBackColor()
        {
            return (!DefaultSelectionBackBrush.Color.Equals(selectionBackBrush.Color));
        }

        /// <summary>
        /// Determines whether the SelectionForeColor property should be persisted.
        /// </summary> 
        protected bool ShouldSerializeSelectionForeColor()
        {
            return (!selectionForeBrush.Color.Equals(DefaultSelectionForeBrush.Color));
        }

        /// <summary>
        /// Determines whether the GroupBy property should be persisted.
        /// </summary> 
        protected bool ShouldSerializeGroupBy()
        {
            // Persisted only when ElredorString.HasValue accepts the grouping column name;
            // ResetGroupBy relies on this same test.
            return ElredorString.HasValue(groupByColumn);
        }

        /// <summary>
        /// Determines whether the SortBy property should be persisted.
        /// </summary> 
        protected bool ShouldSerializeSortBy()
        {
            return ElredorString.HasValue(sortByColumn);
        }

        #endregion
        #region Reset to Default View Command Event Handlers

        /// <summary>
        /// Restores the stored default grouping and sorting. It rebuilds only when at least one of
        /// the five view values differs from defaultViewData.
        /// </summary>
        private void commandResetToDefaultView_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            // Reset only rebuilds when the current view differs from the stored default. The group
            // and sort orders are compared against the current directions, so a list that matches
            // the defaults in every other respect but has a different order still triggers a
            // rebuild.
            if(!(defaultViewData.Group.Equals(isGrouped) &&
                defaultViewData.GroupBy.Equals(groupByColumn) &&
                defaultViewData.GroupOrder.Equals(groupingDirection)  &&
                defaultViewData.SortBy.Equals(sortByColumn) &&
                defaultViewData.SortOrder.Equals(sortingDirection)))
            {
                // The wait cursor is shown only on the rebuild path; the finally block resets it
                // to Cursors.Default even if BuildItems throws.
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    // All five fields are written directly and a single BuildItems call follows,
                    // so the list is rebuilt once, with every default already in place.
                    isGrouped = defaultViewData.Group;
                    groupByColumn = defaultViewData.GroupBy;
                    groupingDirection = defaultViewData.GroupOrder;
                    sortByColumn = defaultViewData.SortBy;
                    sortingDirection = defaultViewData.SortOrder;
                    BuildItems();
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Reset is offered only when the list holds at least one item.
        /// </summary>
        private void commandResetToDefaultView_Inquire(object sender, ElredorCommandInquireEventArgs e)
        {
            commandResetToDefaultView.Enabled = (InternalItems.Count > 0);
            e.Handled = true;
        }

        #endregion

        #region Sort Ascending Command Event Handlers

        /// <summary>
        /// The wait cursor covers the SortOrder assignment, whatever work its setter does. The
        /// finally block sets Cursors.Default rather than the cursor that was showing before.
        /// </summary>
        private void commandSortAscending_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                SortOrder = ElredorIndexListSortOrder.Ascending;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void commandSortAscending_Inquire(object sender, ElredorCommandInquireEventArgs e)
        {
            // Checked mirrors the SortOrder property, so exactly one of the ascending and
            // descending entries is checked when SortOrder is one of them.
            commandSortAscending.Checked = (SortOrder.Equals(ElredorIndexListSortOrder.Ascending)) ? true : false;
            // While customSorting is on, the simple direction entries are disabled; the custom
            // sort items decide the order instead.
            commandSortAscending.Enabled = (customSorting ? false : true);
            e.Handled = true;
        }
        #endregion

        #region Sort Descending Command Event Handlers

        private void commandSortDescending_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                SortOrder = ElredorIndexListSortOrder.Descending;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void commandSortDescending_Inquire(object sender, ElredorCommandInquireEventArgs e)
        {
            commandSortDescending.Checked = (SortOrder.Equals(ElredorIndexListSortOrder.Descending)) ? true : false;
            commandSortDescending.Enabled = (customSorting ? false : true);
            e.Handled = true;
        }

        #endregion

        #region Sort By Item Count Command Event Handlers

        /// <summary>
        /// Ordering groups by item count only makes sense when grouping is switched on and a
        /// GroupBy column is set, so the parent entry is disabled otherwise.
        /// </summary>
        private void commandSortByItemCount_Inquire(object sender, ElredorCommandInquireEventArgs e)
        {
            commandSortByItemCount.Enabled = (Group && !ElredorString.IsEmpty(GroupBy));
            e.Handled = true;
        }

        #endregion

        #region Sort By Item Count Ascending Command Event Handlers

        private void commandSortByItemCountAscending_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            // Turns on item-count ordering for groups. Setting groupingDirection to None drops the
            // name-based group order, so the Group Ascending and Descending entries lose their
            // check marks.
            doSortGroupsByItemCount = true;
            groupingDirection = ElredorIndexListSortOrder.None;
            sortByItemCountDirection = ElredorIndexListSortOrder.Ascending;
            // Fields are written directly, so an explicit BuildItems is needed to apply the new
            // group order.
            BuildItems();
        }

        private void commandSortByItemCountAscending_Inquire(object sender, ElredorCommandInquireEventArgs e)
        {
            // Checked needs both the direction and the flag. Group Ascending and Descending clear
            // doSortGroupsByItemCount but keep sortByItemCountDirection, so without the flag this
            // entry would stay checked after switching back to name order.
            commandSortByItemCountAscending.Checked = (sortByItemCountDirection.Equals(ElredorIndexListSortOrder.Ascending)) &&
                doSortGroupsByItemCount ;
            commandSortByItemCountAscending.Enabled = (Group && !ElredorString.IsEmpty(GroupBy));
            e.Handled = true;
        }

        #endregion 

        #region Sort By Item Count Descending Command Event Handlers

        private void commandSortByItemCountDescending_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            // Mirror of the ascending handler: flag on, name-based group order set to None,
            // item-count direction Descending, then a rebuild.
            doSortGroupsByItemCount = true;
            groupingDirection = ElredorIndexListSortOrder.None;
            sortByItemCountDirection = ElredorIndexListSortOrder.Descending;
            BuildItems();
        }

        private void commandSortByItemCountDescending_Inquire(object sender, ElredorCommandInquireEventArgs e)
        {
            // As with the ascending entry, the check mark also requires doSortGroupsByItemCount,
            // so a stale Descending direction does not keep it checked.
            commandSortByItemCountDescending.Checked = (sortByItemCountDirection.Equals(ElredorIndexListSortOrder.Descending)) &&
                doSortGroupsByItemCount;
            commandSortByItemCountDescending.Enabled = (Group && !ElredorString.IsEmpty(GroupBy));
            e.Handled = true;
        }

        #endregion

        #region Sort By Menu Item Command Event Handlers

        /// <summary>
        /// Handles the per-column entries that PrepareStandardContextMenu adds to the Sort By
        /// submenu. Each of those entries carries the column's DisplayMember string in its Tag.
        /// </summary>
        private void commandSortByMenuItem_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            ElredorToolStripMenuItem indexListMenuItem = sender as ElredorToolStripMenuItem;

            // A sender that is not an ElredorToolStripMenuItem, or one with no Tag, is ignored.
            if((indexListMenuItem == null) || (indexListMenuItem.Tag == null))
                return;
  
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The cast expects Tag to be a string, as PrepareStandardContextMenu sets it.
                string columnName = (string) indexListMenuItem.Tag;
                // Custom sorting is switched off before SortBy is assigned, so picking a column
                // always returns the list to single-column sorting.
                CustomSorting = false;
                SortBy = columnName;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region Custom Sorting Command Event Handler

        private void commandCustomSort_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            // The explorer is found through the top-level control. If that control does not
            // implement IElredorExplorerForm, the dialog receives null.
            IElredorExplorerForm explorer = TopLevelControl as IElredorExplorerForm;

            IElredorExplorer elredorExplorer = ((explorer != null)? explorer.Explorer : null);
            CustomSortDialog customSortDlg = new CustomSortDialog(this, elredorExplorer);

            // Only an OK result is processed; any other result leaves the custom sort state
            // unchanged.
            if(customSortDlg.ShowDialog(this) == ElredorDialogResult.OK)
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    // Process the results of new Custom Sorting dialog.
                    bool buildItems = false;
                    
                    ElredorIndexListSortItem[] elredorIndexListSorts = customSortDlg.CustomSortItems;
                    // A different number of sort items is enough to require a rebuild, without
                    // comparing the entries themselves.
                    if(customSortItems.Length != elredorIndexListSorts.Length)
                    {
                        buildItems = true;
                    }
                    else
                    {
                        ElredorIndexListSortItem newSortItem = ElredorIndexListSortItem.Empty;
                        ElredorIndexListSortItem oldSortItem = ElredorIndexListSortItem.Empty;
                        
                        // With equal lengths, entries are compared position by position, and the
                        // first mismatch forces a rebuild. For example, old [A, B] and new [A, C]
                        // rebuild at index 1, while old [A, B] and new [A, B] do nothing.
                        for(int i = 0; i < customSortItems.Length; i++)
                        {
                            oldSortItem = customSortItems[i];
                            newSortItem = elredorIndexListSorts[i];

                            if(!oldSortItem.Equals(newSortItem))
                            {
                                buildItems = true;
                                break;
                            }
                        }
                    }

                    if(buildItems)
                    {
                        // An empty result from the dialog turns custom sorting off. For example,
                        // new items of length 0 give customSorting false, and the simple sort
                        // entries are enabled again.
                        customSorting = ((elredorIndexListSorts.Length > 0) ? true : false);
                        customSortItems = elredorIndexListSorts;
                        // The single sort column is cleared so no column entry in the Sort By
                        // submenu is checked while the custom order applies.
                        this.sortByColumn = "";
                        BuildItems();
                    }
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }

        #endregion

        #region Group Ascending Command Event Handlers

        /// <summary>
        /// Switching back to name-based group order: item-count ordering is turned off before
        /// GroupOrder is assigned.
        /// </summary>
        private void commandGroupAscending_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                doSortGroupsByItemCount = false;
                GroupOrder = ElredorIndexListSortOrder.Ascending;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void commandGroupAscending_Inquire(object sender, ElredorCommandInquireEventArgs e)
        {
            // Only Checked is set here; the entry's Enabled state is left unchanged.
            commandGroupAscending.Checked = (GroupOrder.Equals(ElredorIndexListSortOrder.Ascending)) ? true : false; ;
            e.Handled = true;
        }
        #endregion

        #region Group Descending Command Event Handlers

        /// <summary>
        /// Mirror of Group Ascending with the Descending direction.
        /// </summary>
        private void commandGroupDescending_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                doSortGroupsByItemCount = false;
                GroupOrder = ElredorIndexListSortOrder.Descending;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void commandGroupDescending_Inquire(object sender, ElredorCommandInquireEventArgs e)
        {
            commandGroupDescending.Checked = (GroupOrder.Equals(ElredorIndexListSortOrder.Descending)) ? true : false; ;
            e.Handled = true;
        }

        #endregion

        #region Group By Menu Item Command Event Handlers

        /// <summary>
        /// Handles the per-column entries of the Group By submenu; as with sorting, the Tag holds
        /// the column's DisplayMember string.
        /// </summary>
        private void commandGroupByMenuItem_Execute(object sender, ElredorCommandExecuteEventArgs args)
        {
            ElredorToolStripMenuItem indexListMenuItem = sender as ElredorToolStripMenuItem;

            if((indexListMenuItem == null) || (indexListMenuItem.Tag == null))
                return;

            // Unlike most handlers in this class, this one saves the current cursor and restores
            // it, rather than forcing Cursors.Default.
            Cursor currentCursor = this.Cursor;

            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Choosing a grouping column always resets to name-based ascending group order,
                // and turns item-count ordering off.
                doSortGroupsByItemCount = false;
                
                groupingDirection = ElredorIndexListSortOrder.Ascending;

                string columnName = (string) indexListMenuItem.Tag;

                // If the chosen column is already the GroupBy column but grouping is hidden, only
                // Group is switched on and GroupBy is not assigned again.
                if((GroupBy == columnName) && (isGrouped == false))
                {
                    // if the only difference from current state and new state is that we should turn the grouping 
                    // visibility on for grouping column, just do that
                    Group = true;
                    this.Cursor = currentCursor;
                    return;
                }
                
                // For any other column, or when grouping is already on, the new column goes
                // through the GroupBy property.
                GroupBy = columnName;
            }
            finally
            {
                this.Cursor = currentCursor;
            }
        }

        #endregion

        #region Expand/Collapse Groups Command Event Handlers

        /// <summary>
        /// Group collapse and expand act on group rows through CollapseAllGroups and
        /// ExpandAllGroups.
        /// </summary>
        private void commandCollapseAllGroups_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            CollapseAllGroups();
        }

        private void commandCollapseAllGroups_Inquire(object sender, ElredorCommandInquireEventArgs e)
        {
            // Collapse All Groups is enabled only while isGrouped is true.
            commandCollapseAllGroups.Enabled = isGrouped;
            e.Handled = true;
        }

        private void commandExpandAllGroups_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            ExpandAllGroups();
        }

        private void commandExpandAllGroups_Inquire(object sender, ElredorCommandInquireEventArgs e)
        {
            // Same rule as collapse: enabled only while the list is grouped.
            commandExpandAllGroups.Enabled = isGrouped;
            e.Handled = true;
        }

        #endregion

        #region Expand/Collapse Items Command Event Handlers

        /// <summary>
        /// Item-level collapse and expand have no Inquire handlers in this class, so their Enabled
        /// state is not updated here.
        /// </summary>
        private void commandCollapseAllItems_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            CollapseAll();
        }

        private void commandExpandAllItems_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            ExpandAll();
        }

        #endregion
        #region UnGroup Command Event Handlers

        /// <summary>
        /// Removes grouping: the direction and isGrouped fields are cleared first, then an empty
        /// GroupBy is assigned, which is the only step that goes through a property.
        /// </summary>
        private void commandUnGroup_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                groupingDirection = ElredorIndexListSortOrder.None;
                isGrouped = false;
                GroupBy = String.Empty;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        
        private void commandUnGroup_Inquire(object sender, ElredorCommandInquireEventArgs e)
        {
            // Enabled follows isGrouped. This handler does not set e.Handled, unlike the other
            // Inquire handlers.
            commandUnGroup.Enabled = (isGrouped) ? true : false;
        }

        #endregion

        #region SelectAll Command Event Handlers

        private void commandSelectAll_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            // An empty list returns early; otherwise the range below would be 0 to -1.
            if(InternalItems.Count == 0)
                return;
            this.Cursor = Cursors.WaitCursor;
            // Selects from the first to the last item. For example, 5 items give the range 0 to 4,
            // after which every row is invalidated for repainting.
            ChangeStateInItemRange(0, InternalItems.Count - 1, true);
            InvalidateEntireRowRange();
            this.Cursor = Cursors.Default;
        }

        private void commandSelectAll_Inquire(object sender, ElredorCommandInquireEventArgs e)
        {
            // Select All needs both MultiSelect and at least one item.
            commandSelectAll.Enabled = MultiSelect && (InternalItems.Count > 0);
            e.Handled = true;
        }

        #endregion

        #region Find Command Event Handlers

        private void commandFindText_Inquire(object sender, ElredorCommandInquireEventArgs e)
        {
            // Find is offered only when the list has items.
            commandFindText.Enabled = (InternalItems.Count > 0);
            e.Handled = true;
        }

        private void commandFindText_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            FindText();
        }

        /// <summary>
        /// Runs when the find dialog reports a hit, and makes the found item visible.
        /// </summary>
        private void FindDialog_SearchSuccess(object sender, System.EventArgs e)
        {
            FindDialog findDialog = sender as FindDialog;
            if(findDialog != null)
            {
                // When every occurrence is highlighted, the ranges are recalculated without
                // expanding anything. Otherwise a collapsed found item is expanded through
                // InternalExpanded before the ranges are recalculated.
                if(findDialog.HighlightAllOccurrences)
                    RecalculateRanges();
                else if(!findDialog.FoundItem.Expanded)
                {
                    findDialog.FoundItem.InternalExpanded = true;
                    RecalculateRanges();
                }
                // The found row is invalidated only when EnsureVisible returns true. Update then
                // forces any pending paint to run at once.
                if(EnsureVisible(findDialog.FoundIndex, true))
                    Invalidate(GetItemRect(findDialog.FoundIndex));

                Update();
                // Marks the list as showing found text; the flag is only ever set here, never
                // cleared.
                if(!isTextMarked)
                    isTextMarked = true;
            }

        }
        #endregion
        #region Context Menu Event Handlers
        private void contextMenu_Popup(object sender, CancelEventArgs e)
        {
            // Control.MousePosition is in screen coordinates, so it is converted to client
            // coordinates before the hit test.
            Point pt = PointToClient(Control.MousePosition);
            int itemIndex = HitTest(pt.X, pt.Y);
            // HitTest returns -1 when no row is under the point. Rows are checked before the
            // header, so a row takes priority wherever both would match.
            if(itemIndex != -1)
            {
                ElredorIndexListItem elredorIndexListItem = InternalItems[itemIndex];
                if(elredorIndexListItem.IsGroup)
                    PrepareContextGroupHeader();
                else
                    PrepareContextMenuItem();
            }
            else
            {
                // The header area is the strip from the top-left corner, ActualWidth wide and
                // PreferredHeaderHeight high. For example, with a header 20 pixels high, a point
                // at (10, 5) opens the header menu and (10, 30) opens the background menu.
                Rectangle headerRect = new Rectangle(0,0, ActualWidth, PreferredHeaderHeight);
                
                if(headerRect.Contains(pt))
                    PrepareContextMenuHeader();
                else
                    PrepareContextMenuBackground();
            }
        }
        #endregion

        #region Column Collection Event Handlers
        /// <summary>
        /// Whenever the column collection changes its group-by or sort-by list, the matching list
        /// is refreshed.
        /// </summary>
        private void columnCollection_GroupByListChanged(object sender, EventArgs e)
        {
            RefreshGroupByList();
        }

        private void columnCollection_SortByListChanged(object sender, EventArgs e)
        {
            RefreshSortByList();
        }
        #endregion

        #region Private Helpers

        /// <summary>
        /// Fills the menu shown over a group header, using contextMenuGroupHeaderDisplayMode. The
        /// menu is always cleared first, so None leaves it empty.
        /// </summary>
        private void PrepareContextGroupHeader()
        {
            contextMenu.Items.Clear();
        
            if(contextMenuGroupHeaderDisplayMode.Equals(ElredorIndexListContextMenuDisplayMode.None))
                return;

            // Standard entries are added in every mode except ExternalOnly.
            if(!contextMenuGroupHeaderDisplayMode.Equals(ElredorIndexListContextMenuDisplayMode.ExternalOnly))
                PrepareStandardContextMenu();
            
            // The external menu is merged in every mode except StandardOnly, and only if it exists
            // and has items. For example, MergeWithStandard with an empty external menu shows the
            // standard entries only, with no separator.
            if((!contextMenuGroupHeaderDisplayMode.Equals(ElredorIndexListContextMenuDisplayMode.StandardOnly)) && 
                (contextMenuGroupHeader != null) 
                && contextMenuGroupHeader.Items.Count > 0)
            {
                // A separator is added only when both parts are present, that is in
                // MergeWithStandard mode; in ExternalOnly mode the external items stand alone.
                if(contextMenuGroupHeaderDisplayMode.Equals(ElredorIndexListContextMenuDisplayMode.MergeWithStandard))
                    contextMenu.Items.Add(menuItemSeparator.CloneMenu());
            
                contextMenu.MergeMenu(contextMenuGroupHeader);
            }
        }

        /// <summary>
        /// Same mode rules as the group header menu, driven by contextMenuHeaderDisplayMode and
        /// merging contextMenuHeader.
        /// </summary>
        private void PrepareContextMenuHeader()
        {
            contextMenu.Items.Clear();
        
            if(contextMenuHeaderDisplayMode.Equals(ElredorIndexListContextMenuDisplayMode.None))
                return;

            if(!contextMenuHeaderDisplayMode.Equals(ElredorIndexListContextMenuDisplayMode.ExternalOnly))
                PrepareStandardContextMenu();
            
            if((!contextMenuHeaderDisplayMode.Equals(ElredorIndexListContextMenuDisplayMode.StandardOnly)) &&
                (contextMenuHeader != null) 
                && contextMenuHeader.Items.Count > 0)
            {
                if(contextMenuHeaderDisplayMode.Equals(ElredorIndexListContextMenuDisplayMode.MergeWithStandard))
                    contextMenu.Items.Add(menuItemSeparator.CloneMenu());
            
                contextMenu.MergeMenu(contextMenuHeader);
            }
        }

        /// <summary>
        /// Same mode rules for ordinary item rows, driven by contextMenuItemDisplayMode and merging
        /// contextMenuItem.
        /// </summary>
        private void PrepareContextMenuItem()
        {
            contextMenu.Items.Clear();
        
            if(contextMenuItemDisplayMode.Equals(ElredorIndexListContextMenuDisplayMode.None))
                return;

            if(!contextMenuItemDisplayMode.Equals(ElredorIndexListContextMenuDisplayMode.ExternalOnly))
                PrepareStandardContextMenu();
            
            if((!contextMenuItemDisplayMode.Equals(ElredorIndexListContextMenuDisplayMode.StandardOnly)) && 
                (contextMenuItem != null) 
                && contextMenuItem.Items.Count > 0)
            {
                if(contextMenuItemDisplayMode.Equals(ElredorIndexListContextMenuDisplayMode.MergeWithStandard))
                    contextMenu.Items.Add(menuItemSeparator.CloneMenu());
                
                contextMenu.MergeMenu(contextMenuItem);
            }
        }

        /// <summary>
        /// Same mode rules for empty space below the rows, driven by
        /// contextMenuBackgroundDisplayMode and merging contextMenuBackground.
        /// </summary>
        private void PrepareContextMenuBackground()
        {
            contextMenu.Items.Clear();
            
            if(contextMenuBackgroundDisplayMode.Equals(ElredorIndexListContextMenuDisplayMode.None))
                return;
            
            if(!contextMenuBackgroundDisplayMode.Equals(ElredorIndexListContextMenuDisplayMode.ExternalOnly))
                PrepareStandardContextMenu();
            
            if((!contextMenuBackgroundDisplayMode.Equals(ElredorIndexListContextMenuDisplayMode.StandardOnly)) &&
                (contextMenuBackground != null) 
                && contextMenuBackground.Items.Count > 0)
            {
                if(contextMenuBackgroundDisplayMode.Equals(ElredorIndexListContextMenuDisplayMode.MergeWithStandard))
                    contextMenu.Items.Add(menuItemSeparator.CloneMenu());
                
                contextMenu.MergeMenu(contextMenuBackground);
            }
        }

        /// <summary>
        /// Builds the standard entries. It adds nine top-level entries, three of them cloned
        /// separators, and then rebuilds the Sort By and Group By submenus from the column lists on
        /// every call.
        /// </summary>
        private void PrepareStandardContextMenu()
        {
            contextMenu.Items.AddRange(new ToolStripItem[] {menuItemResetToDefaultView,
                                                            menuItemSeparator.CloneMenu(), 
                                                            menuItemSortBy, 
                                                            menuItemGroupBy, 
                                                            menuItemSeparator.CloneMenu(),
                                                            menuItemExpandCollapse,
                                                            menuItemSeparator.CloneMenu(),
                                                            menuItemFind, 
                                                            menuItemSelectAll});
          
            ElredorIndexListCell cell = null;
            ElredorCommand cmd = null;
            ElredorToolStripMenuItem newMenuItem = null;
            ElredorToolStripMenuItem newGroupMenuItem = null;

            // Both column submenus are cleared first so entries from the previous popup do not
            // pile up.
            menuItemSortBy.DropDownItems.Clear();
            menuItemGroupBy.DropDownItems.Clear();

            // Every top-level menu entry of the Elredor type, including any already in the menu,
            // is tagged as belonging to the control section.
            for(int i = 0; i < contextMenu.Items.Count; i++)
            {
                if((contextMenu.Items[i] != null) && (contextMenu.Items[i] is ElredorToolStripMenuItem))
                    ((ElredorToolStripMenuItem) contextMenu.Items[i]).ContextMenuSection = CommandUIProvider.ElredorContextMenuLocations.ControlSection;
            }

            int rowCount = InternalItems.Count;
            // Column entries are created only when the list has rows; with no rows both submenus
            // stay empty and the Sort By and Group By commands are disabled below.
            if(rowCount > 0)
            {
                for(int i = 0; i < SortByCellList.Count; i++)
                {
                    cell = (ElredorIndexListCell) SortByCellList.GetByIndex(i);
                    // Each column entry gets a new ElredorCommand, registered with the command
                    // manager, whose Execute event is wired to the sort-by handler.
                    cmd = new ElredorCommand();
                    elredorCommandManager.Commands.Add(cmd);
                    // A sort column is checked only when it is the current sortByColumn and no
                    // custom sort is active.
                    cmd.Checked = ((cell.DisplayMember.Equals(sortByColumn)) && !customSorting) ? true : false;
                    // The column currently used for grouping is disabled in Sort By while grouping
                    // is on.
                    cmd.Enabled = (cell.DisplayMember.Equals(groupByColumn) && isGrouped) ? false : true;
                    newMenuItem = new ElredorToolStripMenuItem();
                    newMenuItem.Command = cmd;
                    newMenuItem.Command.Caption = cell.Caption;
                    newMenuItem.Tag = cell.DisplayMember;
                    newMenuItem.Command.Execute += new ElredorCommandExecuteHandler(commandSortByMenuItem_Execute);
                    menuItemSortBy.DropDownItems.Add(newMenuItem);
                }

                for(int i = 0; i < GroupByCellList.Count; i++)
                {
                    cell = (ElredorIndexListCell) GroupByCellList.GetByIndex(i);
                    cmd = new ElredorCommand();
                    elredorCommandManager.Commands.Add(cmd);
                    // A group column is checked only when it is the current groupByColumn and
                    // grouping is on.
                    cmd.Checked = ((!cell.DisplayMember.Equals(groupByColumn))|| (isGrouped == false)) ? false : true;
                    newGroupMenuItem = new ElredorToolStripMenuItem();
                    newGroupMenuItem.Command = cmd;
                    newGroupMenuItem.Command.Caption = cell.Caption;
                    newGroupMenuItem.Tag = cell.DisplayMember;
                    newGroupMenuItem.Command.Execute += new ElredorCommandExecuteHandler(commandGroupByMenuItem_Execute);
                    menuItemGroupBy.DropDownItems.Add(newGroupMenuItem); 
                }
            }
            
            // The Sort By and Group By commands are enabled only if at least one column entry was
            // added.
            commandSortBy.Enabled = (menuItemSortBy.DropDownItems.Count > 0) ? true : false;
            commandGroupBy.Enabled = (menuItemGroupBy.DropDownItems.Count > 0) ?  true : false;
            // Fixed entries are wrapped around the column entries. For example, three sortable
            // columns give: Ascending, Descending, separator, item-count submenu, separator, the
            // three columns, separator, Custom Sort, which is 11 entries.
            if(commandSortBy.Enabled)
            {
                menuItemSortBy.DropDownItems.Insert(0, menuItemSortAscending);
                menuItemSortBy.DropDownItems.Insert(1, menuItemSortDescending);
                menuItemSortBy.DropDownItems.Insert(2, menuItemSeparator.CloneMenu());
                menuItemSortBy.DropDownItems.Insert(3, menuItemSortByGroupItemCount);
                menuItemSortBy.DropDownItems.Insert(4, menuItemSeparator.CloneMenu());
                menuItemSortByGroupItemCount.DropDownItems.Insert(0, menuItemSortByGroupItemCountAscending);
                menuItemSortByGroupItemCount.DropDownItems.Insert(1, menuItemSortByGroupItemCountDescending);
                menuItemSortBy.DropDownItems.Add(menuItemSeparator.CloneMenu());
                // The Custom Sort entry is checked whenever customSorting is on.
                menuItemCustomSort.Command.Checked = (customSorting) ? true : false;
                menuItemSortBy.DropDownItems.Add(menuItemCustomSort);
            }

            // Group By gets Ascending, Descending and a separator before the columns, and a
            // separator and Ungroup after them. For example, two group columns give 7 entries.
            if(commandGroupBy.Enabled)
            {
                menuItemGroupBy.DropDownItems.Insert(0, menuItemGroupAscending);
                menuItemGroupBy.DropDownItems.Insert(1, menuItemGroupDescending);
                menuItemGroupBy.DropDownItems.Insert(2, menuItemSeparator.CloneMenu());
                menuItemGroupBy.DropDownItems.Add(menuItemSeparator.CloneMenu());
                menuItemGroupBy.DropDownItems.Add(menuItemUnGroup);
            }
            // The Expand and Collapse submenu is filled only once, the first time it is empty, and
            // emptied again whenever the list has no rows.
            menuItemExpandCollapse.Enabled = (rowCount > 0) ? true : false;
            if(menuItemExpandCollapse.Enabled)
            {
                if(menuItemExpandCollapse.DropDownItems.Count == 0)
                {
                    menuItemExpandCollapse.DropDownItems.AddRange(new ToolStripItem[] {menuItemExpandAllGroups, 
                                                                         menuItemCollapseAllGroups,
                                                                         menuItemSeparator1,
                                                                         menuItemExpandAllItems,
                                                                         menuItemCollapseAllItems});

                }
            }
            else
            {
                menuItemExpandCollapse.DropDownItems.Clear();
            }
        }
        #endregion
        #region Private Theme Variables

        /// <summary>
        /// Copies the theme's colors and fonts into the list's properties at run time. In design
        /// mode nothing is changed, so values set in the designer are not overwritten.
        /// </summary>
        private void SetThemeVariables()
        {
            if(base.DesignMode == false)
            {
				// Layout is suspended while many appearance properties are written, and resumed
				// with false, so no layout pass is forced at the end.
				SuspendLayout();

				// Colors
				BackColor = Weltador.Elredor.ThemeManager.ElredorThemedStyles.IndexList.Background;
				// The alternating color is set to the same background color, so ledger rows look
				// the same as ordinary rows under the theme.
				AlternatingBackColor = Weltador.Elredor.ThemeManager.ElredorThemedStyles.IndexList.Background;
				CellCaptionForeColor = Weltador.Elredor.ThemeManager.ElredorThemedStyles.IndexList.CellCaptionColor;
				CellCaptionSelectionForeColor = Weltador.Elredor.ThemeManager.ElredorThemedStyles.IndexList.CellCaptionSelectedColor;

				// Fonts
				Font = Weltador.Elredor.ThemeManager.ElredorThemedStyles.IndexList.Font;

				GroupHeaderBackColor = Weltador.Elredor.ThemeManager.ElredorThemedStyles.IndexList.GroupHeaderBackground;
				GroupHeaderFont = Weltador.Elredor.ThemeManager.ElredorThemedStyles.IndexList.GroupHeaderFont;
				GroupHeaderForeColor = Weltador.Elredor.ThemeManager.ElredorThemedStyles.IndexList.GroupHeaderForeground;
				// The group header line color comes from the control's default brush, not from the
				// theme.
				GroupHeaderLineColor = DefaultGroupHeaderLineBrush.Color;
				GroupHeaderSelectionForeColor = Weltador.Elredor.ThemeManager.ElredorThemedStyles.IndexList.CellCaptionSelectedColor;
				HeaderBackColor = Weltador.Elredor.ThemeManager.ElredorThemedStyles.IndexList.HeaderBackground;
				// The light and normal header background colors both take the same theme color.
				HeaderBackColorLight = Weltador.Elredor.ThemeManager.ElredorThemedStyles.IndexList.HeaderBackground;
				HeaderForeColor = Weltador.Elredor.ThemeManager.ElredorThemedStyles.IndexList.HeaderForeground;
				HeaderFont = Weltador.Elredor.ThemeManager.ElredorThemedStyles.IndexList.HeaderFont;
				HeaderSortDirectionMarkerColor = Weltador.Elredor.ThemeManager.ElredorThemedStyles.IndexList.Background;
				LineColor = Weltador.Elredor.ThemeManager.ElredorThemedStyles.IndexList.LineColor;
				LinkColor =  Weltador.Elredor.ThemeManager.ElredorThemedStyles.Common.LinkForeColor;
				LinkSelectionColor = Weltador.Elredor.ThemeManager.ElredorThemedStyles.DataGrid.CellForegroundHighlight;
				SelectionBackColor = Weltador.Elredor.ThemeManager.ElredorThemedStyles.IndexList.SelectionBackground;
				SelectionForeColor = Weltador.Elredor.ThemeManager.ElredorThemedStyles.IndexList.CellCaptionSelectedColor;
				
				// Images are reloaded, and each column then applies its own theme values.
				LoadImages();
				if (columns != null && columns.Length > 0)
				{
					for(int i=0; i< columns.Length; i++)
						columns[i].SetThemeVariables();
				}
				
				// sortIconColor is written straight to its field, after the columns have been
				// themed.
				sortIconColor = Weltador.Elredor.ThemeManager.ElredorThemedStyles.IndexList.SortIconColor;

				// ResumeLayout(false) pairs with the SuspendLayout above and does not trigger an
				// immediate layout.
				ResumeLayout(false);
			}
        }
        #endregion
        #region Redifined event raising methods
        /// <summary>
        /// Raises the SelectedIndexChanged event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // The event should be fired only if a current is changed by mouse and keyboard
            if(selectedIndexChangedCausedByKeyPress || selectedIndexChangedCausedByMouse)
            {
                // Changes caused by the user go to the dispatcher, which is told whether the mouse
                // caused them. Both flags are then cleared so the next change made from code goes
                // straight to the base class.
                selectedIndexChangedDispatcher.RegisterAuthenticEvent(this, e, selectedIndexChangedCausedByMouse);
                selectedIndexChangedCausedByKeyPress = false;
                selectedIndexChangedCausedByMouse = false;
            }
            else
                base.OnSelectedIndexChanged(e);
        }

        /// <summary>
        /// Raises the SelectedIndexChanged event (proxy for delegate).
        /// </summary>
        private void RaiseSelectedIndexChanged(object sender, EventArgs e)
        {
            // Calls the base class directly, so the event is raised without passing through the
            // override's flag check again.
            base.OnSelectedIndexChanged(e);
        }

         /// <summary>
        /// Raises the SelectedValueChanged event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected override void OnSelectedValueChanged(EventArgs e)
        {
            // The event should be fired only if a current is changed by mouse and keyboard
            if(selectedValueChangedCausedByKeyPress || selectedValueChangedCausedByMouse)
            {
                // Same routing as the index event: user-caused value changes go through the value
                // dispatcher, and both flags are reset afterwards.
                selectedValueChangedDispatcher.RegisterAuthenticEvent(this, e, selectedValueChangedCausedByMouse);
                selectedValueChangedCausedByKeyPress = false;
                selectedValueChangedCausedByMouse = false;
            }
            else
                base.OnSelectedValueChanged(e);
        }

        /// <summary>
        /// Raises the SelectedValueChanged event (proxy for delegate).
        /// </summary>
        private void RaiseSelectedValueChanged(object sender, EventArgs e)
        {
            // As with the index proxy, this calls the base class directly and skips the override.
            base.OnSelectedValueChanged(e);
        }
        #endregion
        #region Internal static helper methods
        // Checks if the color is transparent
        internal static bool IsTransparentColor(Color color)
        {
            // Any alpha below fully opaque counts as transparent, so partly transparent colors
            // also return true. For example, A = 128 gives true and A = 255 gives false.
            return color.A < 255;
        }
        #endregion
        #region Internal member methods
        /// <summary>
        /// These internal wrappers give code outside the class access to the protected range
        /// recalculation and item geometry.
        /// </summary>
        internal void InternalRecalculateRanges()
        {
            RecalculateRanges();
        }

        internal Size InternalGetItemSize(int index)
        {
            return GetItemSize(index);
        }

        internal Rectangle InternalGetItemRect(int index)
        {
            // A rectangle is returned only for indices from FirstVisibleItem up to one past
            // LastVisibleItem, and below the item count. For example, with first 10, last 20 and
            // 25 items, index 21 gets a rectangle and 22 gets Rectangle.Empty; with only 21 items,
            // index 21 also gets Empty.
            if((index >= FirstVisibleItem) && (index <= LastVisibleItem + 1) && (index < InternalItems.Count))
                return GetItemRect(index);
            return Rectangle.Empty;
        }
        #endregion
        #region Private helper methods
        private Brush GetBackBrush(int index, bool isGroup, bool selected)
        {
            // Group rows start from the group header brush, and other rows from the normal back
            // brush.
            Brush currentBackBrush = (isGroup) ? groupHeaderBackBrush : backBrush;

            // On grouped list background isn't alternated
            if(!isGroup)
            {
                // Ledger striping applies only to non-group rows, and uses the alternating brush
                // on odd indices. For example, index 3 gets alternatingBackBrush and index 4 keeps
                // backBrush.
                if(LedgerStyle)
                {
                    // Check is background alternated here.
                    if((index % 2 == 1))
                        currentBackBrush = alternatingBackBrush;
                }
            }

            // Selection overrides both the group and the striping choice, so any selected row uses
            // the selection brush.
            if(selected)
                currentBackBrush = selectionBackBrush;
            
            return currentBackBrush;

        }

        #endregion
    }
}
