/*
 * Adds a DataGridView button column whose cells each carry an Enabled flag. The column installs
 * the custom cell as its template, so the grid's new cells are clones of it. While Enabled is
 * true, each cell leaves painting and click handling to the base button. When it is false, the
 * cell draws its own greyed button and drops content clicks. Setting the flag only stores it and
 * does not repaint the cell.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Weltador.Application.ExcelReporter.ReportDesigner
{
    /// <summary>
    /// A button column whose cells can be disabled one by one (DataGridViewDisableButtonCell.Enabled).
    /// </summary>
    public class DataGridViewDisableButtonColumn : DataGridViewButtonColumn
    {
        public DataGridViewDisableButtonColumn()
        {
            // Every cell the grid creates for this column starts from this template, so all of
            // them start out enabled.
            this.CellTemplate = new DataGridViewDisableButtonCell();
        }
    }

    /// <summary>
    /// A button cell that paints itself greyed out and raises no content click while disabled.
    /// </summary>
    public class DataGridViewDisableButtonCell : DataGridViewButtonCell
    {
        /// <summary>
        /// Defaults to true, so a cell acts as a plain button until it is disabled.
        /// </summary>
        private bool enabledValue = true;

        public bool Enabled
        {
            get { return this.enabledValue; }
            set { this.enabledValue = value; }
        }

        /// <summary>
        /// Clone must copy Enabled, since the grid builds new rows' cells by cloning the template.
        /// </summary>
        public override object Clone()
        {
            DataGridViewDisableButtonCell cell = (DataGridViewDisableButtonCell)base.Clone();
            cell.Enabled = this.enabledValue;
            return cell;
        }

        protected override void OnContentClick(DataGridViewCellEventArgs e)
        {
            if (this.enabledValue)
            {
                base.OnContentClick(e);
            }
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates elementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            if (this.enabledValue)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText,
                    cellStyle, advancedBorderStyle, paintParts);
                // Returning here stops the disabled drawing below from painting over the base
                // rendering.
                return;
            }

            // Disabled: background, border and a greyed button with the text in the disabled colour.
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                using (SolidBrush cellBackground = new SolidBrush(cellStyle.BackColor))
                {
                    graphics.FillRectangle(cellBackground, cellBounds);
                }
            }
            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
            {
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }

            // The button sits inside the cell's borders. For example, a cell at (0,0,100,22) with
            // right and bottom borders of 1 and no left or top border gives a button at
            // (0,0,99,21).
            Rectangle buttonArea = cellBounds;
            Rectangle buttonAdjustment = this.BorderWidths(advancedBorderStyle);
            buttonArea.X += buttonAdjustment.X;
            buttonArea.Y += buttonAdjustment.Y;
            buttonArea.Height -= buttonAdjustment.Height;
            buttonArea.Width -= buttonAdjustment.Width;
            // Unlike the background and border, the button and its text are drawn whatever
            // paintParts asks for.
            ButtonRenderer.DrawButton(graphics, buttonArea, PushButtonState.Disabled);

            // Only a string formatted value is shown, so null, empty or non-string values leave
            // the button blank.
            string text = formattedValue as string;
            if (!string.IsNullOrEmpty(text))
            {
                // Uses the grid's font rather than cellStyle.Font.
                TextRenderer.DrawText(graphics, text, this.DataGridView.Font, buttonArea, SystemColors.GrayText);
            }
        }
    }
}
