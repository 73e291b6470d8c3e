/*
 * Adapts a reference box as a grid cell editor whose value is either a resolved data row
 * (Referent) or free text. The first ElredorDataGrid parent is cached, and the control subscribes
 * to its CellValueChanging event. When a string is written into this editor's column, that event
 * uses the control itself to resolve the string to a row. The column is found lazily, and its
 * CustomValidate is hooked so that unresolved text in a column without a DataBoundColumn is
 * reported with the InvalidRefValue error. The isInternal flag stops programmatic changes from
 * raising DataGridEditorValueChanged or re-entering these handlers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    /// <summary>Used internally by <see cref="ElredorDataGrid">ElredorDataGrid</see>, but accessable for customizing purposes</summary>
    [System.ComponentModel.ToolboxItem(false)]
    public class ElredorDataGridReferenceBox : ElredorReferenceBox, IElredorDataGridEditorFormattedDisplayValue, IElredorDataGridEditorDropDown, IElredorDataGridEditorText
    {
        private bool isInternal;
        private ElredorDataGridColumn column;
        private ElredorDataGrid dataGrid;
        /// <summary>
        /// The row most recently loaded through the CellValue setter. OnReferentChanged compares
        /// against it, so only a referent that differs from the loaded one counts as a user edit.
        /// </summary>
        private ElredorDataRow oldRef;

        /// <summary>Instanciates a new ElredorDataGridReferenceBox</summary>
        public ElredorDataGridReferenceBox()
        {
            BorderStyle = BorderStyle.None;
            AutoSize = false;
        }

        /// <summary>
        /// Used internally by implementers. Do not call it directly.
        /// </summary>
        public bool Focus()
        {
            // After focusing, all text is selected, so typing replaces the whole reference text.
            bool retVal = base.Focus();
            this.SelectAll();
            return retVal;
        }

        /// <summary>
        /// Used internally by implementers. Do not call it directly.
        /// </summary>
        protected override void OnReferentChanged()
        {
            base.OnReferentChanged();
            // No notification is sent when the change comes from internal code, or when the
            // referent equals the row last loaded from the cell.
            if (!isInternal && oldRef != Referent)
                OnEditorValueChanged();
        }

        /// <summary>
        /// Used internally by implementers. Do not call it directly.
        /// </summary>
        protected override void OnParentChanged(System.EventArgs e)
        {
            base.OnParentChanged(e);

            // The grid is only looked up while none is cached, so the CellValueChanging handler is
            // attached once, for the first ElredorDataGrid parent.
            if (dataGrid == null)
            {
                dataGrid = Parent as ElredorDataGrid;

                if (dataGrid != null)
                    dataGrid.CellValueChanging += new ElredorCellValueChangingEventHandler(dataGrid_CellValueChanging);
            }
        }

        /// <summary>
        /// Raises DataGridEditorValueChanged with null event args. Returns whether any handler was
        /// attached, and the Visible setter uses that result to decide whether to clear leftover
        /// text.
        /// </summary>
        private bool OnEditorValueChanged()
        {
            if (DataGridEditorValueChanged != null)
                DataGridEditorValueChanged(this, null);

            return DataGridEditorValueChanged != null;
        }

        private void InitColumn()
        {
            // The column is resolved through the grid's editor for this control and kept once
            // found. Until both the grid and the editor exist, later calls try again.
            if (column == null && dataGrid != null)
            {
                ElredorDataGridEditor editor = dataGrid.GetEditor(this);

                if (editor != null)
                    column = editor.Column;

                if (column != null)
                {
                    // Removing the handler before adding it keeps a single CustomValidate
                    // subscription.
                    column.CustomValidate -= new ElredorCustomValidateEventHandler(column_CustomValidate);
                    column.CustomValidate += new ElredorCustomValidateEventHandler(column_CustomValidate);
                }
            }
        }

        private string column_CustomValidate(object sender, ElredorCustomValidateEventArgs e)
        {
            // Rejects a non-empty value that is not a row, but only when no earlier handler has
            // handled the event and the column has no DataBoundColumn. For example, the string
            // "abc" that failed to resolve in dataGrid_CellValueChanging reaches this check still
            // as a string and gets the error. The method always returns an empty string.
            if (!e.Handled && e.Cell.Column.DataBoundColumn == null &&
                e.NewValue != null && e.NewValue.ToString() != "" && !(e.NewValue is ElredorDataRow))
            {
                e.Error = Properties.Resources.InvalidRefValue;
            }
            return string.Empty;
        }

        private void dataGrid_CellValueChanging(object sender, ElredorCustomValidateEventArgs e)
        {
            // Only string values are resolved here. A row is passed on unchanged, and isInternal
            // prevents re-entry.
            if (e.NewValue is string && !isInternal)
            {
                InitColumn();

                if (e.Cell.column == column)
                {
                    // Temporarily reuses this control to look up the typed string. The current
                    // referent is saved, the text is validated with any exception swallowed, a
                    // found row replaces e.NewValue, and the saved referent is put back. For the
                    // whole span, isInternal keeps OnReferentChanged and the CellValue setter
                    // silent.
                    isInternal = true;
                    ElredorDataRow oldVal = Referent;

                    Referent = null;
                    Text = (string)e.NewValue;
                    try { ValidateText(false); }
                    catch { }

                    if (Referent != null)
                        e.NewValue = Referent;
                    Referent = oldVal;

                    isInternal = false;
                }
            }
        }


        #region Properties

        /// <summary>
        /// Used internally by <see cref="ElredorDataGrid">ElredorDataGrid</see>, but accessable for customizing purposes
        /// </summary>
        public new bool ReadOnly
        {
            get
            {
                return base.ReadOnly;
            }
            set
            {
                // Wrapping the base setter means any referent change it causes does not notify the
                // grid.
                isInternal = true;
                base.ReadOnly = value;
                isInternal = false;
            }
        }


        /// <summary>
        /// Used internally by implementers. Do not call it directly.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                // This branch runs only while the grid's editor for this control is assigned.
                // Otherwise the referent is cleared with validation and notification switched off.
                if (dataGrid.GetEditor(this).IsAssigned())
                {
                    // When the grid hides the editor, the typed text is validated first, so it can
                    // still resolve to a row before the value is read.
                    bool fireEvent = (Visible == true && value == false);        // DataGrid hides this control
                    if (fireEvent)
                        ValidateText(false);

                    // If text is left that resolved to no row, the grid is notified. The text is
                    // cleared only when a handler was attached to receive it.
                    if (!value && Referent == null && !ElredorString.IsEmpty(Text))
                    {
                        isInternal = true;
                        if (OnEditorValueChanged())
                            base.Text = "";
                        isInternal = false;
                    }
                    base.Visible = value;
                }
                else
                {
                    isInternal = true;
                    IgnoreValidateEvent = true;
                    Referent = null;
                    base.Visible = value;
                    IgnoreValidateEvent = false;
                    isInternal = false;
                }
            }
        }

        /// <summary>
        /// Used internally by <see cref="ElredorDataGrid">ElredorDataGrid</see>, but accessable for customizing purposes
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(false)]
        public virtual bool ShowDropDown
        {
            // The getter always reports false, while the setter passes the value to the base
            // control.
            get { return false; }
            set { base.ShowDropDown = value; }
        }


        #endregion


        #region Methods

        /// <summary>
        /// Used internally by <see cref="ElredorDataGrid">ElredorDataGrid</see>, but accessable for customizing purposes
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Image ButtonDownImage(int height)
        {
            return LovButtonImage(height);
        }


        /// <summary>
        /// Used internally by <see cref="ElredorDataGrid">ElredorDataGrid</see>, but accessable for customizing purposes
        /// </summary>
        public virtual string GetFormattedDisplayValue(object cellValue)
        {
            // A row is shown using the base formatting and a string is shown as is. Any other
            // value, including null, yields null.
            ElredorDataRow dr = cellValue as ElredorDataRow;
            if (dr != null)
                return base.GetFormattedStringForRow(dr);

            if (cellValue != null && cellValue is string)
                return cellValue.ToString();

            return null;
        }


        #endregion


        #region Events

        /// <summary>
        /// Used internally by <see cref="ElredorDataGrid">ElredorDataGrid</see>, but accessable for customizing purposes
        /// </summary>
        [Browsable(false)]
        public virtual event EventHandler DataGridEditorValueChanged;


        #endregion


        #region IElredorDataGridEditor Members

        /// <summary>
        /// Used internally by <see cref="ElredorDataGrid">ElredorDataGrid</see>, but accessable for customizing purposes
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual object CellValue
        {
            get
            {
                // A resolved row wins over text. Reading an empty cell also attaches the column's
                // validation hook through InitColumn. Text for which neither IsEmpty nor HasValue
                // holds yields null.
                if (Referent == null && ElredorString.IsEmpty(Text))
                {
                    InitColumn();
                    return null;
                }
                else if (Referent != null)
                    return Referent;
                else if (ElredorString.HasValue(Text))
                    return Text;
                else
                    return null;
            }
            set
            {
                // Writes are ignored while an internal operation is in progress.
                if (!isInternal)
                {
                    isInternal = true;

                    ElredorDataRow dr = value as ElredorDataRow;
                    if (dr != null)
                    {
                        // Setting oldRef to the same row means the resulting OnReferentChanged
                        // sees no change and raises no event.
                        Referent = dr;
                        oldRef = dr;
                    }
                    else
                    {
                        Referent = null;
                        oldRef = null;
                        // A null value clears the referent but leaves the current text unchanged.
                        if (value != null) Text = value.ToString();
                    }
                    isInternal = false;
                }
            }
        }

        /// <summary>
        /// Used internally by <see cref="ElredorDataGrid">ElredorDataGrid</see>, but accessable for customizing purposes
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual int CursorPosition
        {
            get
            {
                // The cursor position is the start of the text selection.
                return SelectionStart;
            }
            set
            {
                SelectionStart = value;
            }
        }

        #endregion
    }
}
