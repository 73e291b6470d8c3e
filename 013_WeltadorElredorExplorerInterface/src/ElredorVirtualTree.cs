/*
 * Wraps a WinForms TreeView and re-raises its expand, collapse, select, label-edit and right-click
 * events as Elredor events carrying the ElredorVirtualTreeItem stored in each TreeNode's Tag. Each
 * handler skips items whose ContainingTreeView is another instance, so several instances can share
 * one TreeView, each rooted at a different node collection. During an expand, the item's dummy
 * child is removed only after the NodeExpanding subscribers have run without throwing; if one
 * throws, the expand is cancelled and the node is collapsed again in AfterExpand. Left clicks pass
 * through a timer set to the system double-click time, so NodeSelected fires on a single click but
 * not on a double click. Drag-drop calls are forwarded to at most one registered handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor.ApplicationForms;
using Weltador.Elredor.Windows.Forms.Interfaces;

namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Control representing a virtual tree structure, i.e. a tree that
   /// contains nodes that are not yet expanded.
   /// </summary>
   public class ElredorVirtualTree : IElredorThemeable, IDisposable, IElredorVirtualTreeHost, IElredorVirtualTreeDragDropHandler
   {
      IElredorExplorer explorer;
      /// <summary>
      /// The wrapped control; display properties, hit tests and events all delegate to it, and
      /// Dispose(true) disposes it.
      /// </summary>
      System.Windows.Forms.TreeView tree;
      /// <summary>
      /// Root item collection, built over either the given parentCollection or the TreeView's
      /// top-level nodes.
      /// </summary>
      ElredorVirtualTreeItemCollection nodes;
      ContextMenuStrip contextMenu;

      System.ComponentModel.IContainer components;
      /// <summary>
      /// One-shot click-delay timer; its interval is reset to the double-click time on every left
      /// mouse down.
      /// </summary>
      Timer timer1;

      bool lockedImages;
      string defaultImageResource;
      string defaultSelectedImageResource;

      object tag;

      /// <summary>
      /// Host passed to the constructor and exposed through TreeHost; it is separate from this
      /// object's own IElredorVirtualTreeHost implementation.
      /// </summary>
      IElredorVirtualTreeHost treeHost;

      ElredorNavigatorEntry entry;

      /// <summary>
      /// Defaults to true, so the bold font is restored after a label edit unless a caller turns
      /// this off.
      /// </summary>
      bool highlightTreeOnEdit = true;

      /// <summary>
      /// Passing null for parentCollection roots this instance's items at the TreeView's top level.
      /// </summary>
      public ElredorVirtualTree( IElredorExplorer explorer, System.Windows.Forms.TreeView treeView,
                             System.Windows.Forms.TreeNodeCollection parentCollection, ElredorNavigatorEntry entry, IElredorVirtualTreeHost treeHost )
      {
         Initialize( explorer, treeView, parentCollection );
         this.treeHost = treeHost;
         this.entry = entry;
      }

      private void Initialize( IElredorExplorer explorer, System.Windows.Forms.TreeView treeView,
                               System.Windows.Forms.TreeNodeCollection parentCollection )
      {
         this.explorer = explorer;
         this.tree = treeView;
         // Created before timer1 so the timer can register with it and be disposed along with it.
         components = new System.ComponentModel.Container();

         if ( parentCollection != null )
         {
            nodes = new ElredorVirtualTreeItemCollection( null, this, parentCollection );
         }
         else
         {
            nodes = new ElredorVirtualTreeItemCollection( null, this, tree.Nodes );
         }
         // Handlers are attached once per instance, so a shared TreeView carries one set per
         // instance; that is why every handler checks ContainingTreeView.
         SubscribeToTreeViewEvents();

         timer1 = new System.Windows.Forms.Timer( components );
         timer1.Tick += new System.EventHandler( this.timer1_Tick );
      }

      #region IDisposable Members

      public void Dispose()
      {
         Dispose( true );
         GC.SuppressFinalize( this );
      }

      /// <summary>
      /// With disposing false nothing is released; with true the container (and with it timer1),
      /// the TreeView, the context menu and the timer are disposed.
      /// </summary>
      protected virtual void Dispose( bool disposing )
      {
         if ( disposing )
         {
            if ( components != null )
            {
               components.Dispose();
            }
            if ( tree != null )
            {
               tree.Dispose();
            }
            if ( contextMenu != null )
            {
               contextMenu.Dispose();
            }
            if ( timer1 != null )
            {
               timer1.Dispose();
            }
         }
      }
      #endregion

      #region IElredorVirtualTreeHost Members

      /// <summary>
      /// Builds a plain TreeNode for any item; the item argument is not used.
      /// </summary>
      TreeNode IElredorVirtualTreeHost.CreateNode( ElredorVirtualTreeItem item )
      {
         return new TreeNode();
      }

      void IElredorVirtualTreeHost.SetImageResource( TreeNode node, ElredorVirtualTreeItem item, string resoure )
      {

      }

      void IElredorVirtualTreeHost.SetSelectedImageResource( TreeNode node, ElredorVirtualTreeItem item, string resource )
      {

      }

      #endregion

      /// <summary>
      /// Every CreateNode overload passes this instance as owner and fills unspecified arguments
      /// with empty image resources, a null tag and false for initiallyExpandable.
      /// </summary>
      public ElredorVirtualTreeItem CreateNode()
      {
         return new ElredorVirtualTreeItem( this, "", "", "", null, false );
      }

      public ElredorVirtualTreeItem CreateNode( string text, bool initiallyExpandable )
      {
         return new ElredorVirtualTreeItem( this, text, "", "", null, initiallyExpandable );
      }

      //Create Item
      public ElredorVirtualTreeItem CreateNode( string text, string imageResource, string selectedImageResource, object tag )
      {
         return new ElredorVirtualTreeItem( this, text, imageResource, selectedImageResource, tag, false );
      }

      public ElredorVirtualTreeItem CreateNode( string text, string imageResource, string selectedImageResource, bool initiallyExpandable )
      {
         return new ElredorVirtualTreeItem( this, text, imageResource, selectedImageResource, null, initiallyExpandable );
      }

      public ElredorVirtualTreeItem CreateNode( string text, string imageResource, string selectedImageResource, object tag, bool initiallyExpandable )
      {
         return new ElredorVirtualTreeItem( this, text, imageResource, selectedImageResource, tag, initiallyExpandable );
      }

      #region Properties

      public IElredorExplorer Explorer
      {
         get
         {
            return explorer;
         }
      }
      
      public ElredorNavigatorEntry NavigatorEntry
      {
         get
         {
            return entry;
         }
      }

      /// <summary>
      /// Each read points the root collection's ContainingTreeView back at this instance, so the
      /// collection always reports this tree as owner when handed out.
      /// </summary>
      public ElredorVirtualTreeItemCollection Nodes
      {
         get
         {
            if ( !Object.ReferenceEquals( nodes.ContainingTreeView, this ) )
            {
               nodes.ContainingTreeView = this;
            }
            return nodes;
         }
      }

      public bool LockedImages
      {
         get
         {
            return lockedImages;
         }
         set
         {
            lockedImages = value;
         }
      }

      public string DefaultImageResource
      {
         get
         {
            return defaultImageResource;
         }
         set
         {
            defaultImageResource = value;
         }
      }

      public string DefaultSelectedImageResource
      {
         get
         {
            return defaultSelectedImageResource;
         }
         set
         {
            defaultSelectedImageResource = value;
         }
      }

      public ContextMenuStrip ContextMenu
      {
         get
         {
            return contextMenu;
         }
         set
         {
            contextMenu = value;
         }
      }

      /// <summary>
      /// Returns the TreeView's own ContextMenuStrip, which is separate from the ContextMenu value
      /// this class only stores.
      /// </summary>
      public ContextMenuStrip NavigatorMenu
      {
         get
         {
            return tree.ContextMenuStrip;
         }
      }

      public object Tag
      {
         get
         {
            return tag;
         }
         set
         {
            tag = value;
         }
      }

      public bool LabelEdit
      {
         get
         {
            return tree.LabelEdit;
         }
         set
         {
            tree.LabelEdit = value;
         }
      }

      /// <summary>
      /// Returns null when nothing is selected, when the selected node's Tag is not an item, or
      /// when the item belongs to another instance.
      /// </summary>
      public ElredorVirtualTreeItem SelectedNode
      {
         get
         {
            if ( tree.SelectedNode != null )
            {
               ElredorVirtualTreeItem item = tree.SelectedNode.Tag as ElredorVirtualTreeItem;
               // Several ElredorVirtualTree instances can share one TreeView, each built on a
               // different parentCollection. For that reason every lookup and handler acts only on
               // items whose ContainingTreeView is this instance.
               if ( item != null && Object.ReferenceEquals( item.ContainingTreeView, this ) )
               {
                  return item;
               }
               return null;
            }
            return null;
         }
         set
         {
            // Assigning the TreeView's SelectedNode raises BeforeSelect and AfterSelect, so this
            // setter reaches NodeSelecting and NodeSelectionChanged through the handlers below.
            if ( value != null )
            {
               tree.SelectedNode = value.ContainedNode;
            }
            else
            {
               tree.SelectedNode = null;
            }
         }
      }

      public bool HideSelection
      {
         get
         {
            return tree.HideSelection;
         }
         set
         {
            tree.HideSelection = value;
         }
      }

      public void Invalidate()
      {
         tree.Invalidate();
      }

      /// <summary>
      /// Read from the current tree font, which the label-edit handlers replace; only its style
      /// changes, so family and size stay the same.
      /// </summary>
      public System.Drawing.FontFamily FontFamily
      {
         get
         {
            return tree.Font.FontFamily;
         }
      }

      public float FontSize
      {
         get
         {
            return tree.Font.Size;
         }
      }

      /// <summary>
      /// Only controls the bold restore after an edit; the switch to a regular font when an edit
      /// starts happens regardless.
      /// </summary>
      public bool HighlightTreeOnEdit
      {
         get { return highlightTreeOnEdit;}
         set { highlightTreeOnEdit = value; }
      }

      #endregion

      /// <summary>
      /// Coordinates are in TreeView client space; returns null over empty space or over an item
      /// owned by another instance.
      /// </summary>
      public ElredorVirtualTreeItem GetNodeAt( int x, int y )
      {
         TreeNode node = tree.GetNodeAt( x, y );
         if ( node != null )
         {
            // Unlike SelectedNode, this is a hard cast. Every TreeNode under the point is expected
            // to carry a ElredorVirtualTreeItem in its Tag.
            ElredorVirtualTreeItem v = (ElredorVirtualTreeItem) node.Tag;
            if ( Object.ReferenceEquals( v.ContainingTreeView, this ) )
            {
               return v;
            }
            return null;
         }
         return null;
      }

      public ElredorVirtualTreeItem GetNodeAt( Point pixelPoint )
      {
         return GetNodeAt( pixelPoint.X, pixelPoint.Y );
      }

      /// <summary>
      /// Converts screen coordinates to TreeView client coordinates, the space GetNodeAt expects.
      /// </summary>
      public Point PointToClient( Point p )
      {
         return tree.PointToClient( p );
      }

      #region Eventing functionality

      /// <summary>
      /// Each event is raised only for items owned by this instance; the cancel and label-edit
      /// variants wrap the original TreeView event args together with the item.
      /// </summary>
      public event Weltador.Elredor.ApplicationForms.ElredorTreeNodeCancelEventHandler NodeExpanding;
      public event Weltador.Elredor.ApplicationForms.ElredorTreeNodeEventHandler NodeExpanded;
      public event Weltador.Elredor.ApplicationForms.ElredorTreeNodeCancelEventHandler NodeCollapsing;
      public event Weltador.Elredor.ApplicationForms.ElredorTreeNodeEventHandler NodeCollapsed;
      public event Weltador.Elredor.ApplicationForms.ElredorTreeNodeCancelEventHandler NodeSelecting;
      public event Weltador.Elredor.ApplicationForms.ElredorTreeNodeEventHandler NodeSelected;
      public event Weltador.Elredor.ApplicationForms.ElredorTreeNodeEventHandler NodeSelectionChanged;
      public event Weltador.Elredor.ApplicationForms.ElredorTreeNodeLabelEditEventHandler NodeLabelEditing;
      public event Weltador.Elredor.ApplicationForms.ElredorTreeNodeLabelEditEventHandler NodeLabelEdited;
      public event Weltador.Elredor.ApplicationForms.ElredorTreeNodeEventHandler NodeRightMouseDown;

      #endregion

      #region Register for DragDrop Events

      /// <summary>
      /// A single slot: registering replaces any earlier handler, and passing null turns forwarding
      /// off.
      /// </summary>
      IElredorVirtualTreeDragDropHandler uiProviderDragDropHandler = null;

      public void RegisterDragDropHandler( IElredorVirtualTreeDragDropHandler handler )
      {
         uiProviderDragDropHandler = handler;
      }

      /// <summary>
      /// Does nothing when no handler is registered.
      /// </summary>
      public void DragDrop( ElredorVirtualTreeItem dragItem, ElredorVirtualTreeItem targetItem, object sender, DragEventArgs e )
      {
         if ( uiProviderDragDropHandler != null )
         {
            uiProviderDragDropHandler.DragDrop( dragItem, targetItem, sender, e );
         }
      }

      public void DragOver( ElredorVirtualTreeItem dragItem, ElredorVirtualTreeItem targetItem, object sender, DragEventArgs e )
      {
         if ( uiProviderDragDropHandler != null )
         {
            uiProviderDragDropHandler.DragOver( dragItem, targetItem, sender, e );
         }
      }

      #endregion

      #region SubscribeToTreeViewEvents

      /// <summary>
      /// Subscribes to all the events of the internal tree control.
      /// </summary>
      private void SubscribeToTreeViewEvents()
      {
         tree.BeforeCollapse += new TreeViewCancelEventHandler( tree_BeforeCollapse );
         tree.BeforeExpand += new TreeViewCancelEventHandler( tree_BeforeExpand );
         tree.BeforeSelect += new TreeViewCancelEventHandler( tree_BeforeSelect );
         tree.AfterCollapse += new TreeViewEventHandler( tree_AfterCollapse );
         tree.AfterExpand += new TreeViewEventHandler( tree_AfterExpand );
         tree.AfterSelect += new TreeViewEventHandler( tree_AfterSelect );
         // MouseDown, MouseUp, DoubleClick and KeyDown together decide when NodeSelected fires;
         // BeforeSelect and AfterSelect only drive NodeSelecting and NodeSelectionChanged.
         tree.MouseDown += new MouseEventHandler( tree_MouseDown );
         tree.MouseUp += new MouseEventHandler( tree_MouseUp );
         tree.AfterLabelEdit += new NodeLabelEditEventHandler( tree_AfterLabelEdit );
         tree.BeforeLabelEdit += new NodeLabelEditEventHandler( tree_BeforeLabelEdit );
         tree.DoubleClick += new EventHandler( tree_DoubleClick );
         tree.KeyDown += new KeyEventHandler( tree_KeyDown );
      }
      #endregion

      #region OnXXX Handlers

      void OnNodeSelecting( ElredorVirtualTreeItem node, TreeViewCancelEventArgs e )
      {
         if ( NodeSelecting != null )
         {
            NodeSelecting( this, new Weltador.Elredor.ApplicationForms.ElredorTreeNodeCancelEventArgs( node, e ) );
         }
      }

      /// <summary>
      /// Reached from three paths: a mouse up after the timer has elapsed, a timer tick after a
      /// single click, and the Return key. The tree is refreshed only when someone is subscribed.
      /// </summary>
      void OnNodeSelected( ElredorVirtualTreeItem node )
      {
         if ( NodeSelected != null )
         {
            tree.Refresh();
            NodeSelected( this, new Weltador.Elredor.ApplicationForms.ElredorTreeNodeEventArgs( node ) );
         }
      }

      void OnNodeLabelEdited( ElredorVirtualTreeItem node, NodeLabelEditEventArgs e )
      {
         if ( NodeLabelEdited != null )
         {
            NodeLabelEdited( this, new Weltador.Elredor.ApplicationForms.ElredorTreeNodeLabelEditEventArgs( node, e ) );
         }
      }

      void OnNodeLabelEditing( ElredorVirtualTreeItem node, NodeLabelEditEventArgs e )
      {
         if ( NodeLabelEditing != null )
         {
            NodeLabelEditing( this, new Weltador.Elredor.ApplicationForms.ElredorTreeNodeLabelEditEventArgs( node, e ) );
         }
      }

      /// <summary>
      /// Runs while any dummy child is still present; exceptions from subscribers propagate back
      /// into tree_BeforeExpand, which cancels the expand.
      /// </summary>
      void OnNodeExpanding( ElredorVirtualTreeItem node, TreeViewCancelEventArgs e )
      {
         if ( NodeExpanding != null )
         {
            tree.Refresh();
            NodeExpanding( this, new Weltador.Elredor.ApplicationForms.ElredorTreeNodeCancelEventArgs( node, e ) );
         }
      }

      void OnNodeExpanded( ElredorVirtualTreeItem node )
      {
         if ( NodeExpanded != null )
         {
            NodeExpanded( this, new Weltador.Elredor.ApplicationForms.ElredorTreeNodeEventArgs( node ) );
         }
      }

      void OnNodeCollapsing( ElredorVirtualTreeItem node, TreeViewCancelEventArgs e )
      {
         if ( NodeCollapsing != null )
         {
            NodeCollapsing( this, new Weltador.Elredor.ApplicationForms.ElredorTreeNodeCancelEventArgs( node, e ) );
         }
      }

      void OnNodeCollapsed( ElredorVirtualTreeItem node )
      {
         if ( NodeCollapsed != null )
         {
            NodeCollapsed( this, new Weltador.Elredor.ApplicationForms.ElredorTreeNodeEventArgs( node ) );
         }
      }

      /// <summary>
      /// Last item passed to OnNodeSelectionChanged, recorded even when that item belongs to
      /// another instance.
      /// </summary>
      ElredorVirtualTreeItem previousNode = null;

      /// <summary>
      /// Suppresses repeats: selecting A and then A again raises one event. Selecting a foreign
      /// item B and then A raises an event for A again, because previousNode became B.
      /// </summary>
      void OnNodeSelectionChanged( ElredorVirtualTreeItem node )
      {
         if ( !Object.ReferenceEquals( node, previousNode ) )
         {
            previousNode = node;
            if ( Object.ReferenceEquals( node.ContainingTreeView, this ) && NodeSelectionChanged != null )
            {
               NodeSelectionChanged( this, new Weltador.Elredor.ApplicationForms.ElredorTreeNodeEventArgs( node ) );
            }
         }
      }

      void OnNodeRightMouseDown( ElredorVirtualTreeItem node )
      {
         if ( NodeRightMouseDown != null )
         {
            NodeRightMouseDown( this, new Weltador.Elredor.ApplicationForms.ElredorTreeNodeEventArgs( node ) );
         }
      }      

      #endregion

      #region Internal Event Handlers

      /// <summary>
      /// Set in tree_BeforeExpand's catch block and read, then cleared, by tree_AfterExpand for the
      /// same node.
      /// </summary>
      bool exceptionInBeforeExpand = false;

      /// <summary>
      /// Any expand, including one on an item owned by another instance, clears the clicked node
      /// and stops the timer, so a click that expands a node raises no NodeSelected from the timer.
      /// </summary>
      void tree_BeforeExpand( object sender, TreeViewCancelEventArgs e )
      {

         ElredorVirtualTreeItem node = e.Node.Tag as ElredorVirtualTreeItem;
         if ( node == null )
         {
            return;
         }

         currentClickedNode = null;
         timer1.Stop();
         timer1.Enabled = false;
         if ( Object.ReferenceEquals( node.ContainingTreeView, this ) )
         {
            // Decided before the subscribers run, so they still see the dummy child; the finally
            // block removes it only if no exception cleared this flag.
            bool removeDummyNode = false;
            exceptionInBeforeExpand = false;
            if ( node.HasDummy() )
            {
               removeDummyNode = true;
            }

            try
            {
               try
               {
                  OnNodeExpanding( node, e );
               }
               catch ( Exception )
               {
                  // On failure the expand is cancelled and the dummy is kept so the node stays
                  // expandable; the flag lets AfterExpand collapse the node should it expand
                  // anyway.
                  e.Cancel = true;
                  removeDummyNode = false;
                  exceptionInBeforeExpand = true;
                  // Rethrows so the exception leaves the TreeView event with its original stack
                  // trace.
                  throw;
               }
            }
            finally
            {
               if ( removeDummyNode )
               {
                  node.RemoveDummy();
               }
            }
         }

      }


      /// <summary>
      /// Unlike tree_BeforeExpand, the click state is reset before the Tag check, so even nodes
      /// without an item cancel a pending click selection.
      /// </summary>
      void tree_BeforeCollapse( object sender, TreeViewCancelEventArgs e )
      {

         ElredorVirtualTreeItem node = e.Node.Tag as ElredorVirtualTreeItem;
         currentClickedNode = null;
         timer1.Stop();
         timer1.Enabled = false;
         if ( node == null )
         {
            return;
         }
         if ( Object.ReferenceEquals( node.ContainingTreeView, this ) )
         {
            OnNodeCollapsing( node, e );
         }

      }

      void tree_AfterCollapse( object sender, TreeViewEventArgs e )
      {

         ElredorVirtualTreeItem node = e.Node.Tag as ElredorVirtualTreeItem;
         if ( node == null )
         {
            return;
         }
         if ( Object.ReferenceEquals( node.ContainingTreeView, this ) )
         {
            OnNodeCollapsed( node );
         }

      }

      void tree_AfterExpand( object sender, TreeViewEventArgs e )
      {

         ElredorVirtualTreeItem node = e.Node.Tag as ElredorVirtualTreeItem;
         if ( node == null )
         {
            return;
         }
         if ( Object.ReferenceEquals( node.ContainingTreeView, this ) )
         {
            // Collapses the node if its expanding subscribers threw; NodeExpanded is still raised
            // afterwards, and the flag is cleared on every expand of an owned item.
            if ( exceptionInBeforeExpand )
            {
               e.Node.Collapse();
            }
            exceptionInBeforeExpand = false;
            OnNodeExpanded( node );
         }

      }

      void tree_BeforeSelect( object sender, TreeViewCancelEventArgs e )
      {

         ElredorVirtualTreeItem node = e.Node.Tag as ElredorVirtualTreeItem;
         if ( node == null )
         {
            return;
         }

         if ( Object.ReferenceEquals( node.ContainingTreeView, this ) )
         {
            OnNodeSelecting( node, e );
         }

      }

      void tree_BeforeLabelEdit( object sender, NodeLabelEditEventArgs e )
      {
         ElredorVirtualTreeItem node = e.Node.Tag as ElredorVirtualTreeItem;
         if ( node == null )
         {
            return;
         }
         if ( Object.ReferenceEquals( node.ContainingTreeView, this ) )
         {
            OnNodeLabelEditing( node, e );
            // The whole tree font turns regular during the edit, after NodeLabelEditing
            // subscribers have run.
            SetTreeviewFontRegular();
         }
      }

      void tree_AfterLabelEdit( object sender, NodeLabelEditEventArgs e )
      {
         ElredorVirtualTreeItem node = e.Node.Tag as ElredorVirtualTreeItem;
         if ( node == null )
         {
            return;
         }
         if ( Object.ReferenceEquals( node.ContainingTreeView, this ) )
         {
            OnNodeLabelEdited( node, e );
            // AfterLabelEdit fires even when an edit is cancelled, so the bold font comes back in
            // both cases if HighlightTreeOnEdit is true.
            SetTreeviewFontBold();
         }
      }

      /// <summary>
      /// Stops the pending tick so the double click does not also raise NodeSelected; doubleClicked
      /// is reset by the next owned MouseDown or by a tick.
      /// </summary>
      void tree_DoubleClick( object sender, EventArgs e )
      {
         timer1.Stop();
         timer1.Enabled = false;
         doubleClicked = true;
      }

      /// <summary>
      /// Example with a 500 ms double-click time: a 100 ms press returns early here and the tick at
      /// 500 ms selects the node; an 800 ms press sees the tick return early because the button is
      /// still down, and this handler then selects the node.
      /// </summary>
      void tree_MouseUp( object sender, MouseEventArgs e )
      {

         if ( e.Button == MouseButtons.Left )
         {
            mouseDown = false;
            if ( timer1.Enabled )
            {
               // both mouse up and mouse down on the same tree node, let the timer take care of selection
               return;
            }
            TreeNode aNode = tree.GetNodeAt( e.X, e.Y );
            // Selection happens only if the button is released over the same node that was pressed
            // and no expand or collapse cleared currentClickedNode in between.
            if ( Object.ReferenceEquals( aNode, currentClickedNode ) && currentClickedNode != null )
            {
               // mouse up on the same node as mouse down, perform selection
               tree.SelectedNode = aNode;
               // The node is selected before the ownership check, so the TreeView selection
               // changes even for an item owned by another instance.
               ElredorVirtualTreeItem item = aNode.Tag as ElredorVirtualTreeItem;
               if ( item == null )
               {
                  return;
               }
               if ( Object.ReferenceEquals( item.ContainingTreeView, this ) )
               {
                  OnNodeSelected( item );
               }
            }
         }
      }

      /// <summary>
      /// Set by MouseDown, even for items owned by another instance; cleared by any expand or
      /// collapse.
      /// </summary>
      private TreeNode currentClickedNode = null;
      /// <summary>
      /// True between a left button press on an owned item and its release.
      /// </summary>
      private bool mouseDown = false;
      private bool doubleClicked = false;

      /// <summary>
      /// A right press raises NodeRightMouseDown at once without the timer; a left press only
      /// starts the timer, leaving selection to MouseUp or the tick.
      /// </summary>
      void tree_MouseDown( object sender, MouseEventArgs e )
      {

         TreeNode aNode = tree.GetNodeAt( e.X, e.Y );
         if ( aNode != null )
         {
            ElredorVirtualTreeItem item = aNode.Tag as ElredorVirtualTreeItem;
            if ( item == null )
            {
               return;
            }
            currentClickedNode = aNode;
            if ( Object.ReferenceEquals( item.ContainingTreeView, this ) )
            {
               if ( e.Button == MouseButtons.Right )
               {
                  OnNodeRightMouseDown( item );
               }
               else if ( e.Button == MouseButtons.Left )
               {
                  mouseDown = true;
                  // Reread on every press, so a change to the system double-click time takes
                  // effect on the next click.
                  timer1.Interval = SystemInformation.DoubleClickTime;
                  timer1.Enabled = true;
                  // delay selection until mouse up or double click
               }
               doubleClicked = false;
            }
         }

      }

      void tree_KeyDown( object sender, KeyEventArgs e )
      {
         // KeyData includes modifiers, so Shift+Return or Ctrl+Return does not match; only a plain
         // Return on an owned selection raises NodeSelected.
         if ( e.KeyData == Keys.Return && SelectedNode != null )
         {
            e.Handled = true;
            OnNodeSelected( SelectedNode );
         }
      }

      /// <summary>
      /// No ownership check here; OnNodeSelectionChanged records the item first and checks
      /// ownership afterwards.
      /// </summary>
      void tree_AfterSelect( object sender, TreeViewEventArgs e )
      {
         if ( e.Node != null )
         {
            ElredorVirtualTreeItem item = e.Node.Tag as ElredorVirtualTreeItem;
            if ( item == null )
            {
               return;
            }
            OnNodeSelectionChanged( item );
         }
      }

      /// <summary>
      /// The tick fires once: it stops the timer, leaves selection to MouseUp while the button is
      /// held, and otherwise selects unless a double click arrived in between.
      /// </summary>
      void timer1_Tick( object sender, EventArgs e )
      {
         timer1.Stop();
         timer1.Enabled = false;
         if ( mouseDown )
         {
            // mouse is still down, selection not performed
            return;
         }
         if ( !doubleClicked )
         {
            ElredorVirtualTreeItem item = (ElredorVirtualTreeItem) currentClickedNode.Tag;
            if ( item != null && Object.ReferenceEquals( item.ContainingTreeView, this ) )
            {
               OnNodeSelected( item );
            }
         }
         // Reset on every tick so a later single click is not mistaken for a double click.
         doubleClicked = false;
      }

      #endregion

      internal IElredorVirtualTreeHost TreeHost
      {
         get
         {
            return treeHost;
         }
      }

      /// <summary>
      /// Replaces the tree font with a new bold Font of the same family and size, but only when
      /// HighlightTreeOnEdit is true.
      /// </summary>
      private void SetTreeviewFontBold()
      {
         if (highlightTreeOnEdit)
         {
            tree.Font = new Font(tree.Font.FontFamily, tree.Font.Size, FontStyle.Bold);
         }
      }

      private void SetTreeviewFontRegular()
      {
         tree.Font = new Font(tree.Font.FontFamily, tree.Font.Size, FontStyle.Regular);
      }

      
      public void SetTheme()
      {
      }

   }
}
