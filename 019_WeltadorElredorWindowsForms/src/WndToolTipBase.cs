namespace Weltador.Elredor.Windows.Forms
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>Represent WndToolTipBase class.</summary>
	internal class WndToolTipBase : PictureBox
    {
        internal Control owner;

        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, uint msg, int wParam, int lParam);

        /// <summary>
        /// Intial the WndToolTipBase class.
        /// </summary>
        public WndToolTipBase() : base()
        {
            // A tip that cannot be selected never takes focus from the field under the mouse.
            SetStyle(ControlStyles.Selectable, false);
            Visible = false;
        }

        /// <summary>
        /// Intial the WndToolTipBase class by call the WndToolTipBase and call the owner class.
        /// </summary>
        /// <param name="owner">This object of the WndToolTipBase</param>
        public WndToolTipBase(Control owner) : this()
        {
            this.owner = owner;
        }

        /// <summary>
        /// Paint on the tooltip.
        /// </summary>
        /// <param name="e">PaintEventArgs to specify the paintevent of the tooltip</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// Send the message to this class.
        /// </summary>
        /// <param name="m">Message type to specify the event of the message</param>
        protected override void WndProc(ref Message m) 
        {
            const int WM_NCACTIVATE = 0x0086;

            bool transparent = SetTransparent(ref m); 
            // When the tip would be activated, the owner's form is told it is still active, so its
            // title bar does not look inactive while the tip is shown.
            if(m.Msg == WM_NCACTIVATE && m.WParam != IntPtr.Zero && owner != null)
            {
                Form parent = owner.FindForm();
                if(parent != null)
                {
                	// The message is forwarded and not passed on, so the tip window does not
                	// process the activation itself.
                	SendMessage(parent.Handle, WM_NCACTIVATE, 1, 0);
                    return;
                }
            }
            if(transparent)
            {
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Create the parameters for this tooltip class.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                const int CS_DROPSHADOW = 0x00020000;
                const int WS_EX_TOOLWINDOW = 0x80;
                const int WS_EX_TOPMOST = 0x00000008;
                const int WS_EX_NOACTIVATE = 0x8000000;
                // The 0x80000000 popup bit does not fit in a positive int, so it is written as its
                // negative signed value.
                const int WS_POPUP = -2147483648; //0x80000000;

                CreateParams cp = base.CreateParams;
                cp.Style |= WS_POPUP;
                // No activation, tool window and topmost together keep the tip above other
                // windows, out of the taskbar, and from taking focus.
                cp.ExStyle |= WS_EX_NOACTIVATE | WS_EX_TOOLWINDOW | WS_EX_TOPMOST;
                if (IsDropShadowSupported) {//If DropShaow is supported, add the feature
                    cp.ClassStyle |= CS_DROPSHADOW;
                }
                return cp;
            }
        }

        /// <summary>
        /// Virtual function to specify wheater this tooltip is selectable or not.
        /// </summary>
        /// <returns>true if it is selectable</returns>
        protected internal virtual bool IsSelectable()
        {
            return false;
        }

        /// <summary>
        /// Makes the tooltip transparent to mouse hit tests when it is not selectable.
        /// </summary>
        /// <param name="m">Message to specify the message info</param>
        /// <returns>true if the message was handled</returns>
        private bool SetTransparent(ref Message m)
        {
            const int hitTransparent = -1;
            const int WM_NCHITTEST = 0x84;
            if (m.Msg == WM_NCHITTEST && !IsSelectable())
            {
                // Returning HTTRANSPARENT (-1) lets mouse input fall through to the window below,
                // so a non-selectable tip never takes over mouse events from its control.
                m.Result = (IntPtr)hitTransparent;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets wheather the drop shadow is supported.
        /// </summary>
        private bool IsDropShadowSupported
        {
            get
            {
                OperatingSystem os = Environment.OSVersion;
                bool isRunningOnNT = os.Platform == System.PlatformID.Win32NT;
                // Drop shadows are requested only on NT-based Windows with version 5.1 or later.
                return (isRunningOnNT && !(os.Version.CompareTo(new Version(5, 1, 0, 0)) < 0));
            }           
        }
    }
}
