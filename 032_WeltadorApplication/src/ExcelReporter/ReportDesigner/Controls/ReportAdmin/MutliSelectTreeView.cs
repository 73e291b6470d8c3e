namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls.ReportAdmin
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    
    /// <summary>
    /// Summary description for MutliSelectTreeView.
    /// </summary>
    public class MutliSelectTreeView : System.Windows.Forms.TreeView
    {	
        /// <summary>
        /// Nodelist
        /// </summary>		
        protected ArrayList nodeList;

        /// <summary>
        /// lastnode 
        /// </summary>		
        protected TreeNode lastNode;

        /// <summary>
        /// firstnode 
        /// </summary>
        protected TreeNode firstNode;
		
        /// <summary>
        /// selected nodes in treeview
        /// </summary>
        public ArrayList SelectedNodes
        {
            get
            {
                return nodeList;
            }
            set
            {
                // Highlighting is cleared before the list is swapped, so the old nodes lose their
                // colours before they are forgotten.
                RemoveHighlightEffectFromNodes();
					
                if (nodeList != null)
                {
                    // This empties the old list object itself, so any other holder of that
                    // reference also sees it empty.
                    nodeList.Clear();
                }
				
                nodeList = value ?? new ArrayList();
					
                // Only the nodes in the new list are painted; a null value leaves nothing
                // highlighted.
                HighlightSelectedNodes();
            }
        }
		
        /// <summary>
        /// components required for designer support.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// MutliSelectTreeView
        /// </summary>
        public MutliSelectTreeView()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            nodeList = new ArrayList();
        }

        /// <summary>
        /// On treeview paint 
        /// </summary>
        /// <param name="pe">pe</param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint (pe);
        }

        /// <summary>
        /// On Click treeview nodes
        /// </summary>
        /// <param name="e">e</param>
        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick (e);	
        }
		
        /// <summary>
        /// On Before Select in Treview Node
        /// </summary>
        /// <param name="e">e</param>
        protected override void OnBeforeSelect(System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect (e);
            OnBeforeSelectHandler (e);
        }

        /// <summary>
        /// On After Select in Treeview Node
        /// </summary>
        /// <param name="e">e</param>
        protected override void OnAfterSelect(System.Windows.Forms.TreeViewEventArgs e)
        {
            base.OnAfterSelect (e);
            OnAfterSelectHandler (e);
        }

        /// <summary>
        /// On DragDrop in Treeview
        /// </summary>
        /// <param name="drgevent">drgevent</param>
        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            base.OnDragDrop (drgevent);
            // Only the colours are reset; the nodes stay in nodeList, so they are still selected
            // without looking selected.
            RemoveHighlightEffectFromNodes ();
        }

        /// <summary>
        /// OnItemDrag in Treeview
        /// </summary>
        /// <param name="e">e</param>
        protected override void OnItemDrag(System.Windows.Forms.ItemDragEventArgs e)
        {
            base.OnItemDrag (e);
            RemoveHighlightEffectFromNodes ();
        }

        /// <summary>
        /// multiselect treeview
        /// </summary>
        /// <param name="e">e</param>
        private void OnBeforeSelectHandler(System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect (e);
            
            // Equality means Ctrl+Shift together counts as neither Ctrl nor Shift.
            bool control = (Control.ModifierKeys == Keys.Control);
            bool shift = (Control.ModifierKeys == Keys.Shift);

            // Ctrl-clicking a node that is already selected removes it and cancels the native
            // selection, so OnAfterSelect does not run for it.
            if (control && nodeList.Contains(e.Node))
            {
                e.Cancel = true;
                // Colours are reset for the whole list first, because a removed node would
                // otherwise keep its highlight.
                RemoveHighlightEffectFromNodes();
                nodeList.Remove(e.Node);
                HighlightSelectedNodes();				
            }
            else
            {
                lastNode = e.Node;
                if(!shift)
                {
                    // firstNode is the anchor for Shift ranges, so it moves only on clicks without
                    // Shift.
                    firstNode = e.Node;
                }			
            }
        }
		
        /// <summary>
        /// multiselect 
        /// </summary>
        /// <param name="e">e</param>
        private void OnAfterSelectHandler(System.Windows.Forms.TreeViewEventArgs e)
        {
            bool control = (Control.ModifierKeys == Keys.Control);
            bool shift = (Control.ModifierKeys == Keys.Shift);
			
            // Ctrl toggles the clicked node in or out of the selection and leaves the rest of the
            // selection as it is.
            if (control)
            {
                if (!nodeList.Contains(e.Node))
                {
                    nodeList.Add(e.Node);
                }
                else
                {
                    RemoveHighlightEffectFromNodes();
                    nodeList.Remove(e.Node);
                }
                HighlightSelectedNodes();
            }
            else if (shift)
            {
                Queue tempQueue = new Queue();
                TreeNode node1 = firstNode;
                TreeNode node2 = e.Node;
					
                // check whether selected is from child to parent or parent to child
                bool isParentFlg  = isParent(firstNode, e.Node);
					
                // This swaps the nodes when the clicked node is the ancestor, so node1 is always
                // the ancestor.
                if (!isParentFlg)
                {
                    isParentFlg = isParent(node2, node1);
                    if (isParentFlg)
                    {
                        TreeNode tempNode = node1;
                        node1 = node2;
                        node2 = tempNode;
                    }
                }
					
                if (isParentFlg)
                {
                    // This walks up from the descendant to the ancestor, inclusive. With anchor A
                    // and a click on grandchild C under B, it queues C, B, A.
                    for (TreeNode curNode = node2; curNode != node1.Parent; curNode = curNode.Parent)
                    {
                        if (!nodeList.Contains(curNode))
                            tempQueue.Enqueue(curNode);
                    }
                }
                else
                {
                    // check whether both in the same level or not
                    if (node1.Parent == node2.Parent)
                    {
                        // Taken when both nodes share a parent or both are at root level. The walk
                        // takes index2 - index1 + 1 steps along node1's NextNode chain, so indexes
                        // 2 and 5 add four nodes.
                        int index1 = node1.Index;
                        int index2 = node2.Index;
                        // children under same parents
                        if (index2 < index1)
                        {
                            // The nodes are swapped so the walk always runs forward from the lower
                            // index.
                            TreeNode tempNode = node1;
                            node1 = node2; 	
                            node2 = tempNode;
                            index1 = node1.Index;
                            index2 = node2.Index;
                        }
                        
                        TreeNode startNode = node1;
                        while (index1 <= index2)
                        {
                            if (!nodeList.Contains(startNode))
                                tempQueue.Enqueue(startNode);
                            
                            startNode = startNode.NextNode;
                            index1++;
                        }
                    }
                    else
                    {
                        // Direct Parent to sub node selection
                        if (!nodeList.Contains(node1))
                            tempQueue.Enqueue(node1);
                        // When neither range rule applies, only the two end nodes are added and
                        // nothing between them.
                        if (!nodeList.Contains(node2))
                            tempQueue.Enqueue(node2);
                        
                    }	
                }						
                // Nodes already in the list were skipped while queuing, so a range that overlaps
                // the selection adds only the new nodes.
                nodeList.AddRange(tempQueue);
                HighlightSelectedNodes();
                // The clicked node becomes the next anchor, so Shift-clicks in a row chain ranges
                // together.
                firstNode = e.Node;
            }
            else
            {
                // A plain click replaces the selection with the clicked node.
                // HighlightSelectedNodes is not called here, so that node gets no custom colours.
                if (nodeList != null && nodeList.Count > 0)
                {
                    RemoveHighlightEffectFromNodes();
                    nodeList.Clear();
                }
                nodeList.Add(e.Node);
            }	
            
            }

        /// <summary>
        ///  Checks whether an another node is parent or grandparent or not
        /// </summary>
        /// <param name="parentNode">parentNode</param>
        /// <param name="childNode">childNode</param>
        /// <returns>bool</returns>
        private bool isParent (TreeNode parentNode, TreeNode childNode)
        {
            // A node counts as its own ancestor, so Shift-clicking the anchor itself selects just
            // that node.
            if (parentNode == childNode)
            {
                return true;
            }
            TreeNode tmpNode = childNode;
			
            // initially false
            bool isParentFlg = false; 	
            
            // The loop ends at the root, where Parent is null, and then returns false.
            while ((isParentFlg == false) && (tmpNode != null))
            {
                tmpNode = tmpNode.Parent;
                if (tmpNode == parentNode)
                {
                    isParentFlg = true;
                }
            }
					
            return isParentFlg;						
        }

        /// <summary>
        /// highlight the selected nodes
        /// </summary>
        protected  void HighlightSelectedNodes()
        {
            if (nodeList == null)
            {
                return;
            }

            foreach (TreeNode node in nodeList)
            {
                node.BackColor = SystemColors.Highlight;
                node.ForeColor = SystemColors.HighlightText;
            }
	
        }

        /// <summary>
        /// remove Highlight Effect From Nodes
        /// </summary>
        protected void RemoveHighlightEffectFromNodes()
        {
            if (nodeList == null)
            {
                return;
            }

            foreach (TreeNode node in nodeList)
            {
                // reset original colors
                node.BackColor = SystemColors.Window;
                // Colours are reset to fixed system colours, not to whatever each node had before.
                node.ForeColor = SystemColors.ControlText;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">disposing</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
