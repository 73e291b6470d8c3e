/*
 * Shows a checkbox tree of business object types, builds it once with localized labels, and keeps
 * the check marks consistent as the user clicks. Every node is created through CreateSubNode,
 * which tags it with its BusinessObjectType and registers it in nodeTypeList. That lets FindNode
 * and the public helpers reach any node by type rather than by position. Each check change goes
 * through the AfterCheck handler: CheckEqualNodes first copies the change onto related types, then
 * checking ticks every ancestor and clearing clears descendants. A right mouse press records the
 * node under the pointer, and the context menu is rebuilt from that node on every popup.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Weltador.Application.PlantDesign.XmlLocalization;

namespace Weltador.Application.PlantDesign.Migration
{
	/// <summary>
	/// Tree view for selecting business object types.
	/// </summary>
	public class BusinessObjectTreeView : System.Windows.Forms.TreeView
	{
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem checkChildrenMenuItem;
		private System.Windows.Forms.MenuItem expandNodesMenuItem;
		private System.Windows.Forms.MenuItem collapseNodesMenuItem;
        /// <summary>
        /// Maps each BusinessObjectType to its one TreeNode and is filled only by CreateSubNode.
        /// Hashtable.Add throws on a repeated key, so a type can be registered only once.
        /// </summary>
        private Hashtable nodeTypeList;
        /// <summary>
        /// True while CheckEqualNodes copies a change. The AfterCheck events raised by those copied
        /// assignments then skip copying again, so paired types such as DesignPartDocConn and
        /// DocDesignPartConn do not keep setting each other.
        /// </summary>
        private bool bSuspendEvent = false;
        private LocalizeEngine translator;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Node under the pointer at the last right mouse press, or null when that press hit empty
        /// space. The context menu and its click handlers act on this node.
        /// </summary>
        private TreeNode rightNode;
		
		public BusinessObjectTreeView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			// Add any constructor code after InitializeComponent call
            nodeTypeList = new Hashtable();
		}

		/// <summary>
		/// Creates context menu items and add to the main context menu collection.
		/// </summary>
		private void CreateContextMenuItems()
		{
            // The check-all entry is added for any node. The popup handler calls this method only
            // after confirming rightNode is set.
            checkChildrenMenuItem = new MenuItem(translator.GetTermValue("BusinessObjectTreeView.menuItemCheckAll"));
            checkChildrenMenuItem.Click += new EventHandler(checkChildrenMenuItem_Click);
            this.contextMenu1.MenuItems.Add(checkChildrenMenuItem);

			if (this.rightNode != null)
			{
				BusinessObjectType nodeType = (BusinessObjectType)this.rightNode.Tag;
				// Expand and collapse entries are offered only for the four top-level groups. New
				// MenuItem objects are built on each popup because the popup handler empties the
				// menu first.
				if(nodeType.Equals(BusinessObjectType.Configuration) || 
					nodeType.Equals(BusinessObjectType.Parts) ||
					nodeType.Equals(BusinessObjectType.Objects) ||
					nodeType.Equals(BusinessObjectType.Documents))
				{
					expandNodesMenuItem = new MenuItem(translator.GetTermValue("BusinessObjectTreeView.menuItemExpandAll"));					
					collapseNodesMenuItem = new MenuItem(translator.GetTermValue("BusinessObjectTreeView.menuItemCollapseAll"));
					expandNodesMenuItem.Click += new EventHandler(expandNodesMenuItem_Click);
					collapseNodesMenuItem.Click += new EventHandler(collapseNodesMenuItem_Click);
                    this.contextMenu1.MenuItems.Add("-");
					// Collapse is enabled only while the node is expanded. For example, a
					// collapsed Parts node shows Collapse greyed out and Expand enabled.
					if(!this.rightNode.IsExpanded)
					{
						collapseNodesMenuItem.Enabled = false;
					}
					else
					{
						collapseNodesMenuItem.Enabled = true;
					}
                    this.contextMenu1.MenuItems.Add(expandNodesMenuItem);
                    this.contextMenu1.MenuItems.Add(collapseNodesMenuItem);
				}
			}
		}

		/// <summary>
		/// Builds a node with its children already attached and draws the mandatory group types
		/// grey. Only this overload sets a colour.
		/// </summary>
		private TreeNode CreateSubNode(string Name, BusinessObjectType businessObjectType, TreeNode[] treeNodes)
		{		
			TreeNode tn = new TreeNode(Name, treeNodes);

			switch(businessObjectType)
			{
				//Mandatory nodes
				case BusinessObjectType.Configuration:	
				case BusinessObjectType.Characteristics: 		
				case BusinessObjectType.Parts:	
				case BusinessObjectType.Objects:	
				case BusinessObjectType.Documents: 
					tn.ForeColor = Color.Gray;
					break;
			}
			tn.Tag = businessObjectType;
			// This registration is what FindNode relies on. Creating a second node of the same
			// type would throw ArgumentException here.
			this.nodeTypeList.Add(businessObjectType, tn);

			return tn;
		}

		/// <summary>
		/// Leaf variant that tags and registers the node but leaves its colour at the default.
		/// </summary>
		private TreeNode CreateSubNode(string Name, BusinessObjectType businessObjectType)
		{			
			TreeNode tn = new TreeNode (Name);	
			tn.Tag = businessObjectType;
			this.nodeTypeList.Add(businessObjectType, tn);

			return tn;
		}

		/// <summary>
		/// The first call builds the whole tree. Later calls only re-read every label from the
		/// translator, for example after the language changes.
		/// </summary>
		public void InitializeTree()
		{
			this.CheckBoxes = true;
			this.AfterCheck += new TreeViewEventHandler(BusinessObjectTreeView_AfterCheck);

			// An empty Nodes collection means the tree has not been built yet, because nodes are
			// added only here.
			if (this.Nodes.Count.Equals(0))
			{
				// Four top-level groups: Configuration, Parts, Objects and Documents. This nesting
				// decides which ancestors a check ticks and which descendants a clear removes. For
				// example, Configuration holds RelationType, ConfigStandard, Characteristics,
				// Characteristic and DocumentClass, and GroupSpecification sits under Group,
				// Template, TechnicalClass and Characteristics.
				Nodes.AddRange(new System.Windows.Forms.TreeNode[] 
				{
                    CreateSubNode(translator.GetTermValue("BusinessObjectType.Configuration"), BusinessObjectType.Configuration, new TreeNode[]{
                    //Configuration
                        CreateSubNode(translator.GetTermValue("BusinessObjectType.RelationType"), BusinessObjectType.RelationType),
						CreateSubNode(translator.GetTermValue("BusinessObjectType.ConfigStandard"), BusinessObjectType.ConfigStandard, new TreeNode[]{
							CreateSubNode(translator.GetTermValue("BusinessObjectType.Class"), BusinessObjectType.Class ,new TreeNode[]{
								CreateSubNode(translator.GetTermValue("BusinessObjectType.ClassRelation"), BusinessObjectType.ClassRelation),	
								CreateSubNode(translator.GetTermValue("BusinessObjectType.ClassProperty"), BusinessObjectType.ClassProperty)}), 
							CreateSubNode(translator.GetTermValue("BusinessObjectType.IDModel"), BusinessObjectType.IDModel, new TreeNode[]{ 
								CreateSubNode(translator.GetTermValue("BusinessObjectType.ObjectIDModel"), BusinessObjectType.ObjectIDModel),
								CreateSubNode(translator.GetTermValue("BusinessObjectType.DesignPartIDModel"), BusinessObjectType.DesignPartIDModel)}),
							CreateSubNode(translator.GetTermValue("BusinessObjectType.IDSeparator"), BusinessObjectType.IDSeparator),

						}),
						CreateSubNode(translator.GetTermValue("BusinessObjectType.Characteristics"), BusinessObjectType.Characteristics, new TreeNode[]{
							CreateSubNode(translator.GetTermValue("BusinessObjectType.Attributes"), BusinessObjectType.Attributes),
							CreateSubNode(translator.GetTermValue("BusinessObjectType.TechnicalClass"), BusinessObjectType.TechnicalClass, new TreeNode[]{
								CreateSubNode(translator.GetTermValue("BusinessObjectType.Template"), BusinessObjectType.Template, new TreeNode[]{
									CreateSubNode(translator.GetTermValue("BusinessObjectType.AttributeValues"), BusinessObjectType.AttributeValues),
									CreateSubNode(translator.GetTermValue("BusinessObjectType.Group"), BusinessObjectType.Group, new TreeNode[]{
										CreateSubNode(translator.GetTermValue("BusinessObjectType.GroupSpecification"), BusinessObjectType.GroupSpecification)
										})
									})
                                }), 
							}), 
							CreateSubNode(translator.GetTermValue("BusinessObjectType.Characteristic"), BusinessObjectType.Characteristic, new TreeNode[]{
								CreateSubNode(translator.GetTermValue("BusinessObjectType.ObjectClassChars"), BusinessObjectType.ObjectClassChars),
								CreateSubNode(translator.GetTermValue("BusinessObjectType.DesignPartClassChars"), BusinessObjectType.DesignPartClassChars)
							}),
							CreateSubNode(translator.GetTermValue("BusinessObjectType.DocumentClass"), BusinessObjectType.DocumentClass)
                    }),
                    CreateSubNode(translator.GetTermValue("BusinessObjectType.Parts"), BusinessObjectType.Parts, new TreeNode[]{
                        CreateSubNode(translator.GetTermValue("BusinessObjectType.PartStandard"), BusinessObjectType.PartStandard, new TreeNode[]{
                            CreateSubNode(translator.GetTermValue("BusinessObjectType.DesignPart"), BusinessObjectType.DesignPart, new TreeNode[]{
                                CreateSubNode(translator.GetTermValue("BusinessObjectType.DesignPartBOM"), BusinessObjectType.DesignPartBOM),
                                CreateSubNode(translator.GetTermValue("BusinessObjectType.DesignPartChars"), BusinessObjectType.DesignPartChars),
                                CreateSubNode(translator.GetTermValue("BusinessObjectType.DesignPartDocConn"), BusinessObjectType.DesignPartDocConn),
                                CreateSubNode(translator.GetTermValue("BusinessObjectType.DesignPartObjConn"), BusinessObjectType.DesignPartObjConn),
                            })
                        })
                    }),
                    CreateSubNode(translator.GetTermValue("BusinessObjectType.Objects"), BusinessObjectType.Objects, new TreeNode[]{
                        CreateSubNode(translator.GetTermValue("BusinessObjectType.Plant"), BusinessObjectType.Plant, new TreeNode[]{
                            CreateSubNode(translator.GetTermValue("BusinessObjectType.DesignObject"), BusinessObjectType.DesignObject, new TreeNode[]{
                                CreateSubNode(translator.GetTermValue("BusinessObjectType.DesignObjectBOM"), BusinessObjectType.DesignObjectBOM),
                                CreateSubNode(translator.GetTermValue("BusinessObjectType.DesignObjectConnections"), BusinessObjectType.DesignObjectConnections),
                                CreateSubNode(translator.GetTermValue("BusinessObjectType.DesignObjectDocConn"), BusinessObjectType.DesignObjectDocConn),
                                CreateSubNode(translator.GetTermValue("BusinessObjectType.DesignObjectChars"), BusinessObjectType.DesignObjectChars),
                            })
                        })
                    }),
                    CreateSubNode(translator.GetTermValue("BusinessObjectType.Documents") , BusinessObjectType.Documents, new TreeNode[]{
                        CreateSubNode(translator.GetTermValue("BusinessObjectType.DocumentTitle") , BusinessObjectType.DocumentTitle, new TreeNode[]{
                            CreateSubNode(translator.GetTermValue("BusinessObjectType.DocumentIssue") , BusinessObjectType.DocumentIssue, new TreeNode[]{
                                CreateSubNode(translator.GetTermValue("BusinessObjectType.DocumentFile"), BusinessObjectType.DocumentFile),
                                CreateSubNode(translator.GetTermValue("BusinessObjectType.DocumentStructure"), BusinessObjectType.DocumentStructure),
                                CreateSubNode(translator.GetTermValue("BusinessObjectType.DocumentObjectConn"), BusinessObjectType.DocumentObjectConn),
                                CreateSubNode(translator.GetTermValue("BusinessObjectType.DocDesignPartConn"), BusinessObjectType.DocDesignPartConn),
                            })
                        })
                    })
				});
			}
			else
			{
				for (int i = 0; i < Nodes.Count; i++)
				{
                    // The label key is rebuilt from the enum name stored in Tag. For example, a
                    // node tagged DesignPartBOM gets "BusinessObjectType.DesignPartBOM", the same
                    // key used when it was built.
                    Nodes[i].Text = translator.GetTermValue("BusinessObjectType." + ((BusinessObjectType)Nodes[i].Tag).ToString());
					if (Nodes[i].Nodes.Count > 0)
					{
						this.SetNodeTexts(Nodes[i]);
					}
				}
			}
		}
        /// <summary>
        /// Depth-first relabelling of every descendant of node, using the same key scheme as
        /// InitializeTree.
        /// </summary>
        private void SetNodeTexts(TreeNode node)
        {            
            for (int i = 0; i < node.Nodes.Count; i++)
			{
                node.Nodes[i].Text = translator.GetTermValue("BusinessObjectType." + ((BusinessObjectType)node.Nodes[i].Tag).ToString());
				if (node.Nodes[i].Nodes.Count > 0)
				{
					SetNodeTexts(node.Nodes[i]);
				}
			}
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
			
			this.ContextMenu = contextMenu1;
			this.FullRowSelect=true;
			this.HideSelection=false;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BusinessObjectTreeView_MouseDown);
		}


		#endregion

		/// <summary>
		/// Recursive method.  If a node's check box is checked, all of the parent 
		/// nodes must be checked.  If the node's check box is cleared and it is not a 
		/// main node or has checked children, clear the child nodes. This is so
		/// that the user can select/clear individual child nodes. 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// 
		private void BusinessObjectTreeView_AfterCheck(object sender, TreeViewEventArgs e)
		{
			// Copying to related types runs only for changes made while bSuspendEvent is clear.
			// Nested AfterCheck events raised during CheckEqualNodes skip the copying but still
			// apply the ancestor and descendant rules below.
			if(!this.bSuspendEvent)
				CheckEqualNodes(e.Node);

			if(e.Node.Checked == true)
			{
                        // Ticks every ancestor up to the root, and each assignment raises
                        // AfterCheck for that ancestor as well. For example, checking
                        // GroupSpecification ticks Group, Template, TechnicalClass,
                        // Characteristics and Configuration. Template's own event then checks
                        // Attributes, AttributeValues, Group and GroupSpecification.
                        for (TreeNode curNode = e.Node.Parent; curNode != null; curNode = curNode.Parent)
                        {
                            curNode.Checked = true;
                        }
			}
			else
			{
				// Clearing a node clears its whole subtree, with one exception. A top-level group
				// that has no checked child is left alone; any other node, or a group that still
				// has a checked child, has every descendant cleared.
				BusinessObjectType nodeType = (BusinessObjectType)e.Node.Tag;
				if (!(nodeType.Equals(BusinessObjectType.Configuration) ||
					nodeType.Equals(BusinessObjectType.Parts) ||
					nodeType.Equals(BusinessObjectType.Objects) ||
					nodeType.Equals(BusinessObjectType.Documents))||
					IsChildChecked(e.Node))
				{
					UncheckChildren(e.Node);
				}
			}									
		}

		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			// The menu is emptied and rebuilt on every popup so its entries match the recorded
			// node. When no node was under the pointer, the menu opens empty.
			this.contextMenu1.MenuItems.Clear();
			if (this.rightNode != null)
			{
				CreateContextMenuItems();
			}
		}

		private void checkChildrenMenuItem_Click(object sender, EventArgs e)
		{
			// A leaf is ticked directly. For a parent only the descendants are ticked, and the
			// parent itself becomes checked through the ancestor walk that each child's AfterCheck
			// runs.
			if(this.rightNode.Nodes.Count == 0)
			{
				this.rightNode.Checked = true;
			}
			else
			{
				CheckChildren(this.rightNode);				
			}
		}

		/// <summary>
		/// Private method.  Find the first node in the tree with the given text
		/// and check or clear it.  
		/// </summary>
		/// <param name="curNode"></param>
		/// <param name="nodeName"></param>
		/// <param name="check"></param>
		private void CheckNode(TreeNode curNode, string nodeName, bool check)
		{
			// Iterative pre-order search from the first root node. It goes down to the first child
			// when there is one, otherwise to the next sibling, otherwise back up to the parent.
			// Only the first node whose display text matches is changed.
			TreeView tree = curNode.TreeView;  
			TreeNode tnCur = tree.Nodes[0];           
			
			bool found = false;
			while(tnCur != null)
			{				
				if(tnCur.Text.Equals(nodeName))
				{
					tnCur.Checked = check;
					return;
				}

				//get the next node
				if(found == false)
				{
					if (tnCur.Nodes.Count > 0)
					{   //go as deep as possible.
						tnCur = tnCur.FirstNode;
					}
					else if (tnCur.NextNode != null)
					{   //go sideways
						tnCur = tnCur.NextNode;
					}
					else
					{   //need to back up and go sideways one level or more
						// found records that the current node was reached by climbing back up. Its
						// children are then not entered again, and the next move is to a sibling
						// or further up. The walk ends when climbing past a root yields null.
						found = true;
						tnCur = tnCur.Parent;
					}             
				}
				else
				{ //already backed up. continue backing up and sideways till found.
					found = false;
					if (tnCur.NextNode != null)
					{
						tnCur = tnCur.NextNode;
					}
					else
					{
						found = true;
						tnCur = tnCur.Parent;
					}
				}
			}
            MessageBox.Show(tree.Nodes.Count.ToString());
		}
		
		private void BusinessObjectTreeView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only a right press updates rightNode. After a left click the menu still uses the
			// last right-pressed node.
			if(e.Button == MouseButtons.Right)
			{
				this.rightNode = this.GetNodeAt(e.X, e.Y);
			}
		}

		private void expandNodesMenuItem_Click(object sender, System.EventArgs e)
		{
			// ExpandAll opens every descendant level, not just the node's direct children.
			rightNode.ExpandAll();
		}

		private void collapseNodesMenuItem_Click(object sender, System.EventArgs e)
		{   
			rightNode.Collapse();
        }
        #region Node selection dependencies

        /// <summary>
        /// Figure out whether at least on child node has been checked
        /// </summary>
        /// <param name="parent"></param>
        /// <returns></returns>
		private bool IsChildChecked(TreeNode parent)
		{
			// Looks only at direct children, not at deeper levels.
			foreach(TreeNode child in parent.Nodes)
			{
				if(child.Checked)
				{
					return true;
				}
			}
			return false;
        }
        /// <summary>
        /// Unchecks all children of a node
        /// </summary>
        /// <param name="parent"></param>
		private void UncheckChildren(TreeNode parent)
		{
			foreach(TreeNode child in parent.Nodes)
			{
				// Each assignment raises AfterCheck. The handler has already cleared bSuspendEvent
				// at that point, so the rules for related types also run for every cleared
				// descendant.
				child.Checked = false;
				UncheckChildren(child);
			}
		}
        /// <summary>
        /// Checks all children of a node
        /// </summary>
        /// <param name="parent"></param>
		private void CheckChildren(TreeNode parent)
		{
			foreach(TreeNode child in parent.Nodes)
			{
				// Each assignment raises AfterCheck, which ticks the ancestors again and runs the
				// rules for related types of that child.
				child.Checked = true;
				CheckChildren(child);
			}
		}
        /// <summary>
        /// Depending from selection (check or uncheck) node(s) is(are) selected/unselected
        /// </summary>
        /// <param name="node"></param>
		private void CheckEqualNodes(TreeNode node)
		{            
			// The flag stays set for the whole switch, so the AfterCheck events raised by the
			// FindNode assignments below skip their own copying. Resetting it at the end lets the
			// next user click copy normally.
			this.bSuspendEvent = true;
			// Three pairs are kept equal in both directions: DesignPartDocConn/DocDesignPartConn,
			// DesignPartObjConn/DesignObjectBOM and DesignObjectDocConn/DocumentObjectConn. The
			// remaining cases are one-way dependencies: checking a node ticks what it needs, and
			// clearing a needed node clears the nodes that depend on it.
			switch((BusinessObjectType)node.Tag)
			{
				case BusinessObjectType.DesignPartDocConn:					
					this.FindNode(BusinessObjectType.DocDesignPartConn).Checked = node.Checked;
					break;			
				case BusinessObjectType.DocDesignPartConn:					
					this.FindNode(BusinessObjectType.DesignPartDocConn).Checked = node.Checked;
					break;
				case BusinessObjectType.DesignPartObjConn:					
					this.FindNode(BusinessObjectType.DesignObjectBOM).Checked = node.Checked;
					break;
				case BusinessObjectType.DesignObjectBOM:					
					this.FindNode(BusinessObjectType.DesignPartObjConn).Checked = node.Checked;
					break;
				case BusinessObjectType.DesignObjectDocConn:
					this.FindNode(BusinessObjectType.DocumentObjectConn).Checked = node.Checked;
					break;
				case BusinessObjectType.DocumentObjectConn:
					this.FindNode(BusinessObjectType.DesignObjectDocConn).Checked = node.Checked;
					break;
				case BusinessObjectType.ObjectClassChars:
				case BusinessObjectType.DesignPartClassChars:
					// Checking either class characteristics node requires both Class and
					// TechnicalClass.
					if(node.Checked)
					{
						//If Any of the node is checked Class and TechnicalClass should be checked
						this.FindNode(BusinessObjectType.Class).Checked = node.Checked;
						this.FindNode(BusinessObjectType.TechnicalClass).Checked = node.Checked;
					}								
					break;
				case BusinessObjectType.Class:
				case BusinessObjectType.TechnicalClass:
					// This is the reverse of the rule above: clearing Class or TechnicalClass
					// clears Characteristic. Characteristic's own AfterCheck then clears
					// ObjectClassChars and DesignPartClassChars as its children.
					if(!node.Checked)
					{
						//If Any of the nodes are unchecked characteristic should be unchecked
						this.FindNode(BusinessObjectType.Characteristic).Checked = node.Checked;
					}
					break;
				case BusinessObjectType.ClassRelation:
					// ClassRelation and DesignObjectConnections both require RelationType.
					// Clearing RelationType, handled below, clears both of them.
					if(node.Checked)
					{
						this.FindNode(BusinessObjectType.RelationType).Checked = node.Checked;
					}
					break;
                case BusinessObjectType.DesignObjectConnections:
                    if (node.Checked)
                    {
                        this.FindNode(BusinessObjectType.RelationType).Checked = node.Checked;
                    }
                    break;
				case BusinessObjectType.RelationType:
					if(!node.Checked)
					{
						this.FindNode(BusinessObjectType.ClassRelation).Checked = node.Checked;
                        this.FindNode(BusinessObjectType.DesignObjectConnections).Checked = node.Checked;
					}
					break;
				case BusinessObjectType.Template:
					// Checking Template ticks the whole attribute set: Attributes,
					// AttributeValues, Group and GroupSpecification.
					if(node.Checked)
					{
						this.FindNode(BusinessObjectType.Attributes).Checked = node.Checked;
						this.FindNode(BusinessObjectType.AttributeValues).Checked = node.Checked;
						this.FindNode(BusinessObjectType.Group).Checked = node.Checked;					
						this.FindNode(BusinessObjectType.GroupSpecification).Checked = node.Checked;
					}
					break;
				case BusinessObjectType.AttributeValues:
					// AttributeValues, Group and GroupSpecification each require Attributes.
					// Clearing any one of them clears the other members of the Template set but
					// leaves Attributes checked.
					if(node.Checked)
					{
						this.FindNode(BusinessObjectType.Attributes).Checked = node.Checked;
					}
					else
					{
						this.FindNode(BusinessObjectType.Template).Checked = node.Checked;
						this.FindNode(BusinessObjectType.Group).Checked = node.Checked;					
						this.FindNode(BusinessObjectType.GroupSpecification).Checked = node.Checked;
					}
					break;
				case BusinessObjectType.Group:
					if(node.Checked)
					{
						this.FindNode(BusinessObjectType.Attributes).Checked = node.Checked;
					}
					else
					{
						this.FindNode(BusinessObjectType.Template).Checked = node.Checked;
						this.FindNode(BusinessObjectType.AttributeValues).Checked = node.Checked;
						this.FindNode(BusinessObjectType.GroupSpecification).Checked = node.Checked;
					}
					break;
				case BusinessObjectType.GroupSpecification:
					if(node.Checked)
					{
						this.FindNode(BusinessObjectType.Attributes).Checked = node.Checked;
					}
					else
					{
						this.FindNode(BusinessObjectType.Template).Checked = node.Checked;
						this.FindNode(BusinessObjectType.AttributeValues).Checked = node.Checked;
						this.FindNode(BusinessObjectType.Group).Checked = node.Checked;					
					}
					break;
				case BusinessObjectType.Attributes:
					// Clearing Attributes clears every member of the Template set.
					if(!node.Checked)
					{
						this.FindNode(BusinessObjectType.Template).Checked = node.Checked;
						this.FindNode(BusinessObjectType.AttributeValues).Checked = node.Checked;
						this.FindNode(BusinessObjectType.Group).Checked = node.Checked;					
						this.FindNode(BusinessObjectType.GroupSpecification).Checked = node.Checked;					
					}
					break;
				// The cases from here down have no related types. These, and any type with no case
				// in this switch, leave other nodes unchanged.
				case BusinessObjectType.ClassProperty:
					//do nothing
					break;
				case BusinessObjectType.IDModel:
					//do nothing
					break;
				case BusinessObjectType.ObjectIDModel:
					//do nothing
					break;
				case BusinessObjectType.DesignPartIDModel:
					//do nothing
					break;
				case BusinessObjectType.IDSeparator:
					//do nothing
					break;
				case BusinessObjectType.Characteristics:
					//do nothing
					break;
				case BusinessObjectType.Characteristic:
					//do nothing
					break;
				case BusinessObjectType.DocumentClass:
					//do nothing
					break;
				case BusinessObjectType.Parts:
					//do nothing
					break;
				case BusinessObjectType.DesignPart:
					//do nothing
					break;
				case BusinessObjectType.DesignPartBOM:
					//do nothing
					break;
				case BusinessObjectType.DesignPartChars:
					//do nothing
					break;
				case BusinessObjectType.Objects:
					//do nothing
					break;
				case BusinessObjectType.Plant:
					//do nothing
					break;
				case BusinessObjectType.DesignObject:
					//do nothing
					break;
			}                      
			this.bSuspendEvent = false;            
		}

		public TreeNode FindNode(BusinessObjectType type)
		{	
			// Returns null for a type that was never added, because the Hashtable indexer yields
			// null for a missing key. Callers in this class use the result directly, so every type
			// they pass must be in the tree.
			return (TreeNode)this.nodeTypeList[type];
		}		

		/// <summary>
		/// This is to enable or disable all of the children of a parent type based on
		/// the node that is checked or clear.
		/// </summary>
		/// <param name="parentType"></param>
		/// <param name="enable"></param>
		public void EnableDisableChildren(BusinessObjectType parentType, bool enable)
		{
			// Changes only the fore colour of the descendants: Silver when disabled, Black when
			// enabled. The parent node and all check boxes are left as they are. The method
			// recurses by looking up each child again through FindNode by its Tag, and a leaf's
			// empty Nodes collection ends the recursion.
			TreeNode parentNode = FindNode(parentType);                       
			
            foreach (TreeNode tn in parentNode.Nodes)
            {	
				if(!enable)
				{
					tn.ForeColor = System.Drawing.Color.Silver;
				}
				else
				{
					tn.ForeColor = System.Drawing.Color.Black;
				}
				if(tn.Nodes != null)
				{
					this.EnableDisableChildren((BusinessObjectType)tn.Tag, enable);
				}
            }
		}

		/// <summary>
		/// This is to enable or disable the other BO based on the the selected BO.
		/// </summary>
		/// <param name="boType"></param>
		/// <param name="enable"></param>
		public void EnableDisableOtherBO(BusinessObjectType boType, bool enable)
		{
			TreeNode enableDisableNode = FindNode(boType);
            // Assigns only when the state differs. If the node is already in the requested state,
            // no AfterCheck is raised, so neither the related-type rules nor the ancestor and
            // descendant rules run.
            if (enableDisableNode.Checked.Equals(enable) == false)
            {
				enableDisableNode.Checked = enable;
			}

		}

		public void CheckBasicDataChildren(BusinessObjectType parentType)
		{
			// Ticks every descendant of the type's node, recursing through FindNode. Each tick
			// raises AfterCheck, which also ticks the ancestors, so the parent node and the nodes
			// above it end up checked too.
			TreeNode parentNode = FindNode(parentType);

            foreach (TreeNode tn in parentNode.Nodes)
            {	
				tn.Checked = true;
				if(tn.Nodes != null)
				{
					this.CheckBasicDataChildren((BusinessObjectType)tn.Tag);
				}
            }
		}
        #endregion

        /// <summary>
        /// Must be assigned before InitializeTree or the first context menu popup, since both read
        /// labels from it. Assigning a new one and calling InitializeTree again relabels the
        /// existing nodes.
        /// </summary>
        public Weltador.Application.PlantDesign.XmlLocalization.LocalizeEngine Translator
        {
            get { return translator; }
            set { translator = value; }
        }
    }
}
