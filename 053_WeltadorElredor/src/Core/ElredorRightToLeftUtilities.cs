using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Weltador.Elredor.Core
{
    /// <summary>
    /// Right-to-left layout for the current UI culture: applies it to forms and controls and
    /// mirrors coordinates of controls laid out right to left.
    /// </summary>
    public static class ElredorRightToLeftUtilities
    {
        private const int WS_EX_LAYOUTRTL = 0x400000;
        private const int WS_EX_NOINHERITLAYOUT = 0x100000;

        /// <summary>
        /// True when the current UI culture reads right to left.
        /// </summary>
        public static bool IsRightToLeft
        {
            get { return CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft; }
        }

        /// <summary>
        /// Lays out the control (and a form's layout) right to left when the culture reads so.
        /// </summary>
        public static void ApplyDirection(Control control)
        {
            if (IsRightToLeft)
            {
                control.RightToLeft = RightToLeft.Yes;
                Form form = control as Form;
                if (form != null)
                {
                    form.RightToLeftLayout = true;
                }
            }
        }

        /// <summary>
        /// Adds the mirrored-layout window styles.
        /// </summary>
        public static CreateParams AppendStyles(CreateParams createParams)
        {
            createParams.ExStyle |= WS_EX_LAYOUTRTL | WS_EX_NOINHERITLAYOUT;
            return createParams;
        }

        /// <summary>
        /// Mirrors an x coordinate of a control laid out right to left; others keep it.
        /// </summary>
        public static int Transform(int x, Control control)
        {
            return control.RightToLeft == RightToLeft.Yes ? control.ClientSize.Width - x : x;
        }

        public static Rectangle Transform(Rectangle rectangle, Control control)
        {
            if (control.RightToLeft != RightToLeft.Yes)
            {
                return rectangle;
            }
            return new Rectangle(control.ClientSize.Width - rectangle.Right, rectangle.Y, rectangle.Width, rectangle.Height);
        }

        public static Point TransformX(Point point, Control control)
        {
            return new Point(Transform(point.X, control), point.Y);
        }

        public static MouseEventArgs TransformX(MouseEventArgs e, Control control)
        {
            return new MouseEventArgs(e.Button, e.Clicks, Transform(e.X, control), e.Y, e.Delta);
        }
    }
}
