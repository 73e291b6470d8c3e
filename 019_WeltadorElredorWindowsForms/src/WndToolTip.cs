using System;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor.Windows.Forms.Interfaces;    // Weltador.Elredor.Windows.Forms.Interfaces.ElredorLinearGradientBrushFactory

namespace Weltador.Elredor.Windows.Forms
{
    /// <summary>
    /// Tooltip window bound to at most one owner at a time; its state is reset by SetToolTip and
    /// cleared by HideAnyway.
    /// </summary>
    internal class WndToolTip : WndToolTipBase
    {
        /// <summary>
        /// The show timer is shared with the caller and only stopped here. Intervals are in
        /// milliseconds: hide is 100 (a short grace after leaving), hideCompletely is 8000 (total
        /// lifetime, exposed as VisibleTime), and hideInSelection is 2000 (grace after the user
        /// pressed on a selectable tip).
        /// </summary>
        public WndToolTip(ElredorToolTip tipComponent, Timer show)
        {
            this.tipComponent=tipComponent;
            this.show=show;

            btnClose = new WndToolTip.ButtonEx();
            btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnClose.FlatStyle = FlatStyle.Popup;
            btnClose.Font = new Font("Microsoft Sans Serif", 6.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            // Position uses the Width at construction time; the Top|Right anchor then keeps the
            // 9x10 button in the top-right corner as SetToolTip resizes the window.
            btnClose.Location = new Point(Width - 9 - 2, 2);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(9, 10);
            btnClose.TabIndex = 7;
            btnClose.Visible = false;
            btnClose.Click += new EventHandler(btnClose_Click);

            Controls.Add(btnClose);

            hide.Interval = 100;
            hide.Tick += new EventHandler(hide_Tick);

            hideCompletely.Interval = 8000;
            hideCompletely.Tick += new EventHandler(hideCompletely_Tick);

            hideInSelection.Interval = 2000;
            hideInSelection.Tick += new EventHandler(hideInSelection_Tick);

            this.Visible = false;
            BackColor = SystemColors.Info;
        }
        /// <summary>
        /// Lock-free add/remove: read the delegate, build the combined or reduced one, and swap it
        /// in only if the field still holds what was read, so concurrent subscribers never
        /// overwrite each other.
        /// </summary>
        internal event EventHandler HideCompleted
        {
            add
            {
                EventHandler handler = hideCompleted;
                EventHandler previous;
                do
                {
                    previous = handler;
                    EventHandler set = (EventHandler)Delegate.Combine(previous, value);
                    // CompareExchange returns the value it found; if that differs from previous,
                    // another thread changed the field first and the loop retries from that newer
                    // value.
                    handler = System.Threading.Interlocked.CompareExchange <EventHandler>(ref hideCompleted, set, previous);
                }
                while (handler != previous);
            }
            remove
            {
                EventHandler handler = hideCompleted;
                EventHandler previous;
                do
                {
                    previous = handler;
                    EventHandler set = (EventHandler)Delegate.Remove(previous, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref hideCompleted, set, previous);
                }
                while (handler != previous);
            }
        }
        /// <summary>
        /// When true, SetToolTip hides the hosted control and paints text itself unless the text is
        /// wider than MaximumSize; when false, the hosted control stays as it is and its own text
        /// is measured.
        /// </summary>
        public bool AutoControl
        {
            get
            {
                return autoControl;
            }
            set
            {
                autoControl = value;
            }
        }
        /// <summary>
        /// The getter falls back to this window when nothing is hosted. The setter anchors the
        /// control to all edges, lays it out inside the 1-pixel border and routes its mouse events
        /// here; assigning null only clears the reference.
        /// </summary>
        public Control TipControl
        {
            get
            {
                return ctrl == null ? this : ctrl;
            }
            set
            {
                ctrl = value;
                if (ctrl!=null)
                {
                    ctrl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                    ReinitControl();
                    // Unsubscribing before subscribing keeps exactly one handler of each kind,
                    // even if the same control is assigned twice.
                    ctrl.MouseMove -= new MouseEventHandler(OnCustomCtrlMouseMove);
                    ctrl.MouseDown -= new MouseEventHandler(OnCustomCtrlMouseDown);
                    ctrl.MouseLeave -= new EventHandler(OnCustomCtrlMouseLeave);

                    ctrl.MouseMove += new MouseEventHandler(OnCustomCtrlMouseMove);
                    ctrl.MouseDown += new MouseEventHandler(OnCustomCtrlMouseDown);
                    ctrl.MouseLeave += new EventHandler(OnCustomCtrlMouseLeave);
                }
            }
        }
        /// <summary>
        /// Milliseconds the tip may stay up once RestartHideCompletely starts the lifetime timer;
        /// the default is 8000.
        /// </summary>
        public int VisibleTime
        {
            get
            {
                return hideCompletely.Interval;
            }
            set
            {
                hideCompletely.Interval = value;
            }
        }
        /// <summary>
        /// Reads and writes the interval of the shared show timer, so it affects every tip that
        /// uses the same timer.
        /// </summary>
        public int InitialDelay
        {
            get
            {
                return show.Interval;
            }
            set
            {
                show.Interval = value;
            }
        }
        /// <summary>
        /// Detaches the previous hosted control by clearing its Parent, then creates one for the
        /// chosen style. Default and any other value leave ctrl null, so OnPaint draws the text.
        /// These built-in controls forward mouse input by reflection in their OnParentChanged, not
        /// through the TipControl handlers.
        /// </summary>
        public ToolTipTextStyle TextStyle
        {
            get
            {
                return textStyle;
            }
            set
            {
                textStyle = value;
                
                if (ctrl != null)
                {
                    ctrl.Parent = null;
                }
                ctrl = null;
                switch (textStyle)
                {
                    case ToolTipTextStyle.MultilineText:
                        ctrl = new TextBoxEx();
                        break;
                    case ToolTipTextStyle.RichText:
                        ctrl = new RichTextBoxEx();
                        break;
                    case ToolTipTextStyle.DropDown:
                        ctrl = new DropDownTools();
                        break;
                }
                // Adding the new control to Controls sets its Parent, which runs its
                // OnParentChanged hookup.
                ReinitControl();
            }
        }
        public bool CloseButton
        {
            get
            {
                return btnClose.Visible;
            }
            set
            {
                btnClose.Visible = value;
            }
        }
        /// <summary>
        /// Reads and writes Font on the hosted control's runtime type by reflection, so a hiding
        /// 'new Font' property is reached. For RichTextBoxEx the getter returns the font of the
        /// loaded RTF, not the font that was assigned.
        /// </summary>
        public new Font Font
        {
            get
            {
                if (ctrl != null)
                    return ctrl.GetType().GetProperty("Font").GetValue(ctrl, null) as Font;
                else    
                    return base.Font;
            }
            set
            {
                base.Font = value;
                if (ctrl != null)
                    ctrl.GetType().GetProperty("Font").SetValue(ctrl, value, null);
            }
        }
        /// <summary>
        /// For upward tips the given point is treated as the bottom-left corner. Example: value
        /// (100, 500) with Height 60 puts the window at (100, 440).
        /// </summary>
        public new Point Location
        {
            get
            {
                return base.Location;
            }
            set
            {
                if (verticalDirection == ElredorToolTip.VerticalDirection.Up)
                {
                    base.Location = new Point(value.X, value.Y - Height);
                }
                else
                    base.Location = value;
            }
        }
        /// <summary>
        /// Keeps its own copy, sets the window text and mirrors the value into the hosted control.
        /// </summary>
        public override String Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
                base.Text = text;
                if (ctrl!=null)
                {
                    ctrl.Text = value;
                }
            }
        }
        /// <summary>
        /// Mirrors the colour into the hosted control; ReinitControl relies on this by assigning
        /// BackColor to itself.
        /// </summary>
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
                if (ctrl != null)
                    ctrl.BackColor = value;
            }
        }
        /// <summary>
        /// Set by DropDownMenu.Show/Hide; while true, hide_Tick and hideCompletely_Tick do nothing
        /// and keep ticking.
        /// </summary>
        internal bool onDropDown;
        /// <summary>
        /// Chooses rotated painting, swapped measured size and bottom-anchored placement for
        /// vertical tips.
        /// </summary>
        internal ElredorToolTip.VerticalDirection verticalDirection;
        /// <summary>
        /// Fixed tip size; Size.Empty makes SetToolTip measure the text instead.
        /// </summary>
        internal Size size = Size.Empty;
        /// <summary>
        /// Position used by SetLocation when it does not follow the cursor, and by SetToolTip for
        /// vertical tips.
        /// </summary>
        internal Point location = Point.Empty;
        internal Timer show;
        /// <summary>
        /// Value passed to SetToolTip; DropDownMenu uses its ToString() as a second source of RTF.
        /// </summary>
        internal Object realValue;

        private EventHandler hideCompleted;
        private bool autoControl = true;
        private string text = "";
        private System.Windows.Forms.Timer hide = new System.Windows.Forms.Timer();
        /// <summary>
        /// True after a press on a selectable tip. It makes leaving the tip start the 2-second
        /// hideInSelection instead of the 100 ms hide, and stops hideCompletely from hiding it.
        /// </summary>
        private bool mouseDownOnTip = false;
        private System.Windows.Forms.Timer hideCompletely = new System.Windows.Forms.Timer();
        /// <summary>
        /// Text origin inside the window. SetToolTip also adds it to the measured size so the text
        /// fits.
        /// </summary>
        private Point offset = new Point(1, 2);
        private System.Windows.Forms.Timer hideInSelection = new System.Windows.Forms.Timer();
        private ToolTipTextStyle textStyle = ToolTipTextStyle.Default;
        private ElredorToolTip tipComponent;
        private Control ctrl;
        private ButtonEx btnClose;
        /// <summary>
        /// Escape hides the tip but is still passed on, so the key keeps its normal handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                HideAnyway();
            }
            return base.ProcessCmdKey (ref msg, keyData);
        }
        /// <summary>
        /// Records the press only when the component allows selecting the tip text.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            mouseDownOnTip = tipComponent.selectable;
            base.OnMouseDown(e);
        }
        /// <summary>
        /// Over a non-selectable tip the 100 ms hide starts, so the tip gets out of the pointer's
        /// way. Over a selectable one, mouseOnTip holds it open. In both cases a pending
        /// hideInSelection is cancelled because the pointer is back.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            tipComponent.mouseOnTip = tipComponent.selectable;
            if (!tipComponent.selectable)
            {
                hide.Start();
            }
            if (hideInSelection.Enabled)
            {
                hideInSelection.Stop();
            }
            base.OnMouseMove(e);
        }
        /// <summary>
        /// Does nothing if the tip is unbound or the pointer went back onto the owner's client
        /// area. Otherwise it restarts the short hide or, after a press on the tip, the longer
        /// hideInSelection.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            if (owner==null) return;
            if (!owner.RectangleToScreen(owner.ClientRectangle).Contains(Control.MousePosition))
            {
                tipComponent.mouseOnTip = false;
                if (!mouseDownOnTip)
                {
                    hide.Stop();
                    hide.Start();
                }
                else
                {
                    hideInSelection.Stop();
                    hideInSelection.Start();
                }
            }
            base.OnMouseLeave(e);
        }
        /// <summary>
        /// True only for a selectable component with a visible hosted control; RichTextBoxEx uses
        /// it to allow focus and edge scrolling.
        /// </summary>
        protected internal override bool IsSelectable()
        {
            return tipComponent!=null && tipComponent.selectable && ctrl!=null && ctrl.Visible;
        }
        /// <summary>
        /// Paints text only when no hosted control is visible. The layout rectangle swaps width and
        /// height for vertical tips, because the text runs along the rotated axis.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint (e);
            if (ctrl==null || !ctrl.Visible)
            {
                if (verticalDirection == ElredorToolTip.VerticalDirection.Down)
                {
                    // Rotating 90 degrees after moving the origin to the right edge maps text
                    // point (x, y) to (Width - y, x). On a 20x100 tip, text laid out in a 100x20
                    // box runs top to bottom.
                    e.Graphics.TranslateTransform(Width, 0);
                    e.Graphics.RotateTransform(90);
                }
                else
                    if (verticalDirection == ElredorToolTip.VerticalDirection.Up)
                {
                    // Rotating 270 degrees after moving the origin to the bottom maps (x, y) to
                    // (y, Height - x), so the text reads bottom to top.
                    e.Graphics.TranslateTransform(0, Height);
                    e.Graphics.RotateTransform(270);
                }
                
                if (verticalDirection == ElredorToolTip.VerticalDirection.Down)
                {
                    e.Graphics.DrawString(Text, Font, SystemBrushes.ControlText, new RectangleF(offset, new Size(this.Size.Height, this.Size.Width)));
                    e.Graphics.TranslateTransform(-Width, 0);
                } 
                else
                    if (verticalDirection == ElredorToolTip.VerticalDirection.Up)
                {
                    e.Graphics.DrawString(Text, Font, SystemBrushes.ControlText, new RectangleF(offset, new Size(this.Size.Height, this.Size.Width)));
                    e.Graphics.TranslateTransform(0, -Height);
                } 
                else
                    e.Graphics.DrawString(Text, Font, SystemBrushes.ControlText, new RectangleF(offset, this.Size));
            }
        }
        
        /// <summary>
        /// A click on the owner cancels a pending show, blocks reshowing until donotShowTip is
        /// cleared, and starts the 100 ms hide.
        /// </summary>
        private void OnOwnerMouseDown(Object sender, MouseEventArgs e)
        {
            tipComponent.donotShowTip = true;
            show.Stop();
            hide.Start();
        }
        /// <summary>
        /// Clears the click block so the next hover can show again, and starts the short hide;
        /// hide_Tick still keeps the tip if the pointer has moved onto it.
        /// </summary>
        internal void OnOwnerMouseLeave()
        {
            tipComponent.donotShowTip = false;
            hide.Start();
        }
        /// <summary>
        /// The forwarded arguments keep the child's coordinates. The overrides here ignore them,
        /// but the base handlers raise MouseMove/MouseDown with them.
        /// </summary>
        private void OnCustomCtrlMouseMove(Object sender, MouseEventArgs e)
        {
            OnMouseMove(e);
        }
        private void OnCustomCtrlMouseDown(Object sender, MouseEventArgs e)
        {
            OnMouseDown(e);
        }
        private void OnCustomCtrlMouseLeave(Object sender, EventArgs e)
        {
            OnMouseLeave(e);
        }
        /// <summary>
        /// Restarts the lifetime timer from zero unless the component keeps tips up permanently.
        /// </summary>
        internal void RestartHideCompletely()
        {
            if (!tipComponent.showAlways)
            {
                hideCompletely.Stop();
                hideCompletely.Start();
            }
        }
        /// <summary>
        /// One-shot: it disables itself unless a drop-down is open, in which case it keeps firing
        /// every interval. Outcomes: no pointer and no press hides the tip; a press clears both
        /// flags and gives a 2-second grace; pointer over the tip without a press leaves it up with
        /// nothing restarted.
        /// </summary>
        private void hide_Tick(Object sender, EventArgs e)
        {
            if (!onDropDown)
            {
                hide.Enabled = false;
                hideInSelection.Stop();
                if (!tipComponent.mouseOnTip && !mouseDownOnTip)
                {
                    HideAnyway();
                }
                else
                {
                    if (mouseDownOnTip)
                    {
                        tipComponent.mouseOnTip = false;
                        mouseDownOnTip = false;
                        hideInSelection.Stop();
                        hideInSelection.Start();
                    }
                }
            }
        }
        /// <summary>
        /// After the lifetime expires, the tip is hidden and donotShowTip stops it from coming back
        /// until SetToolTip or OnOwnerMouseLeave clears the flag. A tip the user pressed on is left
        /// up, and this timer is not restarted.
        /// </summary>
        private void hideCompletely_Tick(Object sender, EventArgs e)
        {
            if (!onDropDown)
            {
                hideCompletely.Enabled = false;
                if (!mouseDownOnTip)
                {
                    tipComponent.donotShowTip = true;
                    hide.Stop();
                    HideAnyway();
                }
            }
        }
        /// <summary>
        /// Always hides, even with a drop-down open. It stops the other two timers first so none of
        /// them later calls HideAnyway on an already unbound tip.
        /// </summary>
        private void hideInSelection_Tick(Object sender, EventArgs e)
        {
            hideInSelection.Enabled = false;
            tipComponent.donotShowTip = true;
            hideCompletely.Stop();
            hide.Stop();
            HideAnyway();
        }
        
        #region Public methods.
        /// <summary>
        /// Full shutdown: cancels a pending show, stops all hide timers and unbinds from the owner.
        /// </summary>
        public void Stop()
        {
            show.Stop();
            StopHiding();
            HideAnyway();
            OwnerEvents(false);
        }
        /// <summary>
        /// Returns early for the current owner, so repeated calls while hovering do not reset flags
        /// or measure again. For a new owner the previous tip is hidden first, which raises
        /// HideCompleted if it was visible.
        /// </summary>
        public void SetToolTip(Control owner, String text,object realValue)
        {
            if (this.owner==owner) return;
            
            tipComponent.mouseOnTip = false;
            mouseDownOnTip = false;
            tipComponent.donotShowTip = false;

            HideAnyway();

            this.owner = owner;
            this.realValue = realValue;
            Text = text;
            // Pushes the window's font into the hosted control so measurement and display use the
            // same font.
            Font = base.Font;
            if (ctrl!=null)
            {
                if (autoControl)
                {
                    ctrl.Visible = false;
                }
                else
                    text = ctrl.Text;
            }
            // Example: text measuring 80x13 gives 85x17 (width + offset.X + 4, height + offset.Y +
            // 2). The drop-down style always uses height 17. With MaximumSize.Width 60 the width
            // becomes 60, the text is measured again wrapped to 60 and the height becomes that
            // height + 4. A vertical tip then swaps to 17x85.
            Size size = this.size;
            // A temporary Graphics of this window, disposed after measuring, supplies the text
            // metrics.
            using (Graphics gr = CreateGraphics())
            {
                if (size.IsEmpty)
                {
                    Size textSize;
                    textSize = gr.MeasureString(text,Font).ToSize();
                    size = textSize;
                    size.Width += offset.X+4;
                if (TextStyle != ToolTipTextStyle.DropDown)
                    size.Height += offset.Y+2;
                else 
                    size.Height = 17;
                    if (this.MaximumSize.Width > 0)
                    {
                        if (size.Width > this.MaximumSize.Width)
                        {
                            size.Width = this.MaximumSize.Width;
                            textSize = gr.MeasureString(text, Font, this.MaximumSize.Width).ToSize();
                    if (TextStyle != ToolTipTextStyle.DropDown)
                                size.Height = textSize.Height + offset.Y+2;
                    else
                                size.Height = 17;

                            if (autoControl && ctrl != null)
                            {
                                // Only text that overflowed the maximum width gets the hosted
                                // control, which can wrap and scroll; shorter text stays painted.
                                ctrl.Visible = true;
                            }
                        }
                    }
                    if (verticalDirection != ElredorToolTip.VerticalDirection.None)
                    {
                        size = new Size(size.Height, size.Width);
                    }
                }
            }

            this.Size = size;
            // Placement runs again so an upward tip subtracts its new Height from the stored
            // point.
            if (verticalDirection != ElredorToolTip.VerticalDirection.None)
            {
                Location = location;
            }
            // Detaching before attaching leaves exactly one MouseDown handler on the new owner.
            OwnerEvents(false);
            OwnerEvents(true);
        }
        
        /// <summary>
        /// With setCursor the tip goes just below the pointer: the cursor height minus its hot
        /// spot, or only the hot spot for an I-beam owner. Then it is pushed inside the working
        /// area. Example: right edge 1920, X 1850, Width 100 gives X 1820. Only the right and
        /// bottom edges are checked.
        /// </summary>
        internal void SetLocation(bool setCursor)
        {
            Point location = this.location;

            if (setCursor)
            {
                location = Cursor.Position;

                if ( owner != null && owner.Cursor == Cursors.IBeam)
                    location.Y += Cursor.Current.HotSpot.Y;
                else
                    location.Y += Cursor.Current.Size.Height - Cursor.Current.HotSpot.Y;
            }

            
            Rectangle bounds = Screen.GetWorkingArea(location);
            if (bounds.Right < location.X + this.Width)
            {
                location.X = bounds.Right - this.Width;
            }
            if (bounds.Bottom < location.Y + this.Height)
            {
                location.Y = bounds.Bottom - this.Height;
            }
            Location = location;
        }
        private void StopHiding()
        {
            hide.Stop();
            hideCompletely.Stop();
            hideInSelection.Stop();
        }
        /// <summary>
        /// Visibility is captured before Hide so HideCompleted fires only for a tip that was
        /// actually on screen. If the tip held focus, the owner's form is activated again. Clearing
        /// owner lets a later SetToolTip for the same control bind again.
        /// </summary>
        private void HideAnyway()
        {
            bool vis = this.Visible;
            if ( this.ContainsFocus && owner != null )
                owner.FindForm().Activate();
            Hide();
            if (owner!=null)
            {
                OwnerEvents(false);
                if (hideCompleted != null)
                {
                    if (vis)
                        hideCompleted(this, null);
                }
                owner = null;
            }
        }
        /// <summary>
        /// Attaches or detaches the owner's MouseDown handler; does nothing while unbound.
        /// </summary>
        private void OwnerEvents(bool attach)
        {
            if (owner!=null)
            {
                if (attach)
                {
                    owner.MouseDown += new MouseEventHandler(OnOwnerMouseDown);
                }
                else
                {
                    owner.MouseDown -= new MouseEventHandler(OnOwnerMouseDown);
                }
            }
        }
        #endregion
        /// <summary>
        /// Places the hosted control inside a 1-pixel border, anchored so it follows later resizes.
        /// It reapplies the colour through the BackColor override and keeps the close button above
        /// the new control.
        /// </summary>
        private void ReinitControl()
        {
            if (ctrl != null)
            {
                if (!this.Controls.Contains(ctrl))
                {
                    this.Controls.Add(ctrl);
                }
                ctrl.Font = Font;
                ctrl.Location=new Point(1,1);
                ctrl.Size=new Size(Width-2, Height-2);
                BackColor = BackColor;
                btnClose.BringToFront();
            }
        }
        /// <summary>
        /// Closing also blocks reshowing and cancels a pending show until the flags are reset.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            tipComponent.donotShowTip = true;
            show.Stop();
            HideAnyway();
        }
        
        #region Special classes that are used as tooltip components.
        /// <summary>
        /// Draws an "X" glyph over the standard button face.
        /// </summary>
        private class ButtonEx : Button
        {
            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint (e);
                e.Graphics.DrawString("X",Font, SystemBrushes.ControlText, 1, 0);
            }
        }
        /// <summary>
        /// Read-only, borderless multiline text box. It keeps its own text copy and forwards mouse
        /// events to the window it is first placed in by calling that window's protected handlers
        /// through reflection.
        /// </summary>
        private class TextBoxEx : TextBox
        {
            private String text="";
            public TextBoxEx():base()
            {
                this.AutoSize = false;
                this.Multiline=true;
                this.BorderStyle=BorderStyle.None;
                this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                this.ReadOnly = true;
            }
            public override String Text
            {
                get { return text;}
                set
                {
                    text = value;
                    base.Text = value;
                }
            }
            object parent;
            System.Reflection.MethodInfo parentMouseDown = null;
            System.Reflection.MethodInfo parentMouseMove = null;
            System.Reflection.MethodInfo parentMouseLeave = null;

            /// <summary>
            /// Only the first non-null parent is captured and the lookups run once. The forwarding
            /// overrides below require this to have happened, or their MethodInfo fields are still
            /// null.
            /// </summary>
            protected override void OnParentChanged(EventArgs e)
            {
                base.OnParentChanged (e);
                if (parent==null)
                {
                    parent=this.Parent;
                    if (parent!=null)
                    {
                        // NonPublic | Instance finds the protected On... overrides declared on the
                        // parent's runtime type.
                        parentMouseDown = parent.GetType().GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                        parentMouseMove = parent.GetType().GetMethod("OnMouseMove", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                        parentMouseLeave = parent.GetType().GetMethod("OnMouseLeave", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    }
                }
            }
            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown (e);
                parentMouseDown.Invoke(parent, new object[]{e});
            }

            protected override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseDown (e);
                parentMouseMove.Invoke(parent, new object[]{e});
            }
            protected override void OnMouseLeave(EventArgs e)
            {
                base.OnMouseLeave (e);
                parentMouseLeave.Invoke(parent, new object[]{e});
            }
        }

        /// <summary>
        /// Read-only, borderless rich text box that accepts RTF or plain text, forwards mouse input
        /// to a WndToolTip parent and scrolls when the pointer nears its top or bottom edge.
        /// </summary>
        private class RichTextBoxEx : RichTextBox
        {
            public RichTextBoxEx():base()
            {
                this.AutoSize = false;
                this.Multiline=true;
                this.BorderStyle=BorderStyle.None;
                this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                this.ScrollBars = RichTextBoxScrollBars.None;
                this.ReadOnly = true;
            }
            /// <summary>
            /// Selecting all text yields the common SelectionFont, which is null when the text
            /// mixes fonts, and base.Font is then used. As a side effect the getter collapses the
            /// selection to the start and scrolls there; failures in that part are swallowed.
            /// </summary>
            public override Font Font
            {
                get
                {
                    this.SelectAll();
                    Font font = SelectionFont;
                    try
                    {   
                        this.SelectionStart = 0;
                        this.SelectionLength = 0;
                        ScrollToCaret();
                    }
                    catch{}
                    if (font != null) return font;
                    return base.Font;
                } 
                set
                {
                    base.Font=value;
                }
            }
            private String text = "";
            /// <summary>
            /// Strings starting with an RTF header are loaded as RTF. The getter then returns the
            /// resulting plain text, not the markup. The value must not be null because StartsWith
            /// is called on it.
            /// </summary>
            public override String Text
            {
                get { return text;}
                set
                {
                    if (value.StartsWith(@"{\rtf1") || value.StartsWith(@"\rtf1"))
                    {
                        Rtf = value;
                    }
                    else
                        base.Text=value;
                    text = base.Text;
                }
            }
            /// <summary>
            /// Set by a press; until then, moving near an edge scrolls. OnMouseEnter resets it.
            /// </summary>
            private bool clicked;
            WndToolTipBase parent;
            System.Reflection.MethodInfo parentMouseDown = null;
            System.Reflection.MethodInfo parentMouseMove = null;
            /// <summary>
            /// A non-WndToolTip parent, such as a viewer window, is kept for size and IsSelectable
            /// checks, but no handlers are looked up and no events are forwarded to it.
            /// </summary>
            protected override void OnParentChanged(EventArgs e)
            {
                base.OnParentChanged (e);
                if (parent==null)
                {
                    parent=this.Parent as WndToolTipBase;
                    if (parent is WndToolTip)
                    {
                        parentMouseDown = parent.GetType().GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                        parentMouseMove = parent.GetType().GetMethod("OnMouseMove", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    }
                }
            }
            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown (e);
                if (parent is WndToolTip)
                    parentMouseDown.Invoke(parent, new object[]{e});
                clicked = true;
            }

            /// <summary>
            /// Edge scrolling runs only before a click, when the parent has reached its maximum
            /// height and is selectable. Within 20 px of the top it moves the caret to the
            /// character at y = -1 to reveal the line above, and within 20 px of the bottom to the
            /// character at y = Height. A pan cursor shows the direction.
            /// </summary>
            protected override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseDown (e);
                if (parent is WndToolTip)
                    parentMouseMove.Invoke(parent, new object[]{e});
                Cursor=Cursors.IBeam;
                if (!clicked)
                {
                    int index;
                    if (parent.Height == parent.MaximumSize.Height)
                    {
                        if ((!(parent is WndToolTip) || parent.IsSelectable()))
                        {
                            if (e.Y < 20)
                            {
                                index = GetCharIndexFromPosition(new Point(0, -1));
                                if (index > -1 && SelectionStart != index)
                                {
                                    Cursor = Cursors.PanNorth;
                                    SelectionStart = index;
                                }
                            }

                            if (e.Y > Height - 20)
                            {
                                index = GetCharIndexFromPosition(new Point(0, Height));
                                if (index > -1 && SelectionStart != index)
                                {
                                    Cursor = Cursors.PanSouth;
                                    SelectionStart = index;
                                }
                            }
                        }
                    }
                }

            }
            /// <summary>
            /// Entering a fully grown selectable tip gives the box focus and stops all of the tip's
            /// hide timers, so the user can scroll and select without the tip expiring.
            /// </summary>
            protected override void OnMouseEnter(EventArgs e)
            {
                base.OnMouseEnter (e);
                if (parent.Height == parent.MaximumSize.Height)
                {
                    if ((!(parent is WndToolTip) || parent.IsSelectable()))
                    {
                        Focus();
                        clicked = false;

                        if (parent is WndToolTip)
                            ((WndToolTip)parent).StopHiding();
                    }
                }
            }
        }
        
        /// <summary>
        /// Read-only text box placed right of an 11-pixel button strip. Hovering or clicking the
        /// strip opens a DropDownMenu below it, and the menu closes when the tip moves or finishes
        /// hiding.
        /// </summary>
        private class DropDownTools : UserControl
        {
            private bool mouseEnter;
            private bool mouseDown;
            private System.Windows.Forms.TextBox textBox1;
            private int imageWidth = 11;
            private String text = "";

            public DropDownTools()
            {
                // UserPaint with double buffering keeps the gradient strip from flickering when
                // Refresh runs on every hover change.
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
                InitializeComponent();
                textBox1.DeselectAll();
                // Set through base because the override below ignores assigned colours; the
                // tooltip's BackColor propagation does not change this control.
                base.BackColor = Color.FromArgb(247, 245, 233);
                textBox1.BackColor = base.BackColor;
                this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            }

            private void InitializeComponent()
            {
                textBox1 = new System.Windows.Forms.TextBox();
                this.SuspendLayout();

                this.textBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.textBox1.Location = new System.Drawing.Point(15, 1);
                this.textBox1.Name = "textBox1";
                this.textBox1.Multiline=true;
                this.textBox1.ReadOnly = true;
                this.textBox1.Size = new System.Drawing.Size(138, 20);
                this.textBox1.MouseMove += new MouseEventHandler(textBox1_MouseMove);
                this.textBox1.MouseDown += new MouseEventHandler(textBox1_MouseDown);
                this.textBox1.MouseLeave += new EventHandler(textBox1_MouseLeave);
                this.Controls.Add(this.textBox1);
                this.Name = "DropDownTools1";
                this.Size = new System.Drawing.Size(154, 22);
                this.ResumeLayout(false);
                this.PerformLayout();
            }

            /// <summary>
            /// The setter does nothing, so the colour stays the one set in the constructor.
            /// </summary>
            public override Color BackColor 
            { 
                get
                {
                    return base.BackColor;
                }
                set
                {
                } 
            }
            public override String Text
            {
                get { return text;}
                set
                {
                    text = value;
                    textBox1.Text=value;
                }
            }
            private DropDownMenu dropDown;
            /// <summary>
            /// The menu is created once. Text is reassigned on every access, so its RTF and URL
            /// detection always reflects the current text and realValue.
            /// </summary>
            private DropDownMenu DropDown
            {
                get
                {
                    if (dropDown == null)
                    {
                        dropDown = new DropDownMenu(parentTip);
                        dropDown.BackColor = BackColor;
                        dropDown.Font = Font;
                    }
                    dropDown.Text = text;
                    return dropDown;
                }
            }

            WndToolTip parentTip;
            System.Reflection.MethodInfo parentMouseDown = null;
            System.Reflection.MethodInfo parentMouseMove = null;

            /// <summary>
            /// Only the first WndToolTip parent is hooked. Both its HideCompleted and
            /// LocationChanged close an open menu.
            /// </summary>
            protected override void OnParentChanged(EventArgs e)
            {
                base.OnParentChanged (e);
                if (parentTip==null)
                {
                    parentTip=this.Parent as WndToolTip;
                    if (parentTip !=null)
                    {
                        parentMouseDown = parentTip.GetType().GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                        parentMouseMove = parentTip.GetType().GetMethod("OnMouseMove", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                        parentTip.HideCompleted += new EventHandler(parent_HideCompleted);
                        parentTip.LocationChanged += new EventHandler(parent_LocationChanged);
                    }
                }
            }

            /// <summary>
            /// The strip fades from BackColor to a shade 5% darker when idle, 20% darker on hover
            /// and 30% darker while pressed. With Height 17 the glyph is a line from x 4 to 8 at y
            /// 6 above a triangle with corners (4,9), (9,9) and (6,12).
            /// </summary>
            protected override void OnPaint(PaintEventArgs e)
            {
                Color c = ControlPaint.Dark(BackColor, 0.05f);
                if (mouseDown)
                {
                    c = ControlPaint.Dark(BackColor, 0.3f);
                }
                else
                {
                    if (mouseEnter)
                    {
                        c = ControlPaint.Dark(BackColor, 0.2f);
                    }
                }
                using (System.Drawing.Drawing2D.LinearGradientBrush brush= Weltador.Elredor.Windows.Forms.Interfaces.ElredorLinearGradientBrushFactory.CreateLinearGradientBrush(new Point(1,0), new Point(1,Height), BackColor, c))
                    e.Graphics.FillRectangle(brush, new Rectangle(1,0, imageWidth, Height));
                
                int x = imageWidth/2 + 1;
                int y = Height/2;
                y -= 2; e.Graphics.DrawLine(Pens.Black, x-2, y, x+2, y); 
                y += 3;
                Point[] points = {new Point(x-2,y),new Point(x+3,y),new Point(x,y+3),new Point(x-2,y)};
                e.Graphics.FillPolygon(Brushes.Black, points);
                
                // A white 1-pixel border outlines the whole control.
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.FromArgb(255,255,255), ButtonBorderStyle.Solid);
                base.OnPaint(e);
            }
            protected override void OnMouseEnter(EventArgs e)
            {
                base.OnMouseEnter (e);
                mouseEnter=true;
                Refresh();
            }
            /// <summary>
            /// The highlight stays when the leave event came from the pointer moving onto the
            /// embedded text box.
            /// </summary>
            protected override void OnMouseLeave(EventArgs e)
            {
                base.OnMouseLeave (e);
                if (!textBox1.RectangleToScreen(textBox1.Bounds).Contains(Control.MousePosition))
                {
                    mouseDown = false;
                    mouseEnter = false;
                    Refresh();
                }
            }
            /// <summary>
            /// Keeps the tip informed that the pointer is on it. The first 11 pixels (x below 12)
            /// open the menu; anywhere else closes an open menu.
            /// </summary>
            protected override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseWheel (e);
                parentMouseMove.Invoke(parentTip, new object[]{e});
                if (e.X < imageWidth+1)
                {
                    ShowDropDown();
                    
                }
                else
                {
                    if (dropDown!=null)
                    {
                        DropDown.Hide();
                    }
                }
            }
            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                parentMouseDown.Invoke(parentTip, new object[]{e});
                mouseDown = true;
                Refresh();
            }
            /// <summary>
            /// Releasing over the strip opens the menu and releasing over the text closes it,
            /// matching the hover behaviour.
            /// </summary>
            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp (e);
                mouseDown = false;
                Refresh();
                if (e.X < imageWidth+1)
                {
                    ShowDropDown();
                }
                else if (dropDown!=null )
                {
                    DropDown.Hide();
                }
            }

            /// <summary>
            /// Hides the inherited Font so the embedded text box receives the same font.
            /// </summary>
            public new Font Font
            {
                get
                {
                    return base.Font;
                }
                set
                {
                    base.Font = value;
                    textBox1.Font = value;
                }
            }
            protected override void OnFontChanged(EventArgs e)
            {
                base.OnFontChanged (e);
                ResetTextControl();
            }
            protected override void OnResize(EventArgs e)
            {
                base.OnResize (e);
                ResetTextControl();
            }
            private void parent_LocationChanged(object sender, EventArgs e)
            {
                if (dropDown!=null)
                {
                    dropDown.Hide();
                }
            }
            private void parent_HideCompleted(object sender, EventArgs e)
            {
                if (dropDown!=null)
                {
                    dropDown.Hide();
                }
            }
            /// <summary>
            /// Opens below the control, or above it when the menu would pass the bottom of the
            /// working area. It does nothing when the menu is already visible.
            /// </summary>
            private void ShowDropDown()
            {
                if (dropDown == null || !DropDown.Visible)
                {
                    Point location = PointToScreen(new Point(Bounds.Left - 2, Bounds.Bottom - 1));

                    // Adjust Vertical position.
                    Rectangle workingArea = Screen.GetWorkingArea(this);
                    if (location.Y + DropDown.Height > workingArea.Bottom)
                    {
                        location = PointToScreen(new Point(Bounds.Left - 2, 0));
                        location.Y -=  DropDown.Height+1;
                    }

                    DropDown.Location = new Point(location.X, location.Y);
                    DropDown.Show();
                }
            }

            /// <summary>
            /// Converts text-box coordinates to this control's coordinates so the strip hit test
            /// works. Example: with the box at x 15, a click at box x 3 becomes x 18, outside the
            /// strip.
            /// </summary>
            private void textBox1_MouseDown(object sender, MouseEventArgs e)
            {
                Point ep = PointToClient(textBox1.PointToScreen(new Point(e.X, e.Y)));
                OnMouseDown(new MouseEventArgs(e.Button, e.Clicks, ep.X, ep.Y, e.Delta));
            }

            private void textBox1_MouseMove(object sender, MouseEventArgs e)
            {
                Point ep = PointToClient(textBox1.PointToScreen(new Point(e.X, e.Y)));
                OnMouseMove(new MouseEventArgs(e.Button, e.Clicks, ep.X, ep.Y, e.Delta));
            }
            private void textBox1_MouseLeave(object sender, EventArgs e)
            {
                OnMouseLeave(e);
            }
            
            /// <summary>
            /// Centres the text box vertically only when that moves it below y 1. Example: Height
            /// 22 with a 20-pixel box gives 0, so it stays put.
            /// </summary>
            private void ResetTextControl()
            {
                int top  = (Height - textBox1.Height)/2 - 1;
                if (top > 1)
                {
                    textBox1.Top = top;
                }
            }
            

            #region Drop Down inner classes.
            /// <summary>
            /// Base for the menu and viewer windows; it reports itself as always selectable.
            /// </summary>
            private class DropDownWindow : WndToolTipBase
            {
                // For making DropDownShown window always visible, even ( if you alt+tab during showing ). 
                [System.Runtime.InteropServices.DllImport("user32")]
                static extern int SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

                public DropDownWindow(Control owner) : base(owner)
                {
                    Visible = false;
                    SetParent(Handle, IntPtr.Zero);
                }

                protected internal override bool IsSelectable()
                {
                    return true;
                }
            }

            /// <summary>
            /// Fixed three-item menu. Hovering an item opens a 150x150 viewer beside it, to the
            /// right when that fits on screen and otherwise to the left.
            /// </summary>
            private class DropDownMenu : DropDownWindow
            {
                private String[] items = {"MultiLine", "RTF", "XML\\HTML"};
                private String rtf = null;
                private Uri uri;
                private String text = "";
                private int x = -1;
                private int y = -1;

                /// <summary>
                /// Uses the tip's owner as it is when the menu is first created.
                /// </summary>
                public DropDownMenu(WndToolTip toolTip) : base(toolTip.owner)
                {
                    parentTip = toolTip;
                    // After the pointer enters a viewer, this timer checks every 50 ms whether the
                    // pointer has left both the viewer and the menu.
                    hideViwer.Interval = 50;
                    hideViwer.Tick += new EventHandler(hideViwer_Tick);
                }

                private DropDownWindow htmlViwer;
                private DropDownWindow rtfViwer;
                private DropDownWindow textViwer;
                private DropDownWindow showingViwer;
                private WndToolTip parentTip;
                private bool rightDirection = true;
                private Size viwerSize = new Size(150,150);
                private System.Windows.Forms.Timer hideViwer = new System.Windows.Forms.Timer();

                /// <summary>
                /// Keeps only well-formed absolute URIs. It trims the text and turns doubled
                /// backslashes into single ones, then checks for an RTF header. If none is found,
                /// realValue's text is checked the same way. The stored text is finally the
                /// untrimmed original value.
                /// </summary>
                public override string Text
                {
                    get
                    {
                        return text;
                    }
                    set
                    {
                        rtf = null;
                        uri = null;
                        if (value != null)
                        {
                            UriTypeConverter conv = new UriTypeConverter();
                            uri = conv.ConvertFrom(value) as Uri;
                            if (uri == null || !uri.IsWellFormedOriginalString() || !uri.IsAbsoluteUri)
                                uri = null;

                            text = value.Trim();
                            text = text.Replace("\\\\", "\\");
                            if (text.StartsWith(@"{\rtf1") || text.StartsWith(@"\rtf1"))
                            {
                                rtf = text;
                            }
                            else
                                rtf=null;
                            
                        }

                        if ( rtf == null && parentTip != null && parentTip.realValue != null )
                        {
                            text = parentTip.realValue.ToString();
                            text = text.Trim();
                            text = text.Replace("\\\\", "\\");

                            if (text.StartsWith(@"{\rtf1") || text.StartsWith(@"\rtf1"))
                            {
                                rtf = text;
                            }
                        }
                        text = value;
                    }
                }

                /// <summary>
                /// Created on first use: a 150x150 window with a scrollable RichTextBoxEx inset by
                /// one pixel. Entering it starts the hideViwer polling.
                /// </summary>
                private DropDownWindow TextViwer
                {
                    get
                    {
                        if (textViwer == null)
                        {
                            textViwer = new DropDownWindow(parentTip.owner);
                            textViwer.BackColor = BackColor;
                            textViwer.Font = Font;
                            textViwer.Size = viwerSize;
                            textViwer.MouseEnter += new EventHandler(viwer_MouseEnter);
                            RichTextBoxEx RichText=new RichTextBoxEx();
                            textViwer.Controls.Add(RichText);
                            RichText.BackColor = BackColor;
                            RichText.ScrollBars = RichTextBoxScrollBars.Both;
                            RichText.Location =new Point(1,1);
                            RichText.Size = new Size(textViwer.Width-2,textViwer.Height-2);
                        }
                        return textViwer;
                    }
                }

                /// <summary>
                /// Same layout as TextViwer; ShowViwer fills it with RTF when available and with
                /// the plain text otherwise.
                /// </summary>
                private DropDownWindow RTFViwer
                {
                    get
                    {
                        if (rtfViwer == null)
                        {
                            rtfViwer = new DropDownWindow(parentTip.owner);
                            rtfViwer.BackColor = BackColor;
                            rtfViwer.Font = Font;
                            rtfViwer.Size = viwerSize;
                            rtfViwer.MouseEnter += new EventHandler(viwer_MouseEnter);
                            RichTextBoxEx RichText=new RichTextBoxEx();
                            rtfViwer.Controls.Add(RichText);
                            RichText.BackColor = BackColor;
                            RichText.Location =new Point(1,1);
                            RichText.ScrollBars = RichTextBoxScrollBars.Both;
                            RichText.Size = new Size(rtfViwer.Width-2,rtfViwer.Height-2);
                        }
                        return rtfViwer;
                    }
                }

                /// <summary>
                /// Created on first use: a window with an anchored WebBrowser inset by one pixel,
                /// navigated by ShowViwer.
                /// </summary>
                private DropDownWindow HTMLViwer
                {
                    get
                    {
                        if (htmlViwer == null)
                        {
                            htmlViwer = new DropDownWindow(parentTip.owner);
                            htmlViwer.BackColor = BackColor;
                            htmlViwer.Font = Font;
                            htmlViwer.Size = viwerSize;
                            htmlViwer.MouseEnter += new EventHandler(viwer_MouseEnter);
                            var test = new System.Windows.Forms.WebBrowser();
                            test.Name = "webBrowser1";
                            test.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
                            htmlViwer.Controls.Add(test);
                            test.Location =new Point(1,1);
                            test.Size = new Size(htmlViwer.Width-2,htmlViwer.Height-2);
                        }
                        return htmlViwer;
                    }
                }

                /// <summary>
                /// The third item is enabled only when a URI was detected.
                /// </summary>
                protected override void OnPaint(PaintEventArgs e)
                {
                    base.OnPaint(e);
                    for (int i = 0; i < items.Length; i++)
                    {
                        if (i == 2)
                            DrawItem(e.Graphics, i, items[i], uri != null);
                        else
                            DrawItem(e.Graphics, i, items[i], rtf != null || text != null || text != "");
                    }
                }

                private int itemHeight = 17;
                
                private int currentIndex = -1;
                /// <summary>
                /// Rows start at y 3 and are 17 pixels tall. Example: y = 25 gives (25 - 3) / 17 =
                /// 1, the RTF row. Integer division truncates toward zero, so y 0..2 also gives row
                /// 0. Refresh repaints the hover highlight.
                /// </summary>
                protected override void OnMouseMove(MouseEventArgs e)
                {
                    base.OnMouseMove (e);
                    x=e.X;
                    y=e.Y;
                    Refresh();
                    currentIndex = (y - 3) / itemHeight;
                    
                    if (currentIndex == 0 && text != null)
                    {
                        ShowViwer(TextViwer);
                    }
                    else 
                        if (currentIndex == 1)
                    {
                        if (rtf != null || text != null || text != "")
                        {
                            ShowViwer(RTFViwer);
                            return;
                        }
                    }
                    else 
                        if (currentIndex == 2 && uri != null)
                    {
                        ShowViwer(HTMLViwer);

                    }
                    else
                    {
                        HideAll();
                    }
                }

                /// <summary>
                /// The menu keeps its state when the pointer moved into the open viewer or is still
                /// on the hovered row.
                /// </summary>
                protected override void OnMouseLeave(EventArgs e)
                {
                    if (!IsMouseOnViewer())
                    {
                        x = -1;
                        y = -1;
                        Refresh();
                        HideAll();
                    }
                    base.OnMouseLeave (e);
                }

                /// <summary>
                /// Any show or hide of the menu also closes the open viewer.
                /// </summary>
                protected override void OnVisibleChanged(EventArgs e)
                {
                    base.OnVisibleChanged (e);
                    HideAll();
                }

                /// <summary>
                /// The size is always 90 x 56 (17 * 3 + 5) whatever is requested; only the position
                /// is honoured.
                /// </summary>
                protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
                {
                    base.SetBoundsCore (x, y, 90, itemHeight * items.Length + 5, specified);
                }

                /// <summary>
                /// These hide rather than override Hide and Show, so only calls made through a
                /// DropDownMenu reference toggle onDropDown and pause the tip's hide timers.
                /// </summary>
                public new void Hide()
                {
                    parentTip.onDropDown = false;
                    base.Hide ();
                }

                public new void Show()
                {
                    parentTip.onDropDown = true;

                    Rectangle rect = RectangleToScreen(ClientRectangle);

                    Rectangle workingArea = Screen.GetWorkingArea(this);
                    // Viewers open to the right only if the menu's right edge plus the 150-pixel
                    // viewer and 3 pixels fit in the working area.
                    rightDirection = rect.Right + viwerSize.Width+3 < workingArea.Right;
                    base.Show ();
                }
                
                /// <summary>
                /// True while a viewer is visible and the pointer is inside it or strictly inside
                /// the hovered row's 17-pixel band.
                /// </summary>
                private bool IsMouseOnViewer()
                {
                    if (showingViwer != null && showingViwer.Visible)
                    {
                        int index = GetItemTop(currentIndex);
                        Point p = PointToClient(Control.MousePosition);
                        if (showingViwer.RectangleToScreen(showingViwer.ClientRectangle).Contains(Control.MousePosition) || (p.Y > index && p.Y < index + itemHeight))
                        {
                            return true;
                        }
                    }
                    return false;
                }
                
                private void viwer_MouseEnter(object sender, EventArgs e)
                {
                    hideViwer.Stop();
                    hideViwer.Start();
                }

                /// <summary>
                /// Once the pointer is outside both windows, the timer stops and the whole menu
                /// closes through DropDownMenu.Hide, which clears onDropDown; the visibility change
                /// also hides the viewer.
                /// </summary>
                private void hideViwer_Tick(object sender, EventArgs e)
                {
                    Rectangle viwerRect = showingViwer.RectangleToScreen(showingViwer.ClientRectangle);
                    Rectangle ddRect = RectangleToScreen(ClientRectangle);
                    if (!viwerRect.Contains(Control.MousePosition) && !ddRect.Contains(Control.MousePosition))
                    {
                        hideViwer.Enabled = false;
                        Hide();
                    }
                }

                /// <summary>
                /// Rows start at y 2, 19 and 36 for items 0, 1 and 2.
                /// </summary>
                private int GetItemTop(int index)
                {
                    return index * itemHeight + 2;
                }

                /// <summary>
                /// The highlight is drawn only when the pointer is inside an enabled row. The label
                /// starts at x 3, or x 12 to make room for a left arrow. The arrow points toward
                /// the side where viewers open; at width 90 a right arrow has its tip at x 85 and
                /// its base at x 82, centred at top + 9.
                /// </summary>
                private void DrawItem(Graphics g, int index, String text, bool enabled)
                {
                    int top = GetItemTop(index);
                    if (x > -1 && y > -1 && y > top && y < top+itemHeight)
                    {
                        if (enabled)
                        {
                            Color color = ControlPaint.Dark(BackColor, 0.01f);
                            Rectangle rect = new Rectangle(2,top,Width-5,itemHeight);
                            using (System.Drawing.Drawing2D.LinearGradientBrush brush= Weltador.Elredor.Windows.Forms.Interfaces.ElredorLinearGradientBrushFactory.CreateLinearGradientBrush(new Point(1,top),new Point(1,top+itemHeight), BackColor, color))
                                g.FillRectangle(brush, rect);
                            color = ControlPaint.Dark(BackColor, 0.05f);
                            g.DrawRectangle(new Pen(color), rect);
                        }
                    }
                    int arrowPos = rightDirection ? 3 : 12;

                    if (enabled)
                    {
                        g.DrawString(text, Font, Brushes.Black, arrowPos, top + 3);
                    }
                    else
                    {
                        g.DrawString(text, Font, Brushes.DimGray, arrowPos, top + 3);
                    }
                    
                    arrowPos = Width - 8;
                    int arrowY = top + itemHeight/2+1;
                    Point[] points;
                    if (!rightDirection)
                    {
                        arrowPos = 6;
                        Point[] leftArrow = {new Point(arrowPos,arrowY),new Point(arrowPos+3,arrowY-3),new Point(arrowPos+3,arrowY+3),new Point(arrowPos,arrowY)};
                        points = leftArrow;
                    }
                    else
                    {
                        Point[] rightArrow = {new Point(arrowPos+3,arrowY),new Point(arrowPos,arrowY-3),new Point(arrowPos,arrowY+3),new Point(arrowPos+3,arrowY)};
                        points = rightArrow;
                    }
                    using (SolidBrush darkColorBrush = new SolidBrush( ControlPaint.Dark(BackColor, 0.3f)))
                    g.FillPolygon(darkColorBrush, points);
                }

                /// <summary>
                /// Content is loaded only when the viewer was hidden. Comparing with the backing
                /// fields identifies viewers created through the lazy properties. The browser
                /// navigates only when the URL changes.
                /// </summary>
                private void ShowViwer(DropDownWindow viwer)
                {
                    if (!viwer.Visible)
                    {
                        if (viwer == textViwer)
                        {
                            RichTextBoxEx text=(RichTextBoxEx)viwer.Controls[0];
                            text.Text = this.text;
                        }
                        else if (viwer == rtfViwer)
                        {
                            RichTextBoxEx rtf=(RichTextBoxEx)viwer.Controls[0];
                            if (this.rtf != null)
                                rtf.Rtf = this.rtf;
                            else
                                rtf.Text = this.text;
                        }
                        else if (viwer == htmlViwer)
                        {
                          System.Windows.Forms.WebBrowser html=(System.Windows.Forms.WebBrowser)viwer.Controls[0];
                            if (uri == null || html.Url == null || (html.Url != null && uri.ToString() != html.Url.ToString()))
                                html.Url = uri;
                        }

                        int y = GetItemTop(currentIndex);
                        Rectangle rect = RectangleToScreen(ClientRectangle);
                        // Aligns the viewer with the hovered row, overlapping the menu edge by one
                        // pixel on the right, or placing it flush to the left when opening
                        // leftward.
                        Point location = new Point(rect.Right-1, rect.Top+y);
                        if (!rightDirection)
                        {
                            location = new Point(rect.Left - viwerSize.Width+1, rect.Top + y);
                        }

                        Rectangle workingArea = Screen.GetWorkingArea(this);
                        // Only the bottom edge is clamped; the viewer is lifted until it ends at
                        // the working area's bottom.
                        if (location.Y + viwer.Height> workingArea.Bottom)
                        {
                            location.Y = workingArea.Bottom - viwer.Height;
                        }

                        viwer.Location = location;
                        viwer.Show();
                        // The previous viewer is hidden only after the new one is shown, so
                        // exactly one stays open.
                        if (showingViwer!=null && showingViwer!=viwer)
                        {
                            showingViwer.Hide();
                        }
                        showingViwer = viwer;
                    }
                }

                private void HideAll()
                {
                    if (showingViwer!=null)
                    {
                        showingViwer.Hide();
                    }
                }
            }
            #endregion
        }
        #endregion
    }
}
