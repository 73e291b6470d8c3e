/*
 * Keeps one level of a grid's node tree in step with two structures shared with the grid:
 * grid.rows and the flat expandedNodes list of visible nodes in display order, which every child
 * collection receives by reference. The CollectionBase hooks do that bookkeeping on insert, remove
 * and clear, and also keep a key map, sibling indexes and parent links up to date. Sort reorders
 * InnerList and so bypasses them. Expanded state can be saved by key and restored after a node
 * moves.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{   
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ElredorDataGridNodeCollection : CollectionBase, IComparer
   {
      /// <summary>
      /// While false, OnInsert adds each inserted node's data row to grid.rows; the value persists
      /// across later inserts, including those made through the public Add overloads.
      /// </summary>
      internal bool rowAdded;
      internal int childsPosition;
      internal short level = -1;
      internal int childParentDistance = 16;
      internal NodeAlignedSummeryCollection alignedSummeries = new NodeAlignedSummeryCollection();
      internal EventHandler _Expanded;
      internal Hashtable keys = new Hashtable();
      /// <summary>
      /// Visible nodes in display order, one instance shared by every level of the tree.
      /// </summary>
      internal ArrayList expandedNodes;
      internal ElredorDataGridComponent grid;
      internal ElredorDataGridNode owner;
      internal ArrayList expandedNodesBackUp = new ArrayList();
      /// <summary>
      /// Set once in Sort so that every Compare call during that sort uses the same mode.
      /// </summary>
      private bool isUsingDataFormat;

      internal ElredorDataGridNodeCollection()
      {
      }

      internal ElredorDataGridNodeCollection(ElredorDataGridComponent Grid, ElredorDataGridNode node, int childsposition, ArrayList expandednodes)
      {
         grid = Grid;
         owner = node;
         childsPosition = childsposition;
         expandedNodes = expandednodes;
      }

      public ElredorDataGridNode this[int index]
      {
         get { return (ElredorDataGridNode)List[index]; }
         set { List[index] = value; }
      }

      /// <summary>
      /// An unknown key gives null, as Hashtable does.
      /// </summary>
      public ElredorDataGridNode this[string key]
      {
         get
         {
            return (ElredorDataGridNode)keys[key];
         }
      }

      /// <summary>
      /// The row is attached before List.Add so OnInsert can link it back to the node.
      /// </summary>
      public ElredorDataGridNode Add(ElredorDataGridNode node, ElredorDataGridRow row)
      {
         node.dataRow = row;
         List.Add(node);
         return node;
      }

      public ElredorDataGridNode Insert(ElredorDataGridNode node, ElredorDataGridRow row, int index)
      {
         node.dataRow = row;
         List.Insert(index, node);
         return node;
      }

      public ElredorDataGridNode Add(string text, ElredorDataGridRow row)
      {
         return Add(new ElredorDataGridNode(text), row);
      }

      public ElredorDataGridNode Add(string text, bool expanded, ElredorDataGridRow row)
      {
         return Add(new ElredorDataGridNode(text, expanded), row);
      }

      public int IndexOf(ElredorDataGridNode node)
      {
         return List.IndexOf(node);
      }

      public void Remove(ElredorDataGridRow row)
      {
         _RemoveExternal(row, null);
      }

      /// <summary>
      /// Relabels group nodes as column text, colon and key, so column text City with key Paris
      /// gives City: Paris. Only the collection whose level is one below columnIndex changes;
      /// others recurse into their children, and a negative columnIndex does nothing.
      /// </summary>
      internal void RefreshGroupTranslation(int columnIndex)
      {
         if (columnIndex > -1)
         {
            if (level + 1 == columnIndex)
            {
               for (int i = 0; i < this.Count; i++)
               {
                  this[i].text = grid.properties.groupedColumns[columnIndex].Text + ": " + this[i].key;
               }
            }
            else
            {
               for (int i = 0; i < this.Count; i++)
               {
                  if (this[i].nodes != null)
                  {
                     this[i].nodes.RefreshGroupTranslation(columnIndex);
                  }
               }
            }
         }
      }

      internal void Insert(int index, ElredorDataGridNode node)
      {
         List.Insert(index, node);
      }

      internal void CopyTo(ElredorDataGridNode[] nodes, int index)
      {
         ((ICollection)this).CopyTo(nodes, index);
      }

      /// <summary>
      /// The null check is needed because Hashtable.ContainsKey throws on a null key.
      /// </summary>
      internal bool Contains(string key)
      {
         return key != null && keys.ContainsKey(key);
      }

      /// <summary>
      /// Removal takes only the node itself out of expandedNodes, so it is collapsed first and
      /// re-expanded after reinsertion. Expansion deeper in its subtree is saved by key beforehand
      /// and reapplied at the end. RemoveSingleNode keeps the node's children attached.
      /// </summary>
      internal void ChangeNodePosition(ElredorDataGridNode node, int newIndex)
      {
         if (node.index != newIndex)
         {
            ArrayList nodelist = new ArrayList();
            node.nodes.BackupExpandedNodes(nodelist);

            bool expand = node.expanded;
            if (expand)
               node.CollapsNode();

            RemoveSingleNode(node);
            Insert(newIndex, node);

            if (expand)
               node.Expanded = true;

            node.nodes.ResetExpandedNodes(nodelist);
         }
      }

      /// <summary>
      /// Only the first node is checked; an empty collection counts as holding no data rows.
      /// </summary>
      internal bool IsDataRows()
      {
         return Count > 0 && this[0].dataRow != null;
      }

      internal ElredorDataGridNode Add(ElredorDataGridNode node, ElredorDataGridRow row, bool rowadded)
      {
         rowAdded = rowadded;
         return Add(node, row);
      }

      internal ElredorDataGridNode Add(string text, bool expanded, ElredorDataGridRow row, bool rowadded)
      {
         rowAdded = rowadded;
         return Add(new ElredorDataGridNode(text, expanded), row);
      }

      internal ElredorDataGridNode Add(string text, string key, bool expanded, ElredorDataGridRow row, bool rowadded)
      {
         rowAdded = rowadded;
         return Add(new ElredorDataGridNode(text, key, expanded), row);
      }

      /// <summary>
      /// Saved entries whose key no longer exists at this level are skipped, together with their
      /// nested entries.
      /// </summary>
      internal void ResetExpandedNodes(ArrayList keyList)
      {
         if (keyList != null)
         {
            for (int i = 0; i < keyList.Count; i++)
            {
               ExpandedNode e = (ExpandedNode)keyList[i];
               if (Contains(e.key))
               {
                  this[e.key].Expanded = true;
                  if (e.childs != null)
                     this[e.key].nodes.ResetExpandedNodes(e.childs);
               }
            }
         }
      }

      /// <summary>
      /// Writes entries in the form ResetExpandedNodes reads back: a key for each expanded node,
      /// with nested entries for nodes that have children.
      /// </summary>
      internal void BackupExpandedNodes(ArrayList childNodes)
      {
         ArrayList nodelist = null;
         for (int i = 0; i < this.Count; i++)
         {
            if (this[i].expanded)
            {
               if (this[i].nodes.Count > 0)
               {
                  nodelist = new ArrayList();
                  this[i].nodes.BackupExpandedNodes(nodelist);
               }
               childNodes.Add(new ExpandedNode(this[i].key, nodelist));
            }
         }
      }

      /// <summary>
      /// Displayed text is compared only for columns that use a data format and are not DateTime;
      /// all others compare by value. InnerList.Sort runs no CollectionBase hooks, so indexes, keys
      /// and expandedNodes keep their old state.
      /// </summary>
      internal void Sort()
      {
         isUsingDataFormat = grid.properties.columns[grid.rows.searchCol]._IsUsingDataFormat() &&
                             !(grid.properties.columns[grid.rows.searchCol].DataType == TypeCode.DateTime);
         this.InnerList.Sort(this);
      }

      /// <summary>
      /// Descendants are removed first, so childRows, when given, lists children before their
      /// parent.
      /// </summary>
      internal void _RemoveExternal(ElredorDataGridRow row, ArrayList childRows)
      {
         if (row.node.nodes.Count > 0)
            RemoveChilds(row.node.nodes, childRows);

         if (childRows != null)
            childRows.Add(row.rowSource);

         List.Remove(row.node);
         grid.rows.Remove(row);
      }

      /// <summary>
      /// Removes the subtree from the bottom up; grid.rows is not touched here.
      /// </summary>
      internal void RemoveNode(ElredorDataGridNode node)
      {
         while (node.nodes.Count >= 1)
         {
            node.nodes.RemoveNode(node.nodes[0]);
         }

         List.Remove(node);
      }

      internal void RemoveSingleNode(ElredorDataGridNode node)
      {
         List.Remove(node);
      }

      /// <summary>
      /// Uses a zero-based pre-order position that counts only nodes carrying a data row. For
      /// example, a group holding rows A and B, followed by row C, gives 0 for A, 1 for B and 2 for
      /// C; an index past the end returns null.
      /// </summary>
      internal ElredorDataGridRow GetDataRow(int index)
      {
         int c = -1;
         ElredorDataGridRow row = null;
         for (int i = 0; i < this.Count; i++)
         {
            row = GetDataRow(this[i], index, ref c);
            if (row != null)
               break;
         }
         return row;
      }

      /// <summary>
      /// currentCount is passed by reference so the count carries on from one subtree to the next;
      /// the node's own row is counted before its children.
      /// </summary>
      private ElredorDataGridRow GetDataRow(ElredorDataGridNode node, int index, ref int currentCount)
      {
         if (node.dataRow != null)
         {
            currentCount++;
            if (index == currentCount)
               return node.dataRow;
         }

         ElredorDataGridRow row = null;
         for (int i = 0; i < node.nodes.Count; i++)
         {
            row = node.nodes.GetDataRow(node.nodes[i], index, ref currentCount);
            if (row != null)
               break;
         }
         return row;
      }

      private void RemoveChilds(ElredorDataGridNodeCollection nodes, ArrayList childRows)
      {
         // The nodes are copied first because each removal shifts positions in the live
         // collection.
         ElredorDataGridNode[] childNodes = new ElredorDataGridNode[nodes.Count];
         for (int i = 0; i < nodes.Count; i++)
            childNodes[i] = nodes[i];

         for (int i = 0; i < childNodes.Length; i++)
            nodes._RemoveExternal(childNodes[i].dataRow, childRows);
      }

      /// <summary>
      /// Renumbers the positions after index, so index 2 updates positions 3 to Count minus 1.
      /// OnRemoveComplete passes index minus 1 so renumbering starts at the removed slot, and -1
      /// starts at 0.
      /// </summary>
      private void ResetNodesIndex(int index)
      {
         index++;
         while (index < List.Count)
         {
            this[index].index = index++;
         }
      }

      /// <summary>
      /// Only the root empties the shared visible list; a child collection marks its owner as not
      /// expanded instead.
      /// </summary>
      protected override void OnClear()
      {
         if (owner == null)
         {
            if (expandedNodes != null)
            {
               expandedNodes.Clear();
            }
         }
         else
         {
            owner.Expanded = false;
         }

         keys.Clear();
         base.OnClear();
      }

      /// <summary>
      /// Runs before CollectionBase stores the node, so Count is still the old count and an index
      /// equal to Count means appending.
      /// </summary>
      protected override void OnInsert(int index, Object value)
      {
         base.OnInsert(index, value);
         ElredorDataGridNode n = (ElredorDataGridNode)value;
         // Child collections share expandedNodes and sit childParentDistance further in: a root at
         // 0 gives 16, then 32.
         if (n.nodes == null)
            n.nodes = new ElredorDataGridNodeCollection(grid, n, this.childsPosition + childParentDistance,
               expandedNodes);

         n.index = index;
         n.parent = owner;
         n.nodes._Expanded = _Expanded;

         if (n.dataRow != null)
            n.dataRow.node = n;

         if (!rowAdded)
         {
            grid.rows.Add(n.dataRow);
         }

         // Hashtable.Add throws on a duplicate key.
         if (n.key != null)
            keys.Add(n.key, n);

         // A mid-list insert at a visible level places the node after the previous sibling plus
         // its GetExpandedNodeCount. As the first child, it goes right after the owner, or at 0 at
         // the root. For example, a sibling at 5 with a count of 2 puts the new node at 8.
         if (index < Count && (owner == null || owner.expanded))
         {
            int position = owner == null ? 0 : expandedNodes.IndexOf(owner) + 1;
            if (index > 0)
            {
               ElredorDataGridNode previous = this[index - 1];
               position = expandedNodes.IndexOf(previous) + previous.GetExpandedNodeCount() + 1;
            }
            expandedNodes.Insert(position, n);
            return;
         }

         // When appending, root nodes go to the end of the list; under a collapsed owner the node
         // stays out of the visible list.
         if (owner == null)
         {
            expandedNodes.Add(n);
         }
         else if (owner.expanded)
         {
            int position;
            if (index > 0)
            {
               ElredorDataGridNode previous = this[index - 1];
               position = expandedNodes.IndexOf(previous) + previous.GetExpandedNodeCount() + 1;
            }
            else
            {
               position = expandedNodes.IndexOf(owner) + index + 1;
            }
            expandedNodes.Insert(position, n);
         }
      }

      /// <summary>
      /// Renumbering is needed only when the node did not go to the end.
      /// </summary>
      protected override void OnInsertComplete(int index, Object value)
      {
         base.OnInsertComplete(index, value);
         if (index < Count - 1)
            ResetNodesIndex(index);
      }

      /// <summary>
      /// Only the node itself leaves expandedNodes, not any of its visible children.
      /// </summary>
      protected override void OnRemoveComplete(int index, Object value)
      {
         base.OnRemoveComplete(index, value);
         ElredorDataGridNode n = (ElredorDataGridNode)value;
         expandedNodes.Remove(n);
         if (n.key != null)
            keys.Remove(n.key);
         ResetNodesIndex(index - 1);
      }

      /// <summary>
      /// Data-row nodes compare the search column's cell in the mode chosen in Sort. When group
      /// sorting is on, group nodes compare their child count or the summary named after the
      /// sorting option; otherwise they compare keys. Nulls sort last in either direction and two
      /// nulls tie, as does a group without that summary. Negating y compared with x equals x
      /// compared with y, scaled by sortDirection: x 3, y 5 and direction 1 give a negative result,
      /// so x comes first. An ArgumentException yields sortDirection.
      /// </summary>
      public int Compare(object x, object y)
      {
         ElredorDataGridNode xNode = (ElredorDataGridNode)x;
         ElredorDataGridNode yNode = (ElredorDataGridNode)y;
         IComparable xValue = null;
         IComparable yValue = null;
         int result;

         if (xNode.dataRow != null)
         {
            if (isUsingDataFormat)
            {
               xValue = xNode.dataRow.cells[grid.rows.searchCol].DisplayingText;
               yValue = yNode.dataRow.cells[grid.rows.searchCol].DisplayingText;
            }
            else
            {
               xValue = xNode.dataRow.cells[grid.rows.searchCol].Value as IComparable;
               yValue = yNode.dataRow.cells[grid.rows.searchCol].Value as IComparable;
            }
         }
         else if (grid.rows.treeStyleGroup.sortGroupNodes)
         {
            ElredorDataGridGroupNodeSorting sorting = grid.properties.ctrl.groupCalculationSorting;
            if (sorting == ElredorDataGridGroupNodeSorting.Count)
            {
               xValue = (IComparable)xNode.childs;
               yValue = (IComparable)yNode.childs;
            }
            else
            {
               string columnName = grid.properties.columns[grid.rows.searchCol].displayName;
               ElredorDataGridNodeColumnSummaries summaries = xNode.summeries[columnName];
               if (summaries != null)
               {
                  string calculation = grid.properties.ctrl.groupCalculationSorting.ToString();
                  xValue = (IComparable)summaries[calculation].subItemsValue;
                  yValue = (IComparable)yNode.summeries[columnName][calculation].subItemsValue;
               }
            }
         }
         else
         {
            xValue = xNode.key;
            yValue = yNode.key;
         }

         if (yValue == null)
            return xValue != null ? -1 : 0;

         try
         {
            result = xValue == null ? 1 : -yValue.CompareTo(xValue) * grid.rows.sortDirection;
         }
         catch (ArgumentException)
         {
            result = grid.rows.sortDirection;
         }
         return result;
      }

      /// <summary>
      /// A saved expansion entry holds the node key plus the entries saved for its children.
      /// </summary>
      private class ExpandedNode
      {
         public string key;
         public ArrayList childs;

         public ExpandedNode(string Key, ArrayList Childs)
         {
            key = Key;
            childs = Childs;
         }
      }
   }
}
