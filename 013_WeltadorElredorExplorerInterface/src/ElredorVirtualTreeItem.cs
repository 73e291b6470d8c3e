using System;
using System.Collections.Generic;
using Weltador.Elredor.Data;
using System.Windows.Forms;
using System.Drawing;

namespace Weltador.Elredor.Explorer.Interfaces
{
  /// <summary>
  /// Represents an item in the tree
  /// </summary>
  public class ElredorVirtualTreeItem
  {
     #region Private instance variables

    /// <summary>
    /// This can be used to store any object the developer wants to associate
    /// with this item
    /// </summary>
    private object tag;

    /// <summary>
    /// Each item keeps a reference to the the parent ElredorVirtualtree so that it can
    /// be passed as parameters to event-handlers.
    /// Is set when attached to parent collection
    /// </summary>
    private ElredorVirtualTree containingTreeView;

    /// <summary>
    /// contains the child nodes
    /// </summary>
    private ElredorVirtualTreeItemCollection childNodes;

    /// <summary>
    /// Is set when attached to parent collection
    /// </summary>
    private ElredorVirtualTreeItemCollection parentCollection;

    /// <summary>
    /// Each item has a tree node per containing treeview
    /// </summary>
    private TreeNode containedNode;

    /// <summary>
    /// this is used to mark that there is something below (the child nodes will be enumerated later)
    /// </summary>
    private TreeNode dummyNode;

    /// <summary>
    /// will be set from the outside owner
    /// </summary>
    private string imageResource;
    /// <summary>
    /// Like imageResource, set from outside; an empty value makes the node fall back to the tree's
    /// default selected image.
    /// </summary>
    private string selectedImageResource;
    #endregion

    #region Constructors

