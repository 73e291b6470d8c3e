using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms.CommandUIProvider
{
    /// <summary>
    /// Represents a location for UI within an application. This location could be a menu or
    /// a toolbar.
    /// </summary>
    public class ElredorCommandUILocation
    {
        /// <summary>
        /// Name of the location representing the internal file menu.
        /// </summary>
        public static readonly string LocationInternalMenuFile = "internalMenuFile";

        /// <summary>
        /// Name of the location representing the main file menu.
        /// </summary>
        public static readonly string LocationMainMenuFile = "mainMenuFile";

        /// <summary>
        /// Name of the location representing the internal menu view.
        /// </summary>
        public static readonly string LocationInternalMenuView = "internalMenuView";

        /// <summary>
        /// Name of the location representing the main menu view.
        /// </summary>
        public static readonly string LocationMainMenuView = "mainMenuView";

        /// <summary>
        /// Name of the location representing the internal menu tools.
        /// </summary>
        public static readonly string LocationInternalMenuTools = "internalMenuTools";

        /// <summary>
        /// Name of the location representing the main menu tools.
        /// </summary>
        public static readonly string LocationMainMenuTools = "mainMenuTools";

        /// <summary>
        /// Name of the location representation the main menu help.
        /// </summary>
        public static readonly string LocationMainMenuHelp = "mainMenuHelp";

        /// <summary>
        /// Name of the location representing the navigator context menu.
        /// </summary>
        public static readonly string LocationNavigatorContextMenu = "navigatorContextMenu";

        /// <summary>
        /// Name of the location representing the standard context menu.
        /// </summary>
        public static readonly string LocationStandardContextMenu = "standardContextMenu";

        /// <summary>
        /// Name of the location representing the framework page toolbar.
        /// </summary>
        public static readonly string LocationFrameworkPageToolBar = "frameworkPageToolBar";

        /// <summary>
        /// Name of the location representing the main toolbar.
        /// </summary>
        public static readonly string LocationMainToolBar = "mainToolBar";

        /// <summary>
        /// InFront maps to a start index of 0 and AtEnd to -1, which Initialize later turns into
        /// the child count.
        /// </summary>
        public enum ElredorCommandUILocationInsertPosition : int
        {
            /// <summary>Insert at index 0.</summary>
            InFront = 0,
            /// <summary>Add component at the end.</summary>
            AtEnd = -1
        }

        //===============================================================
        // Instance variables
        //===============================================================
        private string locationName;
        /// <summary>
        /// Location that places command components into one menu, context menu or toolbar, tracking
        /// the running insert index so successive items keep their order.
        /// </summary>
        private Component parentComponent;
        private int startIndex;
        /// <summary>
        /// Running insert position, reset by Initialize and advanced by each add; only meaningful
        /// after Initialize has run.
        /// </summary>
        private int currentIndex;
        private ElredorCommandUIProvider uiProvider;

        //===============================================================
        // Constructors
        //===============================================================
        public ElredorCommandUILocation()
        {
        }

        public ElredorCommandUILocation(string location, Component parent,
                                    int childIndex, ElredorCommandUIProvider provider)
        {
            locationName  = location;
            parentComponent = parent;
            startIndex = childIndex;
            uiProvider = provider;

            // The subscription is never removed, so the provider keeps this location alive for its
            // own lifetime.
            uiProvider.UILocationsLoaded += new EventHandler(uiProvider_UILocationsLoaded);
        }

        public ElredorCommandUILocation(string location, Component parent,
            ElredorCommandUILocationInsertPosition position, ElredorCommandUIProvider provider)
        {
            locationName = location;
            parentComponent = parent;
            // Any value other than InFront becomes -1, so unknown enum values behave as AtEnd.
            startIndex = ((int) position == 0 ? 0 : -1);
            uiProvider = provider;

            uiProvider.UILocationsLoaded += new EventHandler(uiProvider_UILocationsLoaded);
        }

        /// <summary>
        /// Name of the UI location.
        /// </summary>
        public string LocationName
		{
			get { return locationName; }
			set { locationName = value; }
		}

        /// <summary>
        /// The Component that will act as the parent component for any added component.
        /// </summary>
        public Component ParentComponent
        {
            get { return parentComponent; }
            set { parentComponent = value; }
        }

        /// <summary>
        /// The ElredorCommandUIProvider associated with this instance.
        /// </summary>
        public ElredorCommandUIProvider UIProvider
        {
            get { return uiProvider; }
            set { uiProvider = value; }
        }

        /// <summary>
        /// The index of the child component where the commands associated with this
        /// location should be started. This index is zero based, and should not be used
        /// in conjunction with InsertPosition. Sub located components take priority over
        /// parent located components.
        /// </summary>
        public  int ChildIndex
        {
            get { return startIndex; }
            set { startIndex = value; }
        }

        /// <summary>
        /// The position where the commands associated with this location should be added
        /// to the parent component. The arguments for this property is one of InFront or
        /// AtEnd. Sub located components take priority over parent located compoents.
        /// </summary>
        public ElredorCommandUILocationInsertPosition InsertPosition
        {
            // Write-only and shares storage with ChildIndex; whichever is set last wins.
            set { startIndex = ((int) value == 0 ? 0 : -1); }
        }

        //===============================================================
        // Methods
        //===============================================================
        /// <summary>
        /// Adds a component to the nominated parent in the UI representation.
        /// </summary>
        /// <param name="component"></param>
        /// <param name="commandManager"></param>
        internal void AddComponent(Component component, ElredorCommandManager commandManager)
        {
            // Items bound for anything but the main menu are cloned, because a ToolStripItem can
            // belong to only one owner; the clone is remembered on the original so RemoveComponent
            // can dispose it.
            if (!(parentComponent is MenuStrip))
            {
                if (component is ElredorToolStripMenuItem)
                {
                    ElredorToolStripMenuItem clone = ((ElredorToolStripMenuItem) component).CloneMenu();
                    ((ElredorToolStripMenuItem) component).ClonedItem = clone;
                    component = clone;
                }
                else if (component is ElredorToolStripSeparator)
                {
                    ElredorToolStripSeparator clone = ((ElredorToolStripSeparator) component).CloneMenu();
                    ((ElredorToolStripSeparator) component).ClonedItem = clone;
                    component = clone;
                }
            }

            if ( component is ToolStripItem )
            {
                // ToolStripDropDownItem is tested before ToolStrip because menu items are not
                // ToolStrips and need DropDownItems instead of Items.
                if ( parentComponent is ToolStripDropDownItem )
                {
                    ToolStripDropDownItem parentMenu = parentComponent as ToolStripDropDownItem;
                    ToolStripItem subMenu = component as ToolStripItem;
                    if ( (parentMenu != null) && (subMenu != null))
                    {
                        AddToolStripDropDownItem(parentMenu, subMenu);
                    }
                }
                else if ( parentComponent is ToolStrip )
                {
                    // Drop-down menus are ToolStrips too, so they must be caught before the plain
                    // toolbar branch.
                    if ( parentComponent is ToolStripDropDownMenu )
                    {
                        ToolStripDropDownMenu parentMenu = parentComponent as ToolStripDropDownMenu;
                        ToolStripItem subMenu = component as ToolStripItem;
                        if ( (parentMenu != null) && (subMenu != null))
                        {
                            ElredorContextMenuStrip wnd = parentComponent as ElredorContextMenuStrip;
                            // A context menu that opts out of the standard context menu receives
                            // no commands; other drop-down menus always do.
                            if (wnd == null || wnd.IncludeStandardContextMenu)
                            {
                                AddContextMenuItem(parentMenu, subMenu);
                            }
                        }
                    }
                    else
                    {
                        ToolStrip toolStrip = parentComponent as ToolStrip;
                        ToolStripItem tsItem = component as ToolStripItem;

                        if ((toolStrip != null) && (tsItem != null))
                        {
                            AddToolStripItem(toolStrip, tsItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Initial setup required once all UI parent components have been added.
        /// </summary>
        internal void Initialize()
        {
            // ToolStrip is checked first; a count of 5 with start index 2 begins at 2, with -1 or
            // 9 begins at 5.
            if (parentComponent is ToolStrip)
            {
                InitializeCurrentIndex(((ToolStrip) parentComponent).Items.Count);
            }
            else if (parentComponent is ToolStripMenuItem)
            {
                InitializeCurrentIndex(((ToolStripMenuItem) parentComponent).DropDownItems.Count);
            }
        }

        /// <summary>
        /// Removes a component from the nominated parent in the UI representation.
        /// </summary>
        /// <param name="component"></param>
        internal void RemoveComponent(Component component, ElredorCommandManager commandManager)
        {
            // Removing the original disposes its clone, which also drops the clone from whatever
            // collection holds it.
            if (component is ElredorToolStripMenuItem)
            {
                ElredorToolStripMenuItem clone = (ElredorToolStripMenuItem) component;
                if (clone.ClonedItem != null)
                {
                    if (!clone.ClonedItem.IsDisposed)
                        clone.ClonedItem.Dispose();

                    clone.ClonedItem = null;
                }
            }
            else if (component is ElredorToolStripSeparator)
            {
                ElredorToolStripSeparator clone = (ElredorToolStripSeparator) component;
                if (clone.ClonedItem != null)
                {
                    if (!clone.ClonedItem.IsDisposed)
                        clone.ClonedItem.Dispose();

                    clone.ClonedItem = null;
                }
            }

            if ( component is ToolStripItem )
            {
                // Unlike the add path this tests ToolStripMenuItem, so other drop-down item types
                // are not removed here.
                if ( parentComponent is ToolStripMenuItem )
                {
                    ToolStripMenuItem parentMenu = parentComponent as ToolStripMenuItem;
                    ToolStripItem subMenu = component as ToolStripItem;
                    if ( (parentMenu != null) && (subMenu != null))
                    {
                        RemoveToolStripDropDownItem(parentMenu, subMenu);
                    }
                }
                else if ( parentComponent is ToolStrip )
                {
                    if ( parentComponent is ToolStripDropDownMenu )
                    {
                        ToolStripDropDownMenu parentMenu = parentComponent as ToolStripDropDownMenu;
                        ToolStripItem subMenu = component as ToolStripItem;
                        if ( (parentMenu != null) && (subMenu != null))
                        {
                            RemoveContextMenuItem(parentMenu, subMenu);
                        }
                    }
                    else
                    {
                        ToolStrip toolStrip = parentComponent as ToolStrip;
                        ToolStripItem tsItem = component as ToolStripItem;
                        if ((toolStrip != null) && (tsItem != null))
                        {
                            RemoveToolStripItem(toolStrip, tsItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a context menu item to the correct location in the context menu
        /// based on the RelativeIndex and ContextMenuSection properties.
        /// </summary>
        /// <param name="parentMenu"></param>
        /// <param name="itemToAdd"></param>
        private void AddContextMenuItem(ToolStripDropDownMenu parentMenu, ToolStripItem itemToAdd)
        {
            // Items are matched by Name, so a second command with the same name is ignored. An
            // unnamed item matches none (as ContainsKey of an empty key answers on .NET; Mono's
            // would match every unnamed item).
            if (!ContainsName(parentMenu.Items, itemToAdd))
            {
                IElredorMenuItem newMenuItem = itemToAdd as IElredorMenuItem;

                // Items without section information go in at the running index in arrival order.
                if (newMenuItem == null)
                {
                    parentMenu.Items.Insert(currentIndex, itemToAdd);
                    currentIndex++;
                    return;
                }

                int firstItemIndexInSection = 0;
                int lastItemIndexInSection = -1;
                int indexFound = -1;
                int itemInsertIndex = 0;

                // Items are grouped into runs of equal ContextMenuSection; sections are assumed
                // ascending. Example: sections [1,1,2] and new section 2 skip past the first run,
                // then insert inside the second by RelativeIndex.
                for (int i = 0; (i < parentMenu.Items.Count) && (indexFound == -1); i++)
                {
                    IElredorMenuItem tmpMenuItem = parentMenu.Items[i] as IElredorMenuItem;

                    if (tmpMenuItem != null)
                    {
                        bool loopEnd = false;
                        firstItemIndexInSection = i;
                        for (int j = i; (j < parentMenu.Items.Count) && (!loopEnd); j++)
                        {
                            // A non-IElredorMenuItem ends the current section.
                            if (!(parentMenu.Items[j] is IElredorMenuItem) ||
                                (tmpMenuItem.ContextMenuSection != ((IElredorMenuItem) parentMenu.Items[j]).ContextMenuSection))
                            {
                                loopEnd = true;
                                continue;
                            }

                            lastItemIndexInSection = j;
                        }

                        if (newMenuItem.ContextMenuSection > tmpMenuItem.ContextMenuSection)
                        {
                            // The outer loop's increment then moves i to the start of the next
                            // section.
                            i = lastItemIndexInSection;
                            itemInsertIndex = lastItemIndexInSection + 1;
                            lastItemIndexInSection = -1;
                        }
                        else if (newMenuItem.ContextMenuSection == tmpMenuItem.ContextMenuSection)
                        {
                            for (int j = firstItemIndexInSection; (j <= lastItemIndexInSection) && (indexFound == -1); j++)
                            {
                                // If RelativeIndex not set then always append the item
                                if (newMenuItem.RelativeIndex == -1)
                                {
                                    break;
                                }
                                else if (newMenuItem.RelativeIndex < ((IElredorMenuItem) parentMenu.Items[j]).RelativeIndex)
                                {
                                    indexFound = j;
                                }
                            }

                            if (indexFound == -1)
                            {
                                indexFound = (lastItemIndexInSection + 1);
                            }

                            itemInsertIndex = indexFound;
                        }
                        else
                        {
                            // A smaller section goes before the current run, or at 0 when no
                            // earlier run was passed.
                            itemInsertIndex = (itemInsertIndex == 0 ? 0 : firstItemIndexInSection);
                            indexFound = itemInsertIndex;
                        }
                    }
                }

                // Images are cleared on context menu items before insertion.
                itemToAdd.Image = null;
                parentMenu.Items.Insert(itemInsertIndex, itemToAdd);
                // When no equal or smaller section was met, indexFound stays -1 and currentIndex
                // becomes 0.
                currentIndex = (indexFound + 1);
            }
        }

        /// <summary>
        /// Adds a sub menu into the correct location in the parent menu based on
        /// the RelativeIndex and ContextMenuSection properties of the sub menu.
        /// </summary>
        /// <param name="parentMenu"></param>
        /// <param name="subMenu"></param>
        private void AddToolStripDropDownItem(ToolStripDropDownItem parentMenu, ToolStripItem subMenu)
        {
            if (!ContainsName(parentMenu.DropDownItems, subMenu))
            {
                IElredorMenuItem newSubMenu = subMenu as IElredorMenuItem;

                if (newSubMenu == null)
                {
                    parentMenu.DropDownItems.Insert(currentIndex, subMenu);
                    currentIndex++;
                    return;
                }

                int firstItemIndexInSection = 0;
                int lastItemIndexInSection = -1;
                int indexFound = -1;
                int itemInsertIndex = 0;

                for (int i = 0; (i < parentMenu.DropDownItems.Count) && (indexFound == -1); i++)
                {
                    IElredorMenuItem tmpMenuItem = parentMenu.DropDownItems[i] as IElredorMenuItem;
                    if (tmpMenuItem == null)
                    {
                        continue;
                    }

                    bool loopEnd = false;
                    firstItemIndexInSection = i;
                    for (int j = i; (j < parentMenu.DropDownItems.Count) && (!loopEnd); j++)
                    {
                        // Unlike the context menu version, non-IElredorMenuItem entries are treated as
                        // part of the surrounding section.
                        if ((parentMenu.DropDownItems[j] is IElredorMenuItem) &&
                            (tmpMenuItem.ContextMenuSection != ((IElredorMenuItem) parentMenu.DropDownItems[j]).ContextMenuSection))
                        {
                            loopEnd = true;
                            continue;
                        }

                        lastItemIndexInSection = j;
                    }

                    if (newSubMenu.ContextMenuSection > tmpMenuItem.ContextMenuSection)
                    {
                        i = lastItemIndexInSection;
                        itemInsertIndex = ((lastItemIndexInSection == parentMenu.DropDownItems.Count) ?
                            lastItemIndexInSection : lastItemIndexInSection + 1);
                        lastItemIndexInSection = -1;
                    }
                    else if (newSubMenu.ContextMenuSection == tmpMenuItem.ContextMenuSection)
                    {
                        for (int j = firstItemIndexInSection; (j <= lastItemIndexInSection) && (indexFound == -1); j++)
                        {
                            IElredorMenuItem ndMenuItem = parentMenu.DropDownItems[j] as IElredorMenuItem;
                            if ((ndMenuItem != null) && (newSubMenu.RelativeIndex < ndMenuItem.RelativeIndex))
                            {
                                indexFound = j;
                            }
                        }

                        if (indexFound == -1)
                        {
                            // The new item goes after the last item of its section.
                            indexFound = (lastItemIndexInSection + 1);
                        }

                        itemInsertIndex = indexFound;
                    }
                    else
                    {
                        // The new item goes in front of this larger section, at the position
                        // reached so far.
                        itemInsertIndex = (itemInsertIndex == 0 ? 0 : itemInsertIndex);
                        indexFound = itemInsertIndex;
                    }
                }

                subMenu.Image = null;
                parentMenu.DropDownItems.Insert(itemInsertIndex, subMenu);
                currentIndex = indexFound + 1;
            }
        }

        private static bool ContainsName(ToolStripItemCollection items, ToolStripItem item)
        {
            return !string.IsNullOrEmpty(item.Name) && items.ContainsKey(item.Name);
        }

        /// <summary>
        /// Adds a ToolStripItem to the ToolStrip
        /// </summary>
        /// <param name="toolBar"></param>
        /// <param name="tsItem"></param>
        private void AddToolStripItem(ToolStrip toolBar, ToolStripItem tsItem)
        {
            // Checked both by name and by reference so neither a same-named item nor the same
            // instance is added twice.
            if (!ContainsName(toolBar.Items, tsItem) &&
                !toolBar.Items.Contains(tsItem))
            {
                if (currentIndex > toolBar.Items.Count)
                {
                    currentIndex = toolBar.Items.Count;
                }
                toolBar.Items.Insert(currentIndex, tsItem);
                currentIndex++;
            }
        }

        /// <summary>
        /// Sorts the Parent Component.
        /// </summary>
        private void SortParentComponent()
        {
            // Only the framework page toolbar is reordered, by PlacementIndex.
            if (LocationName == LocationFrameworkPageToolBar)
            {
                if (ParentComponent is ToolStrip)
                {
                    bool bItemChanged = false;
                    ToolStrip tsToolBar = parentComponent as ToolStrip;
                    ToolStripItem[] tsItems = new ToolStripItem[tsToolBar.Items.Count];
                    tsToolBar.Items.CopyTo(tsItems, 0);

                    // The sort covers only the leading run of IElredorToolStripItem entries; the first
                    // other item ends it and everything after keeps its place.
                    for (int idx = 0; idx < tsItems.Length; idx++)
                    {
                        IElredorToolStripItem iTsItem = tsItems[idx] as IElredorToolStripItem;

                        // Sort until an item that is not a IElredorToolStripItem is found
                        if (iTsItem == null)
                        {
                            break;
                        }

                        for (int j = idx + 1; j < tsItems.Length; j++)
                        {
                            IElredorToolStripItem tmpTsItem = tsItems[j] as IElredorToolStripItem;
                            if (tmpTsItem == null)
                            {
                                break;
                            }

                            if (tmpTsItem.PlacementIndex < iTsItem.PlacementIndex)
                            {
                                ToolStripItem temp = tsItems[j];
                                tsItems[j] = tsItems[idx];
                                tsItems[idx] = temp;
                                iTsItem = tmpTsItem;
                                bItemChanged = true;
                            }
                        }
                    }

                    // The strip is rebuilt only if a swap happened, to avoid needless Clear and
                    // AddRange churn.
                    if (bItemChanged)
                    {
                        tsToolBar.Items.Clear();
                        tsToolBar.Items.AddRange(tsItems);
                    }
                }
            }
        }

        /// <summary>
        /// Initializes the current index.
        /// </summary>
        /// <param name="iChildCount"></param>
        private void InitializeCurrentIndex(int iChildCount)
        {
            // Out of range start indexes, including AtEnd's -1, clamp to appending after the
            // existing children.
            if ((startIndex < 0) || (startIndex > iChildCount))
            {
                currentIndex = iChildCount;
            }
            else
            {
                currentIndex = startIndex;
            }
        }

        private void RemoveContextMenuItem(ToolStripDropDownMenu parentMenu, ToolStripItem subMenu)
        {
            parentMenu.Items.Remove(subMenu);
        }

        private void RemoveToolStripDropDownItem(ToolStripMenuItem parentMenu, ToolStripItem subMenu)
        {
            parentMenu.DropDownItems.Remove(subMenu);
        }

        private void RemoveToolStripItem(ToolStrip toolStrip, ToolStripItem item)
        {
            toolStrip.Items.Remove(item);
            // Removing an image shifts the indexes of later images in the shared ImageList.
            int imageCount = (toolStrip.ImageList != null ? toolStrip.ImageList.Images.Count : 0);
            int[] imageIndexes = new int[toolStrip.Items.Count];
            for (int i = 0; i < imageIndexes.Length; i++)
            {
                imageIndexes[i] = toolStrip.Items[i].ImageIndex;
            }
            UnLoadToolbarButtonIcon(toolStrip.ImageList, item);
            if ((toolStrip.ImageList != null) && (toolStrip.ImageList.Images.Count < imageCount))
            {
                for (int i = 0; i < imageIndexes.Length; i++)
                {
                    if (imageIndexes[i] > item.ImageIndex)
                    {
                        toolStrip.Items[i].ImageIndex = imageIndexes[i] - 1;
                    }
                }
            }
        }

        private void UnLoadToolbarButtonIcon(ImageList imageList, ToolStripItem tsItem)
        {
            if ((tsItem is ElredorToolStripButton) ||
                (tsItem is ElredorToolStripDropDownButton) ||
                (tsItem is ElredorToolStripSplitButton) ||
                (tsItem is ElredorToolStripLabel))
            {
                if ((imageList != null) && ((tsItem.ImageIndex > -1) && (tsItem.ImageIndex < imageList.Images.Count)))
                {
                    imageList.Images.RemoveAt(tsItem.ImageIndex);
                }
            }
        }

        /// <summary>
        /// Handles the UILocationsLoaded event of the uiProvider control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uiProvider_UILocationsLoaded(object sender, EventArgs e)
        {
            if (LocationName == LocationFrameworkPageToolBar)
            {
                SortParentComponent();
            }
        }
    }
}
