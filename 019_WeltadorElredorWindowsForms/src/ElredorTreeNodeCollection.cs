/*
 * Keeps every node's parent, level, root ancestor, owning tree view and sibling index consistent
 * as nodes are inserted, removed or cleared, and keeps the tree view's flat display-order list of
 * expanded nodes in step. The CollectionBase hooks do this work, so Add, Insert, AddRange, Remove
 * and Clear all pass through them. A design-time collection editor opens a dialog holding a
 * scratch tree view, where nodes are added, deleted and given image indices; on OK the scratch
 * nodes are handed to the edited tree view and the designer is notified. A type converter lets the
 * designer serializer rebuild a node from its parameterless constructor.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Weltador.Elredor.Windows.Forms
{
	public class ElredorTreeNodeCollection : CollectionBase
	{
		/// <summary>
		/// Node whose children this collection holds, or null when this is the tree view's
		/// top-level collection; OnInsert uses it to choose level 0 or owner.level + 1.
		/// </summary>
		internal ElredorTreeNode owner;
		/// <summary>
		/// Tree view the nodes belong to; it may be null for a detached collection, so every use of
		/// it below is null-checked.
		/// </summary>
		internal ElredorTreeView elredorTreeViewInternal;
		/// <summary>
		/// Set by OnInsertComplete when an insert triggers re-sorting; once set, Add reports the
		/// index the sort gave the node instead of its list position.
		/// </summary>
		bool isSort;


		/// <summary>
		/// Constructor for a top-level collection; owner stays null.
		/// </summary>
		internal ElredorTreeNodeCollection(ElredorTreeView tree)
		{
			elredorTreeViewInternal = tree;
		}

		/// <summary>
		/// Constructor for the children of parent.
		/// </summary>
		internal ElredorTreeNodeCollection(ElredorTreeNode parent, ElredorTreeView tree)
			: this(tree)
		{
			owner = parent;
		}

		public ElredorTreeNode this[int index]
		{
			get
			{
				return ((ElredorTreeNode)List[index]);
			}
			set
			{
				List[index] = value;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		internal ElredorTreeView ElredorTreeView
		{
			get
			{
				return (elredorTreeViewInternal);
			}
		}

		/// <summary>
		/// List.Add runs OnInsert and OnInsertComplete before returning, so index, parent and level
		/// are already set. Adding to a collection of 3 returns 3 and sets value.index to 3; with
		/// sorting active it returns whatever index the sort assigned.
		/// </summary>
		public int Add(ElredorTreeNode value)
		{
			int result = List.Add(value);
			if (!isSort)
				value.index = result;
			else
				result = value.index;

			if (ElredorTreeView != null)
			{
				value.ShowPlusMinus = ElredorTreeView.ShowPlusMinus;

				// Each flag is cleared again after assigning, so the node still reads as having no
				// setting of its own after taking the tree's value.
				if (!value.nodePlusMinusSet)
				{
					value.ShowPlusMinus = ElredorTreeView.ShowPlusMinus;
					value.nodePlusMinusSet = false;
				}
				if (!value.NodeFontChanged)
				{
					value.NodeFont = ElredorTreeView.Font;
					value.NodeFontChanged = false;
				}
				ElredorTreeView.Invalidate();
			}

			return (result);
		}


		/// <summary>
		/// Returns the new node rather than its index, so callers can chain further setup.
		/// </summary>
		public ElredorTreeNode Add(string nodeText)
		{
			ElredorTreeNode value = new ElredorTreeNode(nodeText);

			Add(value);

			return (value);
		}

		public ElredorTreeNode Add(string nodeText, ElredorTreeChildNodeStyle nodeStyle)
		{
			ElredorTreeNode value = new ElredorTreeNode(nodeText, nodeStyle);

			Add(value);

			return (value);
		}

		public int IndexOf(ElredorTreeNode value)
		{
			return (List.IndexOf(value));
		}

		/// <summary>
		/// Runs the same insert hooks as Add, but unlike Add it does not copy the tree's plus/minus
		/// or font settings onto the node.
		/// </summary>
		public void Insert(int index, ElredorTreeNode value)
		{
			List.Insert(index, value);

			if (ElredorTreeView != null)
			{
				ElredorTreeView.Invalidate();
			}
		}

		/// <summary>
		/// If the tree has a selection, it is moved off the node before removal. A node not held by
		/// this collection is removed from its own parent's collection instead, so calling Remove
		/// on the wrong collection still detaches it.
		/// </summary>
		public void Remove(ElredorTreeNode value)
		{
			ElredorTreeView tree = value.FindParentTree(value);
			if (tree != null && tree.SelectedNode != null)
				tree.SelectNextNode(value);

			if (List.Contains(value))
				List.Remove(value);
			else
			{
				if (value.Parent != null)
					value.Parent.Nodes.Remove(value);
			}
		}

		public bool Contains(ElredorTreeNode value)
		{
			return (List.Contains(value));
		}

		/// <summary>
		/// Uses List.Add so each node passes through the insert hooks, but the per-node plus/minus
		/// and font defaults of Add are skipped; the tree repaints once at the end.
		/// </summary>
		public void AddRange(ElredorTreeNodeCollection nodes)
		{
			for (int i = 0; i < nodes.Count; i++)
			{
				List.Add(nodes[i]);
			}

			if (ElredorTreeView != null)
			{
				ElredorTreeView.Invalidate();
			}
		}

		public void AddRange(ElredorTreeNode[] nodes)
		{
			for (int i = 0; i < nodes.Length; i++)
			{
				List.Add(nodes[i]);
			}

			if (ElredorTreeView != null)
			{
				ElredorTreeView.Invalidate();
			}
		}

		/// <summary>
		/// Copies straight from InnerList without hooks; ArrayList.CopyTo throws when the array has
		/// too little room from index onward.
		/// </summary>
		public void CopyTo(ElredorTreeNode[] item, int index)
		{
			InnerList.CopyTo(item, index);
		}

		public void CopyTo(ElredorTreeNode[] item)
		{
			InnerList.CopyTo(item);
		}


		/// <summary>
		/// Depth-first search of this collection and all descendants. OnClear uses it to learn
		/// whether the selected node is about to vanish.
		/// </summary>
		private bool IsChildNode(ElredorTreeNode node)
		{
			for (int i = 0; i < this.Count; i++)
			{
				if (this[i] == node || this[i].Nodes.IsChildNode(node))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Walks up the parent chain to the first node with ctrl set. For a grandchild whose parent
		/// has no ctrl under a root with ctrl T, it returns T; it returns null if no ancestor has
		/// one.
		/// </summary>
		private ElredorTreeView FindParentTree(ElredorTreeNode nd)
		{
			if (nd == null)
				return null;
			if (nd.ctrl != null)
				return nd.ctrl;
			return FindParentTree(nd.parent);
		}


		/// <summary>
		/// Recursively rewires a subtree that arrives with children already attached: each
		/// descendant gets its parent, level and tree, and each child collection gets its owner and
		/// tree. A node inserted at level 1 with a child and grandchild gives them levels 2 and 3.
		/// </summary>
		private void InitChilds(ElredorTreeNode node)
		{
			ElredorTreeNode child = null;

			node.Nodes.owner = node;
			node.Nodes.elredorTreeViewInternal = elredorTreeViewInternal;

			for (int i = 0; i < node.Nodes.Count; i++)
			{
				child = node.Nodes[i];

				child.parent = node;
				child.level = node.level + 1;
				child.ctrl = elredorTreeViewInternal;

				InitChilds(child);
			}
		}


		/// <summary>
		/// CollectionBase calls this before the item enters the list, so this[index - 1] is still
		/// the new node's previous sibling.
		/// </summary>
		protected override void OnInsert(int index, object value)
		{
			base.OnInsert(index, value);

			ElredorTreeNode node = (ElredorTreeNode)value;

			node.index = index;
			node.Nodes.owner = node;
			node.Nodes.elredorTreeViewInternal = elredorTreeViewInternal;
			node.parent = owner;
			node.owner = this;
			node.ctrl = elredorTreeViewInternal;

			// A top-level node is its own root ancestor; a child inherits its owner's root.
			if (owner == null)
			{
				node.level = 0;
				node.topParent = node;
				if (elredorTreeViewInternal != null)
					elredorTreeViewInternal.initMax = false;
			}
			else
			{
				node.level = owner.level + 1;
				node.topParent = owner.topParent;
				// If the tree has an entry in topParentNodes keyed by this root's hash code, it is
				// dropped and initMax cleared, because the subtree under that root has changed.
				if (elredorTreeViewInternal != null && elredorTreeViewInternal.topParentNodes.ContainsKey(node.topParent.GetHashCode()))
				{
					elredorTreeViewInternal.initMax = false;
					elredorTreeViewInternal.topParentNodes.Remove(node.topParent.GetHashCode());
				}
			}

			InitChilds(node);

			if (elredorTreeViewInternal != null)
			{
				// expandedNodes lists visible nodes in display order; offset is where the new
				// node's row goes.
				int offset = 0;

				if (owner == null)
				{
					// A top-level node goes after the previous sibling's row and all of that
					// sibling's expanded descendants. With the sibling at position 4 and 2
					// expanded descendants, offset is 4 + 2 + 1 = 7; at index 0 it goes first.
					if (index > 0)
					{
						ElredorTreeNode nd = this[index - 1];
						offset = elredorTreeViewInternal.expandedNodes.IndexOf(nd) + nd.GetExpandedNodeCount() + 1;
					}
					elredorTreeViewInternal.expandedNodes.Insert(offset, node);

					return;
				}

				// Under a collapsed owner the node is not visible, so it is not put in
				// expandedNodes; as a first child it goes right after the owner's row.
				if (owner.IsExpanded)
				{
					if (index > 0)
					{
						ElredorTreeNode nd = this[index - 1];
						offset = elredorTreeViewInternal.expandedNodes.IndexOf(nd) + nd.GetExpandedNodeCount() + 1;
					}
					else
						offset = elredorTreeViewInternal.expandedNodes.IndexOf(owner) + 1;

					elredorTreeViewInternal.expandedNodes.Insert(offset, node);
				}
			}
		}

		/// <summary>
		/// Runs after the item is in the list. Inserting N at 1 into [A, B, C] gives [A, N, B, C]
		/// and rewrites indices 1 to 3; an append at the end skips this because OnInsert already
		/// set the index.
		/// </summary>
		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete(index, value);
			ElredorTreeNode node = (ElredorTreeNode)value;

			if (index < Count - 1)
			{
				for (int i = Count, j = index; j < i; ++j)
				{
					this[j].index = j;
				}
			}

			if (elredorTreeViewInternal != null)
			{
				if (elredorTreeViewInternal.Sorted)
				{
					// isFromSorting guards against re-entry, since sorting itself reinserts nodes
					// and would otherwise start another sort on each one.
					if (!elredorTreeViewInternal.isFromSorting)
					{
						this.isSort = true;
						elredorTreeViewInternal.SortNodes(elredorTreeViewInternal.Nodes);
					}
				}

				this.ElredorTreeView.Invalidate();
			}

			// A node that arrives already expanded is expanded again, because OnInsert placed only
			// the node itself, not its descendants, in the expanded list.
			if (node.IsExpanded)
				node._Expand(true);

			node.ReinitLocations();
		}


		/// <summary>
		/// Runs before the items are removed. A top-level clear empties the whole expanded list; a
		/// child clear collapses the owner.
		/// </summary>
		protected override void OnClear()
		{
			base.OnClear();

			if (owner == null)
			{
				if (elredorTreeViewInternal != null)
					elredorTreeViewInternal.expandedNodes.Clear();
			}
			else
			{
				if (owner.IsExpanded)
					owner._Collapse(true);
			}

			// The selection check must run here, while the items are still present for IsChildNode
			// to walk.
			if (elredorTreeViewInternal != null && elredorTreeViewInternal.SelectedNode != null && IsChildNode(elredorTreeViewInternal.SelectedNode))
			{
				elredorTreeViewInternal.SelectedNode = null;
				elredorTreeViewInternal.Invalidate();
			}
		}

		protected override void OnClearComplete()
		{
			base.OnClearComplete();
		}


		/// <summary>
		/// Renumbers the siblings that moved up: removing index 1 from [A, B, C, D] gives C index 1
		/// and D index 2.
		/// </summary>
		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete(index, value);

			ElredorTreeNode node = (ElredorTreeNode)value;

			if (index < this.Count)
			{
				for (int i = this.Count, j = index; j < i; ++j)
				{
					this[j].index = j;
				}
			}

			node.Collapse();

			// A collection with no tree looks it up through the removed node's parent chain and
			// keeps the result in this field.
			if (elredorTreeViewInternal == null)
				elredorTreeViewInternal = node.FindParentTree(node);

			if (elredorTreeViewInternal != null)
			{
				elredorTreeViewInternal.expandedNodes.Remove(node);
				elredorTreeViewInternal.Invalidate();
			}
		}
	}

	//
	// Summary:
	//     Provides a user interface (UI) for editing a ElredorTreeNodeCollection.
	//
	public class ElredorTreeNodeCollectionEditor : System.ComponentModel.Design.CollectionEditor
	{
		/// <summary>
		/// Tells CollectionEditor which collection type it edits.
		/// </summary>
		public ElredorTreeNodeCollectionEditor()
			: base(typeof(ElredorTreeNodeCollection))
		{
		}

		/// <summary>
		/// Replaces the default collection dialog with the tree-shaped editor below.
		/// </summary>
		protected override CollectionForm CreateCollectionForm()
		{
			return new ElredorTreeNodeCollectionForm(this);
		}

		/// <summary>
		/// A dialog, implementing a tree view node editor.
		/// </summary>
		/// 
		private class ElredorTreeNodeCollectionForm : CollectionForm
		{
			// The editor that brought up this dialog.
			//
			private ElredorTreeNodeCollectionEditor editor;

			// Variables used to come up with unique
			// names for new nodes we need to create.
			//
			private int nextNodeNumber = 0;

			// The last node the user selected.
			//
			private ElredorTreeNode currentNode = null;

			// UI controls contained by this form.
			//
			private System.Windows.Forms.Label labelNodes;

			/// <summary>
			/// Scratch tree view the user edits; its nodes are handed to the real tree view only in
			/// buttonOk_Click.
			/// </summary>
			internal ElredorTreeView elredorTreeViewNodes;
			private System.Windows.Forms.Button buttonAddRoot;
			private System.Windows.Forms.Button buttonAddChild;
			private System.Windows.Forms.Button buttonDelete;
			private System.Windows.Forms.Label labelImage;
			private TreeViewComboBox comboBoxImage;
			private System.Windows.Forms.Label labelSelectedImage;
			private TreeViewComboBox comboBoxSelectedImage;
			private System.Windows.Forms.GroupBox groupBox;
			private System.Windows.Forms.Button buttonOk;
			private System.Windows.Forms.Button buttonCancel;

			// Keep a reference to our ImageList around, so that we can take
			// apart its contents as necessary.
			//
			private System.Windows.Forms.ImageList internalImageList = null;

			private System.Windows.Forms.PropertyGrid propertyGrid;
			private System.Windows.Forms.Label labelNodeProperties;

			public ElredorTreeNodeCollectionForm(System.ComponentModel.Design.CollectionEditor editor) : base(editor)
			{
				this.editor = (ElredorTreeNodeCollectionEditor)editor;

				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
			}

			//
			// Accessors
			//

			/// <summary>
			/// Property to allow setting and retrieving our "next
			/// node number" variable.
			/// </summary>
			/// 
			private int NextNodeNumber
			{
				get
				{
					return (nextNodeNumber);
				}
				set
				{
					nextNodeNumber = value;
				}
			}

			//
			// Methods
			//

			/// <summary>
			/// Add a new node to our tree view, whose
			/// text is guaranteed to be unique.
			/// </summary>
			/// 
			/// <param name="parent"> If this parameter is not null it is expanded; the node is always added under
			/// the tree view's list of nodes.</param>
			private void AddRootNode(ElredorTreeNode parent)
			{
				// Whatever parent is passed, the node goes into the scratch tree's top-level
				// collection; the counter is advanced first, so successive presses yield Node0,
				// Node1 and so on.
				ElredorTreeNode child = null;

				// Generate a unique node name.
				//
				string nodeName = "Node";
				int extender = NextNodeNumber;
				NextNodeNumber += 1;

				if (parent == null)
				{
					// Add the new node to the tree view's root
					// node collection.
					//
					child = elredorTreeViewNodes.Nodes.Add((nodeName + (extender.ToString())));
				}
				else
				{
					// Add the new node to the tree view's root
					// node collection and expand the parent.
					//
					child = elredorTreeViewNodes.Nodes.Add((nodeName + extender.ToString()));
					parent.Expand();
				}

				// We created a new node, so select it.
				//
				if (child != null)
				{
					// The new node is selected and scrolled into view, then the node-specific
					// controls are enabled.
					elredorTreeViewNodes.SelectedNode = child;
					ElredorTreeNode selectedNode = elredorTreeViewNodes.SelectedNode;
					elredorTreeViewNodes.MoveVerticalScrollToSpecificNode(selectedNode);

					// Select this current node, so we keep a reference to the appropriate object.
					//
					currentNode = child;

					// The current node has changed, so fill in the ImageList form stuff.
					//
					this.buttonAddChild.Enabled = true;
					this.buttonDelete.Enabled = true;
					this.labelImage.Enabled = true;
					this.comboBoxImage.Enabled = true;
					this.labelSelectedImage.Enabled = true;
					this.comboBoxSelectedImage.Enabled = true;
				}
			}

			/// <summary>
			/// Add a new node to our tree view, whose
			/// text is guaranteed to be unique.
			/// </summary>
			/// 
			/// <param name="parent"> The node under which to add. If this parameter is null then the node is added under
			/// the tree view's list of nodes.</param>
			private void Add(ElredorTreeNode parent)
			{
				// With a parent, the node goes into the parent's children and the parent is
				// expanded so the new child shows.
				ElredorTreeNode child = null;
				string nodeName = "Node";
				int extender;

				if (parent == null)
				{
					// Add the new node to the tree view's root
					// node collection.

					extender = NextNodeNumber;
					NextNodeNumber += 1;
					child = elredorTreeViewNodes.Nodes.Add((nodeName + (extender.ToString())));
				}
				else
				{
					// Add a new node to the parent node's nodes collection
					// put the child node as selected node. 

					extender = NextNodeNumber;
					NextNodeNumber += 1;
					child = parent.Nodes.Add((nodeName + extender.ToString()));
					parent.Expand();
				}

				// We created a new node, so select it.
				//
				if (child != null)
				{
					elredorTreeViewNodes.SelectedNode = child;

					// Select this current node, so we keep a reference to the appropriate object.
					//
					currentNode = child;

					// Repaints the scratch tree whenever this node's text changes.
					child.TextChanged += new EventHandler(elredorTreeNode_TextChanged);
				}
			}

			/// <summary>
			/// Combo item 0 is "(Default)", so item = index + 1: ImageIndex -1 shows item 0 and
			/// ImageIndex 2 shows item 3. Nothing is set unless both combos have an image list.
			/// </summary>
			private void SetNodeProps(ElredorTreeNode node)
			{
				if (comboBoxImage.ImageList != null && comboBoxSelectedImage.ImageList != null)
				{
					comboBoxImage.SelectedIndex = node.ImageIndex + 1;
					comboBoxSelectedImage.SelectedIndex = node.SelectedImageIndex + 1;
				}
			}

			/// <summary>
			/// When the editor loads a value, no node is current yet, so controls that act on a
			/// node are disabled until AfterSelect runs.
			/// </summary>
			protected override void OnEditValueChanged()
			{
				if (EditValue != null)
				{
					this.currentNode = null;
					this.buttonAddChild.Enabled = false;
					this.buttonDelete.Enabled = false;
					this.labelImage.Enabled = false;
					this.comboBoxImage.Enabled = false;
					this.labelSelectedImage.Enabled = false;
					this.comboBoxSelectedImage.Enabled = false;
				}
			}

			private void buttonAddRoot_Click(object sender, System.EventArgs e)
			{
				AddRootNode(null);
			}

			private void buttonAddChild_Click(object sender, System.EventArgs e)
			{
				Add(currentNode);
			}

			/// <summary>
			/// Picks the next selection before and after removing currentNode. Removal renumbers
			/// the siblings, so deleting index 1 of three children selects the former index 2, now
			/// at 1; the last of several children, or an only child, passes the selection to the
			/// parent; a top-level node passes it to the next sibling, or to the previous one when
			/// it was last.
			/// </summary>
			private void buttonDelete_Click(object sender, System.EventArgs e)
			{
				if (currentNode.Parent != null)
				{
					if (currentNode.Parent.Nodes.Count - 1 > 0)
					{
						if (currentNode.Parent.Nodes[currentNode.Parent.Nodes.Count - 1] != currentNode)
						{
							// Remove node from tree
							// Select the node that took its place

							ElredorTreeNode temp = currentNode.Parent;
							int oldIndex = currentNode.index;
							currentNode.Parent.Nodes.Remove(currentNode);
							elredorTreeViewNodes.SelectedNode = temp.Nodes[oldIndex];
							currentNode = elredorTreeViewNodes.SelectedNode;
						}
						else
						{
							ElredorTreeNode temp = currentNode.Parent;
							currentNode.Parent.Nodes.Remove(currentNode);
							elredorTreeViewNodes.SelectedNode = temp;
							currentNode = elredorTreeViewNodes.SelectedNode;
						}
					}
					else
					{
						currentNode.Parent.Nodes.Remove(currentNode);
						elredorTreeViewNodes.SelectedNode = currentNode.Parent;
						currentNode = elredorTreeViewNodes.SelectedNode;
					}
				}
				else
				{
					if (currentNode.NextNode != null)
					{
						ElredorTreeNode temp = currentNode.NextNode;
						elredorTreeViewNodes.Nodes.Remove(currentNode);
						currentNode = temp;
						elredorTreeViewNodes.SelectedNode = currentNode;
					}
					else
					{
						elredorTreeViewNodes.Nodes.Remove(currentNode);
						if (elredorTreeViewNodes.Nodes.Count > 0)
						{
							currentNode = currentNode.PrevNode;
							elredorTreeViewNodes.SelectedNode = currentNode;
						}
					}
				}

				// Scrolls the new selection into view if it is hidden.
				if (elredorTreeViewNodes.SelectedNode != null && !elredorTreeViewNodes.SelectedNode.IsVisible)
				{
					elredorTreeViewNodes.MoveVerticalScrollToSpecificNode(elredorTreeViewNodes.SelectedNode);
				}

				// With the tree empty, only Add Root stays usable.
				if (elredorTreeViewNodes.Nodes.Count == 0)
				{
					currentNode = null;
					this.buttonAddRoot.Enabled = true;
					this.buttonAddChild.Enabled = false;
					this.buttonDelete.Enabled = false;
					this.labelImage.Enabled = false;
					this.comboBoxImage.Enabled = false;
					this.labelSelectedImage.Enabled = false;
					this.comboBoxSelectedImage.Enabled = false;
				}

				elredorTreeViewNodes.Invalidate();
			}

			/// <summary>
			/// The edited tree view comes from the editor's context. When it is sorted, the scratch
			/// nodes are sorted first, then handed over through SetNodes and collapsed;
			/// OnComponentChanged tells the designer the component changed. Cancel has no handler
			/// of its own, so only this path pushes nodes to the edited tree.
			/// </summary>
			private void buttonOk_Click(object sender, System.EventArgs e)
			{
				ElredorTreeView gui;

				// Copy out all nodes from our temporary tree, and place
				// those into the actual tree's nodes collection.
				//
				object[] nodes = new object[elredorTreeViewNodes.Nodes.Count];
				int i;

				for (i = 0; i < nodes.Length; ++i)
				{
					nodes[i] = (ElredorTreeNode)elredorTreeViewNodes.Nodes[i].Clone();
				}

				gui = (ElredorTreeView)editor.Context.Instance;

				if (gui.Sorted)
					gui.SortNodes(elredorTreeViewNodes.Nodes);

				gui.SetNodes(elredorTreeViewNodes.Nodes);
				gui.CollapseAll();

				editor.Context.OnComponentChanged();
				gui.Invalidate();
			}

			/// <summary>
			/// Reverses the offset in SetNodeProps: item 0 gives -1 and item 3 gives ImageIndex 2.
			/// </summary>
			private void comboBoxImage_SelectedIndexChanged(object sender, System.EventArgs e)
			{
				if (currentNode != null)
				{
					currentNode.ImageIndex = this.comboBoxImage.SelectedIndex - 1;
					elredorTreeViewNodes.Invalidate();
				}
			}

			private void comboBoxSelectedImage_SelectedIndexChanged(object sender, System.EventArgs e)
			{
				if (currentNode != null)
				{
					currentNode.SelectedImageIndex = this.comboBoxSelectedImage.SelectedIndex - 1;
					elredorTreeViewNodes.Invalidate();
				}
			}

			private void elredorTreeNode_TextChanged(object sender, System.EventArgs e)
			{
				elredorTreeViewNodes.Invalidate();
			}

			/// <summary>
			/// currentNode is null on the first selection after loading or after the tree was
			/// emptied, so the buttons are enabled here; the image controls are enabled only when
			/// an image list is present.
			/// </summary>
			private void treeViewNodes_AfterSelect(object sender, ElredorTreeViewEventArgs e)
			{
				ElredorTreeNode node;

				if (currentNode == null)
				{
					this.buttonAddRoot.Enabled = true;
					this.buttonAddChild.Enabled = true;
					this.buttonDelete.Enabled = true;
					if (internalImageList != null)
					{
						this.labelImage.Enabled = true;
						this.comboBoxImage.Enabled = true;
						this.labelSelectedImage.Enabled = true;
						this.comboBoxSelectedImage.Enabled = true;
						comboBoxImage.SelectedIndex = 0;
						comboBoxSelectedImage.SelectedIndex = 0;
					}
				}

				node = e.Node;
				currentNode = node;
				elredorTreeViewNodes.SelectedNode = currentNode;
				SetNodeProps(node);
				// Binds the property grid to the selected node so its other properties can be
				// edited.
				propertyGrid.SelectedObject = node;
			}

			/// <summary>
			/// Fills the scratch tree with the edited tree's nodes and selects the first one.
			/// </summary>
			private void Form1_Load(object sender, System.EventArgs e)
			{
				ElredorTreeView tvc;

				tvc = (ElredorTreeView)editor.Context.Instance;

				if (tvc != null)
				{
					elredorTreeViewNodes.SetNodes(tvc.Nodes);
				}

				if (elredorTreeViewNodes.Nodes.Count > 0)
				{
					elredorTreeViewNodes.SelectedNode = elredorTreeViewNodes.Nodes[0];
					elredorTreeViewNodes.Focus();
				}

				// With an image list, each combo gets "(Default)" and then one item per image, so
				// item i + 1 shows image i.
				if (tvc.ImageList != null)
				{
					comboBoxImage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
					comboBoxSelectedImage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

					internalImageList = tvc.ImageList;

					elredorTreeViewNodes.ImageList = tvc.ImageList;
					elredorTreeViewNodes.SelectedImageIndex = tvc.SelectedImageIndex;
					elredorTreeViewNodes.ImageIndex = tvc.ImageIndex;

					int i;

					comboBoxImage.ImageList = internalImageList;
					comboBoxImage.Items.Clear();
					comboBoxImage.Items.Add(new TreeViewComboBoxItem("(Default)"));
					for (i = 0; i < internalImageList.Images.Count; i++)
					{
						comboBoxImage.Items.Add(new TreeViewComboBoxItem(i + "", i));
					}

					comboBoxSelectedImage.ImageList = internalImageList;
					comboBoxSelectedImage.Items.Clear();
					comboBoxSelectedImage.Items.Add(new TreeViewComboBoxItem("(Default)"));
					for (i = 0; i < internalImageList.Images.Count; i++)
					{
						comboBoxSelectedImage.Items.Add(new TreeViewComboBoxItem(i + "", i));
					}

					comboBoxImage.SelectedIndex = 0;
					comboBoxSelectedImage.SelectedIndex = 0;
				}
				else
				{
					// Without an image list, the scratch tree and each of its top-level nodes are
					// reset to image index -1 and the combos are emptied and disabled.
					elredorTreeViewNodes.ImageList = null;
					elredorTreeViewNodes.SelectedImageIndex = -1;
					elredorTreeViewNodes.ImageIndex = -1;
					comboBoxImage.ImageList = null;
					comboBoxSelectedImage.ImageList = null;
					comboBoxSelectedImage.Items.Clear();
					comboBoxImage.Items.Clear();
					comboBoxImage.Enabled = false;
					comboBoxSelectedImage.Enabled = false;
					ElredorTreeNodeCollection nodes = elredorTreeViewNodes.Nodes;
					foreach (ElredorTreeNode node in nodes)
					{
						node.SelectedImageIndex = -1;
						node.ImageIndex = -1;
					}
				}

			}

			#region Windows Form Designer generated code

			/// <summary>
			/// Lays out the dialog and wires the AfterSelect, button, combo and Load handlers; OK
			/// and Cancel close the dialog through their DialogResult values.
			/// </summary>
			private void InitializeComponent()
			{
				this.labelNodes = new System.Windows.Forms.Label();
				this.elredorTreeViewNodes = new ElredorTreeView();
				this.buttonAddRoot = new System.Windows.Forms.Button();
				this.buttonAddChild = new System.Windows.Forms.Button();
				this.buttonDelete = new System.Windows.Forms.Button();
				this.labelImage = new System.Windows.Forms.Label();
				this.comboBoxImage = new TreeViewComboBox();
				this.labelSelectedImage = new System.Windows.Forms.Label();
				this.comboBoxSelectedImage = new TreeViewComboBox();
				this.groupBox = new System.Windows.Forms.GroupBox();
				this.buttonOk = new System.Windows.Forms.Button();
				this.buttonCancel = new System.Windows.Forms.Button();
				this.propertyGrid = new System.Windows.Forms.PropertyGrid();
				this.labelNodeProperties = new System.Windows.Forms.Label();
				this.SuspendLayout();
				// 
				// labelNodes
				// 
				this.labelNodes.AutoSize = true;
				this.labelNodes.Location = new System.Drawing.Point(8, 8);
				this.labelNodes.Name = "labelNodes";
				this.labelNodes.Size = new System.Drawing.Size(101, 16);
				this.labelNodes.TabIndex = 0;
				this.labelNodes.Text = "Select node to edit:";
				// 
				// elredorTreeViewNodes
				// 
				this.elredorTreeViewNodes.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
				this.elredorTreeViewNodes.HideSelection = false;
				this.elredorTreeViewNodes.ImageIndex = -1;
				this.elredorTreeViewNodes.LabelEdit = true;
				this.elredorTreeViewNodes.Location = new System.Drawing.Point(8, 24);
				this.elredorTreeViewNodes.Name = "elredorTreeViewNodes";
				this.elredorTreeViewNodes.SelectedImageIndex = -1;
				this.elredorTreeViewNodes.Size = new System.Drawing.Size(312, 264);
				this.elredorTreeViewNodes.TabIndex = 1;
				this.elredorTreeViewNodes.AfterSelect += new ElredorTreeView.ElredorTreeViewEventHandler(this.treeViewNodes_AfterSelect);
				// 
				// buttonAddRoot
				// 
				this.buttonAddRoot.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
				this.buttonAddRoot.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.buttonAddRoot.Location = new System.Drawing.Point(8, 296);
				this.buttonAddRoot.Name = "buttonAddRoot";
				this.buttonAddRoot.Size = new System.Drawing.Size(100, 23);
				this.buttonAddRoot.TabIndex = 2;
				this.buttonAddRoot.Text = "Add &Root";
				this.buttonAddRoot.Click += new System.EventHandler(this.buttonAddRoot_Click);
				// 
				// buttonAddChild
				// 
				this.buttonAddChild.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
				this.buttonAddChild.Enabled = false;
				this.buttonAddChild.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.buttonAddChild.Location = new System.Drawing.Point(114, 296);
				this.buttonAddChild.Name = "buttonAddChild";
				this.buttonAddChild.Size = new System.Drawing.Size(100, 23);
				this.buttonAddChild.TabIndex = 3;
				this.buttonAddChild.Text = "Add &Child";
				this.buttonAddChild.Click += new System.EventHandler(this.buttonAddChild_Click);
				// 
				// buttonDelete
				// 
				this.buttonDelete.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
				this.buttonDelete.Enabled = false;
				this.buttonDelete.Location = new System.Drawing.Point(220, 296);
				this.buttonDelete.Name = "buttonDelete";
				this.buttonDelete.Size = new System.Drawing.Size(100, 23);
				this.buttonDelete.TabIndex = 4;
				this.buttonDelete.Text = "&Delete";
				this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
				// 
				// labelImage
				// 
				this.labelImage.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
				this.labelImage.AutoSize = true;
				this.labelImage.Enabled = false;
				this.labelImage.Location = new System.Drawing.Point(8, 328);
				this.labelImage.Name = "labelImage";
				this.labelImage.Size = new System.Drawing.Size(39, 16);
				this.labelImage.TabIndex = 7;
				this.labelImage.Text = "Image:";
				// 
				// comboBoxImage
				// 
				this.comboBoxImage.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
				this.comboBoxImage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
				this.comboBoxImage.Enabled = false;
				this.comboBoxImage.ImageList = null;
				this.comboBoxImage.Location = new System.Drawing.Point(8, 344);
				this.comboBoxImage.Name = "comboBoxImage";
				this.comboBoxImage.Size = new System.Drawing.Size(112, 21);
				this.comboBoxImage.TabIndex = 8;
				this.comboBoxImage.SelectedIndexChanged += new System.EventHandler(this.comboBoxImage_SelectedIndexChanged);
				// 
				// labelSelectedImage
				// 
				this.labelSelectedImage.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
				this.labelSelectedImage.AutoSize = true;
				this.labelSelectedImage.Enabled = false;
				this.labelSelectedImage.Location = new System.Drawing.Point(136, 328);
				this.labelSelectedImage.Name = "labelSelectedImage";
				this.labelSelectedImage.Size = new System.Drawing.Size(86, 16);
				this.labelSelectedImage.TabIndex = 9;
				this.labelSelectedImage.Text = "Selected Image:";
				// 
				// comboBoxSelectedImage
				// 
				this.comboBoxSelectedImage.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
				this.comboBoxSelectedImage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
				this.comboBoxSelectedImage.Enabled = false;
				this.comboBoxSelectedImage.ImageList = null;
				this.comboBoxSelectedImage.Location = new System.Drawing.Point(136, 344);
				this.comboBoxSelectedImage.Name = "comboBoxSelectedImage";
				this.comboBoxSelectedImage.Size = new System.Drawing.Size(121, 21);
				this.comboBoxSelectedImage.TabIndex = 10;
				this.comboBoxSelectedImage.SelectedIndexChanged += new System.EventHandler(this.comboBoxSelectedImage_SelectedIndexChanged);
				// 
				// groupBox
				// 
				this.groupBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
				this.groupBox.Location = new System.Drawing.Point(8, 369);
				this.groupBox.Name = "groupBox";
				this.groupBox.Size = new System.Drawing.Size(568, 7);
				this.groupBox.TabIndex = 11;
				this.groupBox.TabStop = false;
				// 
				// buttonOk
				// 
				this.buttonOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
				this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
				this.buttonOk.Location = new System.Drawing.Point(408, 385);
				this.buttonOk.Name = "buttonOk";
				this.buttonOk.TabIndex = 12;
				this.buttonOk.Text = "OK";
				this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
				// 
				// buttonCancel
				// 
				this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
				this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				this.buttonCancel.Location = new System.Drawing.Point(488, 385);
				this.buttonCancel.Name = "buttonCancel";
				this.buttonCancel.TabIndex = 13;
				this.buttonCancel.Text = "Cancel";
				// 
				// propertyGrid
				// 
				this.propertyGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
				this.propertyGrid.CommandsVisibleIfAvailable = true;
				this.propertyGrid.LargeButtons = false;
				this.propertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
				this.propertyGrid.Location = new System.Drawing.Point(328, 24);
				this.propertyGrid.Name = "propertyGrid";
				this.propertyGrid.Size = new System.Drawing.Size(248, 339);
				this.propertyGrid.TabIndex = 14;
				this.propertyGrid.Text = "propertyGrid";
				this.propertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
				this.propertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
				// 
				// labelNodeProperties
				// 
				this.labelNodeProperties.AutoSize = true;
				this.labelNodeProperties.Location = new System.Drawing.Point(328, 8);
				this.labelNodeProperties.Name = "labelNodeProperties";
				this.labelNodeProperties.Size = new System.Drawing.Size(88, 16);
				this.labelNodeProperties.TabIndex = 15;
				this.labelNodeProperties.Text = "Node properties:";
				// 
				// Form1
				// 
				this.AcceptButton = this.buttonOk;
				this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
				this.CancelButton = this.buttonCancel;
				this.ClientSize = new System.Drawing.Size(584, 437);
				this.ControlBox = false;
				this.Controls.Add(this.labelNodeProperties);
				this.Controls.Add(this.labelSelectedImage);
				this.Controls.Add(this.labelImage);
				this.Controls.Add(this.labelNodes);
				this.Controls.Add(this.propertyGrid);
				this.Controls.Add(this.buttonCancel);
				this.Controls.Add(this.buttonOk);
				this.Controls.Add(this.groupBox);
				this.Controls.Add(this.comboBoxSelectedImage);
				this.Controls.Add(this.comboBoxImage);
				this.Controls.Add(this.buttonDelete);
				this.Controls.Add(this.buttonAddChild);
				this.Controls.Add(this.buttonAddRoot);
				this.Controls.Add(this.elredorTreeViewNodes);
				this.MaximizeBox = false;
				this.MinimizeBox = false;
				this.MinimumSize = new System.Drawing.Size(592, 464);
				this.Name = "Form1";
				this.ShowInTaskbar = false;
				this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
				this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
				this.Text = "ElredorTreeNode Editor";
				this.Load += new System.EventHandler(this.Form1_Load);
				this.ResumeLayout(false);

			}
			#endregion
		}
	}

	/// <summary>
	/// Lets the designer serializer write a node as a call to its parameterless constructor.
	/// </summary>
	class ElredorTreeNodeConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				return true;
			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) && value is ElredorTreeNode)
			{
				System.Reflection.ConstructorInfo ci = typeof(ElredorTreeNode).GetConstructor(new Type[] { });
				if (ci != null)
				{
					// isComplete is false, so the serializer writes the node's remaining
					// properties as separate assignments after construction.
					return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, null, false);
				}
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

	}
}
