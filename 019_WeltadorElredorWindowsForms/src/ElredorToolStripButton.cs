/*
 * Binds a tool strip button to an ElredorCommand, so the button mirrors the command's caption,
 * enabled, visible, checked, image and tooltip state, and a click runs the command. The Command
 * setter detaches the handlers from any previous command and attaches them to the new one. It then
 * registers the button with that command and calls each handler once with a null sender, so the
 * button shows the command's state at once. After that, the command's change events drive the
 * handlers, which write into the button's inherited properties. IgnoreCommandText,
 * IgnoreCommandVisibleChange and IsStandardToolStripItem change how caption and visibility are
 * copied; the placement properties only store data.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
namespace Weltador.Elredor.Windows.Forms
{
	/// <summary>
	/// Kept out of the toolbox and out of design-time view.
	/// </summary>
	[ToolboxItem(false)]
	[DesignTimeVisible(false)]
	public class ElredorToolStripButton : System.Windows.Forms.ToolStripButton, IElredorCommand, IElredorToolStripItem
	{
		/// <summary>
		/// The bound command, or null. The command_ handlers read it without a null check; this
		/// holds because they are attached, and called directly, only while it is non-null.
		/// </summary>
		private ElredorCommand command;
		/// <summary>
		/// When true, the button shows an empty caption instead of the command's Caption, both
		/// through Text and through caption change events.
		/// </summary>
		private bool ignoreCommandText;
		private string preDefinedLocationId=string.Empty;
		private Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorToolStripSections toolStripSection;
		private bool ignoreCommandVisibleChange;
		private bool isStandardToolStripItem;
		/// <summary>
		/// -1 matches the [DefaultValue(-1)] on PlacementIndex, so the designer treats an unset
		/// index as default.
		/// </summary>
		private int index=-1;
		/// <summary>
		/// InitializeComponent here does not create it, so Dispose disposes it only if something
		/// else has assigned it.
		/// </summary>
		private IContainer components;
		
		public ElredorToolStripButton() : base()
		{		
			InitializeComponent();
		}
		/// <summary>
		/// Runs the default constructor first, then adds the button to container, so disposing the
		/// container disposes the button. A null container throws before anything is added.
		/// </summary>
		public ElredorToolStripButton(IContainer container ) : this()
		{
			if(container==null)
			{
				throw new ArgumentNullException(nameof(container));
			}
			container.Add(this);
		}

		/// <summary>
		/// The base call raises Click first. The command then runs only when one is bound and its
		/// Enabled is true, so a disabled command is not executed even if the button still receives
		/// the click.
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			base.OnClick (e);
			if (command != null && command.Enabled)
			{
				command.OnExecute(this);
			}
		}
		/// <summary>
		/// While a command is bound, the getter returns its Caption, or an empty string when
		/// IgnoreCommandText is set, and the setter ignores value. For example, with Caption "Save"
		/// and IgnoreCommandText false, assigning Text = "X" leaves base.Text as "Save". With no
		/// command, both accessors pass straight through to the base.
		/// </summary>
		[Localizable(false)]
		public override string Text
		{
			get
			{
				if (command != null)
				{
					return ignoreCommandText ? "" : command.Caption;
				}
				else
				{
					return base.Text;
				}
			}
			set
			{
				if (command != null)
				{
					if (!ignoreCommandText)
					{
						base.Text = command.Caption;
					}
					else
					{
						base.Text = "";
					}
				}
				else
				{
					base.Text = value;
				}
			}
		}

		/// <summary>
		/// Forwards to the base tooltip but is excluded from designer serialization; a bound
		/// command sets it through command_ToolTipChanged.
		/// </summary>
		[Localizable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ToolTipText
		{
			get
			{
				return base.ToolTipText;
			}
			set
			{
				base.ToolTipText=value;
			}
		}
		[DefaultValue(false)]
		[Description("Gets or sets a value indicating whether the text propagating from the command should be ignored.")]
		public bool IgnoreCommandText
		{
			get { return ignoreCommandText; }
			// Only a real change has an effect. With a command bound, it then assigns Text, which
			// the Text setter turns into the command's caption or an empty string, so toggling the
			// flag refreshes the shown caption at once.
			set
			{
				if (ignoreCommandText != value)
				{
					ignoreCommandText = value;
					if (command != null)
					{
						if (!ignoreCommandText && ElredorString.HasValue(command.Caption))
						{
							Text = command.Caption;
						}
						else
						{
							Text = "";
						}
					}
				}
			}
		}

		[DefaultValue(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public bool IgnoreCommandVisibleChange
		{
			// Read only by command_VisibleChanged on standard items. When true, a change to the
			// command's Visible leaves both the item's visibility and the command's Enabled
			// untouched.
			get { return ignoreCommandVisibleChange; }
			set { ignoreCommandVisibleChange = value; }
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue(false)]
		[Browsable(false)]
		public bool IsStandardToolStripItem
		{
			// Chooses the standard-item branch of command_VisibleChanged, which keeps the button
			// shown and turns the command's Visible into its Enabled state.
			get{ return isStandardToolStripItem;}
			set{isStandardToolStripItem = value;}
		}
		private void command_EnabledChanged(object sender, EventArgs e)
		{
			this.Enabled = command.Enabled;
		}

		private void command_VisibleChanged(object sender, EventArgs e)
		{
			// A standard item always stays shown, and the command's Visible becomes its Enabled
			// instead, unless IgnoreCommandVisibleChange is set; the setter's initial sync (sender
			// null) leaves a visible command's Enabled state as it is. Other items show and hide
			// with the command.
			if (isStandardToolStripItem)
			{
				if (!IgnoreCommandVisibleChange)
				{
					this.Available = true;
					this.Visible = true;
					if (sender != null || !command.Visible)
						command.Enabled = command.Visible;
				}
			}
			else
			{
				this.Available = command.Visible;
				this.Visible = command.Visible;
			}
		}

		/// <summary>
		/// Unlike command_VisibleChanged, this mirrors the command's Visible for every button,
		/// standard or not, and ignores IgnoreCommandVisibleChange.
		/// </summary>
		private void command_VisibleInternalChanged(object sender, EventArgs e)
		{
			this.Available = command.Visible;
			this.Visible = command.Visible;
		}

		/// <summary>
		/// A caption that fails ElredorString.HasValue becomes an empty string. While
		/// IgnoreCommandText is set, caption changes are not applied at all.
		/// </summary>
		private void command_CaptionChanged(object sender, EventArgs e)
		{
			if (!ignoreCommandText)
			{
                Text = ElredorString.HasValue(command.Caption) ? command.Caption : "";
			}
		}

		private void command_CheckedChanged(object sender, EventArgs e)
		{
			Checked = command.Checked;
		}

		/// <summary>
		/// All three image handlers copy command.Image, so a change to the index, the list or the
		/// resource ends in the same refresh.
		/// </summary>
		private void command_ImageIndexChanged(object sender, EventArgs e)
		{
			Image = command.Image;
		}

		private void command_ImageListChanged(object sender, EventArgs e)
		{
			Image = command.Image;
		}

		private void command_ImageResourceChanged(object sender, EventArgs e)
		{
			Image = command.Image;
		}

		private void command_ToolTipChanged(object sender, EventArgs e)
		{
			ToolTipText=command.ToolTip;
		}

		[Category("Behavior")]
		[Description("Specifies the ElredorCommand associated with this ElredorToolStripButton")]
		[DefaultValue(null)]
		[Localizable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public ElredorCommand Command
		{
			// Order matters here. The old handlers are removed and the button is unregistered
			// before the field changes, so the previous command stops driving it. The new command
			// then gets the handlers, a RegisterCommander call and one direct call of each handler
			// with a null sender. Assigning null only detaches.
			set
			{
				// stored in local variables to fix a Return/Enter key handling bug...

				EventHandler command_EnabledChangedHandler = command_EnabledChanged;
				EventHandler command_VisibleChangedHandler = command_VisibleChanged;
				EventHandler command_CaptionChangedHandler = command_CaptionChanged;
				EventHandler command_CheckedChangedHandler = command_CheckedChanged;
				EventHandler command_ImageIndexChangedHandler = command_ImageIndexChanged;
				EventHandler command_ImageResourceChangedHandler = command_ImageResourceChanged;
				EventHandler command_ToolTipChangedHandler = command_ToolTipChanged;
				EventHandler command_ImageListChangedHandler = command_ImageListChanged;
				EventHandler command_VisibleInternalChangedHandler = command_VisibleInternalChanged;

				if (command != null) // Clean up old links
				{
					command.EnabledChanged -= command_EnabledChangedHandler;
					command.VisibleChanged -= command_VisibleChangedHandler;
					command.CaptionChanged -= command_CaptionChangedHandler;
					command.CheckedChanged -= command_CheckedChangedHandler;
					command.ImageIndexChanged -= command_ImageIndexChangedHandler;
					command.ImageResourceChanged -= command_ImageResourceChangedHandler;
					command.ToolTipChanged -= command_ToolTipChangedHandler;
					command.ImageListChanged -= command_ImageListChangedHandler;
					command.VisibleInternalChanged -= command_VisibleInternalChangedHandler;
					command.UnregisterCommander(this);
				}

				command = value;

				if (command != null) // Establish new links
				{
					command.EnabledChanged += command_EnabledChangedHandler;
                    command.VisibleChanged += command_VisibleChangedHandler;
                    command.CaptionChanged += command_CaptionChangedHandler;
                    command.CheckedChanged += command_CheckedChangedHandler;
                    command.ImageIndexChanged += command_ImageIndexChangedHandler;
                    command.ImageResourceChanged += command_ImageResourceChangedHandler;
                    command.ToolTipChanged += command_ToolTipChangedHandler;
                    command.ImageListChanged += command_ImageListChangedHandler;
                    command.VisibleInternalChanged += command_VisibleInternalChangedHandler;

					command.RegisterCommander(this);
					command_EnabledChanged(null, EventArgs.Empty);
					command_VisibleChanged(null, EventArgs.Empty);
					command_CaptionChanged(null, EventArgs.Empty);
					command_CheckedChanged(null, EventArgs.Empty);
					command_ImageIndexChanged(null, EventArgs.Empty);
					command_ToolTipChanged(null, EventArgs.Empty);
					command_ImageListChanged(null, EventArgs.Empty);
					command_ImageResourceChanged(null, EventArgs.Empty);
                    // Invalidates the button's content area on its parent tool strip, so the state
                    // just copied from the command is redrawn.
                    if (Parent != null)
						Parent.Invalidate(ContentRectangle);
				}
			}
			get
			{
				return command;
			}
		}

		/// <summary>
		/// Like ToolStripSection and PlacementIndex, this is plain stored data. Nothing in this
		/// class reads it back for its own behavior.
		/// </summary>
		[DefaultValue("")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[Localizable(false)]
		public string PreDefinedLocationId
		{
			get { return preDefinedLocationId; }
			set 
			{ 
				if(preDefinedLocationId != value)
				{
					preDefinedLocationId = value;
				}
			}
		}

		[DefaultValue(CommandUIProvider.ElredorToolStripSections.FeatureSection)]
		[Browsable(false)]
		public CommandUIProvider.ElredorToolStripSections ToolStripSection
		{
			get { return toolStripSection; }
			set 
			{ 
				if (value != toolStripSection)
				{
					toolStripSection = value;
				}
			}
		}

		[Browsable(false)]
		[DefaultValue(-1)]
		public int PlacementIndex
		{
			get { return index; }
			set 
			{ 
				if(value != index)
				{
					index = value;
				}
			}
		}

		/// <summary>
		/// Setting Command to null first removes every handler from the bound command, so the
		/// command's later events no longer reach the disposed button.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				Command = null;
				if(components != null)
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
			this.ImageTransparentColor = Color.Magenta;
		}
		#endregion
	}
}
