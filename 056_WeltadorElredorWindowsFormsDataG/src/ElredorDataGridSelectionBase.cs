using System;
using System.Collections;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    /// <summary>
    /// Base of the selected cell, row, field and node collections. A collection holds its items
    /// and the bounds of the range they cover; Ctrl-selection adds groups, each a collection of
    /// the same kind made by NewGroup.
    /// </summary>
    public abstract class ElredorDataGridSelectionBase : CollectionBase
    {
        internal ElredorDataGrid ctrl;
        internal ElredorDataGridSelection selection;
        /// <summary>
        /// The collection a group was made from; null for the main collections.
        /// </summary>
        internal ElredorDataGridSelectionBase baseCollection;
        /// <summary>
        /// The group of this collection that is selected (the collection itself when ungrouped).
        /// </summary>
        internal ElredorDataGridSelectionBase defaultGroup;
        internal ArrayList groups = new ArrayList();
        internal int rowTop = -1;
        internal int rowCount;
        internal int colLeft = -1;
        internal int colCount;
        internal int rowStart = -1;
        internal int colStart = -1;
        internal bool ignorRemove;

        internal ElredorDataGridSelectionBase()
        {
        }

        internal ElredorDataGridSelectionBase(ElredorDataGridSelectionBase baseCollection, ElredorDataGrid oGrid, ElredorDataGridSelection oSelection)
        {
            this.baseCollection = baseCollection;
            this.ctrl = oGrid;
            this.selection = oSelection;
        }

        /// <summary>
        /// Makes a new, empty group of the same kind.
        /// </summary>
        internal abstract ElredorDataGridSelectionBase NewGroup();

        /// <summary>
        /// Selects the range given by its start and size.
        /// </summary>
        internal abstract void Select(int startRow, int startCol, int rows, int cols);

        /// <summary>
        /// Opens a new group and makes it the selected one.
        /// </summary>
        internal ElredorDataGridSelectionBase AddNewGroup()
        {
            ElredorDataGridSelectionBase group = NewGroup();
            groups.Add(group);
            defaultGroup = group;
            if (selection != null)
                selection.selectedGroup = group;
            return group;
        }

        /// <summary>
        /// The items as a list.
        /// </summary>
        internal ArrayList ArrayList
        {
            get { return InnerList; }
        }

        /// <summary>
        /// Re-selects the range given by the bounds, after they were moved.
        /// </summary>
        internal void Reset()
        {
            Select(rowTop, colLeft, rowCount, colCount);
        }

        /// <summary>
        /// Adds the item and marks it selected.
        /// </summary>
        protected virtual void Add(ElredorDataGridItemBase item)
        {
            item.selected = true;
            List.Add(item);
        }

        /// <summary>
        /// Removes the item and marks it unselected.
        /// </summary>
        protected virtual void Remove(ElredorDataGridItemBase item)
        {
            item.selected = false;
            if (List.Contains(item))
                List.Remove(item);
        }

        protected override void OnClear()
        {
            foreach (ElredorDataGridItemBase item in List)
                item.selected = false;
            base.OnClear();
            // Groups go with their items; the bounds start over.
            groups.Clear();
            defaultGroup = null;
            rowTop = colLeft = -1;
            rowCount = colCount = 0;
        }
    }
}
