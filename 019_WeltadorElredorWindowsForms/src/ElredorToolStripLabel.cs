/*
 * Shows an ElredorCommand on a tool strip label. Assigning Command unhooks the previous command's
 * change events and hooks the new one's. It then registers the label as a commander and calls
 * every handler once, so the caption, image, tooltip, enabled and visible state match the command
 * at once. Later changes arrive through those handlers. While a command is assigned, Text and
 * Image are read from the command rather than from the label's own values, and IgnoreCommandText
 * blanks the caption. The location id, section and placement index are only stored.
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
    /// Toolbar label that mirrors a shared ElredorCommand: caption, image, tooltip, enabled and visible
    /// state follow the command while one is assigned. It also carries its toolbar section and
    /// placement index.
    /// </summary>
    [ToolboxItem(false)]
    [DesignTimeVisible(false)]
    public class ElredorToolStripLabel : System.Windows.Forms.ToolStripLabel, IElredorCommand, IElredorToolStripItem
    {
        /// <summary>
        /// The command whose state this label follows; with null the label behaves as a plain
        /// ToolStripLabel.
        /// </summary>
        private ElredorCommand m_Command;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// When true, Text reports an empty string while a command is assigned, instead of the
        /// command's caption.
        /// </summary>
        private bool m_IgnoreCommandText = false;
        // IElredorToolStripItem
        private string m_preDefinedLocationId = string.Empty; 
        /// <summary>
        /// -1 is the value before any placement index is set.
        /// </summary>
        private int m_index = -1;
        private ElredorToolStripSections tsSection = ElredorToolStripSections.FeatureSection;


        public ElredorToolStripLabel()
        {			
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        public ElredorToolStripLabel(System.ComponentModel.IContainer container) : this()
        {
            // A null container throws ArgumentNullException before the label is added anywhere.
            if (container == null) throw new ArgumentNullException("container");

            container.Add(this);
        }

        [Localizable(false)]
        public override string Text
        {
            get
            {
                // With a command assigned the caption wins over base.Text. A label whose command
                // is captioned "Save" reports "Save" even if base.Text holds something else, and
                // an empty string while IgnoreCommandText is set.
                if (m_Command != null)
                {
                    return (m_IgnoreCommandText)? "": m_Command.Caption;
                }

                return base.Text;
            }
            set
            {
                // The assigned value is discarded while a command is attached, and base.Text
                // becomes the caption. It is empty when captions are ignored or the caption has no
                // value. Setting Text to "Open" on a label bound to a command captioned "Save"
                // stores "Save".
                if (m_Command != null)
                {
                    base.Text = (!m_IgnoreCommandText && ElredorString.HasValue(m_Command.Caption))? m_Command.Caption: "";
                }
                else
                {
                    base.Text = value;
                }
            }
        }

        public override System.Drawing.Image Image
        {
            get
            {
                // Outside the designer the command's image replaces the label's own. A design-time
                // image therefore shows only in the designer, and the running label shows the
                // command's image.
                if (!DesignMode && m_Command != null)
                {
                    return m_Command.Image;
                }
                else
                {
                    return base.Image;
                }
            }
            set { base.Image = value; }
        }

        /// <summary>
        /// Redeclares ToolTipText with serialization hidden, so the designer does not write a
        /// tooltip value for this item into form code.
        /// </summary>
        [Localizable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ToolTipText
        {
            get { return base.ToolTipText; }
            set { base.ToolTipText = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the text propagating from the command should be ignored.
        /// </summary>
        [DefaultValue(false), Description("Gets or sets a value indicating whether the text propagating from the command should be ignored.")]
        public bool IgnoreCommandText
        {
            get { return m_IgnoreCommandText; }
            set
            {
                // Only a real change re-applies the caption. The assignment goes through the Text
                // setter, which computes the value from the command's caption again.
                if (m_IgnoreCommandText != value)
                {
                    m_IgnoreCommandText = value;
                    if (m_Command != null)
                    {
                        Text = (!m_IgnoreCommandText && ElredorString.HasValue(m_Command.Caption))? m_Command.Caption: "";
                    }
                }
            }
        }

        /// <summary>
        /// These handlers read m_Command directly, and the Command setter attaches them only to a
        /// non-null command.
        /// </summary>
        private void command_EnabledChanged(object sender, System.EventArgs e) { this.Enabled = m_Command.Enabled; }
        private void command_VisibleChanged(object sender, System.EventArgs e) { this.Visible = m_Command.Visible; }
        /// <summary>
        /// A caption change is ignored while IgnoreCommandText is set. Otherwise Text becomes the
        /// caption, or empty when it has no value.
        /// </summary>
        private void command_CaptionChanged(object sender, System.EventArgs e) { if (!m_IgnoreCommandText) Text = (ElredorString.HasValue(m_Command.Caption))? m_Command.Caption: ""; }
        private void command_CheckedChanged(object sender, System.EventArgs e) { }
        private void command_ImageIndexChanged(object sender, System.EventArgs e) { this.Image = m_Command.Image; }
        private void command_ImageListChanged(object sender, System.EventArgs e) { this.Image = m_Command.Image; }
        private void command_ImageResourceChanged(object sender, EventArgs e) { this.Image = m_Command.Image; }
        private void command_ToolTipChanged(object sender, System.EventArgs e) { this.ToolTipText = m_Command.ToolTip; }    

        [Category("Behavior")]
        [Localizable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Get or sets the command associated with this item.")]
        [DefaultValue(null)]
        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        public ElredorCommand Command { get { return m_Command; } set { 
            // Fresh delegates are built on each call. Removing them from the old command still
            // works, because delegates for the same instance method on the same target compare
            // equal.
            EventHandler command_EnabledChangedHandler = new EventHandler(command_EnabledChanged);
            EventHandler command_VisibleChangedHandler = new EventHandler(command_VisibleChanged);
            EventHandler command_CaptionChangedHandler = new EventHandler(command_CaptionChanged);
            EventHandler command_CheckedChangedHandler = new EventHandler(command_CheckedChanged);
            EventHandler command_ImageIndexChangedHandler = new EventHandler(command_ImageIndexChanged);
            EventHandler command_ImageResourceChangedHandler = new EventHandler(command_ImageResourceChanged);
            EventHandler command_ToolTipChangedHandler = new EventHandler(command_ToolTipChanged);
            EventHandler command_ImageListChangedHandler = new EventHandler(command_ImageListChanged);
            
            // The old command is fully detached first, including UnregisterCommander, so it stops
            // updating this label before the new one is stored.
            if (m_Command != null)
            {
                m_Command.EnabledChanged -= command_EnabledChangedHandler;
                m_Command.VisibleChanged -= command_VisibleChangedHandler;
                m_Command.CaptionChanged -= command_CaptionChangedHandler;
                m_Command.CheckedChanged -= command_CheckedChangedHandler;
                m_Command.ImageIndexChanged -= command_ImageIndexChangedHandler;
                m_Command.ImageResourceChanged -= command_ImageResourceChangedHandler;
                m_Command.ToolTipChanged -= command_ToolTipChangedHandler;
                m_Command.ImageListChanged -= command_ImageListChangedHandler;
                m_Command.UnregisterCommander(this);
            }

            m_Command = value;

            if (m_Command != null)
            {
                m_Command.EnabledChanged += command_EnabledChangedHandler;
                m_Command.VisibleChanged += command_VisibleChangedHandler;
                m_Command.CaptionChanged += command_CaptionChangedHandler;
                m_Command.CheckedChanged += command_CheckedChangedHandler;
                m_Command.ImageIndexChanged += command_ImageIndexChangedHandler;
                m_Command.ImageResourceChanged += command_ImageResourceChangedHandler;
                m_Command.ToolTipChanged += command_ToolTipChangedHandler;
                m_Command.ImageListChanged += command_ImageListChangedHandler;

                // After hooking the events the label registers with the command. It then runs each
                // handler once, which copies the command's current state without waiting for a
                // change event.
                Command.RegisterCommander(this);
                // Copy the command attributes to the menu attributes
                command_EnabledChanged(this, EventArgs.Empty);
                command_VisibleChanged(this, EventArgs.Empty);
                command_CaptionChanged(this, EventArgs.Empty);
                command_CheckedChanged(this, EventArgs.Empty);
                command_ImageIndexChanged(this, EventArgs.Empty);
                command_ToolTipChanged(this, EventArgs.Empty);
                command_ImageListChanged(this, EventArgs.Empty);
                command_ImageResourceChanged(this, EventArgs.Empty);

                // Invalidating the parent over this item's content rectangle repaints the new
                // caption and image. Without a parent nothing is repainted.
                if (Parent != null)
                {
                    Parent.Invalidate(ContentRectangle);
                }
            }
        }}

        [Browsable(false)]
        [DefaultValue("")]
        [ToolboxItem(false)]
		public string PreDefinedLocationId
		{
			get { return m_preDefinedLocationId; }
			set
			{
				// Stored as given; the comparison only skips assigning an equal value.
				if (m_preDefinedLocationId != value)
				{
					m_preDefinedLocationId = value;
				}
			}
		}

        [DefaultValue(CommandUIProvider.ElredorToolStripSections.FeatureSection)]
        [Browsable(false)]
        public Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorToolStripSections ToolStripSection
        {
            get { return tsSection; }
            set
            {
                // The toolbar section defaults to FeatureSection and is only stored here.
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
            get
            {
                return m_index;
            }
            set
            {
                if (value != m_index)
                {

                    m_index = value;
                }
            }
        }

        #region Component Designer generated code
        /// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Setting Command to null runs the setter, which unhooks every handler and unregisters
			// this label. The command then holds no handler pointing at a disposed label.
			if( disposing )
			{
                if (components != null)
                {
                    Command = null;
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
