/*
 * Builds and maintains the grid's tree of group nodes. Add files each row under one node per
 * grouped column, keyed by the cell's displaying text, and puts the row itself as a leaf under the
 * deepest node. When rows are added or edited, the Sum, Average, Minimum and Maximum summaries of
 * each summary column are pushed up from the affected node through its ancestors, and the aligned
 * summaries of the containing collection receive each new value through RefreshMax. SortNodes,
 * RemoveRow, ExpandGroupNode and IsDirty walk the same path of grouped-column keys, so they expect
 * a tree built by Add with the current grouped columns.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Runtime.CompilerServices;
using Weltador.Elredor;



namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    internal class TreeStyleGroup : ElredorDataGridNodeCollection
    {
        internal DefaultColumnCollection defaultColumns;
        internal bool sortGroupNodes = false;
        private bool isGrouppedField = false;
        /// <summary>
        /// Starts empty. Add reads and writes element 0 under vertical summary alignment, so the
        /// array must hold at least one element by then.
        /// </summary>
        internal int[] childsSummeryPosArr = new int[] { };

        internal TreeStyleGroup()
        { }

        /// <summary>
        /// Recurses only into child collections whose first node has no data row, that is, group
        /// levels and not the leaves that hold rows.
        /// </summary>
        internal void ClearSummery(ElredorDataGridNodeCollection nodes)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                nodes[i].summeries.Clear();
                if (nodes[i].nodes.Count > 0 && nodes[i].nodes[0].dataRow == null)
                {
                    ClearSummery(nodes[i].nodes);
                }
            }
        }

        /// <summary>
        /// Pushes the row's value of each summary column into the node and its ancestors as a new
        /// value with no old value to subtract.
        /// </summary>
        internal void RefreshNodesSummery(ElredorDataGridRow row, ElredorDataGridNode node)
        {
            ElredorDataGridColumn column = null;
            ElredorDataGridSummaryColumns summaryColumns = defaultColumns.columns.properties.summaryColumns;
            for (int i = 0; i < summaryColumns.Count; i++)
            {
                column = summaryColumns[i];
                SetNodeSummary(column, column.groupSummary, node, "", row.cells[column.index].Text);
            }
        }
        //Refresh All nodes summery for editing changings
        internal void RefreshAllNodes(ElredorDataGridColumn column)
        {
            ElredorDataGridRowCollection rows = defaultColumns.columns.rows;
            int count = rows.visibleRows.Count;
            ElredorDataGridRow row = null;
            // Each visible row that has a parent group adds its cell text to that group and its
            // ancestors as a new value, with no old value subtracted.
            for(int i = 0; i < count; i++)
            {
                row = rows.GetVisibleRow(i);
                if (row.node != null && row.node.parent != null)
                {
                    SetNodeSummary(column, column.groupSummary, row.node.parent, "", row.cells[column.index].Text);
                }
            }
        }

        /// <summary>
        /// Minimum and Maximum are recomputed from the children, because an edit can remove the
        /// current extreme. Sum and Average are adjusted by subtracting oldVal and adding newVal.
        /// subRows is true when the node's children are data rows.
        /// </summary>
        internal void UpdateNodeSummery(ElredorDataGridRow row, ElredorDataGridColumn column, ElredorDataGridNode node, 
            string oldVal, string newVal, bool subRows)
        {
            ElredorDataGridGroupSummaries[] arr = GetEnumArray(column.groupSummary);
            if (arr != null)
            {
                foreach (ElredorDataGridGroupSummaries value in arr) 
                {
                    switch (value)
                    {
                        case ElredorDataGridGroupSummaries.Minimum:
                            SetNodeSummaryMinMax(column, value, node, subRows, true);
                            continue;
                            
                        case ElredorDataGridGroupSummaries.Maximum:
                            SetNodeSummaryMinMax(column, value, node, subRows, false);
                            continue;
               
                        case ElredorDataGridGroupSummaries.Sum:
                            SetNodeSummary(column, value, node, oldVal, newVal); 
                            continue; 
                        
                        case ElredorDataGridGroupSummaries.Average:
                            SetNodeSummary(column, value, node, oldVal, newVal);
                            continue;
                    }
                }
            }
        }

        /// <summary>
        /// Resets the value to the opposite extreme so the first child always replaces it, then
        /// scans the children. The parent is then recomputed from its children's stored summaries.
        /// For example, for a minimum over children 3, 7 and 5, the value drops from
        /// double.MaxValue to 3 and stays there.
        /// </summary>
        private void SetNodeSummaryMinMax(ElredorDataGridColumn column,  ElredorDataGridGroupSummaries groupSummary, ElredorDataGridNode node, bool subRows, 
            bool minimum)
        {
            ElredorDataGridNodeSummaryInfo info = null;
            string infoKey = minimum ? "Minimum" : "Maximum";

            info = node.summeries.Info(column, infoKey);
            info.RefreshValue(minimum ? double.MaxValue : double.MinValue);
            for (int i = 0; i < node.nodes.Count; i++)
            {
                if (subRows)
                {
                    if (node.nodes[i].dataRow != null)
                        SetMinMax(column, node, node.nodes[i].dataRow.cells[column.index].Text, minimum);
                }
                else
                    SetMinMax(column, node, node.nodes[i].summeries.Info(column, infoKey).subItemsValue.ToString(), minimum);
            }
            if (node.parent != null)
                SetNodeSummaryMinMax(column, groupSummary, node.parent, false, minimum);
        }

        /// <summary>
        /// Applies each flag set in groupSummary to this node, then repeats the same change on the
        /// parent, so it reaches the top-level node.
        /// </summary>
        private void SetNodeSummary(ElredorDataGridColumn column, ElredorDataGridGroupSummaries groupSummary, ElredorDataGridNode node, 
            string oldVal, string newVal){

            ElredorDataGridGroupSummaries[] arr = GetEnumArray(groupSummary);
            if (arr != null)
            {                
                foreach(ElredorDataGridGroupSummaries value in arr)
                    SetNodeSummaryEx(column, value, node, oldVal, newVal);
                if (node.parent != null)
                    SetNodeSummary(column, groupSummary, node.parent, oldVal, newVal);
            }
        }

        private void SetNodeSummaryEx(ElredorDataGridColumn column, ElredorDataGridGroupSummaries groupSummary, ElredorDataGridNode node, 
            string oldVal, string newVal)
        {
            ElredorDataGridNodeCollection nodes;
            ElredorDataGridNodeSummaryInfo nodeinfo;
            NodeSummeryInfoAvarage info;
            double total, tempVal;

            switch (groupSummary)
            {
                
                case ElredorDataGridGroupSummaries.Sum:
                case ElredorDataGridGroupSummaries.Average:                
                    nodes = GetCollection(node);
                    
                    nodeinfo = node.summeries.Info(column, groupSummary.ToString());

                    info = nodeinfo as NodeSummeryInfoAvarage;
                    // An Average entry keeps its running total in subItemsAvarageSum apart from
                    // the shown average. Other entries keep the total directly in subItemsValue.
                    total = info == null ?
                        nodeinfo.subItemsValue :
                        info.subItemsAvarageSum;

                    tempVal = 0;
                    if (double.IsNaN(total))
                        total = 0;
                    // The old value is subtracted before the new one is added, and text that does
                    // not parse counts as 0. For example, total 10, old "4" and new "6" give 12.
                    if (!ElredorString.IsEmpty(oldVal))
                    {
                        double.TryParse(oldVal, NumberStyles.Any, null, out tempVal);
                        total -= tempVal;
                        tempVal = 0;
                    }
                    double.TryParse(newVal, NumberStyles.Any, null, out tempVal);
                    total += tempVal;

                    // The running total is reported under the Sum key even when the entry being
                    // updated is Average.
                    nodes.alignedSummeries.Info(column, ElredorDataGridGroupSummaries.Sum.ToString()).RefreshMax(total);
                    if (info != null)
                    {
                        info.subItemsAvarageSum = total;
                        // The average divides the total by the number of rows counted below the
                        // node, so a total of 12 over 3 rows gives 4. A count of 0 yields a
                        // non-finite double rather than an exception.
                        info.RefreshValue(total / node.childs);
                    }
                    else
                        nodeinfo.RefreshValue(total);  
                    break;
                case ElredorDataGridGroupSummaries.Minimum:
                    SetMinMax(column, node, newVal, true);
                    break;
                case ElredorDataGridGroupSummaries.Maximum:
                    SetMinMax(column, node, newVal, false);
                    break;
            }
        }

        /// <summary>
        /// A top-level node belongs to this tree itself, and any other node belongs to its parent's
        /// child collection.
        /// </summary>
        private ElredorDataGridNodeCollection GetCollection(ElredorDataGridNode node)
        {
            if (node.parent == null)
                return this;
            return node.parent.nodes;
        }

        /// <summary>
        /// Splits the flags into an array in the fixed order Sum, Minimum, Maximum, Average, and
        /// returns null when none of them is set. For example, Sum | Maximum gives [Sum, Maximum].
        /// </summary>
        private ElredorDataGridGroupSummaries[] GetEnumArray(ElredorDataGridGroupSummaries groupSummary)
        {
            ElredorDataGridGroupSummaries[] summaryArr = new ElredorDataGridGroupSummaries[4];
            int count = 0;
            if ((groupSummary & ElredorDataGridGroupSummaries.Sum) == ElredorDataGridGroupSummaries.Sum)
                summaryArr[count++] = ElredorDataGridGroupSummaries.Sum;
            if ((groupSummary & ElredorDataGridGroupSummaries.Minimum) == ElredorDataGridGroupSummaries.Minimum)
                summaryArr[count++] = ElredorDataGridGroupSummaries.Minimum;
            if ((groupSummary & ElredorDataGridGroupSummaries.Maximum) == ElredorDataGridGroupSummaries.Maximum)
                summaryArr[count++] = ElredorDataGridGroupSummaries.Maximum;
            if ((groupSummary & ElredorDataGridGroupSummaries.Average) == ElredorDataGridGroupSummaries.Average)
                summaryArr[count++] = ElredorDataGridGroupSummaries.Average;
            
            ElredorDataGridGroupSummaries[] arrNew = null;
            if (count > 0)
            {
                arrNew = new ElredorDataGridGroupSummaries[count];

                for (int i = 0; i < count; i++)
                    arrNew[i] = summaryArr[i];
            }
            return arrNew;
        }

        /// <summary>
        /// Only moves the stored extreme outward: a new value replaces the minimum only if it is
        /// lower, and the maximum only if it is higher.
        /// </summary>
        private void SetMinMax(ElredorDataGridColumn column, ElredorDataGridNode node, string newVal, bool minimum)
        {
            double val;
            // Accepts the same formats as the sum path, including signs and group separators;
            // unparsable text counts as 0.
            NumberStyles styles = NumberStyles.Any;
            double.TryParse(newVal, styles, null, out val);

            ElredorDataGridNodeCollection nodes = GetCollection(node);
            ElredorDataGridNodeSummaryInfo info = null;
            if (minimum)
            {
                info = node.summeries.Info(column, "Minimum");            
                if (info.subItemsValue > val)
                {
                    info.RefreshValue(val);
                    nodes.alignedSummeries.Info(column, ElredorDataGridGroupSummaries.Minimum.ToString()).RefreshMax(val);
                }
            }
            else
            {
                info = node.summeries.Info(column, "Maximum");
                if (info.subItemsValue < val)
                {
                    info.RefreshValue(val);
                    nodes.alignedSummeries.Info(column, ElredorDataGridGroupSummaries.Maximum.ToString()).RefreshMax(val);
                }
            }
        }

        /// <summary>
        /// Called once per grouped column, where index selects the grouped column for this level.
        /// It finds or creates the node for the row's key in nodes, then recurses into that node's
        /// children.
        /// </summary>
        public void Add(ElredorDataGridRow row, ElredorDataGridNodeCollection nodes, int index)
        {
            ElredorDataGridComponentProperties properties = defaultColumns.columns.properties;
            if (properties.groupedColumns.Count == 0)
                return;

            ElredorDataGridColumn column = properties.groupedColumns[index]; 
            string key = GetKey(row, column);
            ElredorDataGridNode node = null;

            if (!nodes.Contains(key))
            {                
                // The caption is "ColumnText: key" when the column has text, otherwise the key
                // alone. The key itself stays the lookup key.
                if (ElredorString.IsEmpty(column.Text))
                    node = nodes.Add(new ElredorDataGridNode(key, key), null, true);
                else
                    node = nodes.Add(new ElredorDataGridNode(column.Text + ": " + key, key), null, true);
                // A child collection records the grouped-column index of its parent node, which
                // SortNodes uses to tell which column its nodes are keyed by.
                node.nodes.level = (short)(index);
            }
            else
                node = nodes[key];
            index++;
            // With two grouped columns, the call for index 0 recurses with 1. In that call index
            // becomes 2, which passes the last column, so the row is added there as a leaf and
            // counted in every ancestor.
            if (index < properties.groupedColumns.Count)
                Add(row, node.nodes, index);
            if (index > properties.groupedColumns.Count - 1)
            {                
                node.nodes.Add(new ElredorDataGridNode(key), row, true);

                SetParentChilds(node);
                RefreshNodesSummery(row, node);
            }

            // Only top-level nodes under vertical alignment update element 0, which keeps the
            // largest alignment value seen.
            if (node.parent == null && properties.summeryAlign == ElredorDataGridSummeryAlign.Vertical)
            {
                int newVal = node.CalcSummeryAlignment();
                if (childsSummeryPosArr[0] < newVal)
                    childsSummeryPosArr[0] = newVal;
            }
        }

        /// <summary>
        /// Paths are split on backslashes and only their first segments are compared. If they
        /// differ, the later of the two top-level nodes is moved to just after the earlier one, so
        /// the two groups sit together.
        /// </summary>
        internal void ResetEditedGroupsClosely(string prevPath, string newPath)
        {
            string[] prev = prevPath.Split("\\".ToCharArray());
            string[] pathPrev = newPath.Split("\\".ToCharArray());
            if (prev[0] != pathPrev[0] && this.Contains(prev[0]))
            {
                ElredorDataGridNode nodePrv = this[prev[0]];
                ElredorDataGridNode nodeNext = this[pathPrev[0]];

                if (nodePrv.index > nodeNext.index)
                    this.ChangeNodePosition(nodePrv, nodeNext.index + 1);
                else
                    this.ChangeNodePosition(nodeNext, nodePrv.index + 1);
            }
        }

        internal void SortNodes()
        {
            sortGroupNodes = false;
            // isGrouppedField starts true when group calculation sorting is None. In that case
            // only grouped columns can drive the sort.
            isGrouppedField = grid.properties.ctrl.groupCalculationSorting == ElredorDataGridGroupNodeSorting.None;
            
            ElredorDataGridColumn column = grid.properties.columns[grid.rows.searchCol];        
            if (!isGrouppedField)
            {
                // Group nodes are sorted by their summaries only when the search column is a
                // summary column and its groupSummary includes the flag matching the chosen
                // sorting.
                sortGroupNodes = defaultColumns.columns.properties.summaryColumns.Contains(column);
                if (sortGroupNodes)
                {
                    switch (grid.properties.ctrl.groupCalculationSorting)
                    {
                        case ElredorDataGridGroupNodeSorting.Average:
                            sortGroupNodes = (column.groupSummary & ElredorDataGridGroupSummaries.Average) == ElredorDataGridGroupSummaries.Average;
                            break;
                        case ElredorDataGridGroupNodeSorting.Maximum:
                            sortGroupNodes = (column.groupSummary & ElredorDataGridGroupSummaries.Maximum) == ElredorDataGridGroupSummaries.Maximum;
                            break;
                        case ElredorDataGridGroupNodeSorting.Minimum:
                            sortGroupNodes = (column.groupSummary & ElredorDataGridGroupSummaries.Minimum) == ElredorDataGridGroupSummaries.Minimum;
                            break;
                        case ElredorDataGridGroupNodeSorting.Sum:
                            sortGroupNodes = (column.groupSummary & ElredorDataGridGroupSummaries.Sum) == ElredorDataGridGroupSummaries.Sum;
                            break;
                    }
                }                
                else
                    isGrouppedField = grid.properties.groupedColumns.Contains(column);
            }
            else
                isGrouppedField = grid.properties.groupedColumns.Contains(column);
        
            SortNodes(this);
            // After sorting, expandedNodes is rebuilt from the top-level nodes in their new order,
            // and each expanded node is then reset.
            this.expandedNodes.Clear();
            for (int i = 0; i < Count; i++)
                this.expandedNodes.Add(this[i]);
            ElredorDataGridNode node = null;
            for (int i = 0; i < Count; i++)
            {
                node = this[i];
                if (node.expanded)
                    node.ResetAfterClear();
            }
        }

        /// <summary>
        /// Walks down by each grouped column's displaying text, decrementing the child count of
        /// every node on the path. If the leaf collection holds other rows, only this row's node is
        /// removed. Otherwise, empty ancestors are removed upward until one still has children.
        /// </summary>
        internal void RemoveRow(ElredorDataGridRow row)
        {
            ElredorDataGridNodeCollection temp = this;
            ElredorDataGridComponentProperties properties = defaultColumns.columns.properties;
            ElredorDataGridNode nod;
            for (int i = 0; i < properties.groupedColumns.Count; i++)
            {
                nod = temp[properties.groupedColumns[i].GetCellDisplayingText(row)];
                nod.childs--;
                temp = nod.nodes;
            }
            if (temp.Count > 1)
                temp.RemoveNode(row.node);
            else
            {
                nod = temp[0];

                ElredorDataGridNode parent = nod.parent;

                // For example, if the row was the only one under A/x, its leaf is removed from x
                // and then x is removed from A. The loop stops if A still has children. If A is
                // left empty, it is removed from the tree itself.
                do
                {
                    parent.nodes.RemoveNode(nod);
                    if (parent.nodes.Count > 0)
                        return;

                    nod = parent;
                    parent = nod.parent;
                }
                while (parent != null);
                if ((nod != null) && this.Contains(nod.key))
                    this.RemoveNode(nod);
            }
        }

        /// <summary>
        /// Collects the data rows under a node depth-first and skips rows already in arr. The
        /// Contains check is linear in the list's length.
        /// </summary>
        internal void GetAllChildRows(ElredorDataGridNode node, ArrayList arr)
        {
            if (node.dataRow != null)
            {
                if (!arr.Contains(node.dataRow))
                    arr.Add(node.dataRow);
            }
            else
            {
                for (int i = 0; i < node.nodes.Count; i++)
                    GetAllChildRows(node.nodes[i], arr);
            }
        }

        /// <summary>
        /// Expands each group on the row's path, from the top down, and stops at the first level
        /// whose text has no node.
        /// </summary>
        internal void ExpandGroupNode(ElredorDataGridRow row)
        {
            ElredorDataGridNodeCollection nodes = this;
            ElredorDataGridNode temp = null;
            ElredorDataGridComponentProperties properties = defaultColumns.columns.properties;
            for (int i = 0; i < properties.groupedColumns.Count; i++)
            {
                temp = nodes[properties.groupedColumns[i].GetCellText(row)];
                if (temp == null)
                    break;
                nodes = temp.nodes;
                temp.Expanded = true;
            }
        }

        /// <summary>
        /// Compares the row's current key for each grouped column, from the deepest upward, with
        /// the keys of its node's ancestors. Any difference means the row no longer matches the
        /// group it sits in. The walk ends early at the top of the tree.
        /// </summary>
        internal bool IsDirty(ElredorDataGridRow row)
        {  
            ElredorDataGridComponentProperties properties = defaultColumns.columns.properties;
            ElredorDataGridNode node = row.node;
            int length = properties.groupedColumns.Count - 1;
            for (int i = length; i > -1; i--)
            {
                if (node.parent == null)
                    break;
                string nameCell = GetKey(row, properties.groupedColumns[i]);
                if (node.parent.key != nameCell)
                    return true;
                else
                    node = node.parent;
            }
            return false;
        }
        
        /// <summary>
        /// With a row, the key is the cell's displaying text. Without a row, it is the editor's
        /// formatted text if a formatting method is set, otherwise an empty string.
        /// </summary>
        private string GetKey(ElredorDataGridRow row, ElredorDataGridColumn dataColumn)
        {
            string key = "";
            if (row != null)
                key = row.cells[dataColumn.index].DisplayingText;
            else
            {
                if (dataColumn.Editor.properties.methCellFormatedTextInfo != null)
                    key = dataColumn.Editor.GetFormattedText(dataColumn.GetCellValue(row));
            }
            return key;
        }

        /// <summary>
        /// Sorts everything when group nodes are sorted by summary. Otherwise it sorts only the
        /// group level keyed by the search column when that column is grouped, or only the leaf
        /// collections of data rows when it is not. It then recurses into every child collection.
        /// </summary>
        private void SortNodes(ElredorDataGridNodeCollection nodes)
        {
            if (sortGroupNodes)
            {
                nodes.Sort();                
            }
            else
            {
                if (isGrouppedField && !nodes.IsDataRows())
                {
                    // level holds the parent's grouped-column index, so level + 1 is the grouped
                    // column that these nodes are keyed by.
                    if (grid.properties.groupedColumns[nodes.level + 1].index == grid.rows.searchCol)
                        nodes.Sort();
                }
                else
                {
                    if (!isGrouppedField && nodes.IsDataRows())
                        nodes.Sort();
                }
            }
            for (int i = 0; i < nodes.Count; i++)
            {
                SortNodes(nodes[i].nodes);
            }
        }

        /// <summary>
        /// Adds one to the row count of the node and of every ancestor. RemoveRow reverses this on
        /// its way down.
        /// </summary>
        private void SetParentChilds(ElredorDataGridNode node)
        {
            node.childs++;
            if (node.parent != null)
                SetParentChilds(node.parent);
        }
    }
}
