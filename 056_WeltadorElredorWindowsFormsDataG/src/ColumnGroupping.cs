/*
 * A WinForms editor for the grid's column captions, or groups, which are headers that span several
 * columns. The tree shows each caption with its member columns as children. The checkbox list
 * shows every displayed column, and checking one puts it in the selected caption. Each caption
 * stores its members as a comma-separated list of column keys in Fields. Set columnsCaptions,
 * defaultColumns, columns and dataGrid before calling InitColumnsCaption. Edits go straight into
 * those shared collections and raise InitVisibleColumns so the owner can rebuild its visible
 * columns.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Weltador.Elredor.ThemeManager;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
	internal class ColumnGroupping : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Shared collections owned by the grid; this control edits them in place and never creates
		/// them.
		/// </summary>
		internal ElredorDataGridColumnsCaptionCollection columnsCaptions;
		internal ElredorDataGridDisplayingColumns defaultColumns;
		internal ElredorDataGridColumnCollection columns;
		internal ElredorDataGrid dataGrid;

		private System.Windows.Forms.TreeNode groupNode;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel pnlColumnsCaptionButtons;
		private System.Windows.Forms.Button btnCoptionUp;
		private System.Windows.Forms.Button btnCoptionDown;
		private System.Windows.Forms.Button btnAddCaption;
		private System.Windows.Forms.Button btnRemoveCaption;
		/// <summary>
		/// Cleared while the code sets checkboxes itself, so lvwHeaderCaptionFields_ItemCheck
		/// ignores those changes.
		/// </summary>
		private bool isSet = true;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Panel pnlDoubleColumns;
		private System.Windows.Forms.Panel pnlColumnsCaption;
		private System.Windows.Forms.TextBox txtHeaderText;
		private System.Windows.Forms.Label lblGroupName;
		private System.Windows.Forms.ListView lvwHeaderCaptionFields;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.Panel pnlColumnCaptions;
		private System.Windows.Forms.Label lblSelectedColumns;
		private System.Windows.Forms.Label lblGroups;
		private System.Windows.Forms.TreeView treGroups;

		/// <summary>
		/// Back colour taken from the first list item on the first CheckingFields pass, then used
		/// for every column that belongs to a caption.
		/// </summary>
		private Color listItemColumnCapBack = Color.Empty;

		internal event EventHandler InitVisibleColumns;

		/// <summary>
		/// Set on a mouse press in the list and cleared after one handled check change. A check
		/// change with no mouse press since the last handled one is ignored.
		/// </summary>
		private bool bval;
		/// <summary>
		/// True when the list last got focus and false when the tree did; the up and down buttons
		/// use it to choose between moving a column and moving a caption.
		/// </summary>
		private bool bHeaderCaptionFields;

		/// <summary>
		/// Maps each column to its list item so captions can find items by column rather than by
		/// text.
		/// </summary>
		private System.Collections.Hashtable captionItemKeys = new System.Collections.Hashtable();

		public ColumnGroupping()
		{
			InitializeComponent();

			// columns caption
			btnCoptionUp.Click += new EventHandler(btnCoptionUp_Click);
			btnCoptionDown.Click += new EventHandler(btnCoptionDown_Click);
			btnAddCaption.Click += new EventHandler(btnAddCaption_Click);
			btnRemoveCaption.Click += new EventHandler(btnRemoveCaption_Click);
			lvwHeaderCaptionFields.ItemCheck += new ItemCheckEventHandler(lvwHeaderCaptionFields_ItemCheck);
			treGroups.AfterSelect += new TreeViewEventHandler(treGroups_AfterSelect);
			lvwHeaderCaptionFields.MouseDown += new MouseEventHandler(lvwHeaderCaptionFields_MouseDown);
			lvwHeaderCaptionFields.GotFocus +=new EventHandler(lvwHeaderCaptionFields_GotFocus);
			treGroups.GotFocus +=new EventHandler(treColumnsCaption_GotFocus);
		}		
				

		// common methods

		internal void InitColumnsCaption()
        {
            treGroups.Nodes.Clear();
            for (int i = 0; i < columnsCaptions.Count; i++) {
                treGroups.Nodes.Add(columnsCaptions[i].Text).Tag = columnsCaptions[i];
            }
            InitCheckedItems();
            if (treGroups.Nodes.Count > 0)
            {
                treGroups.SelectedNode = treGroups.Nodes[0];
                CheckingFields(columnsCaptions[0]);
            }
            this.pnlColumnsCaption.Enabled = (columnsCaptions.Count > 0);
        }

		// columns caption fields list methods

		internal void ClearItems()
		{
			treGroups.Nodes.Clear();
		}

		/// <summary>
		/// Rebuilds the list from defaultColumns in their current order. Hashtable.Add throws if
		/// the same column appears twice. In design mode, items show DisplayName instead of the
		/// column text. Child nodes are rebuilt only after the list is complete.
		/// </summary>
		private void InitCheckedItems()
		{
			isSet = false;
			ListViewItem item = null;
			lvwHeaderCaptionFields.Items.Clear();
			captionItemKeys.Clear();
			ElredorDataGridColumn column = null;
			for (int i = 0; i < defaultColumns.Count; i++)
			{
				column = defaultColumns[i];
				if (dataGrid.GridDesignMode)
				{
					item = lvwHeaderCaptionFields.Items.Add(DisplayName(column));
				}
				else
				{
					item = lvwHeaderCaptionFields.Items.Add(column.Text);
				}
				item.Tag = column;
				item.BackColor = ElredorThemedStyles.Common.Background;
				item.ForeColor = ElredorThemedStyles.Common.Foreground;
				captionItemKeys.Add(column, item);
			}
			for (int i = 0; i < columnsCaptions.Count; i ++)
			{
				ResetGroupNode(columnsCaptions[i]);
			}
			lvwHeaderCaptionFields.BackColor = ElredorThemedStyles.Common.Background;
			treGroups.ExpandAll();
			isSet = true;
		}

		/// <summary>
		/// Finds the caption's node by its text, so the node text must match group.Text.
		/// txtHeaderText_TextChanged keeps the two in step. Null entries from GetColumns are
		/// skipped.
		/// </summary>
		private void ResetGroupNode(ElredorDataGridColumnsCaption group)
		{
			ArrayList columns = group.GetColumns();
			TreeNode parent = GetNode(group.Text);
			parent.Nodes.Clear();
			for (int i = 0; i < columns.Count; i++)
			{
				if (columns[i] != null)
				{
					parent.Nodes.Add(((ElredorDataGridColumn)columns[i]).Text).Tag = columns[i];
				}
			}
			parent.ExpandAll();
		}

		/// <summary>
		/// Returns the first top-level node whose text equals name exactly, or null if none does;
		/// child nodes are not searched.
		/// </summary>
		private TreeNode GetNode(string name)
		{
			for (int i = 0; i < treGroups.Nodes.Count; i++)
			{
				if (treGroups.Nodes[i].Text.Equals(name))
				{
					return treGroups.Nodes[i];
				}
			}
			return null;
		}

		/// <summary>
		/// Unchecks and recolours every item, then checks the items named in this caption's Fields.
		/// Checked items are moved to the top of the list in Fields order. For example, Fields
		/// "B,A" puts B at 0 and A at 1, with the rest following. Each name is looked up with
		/// IndexOf(name, true) first, then with false.
		/// </summary>
		private void CheckingFields(ElredorDataGridColumnsCaption columnsCaption)
		{
			isSet = false;
			ListViewItem item = null;
			for (int j = 0; j < lvwHeaderCaptionFields.Items.Count; j++)
			{
				item = lvwHeaderCaptionFields.Items[j];
				item.Checked = false;
				if (dataGrid.GridDesignMode)
				{
					item.Text = DisplayName((ElredorDataGridColumn)item.Tag);
				}
				else
				{
					item.Text = ((ElredorDataGridColumn)item.Tag).Text;
				}
				if(listItemColumnCapBack.IsEmpty)
				{
					listItemColumnCapBack = item.BackColor;
				}
				if (IsGrouped((ElredorDataGridColumn)item.Tag))
                {
					item.BackColor = listItemColumnCapBack;
                }
                else
                {
					item.BackColor = ElredorThemedStyles.DataGrid.ColumnHeaderBackground;
                }
			}
			if (!ElredorString.IsEmpty(columnsCaption.Fields))
			{
				string[] columnNames = columnsCaption.Fields.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
				ElredorDataGridColumn column = null;
				ArrayList checkeds = new ArrayList();
				int index = -1;
				for (int i = 0; i < columnNames.Length; i++)
				{
					index = columns.IndexOf(columnNames[i],true);
					if(index == -1)
					{
						index = columns.IndexOf(columnNames[i],false);
					}
					if (index != -1)
					{
						column = columns[index];
						item = (ListViewItem)captionItemKeys[column];
						if (item != null)
						{
							item.Checked = true;
							// A name listed twice in Fields is moved only once.
							if (!checkeds.Contains(item))
							{
								checkeds.Add(item);
							}
						}
					}
				}


				for (int i=0; i < checkeds.Count; i++)
				{
					item = (ListViewItem)checkeds[i];
					lvwHeaderCaptionFields.Items.Remove(item);
					lvwHeaderCaptionFields.Items.Insert(i, item);
				}
			}
			isSet = true;
		}

		/// <summary>
		/// Unchecking removes the key from this caption only. Checking first removes the key from
		/// every other caption, so this path keeps each column in at most one caption. The key is
		/// then appended if it is not already present. Column order is recomputed and listeners are
		/// told in both cases.
		/// </summary>
		private void ResetFields(ElredorDataGridColumnsCaption columnsCaption, ElredorDataGridColumn column, bool isChecked)
		{
			if (!isChecked)
			{
				RemoveFieldFromCaption(columnsCaption, column.Key);
			}
			else
			{
                ElredorDataGridColumnsCaption caption = null;
				for (int i = 0; i < columnsCaptions.Count; i ++)
				{
					caption = columnsCaptions[i];
					if (caption != columnsCaption)
					{
						RemoveFieldFromCaption(caption, column.Key);
					}
				}
				if (Array.IndexOf(columnsCaption.Fields.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries), column.Key) == -1)
				{
					if (!ElredorString.IsEmpty(columnsCaption.Fields))
					{
						columnsCaption.Fields += "," + column.Key;
					}
					else
					{
						columnsCaption.Fields +=column.Key;
					}
				}				
				ResetGroupNode(columnsCaption);
			}
			columnsCaptions.ResetColumnOrder();
			OnInitVisibleColumns();
		}

		/// <summary>
		/// Rebuilds Fields without any entry equal to name, dropping empty entries. For example,
		/// "A,B,C" without B becomes "A,C". An empty Fields is left as it is and its node is not
		/// refreshed.
		/// </summary>
		private void RemoveFieldFromCaption(ElredorDataGridColumnsCaption columnsCaption, string name)
		{
			if(!ElredorString.IsEmpty(columnsCaption.Fields))
			{

				string[] names = columnsCaption.Fields.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
				System.Text.StringBuilder sb = new System.Text.StringBuilder(); 
				int j = 0;
				for (int i = 0; i < names.Length; i++)
				{
					if (names[i] != name)
					{
						if (j > 0) sb.Append(",");
						sb.Append(names[i]);
						j ++;
					} 
				}
				columnsCaption.Fields = sb.ToString();
				ResetGroupNode(columnsCaption);
			}
		}

		private bool IsGrouped(ElredorDataGridColumn column)
		{
			for (int i = 0; i < columnsCaptions.Count; i ++)
			{
				if (columnsCaptions[i].Contains(column)) 
					return true;
			}
			return false;
		}

        /// <summary>
        /// Design-mode label: the key, followed by AttributeName in parentheses when one is set.
        /// For example, "Price(Amount)".
        /// </summary>
        private string DisplayName(ElredorDataGridColumn column)
        {
            string name = column.Key;
            if (!ElredorString.IsEmpty(column.AttributeName))
                name = name + "(" + column.AttributeName + ")";
            return name;
        }


		// event handling 

		private void OnInitVisibleColumns()
		{
			if (InitVisibleColumns != null)
			{
				InitVisibleColumns(this, new EventArgs());
			}
		}


		// instance methods

		private void btnCoptionUp_Click(object sender, EventArgs e)
		{    
			// With the list focused, the selected column moves up one place in both defaultColumns
			// and the list. The move is allowed only if the target index stays inside the
			// caption's span, from start up to start + ColumnCount - 1. For example, with start 3
			// and ColumnCount 2, a column at 4 may move to 3, but a column at 3 may not move to 2.
			if (bHeaderCaptionFields && lvwHeaderCaptionFields.SelectedItems.Count > 0)
			{
				ListViewItem item = lvwHeaderCaptionFields.SelectedItems[0];
				int index = lvwHeaderCaptionFields.Items.IndexOf(item) -1;
				if (index > -1)
				{
					ElredorDataGridColumn col = (ElredorDataGridColumn)item.Tag;
					ElredorDataGridColumnsCaption group = (ElredorDataGridColumnsCaption)groupNode.Tag;
					int column = defaultColumns.IndexOf(col) - 1;
					bool isInt = group.start <=column && group.start + group.ColumnCount > column;
					if (column > -1)
					{
						if (isInt)
						{
							isSet = false;
							ElredorDataGridColumn columnDown = defaultColumns[col.Key];
							defaultColumns.ChangePos(columnDown, column);
							lvwHeaderCaptionFields.Items.Remove(item);
							lvwHeaderCaptionFields.Items.Insert(index, item);
							item.Selected = true;
							OnInitVisibleColumns();
							isSet = true;
						}
					}
				}
			}
			else if (!bHeaderCaptionFields &&groupNode!=null)
			{
				ElredorDataGridColumnsCaption group = (ElredorDataGridColumnsCaption)groupNode.Tag;
				int index = columnsCaptions.IndexOf(group) - 1;

				if (index > -1)
				{
					columnsCaptions.Remove(group);
					columnsCaptions.Insert(index, group);
					columnsCaptions.ResetColumnOrder();
					OnInitVisibleColumns();
					TreeNode node = groupNode;
					treGroups.Nodes.Remove(node);
					treGroups.Nodes.Insert(index, node);
					node.ExpandAll();
					treGroups.SelectedNode = node;
					treGroups.Focus();treGroups.Refresh();
				}
			}
			dataGrid.Refresh();
		}
		
		private void btnCoptionDown_Click(object sender, EventArgs e)
		{    
			// Mirror of the up move. The list index is bounded by defaultColumns.Count, and the
			// target column must stay inside the caption's span.
			if (bHeaderCaptionFields && lvwHeaderCaptionFields.SelectedItems.Count > 0)
			{
				ListViewItem item = lvwHeaderCaptionFields.SelectedItems[0];
				int index = lvwHeaderCaptionFields.Items.IndexOf(item) +1;
				if (defaultColumns.Count > index)
				{
					ElredorDataGridColumn col = (ElredorDataGridColumn)item.Tag;
					ElredorDataGridColumnsCaption group = (ElredorDataGridColumnsCaption)groupNode.Tag;
					int column = defaultColumns.IndexOf(col) + 1;
					bool isInt = group.start <= column && group.start + group.ColumnCount > column;
					if (defaultColumns.Count > column)
					{
						if (isInt)
						{
							isSet = false;
							ElredorDataGridColumn columnUp = defaultColumns[col.Key];
							defaultColumns.ChangePos(columnUp, column);
							lvwHeaderCaptionFields.Items.Remove(item);
							lvwHeaderCaptionFields.Items.Insert(index, item);
							item.Selected = true;
							OnInitVisibleColumns();
							isSet = true;
						}
					}
				}
			}
			else if(!bHeaderCaptionFields && groupNode!=null)
			{
				ElredorDataGridColumnsCaption group = (ElredorDataGridColumnsCaption)groupNode.Tag;
				int index = columnsCaptions.IndexOf(group) + 1;
					// The tree node count stands in for the caption count here, and both must
					// match for this bound to hold.
					if (index < treGroups.Nodes.Count)
					{
						columnsCaptions.Remove(group);
						columnsCaptions.Insert(index, group);
						columnsCaptions.ResetColumnOrder();
						OnInitVisibleColumns();
						TreeNode node = groupNode;
						treGroups.Nodes.Remove(node);
						treGroups.Nodes.Insert(index, node);
						node.ExpandAll();
						treGroups.SelectedNode = node;
						treGroups.Focus();
					}
			}
			dataGrid.Refresh();
		}

		private void btnAddCaption_Click(object sender, EventArgs e)
		{
			// The name starts from the current count; with two groups the new one is "Group2".
			// A name already used by a node moves on to the next number.
			int number = columnsCaptions.Count;
			string name = "Group" + number;
			while (GetNode(name) != null)
			{
				number++;
				name = "Group" + number;
			}
			TreeNode node = treGroups.Nodes.Add(name);
			// The node's Tag holds the caption object that Add returns; every handler reads the
			// caption back from groupNode.Tag.
			node.Tag = columnsCaptions.Add(name);
			treGroups.SelectedNode = node;

			// Caption headers are shown only while at least one caption exists.
			columns.Properties.showColumnsCaption = columnsCaptions.Count > 0;
			this.pnlColumnsCaption.Enabled = (columnsCaptions.Count > 0);
			dataGrid.Refresh();
			treGroups.Focus();
		}

		private void btnRemoveCaption_Click(object sender, EventArgs e)
		{
			if (groupNode != null)
			{
				ElredorDataGridColumnsCaption group = (ElredorDataGridColumnsCaption)groupNode.Tag;
				// BeginUpdate and EndUpdate bracket the removal and reordering so the grid
				// repaints only once, after EndUpdate.
				columns.properties.grid.BeginUpdate();
				group.Expanded = true;
				if (columnsCaptions.Count != 0)
				{
					columnsCaptions.Remove(group);
				}
				treGroups.Nodes.Remove(groupNode);
				// Rebuilds the whole list and every remaining caption's children, because the
				// removed caption's columns are now free.
				InitCheckedItems();
				columns.Properties.showColumnsCaption = columnsCaptions.Count > 0;
				columnsCaptions.ResetColumnOrder();
				columns.properties.grid.EndUpdate();
				dataGrid.Refresh();
				this.pnlColumnsCaption.Enabled = (columnsCaptions.Count > 0);
			}
		}

		/// <summary>
		/// ItemCheck fires before the checkbox changes, so e.NewValue gives the state being
		/// applied. CheckingFields then re-checks and reorders the list with isSet cleared, so its
		/// own changes do not come back through this handler.
		/// </summary>
		private void lvwHeaderCaptionFields_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if (!isSet) return;
			if (!bval) return;
			ElredorDataGridColumnsCaption group = (ElredorDataGridColumnsCaption)groupNode.Tag;
			ResetFields(group, (ElredorDataGridColumn)lvwHeaderCaptionFields.Items[e.Index].Tag, e.NewValue == CheckState.Checked);
			CheckingFields(group);
			bval = false;
			dataGrid.Refresh();
		}


		/// <summary>
		/// A selected column node resolves to its parent caption. Setting txtHeaderText raises
		/// TextChanged, which writes the same name back to the node and the caption.
		/// </summary>
		private void treGroups_AfterSelect(object sender, TreeViewEventArgs e)
		{ 
			if (treGroups.SelectedNode.Parent == null)
			{
				groupNode = treGroups.SelectedNode;
			}
			else
			{
				groupNode = treGroups.SelectedNode.Parent;
			}
			if (groupNode!=null)
			{
				ElredorDataGridColumnsCaption group = (ElredorDataGridColumnsCaption)groupNode.Tag;
				CheckingFields(group);
				this.txtHeaderText.Text = groupNode.Text;
			}
		}

		private void lvwHeaderCaptionFields_MouseDown(object sender, MouseEventArgs e)
		{
			bval = true;
		}

		private void treColumnsCaption_GotFocus(object sender, EventArgs e)
		{
			bHeaderCaptionFields = false;
		}

		private void lvwHeaderCaptionFields_GotFocus(object sender, EventArgs e)
		{
			bHeaderCaptionFields = true;
		}

		/// <summary>
		/// Renaming changes the node text and the caption text together. This keeps GetNode lookups
		/// by name working.
		/// </summary>
		private void txtHeaderText_TextChanged(object sender, System.EventArgs e)
		{
			if (groupNode!=null)
			{
				groupNode.Text = this.txtHeaderText.Text;
				ElredorDataGridColumnsCaption group = (ElredorDataGridColumnsCaption)groupNode.Tag;
				group.Text = this.txtHeaderText.Text;
				treGroups.Refresh();
				dataGrid.Refresh();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Designer-generated layout. Sizes, positions and texts come from the control's resources.
		/// The list uses List view with checkboxes, and the tree panel and the caption editing
		/// panel are separated by a splitter.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnGroupping));
			this.pnlColumnsCaptionButtons = new System.Windows.Forms.Panel();
			this.btnCoptionUp = new System.Windows.Forms.Button();
			this.btnAddCaption = new System.Windows.Forms.Button();
			this.btnRemoveCaption = new System.Windows.Forms.Button();
			this.btnCoptionDown = new System.Windows.Forms.Button();
			this.panel7 = new System.Windows.Forms.Panel();
			this.pnlDoubleColumns = new System.Windows.Forms.Panel();
			this.pnlColumnsCaption = new System.Windows.Forms.Panel();
			this.lblSelectedColumns = new System.Windows.Forms.Label();
			this.txtHeaderText = new System.Windows.Forms.TextBox();
			this.lblGroupName = new System.Windows.Forms.Label();
			this.lvwHeaderCaptionFields = new System.Windows.Forms.ListView();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.pnlColumnCaptions = new System.Windows.Forms.Panel();
			this.treGroups = new System.Windows.Forms.TreeView();
			this.lblGroups = new System.Windows.Forms.Label();
			this.pnlColumnsCaptionButtons.SuspendLayout();
			this.panel7.SuspendLayout();
			this.pnlDoubleColumns.SuspendLayout();
			this.pnlColumnsCaption.SuspendLayout();
			this.pnlColumnCaptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlColumnsCaptionButtons
			// 
			resources.ApplyResources(this.pnlColumnsCaptionButtons, "pnlColumnsCaptionButtons");
			this.pnlColumnsCaptionButtons.Controls.Add(this.btnCoptionUp);
			this.pnlColumnsCaptionButtons.Controls.Add(this.btnAddCaption);
			this.pnlColumnsCaptionButtons.Controls.Add(this.btnRemoveCaption);
			this.pnlColumnsCaptionButtons.Controls.Add(this.btnCoptionDown);
			this.pnlColumnsCaptionButtons.Name = "pnlColumnsCaptionButtons";
			// 
			// btnCoptionUp
			// 
			resources.ApplyResources(this.btnCoptionUp, "btnCoptionUp");
			this.btnCoptionUp.Name = "btnCoptionUp";
			// 
			// btnAddCaption
			// 
			resources.ApplyResources(this.btnAddCaption, "btnAddCaption");
			this.btnAddCaption.Name = "btnAddCaption";
			// 
			// btnRemoveCaption
			// 
			resources.ApplyResources(this.btnRemoveCaption, "btnRemoveCaption");
			this.btnRemoveCaption.Name = "btnRemoveCaption";
			// 
			// btnCoptionDown
			// 
			resources.ApplyResources(this.btnCoptionDown, "btnCoptionDown");
			this.btnCoptionDown.Name = "btnCoptionDown";
			// 
			// panel7
			// 
			resources.ApplyResources(this.panel7, "panel7");
			this.panel7.Controls.Add(this.pnlDoubleColumns);
			this.panel7.Controls.Add(this.splitter2);
			this.panel7.Controls.Add(this.pnlColumnCaptions);
			this.panel7.Name = "panel7";
			// 
			// pnlDoubleColumns
			// 
			this.pnlDoubleColumns.Controls.Add(this.pnlColumnsCaption);
			resources.ApplyResources(this.pnlDoubleColumns, "pnlDoubleColumns");
			this.pnlDoubleColumns.Name = "pnlDoubleColumns";
			// 
			// pnlColumnsCaption
			// 
			resources.ApplyResources(this.pnlColumnsCaption, "pnlColumnsCaption");
			this.pnlColumnsCaption.Controls.Add(this.lblSelectedColumns);
			this.pnlColumnsCaption.Controls.Add(this.txtHeaderText);
			this.pnlColumnsCaption.Controls.Add(this.lblGroupName);
			this.pnlColumnsCaption.Controls.Add(this.lvwHeaderCaptionFields);
			this.pnlColumnsCaption.Name = "pnlColumnsCaption";
			// 
			// lblSelectedColumns
			// 
			resources.ApplyResources(this.lblSelectedColumns, "lblSelectedColumns");
			this.lblSelectedColumns.Name = "lblSelectedColumns";
			// 
			// txtHeaderText
			// 
			resources.ApplyResources(this.txtHeaderText, "txtHeaderText");
			this.txtHeaderText.Name = "txtHeaderText";
			this.txtHeaderText.TextChanged += new System.EventHandler(this.txtHeaderText_TextChanged);
			// 
			// lblGroupName
			// 
			resources.ApplyResources(this.lblGroupName, "lblGroupName");
			this.lblGroupName.Name = "lblGroupName";
			// 
			// lvwHeaderCaptionFields
			// 
			resources.ApplyResources(this.lvwHeaderCaptionFields, "lvwHeaderCaptionFields");
			this.lvwHeaderCaptionFields.CheckBoxes = true;
			this.lvwHeaderCaptionFields.FullRowSelect = true;
			this.lvwHeaderCaptionFields.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvwHeaderCaptionFields.HideSelection = false;
			this.lvwHeaderCaptionFields.Name = "lvwHeaderCaptionFields";
			this.lvwHeaderCaptionFields.UseCompatibleStateImageBehavior = false;
			this.lvwHeaderCaptionFields.View = System.Windows.Forms.View.List;
			// 
			// splitter2
			// 
			resources.ApplyResources(this.splitter2, "splitter2");
			this.splitter2.Name = "splitter2";
			this.splitter2.TabStop = false;
			// 
			// pnlColumnCaptions
			// 
			this.pnlColumnCaptions.Controls.Add(this.treGroups);
			this.pnlColumnCaptions.Controls.Add(this.lblGroups);
			resources.ApplyResources(this.pnlColumnCaptions, "pnlColumnCaptions");
			this.pnlColumnCaptions.Name = "pnlColumnCaptions";
			// 
			// treGroups
			// 
			resources.ApplyResources(this.treGroups, "treGroups");
			this.treGroups.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treGroups.HideSelection = false;
			this.treGroups.Name = "treGroups";
			// 
			// lblGroups
			// 
			resources.ApplyResources(this.lblGroups, "lblGroups");
			this.lblGroups.Name = "lblGroups";
			// 
			// ColumnGroupping
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.pnlColumnsCaptionButtons);
			this.Controls.Add(this.panel7);
			this.Name = "ColumnGroupping";
			this.pnlColumnsCaptionButtons.ResumeLayout(false);
			this.panel7.ResumeLayout(false);
			this.pnlDoubleColumns.ResumeLayout(false);
			this.pnlColumnsCaption.ResumeLayout(false);
			this.pnlColumnsCaption.PerformLayout();
			this.pnlColumnCaptions.ResumeLayout(false);
			this.pnlColumnCaptions.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
