/*
 * Represents one row of an index list control, either a data row item or a group header, owned by
 * an ElredorIndexList. Per-cell overrides such as font, text brush, check state and text live in
 * CellInfo as ElredorIndexListCellInstance objects, created the first time a cell is customised;
 * getters fall back to item, cell and column defaults. After an appearance change the owner
 * repaints the item's rectangle if its size still matches the cached itemSize, or recalculates all
 * ranges if not. Expanding or collapsing a group header moves its children in and out of the
 * owner's InternalItems, and Selected keeps the owner's selection, the data source's selected
 * indices and the parent group's SelectedCount in step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor.Windows.Forms.Interfaces;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Windows.Forms
{
   public class ElredorIndexListItem : IElredorNameable
   {
      /// <summary>
      /// Holds ElredorIndexListCellInstance objects; a cell with no entry here uses the column
      /// defaults, and lookups scan this list in order.
      /// </summary>
      internal ArrayList        CellInfo            = new ArrayList();
      /// <summary>
      /// Backing field for Expanded and InternalExpanded; CopyStandardData writes it directly, so
      /// copying never moves group children.
      /// </summary>
      internal bool             expanded = false;
      /// <summary>
      /// Item-level font; null means the Font getter falls back to the owner's font.
      /// </summary>
      internal Font             font;
      internal string           GroupHeaderId;
      /// <summary>
      /// Last size the owner computed for this item; setters compare the current item rectangle
      /// with it to choose between a repaint and a full recalculation.
      /// </summary>
      internal Size              itemSize            = Size.Empty;
      internal bool             IsTextColourCustomized = false;
      private ElredorDataRow        dataRow;
      private bool              isSelected = false;
      private bool allSiblingsSelected = false;
      /// <summary>
      /// Value of expanded before the last change; the Expanded setter reads it to decide whether
      /// it is collapsing or expanding.
      /// </summary>
      private bool              previousExpandedState;
      private bool              isGroup = false;
      private object            tag = null;
      private Rectangle         plusMinusBounds;
      private object            internalData;
      private ElredorIndexList      owner;
      private ElredorIndexListItem  parent;
      /// <summary>
      /// True only while a child is deselecting this header, so the header's Selected setter leaves
      /// the group's own Selected alone.
      /// </summary>
      private bool         deselectHeaderOnly;
      private string            name;
      /// <summary>
      /// Only stored here; null is a third state distinct from false.
      /// </summary>
      private bool?             isLink  = null;

      public ElredorIndexListItem(ElredorIndexList owner, string name)
      {
         this.owner = owner;
         this.name  = name;
      }

      /// <summary>
      /// Makes sure every cell of every visible column that has cells has an entry in CellInfo, and
      /// refreshes each entry's FullText from the data row. Existing entries keep their fonts,
      /// brushes and check states and only get new text. Does nothing when there is no owner or
      /// column array.
      /// </summary>
      private void CreateCellInstances()
      {
         if ((owner == null) || (owner.columns == null))
            return;

         for (int ColumnIndex=0; ColumnIndex<owner.columns.Length; ColumnIndex++)
         {
            if (owner.columns[ColumnIndex].Visible && (owner.columns[ColumnIndex].Cells.Count > 0))
            {
               for (int CellIndex=0; CellIndex<owner.columns[ColumnIndex].cells.Length; CellIndex++)
               {
                  ElredorIndexListCellInstance Instance = GetCellInfoByIndex(ColumnIndex, CellIndex);
                  // An empty placeholder back from the lookup means this cell has no entry yet.
                  bool IsNewInstance = Instance.IsEmpty;

                  if (IsNewInstance)
                     Instance = new ElredorIndexListCellInstance(owner.columns[ColumnIndex].cells[CellIndex].DisplayMember, ColumnIndex, CellIndex);
                  
                  if (dataRow != null)
                  {
                     // The data column is looked up by the cell's display member; if none matches,
                     // the value stays null.
                     ElredorDataColumn Column = owner.GetDataColumn(Instance.DisplayMember);
                     Object Value = null;

                     if (Column != null)
                        Value = Column.GetValue(dataRow);

                     // A null value or a missing column gives an empty FullText.
                     Instance.FullText = (Value == null) ? "" : Value.ToString();
                  }

                  // Existing entries were updated in place and are already in the list, so only
                  // new ones are added.
                  if (IsNewInstance)
                     CellInfo.Add(Instance);
               }  
            }
         }
      }
      /// <summary>
      /// Stores a per-cell text brush, creating the cell's entry if needed; a null brush clears it.
      /// IsTextColourCustomized reflects only the most recent call, not every cell.
      /// </summary>
      private void SetCellTextColour (int columnIndex, int cellIndex, SolidBrush brush)
      {
         ElredorIndexListCellInstance CellInfo = GetCellInfoByIndex (columnIndex, cellIndex);
         
         if (CellInfo.IsEmpty)
         {
            ElredorIndexListCell Cell = owner.Columns[columnIndex].Cells[cellIndex];
            CellInfo = new ElredorIndexListCellInstance(Cell.DisplayMember, columnIndex, cellIndex);
            this.CellInfo.Add(CellInfo);
         }
         if (brush == null)
         {
            IsTextColourCustomized = false;
            CellInfo.TextBrush = null;
         }
         else
         {
            IsTextColourCustomized = true;
            CellInfo.TextBrush = brush;
         }

         // When the owner allows invalidation: if the item's rectangle still has the cached size
         // only that rectangle is repainted, otherwise the owner recalculates all ranges. The font
         // and check box setters below end with the same step.
         if (owner.doInvalidate)
         {
            Rectangle ItemBounds = owner.InternalGetItemRect(Index);

            if ((ItemBounds.Width == itemSize.Width) &&
                (ItemBounds.Height == itemSize.Height))
               owner.Invalidate(ItemBounds);
            else
               owner.InternalRecalculateRanges();
         }
      }

      /// <summary>
      /// A group header keeps its ElredorIndexListGroup in InternalData, which is what the Group
      /// property reads back.
      /// </summary>
      internal void DefineGroup(ElredorIndexListGroup group)
      {
         IsGroup      = true;
         InternalData = group;
      }
      /// <summary>
      /// Hit test: returns the first entry whose last laid-out CellBounds contains the point, else
      /// a new empty placeholder. Entries that were never laid out have empty bounds and cannot
      /// match.
      /// </summary>
      internal ElredorIndexListCellInstance GetCellInfo(int x, int y)
      {
         if (CellInfo.Count == 0)
            return ElredorIndexListCellInstance.Empty;

         Point Point = new Point(x, y);

         for (int Counter=0; Counter<CellInfo.Count; Counter++)
         {
            ElredorIndexListCellInstance Info = (ElredorIndexListCellInstance) CellInfo[Counter];

            if (Info.CellBounds.Contains(Point))
               return Info;
         }
         return ElredorIndexListCellInstance.Empty;
      }
      /// <summary>
      /// Linear search by column and cell index; returns a fresh placeholder, never null, when no
      /// entry exists, so callers test IsEmpty.
      /// </summary>
      internal ElredorIndexListCellInstance GetCellInfoByIndex (int columnIndex, int cellIndex)
      {
         if (CellInfo.Count == 0)
            return ElredorIndexListCellInstance.Empty;

         for (int Counter=0; Counter<CellInfo.Count; Counter++)
         {
            ElredorIndexListCellInstance Info = (ElredorIndexListCellInstance) CellInfo[Counter];

            if ((Info.ColumnIndex == columnIndex) && 
                (Info.CellIndex == cellIndex))
               return Info;
         }
         return ElredorIndexListCellInstance.Empty;
      }
      /// <summary>
      /// Returns the column's cell definition, or null without an owner, with no columns, or when
      /// cellIndex is past the column's cell count.
      /// </summary>
      internal ElredorIndexListCell GetCell(int columnIndex, int cellIndex)
      {
         if ((owner != null) && (owner.Columns.Count > 0))
         {
            ElredorIndexListColumn Column = owner.Columns[columnIndex];

            if (Column.Cells.Count > cellIndex)
               return Column.Cells[cellIndex];
         }
         return null;
      }
      /// <summary>
      /// Copies selection, expansion and font onto another item. Selected goes through the target's
      /// setter, so the owner's selection is updated too. A non-group target also takes the tag and
      /// the same CellInfo list object, so later cell changes on either item show on both.
      /// </summary>
      internal void CopyStandardData(ElredorIndexListItem item)
      {
         item.Selected      = Selected;
         item.expanded      = expanded;
         item.font          = font;

         if (!item.isGroup)
         {
            item.CellInfo      = CellInfo;
            item.tag           = tag;
         }
      }
      /// <summary>
      /// Applies one brush to every Text or TextAndImage cell of each visible column, and all those
      /// cells share that single SolidBrush. Color.Empty passes null, which clears the per-cell
      /// brushes.
      /// </summary>
      public void SetTextColour(Color colour)
      {
         ElredorIndexList IndexList = owner;
         SolidBrush Brush = null;

         if (!colour.IsEmpty)
            Brush = new SolidBrush(colour);

         for (int x=0; x<IndexList.Columns.Count; x++)
         {
            if (IndexList.Columns[x].Visible)
            {
               for (int Counter=0; Counter<IndexList.Columns[x].Cells.Count; Counter++)
               {
                  if ((IndexList.Columns[x].Cells[Counter].DisplayStyle == ElredorIndexListCellDisplayStyle.Text) ||
                     (IndexList.Columns[x].Cells[Counter].DisplayStyle == ElredorIndexListCellDisplayStyle.TextAndImage))
                  {
                     SetCellTextColour(x, Counter, Brush);
                  }
               }
            }
         }
      }
      public void ResetTextColour()
      {
         SetTextColour (Color.Empty);
      }
      /// <summary>
      /// Does nothing unless all three arrays have equal length. Entry n sets fonts[n] on cell
      /// (columnIndices[n], cellIndices[n]); for example {0,1}, {0,0}, {f,g} puts f on column 0
      /// cell 0 and g on column 1 cell 0. The owner is refreshed once after all cells.
      /// </summary>
      public void SetCellFontRange(int[] columnIndices, int[] cellIndices, Font[] fonts)
      {
         if ((columnIndices.Length != cellIndices.Length) ||
             (cellIndices.Length  != fonts.Length))
            return;

         ElredorIndexListCellInstance CellInfo = null;

         for (int Counter=0; Counter<columnIndices.Length; Counter++)
         {
            CellInfo = GetCellInfoByIndex(columnIndices[Counter], cellIndices[Counter]);

            if (CellInfo.IsEmpty)
            {
               ElredorIndexListCell Cell = owner.Columns[columnIndices[Counter]].Cells[cellIndices[Counter]];
               CellInfo = new ElredorIndexListCellInstance(Cell.DisplayMember, columnIndices[Counter], cellIndices[Counter]);
               this.CellInfo.Add(CellInfo);
            }
            CellInfo.Font = fonts[Counter];
         }

         if (owner.doInvalidate) 
         {
            Rectangle ItemBounds = owner.InternalGetItemRect(Index);

            if ((ItemBounds.Width == itemSize.Width) &&
                (ItemBounds.Height == itemSize.Height))
               owner.Invalidate(ItemBounds);
            else
               owner.InternalRecalculateRanges();
         }
      }
      /// <summary>
      /// Like the overload above but with one font for every listed cell; only the two index arrays
      /// must match in length.
      /// </summary>
      public void SetCellFontRange(int[] columnIndices, int[] cellIndices, Font font)
      {
         if (columnIndices.Length != cellIndices.Length)
            return;

         ElredorIndexListCellInstance CellInfo = null;

         for (int Counter=0; Counter<columnIndices.Length; Counter++)
         {
            CellInfo = GetCellInfoByIndex(columnIndices[Counter], cellIndices[Counter]);

            if (CellInfo.IsEmpty)
            {
               ElredorIndexListCell Cell = owner.Columns[columnIndices[Counter]].Cells[cellIndices[Counter]];
               CellInfo = new ElredorIndexListCellInstance(Cell.DisplayMember, columnIndices[Counter], cellIndices[Counter]);
               this.CellInfo.Add(CellInfo);
            }
            CellInfo.Font = font;
         }

         if (owner.doInvalidate) 
         {
            Rectangle ItemBounds = owner.InternalGetItemRect(Index);

            if ((ItemBounds.Width == itemSize.Width) &&
               (ItemBounds.Height == itemSize.Height))
               owner.Invalidate(ItemBounds);
            else
               owner.InternalRecalculateRanges();
         }
      }
      public void SetCellFont(int columnIndex, int cellIndex, Font font) 
      {
         ElredorIndexListCellInstance CellInfo = GetCellInfoByIndex(columnIndex, cellIndex);

         if (CellInfo.IsEmpty)
         {
            ElredorIndexListCell Cell = owner.Columns[columnIndex].Cells[cellIndex];
            CellInfo = new ElredorIndexListCellInstance(Cell.DisplayMember, columnIndex, cellIndex);
            this.CellInfo.Add(CellInfo);
         }
         CellInfo.Font = font;

         if (owner.doInvalidate) 
         {
            Rectangle ItemBounds = owner.InternalGetItemRect(Index);

            if ((ItemBounds.Width == itemSize.Width) &&
               (ItemBounds.Height == itemSize.Height))
               owner.Invalidate(ItemBounds);
            else
               owner.InternalRecalculateRanges();
         }
      }
      /// <summary>
      /// Resolves in order: the cell entry's font, the item's font field, the cell definition's
      /// TextFont, then the owning column's Font. Control.DefaultFont is used when the cell cannot
      /// be found or has neither TextFont nor OwnerColumn.
      /// </summary>
      public Font GetCellFont(int columnIndex, int cellIndex)
      {
         ElredorIndexListCellInstance CellInfo = GetCellInfoByIndex  (columnIndex, cellIndex);

         if (CellInfo.Font != null)
            return CellInfo.Font;
         else
         {
            if (font != null)
               return font;
            else if ((owner.Columns.Count > columnIndex) &&
               (owner.Columns[columnIndex] != null) &&
               (owner.Columns[columnIndex].Cells.Count > cellIndex) &&
               (owner.Columns[columnIndex].Cells[cellIndex] != null) )
            {
               ElredorIndexListCell Cell = owner.Columns[columnIndex].Cells[cellIndex];

               if (Cell.TextFont != null)
                  return Cell.TextFont;
               else if (Cell.OwnerColumn != null)
                  return Cell.OwnerColumn.Font;
            }
            return Control.DefaultFont;
         }
      }
      /// <summary>
      /// When no entry exists yet, cells without a check box are ignored; an existing entry takes
      /// the state whatever the cell's CheckBox setting.
      /// </summary>
      public void SetCellCheckBoxState(int columnIndex, int cellIndex, CheckState state) 
      {
         ElredorIndexListCellInstance CellInfo = GetCellInfoByIndex(columnIndex, cellIndex);

         if (CellInfo.IsEmpty)
         {
            ElredorIndexListCell Cell = owner.Columns[columnIndex].Cells[cellIndex];

            if (!Cell.CheckBox)
               return;

            CellInfo = new ElredorIndexListCellInstance(Cell.DisplayMember, columnIndex, cellIndex);
            this.CellInfo.Add(CellInfo);
         }
         CellInfo.CheckBoxState = state;
         if (owner.doInvalidate)
         {
            Rectangle ItemBounds = owner.InternalGetItemRect(Index);

            if ((ItemBounds.Width == itemSize.Width) &&
                (ItemBounds.Height == itemSize.Height))
               owner.Invalidate(ItemBounds);
            else
               owner.InternalRecalculateRanges();
         }
      }
      /// <summary>
      /// Cells without a check box report Indeterminate; a check box cell with no entry reports
      /// Unchecked, the placeholder's default.
      /// </summary>
      public CheckState GetCellCheckBoxState(int columnIndex, int cellIndex) 
      {
         if (owner.Columns[columnIndex].Cells[cellIndex].CheckBox)
         {
            ElredorIndexListCellInstance CellInfo = GetCellInfoByIndex(columnIndex, cellIndex);
            return CellInfo.CheckBoxState;
         }
         else
            return CheckState.Indeterminate;
      }

      public ElredorDataRow DataRow 
      {
         get  {return dataRow;}
         // Assigning a different non-null row builds or refreshes the cell entries; assigning null
         // or the same row leaves existing entries and their texts as they are.
         set
         {
            if (dataRow != value)
            {
               dataRow = value;

         if (dataRow != null)
                  CreateCellInstances();
            }
         }
      }
      /// <summary>
      /// For a group header in the owner's list, collapsing moves the items after the header that
      /// fall in the group's Range into the group's InternalChildren and removes them from the
      /// list; expanding inserts them back right after the header and notifies the owner.
      /// Collapsing a non-group item that is the first visible one resets the owner's hidden
      /// height. Both cases then refresh itemSize and recalculate ranges.
      /// </summary>
      [UserProfilePersistent]
      public bool Expanded 
      {
         get {return expanded;}
         set
         {
            if (expanded != value)
            {
               previousExpandedState = expanded;
               expanded = value;

               if (owner != null)
               {
                  if (isGroup)
                  {
                     int ItemIndex = Index;

                     // -1 means the header is not in the owner's list, so no children are moved.
                     if (ItemIndex != -1)
                     {            
                        ElredorIndexListGroup ItemGroup   = Group;

                        if (previousExpandedState)
                        {
                           ItemGroup.InternalChildren.Clear();
                           // Range is inclusive, so From 3 and To 5 take 1 + 5 - 3 = 3 items
                           // starting just after the header.
                           ItemGroup.InternalChildren.AddRange(owner.InternalItems.GetRange(ItemIndex + 1, (1 + ItemGroup.Range.To - ItemGroup.Range.From)));
                           // Removes exactly as many items as were just copied into
                           // InternalChildren.
                           owner.InternalItems.RemoveRange(ItemIndex + 1, ItemGroup.InternalChildren.Count);
                        }
                        else
                        {
                           owner.InternalItems.InsertRange(ItemIndex+1, ItemGroup.InternalChildren);
                           owner.InvokeGroupExpand(this);
                        }
                        owner.SetFocus();
                     }
                  }
                  else if (!expanded && owner.FirstVisibleItemInternal == Index)
                     owner.FirstVisibleHiddenHeight = 0;
         
                  // Taken after the list change, so the cached size matches the new expansion
                  // state.
                  itemSize = owner.InternalGetItemSize(Index);
                  owner.InternalRecalculateRanges ();
               }
            }
         }
      }
      public ElredorIndexListGroup Group 
      {
         // Null for any item whose InternalData is not a group, such as a data item.
         get {return InternalData as ElredorIndexListGroup;}
      }
      public bool IsGroup
      {
         get {return isGroup;}
         set {isGroup = value; }
      }
      public ElredorIndexListItem Parent 
      {
         get {return parent;}
         set {parent = value;}
      }
      /// <summary>
      /// Changing selection adds this item to or removes it from the owner's CurrentSelection and
      /// this row's index in the data source's SelectedIndices. With MultiSelect and a group
      /// parent, it also adjusts the parent group's SelectedCount, selects the header once every
      /// child is selected, and deselects the header when a child is deselected.
      /// </summary>
      public bool Selected
      {
         get {return isSelected;}
     set
     {
       if (value != isSelected)
       {
         isSelected = value;
         // Holds whether the parent is a group header and the owner allows multiple selection;
         // only then is the group's count kept.
         bool SelectedIndex = parent != null && parent.isGroup && owner.MultiSelect;

         if (SelectedIndex)
         {
            int SelectedCount              = this.parent.Group.SelectedCount;

            // Kept within 0 and the child count: with 4 children and 4 already counted, selecting
            // leaves 4; deselecting never goes below 0.
            if (isSelected)
               this.parent.Group.SelectedCount = (this.parent.Group.InternalChildren.Count > 0 && SelectedCount < this.parent.Group.InternalChildren.Count) ? (SelectedCount + 1) : this.parent.Group.InternalChildren.Count;
            else
               this.parent.Group.SelectedCount = (SelectedCount > 0) ? (SelectedCount - 1) : 0;
         }
         
         // -1 when there is no data row, so items without a row never touch SelectedIndices.
         int selIndex = (DataRow != null)  ? owner.DataSource.IndexOf(dataRow) : -1;

         if (isSelected)
         {
            if (!owner.CurrentSelection.Contains (this))
               owner.CurrentSelection.Add(this);

            if (selIndex > -1 && !owner.DataSource.SelectedIndices.Contains(selIndex))
               owner.DataSource.SelectedIndices.Add(selIndex);
                        
            // Once every child of a group with more than one child is selected, the header is
            // selected too; selecting the 3rd of 3 children raises SelectedCount to 3 and selects
            // the parent.
            if (DoSelectFullGroup (SelectedIndex))
            {
               parent.Selected = true;
            }
         }
         else
         {
            // Deselecting a header also clears its group's Selected, unless a child is only
            // clearing the header.
            if (isGroup && !deselectHeaderOnly)
               Group.Selected = false;

            if (owner.CurrentSelection.Contains (this))
               owner.CurrentSelection.Remove (this);

            if (selIndex > -1 && owner.DataSource.SelectedIndices.Contains(selIndex))
               owner.DataSource.SelectedIndices.Remove(selIndex);

            if (owner.Items.Count > 0)                        
            {
               if (SelectedIndex)
               { 
                  if(this.parent.Group.SelectedCount < this.parent.Group.InternalChildren.Count)
                  {
                     {
                        // A child that leaves its group only partly selected clears just the
                        // header; the flag keeps the header from clearing the group, and the
                        // group's own Selected is cleared only when no child remains selected.
                        parent.deselectHeaderOnly = true;
                        parent.Selected = false;

                        if (parent.Group.SelectedCount == 0)
                           parent.Group.Selected = false;

                        parent.deselectHeaderOnly = false;
                     }
                  }
               }
            }
         }
       }
     }
      }
      private bool DoSelectFullGroup(bool isGroupedAndMultiSelect)
      {
         return isGroupedAndMultiSelect && parent.Group.InternalChildren.Count > 1 && owner.Items.Count > 0 && (parent.Group.SelectedCount > 0 && parent.Group.SelectedCount == parent.Group.InternalChildren.Count);
      }
       

      public object Tag 
      {
         get {return tag;}
         set {tag = value;}
      }
      [DefaultValue(null)]
      public Font Font 
      {
         // Falls back to the owner's font when none is set. The setter compares with the stored
         // field, so assigning the owner's font explicitly still makes it item-specific.
         get
         {
            if (font == null && owner != null)
               return owner.Font;

            return font;
         }
         set
         {
            if (value != font)
            {
               font = value;

               if (owner != null)
               {
                  Rectangle ItemBounds = owner.InternalGetItemRect(Index);

                  if ((ItemBounds.Width == itemSize.Width) &&
                      (ItemBounds.Height == itemSize.Height))
                     owner.Invalidate(ItemBounds);
                  else
                     owner.InternalRecalculateRanges();
               }
            }
         }
      }
      public bool? IsLink
      {
         get {return isLink;}
         set {isLink = value;}
      }

      internal object InternalData 
      {
         get {return internalData;}
         set {internalData = value;}
      }
      internal Rectangle PlusMinusBounds
      {
         get {return plusMinusBounds;}
         set {plusMinusBounds = value;}
      }
      internal int GroupHeaderIndex
      {
         // Walks back from the owner's focused item to the nearest group header that is its parent
         // and returns that index; index 0 is never tested, and 0 is returned when nothing
         // matches.
         get
         {
            ElredorIndexListItem Item = owner.InternalItems[owner.FocusedIndex];

            for (int Counter=owner.FocusedIndex; Counter>0; Counter--)
            {
               ElredorIndexListItem Group = owner.InternalItems[Counter];

               if (Group.IsGroup && Group.Equals(Item.Parent))
                  return Counter;
            }
            return 0;
         }
      }
      internal int Index 
      {
         get 
         {
            // Position in the owner's list, so it is -1 without an owner or while the item is out
            // of the list, as a collapsed group's child is.
            if (owner != null)
               return owner.InternalItems.IndexOf(this);

            return -1;
         }
      }
      internal bool AllSiblingsSelected
      {
         // True only if every child of the parent group is selected. When the parent is not a
         // group or has no children, the last computed value is returned, false before any
         // computation.
         get
         {
            if (parent.IsGroup && parent.Group.InternalChildren.Count > 0)
            {
               List<ElredorIndexListItem> Items = parent.Group.InternalChildren;
               allSiblingsSelected = true;

               for (int i=0; i<Items.Count; i++)
               {
                  ElredorIndexListItem item = Items[i];

                  if (!item.Selected)
                  {
                     allSiblingsSelected = false;
                     break;
                  }
               }
            }
            return allSiblingsSelected;
         }
      }
      internal bool IsPrevStateExpanded
      {
         get {return previousExpandedState;}
         set {previousExpandedState = value;}
      }
      /// <summary>
      /// Changes expansion without moving group children or recalculating ranges; expanding a
      /// header still notifies the owner, and the cached size is refreshed.
      /// </summary>
      internal bool InternalExpanded
      {
         get {return expanded;}
         set
         {
            if (value != expanded)
            {
               previousExpandedState = expanded;
               expanded = value;

               if (owner != null)
               {
                  if (IsGroup && expanded)
                     owner.InvokeGroupExpand(this);

                  if (!expanded && !isGroup && owner.FirstVisibleItemInternal == Index)
                     owner.FirstVisibleHiddenHeight = 0;

                  itemSize = owner.InternalGetItemSize(Index);
               }
            }
         }
      }
      public string Name 
      {
         get{return name;}
      }
   }
}
