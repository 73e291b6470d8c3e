/*
 * Shows a boolean grid cell, or a cell holding one of two configured strings, as a check box
 * glyph. A nested static renderer builds five glyph images only when first asked for them and
 * keeps them. It draws them with the current visual style when that is supported and takes them
 * from embedded resources otherwise. Init drops the kept images whenever the visual style name
 * changes. The editor's state is a checked flag plus an error flag: CellValue converts between
 * that state and the cell value, while a mouse press or Space toggles it and raises
 * DataGridEditorValueChanged. Once parented to a grid, a short timer hooks the column's
 * CustomValidate, and CellCustomPaint and SetCellNextValue let the grid draw and toggle cells
 * directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Runtime.CompilerServices;
using Weltador.Elredor.Core;
using Weltador.Elredor.Windows.Forms.CommonControls;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    /// <summary>
    /// Type checkbox <see cref="ElredorDataGridEditor"/>.
    /// </summary>
    [
    ToolboxItem(false),
    ]
    public class ElredorGridCheckBox : UserControl, IElredorDataGridEditorCellCustomPaint, IElredorDataGridEditorText
    {
        /// <summary>
        /// This container class handles <see cref="Image"/> objects.
        /// </summary>
        protected internal static class Renderer
        {
            /// <summary>
            /// Kept glyph images; null means the image is built on its next access, and Init resets
            /// all five to null to force a rebuild.
            /// </summary>
            private static Image imageTrue;
            private static Image imageFalse;
            private static Image imageTrueDisabled;
            private static Image imageFalseDisabled;
            private static Image imageNull;
            /// <summary>
            /// Copied from VisualStyleRenderer.IsSupported in Init; until Init runs it stays false,
            /// so the getters fall back to the resource images.
            /// </summary>
            private static bool isSupported;
            /// <summary>
            /// Display name of the visual style the kept images were built for; when Init sees a
            /// different name it drops them.
            /// </summary>
            private static string vsDisplayName;

            /// <summary>
            /// Image for representing a checked checkbox.
            /// </summary>
            public static Image ImageTrue
            {
                get
                {
                    // Built on first access and reused until Init clears it.
                    if (imageTrue == null)
                    {
                        if (isSupported)
                            imageTrue = GetImage(System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal, Color.Empty);
                        else
                            imageTrue = Properties.Resources.Check;
                    }
                    return imageTrue;
                }
            }

            /// <summary>
            /// Image for representing an unchecked checkbox.
            /// </summary>
            public static Image ImageFalse
            {
                get
                {
                    if (imageFalse == null)
                    {
                        if (isSupported)
                            imageFalse = GetImage(System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal, Color.Empty);
                        else
                            imageFalse = Properties.Resources.Uncheck;
                    }
                    return imageFalse;
                }
            }

            /// <summary>
            /// Image for representing a disabled checked checkbox.
            /// </summary>
            public static Image ImageTrueDisabled
            {
                get
                {
                    if (imageTrueDisabled == null)
                    {
                        if (isSupported)
                            imageTrueDisabled = GetImage(System.Windows.Forms.VisualStyles.CheckBoxState.CheckedDisabled, Color.Empty);
                        else
                            imageTrueDisabled = Properties.Resources.CheckDisable;
                    }
                    return imageTrueDisabled;
                }
            }

            /// <summary>
            /// Image for representing a disabled unchecked checkbox.
            /// </summary>
            public static Image ImageFalseDisabled
            {
                get
                {
                    if (imageFalseDisabled == null)
                    {
                        if (isSupported)
                            imageFalseDisabled = GetImage(System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedDisabled, Color.Empty);
                        else
                            imageFalseDisabled = Properties.Resources.UncheckDisable;
                    }
                    return imageFalseDisabled;
                }
            }

            /// <summary>
            /// Image for representing a null cell.
            /// </summary>
            public static Image ImageNull
            {
                get
                {
                    if (imageNull == null)
                    {
                        // The null glyph is the unchecked glyph with a translucent brown wash
                        // (alpha 30 of 255) painted over it, so null or invalid cells look
                        // different from false ones.
                        if (isSupported)
                            imageNull = GetImage(System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal, Color.FromArgb(30, Color.Brown));
                        else
                            imageNull = Properties.Resources.UncheckNull;
                    }
                    return imageNull;
                }
            }

            /// <summary>
            /// Initializes this container class.
            /// </summary>
            public static void Init()
            {
                // Support is read again on every call, but the images are discarded only when the
                // style name differs from the one they were built with.
                isSupported = VisualStyleRenderer.IsSupported;
                if (VisualStyleInformation.DisplayName != vsDisplayName)
                {
                    vsDisplayName = VisualStyleInformation.DisplayName;
                    imageTrue = null;
                    imageFalse = null;
                    imageTrueDisabled = null;
                    imageFalseDisabled = null;
                    imageNull = null;
                }
            }

            private static Bitmap GetImage(System.Windows.Forms.VisualStyles.CheckBoxState state, Color colorA)
            {
                // A throwaway control's Graphics serves only to measure the glyph for this state,
                // so the bitmap is created at exactly that size.
                Graphics g = new PictureBox().CreateGraphics();
                Size size = CheckBoxRenderer.GetGlyphSize(g, state);
                g.Dispose();

                Bitmap img = new Bitmap(size.Width, size.Height);
                g = Graphics.FromImage(img);
                CheckBoxRenderer.DrawCheckBox(g, new Point(0, 0), state);
                // Color.Empty means no overlay; only the null image passes a color.
                if (!colorA.IsEmpty)
                {
                    using (SolidBrush bSelect = new SolidBrush(colorA))
                        g.FillRectangle(bSelect, new Rectangle(0, 0, img.Width, img.Height));
                }
                g.Dispose();
                return img;
            }
        }

        /// <summary>
        /// True when both TrueString and FalseString are non-empty; the cell value is then one of
        /// those strings instead of a bool. Both setters recompute it.
        /// </summary>
        private bool supportString = false;
        private string trueString = "";
        private string falseString = "";
        /// <summary>
        /// bChecked is the shown state; errorFounded marks a value that matched neither form and
        /// makes OnPaint draw the null glyph.
        /// </summary>
        private bool bChecked = false;
        private bool errorFounded = false;
        /// <summary>
        /// Offset that centers the glyph in the control, recomputed in OnResize.
        /// </summary>
        private int imageX;
        private int imageY;
        private ElredorDataGrid grid;
        /// <summary>
        /// Ticks every 20 ms until the grid returns an editor with a column, then hooks validation
        /// and stops.
        /// </summary>
        private Timer timer;
        private EventHandler valueChanged;

        /// <summary>
        /// A constructor.
        /// </summary>
        public ElredorGridCheckBox()
        {
            // The control paints itself, double buffered, drawing only the glyph image in OnPaint.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer, true);
            Name = "ElredorGridCheckBox";
            Size = new Size(144, 24);
            // Lets a visual style change take effect before this editor paints.
            Renderer.Init();
        }

        ///<exclude/>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // Set up only on the first parent that is an ElredorDataGrid. Later parent changes keep
            // the first grid.
            if (grid == null)
            {
                grid = Parent as ElredorDataGrid;
                if (grid != null)
                {
                    if (timer == null)
                    {
                        timer = new Timer();
                        timer.Interval = 20;
                        timer.Tick += new EventHandler(timer_Tick);
                    }
                    // Stop then Start restarts the 20 ms interval from now.
                    timer.Stop();
                    timer.Start();
                    ElredorDataGridEditor editor = grid.GetEditor(this);
                    if (editor != null)
                    {
                        ElredorDataGridColumn column = editor.Column;
                        // For a column bound to an enumeration, the configured strings are passed
                        // through NameToDisplayValue so they are compared against the
                        // enumeration's display values; this runs only on the first grid parent.
                        if (column != null && column.DataBoundColumn != null && column.DataBoundColumn.EnumerationType != null)
                        {
                            if (!String.IsNullOrEmpty(TrueString))
                                TrueString = ElredorTypedEnumeration.NameToDisplayValue(column.DataBoundColumn.EnumerationType, TrueString);
                            if (!String.IsNullOrEmpty(FalseString))
                                FalseString = ElredorTypedEnumeration.NameToDisplayValue(column.DataBoundColumn.EnumerationType, FalseString);
                        }
                    }
                }
            }
        }

        ///<exclude/>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Space toggles, and the key still goes on to the base handling.
            if(keyData == Keys.Space)
                ChangeCheckState();
            return base.ProcessCmdKey(ref msg, keyData);
        }

        ///<exclude/>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The checked image's size centers every glyph. Example: a 144x24 control with a 13x13
            // glyph gives imageX (144-13)/2 = 65 and imageY (24-13)/2 = 5.
            if (Renderer.ImageTrue != null)
            {
                imageX = (Width - Renderer.ImageTrue.Width) / 2;
                imageY = (Height - Renderer.ImageTrue.Height) / 2;
                Refresh();
            }
        }     

        ///<exclude/>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            Cursor = Cursors.Arrow;
        }

        ///<exclude/>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Image img = null;
            // An unmatched value shows the null glyph rather than an unchecked box.
            if (errorFounded)
                img = Renderer.ImageNull;
            else
                img = bChecked ? Renderer.ImageTrue : Renderer.ImageFalse;
            e.Graphics.DrawImage(img, imageX, imageY);
        }

        ///<exclude/>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Any mouse button press toggles the state.
            ChangeCheckState();
        }

        private void ChangeCheckState()
        {
            // Toggling clears the error flag, so after an invalid value the first press gives a
            // valid state; listeners get null event args.
            errorFounded = false;
            bChecked = !bChecked;
            Refresh();
            if (valueChanged != null)
                valueChanged(this, null);
        }

        ///<exclude/>
        private void timer_Tick(object sender, EventArgs e)
        {
            // grid is never null here, because the timer is only created after a grid parent was
            // found.
            ElredorDataGridEditor editor = grid.GetEditor(this);
            if (editor != null)
            {
                ElredorDataGridColumn column = editor.Column;
                if (column != null)
                {
                    // Removing before adding keeps this handler from being attached twice.
                    column.CustomValidate -= new ElredorCustomValidateEventHandler(column_CustomValidate);
                    column.CustomValidate += new ElredorCustomValidateEventHandler(column_CustomValidate);
                    // Polling ends only once a column exists; until then the timer keeps ticking.
                    timer.Enabled = false;
                }
            }
        }

        private string column_CustomValidate(object sender, ElredorCustomValidateEventArgs e)
        {
            // Runs only when no earlier handler marked the event handled. In string mode text
            // equal to TrueString or FalseString, or empty as ElredorString.IsEmpty judges it,
            // passes and null fails; otherwise the value must already be a bool. Problems go into
            // e.Error, and the return value is always empty.
            if (!e.Handled)
            {
                if (supportString)
                {
                    if (e.NewValue != null)
                    {
                        string value = e.NewValue.ToString();
                        if (value != trueString && value != falseString && !ElredorString.IsEmpty(value))
                            e.Error = "The value should be \"" + trueString + "\" or \"" + falseString + "\".";
                    }
                    else
                        e.Error = "The value should be \"" + trueString + "\" or \"" + falseString + "\".";
                }
                else if (!(e.NewValue is bool))
                    e.Error = "The value is not in boolean type.";
            }
            return string.Empty;
        }

        /// <summary>
        /// The current checked state. 
        /// </summary>
        [
        Browsable(false),
        Description("Checked"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        ]
        public bool Checked
        {
            get { return bChecked; }
            set
            {
                // Only stores the flag; the error flag and the display are left as they are.
                bChecked = value;
            }
        }

        /// <summary>
        /// True string.
        /// </summary>
        [
        DefaultValue(""),
        Description("True string."),
        ]
        public string TrueString
        {
            get { return trueString; }
            set
            {
                trueString = value;
                // Either setter re-evaluates string mode: TrueString "Yes" with an empty
                // FalseString leaves the editor in bool mode until FalseString is set too.
                supportString = !ElredorString.IsEmpty(trueString) && !ElredorString.IsEmpty(falseString);
            }
        }

        /// <summary>
        /// False string.
        /// </summary>
        [
        DefaultValue(""),
        Description("False string."),
        ]
        public string FalseString
        {
            get { return falseString; }
            set
            {
                falseString = value;
                supportString = !ElredorString.IsEmpty(trueString) && !ElredorString.IsEmpty(falseString);
            }
        }


        /// <include file='DataGrid/CodeDoc/ElredorGridCheckBoxDoc.xml' path='ElredorGridCheckBoxDoc/Members/Member[@name="E:DataGridEditorValueChanged"]/*' />
        ///<exclude/>
        [Browsable(false)]
        public virtual event EventHandler DataGridEditorValueChanged
        {
            // Handlers are kept in valueChanged, which ChangeCheckState invokes after each toggle.
            add { valueChanged += value; }
            remove { valueChanged -= value; }
        }

        /// <include file='DataGrid/CodeDoc/ElredorGridCheckBoxDoc.xml' path='ElredorGridCheckBoxDoc/Members/Member[@name="P:CellValue"]/*' />
        /// <seealso cref="ElredorDataGridEditor.CellValue"/>
        ///<exclude/>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object CellValue
        {
            get
            {
                // String mode returns the configured string for the state; bool mode returns the
                // boxed flag.
                if (supportString)
                {
                    if (!bChecked)
                        return falseString;
                    else
                        return trueString;
                }
                else
                    return bChecked;
            }
            set
            {
                // Each assignment starts valid. In string mode TrueString checks, FalseString
                // unchecks, any other string unchecks and flags an error, and a non-string flags
                // an error without changing the flag. In bool mode a non-bool unchecks and flags
                // an error. Example: with "Y"/"N", assigning "maybe" gives unchecked plus the null
                // glyph.
                errorFounded = false;
                if (supportString)
                {
                    if (value is string)
                    {
                        if (value.ToString() == trueString)
                            bChecked = true;
                        else
                        {
                            bChecked = false;
                            if (value.ToString() != falseString)
                                errorFounded = true;
                        }
                    }
                    else
                        errorFounded = true;
                }
                else
                {
                    if (value is bool)
                        bChecked = (bool)value;
                    else
                    {
                        bChecked = false;
                        errorFounded = true;
                    }
                }
            }
        }

        /// <include file='DataGrid/CodeDoc/ElredorGridCheckBoxDoc.xml' path='ElredorGridCheckBoxDoc/Members/Member[@name="P:CursorPosition"]/*' />
        ///<exclude/>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int CursorPosition
        {
            // This editor has no caret, so it reports -1 and ignores assignments.
            get { return -1; }
            set { }
        }
        #region IElredorDataGridCellCustomPaint Members

        /// <include file='DataGrid/CodeDoc/ElredorGridCheckBoxDoc.xml' path='ElredorGridCheckBoxDoc/Members/Member[@name="M:CellCustomPaint"]/*' />
        /// <seealso cref="IElredorDataGridEditorCellCustomPaint"/>
        ///<exclude/>
        public virtual ElredorDataGridCustomCellDrawStyle CellCustomPaint(ElredorRTLGraphics g, Rectangle rect, ElredorDataGridCell cell, bool isSelected)
        {
            // Locking on the type makes painting run one call at a time across all instances of
            // this editor.
            lock (typeof(ElredorGridCheckBox))
            {
                object value = cell.Value;
                // In string mode matching text becomes a bool, and unmatched text stays a string
                // and gets the null glyph. Otherwise DBNull becomes null, which also gets the null
                // glyph.
                if (supportString && value != null)
                {
                    if (value.ToString() == trueString)
                        value = true;
                    else if (value.ToString() == falseString)
                        value = false;
                }
                else
                    if (value is DBNull) value = null;

                Image img = null;
                if (value is bool)
                {
                    // Cells that are not editable get the disabled glyphs.
                    if (cell.IsEditable())
                        img = (bool)value ? Renderer.ImageTrue : Renderer.ImageFalse;
                    else
                        img = (bool)value ? Renderer.ImageTrueDisabled : Renderer.ImageFalseDisabled;
                }
                else
                    img = Renderer.ImageNull;

                // With no image the grid is told to draw the cell text instead.
                if (img != null)
                {
                    Size imgSize = img.Size;
                    // Centers the glyph: a 60x20 cell at (100,40) with a 13x13 glyph draws it at
                    // (123,43).
                    g.DrawImage(img, rect.X + (rect.Width - imgSize.Width) / 2, rect.Y + (rect.Height - imgSize.Height) / 2);
                    return ElredorDataGridCustomCellDrawStyle.None;
                }
                else
                    return ElredorDataGridCustomCellDrawStyle.TextOnly;
            }
        }

        #endregion        

        #region IElredorDataGridCellCustomAction Members

        /// <include file='DataGrid/CodeDoc/ElredorGridCheckBoxDoc.xml' path='ElredorGridCheckBoxDoc/Members/Member[@name="M:SetCellNextValue(ElredorDataGridCell,System.Boolean,System.Int32,System.Int32,System.Int32,System.Int32)"]/*' />
        /// <seealso cref="IElredorDataGridEditorCellCustomAction"/>
        ///<exclude/>
        public virtual void SetCellNextValue(ElredorDataGridCell cell, bool setNextValueAnyway, int xCell, int yCell, int x, int y)
        {
            // A value counts as checked only when it equals TrueString or is true; null, invalid
            // values and anything else count as unchecked and toggle to checked. Unless
            // setNextValueAnyway is set, the click (x, y) must land on the glyph.
            errorFounded = false;
            object value = cell.Value;
            bool isChecked = false;
            if (supportString)
                isChecked = (value != null && value.ToString() == trueString);
            else
                isChecked = (value is bool && (bool)value);

            if (!setNextValueAnyway)
            {
                Image img = isChecked ? Renderer.ImageTrue : Renderer.ImageFalse;
                Size imgSize = img.Size;
                // The glyph is centered using column width and row height from the cell origin
                // (xCell, yCell). With a 60-wide, 20-high cell at (100,40) and a 13x13 glyph,
                // clicks from (123,43) to (135,55) hit.
                Rectangle rectBoolean = new Rectangle(xCell + (cell.column.Width - imgSize.Width) / 2, yCell + (cell.row.RowHeight - imgSize.Height) / 2, imgSize.Width, imgSize.Height);
                setNextValueAnyway = rectBoolean.Contains(x, y);
            }

            if (setNextValueAnyway)
            {
                // The new value keeps the column's form: the opposite string in string mode, the
                // negated bool otherwise.
                if (supportString)
                    cell.Value = isChecked ? falseString : trueString;
                else
                    cell.Value = !isChecked;
            }
        }

        #endregion
    }
}
