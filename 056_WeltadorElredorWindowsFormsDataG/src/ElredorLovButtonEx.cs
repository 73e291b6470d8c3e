/*
 * Grid variant of the list-of-values button that makes the base PaintButton routine callable
 * inside the assembly, for any Graphics and bounds.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Weltador.Elredor.Windows.Forms.CommonControls;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    internal class ElredorLovButtonEx : ElredorLovButton
    {
        internal void PaintButtonEx(Graphics g, Rectangle bounds)
        {
            base.PaintButton(g, bounds);
        }

        public ElredorLovButtonEx()
            : base()
        { }
    }
}
