using System;
using System.Text;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using Weltador.Elredor.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// A node of the ElredorTreeView.
   /// </summary>
   [DesignTimeVisible(false)]
   [TypeConverter(typeof(ElredorTreeNodeConverter))]
   public class ElredorTreeNode : ICloneable, IDisposable
   {
      //Fields



      internal int right = -1;
      /// <summary>
      /// left and right are the node's horizontal extent in pixels; -1 means the extent has not
      /// been measured yet. InitLocation sets them, and GetMaxRight folds the right edges together.
      /// </summary>
      internal int left = -1;
      private bool showPlusMinus = true;

      private bool isChecked = false;
      /// <summary>
      /// These flags record that a colour was set on the node itself rather than left at its
      /// default, so that the tree can tell the two cases apart.
      /// </summary>
      internal bool nodeForeColorChanged = false;
      internal bool nodeBackColorChanged = false;
      private string text = "NodeText";
      private Color foreColor = Color.Black;
      private Color backColor = SystemColors.Window;
      internal bool isSelected = false;
      /// <summary>
      /// This is the backing value of Checked. It is separate from isChecked, which only IsChecked
      /// reads and writes, and nothing here keeps the two in step.
      /// </summary>
      internal bool CheckedInternal = false;

      internal bool nodePlusMinusSet = false;
      internal int index;
      internal int level;
     /// <summary>
     /// Reference object of the TreeView
     /// </summary>
      internal ElredorTreeView ctrl;
     /// <summary>
     /// Reference to the parent/root node
     /// </summary>
      internal ElredorTreeNode parent;
     /// <summary>
     /// Reference to the top most node
     /// </summary>
      internal ElredorTreeNode topParent;
      /// <summary>
      /// This is the collection that holds this node. IsLastNode reads it, so IsLastNode throws
      /// while it is null.
      /// </summary>
      internal ElredorTreeNodeCollection owner = null;

      private bool isExpanded;
      private bool nodeFontChanged = false;
      private bool checkOnClick = false;
      /// <summary>
      /// init becomes true once left and right have been computed. ReinitLocations clears it to
      /// force a new measurement.
      /// </summary>
      private bool init = false;

      private int selectedImageIndex = -1;
      private int imageIndex = -1;

      private string toolTip = null;
      private Font nodeFont;
      private ContextMenuStrip contextMenu = null;
      private ElredorTreeChildNodeStyle nodeStyle = ElredorTreeChildNodeStyle.UseTreeView;
      private ElredorTreeNodeCollection nodes;
      private object userData;

      //Properties
      /// <summary>
      /// The default value for property Text
      /// </summary>
      private const string propertyDefaultValue = "Node" ;
     
      /// <summary>
      /// TextChanged is raised only when Text is assigned a different value. Constructors set the
      /// field directly and do not raise it.
      /// </summary>
      internal event EventHandler TextChanged;

      [DefaultValue(false)]
      public bool CheckOnClick
      {
         get { return this.checkOnClick; }
         set { this.checkOnClick = value; }
      }

      /// <summary>
      /// Gets a value indicating whether the node is visible or not
      /// </summary>
      public bool IsVisible
      {
         get
         {
            // The node counts as visible only when both the top and the bottom of its label bounds
            // lie inside the tree's visible area. A node that is partly scrolled out, or has no
            // cached bounds, returns false.
            ElredorTreeView attachedTree = FindParentTree(this);

            if (attachedTree != null)
            {
               Rectangle visibleArea = attachedTree.VisibleArea();
               object b = attachedTree.nodeBoundTable != null ? attachedTree.nodeBoundTable[this] : null;
               if (b != null)
               {
                  Rectangle bounds = (Rectangle) b;
                  Point top = new Point(bounds.X, bounds.Y);
                  Point bottom = new Point(bounds.X, bounds.Y + bounds.Height);
                  return (visibleArea.Contains(top) && visibleArea.Contains(bottom));
               }
               else
               {
                  return false;
               }
            }
            else
            {
               return false;
            }
         }
      }

      /// <summary>
      /// Gets a value indicating whether the node is the last child or not
      /// </summary>
      public bool IsLastNode
      {
         // This throws while owner is null, that is, before the node is added to a collection.
         get { return this.owner[this.owner.Count - 1] == this; }
      }

      /// <summary>
      /// Gets the bounding rectangle around the label of the specified node
      /// </summary>
      public System.Drawing.Rectangle Bounds
      {
         get
         {
            ElredorTreeView attachedTree = FindParentTree(this);

            if (attachedTree != null)
            {
               return attachedTree.GetBound(this);
            }
            else
            {
               return Rectangle.Empty;
            }
         }
      }

      /// <summary>
      /// Gets a value indicating whether the label text of the node is in edit mode or not
      /// </summary>
      public bool IsEditing
      {
         get
         {
            ElredorTreeView attachedTree = FindParentTree(this);
            return (attachedTree != null && attachedTree.editNode == this);
         }
      }

      /// <summary>
      /// Gets the previous visible sibling of the node 
      /// </summary>
      public ElredorTreeNode  PrevVisibleNode
      {
         get
         {
            ElredorTreeNode nd = null;

            if (parent != null)
            {
               // The first child steps back to its parent. Any other child steps back to the
               // deepest last visible descendant of its previous sibling. The lookup uses the
               // cached index, so index must be current.
               if (parent.Nodes[0] == this)
               {
                  nd = parent;
               }
               else
               {
                  nd = this.ExpandedLastChild(parent.Nodes[index - 1]);
               }
            }
            else
            {
               if (this.PrevNode != null)
               {
                  nd = this.ExpandedLastChild(this.PrevNode);
               }
               else
               {
                  return null;
               }
            }

            return nd;
         }
      }

      /// <summary>
      /// Gets the next visible sibling of the node 
      /// </summary>
      public ElredorTreeNode NextVisibleNode
      {
         get
         {
            ElredorTreeNode nd = null;

            // This follows display order: the first child if the node is expanded, otherwise the
            // next sibling, otherwise the next sibling of the nearest ancestor that has one.
            if (this.IsExpanded && this.Nodes.Count > 0)
            {
               nd = this.Nodes[0];
            }
            else
            {
               if (parent != null)
               {
                  if (parent.Nodes.Count > this.index + 1)
                  {
                     nd = parent.Nodes[index + 1];
                  }
                  else
                  {
                     nd = NextNodeOfParent(this);
                  }
               }
               else
               {
                  nd = this.NextNode;
               }
            }

            return nd;
         }
      }

      /// <summary>
      /// Gets a value indicating whether the node is expanded or not
      /// </summary>
      public bool IsExpanded
      {
         get { return isExpanded; }
      }

     
      /// <summary>
      /// Gets a value indicating whether the node is selected or not
      /// </summary>
      public bool IsSelected
      {
         get
         {
            return this.isSelected;
         }
      }

      /// <summary>
      /// A Boolean value indicating whether the node is in check mode or not
      /// </summary>
      [DefaultValue(false)]
      public bool Checked
      {
         get
         {
            return this.CheckedInternal;
         }
         set 
         {
            bool cancel = false ;
            ElredorTreeView attachedTree = FindParentTree(this);
            if (attachedTree != null)
            {
               // BeforeCheck is skipped while the tree is already inside a BeforeCheck handler, so
               // setting Checked from that handler does not raise it again. AfterCheck is still
               // raised.
               if (!attachedTree.insideBeforeCheck)
               {
                  cancel = attachedTree.InvokeBeforeCheck(this);
               }
               if (!cancel)
               {
                  this.CheckedInternal = value;
                  if (this.ElredorTreeView != null)
                  {
                     this.ElredorTreeView.Invalidate();
                  }
                  else if(attachedTree != null)
                  {
                     attachedTree.Invalidate();
                  }
                  attachedTree.InvokeAfterCheck(this);
               }
            }
            else
            {
               // A node not attached to any tree stores the value without raising events.
               this.CheckedInternal = value;
            }
         }
      }

      /// <summary>
      /// Gets or sets a value indicating whether to display the node's plus minus or not
      /// </summary>
      [DefaultValue(true)]
      public bool ShowPlusMinus
      {
         get
         {
            return this.showPlusMinus;
         }
         set
         {
            this.showPlusMinus = value;
            // This records an explicit setting, even when the value equals the default, so the
            // tree can tell it apart from an inherited setting.
            this.nodePlusMinusSet = true;
         }
      }

      /// <summary>
      /// Gets or sets the tooltip of the node
      /// </summary>
      [Localizable(true),DefaultValue((string)null)]
      public string ToolTip
      {
         get { return this.toolTip; }
         set { this.toolTip = value; }
      }

      /// <summary>
		/// Retrieves the first child node of the tree node. 
		/// </summary>
		/// <returns>
		/// A System.Windows.Forms.TreeNode that represents the first node in the System.Windows.Forms.TreeNode.
		/// </returns>
      public ElredorTreeNode FirstNode
      {
         get
         {
            if (Nodes.Count == 0)
            {
               return null;
            }
            else
            {
               return Nodes[0];
            }
         }
      }

      /// <summary>
		/// Gets the last child tree node.
		/// </summary>
		/// <returns>
		/// A System.Windows.Forms.TreeNode that represents the last child node
		/// </returns>
      public ElredorTreeNode LastNode
      {
         get
         {
            if (Nodes.Count == 0)
            {
               return null;
            }
            return Nodes[Nodes.Count - 1];
         }
      }

     /// <summary>
     /// Gets the next sibling tree node.
     /// </summary>
		/// <returns>
		/// A System.Windows.Forms.TreeNode that represents the next sibling tree node.
		/// </returns>
      public ElredorTreeNode NextNode
      {
         get
         {
            // A root node has no parent collection, so its siblings are taken from the tree's
            // Nodes through the cached index.
            if(parent == null)
            {
               ElredorTreeView attachedTree = FindParentTree(this);
               if (attachedTree != null)
               {
                  if (attachedTree.Nodes.Count > this.index + 1)
                  {
                     return attachedTree.Nodes[index + 1];
                  }
               }
               return null;
            }
            if(this.index + 1 < parent.Nodes.Count)
            {
               return parent.Nodes[index + 1];
            }
            return null;
         }
      }

      /// <summary>
      /// Gets the previous sibling tree node.
      /// </summary>
		/// <returns>
		/// A System.Windows.Forms.TreeNode that represents the previous sibling node
		/// </returns>
      public ElredorTreeNode PrevNode
      {
         get
         {
            if (parent == null)
            {
               ElredorTreeView attachedTree = FindParentTree(this);
               if (attachedTree != null)
               {
                  if (0 <= this.index - 1)
                  {
                     return attachedTree.Nodes[index - 1];
                  }
               }
               return null;
            }
            if(this.index - 1 >= 0 )
            {
               return parent.Nodes[index - 1];
            }
            return null;
            
         }
      }

      /// <summary>
      /// Gets or sets the shortcut menu that is associated with the tree node.
      /// </summary>
		/// <returns>
		/// A System.Windows.Forms.ContextMenuStrip that represents the shortcut menu associated with the tree node.
		/// </returns>
      [DefaultValue(null)]
      public ContextMenuStrip ContextMenuStrip
      {
         get
         {
            return this.contextMenu;
         }
         set
         {
            if (this.contextMenu != value)
            {
               // The menu is stored by reference. The node does not take ownership and does not
               // dispose it.
               this.contextMenu = value;
            }
         }
      }

      /// <summary>
      /// Gets or sets the style of the child nodes of this node
      /// </summary>
		/// <returns>
		/// A ElredorTreeChildNodeStyle that represents the style object 
		/// </returns>
      [DefaultValue(ElredorTreeChildNodeStyle.UseTreeView)]
      public ElredorTreeChildNodeStyle NodeStyle
      {
         get
         {
            return nodeStyle;
         }
         set
         {
            nodeStyle = value;
         }
      }

      /// <summary>
		/// Retrieves the ElredorTreeView control to which the tree node is assigned.
		/// </summary>
		/// <returns>
		/// A ElredorTreeView that represents the control to which the tree node is assigned.
		/// </returns>
      public ElredorTreeView ElredorTreeView
      {
         get{return ctrl;}
      }

      /// <summary>
      /// A user defined data object associated with the node
      /// </summary>
      [DefaultValue(null)]
      public object Tag
      {
         get{return userData;}
         set{userData=value;}
      }

      /// <summary>
      /// Gets or sets the label text of the node
      /// </summary>
      [DefaultValue(propertyDefaultValue)]
      [Localizable(true)]
      public string Text
      {
         get
         {
            // A null text is reported as an empty string. The constructor default is "NodeText",
            // which differs from the designer default "Node".
            if (text != null)
               return text;
            else return "";
         }
         set
         {
            // Assigning the same text raises no TextChanged.
            if (this.text != value)
            {
               this.text = value;
               this.OnTextChanged(EventArgs.Empty);
            }
         }
      }

      /// <summary>
      /// Gets the collection of ElredorTreeNode objects assigned to the current tree node.
      /// </summary>
		/// <returns>
		/// A ElredorTreeNodeCollection representing the tree nodes assigned to the current tree node.
		/// </returns>
      [RefreshProperties(RefreshProperties.All),
         Editor(typeof(ElredorTreeViewNodeEditor), typeof(UITypeEditor)),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
       public ElredorTreeNodeCollection Nodes
      {
         get {return nodes;}
      }

      /// <summary>
      /// Gets a value that represents the parent of the node
      /// </summary>
		/// <returns>
		/// A ElredorTreeNode that represents the parent of the current node.
		/// </returns>
      public ElredorTreeNode Parent
      {
         get
         {
            return parent;
         }
      }

       /// <summary>
       /// The index of the image to be displayed in the node.
       /// </summary>
		/// <returns>
		/// The zero-based index value to the tree node image in the System.Windows.Forms.ImageList.
		/// </returns>
       [Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design,Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a",
        typeof(System.Drawing.Design.UITypeEditor)),DefaultValue(-1),TypeConverter(typeof(System.Windows.Forms.ImageIndexConverter))]
       public int ImageIndex
       {
          get
          {
             return imageIndex;
          }
          set
          {
             imageIndex = value;
             ElredorTreeView attachedTree = FindParentTree(this);
             if (this.ElredorTreeView != null)
             {
                this.ElredorTreeView.Invalidate();
             }
             else if(attachedTree != null)
             {
                attachedTree.Invalidate();
             }
          }
       }
      
      /// <summary>
       /// Gets or sets the image displayed when the node is selected.
      /// </summary>
		/// <returns>
		/// The zero-based index value to the tree node image in the System.Windows.Forms.ImageList.
		/// </returns>
       [Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design,Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a",
        typeof(System.Drawing.Design.UITypeEditor)),DefaultValue(-1),TypeConverter(typeof(System.Windows.Forms.ImageIndexConverter))]
       public int SelectedImageIndex
       {
          get
          {
             return this.selectedImageIndex;
          }
          set
          {
             this.selectedImageIndex = value;
             ElredorTreeView attachedTree = FindParentTree(this);
             if (this.ElredorTreeView != null)
             {
                this.ElredorTreeView.Invalidate();
             }
             else if(attachedTree != null)
             {
                attachedTree.Invalidate();
             }
          }
       }
      /// <summary>
      /// Gets the position of the node in the parent's child node collection
      /// </summary>
		/// <returns>
      /// The index of the node is the children collection of the parent 
		/// </returns>
      public int Index
      {
         get{return this.index;}
      }

      /// <summary>
      /// Determines whether the node is checked
      /// </summary>
      [DefaultValue(false)]
      public bool IsChecked
      {
         get{return isChecked;}
         set{isChecked = value;}
      }

      /// <summary>
      /// Gets or sets the font used to display the text label of the node
      /// </summary>
		/// <returns>
		/// A System.Drawing.Font that represents the font object of the current node.
		/// </returns>
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public System.Drawing.Font NodeFont
      {
         get
         {
            // The font is created lazily as a copy of the tree's font. It stays null while the
            // node is detached or the tree has no font. The copy is not marked as changed, so it
            // still counts as inherited.
            if (this.nodeFont == null)
            {
               ElredorTreeView attachedTree = FindParentTree(this);
               if (attachedTree != null &&  attachedTree.Font!=null)
               {
                  this.nodeFont = new Font(attachedTree.Font.FontFamily, attachedTree.Font.Size, attachedTree.Font.Style);
                  this.nodeFontChanged = false;
               }
            }
            return this.nodeFont;
         }
         set
         {
            // The font counts as changed only for a different reference. Assigning the same
            // instance again keeps the current flag.
            if (this.nodeFont != value)
            {
               this.nodeFontChanged = true;
            }
            this.nodeFont = value;
            ElredorTreeView attachedTree = FindParentTree(this);

            if (this.ElredorTreeView != null)
            {
               this.ElredorTreeView.Invalidate();
            }
            else if (attachedTree != null)
            {
               attachedTree.Invalidate();
            }
         }
      }

      /// <summary>
      /// Gets or sets the color of the node text
      /// </summary>
		/// <returns>
      /// The foreground color (System.Drawing.Color) of the tree node. The default is System.Drawing.Color.Black.
		/// </returns>
      [DefaultValue(typeof(Color), "Black")]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [Browsable(false)]
      public Color ForeColor
      {
         get
         {
            return this.foreColor;
         }
         set
         {
            this.foreColor = value;
            this.nodeForeColorChanged = true;
            ElredorTreeView attachedTree = FindParentTree(this);
            if (this.ElredorTreeView != null)
            {
               this.ElredorTreeView.Invalidate();
            }
            else if (attachedTree != null)
            {
               attachedTree.Invalidate();
            }
         }
      }

      /// <summary>
      /// Gets or sets the background color of the node label
      /// </summary>
		/// <returns>
      /// The backgroound color (System.Drawing.Color) of the node. The default is System.Drawing.SystemColors.Window.
		/// </returns>
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [Browsable(false)]
      [DefaultValue(typeof(SystemColors), "Window")]
      public Color BackColor
      {
         get
         {
            return this.backColor;
         }
         set
         {
            this.backColor = value;
            this.nodeBackColorChanged = true;
            ElredorTreeView attachedTree = FindParentTree(this);
            if (this.ElredorTreeView != null)
            {
               this.ElredorTreeView.Invalidate();
            }
            else if (attachedTree != null)
            {
               attachedTree.Invalidate();
            }
         }
      }

      /// <summary>
      /// Gets the full path starting from the root node
      /// </summary>
      public string FullPath
      {
         get
         {
            ElredorTreeView attachedTree = FindParentTree(this);
            if (attachedTree != null)
            {
               // The path is built from the root down, joining the texts with the tree's
               // PathSeparator. For example, A with child B and separator "\" gives "A\B". A
               // detached node throws.
               StringBuilder path = new StringBuilder();
               GetFullPath(path, attachedTree.PathSeparator);
               return path.ToString();
            }
            else
            {
               throw new ElredorSystemException("TreeNodeNoParent");
            }
         }
      } 

      internal bool NodeFontChanged
      {
         get{return nodeFontChanged;}
         set{nodeFontChanged = value;}
      }

      internal bool IsRowVisible
      {
         get
         {
            ElredorTreeView attachedTree = FindParentTree(this);
            if (attachedTree != null)
            {
               Rectangle visibleArea = attachedTree.VisibleArea();
               object b = attachedTree.nodeRowBoundTable[this];
               if (b != null)
               {
                  Rectangle bounds = (Rectangle) b;
                  // Unlike IsVisible, this checks only the vertical extent of the full row: X is
                  // fixed at 0, so horizontal scrolling does not affect the result.
                  Point top = new Point(0, bounds.Y);
                  Point bottom = new Point(0, bounds.Y + bounds.Height);
                  if (visibleArea.Contains(top) && visibleArea.Contains(bottom))
                  {
                     return true;
                  }
                  else
                  {
                     return false;
                  }
               }
               else
               {
                  return false;
               }
            }
            else
            {
               return false;
            }
         }
      }

      //Methods

      //Constructors
      /// <summary>
      /// Initializes a new instance of the ElredorTreeNode class
      /// </summary>
      public ElredorTreeNode()
      {
         this.isChecked = false;
         this.imageIndex = -1; 
         this.selectedImageIndex = -1;
         // The child collection starts without a tree reference. The internal constructor sets
         // elredorTreeViewInternal, which _Expand dereferences and _Collapse checks.
         this.nodes = new ElredorTreeNodeCollection(null);
      }

      /// <summary>
      /// Initializes a new instance of the ElredorTreeNode class with the specified text
      /// </summary>
      /// <param name="text">The specifed value String</param>
      public ElredorTreeNode(String text) : this()
      {
         this.text = text;
      }

      /// <summary>
      /// Initializes a new instance of the ElredorTreeNode class with the specified text and nodeStyle
      /// </summary>
      /// <param name="text">The specifed value String</param>
      /// <param name="nodeStyle">The specifed child node style</param>
      public ElredorTreeNode(String text, ElredorTreeChildNodeStyle nodeStyle) : this(text)
      {
         this.nodeStyle=nodeStyle;
      }

      /// <summary>
      /// Initializes a new instance of the ElredorTreeNode class with the specified text and children
      /// </summary>
      /// <param name="text">The specifed value String</param>
      /// <param name="children">An ElredorTreeNode array that represents the child nodes of this node</param>
      public ElredorTreeNode(String text, ElredorTreeNode[] children) : this(text)
      {
         this.Nodes.AddRange(children);
      }

      /// <summary>
      /// Initializes a new instance of the ElredorTreeNode class with the specified text, nodeStyle and children
      /// </summary>
      /// <param name="text">The specifed value String</param>
      /// <param name="nodeStyle">The specifed child node style</param>
      /// <param name="children">An ElredorTreeNode array that represents the child nodes of this node</param>
      public ElredorTreeNode(String text, ElredorTreeChildNodeStyle nodeStyle, ElredorTreeNode[] children) : this(text,nodeStyle)
      {
         this.Nodes.AddRange(children);
      }

      /// <summary>
      /// Initializes a new instance of the ElredorTreeNode class with the specified text, imageIndex and selectedImageIndex
      /// </summary>
      /// <param name="text">The specifed value String</param>
      /// <param name="imageIndex">The image index that represents the node image</param>
      /// <param name="selectedImageIndex">The image index that represents the selected node image</param>
      public ElredorTreeNode(String text, int imageIndex, int selectedImageIndex) : this(text)
      {
         this.imageIndex = imageIndex;
         this.selectedImageIndex = selectedImageIndex;
      }

      /// <summary>
      /// Initializes a new instance of the ElredorTreeNode class with the specified text, imageIndex, selectedImageIndex and nodeStyle
      /// </summary>
      /// <param name="text">The specifed value String</param>
      /// <param name="imageIndex">The image index that represents the node image</param>
      /// <param name="selectedImageIndex">The image index that represents the selected node image</param>
      /// <param name="nodeStyle">The specifed child node style</param>
      public ElredorTreeNode(String text, int imageIndex, int selectedImageIndex, ElredorTreeChildNodeStyle nodeStyle) : this(text,imageIndex,selectedImageIndex)
      {
         this.nodeStyle=nodeStyle;
      }

      /// <summary>
      /// Initializes a new instance of the ElredorTreeNode class with the specified text, imageIndex, selectedImageIndex and children
      /// </summary>
      /// <param name="text">The specifed value String</param>
      /// <param name="imageIndex">The image index that represents the node image</param>
      /// <param name="selectedImageIndex">The image index that represents the selected node image</param>
      /// <param name="children">An ElredorTreeNode array that represents the child nodes of this node</param>
      public ElredorTreeNode(String text, int imageIndex, int selectedImageIndex, ElredorTreeNode[] children) : this(text,imageIndex,selectedImageIndex)
      {
         this.Nodes.AddRange(children);
      }

      /// <summary>
      /// Initializes a new instance of the ElredorTreeNode class with the specified text, imageIndex, selectedImageIndex, nodeStyle and children
      /// </summary>
      /// <param name="text">The specifed value String</param>
      /// <param name="imageIndex">The image index that represents the node image</param>
      /// <param name="selectedImageIndex">The image index that represents the selected node image</param>
      /// <param name="nodeStyle">The specifed child node style</param>
      /// <param name="children">An ElredorTreeNode array that represents the child nodes of this node</param>
      public ElredorTreeNode(String text, int imageIndex, int selectedImageIndex, ElredorTreeChildNodeStyle nodeStyle, ElredorTreeNode[] children) : this(text,imageIndex,selectedImageIndex, nodeStyle)
      {
         this.Nodes.AddRange(children);
      }

      /// <summary>
      /// Initializes a new instance of the ElredorTreeNode class with the specified treeview
      /// </summary>
      /// <param name="elredorTreeViewInternal">The specifed TreeView</param>
      internal ElredorTreeNode(ElredorTreeView elredorTreeViewInternal) : this()
      {
         ctrl=elredorTreeViewInternal;
         this.nodes.elredorTreeViewInternal = elredorTreeViewInternal;
      }

      /// <summary>
      /// Counts the child nodes of the treeview
      /// </summary>
      /// <param name="includeSubTrees">If true then counts child nodes of the child nodes</param>
      /// <returns>The number of child nodes</returns>
      public int GetNodeCount(bool includeSubTrees)
      {
         if (includeSubTrees)
         {
            return GetNodeCountRecursively(this);
         }
         return this.Nodes.Count;
      }

      /// <summary>
      /// Collapses the Node
      /// </summary>
      public void Collapse()
      {
         Collapse(true);
      }

      /// <summary>
      /// Collapses the Node
      /// </summary>
      /// <param name="invalidate">If true then invalidates the TreeView</param>
      public void Collapse(bool invalidate)
      {
         bool fireCollapse = false;
         bool cancel = false;

         // Collapse events and selection handling happen only for an attached node that is
         // expanded and has children. If a descendant is selected, selection first moves to this
         // node so the selection does not end up hidden.
         if (ctrl != null && this.Nodes.Count > 0 && this.isExpanded)
         {
            if (IsChildSelected(this))
            {
               if (ctrl.SelectedNode != this)
               {
                  ctrl.InvokeBeforeSelect(this);
               }

               ctrl.SelectedNode = this;

               if (ctrl.SelectedNode != this)
               {
                  ctrl.InvokeAfterSelect(this);
                  ctrl.InvokeNodeSelectionChanged(this);
               }
            }
            cancel = ctrl.InvokeBeforeCollapse(this);
            fireCollapse = true;
            // A cancelled BeforeCollapse leaves isExpanded and the expanded list unchanged.
            if (cancel){return;}
         }

         // The expanded list is trimmed only if the node was actually expanded. This keeps a
         // repeated Collapse from removing unrelated entries.
         bool resetArr = this.isExpanded;
         this.isExpanded = false;
         _Collapse(resetArr);

         if(invalidate && ctrl != null)
         {
            ctrl.Invalidate();
         }

         // AfterCollapse fires only if BeforeCollapse was raised by this call.
         if (ctrl != null && this.Nodes.Count > 0 && !this.isExpanded)
         {
            if (fireCollapse)
            {
               ctrl.InvokeAfterCollapse(this, invalidate);
            }
         }
      }

      /// <summary>
      /// Does the actual collapse operation
      /// </summary>
      /// <param name="resetArr">If true then collapsed node are removed from the expanded node list</param>
      internal void _Collapse(bool resetArr)
      {
         if(Nodes.Count>0)
         {
            if(resetArr && Nodes.elredorTreeViewInternal != null)
            {
				// The node's position in the flat expanded list marks where its visible
				// descendants begin.
				int i = Nodes.elredorTreeViewInternal.expandedNodes.IndexOf(this);
				if(i >  -1)
				{
					CollapsNode(Nodes,i);
				}
            }
         }
		 if(ctrl != null && topParent != null)
		 {
				// The cached maximum right edge of this node's top-level ancestor is recomputed,
				// since the displayed width may shrink.
				ctrl.topParentNodes[topParent.GetHashCode()] = topParent.GetMaxRight(0);
		 }
      }
      
      /// <summary>
      /// Calculates the X and Y locations of the node
      /// </summary>
      /// <returns>True if successful else it returns false</returns>
      internal bool InitLocation()
      {
         if (ctrl == null){return false;}

         if (!init)
         {
            // The ImageWidth calcultions
            if (ctrl.imageWidth == 0 && ctrl.ImageList != null && ctrl.SelectedImageIndex > -1 && ctrl.ImageIndex > -1)
            {
               ctrl.imageWidth = ctrl.ImageList.ImageSize.Width;
            }

            int ind = ctrl.Indent;
            Font f = ctrl.SetNodeFont(this);
            // left = level * Indent plus Indent when root lines are shown, or plus 3 when they are
            // not. For example, level 2 with Indent 19 and root lines gives 57. right adds the
            // image width, the measured text width and 1.
            left = level * ind + (ctrl.showRootLines?ind:3);
            right = left + ctrl.imageWidth + (int)ctrl.g.MeasureString(Text, f).Width + 1;
            if (ctrl.showRootLines && !ctrl.NodeStyleNone(this))
				{
					right+=ctrl.boxWidth;
				}
            init = true;
         }
         return true;
      }

      /// <summary>
      /// Calulates the X and Y locations of the node and all its children
      /// </summary>
      internal void InitLocationsWithChilds()
      {
         if (!InitLocation())
         {
            return;
         }

         // Children are measured only if the first child has not been measured yet. Each child
         // gets the tree reference here, before InitLocation, because that method returns false
         // without it.
         if (nodes.Count > 0 && !nodes[0].init)
         {
            for (int i = 0; i < nodes.Count; i++)
            {
               this.nodes[i].ctrl = ctrl;
               nodes[i].InitLocation();
            }
         }
      }

      /// <summary>
      /// (Re)Initializes the X and Y position of all the nodes
      /// </summary>
      internal void ReinitLocations()
      {
         init = false;
         InitLocation();
         // Every node in the subtree is re-measured, including collapsed descendants.
         for (int i = 0; i < nodes.Count; i++)
         {
            nodes[i].ReinitLocations();
         }
      }

      /// <summary>
      /// Returns the maximum valued of the X position of all the nodes
      /// </summary>
      /// <param name="currentVal">Current X position</param>
      /// <returns>The maximum valued of the X position of all the nodes</returns>
      internal int GetMaxRight(int currentVal)
      {
         int ret = right;
         if (ret < currentVal)
         {
            ret = currentVal;
         }
         // Only expanded subtrees take part, because collapsed children are not drawn. The result
         // is never less than currentVal.
         if (isExpanded)
         {
            for (int i = 0; i < nodes.Count; i++)
            {
               currentVal = nodes[i].GetMaxRight(ret);
               if (ret < currentVal)
               {
                  ret = currentVal;
               }
            }
         }
         return ret;
      }

      /// <summary>
      /// Removes child node from the expanded node array
      /// </summary>
      /// <param name="nodes">A tree node collection</param>
      /// <param name="index">Index of the node in the nodes parameter</param>
      private void CollapsNode(ElredorTreeNodeCollection nodes, int index)
      {
         ElredorTreeNode nd=null;
         ArrayList arr=Nodes.elredorTreeViewInternal.expandedNodes;
         

         // The entries directly after index are removed once per child. An expanded child's own
         // descendants are removed first, so each removal drops a direct child from the list.
         for(int i=0 ; i<nodes.Count;i++)
         {
			 if(index + 1 < arr.Count)
			 {
				nd=(ElredorTreeNode)arr[index + 1];
				if(nd.IsExpanded)
				{
					CollapsNode(nd.Nodes,index+1);
				}
				arr.RemoveAt(index+1);
			 }
         }
      }
      
      /// <summary>
      /// Expands the node
      /// </summary>
      public void Expand()
      {
         Expand(true);
      }
      
      /// <summary>
      /// Expands the node
      /// </summary>
      /// <param name="invalidate">If true then invalidates the tree view</param>
      public void Expand(bool invalidate)
      {
         bool fireExpand = false;
         bool cancel = false;

         if (ctrl != null && this.Nodes.Count > 0 && !this.isExpanded)
         {
            cancel = ctrl.InvokeBeforeExpand(this);
            fireExpand = true;
         }
         // A cancelled BeforeExpand leaves the node unchanged. Expanding a node with no children
         // only sets the flag and raises no events.
         if (cancel){return;}
         
         // Children are inserted into the expanded list only on a real collapsed-to-expanded
         // change, so a repeated Expand does not duplicate entries.
         bool setsInArray = !this.isExpanded;
         this.isExpanded = true;

         if (ctrl != null)
         {
            _Expand(setsInArray);
            
            if(invalidate)
            {
               ctrl.Invalidate();
            }

            if (this.Nodes.Count > 0 && this.isExpanded)
            {
               if (fireExpand)
               {
                  ctrl.InvokeAfterExpand(this, invalidate);
               }
            }
         }
      }

      /// <summary>
      /// Does the actual expand operation 
      /// </summary>
      /// <param name="setsInArray">If true then expanded child nodes are inserted to the expanded node list</param>
      internal void _Expand(bool setsInArray)
      {
         if(Nodes.Count>0)
         {
            if(setsInArray)
            {
				int ind = Nodes.elredorTreeViewInternal.expandedNodes.IndexOf(this);
				if(ind>-1)
				{
					// Children are inserted right after the node in display order. childCount is
					// the running insert position shared across the recursion.
					int childCount=ind+1;
					ExpandNode(Nodes,ind,ref childCount);
				}
            }  
         }
         InitLocationsWithChilds();
         
		 if(topParent != null)
		 {
				ctrl.topParentNodes[topParent.GetHashCode()] = topParent.GetMaxRight(0);
		 }  
      }

      /// <summary>
      /// Inserts child node of a given parent node to the expanded node array
      /// </summary>
      /// <param name="nodes">A tree node collection</param>
      /// <param name="index">Index of the node in the nodes parameter</param>
      ///<param name="childCount">Start index for new node</param>
      private void ExpandNode(ElredorTreeNodeCollection nodes, int index,ref  int childCount)
      {
         ElredorTreeNode nd=null;
         ArrayList arr = Nodes.elredorTreeViewInternal.expandedNodes;
         int nodeLevel= -1 ;
         
         if(nodes.owner != null)
         {
            // Each inserted child gets its parent's level plus one, which InitLocation uses for
            // indentation.
            nodeLevel= nodes.owner.level+1;
         }
         for(int i=0 ; i<nodes.Count;i++)
         {  
            nd=nodes[i];
            if(nodeLevel >-1)
            {
               nd.level = nodeLevel;
            }
            arr.Insert(childCount++,nd);
            if(nd.IsExpanded)
            {
               // A child that is already expanded has its own visible descendants inserted
               // directly after it, so the list stays in display order.
               ExpandNode(nd.Nodes,index+i+1, ref childCount);
            }
         }
         
      }
      
      /// <summary>
      /// Expands the node and all of its children
      /// </summary>
      public void ExpandAll()
      {
         _ExpandAll();
         if(ctrl!=null)
         {
            ctrl.Invalidate();
         } 
      }

      /// <summary>
      /// Collapses the node and all of its children 
      /// </summary>
      public void CollapseAll()
      {
         _CollapseAll();
         if(ctrl != null)
         {
            ctrl.Invalidate();
         } 
      }

      /// <summary>
      /// Removes the node
      /// </summary>
      public void Remove()
      {
         // Removal goes through the tree's top-level Nodes collection, even for nodes that are not
         // at the root.
         ElredorTreeView attachedTree = FindParentTree(this);
         if (attachedTree != null)
         {
            attachedTree.Nodes.Remove(this);
         }
      }

      /// <summary>
      /// Expands if its current collapsed otherwise collpases the node
      /// </summary>
      public void Toggle()
      {
         if(this.Nodes.Count > 0)
         {
            if(this.IsExpanded)
            {
               this.Collapse();
            }
            else
            {
               this.Expand();
            }
         }
      }

      /// <summary>
      /// Ensures that the node is visible in the treeview by expanding all its parents
      /// </summary>
      public void EnsureVisible()
      {
         // Every ancestor is expanded first, so the node has a row before the scrollbars are moved
         // to it.
         ExpandUptoParentNode(this);
         ElredorTreeView attachedTree = FindParentTree(this);
         if (attachedTree != null)
         {
            attachedTree.MoveVerticalScrollToSpecificNode(this);
            attachedTree.MoveHorizontalScrollToSpecificNode(this);
         }
      }

		/// <summary>
		/// Ensures that the node is visible in the treeview by expanding all its parents and scrolls 
		/// the node to top most position.
		/// </summary>
      public void EnsureVisibleTopMost()
      {
         ExpandUptoParentNode(this);
         ElredorTreeView attachedTree = FindParentTree(this);
         if (attachedTree != null)
         {
            attachedTree.SetTopNodeVisible(this);
         }
      }

      /// <summary>
      /// Puts the node in the edit mode
      /// </summary>
      public void BeginEdit()
      {
         ElredorTreeView attachedTree = FindParentTree(this);
         if (attachedTree != null)
         {
            if (!attachedTree.LabelEdit)
            {
               throw new ElredorSystemException("BeginEdit failed because LabelEdit property is false.");
            }
            // The tree takes focus before the edit box is placed, so the later focus switch to the
            // edit box happens inside an already focused control.
            if (!attachedTree.Focused) {attachedTree.Focus();}

            bool cancel = false ;

            ElredorTreeNode nd=this;
            System.Drawing.Rectangle r = nd.Bounds;

            cancel =  attachedTree.InvokeBeforeLabelEdit(nd);

            if (!cancel)
            {
				// The edit box is at least 35 pixels wide, or the label width plus 5 otherwise,
				// and 3 pixels taller than the label.
				if (r.Width < 35)
				{
					attachedTree.editbox.Size = new Size(35, r.Height + 3);
				}
				else
				{
					attachedTree.editbox.Size = new Size(r.Width + 5, r.Height + 3);
				}
               attachedTree.editbox.Font = nd.NodeFont;
               attachedTree.editbox.Text = nd.Text;
               // The original text is kept so the tree can restore it when the edit is cancelled.
               attachedTree.editNodeText = nd.Text;

               if (Weltador.Elredor.ElredorString.IsEmpty(nd.Text))
               {
                  // An empty label is given temporary text. Bounds were already read above, before
                  // this change.
                  nd.Text = "Temp";
               }
               attachedTree.editbox.Location = new Point(r.X, r.Y);
               // The edit box is shown only when the node has bounds, that is, when it is laid out
               // in the tree.
               attachedTree.editbox.Visible = (r != Rectangle.Empty);
               attachedTree.editbox.Tag = nd;
               attachedTree.escapeEditbox = false;
               attachedTree.insideEditboxEsc = false;
               attachedTree.fromBeginEdit = true;
               attachedTree.editbox.Focus();
               attachedTree.editbox.SelectAll();
            }
         }
      }

      /// <summary>
      /// Exits the edit mode
      /// </summary>
      /// <param name="cancel">If true then cancels the LabelText editing</param>
      public void EndEdit(bool cancel)
      {
         ElredorTreeView attachedTree = FindParentTree(this);

         if (attachedTree != null)
         {
            if (cancel)
            {
               ElredorTreeNode nd = (ElredorTreeNode) attachedTree.editbox.Tag;

               // AfterLabelEdit is raised on cancel only if an Escape handling has not already
               // raised it. insideEditboxEsc is then set so later calls skip it.
               if (nd != null && !attachedTree.insideEditboxEsc)
               {
                  attachedTree.InvokeAfterLabelEdit(nd);
               }
            }
            attachedTree.editbox.Visible = false;
            attachedTree.insideEditboxEsc = true;
            attachedTree.Focus();
         }
      }

      internal int GetExpandedNodeCount()
      {
         int ret = 0;
         if (isExpanded)
         {
            ret = nodes.Count;
            for (int i = 0; i < nodes.Count; i++)
            {
               ret += nodes[i].GetExpandedNodeCount();
            }
         }
         return ret;
      }

      /// <summary>
      /// Gets a list of all the parents
      /// </summary>
      /// <param name="node">The instance of the node</param>
      /// <param name="arr">The arraylist instance</param>
      private void GetParents(ElredorTreeNode node, ArrayList arr)
      {
         if (node.parent != null)
         {
            // Each ancestor is inserted at the front, so the list runs from the root down to the
            // direct parent.
            arr.Insert(0, node.parent);
            GetParents(node.parent, arr);
         }
      }

      private int GetNodeCountRecursively(ElredorTreeNode nd)
      {
         // Only descendants are counted, not the node itself. For example, two children with three
         // grandchildren give 5.
         if (nd.Nodes.Count == 0)
         {
            return 0;
         }
         else
         {
            int nCount = nd.Nodes.Count;
            foreach (ElredorTreeNode node in nd.Nodes)
            {
               nCount = nCount + GetNodeCountRecursively(node);
            }
            return nCount;
         }
      }

      private ElredorTreeNode NextNodeOfParent(ElredorTreeNode nd)
      {
         if (nd.parent == null)
         {
            return null;
         }
         else
         {
            // When there is no next sibling, the search climbs to the ancestors. This returns null
            // past the last node of the last root.
            if (nd.parent.NextNode != null)
            {
               return nd.parent.NextNode;
            }
            else
            {
               return NextNodeOfParent(nd.parent);
            }
         }
      }

      internal void _ExpandAll()
      {
         // The parent is expanded before its children, so each child's insertion into the expanded
         // list finds its parent's entry.
         this.Expand(false);
         for (int childCnt =0; childCnt < this.Nodes.Count;childCnt++)
         {
            this.Nodes[childCnt]._ExpandAll();
         }
      }
      internal void _CollapseAll()
      {
         // Children collapse before the parent, innermost first. Each call then removes only its
         // own entries from the expanded list.
         for (int childCnt =0; childCnt < this.Nodes.Count;childCnt++)
         {
            this.Nodes[childCnt]._CollapseAll();
         }
         this.Collapse(false);
      }

      /// <summary>
      /// This returns true when nd or any of its descendants is the tree's selected node.
      /// </summary>
      private bool IsChildSelected(ElredorTreeNode nd)
      {
         ElredorTreeNode sndNode = null;
         ElredorTreeView attachedTree = FindParentTree(this);
         if (attachedTree != null)
         {
            sndNode = attachedTree.SelectedNode;
         }
         bool ret = false;
         if(sndNode==nd)
         {
            return true;
         }
         else
         {
            if(nd.Nodes.Count > 0)
            {
               foreach(ElredorTreeNode childNode in nd.Nodes)
               {
                  ret = IsChildSelected(childNode);
                  if(ret) {return ret;}
               }
            }
         }

         return ret;
      }

      /// <summary>
      /// Gets the path separated by the given path separator starting from the root node
      /// </summary>
      /// <param name="path">The string builder to hold temporary path</param>
      /// <param name="pathSeperator">The path seperator string</param>
      private void GetFullPath(StringBuilder path, string pathSeperator)
      {
         if(this.parent != null)
         {
            this.parent.GetFullPath(path, pathSeperator);
            // This check is always true inside this branch. The separator is written between the
            // parent path and this text.
            if(this.parent != null)
            {
               path.Append(pathSeperator);
            }
            path.Append(this.text);
         }
         else
         {
            path.Append(this.text);
         }
      }

      protected virtual void OnTextChanged(EventArgs e)
      {
         if (TextChanged != null)
         {
            TextChanged(this, e);
         }
      }

      internal int ExpandedNodesCount()
      {
         int ret=0;
         if(isExpanded)
         {
            ret=nodes.Count;
            for(int i=0 ; i<nodes.Count;i++)
            {
               ret+=nodes[i].ExpandedNodesCount();
            }
         }

         return ret;
      }


      internal ArrayList GetParents()
      {
         ArrayList ret=new ArrayList();
         GetParents(this,ret);
         return ret;
      }

      internal void SetNodes(ElredorTreeNodeCollection nds)
      {
         nodes = nds;
      }

      internal ElredorTreeView FindParentTree(ElredorTreeNode nd)
      {
         if (nd == null)
         {
            return null;
         }
         // The tree reference is looked up by walking up through the parents until some ancestor
         // holds ctrl.
         if (nd.ctrl != null)
         {
            return nd.ctrl;
         }
         return FindParentTree(nd.parent);
      }
      
      private ElredorTreeNode ExpandUptoParentNode(ElredorTreeNode nd)
      {
         if(nd.parent==null)
         {
            return null;
         }
         if(!nd.parent.IsExpanded)
         {
            nd.parent.Expand();
            return ExpandUptoParentNode(nd.parent);
         }
         else
         {
            return ExpandUptoParentNode(nd.parent);
         }
      }

      internal ElredorTreeNode ExpandedLastChild(ElredorTreeNode nd)
      {
         
         // The search descends through expanded last children to find the node shown just before
         // the next sibling's row.
         if(nd.Nodes.Count == 0 || nd.IsExpanded == false)
         {
            return nd;
         }
         else if(nd.Nodes.Count > 0 && nd.IsExpanded)
         {
                return ExpandedLastChild(nd.Nodes[nd.Nodes.Count-1]);
         }
         return null;
      }

      //Interface Impl

      /// <summary>
      /// Clones the node and all of its properties
      /// </summary>
      /// <returns>A clone of a given node</returns>
      public object Clone()
      {
         Type t=GetType();
         ElredorTreeNode newNode = null;
         
         if(t == typeof(ElredorTreeNode))
         {
            // A subclass is created through its parameterless constructor, so a subclass needs one
            // for Clone to work.
            newNode = new ElredorTreeNode(text,imageIndex,selectedImageIndex);
         }
         else
         {
            newNode = (ElredorTreeNode)Activator.CreateInstance(t);
         }
         newNode.Text=text;
         newNode.ImageIndex=imageIndex;
         newNode.SelectedImageIndex=selectedImageIndex;
         if(Nodes.Count > 0)
         {
            ElredorTreeNodeCollection nds=Nodes;
            foreach(ElredorTreeNode nd in nds)
            {
               // Children are deep-cloned recursively. Tag is shared by reference.
               newNode.Nodes.Add((ElredorTreeNode)nd.Clone());
            }
         }
         // Checked is set through its setter. On a detached clone this stores the value without
         // raising events.
         newNode.Checked = this.CheckedInternal;
         newNode.NodeStyle = this.NodeStyle;
         newNode.IsChecked = this.isChecked;
         newNode.Tag = this.Tag;
         newNode.ForeColor = this.ForeColor;
         newNode.BackColor = this.BackColor;
         // The clone shares the same Font instance, and setting it marks the clone's font as
         // changed.
         newNode.NodeFont = this.NodeFont;

         return newNode;
      }
      /// <summary>
      /// Disposes the object
      /// </summary>
      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      protected virtual void Dispose(bool disposing)
      {
         if (disposing)
         {
            // Disposing disposes the node font. That instance may be shared with clones or
            // assigned from outside.
            if (nodeFont != null)
            {
               nodeFont.Dispose();
            }
         }
      }
   }
}
