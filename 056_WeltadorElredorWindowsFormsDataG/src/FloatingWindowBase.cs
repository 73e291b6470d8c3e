using System;
using System.Drawing;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    /// <summary>
    /// Borderless pop-up window that hangs under a grid cell or editor and shows one control
    /// (FloatingControl) filling it. When there is no room below the owner on the screen, the
    /// window opens above it, OwnerHeight higher.
    /// </summary>
    public class FloatingWindowBase : Form
    {
        private Control floatingControl;
        private bool showMaximizer;
        private int ownerHeight;

        public FloatingWindowBase()
        {
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ControlBox = false;
            Text = "";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            KeyPreview = true;
            SizeGripStyle = SizeGripStyle.Hide;
        }

        /// <summary>
        /// The control shown in the window; it fills the window.
        /// </summary>
        public Control FloatingControl
        {
            get { return floatingControl; }
            set
            {
                if (floatingControl != null && floatingControl != value)
                    Controls.Remove(floatingControl);
                floatingControl = value;
                if (value != null)
                {
                    value.Dock = DockStyle.Fill;
                    if (!Controls.Contains(value))
                        Controls.Add(value);
                }
            }
        }

        /// <summary>
        /// Shows a size grip so the user can resize the window.
        /// </summary>
        public bool ShowMaximizer
        {
            get { return showMaximizer; }
            set
            {
                showMaximizer = value;
                SizeGripStyle = value ? SizeGripStyle.Show : SizeGripStyle.Hide;
            }
        }

        /// <summary>
        /// Height of the owner (cell or editor) the window hangs under.
        /// </summary>
        public int OwnerHeight
        {
            get { return ownerHeight; }
            set { ownerHeight = value; }
        }

        /// <summary>
        /// Shows the window modally under an owner of the given height.
        /// </summary>
        public DialogResult ShowDialog(IWin32Window owner, int ownerHeight)
        {
            OwnerHeight = ownerHeight;
            return ShowDialog(owner);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Hiding a window shown with ShowDialog ends its dialog, as on .NET (Mono keeps the
            // modal loop, and the owner disabled, while the window is hidden).
            if (!Visible && Modal)
                DialogResult = DialogResult.Cancel;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Rectangle screen = Screen.FromPoint(Location).WorkingArea;
            // No room below the owner: open above it instead.
            if (Bottom > screen.Bottom && Top - Height - OwnerHeight >= screen.Top)
                Top = Top - Height - OwnerHeight;
            if (Right > screen.Right)
                Left = Math.Max(screen.Left, screen.Right - Width);
        }
    }
}
