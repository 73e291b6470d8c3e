/*
 * Separator that takes part in command-driven menus and toolbars without a command of its own. It
 * has the same placement data as the command items: menu section, relative index, toolbar section,
 * placement index and a location id. It stores each value as set. Index reports its position among
 * its owner's items. Clone copies appearance, placement and visibility into a new separator.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor;
using Weltador.Elredor.Windows.Forms.CommandUIProvider;

namespace Weltador.Elredor.Windows.Forms
{
    /// <summary>
    /// Implements the command and menu or toolbar item interfaces, so it can sit among command
    /// items. As a ToolStripSeparator, its visibility in a drop-down is set by
    /// ElredorToolStripMenuItem.InquireCommands from the items around it.
    /// </summary>
    [ToolboxItem(false)]
    [DesignTimeVisible(false)]
    public class ElredorToolStripSeparator : System.Windows.Forms.ToolStripSeparator, IElredorCommand, IElredorMenuItem, IElredorToolStripItem, ICloneable
    {

        private ElredorContextMenuLocations contextMenuSection = ElredorContextMenuLocations.FeatureSection;
        private ElredorToolStripSections tsSection = ElredorToolStripSections.FeatureSection;

        /// <summary>
        /// Set and read through ClonedItem by code in this assembly; Clone does not fill it.
        /// </summary>
        private ElredorToolStripSeparator clonedItem;
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal ElredorToolStripSeparator ClonedItem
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

		/// <summary>
		/// For both indexes, -1 is the value before any position is assigned.
		/// </summary>
		private int relativeIndex = -1;

        private int placementIndex = -1;

        private string preDefinedLocationId = string.Empty; 

        public ElredorToolStripSeparator()
        {			
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        /// <summary>
        /// A null container throws ArgumentNullException before the separator is added anywhere.
        /// </summary>
        public ElredorToolStripSeparator(System.ComponentModel.IContainer container) : this()
        {
            if (container == null) throw new ArgumentNullException("container");

            container.Add(this);
        }

        /// <summary>
        /// Typed shortcut for Clone.
        /// </summary>
        public ElredorToolStripSeparator CloneMenu()
        {
            return this.Clone() as ElredorToolStripSeparator;
        }

        [Browsable(false)]
        public int Index
        {
            // Gives the position in the owning menu item's drop-down, or in the owning strip's
            // items; -1 without an owner or when the owner item is not a ToolStripMenuItem.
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
        [DefaultValue(null)]
        [Localizable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ElredorCommand Command
        {
            // Command stays null, so code that looks up a command through IElredorCommand skips
            // separators.
            get { return null; }
            // Assigned commands are discarded.
            set { }
        }
        
        [Localizable(false)]
        [DefaultValue("")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string PreDefinedLocationId
        {
            get { return preDefinedLocationId; }
            set
            {
                if (preDefinedLocationId != value)
                {
                    preDefinedLocationId = value;
                }
            }
        }

        [Category("Behavior")]
        [DefaultValue(typeof(Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations), "FeatureSection")]
        [Description("Gets or sets the Section where the separator will appear in a menu.")]
        public Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations ContextMenuSection { get { return contextMenuSection; } set { contextMenuSection = value; } }

        [Category("Behavior")]
        [Description("Specifies the index of the menu item relative to other commands")]
        [DefaultValue(-1)]
        public int RelativeIndex { get { return relativeIndex; } set { relativeIndex = value; } }

        [Browsable(false)]
        [DefaultValue(CommandUIProvider.ElredorToolStripSections.FeatureSection)]
        public Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorToolStripSections ToolStripSection
        {
            get { return tsSection; }
            set
            {
                if (value != tsSection)
                {
                    tsSection = value;
                }
            }
        }

        [DefaultValue(-1)]
        [Browsable(false)]
        public int PlacementIndex
        {
            get { return placementIndex; }
            set
            {
                if (value != placementIndex)
                {

                    placementIndex = value;
                }
            }
        }

        /// <summary>
        /// Unlike the menu item's Clone, no event handlers and no command are carried over. Only
        /// layout, appearance, visibility and placement values are copied.
        /// </summary>
        public object Clone()
        {
            ElredorToolStripSeparator destination = new ElredorToolStripSeparator();

            destination.AccessibleName = AccessibleName;
            destination.AccessibleRole = AccessibleRole;
            destination.Alignment = Alignment;
            destination.AllowDrop = AllowDrop;
            destination.Anchor = Anchor;
            destination.AutoSize = AutoSize;
            destination.BackColor = BackColor;            
            destination.Dock = Dock;            
            destination.Enabled = Enabled;            
            destination.ForeColor = ForeColor;            
            destination.Margin = Margin;            
            destination.MergeAction = MergeAction;
            destination.MergeIndex = MergeIndex;
            destination.Name = Name;
            destination.Overflow = Overflow;
            destination.Padding = Padding;
            destination.RightToLeft = RightToLeft;            
            destination.Site = Site;
            destination.Tag = Tag;
            // Available is set before Visible; both take this item's own Available state so the
            // hidden or shown state carries over.
            destination.Available = Available;
            destination.Visible = Available;
            destination.PreDefinedLocationId = ((IElredorCommand)this).PreDefinedLocationId;
            destination.ContextMenuSection = ((IElredorMenuItem)this).ContextMenuSection;
            destination.RelativeIndex = ((IElredorMenuItem)this).RelativeIndex;            

            // An auto-sized copy measures itself; only a fixed size is carried over.
            if (AutoSize == false)
            {
                destination.Size = Size;
            }
            return destination;
        }
		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container needs disposing, since the separator holds no command
			// handlers.
			if( disposing && components != null )
			{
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
		}
		#endregion
		#endregion
    }
}
