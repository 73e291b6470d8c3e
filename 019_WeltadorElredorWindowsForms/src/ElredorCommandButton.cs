using System;
using System.ComponentModel;
using System.Drawing;
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Elredor.Windows.Forms
{
	/// <summary>
	/// Represents a button control.
	/// </summary>
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(ElredorCommandButton), "ElredorButton.gif")]
	public class ElredorCommandButton : ElredorButton, IElredorCommand, IElredorFrameworkControl
	{
		private ElredorCommand command;
		private string preDefinedLocationId = string.Empty;

		/// <summary>
		/// Initializes a new instance of the <see cref="ElredorCommandButton"/> class.
		/// </summary>
		public ElredorCommandButton()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Each handler copies one command property onto the button; they are also called directly
		/// with a null sender when a command is assigned.
		/// </summary>
		private void command_CaptionChanged(object sender, EventArgs e)
		{
			Text = command.Caption;
		}

		private void command_EnabledChanged(object sender, EventArgs e)
		{
			Enabled = command.Enabled;
		}

		private void command_ImageIndexChanged(object sender, EventArgs e)
		{
			// Without an image list there is nothing to index, so the index is left alone.
			if (ImageList != null)
				ImageIndex = command.ImageIndex;
		}

		private void command_ImageListChanged(object sender, EventArgs e)
		{
			// The image list comes from the command's parent; a command with no parent leaves the
			// current list unchanged.
			if (command.Parent != null)
				ImageList = command.Parent.ImageList;
		}

		private void command_VisibleChanged(object sender, EventArgs e)
		{
			Visible = command.Visible;
		}

		/// <summary>
		/// Gets or sets the text associated with the control.
		/// </summary>
		/// <value>The text associated with the control.</value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Localizable(false)]
		public override string Text
		{
			// Kept hidden from the designer and not localizable, because the caption comes from
			// the assigned command rather than from form resources.
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
			}
		}

		/// <summary>
		/// Raises the <see cref="ElredorButton.Click"/> event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnClick(EventArgs e)
		{
			// Click subscribers run before the command executes; a button with no command behaves
			// like a plain button.
			base.OnClick(e);
			if (command != null)
				command.OnExecute(this);
		}

		/// <summary>
		/// Designer generated method. Do not modify!!!
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			//
			// ElredorCommandButton
			//
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Gets or sets the <c>ElredorCommand</c> associated with this <see cref="ElredorCommandButton"/>.
		/// </summary>
		[DefaultValue(null)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Localizable(false)]
		[Category("Behavior")]
		[Description("Specifies the ElredorCommand associated with this ElredorCommandButton")]
		public ElredorCommand Command
		{
			get
			{
				return command;
			}
			set
			{
				// Only a real change rewires events, so assigning the same command again neither
				// detaches it nor registers this button twice.
				if (command != value)
				{
					// New delegates still remove the earlier handlers, because delegates with the
					// same target and method compare equal.
					EventHandler captionChanged = new EventHandler(command_CaptionChanged);
					EventHandler enabledChanged = new EventHandler(command_EnabledChanged);
					EventHandler imageIndexChanged = new EventHandler(command_ImageIndexChanged);
					EventHandler imageListChanged = new EventHandler(command_ImageListChanged);
					EventHandler visibleChanged = new EventHandler(command_VisibleChanged);

					// The old command is detached before the field changes, so it stops driving
					// this button's text, state and image.
					if (command != null)
					{
						command.CaptionChanged -= captionChanged;
						command.EnabledChanged -= enabledChanged;
						command.ImageIndexChanged -= imageIndexChanged;
						command.ImageListChanged -= imageListChanged;
						command.VisibleChanged -= visibleChanged;
						command.UnregisterCommander(this);
					}

					command = value;

					if (command != null)
					{
						command.CaptionChanged += captionChanged;
						command.EnabledChanged += enabledChanged;
						command.ImageIndexChanged += imageIndexChanged;
						command.ImageListChanged += imageListChanged;
						command.VisibleChanged += visibleChanged;
						// After registering, the handlers are called once by hand so the button
						// shows the new command's current caption, state and image at once,
						// without waiting for a change event.
						command.RegisterCommander(this);
						command_CaptionChanged(null, EventArgs.Empty);
						command_EnabledChanged(null, EventArgs.Empty);
						// The image list is synced before the image index, so the index is applied
						// to the command's list even when the button had no image list yet.
						command_ImageListChanged(null, EventArgs.Empty);
						command_ImageIndexChanged(null, EventArgs.Empty);
						command_VisibleChanged(null, EventArgs.Empty);
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the pre defined location id.
		/// </summary>
		/// <value>The pre defined location id.</value>
		[DefaultValue("")]
		[Browsable(false)]
		[Localizable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string PreDefinedLocationId
		{
			get
			{
				return preDefinedLocationId;
			}
			set
			{
				// Null is stored as an empty string, so the getter never returns null.
				if (preDefinedLocationId != value)
				{
					preDefinedLocationId = (value == null) ? string.Empty : value;
				}
			}
		}

		/// <summary>
		/// Gets the display text.
		/// </summary>
		/// <value>The display text.</value>
		public string DisplayText
		{
			get
			{
				return Text;
			}
		}

		/// <summary>
		/// Gets the whats this control id.
		/// </summary>
		/// <value>The whats this control id.</value>
		public string WhatsThisControlId
		{
			get
			{
				// With a command, its name identifies the control; without one, an empty string is
				// returned rather than null.
				if (command != null)
				{
					return command.Name;
				}

				return "";
			}
		}

		#region IElredorFrameworkControl Members

		/// <summary>
		/// Explicit implementation exposing the Windows Forms parent through the framework control
		/// interface.
		/// </summary>
		System.Windows.Forms.Control IElredorFrameworkControl.Parent
		{
			get { return this.Parent; }
		}

		#endregion



	}
}