    /// <summary>
    /// Internal constructor because this class should only be constructed from inside this library.
    /// Not much to do. Set the instance variables and create a node object for this item
    /// </summary>
    /// <param name="containingTreeView">The containing treeview</param>
    /// <param name="text">The text to show for the node</param>
    /// <param name="tag">The tag to enclose. Could be anything</param>
    /// <param name="initiallyExpandable">true to indicate if the node should show as
    /// possible to expand</param>
    internal ElredorVirtualTreeItem(   ElredorVirtualTree containingTreeView
                                 , string text
                                 , string imageResource
                                 , string selectedImageResource
                                 , Object tag
                                 , bool initiallyExpandable)
    {
      // The tree view must be non-null here, because its TreeHost creates both the node and the
      // dummy node below.
      this.containingTreeView = containingTreeView;

      this.imageResource = imageResource;
      this.selectedImageResource = selectedImageResource;
      this.tag = tag;

      // The host creates the node. Tag is then set to this item, so Parent can map a node back to
      // its owning item.
      containedNode = containingTreeView.TreeHost.CreateNode(this);
      containedNode.Text = text;
      containedNode.Tag = this;

      // An expandable item gets a placeholder child, so the tree draws an expand glyph before any
      // real children are loaded.
      if (initiallyExpandable)
      {
        dummyNode = containingTreeView.TreeHost.CreateNode(null);
        // Marked with a string Tag, not an item, so Parent and item lookups never mistake the
        // placeholder for a real child.
        dummyNode.Tag = "DUMMY";
        containedNode.Nodes.Add(dummyNode);
      }

      // The child collection wraps this node's own Nodes collection, so adding an item also adds
      // its TreeNode under this node.
      childNodes = new ElredorVirtualTreeItemCollection(this, containingTreeView, containedNode.Nodes);
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Expand this node
    /// </summary>
    public void Expand()
    {
      containedNode.Expand();
      // The placeholder is dropped after expanding. From then on HasDummy returns false, and
      // callers should not fetch children again.
      RemoveDummy();
    }

    /// <summary>
    /// Collapse this node
    /// </summary>
    public void Collapse()
    {
      containedNode.Collapse();
    }

    #endregion

    #region Properties

    /// <summary>
    /// Setting the text on the node directly
    /// </summary>
    public string Text
    {
      get { return containedNode.Text; }
      set { containedNode.Text = value; }
    }

    /// <summary>
    /// Setting the image for the node
    /// </summary>
    public string ImageResource
    {
      get { return imageResource; }
      set
      {
        // This comparison skips the host image call when the value is unchanged.
        if (imageResource != value)
        {
          imageResource = value;
          UpdateTreeNodeImage();
        }
      }
    }

    /// <summary>
    /// Setting the selected image for the node
    /// </summary>
    public string SelectedImageResource
    {
      get { return selectedImageResource; }
      set
      {
        if (selectedImageResource != value)
        {
          selectedImageResource = value;
          UpdateTreeNodeImage();
        }
      }
    }

    /// <summary>
    /// Setting the tag for the node
    /// </summary>
    public object Tag
    {
      get { return tag; }
      set { tag = value; }
    }

    /// <summary>
    /// Returns the child nodes below this one
    /// </summary>
    public ElredorVirtualTreeItemCollection Nodes
    {
      get
      {
        //Find out if our containing treeview has changed after construction
        if (childNodes.ContainingTreeView != containingTreeView)
        {
          // This re-syncs the child collection in case ContainingTreeView was reassigned after
          // construction, so newly added children get the current tree.
          childNodes.ContainingTreeView = containingTreeView;
        }

        return childNodes;
      }
    }

    /// <summary>
    /// Getting/Setting the fore color for this item
    /// </summary>
    public Color ForeColor
    {
      get { return containedNode.ForeColor; }
      set { containedNode.ForeColor = value; }
    }

    /// <summary>
    /// Getting/Setting the back color for this item
    /// </summary>
    public Color BackColor
    {
      get { return containedNode.BackColor; }
      set { containedNode.BackColor = value; }
    }

    /// <summary>
    /// Returns the containing treeview
    /// </summary>
    public ElredorVirtualTree Root
    {
      get { return containingTreeView; }
    }

    /// <summary>
    /// Returns the parent item if it exists. For root items this is null.
    /// </summary>
    public ElredorVirtualTreeItem Parent
    {
      get
      {
        if (containedNode.Parent != null)
        {
          //Check for nodes below child-level nodes, i.e. nodes that were manually added
          //by someone, not by us
          return (containedNode.Parent.Tag is ElredorVirtualTreeItem) ? (ElredorVirtualTreeItem) containedNode.Parent.Tag : null;
        }
        else
          return null;
      }
    }

    /// <summary>
    /// The index in the collection the item belongs
    /// </summary>
    public int Index
    {
      // Returns -1 while the item is not attached to any collection.
      get { return (parentCollection != null) ? parentCollection.IndexOf(this) : -1; }
    }

    /// <summary>
    /// Removing this item
    /// </summary>
    public void Remove()
    {
      // A detached item has no collection, so Remove does nothing for it.
      if (parentCollection != null)
      {
        parentCollection.Remove(this);
      }
    }

    /// <summary>
    /// Begin edit mode for the underlying node
    /// </summary>
    public void BeginEdit()
    {
      containedNode.BeginEdit();
    }

    /// <summary>
    /// End Edit mode for the underlying node
    /// </summary>
    /// <param name="cancel"></param>
    public void EndEdit(bool cancel)
    {
      containedNode.EndEdit(cancel);
    }

    /// <summary>
    /// Returns whether or not we're editing in this node
    /// </summary>
    public bool IsEditing
    {
      get { return containedNode.IsEditing; }
    }

    /// <summary>
    /// Getting/Setting a font for this node
    /// </summary>
    [Obsolete("", false)]
    public System.Drawing.Font NodeFont
    {
      // Always returns the TreeView's font, and the setter ignores the value, so a per-node font
      // is never applied.
      get { return containedNode.TreeView.Font; }
      set { /*does nothing*/ }
    }

    /// <summary>
    /// Gets the fully qualified path for this node, seen from its root
    /// </summary>
    public string FullPath
    {
      get { return containedNode.FullPath; }
    }

    #endregion

    #region Function section

    /// <summary>
    /// Applies each image, or the tree's default when the resource is empty or the tree has
    /// LockedImages set. It does nothing while the item is detached.
    /// </summary>
    private void UpdateTreeNodeImage()
    {
      if (containingTreeView != null)
      {
        if ((ElredorString.HasValue(imageResource)) && (!ContainingTreeView.LockedImages))
        {
          containingTreeView.TreeHost.SetImageResource(containedNode, this, imageResource);
        }
        else
        {
          containingTreeView.TreeHost.SetImageResource(containedNode, this, containingTreeView.DefaultImageResource);
        }

        if ((ElredorString.HasValue(selectedImageResource)) && (!ContainingTreeView.LockedImages))
        {
          containingTreeView.TreeHost.SetSelectedImageResource(containedNode, this, selectedImageResource);
        }
        else
        {
          containingTreeView.TreeHost.SetSelectedImageResource(containedNode, this, containingTreeView.DefaultSelectedImageResource);
        }
      }
    }
    #endregion

    #region Internal section

    /// <summary>
    /// returns the containing treeview
    /// </summary>
    internal ElredorVirtualTree ContainingTreeView
    {
      get { return containingTreeView; }
      set
      {
        containingTreeView = value;
        // This assumes parentCollection is set. Collections call this setter only after assigning
        // ParentCollection.
        if (value != null)
          parentCollection.ContainingTreeView = value;
        childNodes.ContainingTreeView = value;
        UpdateTreeNodeImage();

        // Recurses so that a whole subtree moves to, or detaches from, the new tree view and
        // refreshes its images.
        foreach (ElredorVirtualTreeItem treeItem in childNodes)
        {
          treeItem.ContainingTreeView = value;
        }
      }
    }

    /// <summary>
    /// Returns the contained node for this item
    /// </summary>
    internal TreeNode ContainedNode
    {
      get { return containedNode; }
    }

    /// <summary>
    /// Setting the parent collection after adding this item to a collection
    /// </summary>
    internal ElredorVirtualTreeItemCollection ParentCollection
    {
      get { return parentCollection; }
      set { parentCollection = value; }
    }
    #endregion

    #region Private section

    /// <summary>
    /// returns whether or not there's a dummy node attached below this node,
    /// i.e. whether or not we should fetch nodes below!
    /// </summary>
    /// <returns></returns>
    internal bool HasDummy()
    {
      return (dummyNode != null);
    }

    /// <summary>
    /// Removing the dummy node for ourselves and disposing it
    /// </summary>
    internal void RemoveDummy()
    {
      if (dummyNode != null)
      {
        // Removes only the placeholder node; real children are untouched. Calling this a second
        // time does nothing.
        containedNode.Nodes.Remove(dummyNode);
        dummyNode = null;
      }
    }

    #endregion
  }
}
