/*
 * A link label driven by an ElredorCommand. Assigning Command subscribes the label to the
 * command's caption, enabled, image list, image index and visible change events and copies each
 * value onto the label at once. Later changes flow through the same handlers. The label registers
 * itself with the command as a commander and unregisters when the command is replaced. A left
 * click runs the base link handling and then executes the command with this label as the source.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Weltador.Elredor.Explorer.Interfaces;
namespace Weltador.Elredor.Windows.Forms
{
    public class ElredorCommandLinkLabel : ElredorLinkLabel, IElredorCommand, IElredorFrameworkControl
    {
        /// <summary>
        /// Current command; every command_* handler reads it, so those handlers expect it to be set
        /// while they are subscribed.
        /// </summary>
        private ElredorCommand? command;
        private System.ComponentModel.Container? components;

        // Properties
        private ElredorLinkLabelClickBehaviour linkClickBehaviour = ElredorLinkLabelClickBehaviour.RaiseLinkLabelClicked;
        private string? preDefinedLocationId = string.Empty;
        // End properties

        public ElredorCommandLinkLabel()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            SuspendLayout();

            ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Properties

        [Description("Specifies the ElredorCommand associated with this ElredorCommandLinkLabel")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Category("Behavior"), Localizable(false), DefaultValue(null)]
        public ElredorCommand? Command
        {
            get
            {
                return command;
            }
            set
            {
                // Assigning the same command again does nothing, so handlers are never subscribed
                // twice.
                if (command != value)
                {
                    // Fresh delegates built from the same instance methods compare equal to the
                    // ones added earlier, which is why -= removes the old subscriptions even
                    // though new delegate objects are created here.
                    EventHandler captionChangedHandler = new EventHandler(this.command_CaptionChanged);
                    EventHandler enabledChangedHandler = new EventHandler(this.command_EnabledChanged);
                    EventHandler imageIndexChangedHandler = new EventHandler(this.command_ImageIndexChanged);
                    EventHandler imageListChangedHandler = new EventHandler(this.command_ImageListChanged);
                    EventHandler visibleChangedHandler = new EventHandler(this.command_VisibleChanged);
                    if (command != null)
                    {
                        command.CaptionChanged -= captionChangedHandler;
                        command.EnabledChanged -= enabledChangedHandler;
                        command.ImageIndexChanged -= imageIndexChangedHandler;
                        command.ImageListChanged -= imageListChangedHandler;
                        command.VisibleChanged -= visibleChangedHandler;
                        command.UnregisterCommander(this);
                    }
                    command = value;
                    if (command != null)
                    {
                        command.CaptionChanged += captionChangedHandler;
                        command.EnabledChanged += enabledChangedHandler;
                        command.ImageIndexChanged += imageIndexChangedHandler;
                        command.ImageListChanged += imageListChangedHandler;
                        command.VisibleChanged += visibleChangedHandler;
                        command.RegisterCommander(this);

                        // The handlers are called once directly so the label shows the new
                        // command's state immediately instead of waiting for its next change
                        // event. ImageList is applied before ImageIndex because the index is only
                        // copied when an image list is present.
                        command_CaptionChanged(null, EventArgs.Empty);
                        command_EnabledChanged(null, EventArgs.Empty);
                        command_ImageListChanged(null, EventArgs.Empty);
                        command_ImageIndexChanged(null, EventArgs.Empty);
                        command_VisibleChanged(null, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        [Localizable(false), Browsable(false), DefaultValue(""), EditorBrowsable(EditorBrowsableState.Never)]
        public string? PreDefinedLocationId
        {
            get
            {
                return preDefinedLocationId;
            }
            set
            {
                if (preDefinedLocationId != value)
                {
                    // Null is stored as an empty string, and the field starts empty, so the getter
                    // never yields null.
                    preDefinedLocationId = (value == null) ? string.Empty : value;
                }
            }
        }

        /// <summary>
        /// Text is not written by the designer; while a command is attached, the command's Caption
        /// sets it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        public string? DisplayText
        {
            get { return this.Text; }
        }
        public string WhatsThisControlId
        {
            get
            {
                // Without a command this returns an empty string, whereas the base class uses the
                // control's Name.
                if (command != null)
                {
                    return command.Name;
                }
                return "";
            }
        }

        #endregion

        #region command event handlers
        private void command_CaptionChanged(object? sender, EventArgs e)
        {
            this.Text = command.Caption;
        }

        private void command_EnabledChanged(object? sender, EventArgs e)
        {
            this.Enabled = command.Enabled;
        }

        private void command_ImageIndexChanged(object? sender, EventArgs e)
        {
            // Without an image list the index is left untouched; this is why the Command setter
            // calls command_ImageListChanged first.
            if (this.ImageList != null)
            {
                this.ImageIndex = command.ImageIndex;
            }
        }

        private void command_ImageListChanged(object? sender, EventArgs e)
        {
            // The image list comes from the command's Parent; a command without a Parent leaves
            // the current ImageList unchanged.
            if (command.Parent != null)
            {
                this.ImageList = command.Parent.ImageList;
            }
        }

        private void command_VisibleChanged(object? sender, EventArgs e)
        {
            this.Visible = command.Visible;
        }
        #endregion

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            // base.OnLinkClicked first applies the base class's own click handling for left
            // clicks, and only a left click then executes the command.
            if (linkClickBehaviour == ElredorLinkLabelClickBehaviour.RaiseLinkLabelClicked)
            {
                base.OnLinkClicked(e);
                if (command != null && e.Button == MouseButtons.Left)
                {
                    command.OnExecute(this);
                }
            }
        }

        #region Implementation of IElredorFrameworkControl

        Control? IElredorFrameworkControl.Parent => this.Parent;

        #endregion
    }
}
