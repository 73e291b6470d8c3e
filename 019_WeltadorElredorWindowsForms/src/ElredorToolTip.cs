namespace Weltador.Elredor.Windows.Forms
{
    using System;
    using System.ComponentModel;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>Represent ElredorToolTip class.</summary>
    /// <remarks>
    /// ElredorToolTip is used to show the tip in printable textboxes, printable labels, dropdowns and lookup boxes. It shows the tip when the mouse moves over the specified components, for example when their text is truncated.
    /// </remarks>
    [ProvideProperty("ToolTip", typeof(Control)), ToolboxItem(false)]
    public class ElredorToolTip : Component, IExtenderProvider, ISupportInitialize
    {
        internal int visibleTime = 8000;
        internal int initialDelay = 500;
        internal Size maximumSize = new Size(0, 0);
        private bool autoControl = true;
        internal bool closeButton = false;
        internal bool showAlways = false;
        internal bool moveWithCursor = false;
        internal bool selectable = false;
        internal ToolTipTextStyle textStyle = ToolTipTextStyle.DropDown;
        internal Control tipControl;
        internal bool donotShowTip = false;
        internal bool mouseOnTip = false;

        private Size dropDownSize = new Size(0, 0);
        private Control showFirst;
        private WndToolTip tip;
        private bool endInit = true;
        private int xPrev = -1;
        private int yPrev = -1;
        private Point locationPrev = Point.Empty;
        private Hashtable tools = new Hashtable();
        private Timer show = new Timer();
        private ToolItem toolItem;
        private Font font;
        private Form frm;

        /// <summary>
        /// Specifies the vertical direction in which the tooltip is shown.
        /// </summary>
        public enum VerticalDirection
        {
            None = 0,
            Up,
            Down
        };

        /// <summary>
        /// intialize this class by provide the tooltip to services.
        /// </summary>
        public ElredorToolTip()
            : base()
        {
            // The timer starts disabled and is only started by mouse movement over a registered
            // control; its tick creates and shows the tip window.
            this.show.Enabled = false;
            // This interval is the delay before the tip appears; InitialDelay is handed to the tip
            // window and does not change this timer.
            this.show.Interval = 500;
            this.show.Tick += new EventHandler(show_Tick);
        }

        /// <summary>
        /// intialize this class by add to the conatiner.
        /// </summary>
        /// <param name="container">The conatiner class of this class.</param>
        public ElredorToolTip(IContainer container)
            : this()
        {
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }
            // Adding to the container makes the container dispose this component along with its
            // other components.
            container.Add(this);
        }

        /// <summary>
        /// intialize this class by call the base class and add the parent form to this class paramater.
        /// </summary>
        /// <param name="frm">Parent for disposing</param>
        public ElredorToolTip(Form frm)
            : this()
        {
            Parent = frm;
        }

        /// <summary>
        /// intialize this class  by call the constructor of this class that taking the parent for disposing and add the conatiner to this class paramater.
        /// </summary>
        /// <param name="frm">Parent for disposing</param>
        /// <param name="container">Parent for disposing</param>
        public ElredorToolTip(Form frm, IContainer container)
            : this(frm)
        {
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }

            container.Add(this);
        }

        /// <summary>
        /// Gets or sets the parent form; the tooltip is disposed when this form closes.
        /// </summary>		
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Form Parent
        {
            get
            {
                return frm;
            }

            set
            {
                if (frm != null)
                {
                    frm.Closing -= new CancelEventHandler(ElredorToolTip_Closing);
                }

                frm = value;

                if (frm != null)
                {
                    // Removing first keeps the handler from being attached twice when the same
                    // form is assigned again.
                    frm.Closing -= new CancelEventHandler(ElredorToolTip_Closing);
                    frm.Closing += new CancelEventHandler(ElredorToolTip_Closing);
                }
            }
        }

        /// <summary>
        /// Gets or set the this tip is show as drop down controol and specify the size of this drop down.
        /// </summary>
		[Description("Specifies whether the tooltip should be use dropdown and specify dropdown size."),
		DefaultValue(typeof(Size), "0, 0")]
        public Size DropDownSize
        {
            get
            {
                return dropDownSize;
            }

            set
            {
                dropDownSize = value;
            }
        }

        /// <summary>
        /// Get or set the control that contain this tooltip.
        /// </summary>
        [DefaultValue(null),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)]
        public Control TipControl
        {
            get
            {
                return this.tipControl;
            }

            set
            {
                this.tipControl = value;
                if (this.tip != null)
                {
                    this.tip.TipControl = value;
                }
            }
        }

        /// <summary>
        /// Gets or set the maximum size of this tooltip.
        /// </summary>
		[Description("MaximumSize"),
		DefaultValue(typeof(Size), "0, 0")]
        public Size MaximumSize
        {
            get
            {
                return this.maximumSize;
            }

            set
            {
                this.maximumSize = value;

                if (this.tip != null)
                {
                    this.tip.MaximumSize = value;

                    // A size limit only has effect on wrapped text, so the drop-down style is
                    // switched to multiline once either dimension is positive.
                    if (value.Width > 0 || value.Height > 0)
                    {
                        if (this.tip.TextStyle == ToolTipTextStyle.DropDown)
                        {
                            this.tip.TextStyle = ToolTipTextStyle.MultilineText;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or set the amount of time that pass before this tooltip will be disappear.
        /// </summary>
        [DefaultValue(8000)]
        public int VisibleTime
        {
            get
            {
                return visibleTime;
            }

            set
            {
                visibleTime = value;
                if (tip != null)
                {
                    tip.VisibleTime = value;
                }
            }
        }

        /// <summary>
        /// Gets or set the amount of time that elapes before show the tooltip.
        /// </summary>
        [DefaultValue(500)]
        public int InitialDelay
        {
            get
            {
                return initialDelay;
            }

            set
            {
                initialDelay = value;
                if (tip != null)
                {
                    tip.InitialDelay = value;
                }
            }
        }

        /// <summary>
        /// Wheather this tooltip automaticaly apear and will disappear after the specified time.
        /// </summary>
        [DefaultValue(true)]
        public bool AutoControl
        {
            get
            {
                return autoControl;
            }

            set
            {
                autoControl = value;
                if (tip != null)
                {
                    tip.AutoControl = value;
                }
            }
        }

        /// <summary>
        /// Whether this tooltip is show a close button.
        /// </summary>
        [DefaultValue(false)]
        public bool CloseButton
        {
            get
            {
                return closeButton;
            }

            set
            {
                closeButton = value;
                if (tip != null)
                {
                    tip.CloseButton = value;
                }
            }
        }

        /// <summary>
        /// Gets or set whether this tooltip is show all thime if the mouse is over the component.
        /// </summary>
        [DefaultValue(false)]
        public bool ShowAlways
        {
            get
            {
                return showAlways;
            }

            set
            {
                showAlways = value;
            }
        }

        /// <summary>
        /// Gets or set whether it is move with corsur if the mouse is over the component.
        /// </summary>
        [DefaultValue(false)]
        public bool MoveWithCursor
        {
            get
            {
                return moveWithCursor;
            }

            set
            {
                moveWithCursor = value;
            }
        }

        /// <summary>
        /// wheather this tooltip is selectable.
        /// </summary>
        [DefaultValue(false)]
        public bool Selectable
        {
            get
            {
                return selectable;
            }

            set
            {
                selectable = value;
            }
        }

        /// <summary>
        /// Gets or set how this tooltip will be show.
        /// </summary>
        [DefaultValue(typeof(ToolTipTextStyle), "Default")]
        public ToolTipTextStyle TextStyle
        {
            get
            {
                return textStyle;
            }

            set
            {
                textStyle = value;
                if (tip != null)
                {
                    tip.TextStyle = value;
                }
            }
        }

        /// <summary>
        /// Gets or Sets the Font.
        /// </summary>
        public Font Font
        {
            get
            {
                return this.font;
            }

            set
            {
                this.font = value;
            }
        }

        /// <summary>
        /// Remove whole the tooltip.
        /// </summary>
        public void RemoveAll()
        {

            // Stopping the visible tip comes before clearing the table, so no tip stays on screen
            // for a control that is no longer registered.
            if (tip != null)
            {
                tip.Stop();
            }
            tools.Clear();
            // Clearing the current item keeps a pending timer tick from showing text for a control
            // that was removed.
            toolItem = null;
        }

        /// <summary>
        /// Gets the description of the printable data field component.
        /// </summary>
        /// <param name="control">The editable component</param>
        /// <returns>The description of the component</returns>
		[DefaultValue("")]
        public string GetToolTip(Control control)
        {
            // An unregistered control has no entry, so it yields an empty string instead of null,
            // matching the designer default.
            ToolItem item = this.tools[control] as ToolItem;
            return item != null ? item.text : "";
        }

        /// <summary>
        /// Set the description of the component.
        /// </summary>
        /// <param name="control">The printable component</param>
        /// <param name="value">The description to set in the component</param>
        public void SetToolTip(Control control, string value)
        {
            TryStopTip(value, Point.Empty);
            this._SetToolTip(control, value, null, Size.Empty, Point.Empty, VerticalDirection.None);
        }

        /// <summary>
        ///	Set the description of the component and possition of the tooltip is shown.
        /// </summary>
        /// <param name="control">The printable component</param>
        /// <param name="value">The description to set</param>
        /// <param name="location">The this tooltip is show at</param>
        public void SetToolTip(Control control, string value, Point location)
        {
            // The location is given in the control's client coordinates and stored in screen
            // coordinates, so the tip can be placed without its owner.
            TryStopTip(value, control.PointToScreen(location));
            this._SetToolTip(control, value, null, Size.Empty, control.PointToScreen(location), VerticalDirection.None);
        }

        /// <summary>
        ///	Set the description of the component and possition and where the tooltip is show.
        /// </summary>
        /// <param name="control">The printable component</param>
        /// <param name="value">The description to set</param>
        /// <param name="location">The this tooltip is show at</param>
        /// <param name="verticalDirection">The this tooltip is show depend on the vericaldirection</param>
        public void SetToolTip(Control control, string value, Point location, VerticalDirection verticalDirection)
        {
            TryStopTip(value, control.PointToScreen(location));
            this._SetToolTip(control, value, null, Size.Empty, control.PointToScreen(location), verticalDirection);
        }

        /// <summary>
        /// Set the descriptio of the component and the position of the tooltip is show and real value of this field.
        /// </summary>
        /// <param name="control">The printable component</param>
        /// <param name="value">The description to set</param>
        /// <param name="realValue">The real value off the field</param>
        /// <param name="location">The this tooltip is show at</param>
        public void SetToolTip(Control control, string value, object realValue, Point location)
        {
            TryStopTip(value, control.PointToScreen(location));
            this._SetToolTip(control, value, realValue, Size.Empty, control.PointToScreen(location), VerticalDirection.None);
        }

        /// <summary>
        /// Set the descriptio of the component and the position of the tooltip is show and to inform whether this tooltip is show only on first time.
        /// </summary>
        /// <param name="control">The printable component</param>
        /// <param name="value">The description to set</param>
        /// <param name="location">The this tooltip is show at</param>
        /// <param name="showFirstOnly">true if this tooltip is show only on first time</param>
        public void SetToolTip(Control control, string value, Point location, bool showFirstOnly)
        {
            TryStopTip(value, control.PointToScreen(location));
            // Only one control can be marked show-once at a time; a later call of this kind
            // replaces the earlier mark.
            this.showFirst = control;
            this._SetToolTip(control, value, null, Size.Empty, control.PointToScreen(location), VerticalDirection.None);
        }

        /// <summary>
        /// Set the descriptio of the component with specific size and the position of the tooltip is show and to inform whether this tooltip is show only on first time.
        /// </summary>
        /// <param name="control">The printable component</param>
        /// <param name="value">The description to set</param>
        /// <param name="location">The this tooltip is show at</param>
        /// <param name="size">Specifc the size of this toll tip</param>
        /// <param name="showFirstOnly">true if this tooltip is show only on first time</param>
        public void SetToolTip(Control control, string value, Point location, Size size, bool showFirstOnly)
        {
            TryStopTip(value, control.PointToScreen(location));
            this.showFirst = control;
            this._SetToolTip(control, value, null, size, control.PointToScreen(location), VerticalDirection.None);
        }

        /// <summary>
        /// Set the description of the component with specific size.
        /// </summary>
        /// <param name="control">The printable component</param>
        /// <param name="value">The description to set in the component</param>
        /// <param name="size">Specifc the size of this toll tip</param>
        public void SetToolTip(Control control, string value, Size size)
        {
            TryStopTip(value, Point.Empty);
            this._SetToolTip(control, value, null, size, Point.Empty, VerticalDirection.None);
        }

        /// <summary>
        /// Set the description of the component and the position of this tooltip is show with specific size.
        /// </summary>
        /// <param name="control">The printable component</param>
        /// <param name="value">The description to set</param>
        /// <param name="location">The this tooltip is show at</param>
        /// <param name="size">Specifc the size of this toll tip </param>
        public void SetToolTip(Control control, string value, Point location, Size size)
        {
            TryStopTip(value, control.PointToScreen(location));
            _SetToolTip(control, value, null, size, control.PointToScreen(location), VerticalDirection.None);
        }

        /// <summary>
        /// Specifiy the dispose strategy.
        /// </summary>
        /// <param name="disposing">true if calling from the dispose</param>
        protected override void Dispose(bool disposing)
        {
            // Items are cleared even during finalization; only managed objects such as the timer
            // and tip window are disposed when disposing is true.
            this.RemoveAll();

            if (disposing)
            {
                if (frm != null)
                {
                    frm.Closing -= new CancelEventHandler(ElredorToolTip_Closing);
                }

                frm = null;
                show.Dispose();

                if (tip != null)
                {
                    tip.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Disposes the tooltip when the parent form closes.
        /// </summary>
        /// <param name="sender">The closing form</param>
        /// <param name="e">Additional event info</param>
        private void ElredorToolTip_Closing(object sender, CancelEventArgs e)
        {
            // Calling the base Dispose still runs the overridden Dispose(bool), so the handler is
            // detached and the tip window is released when the form closes.
            base.Dispose();
        }

        private void TryStopTip(string value, Point location)
        {
            // An empty location means the tip is placed at the cursor, so the cursor position
            // stands in for comparison with the previous call.
            if (location.IsEmpty)
            {
                location = Cursor.Position;
            }
            // The visible tip is stopped only when both the text and the location have changed, so
            // repeated calls with the same text or the same spot do not make it flicker.
            if (tip != null && !tip.Text.Equals(value) && !location.Equals(locationPrev))
            {
                tip.Stop();
            }

            // The location is recorded on every call, whether or not the tip was stopped, so the
            // next call is compared with this one.
            locationPrev = location;
        }

        private void _SetToolTip(Control control, string value, object realValue, Size size, Point location, VerticalDirection verticalDirection)
        {
            ToolItem item = this.tools[control] as ToolItem;
            // An existing entry is updated even with empty or null text; only new registrations
            // require non-empty text, and nothing here removes an entry.
            if (item != null)
            {
                item.Init(value, realValue, size, location, control, verticalDirection);
            }
            else if (value != null && value != "")
            {
                item = new ToolItem(value, realValue, size, location, control, verticalDirection);
                this.tools.Add(control, item);
                // Removing before adding keeps each handler attached once, even if the control was
                // registered, removed by RemoveAll, and registered again.
                control.MouseMove -= new MouseEventHandler(this.OnOwnerMouseMove);
                control.MouseMove += new MouseEventHandler(this.OnOwnerMouseMove);
                control.MouseLeave -= new EventHandler(this.OnOwnerMouseLeave);
                control.MouseLeave += new EventHandler(this.OnOwnerMouseLeave);
            }
            if (tip != null)
            {
                tip.verticalDirection = verticalDirection;
                tip.location = location;
                // When no item is current, the tip is placed at the cursor.
                tip.SetLocation(toolItem != null ? toolItem.location.IsEmpty : true);
            }

            // A synthetic mouse move at the current cursor position restarts the show timer, so a
            // tip set while the mouse is already over the control still appears without the mouse
            // moving.
            location = control.PointToClient(Control.MousePosition);
            this.OnOwnerMouseMove(control, new MouseEventArgs(MouseButtons.None, 0, location.X, location.Y, 0));
        }

        private bool Visible
        {
            get
            {
                return tip != null && tip.Visible;
            }
        }

        #region Events

        private void OnOwnerMouseMove(object sender, MouseEventArgs e)
        {
            // Between BeginInit and EndInit, mouse moves are ignored so no tip appears while the
            // form is still being set up.
            if (endInit)
            {
                toolItem = tools[sender] as ToolItem;

                if (toolItem != null)
                {
                    // Repeated events at the same point, such as the synthetic move sent after a
                    // set, do not restart the timer, so the delay is not pushed back indefinitely.
                    if (e.X != xPrev || e.Y != yPrev)
                    {
                        donotShowTip = false;
                        mouseOnTip = false;
                        // This test reads the flag just cleared, so only visibility decides
                        // whether the timer is restarted.
                        if (!donotShowTip && !Visible)
                        {
                            show.Stop();
                            show.Start();
                        }
                    }

                    xPrev = e.X;
                    yPrev = e.Y;

                    // With MoveWithCursor set, the visible tip is placed at the cursor again on
                    // each move, whatever location was registered.
                    if (tip != null && Visible)
                    {
                        if (moveWithCursor)
                        {
                            tip.SetLocation(true);
                        }
                    }
                }
            }

        }


        private void OnOwnerMouseLeave(object sender, EventArgs e)
        {
            if (tip != null)
            {
                tip.OnOwnerMouseLeave();
            }
            // Leaving a control that is not the current item's owner leaves the pending show in
            // place.
            if (toolItem != null && sender == toolItem.owner)
            {
                show.Stop();
            }
        }

        private void tip_HideCompleted(object sender, EventArgs e)
        {
            WndToolTip tip = sender as WndToolTip;

            // After a show-once tip hides, its control is unregistered and its handlers are
            // removed, so it is never shown again.
            if (showFirst != null && tip.owner == showFirst)
            {
                showFirst.MouseMove -= new MouseEventHandler(OnOwnerMouseMove);
                showFirst.MouseLeave -= new EventHandler(OnOwnerMouseLeave);
                tools.Remove(showFirst);
                showFirst = null;
                toolItem = null;
            }
        }

        private void show_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer is one-shot: it is disabled at once so the tip is built once per pause
                // of the mouse.
                show.Enabled = false;

                if (tip != null)
                {
                    // The previous tip window is always disposed and a new one is built, so every
                    // show starts from current settings.
                    tip.Stop();
                    tip.Hide();
                    tip.Dispose();
                }

                tip = new WndToolTip(this, show);
                tip.HideCompleted += new EventHandler(tip_HideCompleted);
                tip.Font = Font;
                // Assigning each property to itself runs its setter, which copies the stored value
                // into the new tip window now that it exists.
                this.TextStyle = textStyle;
                // This runs after TextStyle, so a positive maximum size still switches a drop-down
                // style to multiline.
                this.MaximumSize = maximumSize;

                if (tipControl != null)
                {
                    this.TipControl = tipControl;
                }

                this.VisibleTime = visibleTime;
                this.InitialDelay = initialDelay;
                this.CloseButton = closeButton;
                this.AutoControl = autoControl;

                if (toolItem != null)
                {
                    tip.location = toolItem.location;
                    tip.verticalDirection = toolItem.verticalDirection;
                    tip.SetToolTip(toolItem.owner, toolItem.text, toolItem.realValue);

                    // An empty size leaves the tip to size itself; any other size overrides it.
                    if (!toolItem.size.IsEmpty)
                    {
                        tip.Size = toolItem.size;
                    }

                    tip.SetLocation(toolItem.location.IsEmpty);
                    tip.Show();
                    tip.RestartHideCompletely();
                }
            }
            catch
            { }
        }

        #endregion

        #region IExtenderProvider Members

        /// <summary>
        /// Set the extender.
        /// </summary>
        /// <param name="extendee">To specify the extender</param>
        public bool CanExtend(object extendee)
        {
            // Tooltip components themselves are excluded, so the ToolTip property appears only on
            // ordinary controls.
            return (extendee is Control && !(extendee is System.Windows.Forms.ToolTip) && !(extendee is ElredorToolTip));
        }

        #endregion

        #region ISupportInitialize Members

        /// <summary>
        /// Set the intialize when start to use this.
        /// </summary>
        public void BeginInit()
        {
            this.endInit = false;
        }

        /// <summary>
        /// Set the end intialize when end form use this.
        /// </summary>
        public void EndInit()
        {
            this.endInit = true;
        }

        #endregion

		/// <summary>Represent ElredorToolTip class.ToolItem</summary>
		/// <remarks>
		///	Holds the tooltip settings registered for one control.
		/// </remarks>
		private class ToolItem
        {
            public string text;
            public object realValue;
            public Size size = Size.Empty;
            public Point location = Point.Empty;
            public Control owner;
            public VerticalDirection verticalDirection;

            /// <summary>
            /// Intialize the ToolItem class and call the intalize method.
            /// 
            /// </summary>
            /// <param name="text">The descriptiont ot set</param>
            /// <param name="realValue">The real value off the component</param>
            /// <param name="location">The position to set the tooltip</param>
            public ToolItem(string text, object realValue, Size size, Point location, Control owner, VerticalDirection verticalDirection)
            {
                // The constructor and later updates share Init, so a new item and a re-registered
                // one always hold the same set of fields.
                Init(text, realValue, size, location, owner, verticalDirection);
            }

            /// <summary>
            /// Initialize ToolItem class.
            /// </summary>
            /// <param name="text">The description to set</param>
            /// <param name="realValue">The real value of the ocmponent</param>
            /// <param name="location">The position to set the tooltip</param>
            public void Init(string text, object realValue, Size size, Point location, Control owner, VerticalDirection verticalDirection)
            {
                this.text = text;
                this.realValue = realValue;
                this.size = size;
                this.location = location;
                this.owner = owner;
                this.verticalDirection = verticalDirection;
            }
        }
    }
}
