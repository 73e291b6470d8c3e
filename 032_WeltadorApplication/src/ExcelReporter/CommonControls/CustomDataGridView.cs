/*
 * A DataGridView subclass that applies a fixed spreadsheet look: visual-style headers are turned
 * off, and a single font, border and cell, row-header and column-header styles are set. Both
 * constructors run the same setup in the same order, so a change to one should be mirrored in the
 * other. The column header background follows ThemeManager at construction and later follows the
 * static DataGridColorChanged event on ColorControlDialog. The header text colour is picked as
 * black or white from that background's luminance. Dispose removes the event handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Application.ExcelReporter.UIControls;

namespace Weltador.Application.ExcelReporter.CommonControls
{
    public class CustomDataGridView : DataGridView
    {
        private System.ComponentModel.IContainer components;
        DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
        /// <summary>
        /// Read once when the grid is created; after that, only the colour-changed event replaces
        /// it.
        /// </summary>
        Color DataGridHeaderColor = ThemeManager.DataGridHeaderColor;
        /// <summary>
        /// The initial White never shows, because SetDefaultHeaderStyle recomputes it from the
        /// header colour during construction.
        /// </summary>
        Color DataGriForeColor = Color.White;

        #region constructor

        public CustomDataGridView()
        {
            InitializeComponent();
            SetStyle();
            SetDefaultHeaderStyle();
            SetDefaultCellStyle();
            SetRowHeaders();

            // The event is static, so it keeps a reference to this grid until Dispose removes the
            // handler.
            ColorControlDialog.DataGridColorChanged += ColorControlDialog_DataGridColorChanged;
        }

        public CustomDataGridView(IContainer container)
        {
            // Registering with the container lets the container dispose this grid along with its
            // other components.
            container.Add(this);
            InitializeComponent();
            SetStyle();
            SetDefaultHeaderStyle();
            SetDefaultCellStyle();
            SetRowHeaders();

            ColorControlDialog.DataGridColorChanged += ColorControlDialog_DataGridColorChanged;
        }

        private void ColorControlDialog_DataGridColorChanged(Color color)
        {
            // The colour is stored before the style is rebuilt because SetDefaultHeaderStyle reads
            // this field. Refresh then repaints the headers with the new colour.
            DataGridHeaderColor = color;
            SetDefaultHeaderStyle();
            this.Refresh();
        }

        #endregion

        #region Spreadsheet Grid style methods

        private void SetStyle()
        {
            // Set default grid styles
            this.EnableHeadersVisualStyles = false;
            this.BorderStyle = BorderStyle.Fixed3D;
            this.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            this.GridColor = Color.Gainsboro;
            this.RowHeadersVisible = true;
        }

        private void SetDefaultCellStyle()
        {
            DataGridViewCellStyle _style = new DataGridViewCellStyle();

            _style.Font = new Font(new FontFamily("Microsoft Sans Serif"), 8.25F);
            _style.BackColor = SystemColors.Window;
            _style.ForeColor = SystemColors.ControlText;
            _style.SelectionBackColor = SystemColors.MenuBar;
            _style.SelectionForeColor = SystemColors.ControlText;
            _style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            _style.WrapMode = DataGridViewTriState.True;

            // A new style object is assigned rather than the existing one being edited, so the
            // whole default cell style is replaced.
            this.DefaultCellStyle = _style;
        }

        private void SetRowHeaders()
        {
            this.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.ShowEditingIcon = false;
            this.ShowRowErrors = false;

            SetRowHeaderDefaultStyle();
        }

        private void SetRowHeaderDefaultStyle()
        {
            DataGridViewCellStyle _style = new DataGridViewCellStyle();

            _style.Font = new Font(new FontFamily("Microsoft Sans Serif"), 8.25F);
            _style.BackColor = Color.WhiteSmoke;
            _style.ForeColor = SystemColors.ControlText;
            _style.SelectionBackColor = SystemColors.MenuBar;
            _style.SelectionForeColor = SystemColors.ControlText;
            _style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            _style.WrapMode = DataGridViewTriState.True;

            this.RowHeadersDefaultCellStyle = _style;
        }

        public void SetDefaultHeaderStyle()
        {
            // The foreground is recomputed on every call so that it always matches the current
            // header background.
            DataGriForeColor = ContrastColor(DataGridHeaderColor);
            DataGridViewCellStyle _style = new DataGridViewCellStyle();
            _style.BackColor = DataGridHeaderColor;
            _style.ForeColor = DataGriForeColor;
            _style.SelectionBackColor = DataGridHeaderColor;
            _style.SelectionForeColor = DataGriForeColor;
            _style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            _style.WrapMode = DataGridViewTriState.True;
            _style.Font = new Font(new FontFamily("Microsoft Sans Serif"), 8.25F);
            // Selection colours equal the normal colours, so selected column headers look the same
            // as unselected ones.
            this.ColumnHeadersDefaultCellStyle = _style;
        }

        private Color ContrastColor(Color color)
        {
            int shade = 0;

            // Counting the perceptive luminance - human eye favors green color... 
            double luminance = (0.299 * Convert.ToInt32(color.R) + 0.587 * Convert.ToInt32(color.G) + 0.114 * Convert.ToInt32(color.B)) / 255;

            // A luminance of exactly 0.7 is not greater than 0.7, so it gets white text.
            if (luminance > 0.7)
            {
                shade = 0; // bright colors - black font
            }
            else
            {
                shade = 255; // dark colors - white font
            }

            // The three-argument overload makes a fully opaque grey, here either pure black or
            // pure white.
            return Color.FromArgb(shade, shade, shade);
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribing here releases the static event's hold on this grid.
                ColorControlDialog.DataGridColorChanged -= ColorControlDialog_DataGridColorChanged;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
