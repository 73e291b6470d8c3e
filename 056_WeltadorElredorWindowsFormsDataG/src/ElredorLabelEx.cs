/*
 * Grid label that accepts a transparent background color and draws with the standard flat style.
 */
using System.Windows.Forms;
using Weltador.Elredor.Windows.Forms.CommonControls;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    internal class ElredorLabelEx : ElredorLabel
    {
        public ElredorLabelEx()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.FlatStyle = FlatStyle.Standard;
        }
    }
}
