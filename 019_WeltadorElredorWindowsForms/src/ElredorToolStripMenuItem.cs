/*
 * Menu item whose caption, image, checked, enabled and visible state follow an assigned
 * ElredorCommand through handlers attached in the Command setter. On a click or when a drop-down
 * opens, the item first finds the owner of the top-level item in its chain. If that owner is an
 * ElredorContextMenuStrip, the strip executes or inquires the commands. Otherwise the item does so
 * itself: it executes only an enabled command, and hides separators that would not separate
 * anything. Before its drop-down opens, the item also picks the side it opens on from the screen
 * bounds. Clone builds a new item property by property, shares the handlers and the command, and
 * clones each cloneable child.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor;
using Weltador.Elredor.Windows.Forms.CommandUIProvider;

namespace Weltador.Elredor.Windows.Forms
{
    /// <summary>
    /// Menu item driven by a shared ElredorCommand. It routes clicks and drop-down inquiries through
    /// the owning ElredorContextMenuStrip when there is one, and can be deep-copied.
    /// </summary>
    [ToolboxItem(false)]
    [DesignTimeVisible(false)]
    public class ElredorToolStripMenuItem : ToolStripMenuItem, IElredorCommand, IElredorMenuItem, ICloneable
    {
        /// <summary>
        /// The command this item mirrors and executes. With null, a click only raises the base
        /// Click event.
        /// </summary>
        private ElredorCommand m_Command;
        private ElredorContextMenuLocations contextMenuSection = ElredorContextMenuLocations.FeatureSection;
        /// <summary>
        /// Marks a standard item, which command_VisibleChanged never hides but greys out instead.
        /// </summary>
        private bool isStandardToolStripItem = false;
        /// <summary>
        /// Set and read through ClonedItem by code in this assembly; Clone itself does not fill it.
        /// </summary>
        private ElredorToolStripMenuItem clonedItem;
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal ElredorToolStripMenuItem ClonedItem
        {
            get
            {
                return clonedItem;
            }
            set
            {
                clonedItem = value;
            }
        }
        private System.ComponentModel.IContainer components;

        private string m_preDefinedLocationId = string.Empty; 
		/// <summary>
		/// -1 is the value before any relative index is set.
		/// </summary>
		private int m_relativeIndex = -1;

        public ElredorToolStripMenuItem()
        {			
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        public ElredorToolStripMenuItem(System.ComponentModel.IContainer container)
            : this()
        {
            // A null container throws ArgumentNullException before the item is added anywhere.
            if (container == null) throw new ArgumentNullException("container");

            container.Add(this);
        }

        public ElredorToolStripMenuItem(string text)
            : this()
        {
            // No command is assigned yet during construction, so the Text setter keeps the given
            // text as it is.
            Text = text;
        }

        public ElredorToolStripMenuItem(string text, System.ComponentModel.IContainer container)
            : this(text)
        {
            if (container == null) throw new ArgumentNullException("container");

            container.Add(this);
        }

        [Localizable(false)]
        public override string Text
        { 
            get { return base.Text; }
            set
            {
                // While a command is attached the value is discarded and the caption is used. The
                // item's text can then only change through the command's caption.
                if (m_Command != null)
                {
                    base.Text = m_Command.Caption;
                }
                else
                {
                    base.Text = value; 
                }
            }
        }

        public override bool Enabled
        {
            get
            {
                // An item inside a drop-down counts as enabled only if its owner item is enabled
                // too. With a disabled parent item, a child reads false even when its own Enabled
                // was set true.
                if (OwnerItem != null)
                {
                    return base.Enabled && OwnerItem.Enabled;
                }
                else
                {
                    return base.Enabled;
                }
            }
            set
            {
                base.Enabled = value;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            // Without a command the click only raises the base event. With one, an
            // ElredorContextMenuStrip at the top of the menu chain executes it, and otherwise
            // ExecuteCommand does. The command runs before base.OnClick, so Click handlers run
            // after it.
            if (m_Command != null)
            {
                ElredorContextMenuStrip menuStrip = GetContextMenuStrip();
                if (menuStrip != null)
                { 
                    menuStrip.ExecuteCommand(this, e);
                }
                else
                {
                    ExecuteCommand(e);
                }
            }
            base.OnClick(e);
        }

        /// <summary>
        /// Chooses whether the drop-down opens to the left or to the default side. The needed width
        /// is the widest drop-down item plus 10 pixels, added to the right edge of the strip that
        /// holds this item. Example: screen right 1920, parent right 1800 and widest child 150 give
        /// 160 and 1960, which is past 1920, so the drop-down opens to the left.
        /// </summary>
        private void MenuDropDownDirection(ElredorToolStripMenuItem menuItem)
        {
            Screen s = Screen.FromControl(menuItem.GetCurrentParent());
            int screenRight, submenuWidth, itemRight;

            screenRight = s.Bounds.Right;
            submenuWidth = 0;

            foreach (ToolStripItem menu in menuItem.DropDownItems)
            {
                submenuWidth = Math.Max(menu.Width, submenuWidth);
            }
            submenuWidth += 10;

            itemRight = menuItem.GetCurrentParent().Bounds.Right + submenuWidth;
            // When the screen's right edge is at or below zero, as for a monitor lying wholly left
            // of the origin, the limit is zero rather than that edge.
            if (screenRight <= 0)
            {
                // Only an item inside a drop-down flips to the left; an item on a top-level strip
                // keeps the default direction.
                if ((menuItem.DropDownLocation.X >= 0 || itemRight >= 0) && menuItem.GetCurrentParent().IsDropDown)
                {
                    DropDownDirection = ToolStripDropDownDirection.Left;
                }
                else
                    DropDownDirection = ToolStripDropDownDirection.Default;
            }
            else
            {
                if ((menuItem.DropDownLocation.X >= screenRight || itemRight >= screenRight) && menuItem.GetCurrentParent().IsDropDown)
                {
                    DropDownDirection = ToolStripDropDownDirection.Left;
                }
                else
                    DropDownDirection = ToolStripDropDownDirection.Default;
            }

        }

        protected override void OnDropDownShow(EventArgs e)
        {
            // Direction and inquiry run only for a visible or available item that has children,
            // and both run before the base handling.
            if (Visible || Available)
            {
                if (HasDropDownItems)
                {
                    MenuDropDownDirection(this);
                    ElredorContextMenuStrip menuStrip = GetContextMenuStrip();
                    if (menuStrip != null)
                    {
                        menuStrip.InquireCommands(this.DropDownItems, this, e);
                    }
                    else
                    {
                        InquireCommands(e);
                    }
                }
            }
            base.OnDropDownShow(e);
        }         

        public object Clone()
        {
            ElredorToolStripMenuItem destination = new ElredorToolStripMenuItem();
            // Copies the whole event handler list, so handlers attached to this item, such as
            // Click, also run for the copy.
            destination.Events.AddHandlers(Events);
            
            destination.AccessibleName = AccessibleName;
            destination.AccessibleRole = AccessibleRole;
            destination.Alignment = Alignment;
            destination.AllowDrop = AllowDrop;
            destination.Anchor = Anchor;
            destination.AutoSize = AutoSize;
            destination.AutoToolTip = AutoToolTip;
            destination.BackColor = BackColor;
            destination.BackgroundImage = BackgroundImage;
            destination.BackgroundImageLayout = BackgroundImageLayout;
            destination.Checked = Checked;
            destination.CheckOnClick = CheckOnClick;
            destination.CheckState = CheckState;
            destination.DisplayStyle = DisplayStyle;
            destination.Dock = Dock;
            destination.DoubleClickEnabled = DoubleClickEnabled;
            destination.Enabled = Enabled;            
            destination.Font = Font;
            destination.ForeColor = ForeColor;
            destination.Image = Image;
            destination.ImageAlign = ImageAlign;
            destination.ImageScaling = ImageScaling;
            destination.ImageTransparentColor = ImageTransparentColor;
            destination.Margin = Margin;            
            destination.MergeAction = MergeAction;
            destination.MergeIndex = MergeIndex;
            destination.Name = Name;
            destination.Overflow = Overflow;
            destination.Padding = Padding;
            // RightToLeft is not copied; the copy always inherits it from where it is placed.
            destination.RightToLeft = RightToLeft.Inherit;            
            destination.ShortcutKeys = ShortcutKeys;
            destination.ShowShortcutKeys = ShowShortcutKeys;            
            destination.Site = Site;
            destination.Tag = Tag;
            // Text is copied before Command, and the Command setter then replaces it with the
            // caption when a command is present.
            destination.Text = Text;
            destination.TextAlign = TextAlign;
            destination.TextDirection = TextDirection;
            destination.TextImageRelation = TextImageRelation;
            destination.ToolTipText = ToolTipText;
            destination.IsStandardToolStripItem = IsStandardToolStripItem;
            destination.Visible = Visible;
            destination.Available = Available;
            // Assigning Command hooks the copy to the same command instance, so both items follow
            // it. Its initial sync can override the Enabled, Visible, Available, Checked and Image
            // values copied above.
            destination.Command = ((IElredorCommand)this).Command;
            destination.PreDefinedLocationId = ((IElredorCommand)this).PreDefinedLocationId;
            destination.ContextMenuSection = ((IElredorMenuItem)this).ContextMenuSection;
            destination.RelativeIndex = ((IElredorMenuItem)this).RelativeIndex;            
            // An item its owner keeps hidden while its command shows (a second shortcut item)
            // stays hidden in its copy too.
            if (!Available && m_Command != null && m_Command.Visible)
            {
                destination.Available = false;
                destination.AvailableChanged += delegate { destination.Available = false; };
            }
            
            // An auto-sized copy measures itself; only a fixed size is carried over.
            if (AutoSize == false)
            {
                destination.Size = Size;
            }
            
            // Children are cloned recursively through ICloneable and appended in order. A child
            // that does not implement ICloneable is left out of the copy.
            if (DropDownItems.Count > 0)
            {
                foreach (ToolStripItem item in DropDownItems)
                {                    
                    ICloneable menuItem = item as ICloneable;
                    if (menuItem != null)
                    {
                        ToolStripItem cloneMenuItem = menuItem.Clone() as ToolStripItem;
                        destination.DropDownItems.Add(cloneMenuItem);
                    }
                }
            }
            return destination;
        }

        [Browsable(false)]
        public int Index
        {
            // Gives the position in the owning menu item's drop-down, or in the owning strip's
            // items for a top-level item. It is -1 with no owner, or when the owner item is not a
            // ToolStripMenuItem.
            get
            {
                if (OwnerItem != null)
                {
                    ToolStripMenuItem parent = OwnerItem as ToolStripMenuItem;
                    if (parent != null)
                    {
                        return parent.DropDownItems.IndexOf(this);
                    }
                }
                else
                {
                    if (Owner != null)
                    {
                        return Owner.Items.IndexOf(this);
                    }
                }
                return -1;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue(false)]
        public bool IsStandardToolStripItem
        {
            get
            {
                return this.isStandardToolStripItem;
            }
            set
            {
                this.isStandardToolStripItem = value;
            }
        }

        /// <summary>
        /// Typed shortcut for Clone.
        /// </summary>
        public ElredorToolStripMenuItem CloneMenu()
        {
            return this.Clone() as ElredorToolStripMenuItem;
        }

        private ElredorContextMenuStrip GetContextMenuStrip()
        {
            ToolStripItem lastMenu = this;
                    
            // Walks up the owner items to the top-level item; the strip that owns that item
            // decides whether routing goes through ElredorContextMenuStrip.
            while (lastMenu.OwnerItem != null)
            {
                lastMenu = lastMenu.OwnerItem;
            }
            
            // Null when the top-level item has no owner or sits on any other kind of strip;
            // callers then fall back to the item's own handling.
            return lastMenu.Owner as ElredorContextMenuStrip;
        }

        private void ExecuteCommand(EventArgs e)
        { 
            if (m_Command != null)
            {
                // The command's inquiry runs only for items with shortcut keys, and before the
                // Enabled check. Any change it makes to Enabled therefore counts for this click. A
                // disabled command is not executed.
                if (ShortcutKeys != Keys.None)
                {
                    Command.OnInquireEventFired(this, e);
                }
                if (m_Command.Enabled)
                {
                    m_Command.OnExecute(this);
                }
            }
        }

        /// <summary>
        /// Lets each child's command update itself, then shows a separator only when an available
        /// item comes before it since the start or the previous separator. flag is -1 before any
        /// available item, 0 after one, and 1 right after a separator. Example: hidden A,
        /// separator, visible B, separator, separator, C gives hidden, shown, hidden.
        /// </summary>
        private void InquireCommands(EventArgs e)
        {
            int flag = -1;
            for (int i = 0; i < DropDownItems.Count; i++)
            {
                ToolStripItem item = DropDownItems[i];
                if (item is System.Windows.Forms.ToolStripSeparator)
                {
                    item.Available = (flag == 0);
                    flag = 1;
                }
                else
                {
                    IElredorCommand command = item as IElredorCommand;
                    if (command != null && command.Command != null)
                    {
                        command.Command.OnInquireEventFired(this, e);
                    }
                    // Availability is read after the inquiry, so an item the inquiry just hid does
                    // not count.
                    flag = ((item.Available)) ? 0 : flag;
                }
            }
        }

        /// <summary>
        /// These handlers read m_Command directly, and the Command setter attaches them only to a
        /// non-null command.
        /// </summary>
        private void command_EnabledChanged(object sender, EventArgs e) { 
            this.Enabled = m_Command.Enabled; 
        }
        // Showing/hiding standard menu items
        private void command_VisibleChanged(object sender, EventArgs e) 
        {
            // Standard items are never hidden; a hidden command greys the item out instead by
            // copying Visible into the command's Enabled state. The setter's initial sync (sender
            // is this item) leaves a visible command's Enabled state as it is.
            if (isStandardToolStripItem)
            {
                this.Available = true;
                this.Visible = true;
                if (sender != this || !this.m_Command.Visible)
                    this.m_Command.Enabled = this.m_Command.Visible;
            }
            else
            {
                // Ordinary items follow the command's visibility through both Available and
                // Visible.
                this.Available = this.m_Command.Visible;
                this.Visible = this.m_Command.Visible;
            }
        }
        
        /// <summary>
        /// A missing caption becomes an empty string. The value then passes through the Text
        /// setter, which reads the caption again.
        /// </summary>
        private void command_CaptionChanged(object sender, EventArgs e) { Text = (ElredorString.HasValue(this.m_Command.Caption))? this.m_Command.Caption: ""; }
        private void command_CheckedChanged(object sender, EventArgs e) {  Checked = this.m_Command.Checked; }

        private void command_ImageIndexChanged(object sender, EventArgs e) { this.Image = m_Command.Image; }
        /// <summary>
        /// Tooltips are not taken from the command.
        /// </summary>
        private void command_ToolTipChanged(object sender, EventArgs e) {  }
        private void command_ImageListChanged(object sender, System.EventArgs e) { this.Image = m_Command.Image; }
        private void command_ImageResourceChanged(object sender, EventArgs e) { this.Image = m_Command.Image; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DefaultValue("")]
        [Localizable(false)]
        public string PreDefinedLocationId
        {
            get { return m_preDefinedLocationId; }
            set
            {
                if (m_preDefinedLocationId != value)
                {
                    m_preDefinedLocationId = value;
                }
            }
        }

        [Category("Behavior")]
        [Localizable(false)]
        [DefaultValue(null)]
        [Description("Specifies the ElredorCommand associated with this ElredorToolStripMenuItem")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        public ElredorCommand Command
        {
            get { return m_Command; }
            set
            {
                // New delegates are built per call. Removing them from the old command works
                // because delegates for the same method and target compare equal.
                EventHandler command_EnabledChangedHandler = new EventHandler(command_EnabledChanged);
                EventHandler command_CaptionChangedHandler = new EventHandler(command_CaptionChanged);
                EventHandler command_VisibleChangedHandler = new EventHandler(command_VisibleChanged);                
                EventHandler command_CheckedChangedHandler = new EventHandler(command_CheckedChanged);
                EventHandler command_ImageIndexChangedHandler = new EventHandler(command_ImageIndexChanged);
                EventHandler command_ToolTipChangedHandler = new EventHandler(command_ToolTipChanged);
                EventHandler command_ImageListChangedHandler = new EventHandler(command_ImageListChanged);
                EventHandler command_ImageResourceChangedHandler = new EventHandler(command_ImageResourceChanged);


                // The old command's handlers come off before the new command is stored, so that
                // command no longer changes this item.
                if (m_Command != null)
                {
                    m_Command.EnabledChanged -= command_EnabledChangedHandler;
                    m_Command.CaptionChanged -= command_CaptionChangedHandler;
                    m_Command.VisibleChanged -= command_VisibleChangedHandler;                    
                    m_Command.CheckedChanged -= command_CheckedChangedHandler;
                    m_Command.ImageIndexChanged -= command_ImageIndexChangedHandler;
                    m_Command.ToolTipChanged -= command_ToolTipChangedHandler;
                    m_Command.ImageListChanged -= command_ImageListChangedHandler;
                    m_Command.ImageResourceChanged -= command_ImageResourceChangedHandler;
                }

                m_Command = value;

                if (m_Command != null)
                {
                    m_Command.EnabledChanged += command_EnabledChangedHandler;
                    m_Command.CaptionChanged += command_CaptionChangedHandler;
                    m_Command.VisibleChanged += command_VisibleChangedHandler;
                    m_Command.CheckedChanged += command_CheckedChangedHandler;
                    m_Command.ImageIndexChanged += command_ImageIndexChangedHandler;
                    m_Command.ToolTipChanged += command_ToolTipChangedHandler;
                    m_Command.ImageListChanged += command_ImageListChangedHandler;
                    m_Command.ImageResourceChanged += command_ImageResourceChangedHandler;

                    // Running each handler once copies the command's current state into the item.
                    // The image-list handler is not called here, but the image-index and
                    // image-resource handlers set the same Image.
                    command_EnabledChanged(this, EventArgs.Empty);
                    command_VisibleChanged(this, EventArgs.Empty);
                    command_CaptionChanged(this, EventArgs.Empty);
                    command_CheckedChanged(this, EventArgs.Empty);
                    command_ImageIndexChanged(this, EventArgs.Empty);
                    command_ToolTipChanged(this, EventArgs.Empty);
                    command_ImageResourceChanged(this, EventArgs.Empty);
                }
            }
        }
        

        /// <summary>
        /// Stored only and copied by Clone; the default section is FeatureSection.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(typeof(Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations), "FeatureSection")]
        [Description("Gets or sets the Section where the item will appear in a Menu")]
        public Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations ContextMenuSection { get { return contextMenuSection; } set { contextMenuSection = value; } }

        /// <summary>
        /// -1 is the value before any relative index is set.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(-1)]
        [Description("Specifies the index of the menu item relative to other commands")]
        public int RelativeIndex { get { return m_relativeIndex; } set { m_relativeIndex = value; } }

        #region Component Designer generated code
        /// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // Clearing Command unhooks the handlers, so the shared command keeps no handler
            // pointing at this item. The drop-down and the designer container are disposed as
            // well.
            if (disposing)
            {
                if (Command != null)
                {
                    Command = null;
                }

                if (DropDown != null)
                    DropDown.Dispose();            
                if (components != null)
                {
				    components.Dispose();
                }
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
		}
		#endregion
		#endregion

    }
}
