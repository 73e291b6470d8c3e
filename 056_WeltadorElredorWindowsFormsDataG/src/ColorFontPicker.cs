/*
 * Owner-drawn sample box that works in one of two modes chosen by IsColorPicker: it either fills
 * itself with Color or writes the name and point size of RangeFont in that font. A click opens the
 * matching standard dialog, seeded with the current value. An OK result goes back through the
 * property setter, whose Invalidate repaints the sample.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    /// <summary>
    /// Shows a colour (IsColorPicker) or a font as a sample; a click opens the colour or font
    /// dialog to change it.
    /// </summary>
    [ToolboxItem(false)]
    internal class ColorFontPicker : UserControl
    {
        private bool isColorPicker = true;
        private Color color = Color.Black;
        private Font rangeFont;

        public ColorFontPicker()
        {
            // UserPaint and AllPaintingInWmPaint leave all drawing to OnPaint, and ResizeRedraw
            // repaints on every resize because the sample and border follow the control size.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
            Size = new Size(120, 21);
            Cursor = Cursors.Hand;
        }

        [DefaultValue(true)]
        public bool IsColorPicker
        {
            get { return isColorPicker; }
            set { isColorPicker = value; Invalidate(); }
        }

        public Color Color
        {
            get { return color; }
            set { color = value; Invalidate(); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Font RangeFont
        {
            get { return rangeFont; }
            set { rangeFont = value; Invalidate(); }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (isColorPicker)
            {
                using (ColorDialog dialog = new ColorDialog())
                {
                    dialog.Color = color;
                    if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                        Color = dialog.Color;
                }
            }
            else
            {
                using (FontDialog dialog = new FontDialog())
                {
                    // When no RangeFont was set, the control's own Font is offered and, after OK,
                    // stored as RangeFont.
                    dialog.Font = rangeFont ?? Font;
                    if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                        RangeFont = dialog.Font;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Width - 1 and Height - 1 keep the one-pixel border inside the client area: at the
            // default 120 x 21 size the rectangle runs from (0,0) to (119,20).
            Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
            if (isColorPicker)
            {
                using (SolidBrush brush = new SolidBrush(color))
                    e.Graphics.FillRectangle(brush, rect);
            }
            else
            {
                e.Graphics.FillRectangle(SystemBrushes.Window, rect);
                Font font = rangeFont ?? Font;
                // The sample text is the font's name, a comma and its size in points, drawn in
                // that font and cut with an ellipsis if it is wider than the box.
                TextRenderer.DrawText(e.Graphics, font.Name + ", " + font.SizeInPoints + "pt", font, rect, ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
            e.Graphics.DrawRectangle(SystemPens.ControlDark, rect);
        }
    }
}
