using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing;
using Weltador.Elredor.Core;
using Weltador.Elredor.ThemeManager;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ElredorDataGridNode : ElredorDataGridItemBase
	{
		#region internal variables
		internal bool expanded = false;
		internal bool visible = true;
		
		internal short height;
		internal short startPos;
		internal int index;
		internal int childs;
		internal int nodeTextX = 0;	 
		internal int nodeTextWidth = 0;

		internal string key;
	    internal ElredorDataGridRow dataRow = null;
		internal ElredorDataGridNode parent = null;
		internal ElredorDataGridNodeCollection nodes = null;

		internal ElredorDataGridNodeSummaries summeries = new ElredorDataGridNodeSummaries();	
		internal string text = String.Empty;
		internal Rectangle expandRect = Rectangle.Empty;
	    #endregion		

		#region creation and destruction
		/// <summary>
		/// Default ctor.
		/// </summary>
		ElredorDataGridNode()
		{
	  		// Height starts at the themed row height scaled for DPI.
	  		height = (short)ElredorDPIUtilities.Scale(ElredorThemedStyles.DataGrid.RowHeight);
	    }

		/// <summary>
		/// Creates a new instance of ElredorDataGridNode
		/// </summary>
   		/// <param name="text">text of the node</param>
	    public ElredorDataGridNode(string text) : this()
		{		
			this.text = text;
		 }
	  
		/// <summary>
		/// Creates a new instance of ElredorDataGridNode
		/// </summary>
   		/// <param name="text">text of the node</param>
        /// <param name="expanded">initial expanded state</param>
	    public ElredorDataGridNode(string text, bool expanded) : this(text)
		{		
			this.expanded = expanded;
	     }
		
		/// <summary>
		/// Creates a new instance of ElredorDataGridNode
		/// </summary>
		/// <param name="text">text of the node</param>
        /// <param name="key">key of the node</param>
        internal ElredorDataGridNode(string text, string key) : this(text)
		{		
			this.key = key;
		}

		/// <summary>
		/// Creates a new instance of ElredorDataGridNode
		/// </summary>
   		/// <param name="text">text of the node</param>
        /// <param name="key">key of the node</param>
        /// <param name="expanded">initial expanded state</param>
        internal ElredorDataGridNode(string text, string key, bool expanded) : this(text)
		{		
			// Chains to the text-only constructor, so the key and the expanded state are set here.
			this.key = key;
			this.expanded = expanded;
		}
	    #endregion

		/// <summary>
		/// return an summeries object for this node
		/// </summary>
		public ElredorDataGridNodeSummaries Summaries
		{
			get
			{
				return summeries;
			}
		}

		/// <summary>
		/// return the row for this node
		/// </summary>
		public ElredorDataGridRow Row
		{
			get
			{
				return dataRow;
			}
		}
		
		/// <summary>
		/// Get/Set the visibility
		/// </summary>
		public bool Visible
		{
			set
			{
				this.visible = value;
				// Only flags a bitmap redraw, and only when the node is attached to a grid with
				// rows.
				if(nodes != null && nodes.grid.rows != null)
					nodes.grid.redrawBitmaps = true;
			}		
			get
			{
				return this.visible;
			}				
		}
		
		/// <summary>
        /// index of the node
		/// </summary>
		public int Index
		{
			get
			{	
				return this.index;
			}
		} 
				
		/// <summary>
		/// text of the node
		/// </summary>
		[Localizable(true)]
		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				this.text = value;
			}
		}
		
		/// <summary>
		/// is the node expanded or collapsed
		/// </summary>
		public bool Expanded
		{
			get
			{
				return expanded;
			}
			set
			{
                // Expanding or collapsing only runs on a real change, so setting the same value
                // twice does not duplicate entries in the list.
                bool setOnFirstPos = (this.expanded != value);

				expanded = value;
			
                if (setOnFirstPos)
				{  
					if(expanded)
					{
						ExpandNode();
                        if (nodes._Expanded != null)
                        {
                            // The event gets this node on expand and null on collapse.
                            nodes._Expanded(this, null);
                        }
                    }
					else
					{
						CollapsNode();
                        if (nodes._Expanded != null)
                        {
                            nodes._Expanded(null, null);
                        }
                    }

					if(nodes.grid.properties.gridType == ElredorDataGridType.TreeStyleGroupType)
						RecalcSummeryAlignments();
				}
			}
		}

		/// <summary>
		/// set the height of the node
		/// </summary>
		internal short NodeHeight
		{
			get
			{
				return height;
			}
			set
			{
				bool heightChange = (height != value);
				height = value;
				// Notifies only on a real change. Needs the node to be attached to a grid with
				// rows.
				if(heightChange && nodes.grid.rows._RowHeightChange != null)
				    nodes.grid.rows._RowHeightChange(this, null);
			}
		}

		/// <summary>
		/// recalc the pos of the 'vertical' summeries
		/// </summary>
		private void RecalcSummeryAlignments()
		{
			ArrayList expNodes = nodes.grid.expandedNodes;
			if(nodes.grid.properties.summeryAlign == ElredorDataGridSummeryAlign.Vertical && expNodes.Count > 0)
			{
				int[] summeryArr = nodes.grid.rows.treeStyleGroup.childsSummeryPosArr;
				int level;
				int startLevel = nodes.level;
				int distance = nodes.childParentDistance;
				ArrayList excludeList = new ArrayList();
				ElredorDataGridNode current = null;
				for(int n = 0; n < expNodes.Count; n++)
				{
					current = (ElredorDataGridNode)expNodes[n];
					level = current.nodes.level;
                    
					// Only group nodes deeper than this node count. The first node seen at a level
					// resets that level to the level above plus the distance. If any node's text
					// needs more room, that level widens and every deeper level shifts by the same
					// spacing. Example: positions [100, 120, 140], distance 20, and a level 1 node
					// needs 180, giving [100, 180, 200].
					if(current.dataRow == null && level > startLevel)
					{
						if(!excludeList.Contains(level))
						{	
							summeryArr[level] = summeryArr[level-1] + distance;
							excludeList.Add(level);
						}
						
						int rest = current.CalcSummeryAlignment();
						if(summeryArr[level] < rest)
						{
							summeryArr[level] = rest;
							for(int c = level + 1; c < summeryArr.Length; c++)
							{	
								summeryArr[c] = summeryArr[c-1] + distance;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// recalc the pos of the 'vertical' summeries
		/// </summary>
		private void RecalcSummeryAlignmentsEx()
		{
			int[] summeryArr = nodes.grid.rows.treeStyleGroup.childsSummeryPosArr;
			// Needs at least one child. Level 0 is skipped because it has no level above it.
			int level = nodes[0].nodes.level;
	
			if(level > 0)
			{
				summeryArr[level] = summeryArr[level-1] + nodes.childParentDistance;

				ElredorDataGridNode current = null;
				for(int n = 0; n < nodes.Count; n++) 
				{
					current = nodes[n];
				
					if(current.dataRow == null)
					{
						int rest = current.CalcSummeryAlignment();
						if(summeryArr[level] < rest)
							summeryArr[level] = rest;
					}
				}
			}
		}

		/// <summary>
		/// calc the position needed by the node's text and item count
		/// </summary>
		/// <returns>the position in pixels</returns>
		internal int CalcSummeryAlignment()
		{
			ElredorDataGridComponentProperties prop = nodes.grid.properties;
			// Top-level nodes take their child offset from the tree-style group.
			ElredorDataGridNodeCollection parent = (this.parent == null ? nodes.grid.rows.treeStyleGroup : this.parent.nodes);
		
			// Builds a caption such as "Name  (3 Items)". The singular form is used for 0 and 1.
			string text = this.text + "  (" + childs + " Item";
			if(childs > 1)
				text += "s";
			
			text += ")";

			// Example: text width 90, header 20, child offset 30, tree offset 10, plus 16 gives
			// 166 pixels.
			return (int)prop.ctrl.gGrid.MeasureString(text, prop.ctrl.Font).Width + prop.rowHeaderWidth + parent.childsPosition + prop.ctrl.treeOffset + 16; 
		}

		/// <summary>
		/// return the path to this node
		/// </summary>
		public string Path
		{
			get
			{
				string retval = "";
				for(ElredorDataGridNode node = parent; node != null; node = node.parent)
				{
					// Holds the ancestor keys only, root first, each followed by a backslash.
					// Parents "A" then "B" give "A\B\". A top-level node gives an empty string.
					retval = retval.Insert(0, node.key + "\\");
				}
				return retval;
			}
		}

		/// <summary>
		/// return the node's parent
		/// </summary>
		public ElredorDataGridNode Parent
		{
			get
			{
				return parent;
			}
		}

		/// <summary>
		/// get the node's children
		/// </summary>
		[Editor(typeof(CollectionEditor), typeof(UITypeEditor)), Category("Behavior"), Description("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ElredorDataGridNodeCollection Nodes
		{
			get
			{
				return nodes;
			}
		}

		/// <summary>
		/// count all expanded childs recursivly and return number
		/// </summary>
		/// <returns>number of expanded child nodes</returns>
		internal int GetExpandedNodeCount()
		{
			int retval = 0;
			// A collapsed node counts 0. The node itself is never counted.
			if(expanded)
			{
				retval = nodes.Count;
				for(int cnt = 0; cnt < nodes.Count; cnt++)
					retval += nodes[cnt].GetExpandedNodeCount();
			}
			return retval;
		}

		/// <summary>
		/// reset the node to the initial state after a clear operation
		/// </summary>
		internal void ResetAfterClear()
		{
			// Marks the node as expanded whatever its earlier state was.
			ExpandNode();
		}

		/// <summary>
		/// returns the default forecolor taking conditional format into account 
		/// </summary>
		/// <returns>the forecolor to use</returns>
		internal Color GetDefaultForeColor()
		{
			Color foreColor = ForeColor;
			// Colours are compared by ARGB value because Color equality also compares names. A
			// node colour equal to the grid default falls back to the control's node colour.
			if(foreColor.ToArgb() != nodes.grid.properties.ForeColor.ToArgb()) 
				return ForeColor;
			
			return nodes.grid.properties.ctrl.nodeForeColor;
		}

		/// <summary>
		/// Font of the node or row
		/// </summary>
		/// <returns>the font to use</returns>
		internal Font GetDefaultFont()
		{
			if(Font != null)
				return Font;
			
			return nodes.grid.properties.ctrl.Font;
		}

		/// <summary>
		/// returns the default backcolor
		/// </summary>
		/// <returns>the backcolor to use</returns>
		internal Color GetDefaultBackColor(bool isSelected)
		{
			// Selection colour overrides any node colour.
			if(isSelected)
				return nodes.grid.properties.ctrl._SelectedColor;
			
			Color backColor = BackColor;
			if(backColor.ToArgb() != nodes.grid.properties.BackColor.ToArgb())
				return BackColor;

			return nodes.grid.properties.treeBackColor;
		}

		/// <summary>
		/// expand node
		/// </summary>
		internal void ExpandNode()
		{
			// If this node is not in the list, IndexOf gives -1 and the children are inserted from
			// position 0.
			int baseRow = nodes.expandedNodes.IndexOf(this);
            int childCount = baseRow + 1;
			
			expanded = true;
			ExpandNode(baseRow, ref childCount);
		}

		/// <summary>
		/// collaps node
		/// </summary>
		internal void CollapsNode()
		{
			expanded = false;
			CollapsNode(nodes.expandedNodes.IndexOf(this));
		}

		/// <summary>
		/// inner impl. of expanding the nodes
		/// </summary>
		/// <param name="index">position of the node in the expanded list</param>
		/// <param name="childCount">insert position of the next child</param>
		private void ExpandNode(int index, ref int childCount)
		{
			ElredorDataGridNode node = null;
			ArrayList arr = nodes.expandedNodes;
			for (int cnt = 0; cnt < nodes.Count; cnt++) 
			{
				node = nodes[cnt];
				// childCount is a shared insert cursor, so an expanded child's subtree is inserted
				// before its next sibling.
				arr.Insert(childCount++, node);
				if(node.expanded)
					node.ExpandNode(index + cnt + 1, ref childCount);
			}
		}

		/// <summary>
		/// inner impl. of collapsing the nodes
		/// </summary>
		/// <param name="index">position of the node in the expanded list</param>
		private void CollapsNode(int index)
		{
			ElredorDataGridNode node = null;
			ArrayList arr = nodes.expandedNodes;
			for (int cnt = 0; cnt < nodes.Count; cnt++) 
			{
				// Children always sit directly after their parent in the list, so each pass takes
				// the entry at index+1. Deeper children are removed first, so the next child
				// slides into that slot. Their own expanded flags stay set, and a later expand
				// restores those subtrees.
				node = (ElredorDataGridNode)arr[index+1];
				if(node.expanded)
					node.CollapsNode(index+1);

				arr.RemoveAt(index+1);
			}
		}

		/// <summary>
		/// In- or excluding a node when selection is active
		/// </summary>
		[DefaultValue(false), Browsable(false)]
		public override bool Selected
		{
			get
			{
				return base.Selected;
			}
			set
			{
				// Selection goes through the grid. A detached node ignores the value.
				if(GetGridCtrl() != null)
				{
					if(value)
						GetGridCtrl().selection.nodes.Select(this);
					else
						GetGridCtrl().selection.nodes.Unselect(this);
				}
			}
		}
		
		/// <summary>
		/// Get the associated grid control or null.
		/// </summary>
		/// <returns>the grid control or null</returns>
		internal override ElredorDataGrid GetGridCtrl()
		{
			if(nodes != null && nodes.grid != null && nodes.grid.properties != null)
				return nodes.grid.properties.ctrl;
			return null;
		}
	}
}
