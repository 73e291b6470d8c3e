using System;
using Weltador.Elredor.Data;
using System.Collections;
using System.Windows.Forms;

namespace Weltador.Elredor.Explorer.Interfaces
{
  /// <summary>
  /// Represents a collection of items
  /// </summary>
  public class ElredorVirtualTreeItemCollection : System.Collections.CollectionBase
  {
    /// <summary>
    /// Each collection keeps a reference to the the parent ElredorVirtualtree so that it can
    /// be passed as parameters to event-handlers.
    /// </summary>
    private ElredorVirtualTree containingTreeView;

    /// <summary>
    /// contains the collection of childNodes
		/// </summary>
    private TreeNodeCollection containedNodes;

    /// <summary>
    /// the parent item
    /// </summary>
    private ElredorVirtualTreeItem parentItem;

    #region Constructors

    /// <summary>
    /// Internal constructor because this class should only be constructed from inside this library.
    /// Set the instance variables
    /// </summary>
    /// <param name="parentItem">The parent item of this collection</param>
    /// <param name="containingTreeView">The containing treeview</param>
    /// <param name="containedNodes">the control collection to contain the nodes in</param>
    internal ElredorVirtualTreeItemCollection(ElredorVirtualTreeItem parentItem, ElredorVirtualTree containingTreeView, TreeNodeCollection containedNodes)
    {
      this.parentItem = parentItem;
      this.containingTreeView = containingTreeView;
      this.containedNodes = containedNodes;
    }
    #endregion

    #region Properties

    /// <summary>
    /// returns the containing treeview
    /// </summary>
    internal ElredorVirtualTree ContainingTreeView
    {
      get { return containingTreeView; }
      set { containingTreeView = value; }
    }


    /// <summary>
    /// Indexer
    /// </summary>
    public ElredorVirtualTreeItem this[int index]
    {
      // Returns null, without throwing, if the stored element is not an item.
      get { return List[index] as ElredorVirtualTreeItem; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// returns the index for an item
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public int IndexOf(ElredorVirtualTreeItem item)
    {
      return List.IndexOf(item);
    }

    /// <summary>
    /// Adds an item to the end of this collection
    /// </summary>
    /// <param name="newItem">The item to add</param>
    public int Add(ElredorVirtualTreeItem newItem)
    {
      if (parentItem != null)
      {
        // The placeholder must go before real children are added, otherwise it would sit among
        // them as a stray entry.
        parentItem.RemoveDummy();
      }

      // Order matters: ParentCollection must be set before ContainingTreeView, because that setter
      // writes through parentCollection.
      containedNodes.Add(newItem.ContainedNode);
      newItem.ParentCollection = this;
      newItem.ContainingTreeView = containingTreeView;

      // Returns the index in the item list. This matches the TreeNode position only while both
      // lists are changed solely through this class.
      return List.Add(newItem);
    }

    /// <summary>
    /// Adds a node to the end of this collection
    /// </summary>
    /// <param name="name">the text on the node that is added</param>
    public ElredorVirtualTreeItem Add(string name, bool initiallyExpandable)
    {
      // Empty image resources make the node use the tree's default images.
      return Add (name, "", "", null, initiallyExpandable);
    }

    /// <summary>
    /// Adds a node to the end of this collection
    /// </summary>
    /// <param name="name">the text on the node that is added</param>
    public ElredorVirtualTreeItem Add(string name, string imageResource, string selectedImageResource, bool initiallyExpandable)
    {
      return Add (name, imageResource, selectedImageResource, null, initiallyExpandable);
    }

    /// <summary>
    /// Adds a non-expandable node to the end of this collection
    /// </summary>
    /// <param name="name">the text on the node that is added</param>
    public ElredorVirtualTreeItem Add(string name)
    {
      return Add (name, "", "", null, false);
    }

    /// <summary>
    /// Adds a node to the end of this collection
    /// </summary>
    /// <param name="name">the text on the node that is added</param>
    public ElredorVirtualTreeItem Add (string name, 
                                   string imageResource, 
                                   string selectedImageResource, 
                                   object tag, 
                                   bool initiallyExpandable)
    {
      ElredorVirtualTreeItem treeItem = new ElredorVirtualTreeItem (containingTreeView, 
                                                            name, 
                                                            imageResource, 
                                                            selectedImageResource, 
                                                            tag, 
                                                            initiallyExpandable);
      Add(treeItem);

      return treeItem;
    }

    /// <summary>
    /// Add a range of items in this collection
    /// </summary>
    /// <param name="items"></param>
    public void AddRange(ElredorVirtualTreeItem[] items)
    {
      // The lock covers only this loop. Other members of this collection do not lock SyncRoot.
      lock(List.SyncRoot)
      {
        for (int loop = 0; loop < items.Length; loop++)
          Add(items[loop]);
      }
    }

    /// <summary>
    /// Removing a node at a specific index from this collection
    /// </summary>
    /// <param name="index">the index of the node to remove</param>
    public void Remove(int index)
    {
      // Throws on an out-of-range index. Unlike Remove(item), this overload leaves the item's tree
      // and collection references in place.
      ElredorVirtualTreeItem treeItem = (ElredorVirtualTreeItem) List[index];

      containedNodes.Remove(treeItem.ContainedNode);
      List.RemoveAt(index);
    }

    /// <summary>
    /// Removing a specific node from this collection
    /// </summary>
    /// <param name="item">the item to remove</param>
    public void Remove(ElredorVirtualTreeItem item)
    {
      containedNodes.Remove(item.ContainedNode);
      List.Remove(item);

      // Detaching clears the tree reference, which recurses into children, before the collection
      // is set to null, because the setter needs parentCollection.
      item.ContainingTreeView = null;
      item.ParentCollection = null;
    }

    /// <summary>
    /// This removes all nodes on the same level as this collection
    /// </summary>
    public new void Clear()
    {
      // Removes every TreeNode first, then empties the list in one call, so the list is not
      // changed during the enumeration. The items keep their references.
      foreach (ElredorVirtualTreeItem treeItem in List)
      {
        containedNodes.Remove(treeItem.ContainedNode);
      }
      List.Clear();
    }

    /// <summary>
    /// Copies the items of this collection to an array, starting at a specific index
    /// </summary>
    /// <param name="array">the array to copy into</param>
    /// <param name="index">the index in the array where copying begins</param>
    public void CopyTo(ElredorVirtualTreeItem[] array, int index)
    {
      List.CopyTo(array, index);
    }

    /// <summary>
    /// Inserting a node at a specific index in this collection
    /// </summary>
    /// <param name="index">the index for the item to be inserted</param>
    /// <param name="item">the item to insert into this</param>
    public void Insert(int index, ElredorVirtualTreeItem item)
    {
      if (parentItem != null)
      {
        parentItem.RemoveDummy();
      }

      // The same index is used for the TreeNodes and for the list, so the two stay aligned only if
      // neither is changed by other code.
      containedNodes.Insert(index, item.ContainedNode);
      item.ParentCollection = this;
      item.ContainingTreeView = containingTreeView; 

      List.Insert(index, item);
    }

    /// <summary>
    /// Is this item contained in this collection
    /// </summary>
    /// <param name="item">the item to verify</param>
    /// <returns></returns>
    public bool Contains(ElredorVirtualTreeItem item)
    {
      return List.Contains(item);
    }

    #endregion //methods
  }
}
