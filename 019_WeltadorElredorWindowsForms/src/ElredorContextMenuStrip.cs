namespace Weltador.Elredor.Windows.Forms
{
    using Weltador.Elredor.Core;
    using Weltador.Elredor.Explorer.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    [ToolboxItem(false), DesignTimeVisible(false)]
    public class ElredorContextMenuStrip : ContextMenuStrip, IElredorContextMenuStrip
    {
        /// <summary>
        /// Set by ShowHideDisabledItems whenever at least one item is made visible; OnOpening reads
        /// it to cancel opening a menu that would be empty. It is static, so every strip shares it.
        /// </summary>
        public static bool contextMenuitemsShown = false;
        /// <summary>
        /// ThreadStatic: each UI thread keeps its own list, and DisposeCachedContextMenuStrips only
        /// reaches strips created on the calling thread.
        /// </summary>
        [ThreadStatic]
        private static List<WeakReference> cachedContextMenuStrips;
        private bool standardContextMenuIncluded;
        private static bool _hideDisabledContextMenuItems = false;
        private System.ComponentModel.IContainer components;

        private static bool HideDisabledContextMenuItems
        {
            // Holding Shift alone while the menu opens overrides the profile setting, so disabled
            // items are shown for that opening only.
            get { return _hideDisabledContextMenuItems && Control.ModifierKeys != Keys.Shift; }
            set { _hideDisabledContextMenuItems = value; }
        }

        internal event EventHandler DoIncludeStandardContextMenu;

        private bool includeStandardContextMenu = true;
        public ElredorContextMenuStrip()
        {
            ElredorContextMenuStripConstructor();

            // The lazy creation is needed here because a ThreadStatic field initializer runs only
            // on the first thread; other threads would see null.
            if (cachedContextMenuStrips == null)
            {
                cachedContextMenuStrips = new List<WeakReference>();
            }
            // Weak references let strips that are no longer used be collected normally while still
            // letting DisposeCachedContextMenuStrips reach the live ones.
            cachedContextMenuStrips.Add(new WeakReference(this));
        }

        public ElredorContextMenuStrip(IContainer container)
        {
            ElredorContextMenuStripConstructor();
            // The check runs after initialization, so a null container still builds the components
            // before throwing. Strips built this way are not added to the cache.
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }
            container.Add(this);
        }

        private void ElredorContextMenuStripConstructor()
        {
            this.InitializeComponent();
            Weltador.Elredor.Core.ElredorRightToLeftUtilities.ApplyDirection(this);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void DisposeCachedContextMenuStrips(bool disposing)
        {
            if (cachedContextMenuStrips == null)
            {
                return;
            }

            // Dead references are skipped; the list is cleared afterwards so later calls don't
            // touch disposed strips.
            foreach (WeakReference reference in cachedContextMenuStrips)
            {
                if (reference.Target != null)
                {
                    ((ElredorContextMenuStrip)reference.Target).Dispose(disposing);
                    reference.Target = null;
                }
            }
            cachedContextMenuStrips.Clear();
        }
        
        [DefaultValue(true)]
        public bool IncludeStandardContextMenu
        {
            get { return this.includeStandardContextMenu; }
            set { this.includeStandardContextMenu = value; }
        }

        [DefaultValue(false)]
        [Browsable(false)]
        [Description("Gets or sets a property stating whether the standard context menu was included."), EditorBrowsable(EditorBrowsableState.Never)]
        public bool StandardContextMenuIncluded
        {
            get { return this.standardContextMenuIncluded; }
            set { this.standardContextMenuIncluded = value; }
        }

        [DefaultValue(false)]
        [Browsable(false)]
        [Description("Gets or sets whether disabled items of this ElredorContextMenuStrip are always shown."), EditorBrowsable(EditorBrowsableState.Never)]
        public bool AlwaysShowDisabledItemsInternal
        {
            get;
            set;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public void OnDoIncludeStandardContextMenu()
        {
            if (this.DoIncludeStandardContextMenu != null &&
                this.includeStandardContextMenu)
            {
                this.DoIncludeStandardContextMenu(this, EventArgs.Empty);
            }
        }

        public void MergeMenu(ToolStripDropDownMenu menuSrc)
        {
            ElredorContextMenuStrip elredorContextMenu = menuSrc as ElredorContextMenuStrip;
            // The hide setting is reloaded from the user profile on each merge so changes to the
            // option take effect without restarting.
            if (IElredorApplication.ElredorApplication != null)
            {
                ElredorContextMenuStrip.HideDisabledContextMenuItems = IElredorApplication.ElredorApplication.UserProfileOptions.GetProfileValue<bool>(ElredorProfileEntryId.HideDisabledMenuItems);
            }
            
            if (elredorContextMenu != null)
            {
                // A source menu's standard items are pulled in once before copying, so they are
                // merged along with its own items.
                if (elredorContextMenu.IncludeStandardContextMenu &&
                    !elredorContextMenu.StandardContextMenuIncluded)
                {
                    elredorContextMenu.OnDoIncludeStandardContextMenu();
                }
            }

            if (menuSrc != null)
            {
                ToolStripItem newMenuItem = null;
                for (int i = 0; i < menuSrc.Items.Count; i++)
                {
                    newMenuItem = null;
                    // Only ElredorToolStripMenuItem and ElredorToolStripSeparator entries are cloned and
                    // merged; any other item type in the source menu is skipped.
                    if (menuSrc.Items[i] is ElredorToolStripMenuItem)
                    {
                        newMenuItem = ((ElredorToolStripMenuItem)menuSrc.Items[i]).CloneMenu();
                    }
                    // Added to support separator
                    else if (menuSrc.Items[i] is ElredorToolStripSeparator)
                    {
                        newMenuItem = ((ElredorToolStripSeparator)menuSrc.Items[i]).CloneMenu();
                    }

                    if (newMenuItem != null)
                    {
                        AddMenuItem(this, newMenuItem);
                    }
                }
            }
        }

        public ElredorContextMenuStrip Clone()
        {
            /* This clone method does not support:
             *  ~ Clicked Event from parent!!
             */
            ElredorToolStripMenuItem castedMenuItem;
            ElredorToolStripSeparator castedSeparator;

            // The clone is built with the parameterless constructor, so it joins the per-thread
            // cache like any other strip.
            ElredorContextMenuStrip clone = new ElredorContextMenuStrip();

            clone.Name = this.Name;
            clone.IncludeStandardContextMenu = this.includeStandardContextMenu;
            clone.StandardContextMenuIncluded = this.standardContextMenuIncluded;
            for (int i = 0; i < this.Items.Count; i++)
            {
                if ((castedMenuItem = this.Items[i] as ElredorToolStripMenuItem) != null)
                {
                    clone.Items.Add(castedMenuItem.CloneMenu());
                }
                else if ((castedSeparator = this.Items[i] as ElredorToolStripSeparator) != null)
                {
                    clone.Items.Add(castedSeparator.CloneMenu());
                }
            }

            return clone;
        }

        private void AddMenuItem(ToolStripDropDownMenu parentMenu, ToolStripItem subMenu)
        {
            int lastItemIndex = parentMenu.Items.Count;

            // An item already in the menu is not inserted again, so merging the same item twice
            // leaves a single entry.
            if (!parentMenu.Items.Contains(subMenu))
            {
                IElredorMenuItem castedSubMenu = subMenu as IElredorMenuItem;
                if (castedSubMenu == null)
                {
                    // Items without section information carry no ordering data and are simply
                    // appended at the end.
                    parentMenu.Items.Insert(lastItemIndex, subMenu);
                    lastItemIndex++;
                }
                else
                {
                    int currentItemIndex = 0;
                    int lastItemIndexSameSection = -1;
                    int indexToInsert = -1;
                    int startSearchAt = 0;
                    // The scan stops as soon as an insertion index is chosen, so only the first
                    // run that matches or exceeds the new item's section decides the position.
                    for (int i = 0; i < parentMenu.Items.Count && indexToInsert == -1; i++)
                    {
                        IElredorMenuItem castedCurrentMenu = parentMenu.Items[i] as IElredorMenuItem;
                        if (castedCurrentMenu != null)
                        {
                            bool IsSectionChanged = false;
                            currentItemIndex = i;
                            // Walks forward from i while items share the current item's section,
                            // so lastItemIndexSameSection ends at the last index of this
                            // contiguous run. A non-IElredorMenuItem ends the run.
                            for (int j = i; j < parentMenu.Items.Count && !IsSectionChanged; j++)
                            {
                                if ((parentMenu.Items[j] is IElredorMenuItem) &&
                                    (castedCurrentMenu.ContextMenuSection == ((IElredorMenuItem)parentMenu.Items[j]).ContextMenuSection))
                                {
                                    lastItemIndexSameSection = j;
                                }
                                else
                                {
                                    IsSectionChanged = true;
                                }
                            }

                            // A higher section than the current run means the whole run can be
                            // skipped: i jumps to the run's last index so the loop's i++ lands on
                            // the next run, and the insertion point moves just past the run.
                            if (castedSubMenu.ContextMenuSection > castedCurrentMenu.ContextMenuSection)
                            {
                                i = lastItemIndexSameSection;
                                startSearchAt = lastItemIndexSameSection == parentMenu.Items.Count ? lastItemIndexSameSection : lastItemIndexSameSection + 1;
                                lastItemIndexSameSection = -1;
                            }
                            else if (castedSubMenu.ContextMenuSection == castedCurrentMenu.ContextMenuSection)
                            {
                                // Looks for the first position inside the same-section run whose
                                // RelativeIndex is higher than the new item's; if none qualifies
                                // the item goes right after the run.
                                for (int j = currentItemIndex; j <= lastItemIndexSameSection && indexToInsert == -1; j++)
                                {
                                    if (castedSubMenu.RelativeIndex < ((IElredorMenuItem)parentMenu.Items[j]).RelativeIndex)
                                    {
                                        indexToInsert = j;
                                    }
                                }

                                if (indexToInsert == -1)
                                {
                                    indexToInsert = lastItemIndexSameSection + 1;
                                }

                                startSearchAt = indexToInsert;
                            }
                            else
                            {
                                // When the new item's section is lower than the current item's, it
                                // goes at startSearchAt, which is either 0 or the slot just past
                                // the last lower section already skipped, so sections stay in
                                // ascending order.
                                startSearchAt = startSearchAt == 0 ? 0 : startSearchAt;
                                indexToInsert = startSearchAt;
                            }
                            
                        }
                    }

                    // The item is inserted at startSearchAt rather than indexToInsert; in the
                    // equal-section case both hold the same value, in the lower-section case both
                    // hold startSearchAt, and when every section is lower the loop ends with
                    // startSearchAt just past the last section.
                    parentMenu.Items.Insert(startSearchAt, subMenu);
                    lastItemIndex = indexToInsert + 1;
                }
            }
        }

        private void RefreshItems()
        {
            // Resets every top-level item and its first level of drop-down items to visible, so
            // the hide logic below starts from a clean state instead of last time's result.
            for (int i = 0; i < this.Items.Count; i++)
            {
                this.Items[i].Visible = true;

                if (this.Items[i] is ElredorToolStripMenuItem &&
                    ((ToolStripMenuItem)this.Items[i]).DropDownItems.Count > 0)
                {
                    for (int j = 0; j < ((ToolStripMenuItem)this.Items[i]).DropDownItems.Count; j++)
                    {
                        ((ToolStripMenuItem)this.Items[i]).DropDownItems[j].Visible = true;
                    }
                }
            }
        }

        protected internal virtual void InquireCommands(ToolStripItemCollection items, object sender, EventArgs e)
        {
            this.SuspendLayout();

            ToolStripItem nextSeparator = null;
            bool hasValidParentItem = false;

            // With no application object there is no profile to read, so disabled items are never
            // hidden.
            if (IElredorApplication.ElredorApplication == null)
            {
                ElredorContextMenuStrip.HideDisabledContextMenuItems = false;
            }
            else
            {
                ElredorContextMenuStrip.HideDisabledContextMenuItems = IElredorApplication.ElredorApplication.UserProfileOptions.GetProfileValue<bool>(ElredorProfileEntryId.HideDisabledMenuItems);
            }

            for (int itemIndx = 0; itemIndx < items.Count; itemIndx++)
            {
                ToolStripItem currentItem = items[itemIndx];
                // Every separator starts hidden and becomes available only when an available item
                // follows it and an available item came before it; this drops leading, trailing
                // and doubled separators.
                if (currentItem is ToolStripSeparator)
                {
                    nextSeparator = currentItem;
                    nextSeparator.Available = false;
                }
                else
                {
                    IElredorCommand elredorCommand = currentItem as IElredorCommand;
                    if (elredorCommand != null)
                    {
                        if (elredorCommand.Command != null)
                        {
                            // Each command is asked to refresh its state before its Visible flag
                            // is read; a command that reports not visible makes its item
                            // unavailable.
                            elredorCommand.Command.OnInquireEventFired(sender, e);
                            if (!elredorCommand.Command.Visible)
                            {
                                currentItem.Available = false;
                            }
                        }
                    }

                    if (nextSeparator != null && currentItem.Available)
                    {
                        nextSeparator.Available = hasValidParentItem;
                        nextSeparator = null;
                    }
                    if (!hasValidParentItem && currentItem.Available)
                    {
                        hasValidParentItem = true;
                    }
                }
            }

            this.ResumeLayout();
        }

        /// <summary>
        /// This methos shows or hides the disabled items on a ElredorContextMenuStrip based on the ElredorApplication HideDisabledContextMenuItems property 
        /// </summary>
        public static void ShowHideDisabledItems(ToolStripItemCollection items)
        {
            ShowHideDisabledItems(items, HideDisabledContextMenuItems);
        }

        /// <summary>
        /// This methos shows or hides the disabled items on a ElredorContextMenuStrip
        /// </summary>
        public static void ShowHideDisabledItems(ToolStripItemCollection items, bool hideDisabledItems)
        {
            if (items == null)
            {
                return;
            }

            bool hasValidParentItem = false;
            ToolStripItem nextSeparator = null;
            // The shared flag is reset here so it reflects only this call's items.
            contextMenuitemsShown = false;

            ToolStripItem currentItem;
            IElredorCommand currentElredorItem;

            int totalDisabledItems = 0;
            int totalValidItems = 0;
            for (int i = 0; i < items.Count; i++)
            {
                currentItem = items[i];
                if (currentItem != null)
                {
                    if (currentItem is ToolStripSeparator)
                    {
                        nextSeparator = currentItem;
                        nextSeparator.Available = false;
                    }
                    else
                    {
                        currentElredorItem = currentItem as IElredorCommand;

                        if (hideDisabledItems)
                        {
                            if (currentItem.Enabled)
                            {
                                if (currentElredorItem != null && currentElredorItem.Command != null && currentElredorItem.Command.Visible ||
                                    currentElredorItem != null && currentElredorItem.Command == null && ((ToolStripItem)currentElredorItem).Available)
                                {
                                    currentItem.Visible = true;

                                    contextMenuitemsShown = true;
                                }
                                // This cast assumes every enabled non-separator item is a
                                // ToolStripMenuItem; another item type would throw
                                // InvalidCastException.
                                if (((ToolStripMenuItem)currentItem).DropDownItems.Count > 0)
                                {
                                    InquireSubItems((ToolStripMenuItem)currentItem);
                                }
                            }
                            else
                            {
                                currentItem.Visible = false;
                            }

                            // Only counted while hiding, so when hideDisabledItems is false
                            // totalDisabledItems stays 0 and the fallback below runs only for a
                            // list with no non-separator items.
                            if (!currentItem.Available)
                            {
                                // Increment the number of disabled items
                                totalDisabledItems++;
                            }
                        }
                        else
                        {
                            if (currentElredorItem != null && currentElredorItem.Command != null && currentElredorItem.Command.Visible ||
                                currentElredorItem != null && currentElredorItem.Command == null && ((ToolStripItem)currentElredorItem).Available)
                            {
                                currentItem.Visible = true;

                                contextMenuitemsShown = true;
                            }
                            if (((ToolStripMenuItem)currentItem).DropDownItems.Count > 0)
                            {
                                InquireSubItems((ToolStripMenuItem)currentItem);
                            }
                        }

                        // Increment the number of valid items
                        totalValidItems++;

                        if (nextSeparator != null && currentItem.Available)
                        {
                            nextSeparator.Available = hasValidParentItem;
                            nextSeparator = null;
                        }
                        if (!hasValidParentItem && currentItem.Available)
                        {
                            hasValidParentItem = true;
                        }
                    }
                }
            }

            //If each item in the context menu is disabled  then ElredorContextMenuStrip.HideDisabledContextMenuItems = false; and show each Item
            if (totalDisabledItems == totalValidItems)
            {
                ElredorContextMenuStrip.HideDisabledContextMenuItems = false;
                contextMenuitemsShown = totalValidItems > 0;

                for (int i = 0; i < items.Count; i++)
                {
                    currentItem = items[i];
                    if (items[0] is ToolStripSeparator && i == 0)
                    {
                        items[0].Visible = false;
                    }
                    else if (items[items.Count - 1] is ToolStripSeparator && i == items.Count - 1)
                    {
                        items[items.Count - 1].Visible = false;
                    }
                    else
                    {
                        currentItem.Visible = true;

                        if (currentItem is ToolStripMenuItem && ((ToolStripMenuItem)currentItem).DropDownItems.Count > 0)
                        {
                            InquireSubItems((ToolStripMenuItem)currentItem);
                        }
                    }
                }

                // Restores the profile value afterwards. This line reads
                // IElredorApplication.ElredorApplication without a null check.
                ElredorContextMenuStrip.HideDisabledContextMenuItems = IElredorApplication.ElredorApplication.UserProfileOptions.GetProfileValue<bool>(ElredorProfileEntryId.HideDisabledMenuItems);
            }
        }

        private static void InquireSubItems(ToolStripMenuItem menuItem)
        {
            // With hiding on, each submenu item's command is asked for its state, and an item
            // stays visible only when enabled and without children; a parent with children is
            // shown only if some descendant is enabled.
            if (ElredorContextMenuStrip.HideDisabledContextMenuItems)
            {
                ToolStripItem subitem;
                for (int i = 0; i < menuItem.DropDownItems.Count; i++)
                {
                    subitem = menuItem.DropDownItems[i];

                    if (subitem is ToolStripMenuItem)
                    {
                        IElredorCommand elredorCommand = subitem as IElredorCommand;
                        if (elredorCommand != null && elredorCommand.Command != null)
                        {
                            elredorCommand.Command.OnInquireEventFired(menuItem, EventArgs.Empty);
                        }
                        if (subitem.Enabled && !((ToolStripMenuItem)subitem).HasDropDownItems)
                        {
                            subitem.Visible = true;
                        }
                        else
                        {
                            subitem.Visible = false;
                        }
                        if (((ToolStripMenuItem)subitem).HasDropDownItems)
                        {
                            InquireSubItems((ToolStripMenuItem)subitem);
                        }
                    }
                }

                // Overrides the visibility set by the caller, so a submenu whose descendants are
                // all disabled disappears entirely.
                menuItem.Visible = MenuItemHasEnabledSubItem(menuItem);
            }
            else
            {
                for (int i = 0; i < menuItem.DropDownItems.Count; i++)
                {
                    menuItem.DropDownItems[i].Visible = true;
                }
            }
        }

        private static bool MenuItemHasEnabledSubItem(ToolStripMenuItem menuItem)
        {
            ToolStripItem subitem;
            for (int i = 0; i < menuItem.DropDownItems.Count; i++)
            {
                subitem = menuItem.DropDownItems[i];
                if (!(subitem is ToolStripSeparator))
                {
                    // Assumes every non-separator drop-down item is a ToolStripMenuItem; another
                    // type would throw InvalidCastException.
                    ToolStripMenuItem subMenuItem = (ToolStripMenuItem)subitem;
                    if (subMenuItem.DropDownItems.Count > 0)
                    {
                        if (MenuItemHasEnabledSubItem(subMenuItem))
                        {
                            return true;
                        }
                    }
                    else if (subitem.Enabled)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        protected internal virtual void ExecuteCommand(ToolStripMenuItem menuItem, EventArgs e)
        {
            IElredorCommand elredorCommand = menuItem as IElredorCommand;

            if (elredorCommand != null)
            {
                if (elredorCommand.Command != null)
                {
                    // Items with a shortcut key can be run without the menu opening, so the
                    // command's state is refreshed first; otherwise Enabled is taken as it was
                    // last set while opening.
                    if (menuItem.ShortcutKeys != Keys.None)
                    {
                        elredorCommand.Command.OnInquireEventFired(menuItem, e);
                    }
                    if (elredorCommand.Command.Enabled)
                    {
                        elredorCommand.Command.OnExecute(menuItem);
                    }
                }
            }
        }

        protected override void OnOpened(EventArgs e)
        {
            base.OnOpened(e);
        }

        protected override void OnOpening(System.ComponentModel.CancelEventArgs e)
        {
            base.OnOpening(e);
            if (IElredorApplication.ElredorApplication == null)
            {
                return;
            }

            contextMenuitemsShown = false;

            // Items are reset to visible only for these source controls or when there is no source
            // control; for other controls the visibility left from the last opening carries over.
            if (this.SourceControl is ElredorListView ||
                this.SourceControl is ElredorTreeView ||
                this.SourceControl is ElredorIndexList ||
                this.SourceControl is TreeView ||
                this.SourceControl is ElredorRichTextBoxInternal ||
                this.SourceControl is RichTextBox ||
                this.SourceControl == null)
            {
                RefreshItems();
            }

            ((IElredorContextMenuStrip)this).InitializeContextMenu();

            if (AlwaysShowDisabledItemsInternal)
            {
                ShowHideDisabledItems(this.Items, false);
            }
            else
            {
                ShowHideDisabledItems(this.Items);
            }
           
            // Cancelling when nothing became visible stops an empty menu from popping up.
            if (!contextMenuitemsShown)
            {
                e.Cancel = true;
            }
            else
            {
                e.Cancel = false;
                // Recomputes the size after items were shown or hidden, so the strip fits its
                // current content.
                this.UpdateBounds();
            }
        }

        void IElredorContextMenuStrip.InitializeContextMenu()
        {
            // Standard items are added before commands are queried, so they take part in the
            // visibility and separator pass.
            this.OnDoIncludeStandardContextMenu();
            this.InquireCommands(this.Items, this, EventArgs.Empty);
        }

        /// <summary>
        /// Moves the referenced menu item from current menu item collection to the collection containing the reference menu item, according to the reference menu item index.
        /// The menu item is moved before the reference menu item.
        /// </summary>
        /// <param name="tsItemToMove">Menu item to be moved.</param>
        /// <param name="tsItemToMoveBefore">Reference menu item.</param>
        public void MoveItemBefore(
            ToolStripItem tsItemToMove,
            ToolStripItem tsItemToMoveBefore)
        {
            this.MoveItemsBefore(new ToolStripItem[] { tsItemToMove }, tsItemToMoveBefore);
        }

        /// <summary>
        /// Moves the contained menu items from the referenced menu item collection to the collection containg the reference menu item, according to the reference menu item index.
        /// The menu items are moved before the reference menu item.
        /// </summary>
        /// <param name="contextMenuItemsToMove">Context menu containing the menu items to be moved.</param>
        /// <param name="tsItemToMoveBefore">Reference menu item.</param>
        public void MoveItemsBefore(ElredorContextMenuStrip contextMenuItemsToMove, ToolStripItem tsItemToMoveBefore)
        {
            // Each item is moved on its own before the same reference, so each one lands directly
            // ahead of it. The items are copied first because moving them changes the source
            // collection.
            ToolStripItem[] itemsArray = new ToolStripItem[contextMenuItemsToMove.Items.Count];
            contextMenuItemsToMove.Items.CopyTo(itemsArray, 0);
            foreach (ToolStripItem tsItemToMove in itemsArray)
            {
                this.MoveItemsBefore(new ToolStripItem[] { tsItemToMove }, tsItemToMoveBefore);
            }
        }

        /// <summary>
        /// Moves the referenced menu items array from each one's current owner menu item collection to the collection containing the reference menu item, according to the reference menu item index.
        /// The menu items are moved before the reference menu item.
        /// </summary>
        /// <param name="tsItemsToMove">The array of menu items to be moved.</param>
        /// <param name="tsItemToMoveBefore">Reference menu item.</param>
        public void MoveItemsBefore(ToolStripItem[] tsItemsToMove, ToolStripItem tsItemToMoveBefore)
        {
            this.MoveItems(tsItemsToMove, tsItemToMoveBefore, false);
        }

        /// <summary>
        /// Moves the referenced menu item from it's current menu item collection to the collection containing the reference menu item, according to the reference menu item index.
        /// The menu item is moved after the reference menu item.
        /// </summary>
        /// <param name="tsItemToMove">Menu item to be moved.</param>
        /// <param name="tsItemToMoveAfter">Reference menu item.</param>
        public void MoveItemAfter(
            ToolStripItem tsItemToMove,
            ToolStripItem tsItemToMoveAfter)
        {
            this.MoveItemsAfter(new ToolStripItem[] { tsItemToMove }, tsItemToMoveAfter);
        }

        /// <summary>
        /// Moves the contained menu items from the referenced menu item collection to the collection containg the reference menu item, according to the reference menu item index.
        /// The menu items are moved after the reference menu item without changing the order that they have in the context menu that contained them.
        /// </summary>
        /// <param name="contextMenuItemsToMove">Context menu containing the menu items to be moved.</param>
        /// <param name="tsItemToMoveAfter">Reference menu item.</param>
        public void MoveItemsAfter(ElredorContextMenuStrip contextMenuItemsToMove, ToolStripItem tsItemToMoveAfter)
        {
            // The items are copied first because moving them changes the source collection, which
            // cannot be changed while it is being enumerated.
            List<ToolStripItem> itemsArray = new List<ToolStripItem>();
            foreach (ToolStripItem tsItemToMove in contextMenuItemsToMove.Items)
            {
                itemsArray.Add(tsItemToMove);
            }
            this.MoveItemsAfter(itemsArray.ToArray(), tsItemToMoveAfter);
        }

        /// <summary>
        /// Moves the referenced menu items array from each one's current owner menu item collection to the collection containing the reference menu item, according to the reference menu item index.
        /// The menu item is moved after the reference menu item without changing the order that they have in the array.
        /// </summary>
        /// <param name="tsItemsToMove">The array of menu items to be moved.</param>
        /// <param name="tsItemToMoveAfter">Reference menu item.</param>
        public void MoveItemsAfter(ToolStripItem[] tsItemsToMove, ToolStripItem tsItemToMoveAfter)
        {
            this.MoveItems(tsItemsToMove, tsItemToMoveAfter, true);
        }

        /// <summary>
        /// Moves the array of menu items passed as parameter from their current parent to the reference menu item parent, according to the reference menu item index and behind it if <c>after</c> was true, or in front of it otherwise.
        /// If <c>after</c> is true, the menu items are always moved one of front of the other in the exact same order.
        /// </summary>
        /// <param name="tsItemsToMove">The array of menu items to be moved.</param>
        /// <param name="tsReferenceItem">Reference menu item.</param>
        /// <param name="after">true if the items should be moved after the reference menu item, false if the items should be moved before it</param>
        private void MoveItems(ToolStripItem[] tsItemsToMove, ToolStripItem tsReferenceItem, bool after)
        {
            // Check for null references and for circular refernces: this will throw an exception if any check fails
            List<ToolStripItem> arrayToMove = ValidateMenuItemArguments("ElredorContextMenuStrip.MoveItems", tsItemsToMove, tsReferenceItem);

            // As items are always added in front of the reference menu item, so they would appear in reverse order
            if (after)
            {
                // Each item is inserted right after the reference, pushing earlier ones back;
                // reversing first keeps the given order. For example A, B inserted after R become
                // R, A, B.
                arrayToMove.Reverse();
            }

            // We now proceed to move the items:
            foreach (ToolStripItem itemToMove in arrayToMove)
            {
                // Items are looked up by Name in this strip; an item not found there is moved
                // from its current owner.
                ToolStripItem tsItemToMove = itemToMove;
                if (!string.IsNullOrEmpty(itemToMove.Name) && this.Items.ContainsKey(itemToMove.Name))
                {
                    tsItemToMove = this.Items[itemToMove.Name];
                }

                if (tsItemToMove.Owner != null)
                {
                    tsItemToMove.Owner.Items.Remove(tsItemToMove);
                }

                // The parent and index are read again for every item because each insert shifts
                // positions, and the reference may sit in a different strip or a submenu.
                ToolStrip refParent = tsReferenceItem.GetCurrentParent();
                int refIndex = refParent.Items.IndexOf(tsReferenceItem);

                if (after) // if it is inserted after, +1
                {
                    refIndex++;
                }

                refParent.Items.Insert(refIndex, tsItemToMove);
            }
        }

        /// <summary>
        /// Checks if the reference menu item is null.
        /// Checks if the array of menu items to move is null.
        /// Checks if the reference menu item is also one of the menu items that are about to be moved.
        /// </summary>
        /// <param name="tsItemsToMove">The array of menu items to be moved.</param>
        /// <param name="tsReferenceItem">Reference menu item.</param>
        /// <returns>The valid array of menu items to be moved in List form.</returns>
        private static List<ToolStripItem> ValidateMenuItemArguments(string methodName, ToolStripItem[] tsItemsToMove, ToolStripItem tsReferenceItem)
        {
            if (tsReferenceItem == null)
            {
                throw new ArgumentNullException("{0}! Argument 'tsReferenceItem' can not be null", methodName);
            }
            if ((tsItemsToMove == null) || (tsItemsToMove.Length == 0))
            {
                throw new ArgumentNullException("{0}! Argument 'tsItemsToMove' can not be null or empty", methodName);
            }

            List<ToolStripItem> arrayToMove = new List<ToolStripItem>(tsItemsToMove);

            // Moving the reference item relative to itself would remove it before its index is
            // looked up, so this case is rejected with a list of the items involved.
            if (arrayToMove.Contains(tsReferenceItem))
            {
                string errorMessage = string.Empty;
                if (arrayToMove.Count == 1)
                {
                    errorMessage = string.Format("{0}! Circular reference -> The referenced menu item '{1}' can't also be the menu item that is about to be moved.", methodName, tsReferenceItem.Name);
                }
                else
                {
                    System.Text.StringBuilder itemsList = new System.Text.StringBuilder();

                    for (int i = 0; i < arrayToMove.Count; i++)
                    {
                        itemsList.AppendLine(string.Format("{0} - {1}", (i + 1), arrayToMove[i].Name));
                    }
                    errorMessage = string.Format("{0}! Circular reference -> The referenced menu item '{1}' can't be also one of menu items that is about to be moved.\n\nMoved items:\n{2}", methodName, tsReferenceItem.Name, itemsList.ToString());
                }
                throw new ElredorSystemException(errorMessage);
            }
            return arrayToMove;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Make sure to unregister ToolStripManager such as registering 2 times could occur when disposing.
                System.Reflection.MethodInfo hookStaticEvents = typeof(ToolStrip).GetMethod("HookStaticEvents", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                if (hookStaticEvents != null)
                {
                    hookStaticEvents.Invoke(this, new object[] { false });
                }
            }
            
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
        }

    }
}
