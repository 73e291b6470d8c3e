using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Weltador.Application.ExcelReporter.CommonControls
{
    /// <summary>
    /// Tells the owner of a select-all header checkbox the state the user clicked it to.
    /// </summary>
    public delegate void CheckBoxClickedHandler(bool state);

    /// <summary>
    /// Column header cell that draws a select-all checkbox in its middle. A click on the box
    /// toggles it and raises OnCheckBoxClicked with the new state, unless DisableChecked is set.
    /// Setting Checked only repaints and raises nothing.
    /// </summary>
    public class DatagridViewCheckBoxHeaderCell : DataGridViewColumnHeaderCell
    {
        private bool isChecked;
        private Point checkBoxLocation;
        private Size checkBoxSize;
        private Point cellLocation;

        public event CheckBoxClickedHandler OnCheckBoxClicked;

        public DatagridViewCheckBoxHeaderCell(bool isChecked)
        {
            this.isChecked = isChecked;
        }

        /// <summary>
        /// State of the header checkbox.
        /// </summary>
        public bool Checked
        {
            get { return isChecked; }
            set
            {
                isChecked = value;
                if (DataGridView != null && ColumnIndex >= 0)
                {
                    DataGridView.InvalidateCell(this);
                }
            }
        }

        /// <summary>
        /// When set, the checkbox is drawn disabled and clicks do not change it.
        /// </summary>
        public bool DisableChecked { get; set; }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue,
                errorText, cellStyle, advancedBorderStyle, paintParts);

            CheckBoxState state;
            if (DisableChecked)
            {
                state = isChecked ? CheckBoxState.CheckedDisabled : CheckBoxState.UncheckedDisabled;
            }
            else
            {
                state = isChecked ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal;
            }
            checkBoxSize = CheckBoxRenderer.GetGlyphSize(graphics, state);
            checkBoxLocation = new Point(cellBounds.Location.X + (cellBounds.Width - checkBoxSize.Width) / 2,
                                         cellBounds.Location.Y + (cellBounds.Height - checkBoxSize.Height) / 2);
            cellLocation = cellBounds.Location;
            CheckBoxRenderer.DrawCheckBox(graphics, checkBoxLocation, state);
        }

        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // e.Location is relative to the cell, the box location to the grid.
            Point click = new Point(e.X + cellLocation.X, e.Y + cellLocation.Y);
            if (!DisableChecked &&
                click.X >= checkBoxLocation.X && click.X <= checkBoxLocation.X + checkBoxSize.Width &&
                click.Y >= checkBoxLocation.Y && click.Y <= checkBoxLocation.Y + checkBoxSize.Height)
            {
                Checked = !isChecked;
                if (OnCheckBoxClicked != null)
                {
                    OnCheckBoxClicked(isChecked);
                }
            }
            base.OnMouseClick(e);
        }
    }
}
