/*
 * Edits and draws a boolean cell as a checkbox image followed by the And text for true or the Or
 * text for false. As an editor control it keeps its state in bChecked, flips it on each click and
 * raises DataGridEditorValueChanged. A null or empty incoming value marks it empty, which hides
 * the drawing and makes clicks do nothing. For cells that are not being edited, CellCustomPaint
 * draws the same picture straight into the cell rectangle, and SetCellNextValue toggles the cell
 * value on a hit or a forced change. Both paint paths and the hit test use the same centring
 * formula, so they must change together.
 */
using Weltador.Elredor.Core;
using Weltador.Elredor.Windows.Forms.DataGrid.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    class CombinationEditor : UserControl, IElredorDataGridEditorCellCustomPaint, IElredorDataGridEditorText
    {
        bool bChecked;

        /// <summary>
        /// True when the last CellValue was null or an empty string. The control then paints
        /// nothing and ignores clicks.
        /// </summary>
        bool isEmpty;

        public CombinationEditor()
        {
            // The control is drawn by its own code with double buffering, since OnPaint draws all
            // of its content.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            InitializeComponent();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // The label is drawn with Font, so a font change needs a repaint.
            Refresh();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (!isEmpty)
            {
                bChecked = !bChecked;
                Refresh();
                if (DataGridEditorValueChanged != null)
                    DataGridEditorValueChanged(this, e);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!isEmpty)
            {
                Image image = bChecked ? ElredorGridCheckBox.Renderer.ImageTrue : ElredorGridCheckBox.Renderer.ImageFalse;
                // Centres the image plus a 20-pixel allowance for the label. With Width 104 and a
                // 13-pixel image, x = (104 - 13 - 20) / 2 = 35.
                int x = (Width - image.Width - 20) / 2;
                int y = (Height - image.Height) / 2;

                e.Graphics.DrawImage(image, x, y);
                e.Graphics.DrawString(bChecked ? Resources.And : Resources.Or, Font, Brushes.Black, x + image.Width, y);
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CombinationEditor
            // 
            this.Name = "CombinationEditor";
            this.Size = new System.Drawing.Size(104, 48);
            this.ResumeLayout(false);

        }
        #endregion

        #region IElredorDataGridEditor Members

        public virtual event EventHandler DataGridEditorValueChanged;

        #endregion

        #region IElredorDataGridEditor Members


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual object CellValue
        {
            get
            {
                // Returns the last bool even when isEmpty is set, so an emptied editor still
                // reports its previous state.
                return bChecked;
            }

            set
            {
                isEmpty = false;
                if (value != null && !ElredorString.IsEmpty(value.ToString()))
                {
                    // Any non-empty value that is not a boxed bool throws InvalidCastException
                    // here.
                    bChecked = (bool)value;
                }
                else
                {
                    isEmpty = true;
                }
                Refresh();
            }
        }

        #endregion

        #region IElredorDataGridEditorText Members

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual int CursorPosition
        {
            // Always -1, and the setter ignores its value, because no text caret is kept.
            get { return -1; }
            set { }
        }

        #endregion

        #region IElredorDataGridEditorCellCustomPaint Members

        public virtual ElredorDataGridCustomCellDrawStyle CellCustomPaint(Core.ElredorRTLGraphics g, Rectangle rect, ElredorDataGridCell cell, bool isSelected)
        {
            object value = cell.Value;
            // Values that are not bool, null included, draw nothing.
            if (value is Boolean)
            {
                bool b = (bool)value;
                Image image = b ? ElredorGridCheckBox.Renderer.ImageTrue : ElredorGridCheckBox.Renderer.ImageFalse;

                int x = rect.X + (rect.Width - image.Width - 20) / 2;
                int y = rect.Y + (rect.Height - image.Height) / 2;

                g.DrawImage(image, x, y);
                // The label rectangle runs from the image's right edge to the cell's right and
                // bottom edges, so the text is bounded by the cell.
                g.DrawString(b ? Resources.And : Resources.Or, Font, Brushes.Black, new Rectangle(x + image.Width, y, rect.Right - (x + image.Width), rect.Bottom - y));
            }
            return ElredorDataGridCustomCellDrawStyle.None;
        }

        public virtual void SetCellNextValue(ElredorDataGridCell cell, bool setNextValueAnyway, int xCell, int yCell, int x, int y)
        {
            object value = cell.Value;
            if (value is Boolean)
            {
                bool b = value is Boolean && (bool)value;

                // Without a forced change, only a click inside the image plus its 20-pixel label
                // allowance toggles the value. The rectangle uses the same centring as
                // CellCustomPaint, offset by the cell origin xCell and yCell.
                if (!setNextValueAnyway)
                {
                    Image image = b ? ElredorGridCheckBox.Renderer.ImageTrue : ElredorGridCheckBox.Renderer.ImageFalse;
                    if (image != null)
                    {
                        Rectangle rc = new Rectangle(xCell + (cell.column.Width - image.Width - 20) / 2, yCell + (cell.row.RowHeight - image.Height) / 2, image.Width + 20, image.Height);
                        // x and y are the click point, tested against that rectangle.
                        setNextValueAnyway = rc.Contains(x, y);
                    }
                }
                // Writes the negated value back to the cell, and non-bool values are never
                // changed.
                if (setNextValueAnyway)
                    cell.Value = !b;
            }
        }

        #endregion
    }
}
