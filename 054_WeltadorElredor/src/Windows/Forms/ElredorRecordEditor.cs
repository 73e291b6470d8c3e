/*
 * A user control that shows an ElredorDataRow as a tree of records, attributes and nested array or
 * aggregate records, with a PropertyGrid editing whichever node is selected. Setting DataRow
 * rebuilds the tree, and each expandable node gets a "__dummy" child that treeView_BeforeExpand
 * swaps for real children on first expansion. Grid edits and context-menu commands change the
 * data, then RefreshAttrNodeProps and RefreshRowNodeProps recompute node text and colour down the
 * loaded subtree and up to the root. The menu handlers all act on ctxMenuNode, which selection and
 * mouse clicks keep current. New records come from the host through NewDataRowRequest, and rows
 * can be dragged out or dropped in from tree data or a file.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor.Core;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Data;
using Weltador.Elredor.Windows.Forms.RecordEditor;
namespace Weltador.Elredor.Windows.Forms
{
    /// <summary>
    /// Edit values in a ElredorDataRow. Shows a tree representation of the DataRow together with
    /// a propertyview on the right side. It supports drag and drop of records, also of records
    /// stored in a xml file.
    /// </summary>
    public class ElredorRecordEditor : ElredorLocalizedUserControl
    {
        /// <summary>
        /// Indexes into imageListNodes, chosen by AttrImageIndex and NewRowNode.
        /// InitializeComponent pads that list to four images so each index resolves.
        /// </summary>
        private const int IMG_INDEX_RECORD=0;
        private const int IMG_INDEX_ARRAY=1;
        private const int IMG_INDEX_AGGREGATE=2;
        private const int IMG_INDEX_ATTRIBUTE=3;

        public const string RowDescriptorRecordType ="RowDescriptorRecordType";
        /// <summary>
        /// Keys of the wrapper row that a dragged record is saved in and that the file drop reads.
        /// </summary>
        public const string RowDescriptorTagName="Tag";
        /// <summary>
        /// Key of the aggregate attribute in the wrapper row whose value is the record itself.
        /// treeView_DragDrop casts it to ElredorAggregateAttribute and takes its value as the
        /// dropped candidate.
        /// </summary>
        public const string RowDescriptorRowName="Row";
        public const string RowDescriptorOperationPrefix="O:";
        public const string RowDescriptorViewPrefix="V:";

        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.ImageList imageListNodes;
        private System.Windows.Forms.ImageList imageListStatusOverlay;
        private System.Windows.Forms.ImageList imageDirtyOverlay;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Root record shown in the tree. Only LoadDataRow assigns it, so the field and the tree's
        /// root node are always set together.
        /// </summary>
        private ElredorDataRow dataRow;
        private System.Windows.Forms.PropertyGrid propertyGrid;
        private System.Windows.Forms.ContextMenu contextMenu;
        private System.Windows.Forms.MenuItem mnuRecordStatusNew;
        private System.Windows.Forms.MenuItem mnuRecordStatusQueried;
        private System.Windows.Forms.MenuItem mnuRecordStatusRemoved;
        private System.Windows.Forms.MenuItem mnuQueryIncludeAll;
        private System.Windows.Forms.MenuItem mnuQueryExcludeAll;
        private System.Windows.Forms.MenuItem mnuQueryIncludeInvert;
        private System.Windows.Forms.MenuItem mnuAddRow;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panelRight;
        private System.Windows.Forms.Panel panelTree;
        private System.Windows.Forms.MenuItem mnuAddAggregate;
        private System.Windows.Forms.MenuItem mnuRemove;
        /// <summary>
        /// Node that every context-menu handler acts on. AfterSelect and MouseDown both set it, so
        /// a right-click targets the node under the pointer even when a different node stays
        /// selected. While it is null, contextMenu_Popup returns without touching the menu.
        /// </summary>
        private System.Windows.Forms.TreeNode ctxMenuNode;
        private System.Windows.Forms.MenuItem mnuRecordStatusModified;
        private System.Windows.Forms.MenuItem mnuRequestDefaultValues;
        private System.Windows.Forms.MenuItem mnuSep1;
        private System.Windows.Forms.MenuItem mnuSep2;
        private System.Windows.Forms.MenuItem mnuOnlySimple;

        /// <summary>
        /// Raised when a new record is needed: by Add row, by Add aggregate, and by a file drop.
        /// The host answers by setting DataRow on the event args, and leaving it null means no
        /// record is added.
        /// </summary>
        public event ElredorNewDataRowRequestEventHandler NewDataRowRequest;
        /// <summary>
        /// Raised only after a PropertyGrid edit. The context-menu commands change row state and
        /// statuses without raising it.
        /// </summary>
        public event EventHandler DataRowChanged;
        //===============================================================
        // Construction
        //===============================================================
        public ElredorRecordEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The designer's components container owns the three image lists, so disposing it releases
        /// them. base.Dispose handles the child controls.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                    components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElredorRecordEditor));
            this.treeView = new System.Windows.Forms.TreeView();
            this.imageListNodes = new System.Windows.Forms.ImageList(this.components);
            this.imageListStatusOverlay = new System.Windows.Forms.ImageList(this.components);
            this.imageDirtyOverlay = new System.Windows.Forms.ImageList(this.components);
            this.panelRight = new System.Windows.Forms.Panel();
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.contextMenu = new System.Windows.Forms.ContextMenu();
            this.mnuRecordStatusNew = new System.Windows.Forms.MenuItem();
            this.mnuRecordStatusModified = new System.Windows.Forms.MenuItem();
            this.mnuRecordStatusQueried = new System.Windows.Forms.MenuItem();
            this.mnuRecordStatusRemoved = new System.Windows.Forms.MenuItem();
            this.mnuSep1 = new System.Windows.Forms.MenuItem();
            this.mnuQueryIncludeAll = new System.Windows.Forms.MenuItem();
            this.mnuQueryExcludeAll = new System.Windows.Forms.MenuItem();
            this.mnuQueryIncludeInvert = new System.Windows.Forms.MenuItem();
            this.mnuOnlySimple = new System.Windows.Forms.MenuItem();
            this.mnuSep2 = new System.Windows.Forms.MenuItem();
            this.mnuAddRow = new System.Windows.Forms.MenuItem();
            this.mnuAddAggregate = new System.Windows.Forms.MenuItem();
            this.mnuRemove = new System.Windows.Forms.MenuItem();
            this.mnuRequestDefaultValues = new System.Windows.Forms.MenuItem();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panelTree = new System.Windows.Forms.Panel();
            this.panelRight.SuspendLayout();
            this.panelTree.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView
            // 
            this.treeView.AllowDrop = true;
            resources.ApplyResources(this.treeView, "treeView");
            this.treeView.HideSelection = false;
            this.treeView.ImageList = this.imageListNodes;
            this.treeView.Name = "treeView";
            this.treeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_BeforeExpand);
            this.treeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeView_ItemDrag);
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            this.treeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView_DragDrop);
            this.treeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeView_DragEnter);
            this.treeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseDown);
            // 
            // imageListNodes
            // 
            this.imageListNodes.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListNodes.ImageStream")));
            this.imageListNodes.TransparentColor = System.Drawing.Color.Transparent;
            // The designer's node images are not in the code base: four blank placeholders.
            for (int i = this.imageListNodes.Images.Count; i < 4; i++) this.imageListNodes.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.imageListNodes.Images.SetKeyName(0, "");
            this.imageListNodes.Images.SetKeyName(1, "");
            this.imageListNodes.Images.SetKeyName(2, "");
            this.imageListNodes.Images.SetKeyName(3, "");
            // 
            // imageListStatusOverlay
            // 
            this.imageListStatusOverlay.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imageListStatusOverlay, "imageListStatusOverlay");
            this.imageListStatusOverlay.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imageDirtyOverlay
            // 
            this.imageDirtyOverlay.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageDirtyOverlay, "imageDirtyOverlay");
            this.imageDirtyOverlay.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panelRight
            // 
            this.panelRight.Controls.Add(this.propertyGrid);
            resources.ApplyResources(this.panelRight, "panelRight");
            this.panelRight.Name = "panelRight";
            // 
            // propertyGrid
            // 
            resources.ApplyResources(this.propertyGrid, "propertyGrid");
            this.propertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
            this.propertyGrid.ToolbarVisible = false;
            this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
            // 
            // contextMenu
            // 
            this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
						this.mnuRecordStatusNew,
						this.mnuRecordStatusModified,
						this.mnuRecordStatusQueried,
						this.mnuRecordStatusRemoved,
						this.mnuSep1,
						this.mnuQueryIncludeAll,
						this.mnuQueryExcludeAll,
						this.mnuQueryIncludeInvert,
						this.mnuOnlySimple,
						this.mnuSep2,
						this.mnuAddRow,
						this.mnuAddAggregate,
						this.mnuRemove,
						this.mnuRequestDefaultValues});
            this.contextMenu.Popup += new System.EventHandler(this.contextMenu_Popup);
            // 
            // mnuRecordStatusNew
            // 
            this.mnuRecordStatusNew.Index = 0;
            resources.ApplyResources(this.mnuRecordStatusNew, "mnuRecordStatusNew");
            this.mnuRecordStatusNew.Click += new System.EventHandler(this.mnuRecordStatusNew_Click);
            // 
            // mnuRecordStatusModified
            // 
            this.mnuRecordStatusModified.Index = 1;
            resources.ApplyResources(this.mnuRecordStatusModified, "mnuRecordStatusModified");
            this.mnuRecordStatusModified.Click += new System.EventHandler(this.mnuRecordStatusModified_Click);
            // 
            // mnuRecordStatusQueried
            // 
            this.mnuRecordStatusQueried.Index = 2;
            resources.ApplyResources(this.mnuRecordStatusQueried, "mnuRecordStatusQueried");
            this.mnuRecordStatusQueried.Click += new System.EventHandler(this.mnuRecordStatusQueried_Click);
            // 
            // mnuRecordStatusRemoved
            // 
            this.mnuRecordStatusRemoved.Index = 3;
            resources.ApplyResources(this.mnuRecordStatusRemoved, "mnuRecordStatusRemoved");
            this.mnuRecordStatusRemoved.Click += new System.EventHandler(this.mnuRecordStatusRemoved_Click);
            // 
            // mnuSep1
            // 
            this.mnuSep1.Index = 4;
            resources.ApplyResources(this.mnuSep1, "mnuSep1");
            // 
            // mnuQueryIncludeAll
            // 
            this.mnuQueryIncludeAll.Index = 5;
            resources.ApplyResources(this.mnuQueryIncludeAll, "mnuQueryIncludeAll");
            this.mnuQueryIncludeAll.Click += new System.EventHandler(this.mnuQueryIncludeAll_Click);
            // 
            // mnuQueryExcludeAll
            // 
            this.mnuQueryExcludeAll.Index = 6;
            resources.ApplyResources(this.mnuQueryExcludeAll, "mnuQueryExcludeAll");
            this.mnuQueryExcludeAll.Click += new System.EventHandler(this.mnuQueryExcludeAll_Click);
            // 
            // mnuQueryIncludeInvert
            // 
            this.mnuQueryIncludeInvert.Index = 7;
            resources.ApplyResources(this.mnuQueryIncludeInvert, "mnuQueryIncludeInvert");
            this.mnuQueryIncludeInvert.Click += new System.EventHandler(this.mnuQueryIncludeInvert_Click);
            // 
            // mnuOnlySimple
            // 
            this.mnuOnlySimple.Index = 8;
            resources.ApplyResources(this.mnuOnlySimple, "mnuOnlySimple");
            this.mnuOnlySimple.Click += new System.EventHandler(this.mnuOnlySimple_Click);
            // 
            // mnuSep2
            // 
            this.mnuSep2.Index = 9;
            resources.ApplyResources(this.mnuSep2, "mnuSep2");
            // 
            // mnuAddRow
            // 
            this.mnuAddRow.Index = 10;
            resources.ApplyResources(this.mnuAddRow, "mnuAddRow");
            this.mnuAddRow.Click += new System.EventHandler(this.mnuAddRow_Click);
            // 
            // mnuAddAggregate
            // 
            this.mnuAddAggregate.Index = 11;
            resources.ApplyResources(this.mnuAddAggregate, "mnuAddAggregate");
            this.mnuAddAggregate.Click += new System.EventHandler(this.mnuAddAggregate_Click);
            // 
            // mnuRemove
            // 
            this.mnuRemove.Index = 12;
            resources.ApplyResources(this.mnuRemove, "mnuRemove");
            // 
            // mnuRequestDefaultValues
            // 
            this.mnuRequestDefaultValues.Index = 13;
            resources.ApplyResources(this.mnuRequestDefaultValues, "mnuRequestDefaultValues");
            this.mnuRequestDefaultValues.Click += new System.EventHandler(this.mnuRequestDefaultValues_Click);
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // panelTree
            // 
            this.panelTree.Controls.Add(this.treeView);
            resources.ApplyResources(this.panelTree, "panelTree");
            this.panelTree.Name = "panelTree";
            // 
            // ElredorRecordEditor
            // 
            this.ContextMenu = this.contextMenu;
            this.Controls.Add(this.panelTree);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panelRight);
            this.Name = "ElredorRecordEditor";
            resources.ApplyResources(this, "$this");
            this.panelRight.ResumeLayout(false);
            this.panelTree.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        //===============================================================
        // Design-Time properties/methods
        //===============================================================
        [DefaultValue(null)]
        public ElredorDataRow DataRow
        {
            get
            {
                return this.dataRow;
            }
            // Every assignment rebuilds the tree through LoadDataRow, even when the same instance
            // is assigned again. Expansion state and the current selection are lost.
            set
            {
                LoadDataRow(value);
            }
        }

        /// <summary>
        /// Exposes the inner tree to the host. Each node's Tag holds an ElredorRecordTreeNodeData,
        /// and the placeholder children have a null Tag.
        /// </summary>
        [DefaultValue(null)]
        public TreeView TreeView
        {
            get
            {
                return this.treeView;
            }
        }

        private bool editable = true;
        [DefaultValueAttribute(true)]
        public bool Editable
        {
            get
            {
                return editable;
            }
            // False hides the property grid and its splitter and takes them out of tab order.
            // contextMenu_Popup then hides every menu item, which leaves the tree for browsing and
            // dragging only.
            set
            {
                editable = value;
                panelRight.Visible = editable;
                splitter1.Visible = editable;
                panelRight.TabStop = editable;
                propertyGrid.TabStop = editable;
            }
        }
        //===============================================================
        // Data handling
        //===============================================================
        private void LoadDataRow( ElredorDataRow dataRow )
        {
            // The field is set before the tree is cleared, so DataRow already returns the new
            // value while the nodes are rebuilt.
            this.dataRow = dataRow;
            treeView.Nodes.Clear();
            if( dataRow != null )
            {
                TreeNode rootNode = NewRowNode( dataRow );
                treeView.Nodes.Add( rootNode );
                // Selecting the root fires AfterSelect, which fills the property grid. Expand then
                // fires BeforeExpand, which replaces the placeholder with the root's attribute
                // nodes.
                treeView.SelectedNode = rootNode;
                rootNode.Expand();
            }
            else
            {
                // With no row there is no node to select, so the grid is cleared directly rather
                // than through AfterSelect.
                this.propertyGrid.SelectedObject = null;
            }
        }

        /// <summary>
        /// Builds a collapsed record node whose children are loaded lazily. A placeholder child is
        /// always added, even for a row without columns; expanding such a node just removes the
        /// placeholder and adds nothing.
        /// </summary>
        private TreeNode NewRowNode( ElredorDataRow dataRow )
        {
            TreeNode node = new TreeNode( dataRow.Columns.Type );
            node.Tag = new ElredorRecordTreeNodeData( node, dataRow );
            node.ImageIndex = IMG_INDEX_RECORD;
            node.SelectedImageIndex = node.ImageIndex;
            // Neither refresh direction is needed here: the node has no parent yet, and its only
            // child will be the placeholder.
            RefreshRowNodeProps( dataRow, node, false, false );
            AddDummyChild( node );
            return node;
        }
        /// <summary>
        /// The placeholder child has no Tag, so the refresh loops, which skip children with a null
        /// Tag, ignore it.
        /// </summary>
        private void AddDummyChild( TreeNode node )
        {
            node.Nodes.Add( "__dummy" );
        }
        /// <summary>
        /// Checks only the first child. It returns true just once per node, because BeforeExpand
        /// removes the placeholder and fills in real children, which makes later expansions skip
        /// the rebuild.
        /// </summary>
        private bool RemoveDummyChild( TreeNode node )
        {
            TreeNode firstChild = node.FirstNode;
            if( firstChild != null && firstChild.Text == "__dummy" )
            {
                firstChild.Remove();
                return true;
            }
            
            return false;
        }
        /// <summary>
        /// Children of an attribute node. For an array this is one record node per entry in Rows,
        /// followed by the rows from GetChanges whose state is Deleted, which then show with a
        /// "(Deleted)" suffix. For example, two rows plus one deleted change give three child
        /// nodes. An aggregate gets one record node, and only when it holds a value.
        /// </summary>
        private void AddAggregateNodesFromAttribute( TreeNode attrNode, ElredorAttribute attr )
        {
            if( attr is ElredorArrayAttribute )
            {
                ElredorDataTable table = ((ElredorArrayAttribute)attr).GetValue();
                for( int i = 0; i < table.Rows.Count; i++ )
                {
                    attrNode.Nodes.Add( NewRowNode( table.Rows[i] ) );
                }

                ArrayList changes = table.GetChanges();
                for( int i = 0; i< changes.Count; i++ )
                {
                    ElredorDataRow row = (ElredorDataRow)changes[i];
                    if ( row.RowState.Equals(ElredorDataRowState.Deleted) )
                    {
                        attrNode.Nodes.Add( NewRowNode( row ) );
                    }
                }
                
            }
            if( attr is ElredorAggregateAttribute )
            {
                if( attr.IsNull == false )
                {
                    ElredorDataRow row = ((ElredorAggregateAttribute)attr).GetValue();
                    attrNode.Nodes.Add( NewRowNode( row ) );
                }
            }
        }

        /// <summary>
        /// One child per column, in column order. Each node is added to rowNode before it is
        /// refreshed, because RefreshAttrNodeProps reads Updatable and Mandatory through the node's
        /// parent row. refreshParent also updates the row node's own text.
        /// </summary>
        private void AddAttributeNodesFromRow( TreeNode rowNode, ElredorDataRow row)
        {
            for( int column = 0; column < row.Columns.Count; column++ )
            {
                ElredorAttribute attr = row[column];
                TreeNode node = NewNodeFromAttribute( attr );
                rowNode.Nodes.Add( node );
                RefreshAttrNodeProps( attr, node, true, true );
                // Only an aggregate that holds a value or an array with at least one row gets an
                // expander. Empty ones show none until the menu adds a record.
                if( IsAggregateWithChild( attr ) || IsArrayWithChilds( attr ) )
                    AddDummyChild( node );
            }
        }
        /// <summary>
        /// Relies on an Aggregate column type meaning the attribute is an
        /// ElredorAggregateAttribute.
        /// </summary>
        private bool IsAggregateWithChild( ElredorAttribute attr ) 
        {
            return attr.Column.Type.Equals( ElredorAttributeType.Aggregate ) && ((attr as ElredorAggregateAttribute).IsNull  == false );
        }
        /// <summary>
        /// The conditions short-circuit in order, so GetValue is only called on a non-null array.
        /// For example, a non-null array with zero rows returns false.
        /// </summary>
        private bool IsArrayWithChilds( ElredorAttribute attr )
        {
            return attr.Column.Type.Equals( ElredorAttributeType.Array ) 
                && (attr as ElredorArrayAttribute).IsNull == false 
                && ((ElredorArrayAttribute)attr).GetValue().Rows.Count > 0;
        }
        
        /// <summary>
        /// Creates a node with an empty Text. The caller must add it to its parent and call
        /// RefreshAttrNodeProps to label it.
        /// </summary>
        private TreeNode NewNodeFromAttribute( ElredorAttribute attr )
        {
            TreeNode node = new TreeNode();
            node.Tag = new ElredorRecordTreeNodeData( node, attr );
            node.ImageIndex = AttrImageIndex( attr );
            node.SelectedImageIndex = node.ImageIndex;
            return node;
        }
        /// <summary>
        /// Rebuilds an attribute node's label and colour. Colour goes by precedence: Dirty gives
        /// red; otherwise a non-existent attribute gives green when Count is not -1 and
        /// LightSteelBlue when it is; otherwise the theme foreground. Suffixes come in this order:
        /// item count, status, update rule, mandatory. For example, an array ITEMS with 3 rows,
        /// status None and a mandatory column reads "ITEMS (3 Items) (None) (Mandatory)".
        /// </summary>
        private void RefreshAttrNodeProps( ElredorAttribute attr, TreeNode node, bool refreshChildren, bool refreshParent )
        {
            node.Text = NodeText( attr );
            if( attr.Dirty == true )
                node.ForeColor = System.Drawing.Color.Red;
            else if ( attr.Existent == false)
                if ( attr.Count != -1)
                    node.ForeColor = System.Drawing.Color.Green;
                else 
                    node.ForeColor = System.Drawing.Color.LightSteelBlue;
            else
                node.ForeColor = ElredorThemedStyles.Common.Foreground;
            // The count is appended only for a non-null, existent array with at least one item,
            // and is pluralised unless it is 1, as in " (1 Item)".
            if( attr is ElredorArrayAttribute & attr.IsNull == false && attr.Existent == true)
            {
                int arrCount = ((ElredorArrayAttribute)attr).GetValue().Count;
                if ( arrCount > 0 )
                    node.Text += " (" + arrCount.ToString() + " Item" + (arrCount == 1 ? "" : "s") + ")";
            }
            // The status is only spelled out when it differs from the usual QueryInclude, for
            // example " (None)".
            if ( !attr.Status.Equals(ElredorAttributeStatus.QueryInclude) )
                    node.Text +=  " (" + attr.Status.ToString() + ")";
            // A node not yet added to a parent gets no Updatable or Mandatory suffix and no parent
            // refresh, which is why callers add the node first.
            if( node.Parent != null )
            {
                ElredorRecordTreeNodeData parentData = ((ElredorRecordTreeNodeData)(node.Parent).Tag);
                if ( attr.Column.GetAttributeInfo(parentData.Row).Updatable == false ) 
                {
                    if ( attr is ElredorArrayAttribute || attr is ElredorAggregateAttribute )
                        node.Text += " (NotInstalled)";
                    else node.Text += " (UpdateNotAllowed)";
                }
                if ( attr.Column.GetAttributeInfo(parentData.Row).Mandatory == true )
                    node.Text += " (Mandatory)";

               
                // Walks upward: the parent row is refreshed with refreshParent true, so the chain
                // continues through alternating attribute and row nodes to the root. This lets a
                // dirty change recolour every ancestor.
                if( refreshParent )
                {
                    RefreshRowNodeProps( parentData.Row, node.Parent, false, true );
                }
            }
            // An attribute node's children are record nodes, so each one is refreshed as a row
            // together with its own loaded subtree.
            if( refreshChildren )
            {
                foreach( TreeNode child in node.Nodes )
                {
                    if( child.Tag != null )
                    {
                        ElredorRecordTreeNodeData childData = (ElredorRecordTreeNodeData)child.Tag;
                        RefreshRowNodeProps( childData.Row, child, true, false );
                    }
                }
            }
        }

        /// <summary>
        /// Label is the record type, plus the row state unless it is Unchanged, plus "
        /// (GetDefaults)" after defaults are requested. A Modified ORDER row with requested
        /// defaults therefore reads "ORDER (Modified) (GetDefaults)". Red marks a dirty row. The
        /// downward refresh stops at unexpanded nodes, whose only child is the tagless placeholder.
        /// </summary>
        private void RefreshRowNodeProps( ElredorDataRow row, TreeNode node, bool refreshChildren, bool refreshParent )
        {
            node.Text = row.Columns.Type;
            if( !row.RowState.Equals(ElredorDataRowState.Unchanged) )
                node.Text += " (" + row.RowState + ")";

            if ( row.HasRequestDefaultValues) 
                node.Text += " (GetDefaults)";

            if( row.Dirty == true )
                node.ForeColor = System.Drawing.Color.Red;
            else
                node.ForeColor = ElredorThemedStyles.Common.Foreground;

            if( refreshChildren )
            {
                foreach( TreeNode child in node.Nodes )
                {
                    if( child.Tag != null )
                    {
                        ElredorRecordTreeNodeData childData = (ElredorRecordTreeNodeData)child.Tag;
                        if( childData.Attribute != null )
                            RefreshAttrNodeProps( childData.Attribute, child, true, false );
                        else if( childData.Row != null )
                            RefreshRowNodeProps( childData.Row, child, true, false );
                    }
                }
            }
            // The parent may be an attribute node (for rows inside an array or aggregate) or a row
            // node, so the refresh is dispatched on which field of the parent's data is set.
            if( refreshParent && node.Parent != null )
            {
                ElredorRecordTreeNodeData data = (ElredorRecordTreeNodeData)node.Parent.Tag;
                if( data.Attribute != null )
                    RefreshAttrNodeProps( data.Attribute, node.Parent, false, true );
                else if( data.Row != null )
                    RefreshRowNodeProps( data.Row, node.Parent, false, true );
            }
        }

        /// <summary>
        /// Chosen by the attribute's runtime class rather than its column type. Anything that is
        /// neither aggregate nor array gets the plain attribute image.
        /// </summary>
        private int AttrImageIndex( ElredorAttribute attr )
        {
            if( attr is ElredorAggregateAttribute )
                return IMG_INDEX_AGGREGATE;
            if( attr is ElredorArrayAttribute )
                return IMG_INDEX_ARRAY;
            return IMG_INDEX_ATTRIBUTE;
        }

        //===============================================================
        //  treeView events
        //===============================================================
        private string NodeText( ElredorAttribute attr )
        {
            // Containers show only the column name, since their content appears as child nodes.
            // Other columns show "Name:" followed by the type marker, "=", and the value text from
            // AttributeTypeHelper.
            if( attr.Column.Type.Equals(ElredorAttributeType.Array) || attr.Column.Type.Equals(ElredorAttributeType.Aggregate) )
            {
                return attr.Column.Name;
            }
            else
            {
                return attr.Column.Name + ":" + attr.TypeMarker + "=" + AttributeTypeHelper.NodeValueText(attr);
            }
        }

        
        private void treeView_AfterSelect( object sender , TreeViewEventArgs e )
        {
            // Selecting a node also makes it the context-menu target.
            this.ctxMenuNode = e.Node;
            try
            {
                ElredorRecordTreeNodeData nodeData = e.Node.Tag as ElredorRecordTreeNodeData;
                // The grid is cleared first, so a placeholder node or a failing PropertyDescriptor
                // leaves it empty instead of showing the previous node. Errors are shown through
                // ElredorException.Show rather than propagated.
                this.propertyGrid.SelectedObject = null;
                if( nodeData != null )
                    propertyGrid.SelectedObject = nodeData.PropertyDescriptor;
            }
            catch ( Exception ex )
            {
                ElredorException.Show(ex);
            }
        }

        /// <summary>
        /// Assumes the selected node carries node data. The refresh goes both ways because an edit
        /// can change child nodes, such as an aggregate's content, as well as the dirty colour of
        /// every ancestor. The wait cursor is restored in finally even when the refresh throws.
        /// </summary>
        private void propertyGrid_PropertyValueChanged( object s, PropertyValueChangedEventArgs e )
        {
            try
            {
                TopLevelControl.Cursor =  System.Windows.Forms.Cursors.WaitCursor; 
                ElredorRecordTreeNodeData nodeData = (ElredorRecordTreeNodeData)treeView.SelectedNode.Tag;
                if( nodeData.Attribute != null )
                {
                    RefreshAttrNodeProps( nodeData.Attribute, treeView.SelectedNode, true, true );
                    
                }
                else
                    RefreshRowNodeProps( nodeData.Row, treeView.SelectedNode, true, true ); 
                // Raised after the tree is updated, so handlers see the refreshed labels.
                OnDataRowChanged();                

            }
            finally
            {
                TopLevelControl.Cursor =  System.Windows.Forms.Cursors.Default; 
            }
        }

        /// <summary>
        /// Only record nodes start a drag, always as a Copy. Attribute nodes cannot be dragged.
        /// </summary>
        private void treeView_ItemDrag( object sender, ItemDragEventArgs e )
        {
            ElredorRecordTreeNodeData data = NodeData ( (TreeNode)e.Item ) ;
            if( data.NodeType == ElredorRecordTreeNodeType.Row )
            {
                DoDragDrop(new DragDataObject(data),DragDropEffects.Copy);
            }
        }
        /// <summary>
        /// Accepts dragged node data or files. Anything else gets None, so DragDrop is not raised
        /// for it.
        /// </summary>
        private void treeView_DragEnter( object sender, DragEventArgs e )
        {
            if ( e.Data.GetDataPresent(typeof(ElredorRecordTreeNodeData))|| e.Data.GetDataPresent(DataFormats.FileDrop) )
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void treeView_DragDrop( object sender, DragEventArgs e )
        {
            if( e.Data.GetDataPresent( typeof( ElredorRecordTreeNodeData ) ) )
            {
                // Replaces the whole edited record with Row.Clone() of the dragged node's row,
                // which reloads the tree. A drag inside the same editor therefore re-roots it at
                // the dragged record.
                DataRow =  ((ElredorRecordTreeNodeData)e.Data.GetData(typeof( ElredorRecordTreeNodeData ))).Row.Clone();
            }
            else if(e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                try
                {
                    // Only the first file is used. Any exception while loading or converting it is
                    // swallowed, and DataRow then stays as it was.
                    string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);
                    if(fileNames.Length > 0)
                    {
                        ElredorDataRow row = new ElredorDataRow();
                        row.LoadFromFile(fileNames[0]);
                        // The file holds a wrapper row: its RowDescriptorRowName aggregate is the
                        // record, and its RowDescriptorTagName value is passed to the host so it
                        // can build a matching empty record.
                        ElredorDataRow candidate = ((ElredorAggregateAttribute)row[RowDescriptorRowName]).GetValue();
                        string tag = row[RowDescriptorTagName].ToString();
                        ElredorNewDataRowRequestEventArgs ex = new ElredorNewDataRowRequestEventArgs(tag);
                        try 
                        {
                            // Exceptions from host handlers are ignored, and the drop then
                            // continues as if no record had been supplied.
                            OnNewDataRowRequest(ex);
                        }
                        catch
                        {
                        }
                        if ( ex.DataRow != null )
                        {
                            // A query condition is rebuilt as a new ELREDOR_QUERY_CONDITION row.
                            // MAX_ROWS is copied, a null or absent value stays null, and CONDITION
                            // is loaded into the host's record.
                            if ( candidate.Columns.Type == "ELREDOR_QUERY_CONDITION" )
                            {
                                ElredorDataRow conditionRecord = new ElredorDataRow("ELREDOR_QUERY_CONDITION");
                                ElredorIntegerAttribute maxRows;
                                if( candidate.Columns.AttributeExist( "MAX_ROWS" ) )
                                    maxRows = (ElredorIntegerAttribute)candidate["MAX_ROWS"];
                                else
                                    maxRows = new ElredorIntegerAttribute();
                                if ( maxRows.IsNull )
                                    conditionRecord.Add( "MAX_ROWS", new ElredorIntegerAttribute() );
                                else
                                    conditionRecord.Add( "MAX_ROWS", new ElredorIntegerAttribute( maxRows.GetValue(0) ) );
                                ex.DataRow.LoadDataRow( ((ElredorAggregateAttribute)candidate["CONDITION"]).GetValue() );
                                // The host record takes the file's tag. The CONDITION column's
                                // ContainedRecordMeta is pointed at the host record's meta so the
                                // aggregate column describes that record.
                                ex.DataRow.Columns.Tag = tag;
                                ElredorAttribute ag = conditionRecord.Add( "CONDITION", new ElredorAggregateAttribute(ex.DataRow) );
                                ag.Column.ContainedRecordMeta = ex.DataRow.Columns;
                                this.DataRow = conditionRecord;
                            }
                            else
                            {
                                // Load the new record with the data read from the XML file.
                                ex.DataRow.LoadDataRow( candidate );
                                this.DataRow = ex.DataRow;
                            }
                        }
                        else
                        {
                            // Without a host-supplied record, the row read from the file is shown
                            // directly.
                            this.DataRow =  candidate;
                        }
                    }
                }
                catch
                {
                }
            }
        }

        private ElredorRecordTreeNodeData CtxMenuNodeData()
        {
            return NodeData( ctxMenuNode );
        }

        /// <summary>
        /// Returns the Tag cast to node data, which is null for the placeholder child.
        /// </summary>
        private ElredorRecordTreeNodeData NodeData( TreeNode node )
        {
            return (ElredorRecordTreeNodeData)node.Tag;
        }
        /// <summary>
        /// Every item is hidden first, then only the items that fit the target node are shown. With
        /// Editable false the menu stays empty.
        /// </summary>
        private void contextMenu_Popup(object sender, EventArgs e)
        {
            if( ctxMenuNode == null )
                return;
            ElredorRecordTreeNodeData nodeData = CtxMenuNodeData();

            for ( int i = 0; i < contextMenu.MenuItems.Count; i++ )
                contextMenu.MenuItems[i].Visible = false;

            if ( !Editable )
                return;

            switch( nodeData.NodeType )
            {
                case ElredorRecordTreeNodeType.Attribute :
                    // An array attribute offers Add row. An aggregate offers Add aggregate only
                    // while it is null, because it holds a single record.
                    if( nodeData.Attribute is ElredorArrayAttribute )
                    {
                        this.mnuAddRow.Visible = true;
                    }
                    else if( nodeData.Attribute is ElredorAggregateAttribute )
                    {
                        this.mnuAddAggregate.Visible = nodeData.Attribute.IsNull;
                    }
                    break;
                case ElredorRecordTreeNodeType.Row :
                    ElredorDataRow row = NodeData( ctxMenuNode ).Row;
                    this.mnuRecordStatusModified.Visible = true;
                    this.mnuRecordStatusNew.Visible = true;
                    this.mnuRecordStatusRemoved.Visible = true;
                    this.mnuRecordStatusQueried.Visible = true;
                    // Each status item is disabled when the row already has the state it would
                    // set: Modified for Modified, Added for New, Deleted for Removed, and
                    // Unchanged for Queried.
                    this.mnuRecordStatusModified.Enabled = !row.RowState.Equals(ElredorDataRowState.Modified);
                    this.mnuRecordStatusNew.Enabled = !row.RowState.Equals(ElredorDataRowState.Added);
                    this.mnuRecordStatusRemoved.Enabled = !row.RowState.Equals(ElredorDataRowState.Deleted);
                    this.mnuRecordStatusQueried.Enabled = !row.RowState.Equals(ElredorDataRowState.Unchanged);
                    this.mnuSep1.Visible = true;
                    this.mnuQueryIncludeAll.Visible = true;
                    this.mnuQueryExcludeAll.Visible = true;
                    this.mnuQueryIncludeInvert.Visible = true;
                    this.mnuOnlySimple.Visible = true;
                    this.mnuSep2.Visible = true;
                    this.mnuRequestDefaultValues.Visible = true;
                    break;
            }
        }

        private void treeView_MouseDown(object sender, MouseEventArgs e)
        {
            // Reacts to any mouse button without changing the selection. A click on empty space
            // keeps the previous target.
            System.Windows.Forms.TreeNode node = this.treeView.GetNodeAt( e.X, e.Y );
            if ( node != null )
                ctxMenuNode = node;
        }

        private void mnuAddRow_Click(object sender, EventArgs e)
        {
            try
            {
                DateTime start = DateTime.Now;
                this.TopLevelControl.Cursor =  Cursors.WaitCursor; 
                // The target is an array attribute node, the only kind for which Add row is shown.
                // The request carries the parent row's meta and the array column.
                ElredorNewDataRowRequestEventArgs ex = new ElredorNewDataRowRequestEventArgs( NodeData(ctxMenuNode.Parent).Row.Columns, NodeData( ctxMenuNode ).Attribute.Column ) ;
                OnNewDataRowRequest( ex );
                // Elapsed times are printed to the console after each step.
                Console.WriteLine("Got New Row " + DateTime.Now.Subtract(start).ToString());
                                
                if( ex.DataRow != null )
                {
                    TreeNode newNode = this.NewRowNode( ex.DataRow ); 
                    Console.WriteLine("Created rownode " + DateTime.Now.Subtract(start).ToString());

                    this.ctxMenuNode.Nodes.Add( newNode ) ;
                    // Expand runs before the row joins the table. If the array node was never
                    // expanded, BeforeExpand now loads the table's existing rows. The new row is
                    // not yet in Rows, so it is not loaded a second time next to newNode.
                    this.ctxMenuNode.Expand();
                    Console.WriteLine("Added rownode to ctxMenuNode " + DateTime.Now.Subtract(start).ToString());
                    ((ElredorArrayAttribute)NodeData( ctxMenuNode ).Attribute).GetValue().Rows.Add( ex.DataRow );
                    Console.WriteLine("Added row to datatable " + DateTime.Now.Subtract(start).ToString());
                    // Updates the item count on the array node and the dirty colours up to the
                    // root.
                    RefreshAttrNodeProps( (ElredorArrayAttribute)NodeData( ctxMenuNode ).Attribute, ctxMenuNode, false, true ); 
                }
                Console.WriteLine("Refreshed attributes " + DateTime.Now.Subtract(start).ToString());
            }
            finally
            {
                this.TopLevelControl.Cursor =  Cursors.Default; 
            }
        }

        private void OnNewDataRowRequest( ElredorNewDataRowRequestEventArgs e )
        {
            // Raised only when a handler exists and the args carry no record yet. A handler that
            // supplies DataRow is therefore the one whose record is used.
            if (NewDataRowRequest != null && e.DataRow == null)
                NewDataRowRequest( this, e );
        }

        private void OnDataRowChanged()
        {
            if ( DataRowChanged != null)
                DataRowChanged(this, new EventArgs());
        }

        /// <summary>
        /// An aggregate offered here is null, so its node has no placeholder and Expand only
        /// reveals the new record node. The refresh runs even when the host supplies no record.
        /// </summary>
        private void mnuAddAggregate_Click(object sender, EventArgs e)
        {
            try
            {
                this.TopLevelControl.Cursor =  Cursors.WaitCursor; 
                ElredorNewDataRowRequestEventArgs ex = new ElredorNewDataRowRequestEventArgs( NodeData(ctxMenuNode.Parent).Row.Columns, NodeData( ctxMenuNode ).Attribute.Column );
                OnNewDataRowRequest( ex );
                if( ex.DataRow != null )
                {
                    this.ctxMenuNode.Nodes.Add( NewRowNode( ex.DataRow ) );
                    ((ElredorAggregateAttribute)NodeData( ctxMenuNode ).Attribute).SetValue(ex.DataRow);
                    this.ctxMenuNode.Expand();
                }
                RefreshAttrNodeProps( NodeData( ctxMenuNode ).Attribute, ctxMenuNode, true, true );
            }
            finally
            {
                this.TopLevelControl.Cursor =  Cursors.Default; 
            }
        }

        private void mnuRecordStatusQueried_Click(object sender, EventArgs e)
        {
            try
            {
                this.TopLevelControl.Cursor =  Cursors.WaitCursor; 
                // Each status command sets RowState, then refreshes the node's subtree and
                // ancestors so labels and colours match the new state.
                ElredorDataRow dataRow = ((ElredorRecordTreeNodeData)ctxMenuNode.Tag).Row;
                dataRow.RowState = ElredorDataRowState.Unchanged;
                RefreshRowNodeProps( dataRow, ctxMenuNode, true, true );
            }
            finally
            {
                this.TopLevelControl.Cursor =  Cursors.Default; 
            }
        }

        private void mnuRecordStatusNew_Click(object sender, EventArgs e)
        {
            try
            {
                this.TopLevelControl.Cursor =  Cursors.WaitCursor; 
                ElredorDataRow dataRow = ((ElredorRecordTreeNodeData)ctxMenuNode.Tag).Row;
                dataRow.RowState = ElredorDataRowState.Added;
                RefreshRowNodeProps( dataRow, ctxMenuNode, true, true );
            }
            finally
            {
                this.TopLevelControl.Cursor =  Cursors.Default; 
            }
        }

        private void mnuRecordStatusRemoved_Click(object sender, EventArgs e)
        {
            try
            {
                this.TopLevelControl.Cursor =  Cursors.WaitCursor; 
                ElredorDataRow dataRow = ((ElredorRecordTreeNodeData)ctxMenuNode.Tag).Row;
                // The previous state is read before the change. A row that was Added and sits in
                // an array has its node taken out of the tree after the refresh. Other rows stay
                // visible with a "(Deleted)" suffix.
                ElredorDataRowState prevState = dataRow.RowState;
                dataRow.RowState = ElredorDataRowState.Deleted;
                RefreshRowNodeProps( dataRow, ctxMenuNode, true, true );
                if( prevState.Equals(ElredorDataRowState.Added)  && ctxMenuNode.Parent != null && NodeData(ctxMenuNode.Parent).Attribute is ElredorArrayAttribute )
                {
                    ctxMenuNode.Remove();
                }
            }
            finally
            {
                this.TopLevelControl.Cursor =  Cursors.Default; 
            }
        }

        private void mnuRecordStatusModified_Click(object sender, EventArgs e)
        {
            try
            {
                this.TopLevelControl.Cursor =  Cursors.WaitCursor; 
                ElredorDataRow dataRow = ((ElredorRecordTreeNodeData)ctxMenuNode.Tag).Row;
                dataRow.RowState = ElredorDataRowState.Modified;
                RefreshRowNodeProps( dataRow, ctxMenuNode, true, true );
            }
            finally
            {
                this.TopLevelControl.Cursor =  Cursors.Default; 
            }
        }

        private void mnuRequestDefaultValues_Click(object sender, EventArgs e)
        {
            // Only this node is relabelled, to add " (GetDefaults)". Children and parents are not
            // refreshed.
            ElredorDataRow dataRow = ((ElredorRecordTreeNodeData)ctxMenuNode.Tag).Row;
            dataRow.RequestDefaultValues();
            RefreshRowNodeProps( dataRow, ctxMenuNode, false, false );
        }

        private void mnuQueryExcludeAll_Click(object sender, EventArgs e)
        {
            ElredorDataRow dataRow = ((ElredorRecordTreeNodeData)ctxMenuNode.Tag).Row;
            // Children are refreshed because the attribute statuses, and with them the status
            // suffixes, change. The row's own ancestors are left as they are.
            dataRow.ExcludeQueryResult();
            RefreshRowNodeProps( dataRow, ctxMenuNode, true, false );
        }

        private void mnuQueryIncludeInvert_Click(object sender, EventArgs e)
        {
            ElredorDataRow dataRow = ((ElredorRecordTreeNodeData)ctxMenuNode.Tag).Row;
            for ( int i = 0; i < dataRow.Columns.Count; i++ )
            {
                // Any status other than None, not just QueryInclude, becomes None. For example,
                // QueryInclude and None swap, and a third status turns into None.
                ElredorAttribute attr = dataRow[i];
                // Toggles between None and QueryInclude. Any other status becomes None.
                if ( attr.Status == ElredorAttributeStatus.None )
                    attr.Status = ElredorAttributeStatus.QueryInclude;
                else
                    attr.Status = ElredorAttributeStatus.None;
            }
            RefreshRowNodeProps( dataRow, ctxMenuNode, true, false );
        }

        private void mnuQueryIncludeAll_Click(object sender, EventArgs e)
        {
            ElredorDataRow dataRow = ((ElredorRecordTreeNodeData)ctxMenuNode.Tag).Row;
            // Refreshing afterwards removes every status suffix, since QueryInclude is the one
            // status not spelled out.
            for ( int i = 0; i < dataRow.Columns.Count; i++ )
                dataRow[i].Status = ElredorAttributeStatus.QueryInclude;
            RefreshRowNodeProps( dataRow, ctxMenuNode, true, false );
        }

        private void mnuOnlySimple_Click(object sender, EventArgs e)
        {
            ElredorDataRow dataRow = ((ElredorRecordTreeNodeData)ctxMenuNode.Tag).Row;
            for ( int i = 0; i < dataRow.Columns.Count; i++ )
            {
                // Columns that IsSimple accepts are included and the rest get None, so Array,
                // Aggregate and Unknown columns drop out of the query.
                if ( IsSimple(dataRow.Columns[i].Type) )
                    dataRow[i].Status = ElredorAttributeStatus.QueryInclude;
                else
                    dataRow[i].Status = ElredorAttributeStatus.None;
            }
            RefreshRowNodeProps( dataRow, ctxMenuNode, true, false );
        }

        /// <summary>
        /// Every type other than Unknown, Array and Aggregate counts as simple.
        /// </summary>
        private bool  IsSimple( ElredorAttributeType type )
        {
            switch ( type )
            {
                case ElredorAttributeType.Unknown :
                case ElredorAttributeType.Array :
                case ElredorAttributeType.Aggregate :
                    return false;
            }
            return true;
        }
		private void treeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			// Children are built only on the first expansion, while the placeholder is still
			// present. A record node gets attribute nodes, and an attribute node gets record
			// nodes.
			if (RemoveDummyChild(e.Node))
			{
				ElredorRecordTreeNodeData nodeData = NodeData(e.Node);
				if (nodeData.NodeType == ElredorRecordTreeNodeType.Row)
					AddAttributeNodesFromRow(e.Node, nodeData.Row);
				else
					AddAggregateNodesFromAttribute(e.Node, nodeData.Attribute);
			}
		}
    }
}
