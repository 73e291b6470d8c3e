using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Weltador.Application.ExcelReporter.UIControls
{
    /// <summary>
    /// Colours and states shared by the panes' title bars and grids.
    /// </summary>
    public static class ThemeManager
    {
        public enum TitleBarStatus { collapsed, expanded, stable }

        public static Color WELTADORPurple = Color.FromArgb(90, 40, 120);
        public static Color WELTADORPurpleLight = Color.FromArgb(200, 180, 220);
        public static Color DataGridHeaderColor = WELTADORPurple;
    }

    /// <summary>
    /// Raises the grid colour change to every grid that listens.
    /// </summary>
    public static class ColorControlDialog
    {
        public delegate void DataGridColorChangedHandler(Color color);

        public static event DataGridColorChangedHandler DataGridColorChanged;

        public static void SetDataGridColor(Color color)
        {
            ThemeManager.DataGridHeaderColor = color;
            if (DataGridColorChanged != null)
                DataGridColorChanged(color);
        }
    }

    /// <summary>
    /// Title bar button of an accordion section; it shows whether the section is expanded.
    /// </summary>
    public class TitleButton : Button
    {
        public TitleButton(IContainer container)
        {
            container.Add(this);
            TextAlign = ContentAlignment.MiddleLeft;
        }

        public ThemeManager.TitleBarStatus Status { get; private set; }

        public void SetAccordionImageAndStatus(ThemeManager.TitleBarStatus status)
        {
            Status = status;
            ImageAlign = ContentAlignment.MiddleRight;
            Image = null;
            // A stable bar (no accordion) shows no arrow.
            string text = (Text ?? string.Empty).TrimStart('\u25B2', '\u25BC', ' ');
            Text = status == ThemeManager.TitleBarStatus.stable ? text : (status == ThemeManager.TitleBarStatus.expanded ? "\u25B2 " : "\u25BC ") + text;
        }
    }
}
