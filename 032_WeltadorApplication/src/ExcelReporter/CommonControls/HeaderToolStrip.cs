using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Weltador.Application.ExcelReporter.CommonControls
{
    public enum HeaderStyle { Large, Small }

    /// <summary>
    /// Tool strip at the head of a pane; the small style uses a smaller font.
    /// </summary>
    public class HeaderToolStrip : ToolStrip
    {
        private HeaderStyle headerStyle = HeaderStyle.Large;

        public HeaderToolStrip(IContainer container)
        {
            container.Add(this);
        }

        public HeaderStyle HeaderStyle
        {
            get { return headerStyle; }
            set
            {
                headerStyle = value;
                Font = new Font(Font.FontFamily, value == HeaderStyle.Small ? 8.25f : 11.25f, FontStyle.Bold);
            }
        }
    }
}
