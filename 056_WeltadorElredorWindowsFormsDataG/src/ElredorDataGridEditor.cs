/*
 * Wraps a Windows Forms control that edits a grid cell's value and talks to it mostly by
 * reflection. `_SetControl` is the single binding path: it clears the cached member handles in the
 * editor properties, hooks MouseDown, and hooks LostFocus, KeyPress and Enter when conditions
 * allow. It then resolves value, cursor, drop-down, image, paint and formatting members according
 * to which interfaces the control implements, and registers the control with the grid. The
 * EditorType setter, once `endInit` is set (as `Init` does), withdraws the old control and builds
 * the matching one, either through the grid's designer host or directly. User edits arrive through
 * control events and reach OnValueChanged, which marks the cell dirty, raises ValueChanged and
 * repositions the grid's shared error, mandatory and dirty markers. The owner (cell, column or
 * row) and the grid are resolved lazily and shared by all of these paths.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;

using Weltador.Elredor.Windows.Forms;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.Core;
using Weltador.Elredor.Data;
using Weltador.Elredor.Windows.Forms.CommonControls;
using Weltador.Elredor.Windows.Forms.Interfaces;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    /// <summary>
    /// Encapsulates a editor inside of a cell.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ElredorDataGridEditor : IDisposable
    {
        #region Members

        /// <summary>
        /// Raised only by the Value setter, with the editor control as sender, and only after
        /// isChangeStarted has been set; OnValueChanged is the path in this class that reaches it.
        /// </summary>
        internal event ValueChangedHandler ValueChanged;
        /// <summary>
        /// Set by `_SetControl` when the bound control implements IElredorDataGridEditorText. When
        /// false, LostFocus is hooked to detect edits, and OnValueChanged runs even while the
        /// editor is hidden.
        /// </summary>
        internal bool isEditorTextImplemented;

        /// <summary>
        /// The DetailView branch of EditorType clears this flag and sets it back only when the
        /// column is found in the grid's detail settings.
        /// </summary>
        internal bool isEditorOk = true;
        /// <summary>
        /// Set by a mouse press, a key press, a focus loss with a changed value, or a control
        /// value-change event. The Value setter forwards to ValueChanged only once it is true, and
        /// nothing in this class clears it again.
        /// </summary>
        internal bool isChangeStarted;
        /// <summary>
        /// Set on every mouse press inside the editor control.
        /// </summary>
        internal bool isClickOnCell;
        internal bool isFixedWidth;
        internal bool isNavigationStarted;
        
        /// <summary>
        /// While set, the SetEditor_ methods skip the designer host and construct their controls
        /// directly.
        /// </summary>
        internal bool isDesignerCancel;

        internal bool drawCustomCell;
        /// <summary>
        /// Set by the EditorType setter for the two URL editor types and cleared on every other
        /// type change after init.
        /// </summary>
        internal bool url;
        internal bool showOnly;
        /// <summary>
        /// False until the editor is initialised; before that, the EditorType and CustomControl
        /// setters only store their values, and Init replays them afterwards.
        /// </summary>
        internal bool endInit;

        /// <summary>
        /// Forces the LostFocus hook even for IElredorDataGridEditorText controls, stops
        /// `_SetControl` from subscribing to their value-change event, and lets OnValueChanged run
        /// while the editor is hidden.
        /// </summary>
        internal bool setLostFocusOnly;
        /// <summary>
        /// Set by the date picker setup so that OnValueChanged still proceeds while the editor is
        /// not visible.
        /// </summary>
        internal bool setLostFocus;

        /// <summary>
        /// For internal use.
        /// </summary>
        internal int column = -4;

        /// <summary>
        /// For internal use.
        /// </summary>
        internal int row = -4;

        internal bool showEditorInReadOnlyCells;

        /// <summary>
        /// For internal use.
        /// </summary>
        internal Control control;

        /// <summary>
        /// For internal use.
        /// </summary>
        internal Control customControl;

        /// <summary>
        /// For internal use.
        /// </summary>
        internal ElredorDataGridEditorType editorType;

        /// <summary>
        /// For internal use.
        /// </summary>
        internal Image rightImage;

        /// <summary>
        /// For internal use.
        /// </summary>
        internal ElredorDataGridEditorProperties properties;

        /// <summary>
        /// For internal use.
        /// </summary>
        internal ElredorDataGridCell cell;

        /// <summary>
        /// For internal use.
        /// </summary>
        internal ElredorMruActivationType mru;
        /// <summary>
        /// Set at the start of ToggleAutoComplete and cleared at its end; control_Enter skips
        /// toggling while it is true.
        /// </summary>
        private bool mruPropertyChanged;

        /// <summary>
        /// True only for the duration of a `_Value` write. Any DataGridEditorValueChanged event the
        /// control raises during that write is ignored by the handler instead of being counted as a
        /// user edit.
        /// </summary>
        private bool isInternal;

        /// <summary>
        /// Baseline for focus-loss detection. control_LostFocus reports a change only when the
        /// current value differs from this value.
        /// </summary>
        private object prevValue;
        /// <summary>
        /// Value passed to InitControlValue; Undo writes it back.
        /// </summary>
        private object initValue;
        /// <summary>
        /// Scratch holder reused by `_SetControl`, first for the MouseDown event and then for
        /// Enter.
        /// </summary>
        private EventInfo eventInfo;
        /// <summary>
        /// Looked up lazily on the first ReadOnly write and cleared whenever the control is rebound
        /// or the editor type changes.
        /// </summary>
        private PropertyInfo propReadOnly;
        /// <summary>
        /// Switched to NextValue for check boxes and for custom controls that paint their own
        /// cells.
        /// </summary>
        internal ElredorDataGridEditCharacterModes characterMode = ElredorDataGridEditCharacterModes.Any;
        /// <summary>
        /// Every constructor chains here, so `properties` exists before any `_SetControl` call
        /// reads `properties.offset`.
        /// </summary>
        private ElredorDataGridEditor()
        {
            properties = new ElredorDataGridEditorProperties(this);
        }

        /// <summary>
        /// The owner can be a cell, a column or a row, and the Cell, Column, Row and `_DataColumn`
        /// getters each test for the kinds they handle.
        /// </summary>
        internal ElredorDataGridEditor(ElredorDataGridItemBase owner)
            : this()
        {
            this.owner = owner;
        }

        /// <summary>
        /// Grid-level editor with no owner; `_DataGrid` returns this grid directly, and owner-based
        /// lookups yield null.
        /// </summary>
        internal ElredorDataGridEditor(ElredorDataGrid ctrl)
            : this()
        {
            this.ctrl = ctrl;
        }

        /// <summary>
        /// Binds `cont` immediately through its "Text" property (or through CellValue if it
        /// implements IElredorDataGridEditorText), using the offset already held in the properties
        /// object.
        /// </summary>
        internal ElredorDataGridEditor(ElredorDataGridItemBase owner, Control cont)
            : this(owner)
        {
            _SetControl(cont, "Text", properties.offset);
        }

        /// <summary>
        /// Holds the last image returned by DropDownImage; assigning it changes what DropDownImage
        /// returns when no image method is bound.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        public Image RightImage
        {
            get { return rightImage; }
            set { rightImage = value; }
        }

        /// <summary>
        /// Gets a editor properties.
        /// </summary>
        [Description("Gets a editor properties.")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ElredorDataGridEditorProperties EditorProperties
        {
            get
            {
                return this.properties;
            }
        }

        /// <summary>
        /// Gets a cell.
        /// </summary>
        [Browsable(false)]
        [Description("Gets a cell.")]
        public ElredorDataGridCell Cell
        {
            // Filled lazily from the owner when the owner is a cell; otherwise it returns whatever
            // was stored in the field, which may be null.
            get
            {
                if (cell == null && owner is ElredorDataGridCell)
                {
                    cell = owner as ElredorDataGridCell;
                }
                return cell;
            }
        }

        /// <summary>
        /// Gets a column.
        /// </summary>
        [Browsable(false)]
        [Description("Gets a column.")]
        public ElredorDataGridColumn Column
        {
            // A cell owner yields its column; for a row owner, or no owner, the cast yields null.
            get
            {
                if (owner is ElredorDataGridCell)
                {
                    return ((ElredorDataGridCell)owner).Column;
                }
                return owner as ElredorDataGridColumn;
            }
        }


        /// <summary>
        /// Gets a row.
        /// </summary>
        [Browsable(false)]
        [Description("Gets a row.")]
        public ElredorDataGridRow Row
        {
            // Resolution order is owner as row, then the cached cell's row, then the `row` index
            // looked up among visible rows through the column's collection. For example, `row` = 3
            // with no row or cell gives the fourth visible row; the initial -4 gives null. The
            // third step needs `_DataColumn` to be non-null.
            get
            {
                ElredorDataGridRow row = owner as ElredorDataGridRow;
                if (row == null && cell != null)
                {
                    row = cell.row;
                }
                if (row == null && this.row > -1)
                {
                    row = _DataColumn.columns.rows.GetRowAtVisibleIndex(this.row);
                }

                return row;
            }
        }

        /// <summary>
        /// Gets or sets the editor type.
        /// </summary>
        [Browsable(false)]
        [Description("Gets or sets the image ,which is showing on right side of cell.")]
        [DefaultValue(typeof(ElredorDataGridEditorType), "TextBox")]
        public ElredorDataGridEditorType EditorType
        {
            // Before `endInit`, or for Custom, the setter only stores the type, and Init replays
            // it later. Otherwise it clears the cached reflection handles and the URL flag,
            // withdraws the column from detail columns, removes the old control from the grid, and
            // then builds the control for the new type.
            set
            {
                editorType = value;
                if (!endInit || editorType == ElredorDataGridEditorType.Custom)
                {
                    return;
                }
                // Cached handles point at members of the previous control and must not be invoked
                // on its replacement; `_SetControl` resolves them again for the new control.
                properties.methCellFormatedTextInfo = null;
                properties.methNextValueInfo = null;
                properties.propShowDropDownInfo = null;
                properties.methImageInfo = null;
                properties.propCellValueInfo = null;
                properties.propCursorPositionInfo = null;
                properties.methCellCustomPaintInfo = null;
                propReadOnly = null;
                url = false;
                // Only the DetailView branch adds a column to the detail columns, so every type
                // change first takes the column out. When the last detail column leaves, the row
                // header width goes back to 20.
                if (_DataColumn != null)
                {
                    _DataColumn.inDetailDropDown = false;
                    if (_DataColumn.columns.detailColumns.Contains(_DataColumn))
                    {
                        _DataColumn.columns.detailColumns.Remove(_DataColumn);
                        if (_DataColumn.columns.detailColumns.Count == 0)
                        {
                            _DataColumn.columns.properties.rowHeaderWidth = 20;
                        }
                    }
                }
                // Without this removal, the previous editor control would stay among the grid's
                // child controls after a new one is built.
                if (_DataGrid != null && control != null && _DataGrid.Controls.Contains(control))
                {
                    _DataGrid.Controls.Remove(control);
                }
                switch (editorType)
                {
                    case ElredorDataGridEditorType.None:
                        {
                            SetEditor_None();
                            break;
                        }
                    case ElredorDataGridEditorType.UrlDetailView:
                        {
                            // UrlDetailView drops the control reference, while ReadOnlyUrl keeps
                            // the existing one; both types only raise the URL flag and build no
                            // control.
                            control = null;
                            url = true;
                            break;
                        }
                    case ElredorDataGridEditorType.ReadOnlyUrl:
                        {
                            url = true;
                            break;
                        }
                    // The lookup key is "<AttributePath>.<AttributeName>", with the path
                    // defaulting to "MasterView"; for example, column "Orders" on a top-level grid
                    // gives "MasterView.Orders". If the grid's detail settings contain the key,
                    // the column becomes a hidden detail column, drop-down detail is enabled, and
                    // isEditorOk is restored. Otherwise isEditorOk stays false.
                    case ElredorDataGridEditorType.DetailView:
                        {
                            isEditorOk = false;
                            String parentGridKey = _DataColumn != null ? _DataColumn.columns.properties.AttributePath : String.Empty;
                            if (ElredorString.IsEmpty(parentGridKey))
                            {
                                parentGridKey = "MasterView";
                            }
                            bool inDetail = _DataGrid != null && _DataColumn != null && this._DataGrid.detailGridSettings.Contains(parentGridKey + "." + this._DataColumn.AttributeName);
                            if (_DataGrid != null)
                            {
                                if (inDetail)
                                {
                                    _DataColumn.columns.detailColumns.Add(_DataColumn);
                                    _DataColumn.inDetailDropDown = true;
                                    _DataColumn.Visible = false;
                                    if (_DataGrid != null)
                                    {
                                        _DataGrid.currentGrid.properties.showDropDownDetail = true;
                                    }
                                    isEditorOk = true;
                                }
                            }
                            break;
                        }
                    case ElredorDataGridEditorType.TextBox:
                        {
                            // The plain text box is always constructed directly, never through the
                            // designer host, and its name comes from SerializableName, which needs
                            // a non-null Column.
                            ElredorDataGridTextBox textBox = new ElredorDataGridTextBox();
                            textBox.Name = this.SerializableName();
                            textBox.Multiline = false;
                            _SetControl(textBox, "Text", properties.offset);
                            properties.CharacterCasingProperty = "CharacterCasing";
                            break;
                        }
                    case ElredorDataGridEditorType.RichTextBox:
                        {
                            SetEditor_RichTextBox();
                            break;
                        }
                    case ElredorDataGridEditorType.MultilineTextBox:
                        {
                            SetEditor_MultilineTextBox();
                            break;
                        }
                    case ElredorDataGridEditorType.DropDownDatePicker:
                        {
                            SetEditor_DropDownDatePicker();
                            break;
                        }
                    case ElredorDataGridEditorType.DropDownList:
                        {
                            SetEditor_DropDownList();
                            break;
                        }
                    case ElredorDataGridEditorType.CheckBox:
                        {
                            SetEditor_CheckBox();
                            break;
                        }
                    case ElredorDataGridEditorType.EnumerationBox:
                        {
                            SetEditor_EnumerationBox();
                            break;
                        }
                    case ElredorDataGridEditorType.ReferenceBox:
                        {
                            SetEditor_ReferenceBox();
                            break;
                        }
                    case ElredorDataGridEditorType.LovButton:
                        {
                            SetEditor_LovButton();
                            break;
                        }
                    case ElredorDataGridEditorType.EditableLov:
                        {
                            SetEditor_EditableLov();
                            break;
                        }
                }
                // Assigns the column's alignment back to itself after the editor has changed;
                // whatever this triggers belongs to the style's Alignment setter.
                if (_DataColumn != null && editorType != ElredorDataGridEditorType.None)
                {
                    _DataColumn.style.Alignment = _DataColumn.style.Alignment;
                }
            }
            get
            {
                return editorType;
            }
        }

        /// <summary>
        /// For internal use.
        /// </summary>
        [Browsable(false)]
        public System.Windows.Forms.Control Control
        {
            get
            {
                return control;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue(null)]
        public Control CustomControl
        {
            // Before `endInit` the control is only stored, and Init assigns it again afterwards so
            // SetCustomControl runs then. Assigning null only clears the field and leaves the
            // bound `control` untouched.
            set
            {
                if (value != null && endInit)
                {
                    SetCustomControl(value);
                }
                customControl = value;
            }
            get
            {
                return customControl;
            }
        }

        /// <summary>
        /// Gets or sets the current Text in the editor control.
        /// </summary>
        [Description("Gets or sets the current Text in the editor control.")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(null)]
        public object Value
        {
            // Writes nothing to the control. The setter only raises ValueChanged with the editor
            // control and the given value, and only after a change has started; writes to the
            // control go through `_Value`.
            set
            {
                if (this.ValueChanged != null && this.isChangeStarted)
                {
                    this.ValueChanged(this.control, value);
                }
            }
            get
            {
                return _Value;
            }
        }

        /// <summary>
        /// The cell, column or row this editor belongs to; null for a grid-level editor.
        /// </summary>
        private ElredorDataGridItemBase owner;
        /// <summary>
        /// Cached grid; filled on first use of `_DataGrid` from the owner.
        /// </summary>
        private ElredorDataGrid ctrl = null;
        #endregion Members

        #region Properties

        /// <summary>
        /// Gets DataGrid which contains cell with this editor.
        /// </summary>
        private ElredorDataGrid _DataGrid
        {
            // The grid is asked for once through the owner and then cached, so later owner changes
            // do not refresh it.
            get
            {
                if (ctrl == null && owner != null)
                {
                    ctrl = owner.GetGridCtrl();
                }
                return ctrl;
            }
        }

        /// <summary>
        /// For internal use. Gets DataColumn associated with editor.
        /// </summary>
        internal ElredorDataGridColumn _DataColumn
        {
            // A column owner is returned as is, a cell owner yields its `column` field, and a row
            // owner gives null.
            get
            {
                ElredorDataGridColumn _DataColumn = owner as ElredorDataGridColumn;
                if (_DataColumn == null)
                {
                    ElredorDataGridCell cell = owner as ElredorDataGridCell;
                    if (cell != null)
                    {
                        return cell.column;
                    }
                }
                return _DataColumn;
            }
        }

        /// <summary>
        /// For internal use. Sets custom control
        /// </summary>
        internal Control _CustomControl
        {
            // Switches to Custom by writing the field directly, so the EditorType setter's cleanup
            // (removing the old control from the grid, detail columns) does not run. When value is
            // non-null, `_DataColumn` is dereferenced, so the owner must be a column or cell.
            // Controls that paint their own cells get NextValue mode; drop-down lists get the
            // mouse-move image style.
            set
            {
                if (value != null)
                {
                    editorType = ElredorDataGridEditorType.Custom;
                    if (value is IElredorDataGridEditorCellCustomPaint)
                    {
                        characterMode = ElredorDataGridEditCharacterModes.NextValue;
                    }
                    SetCustomControl(value);
                    if (value is ElredorDropDownList)
                    {
                        _DataColumn.dropDownStyle = ElredorDataGridDropDownStyle.ShowImageOnMouseMove;
                    }
                    _DataColumn.style.Alignment = _DataColumn.style.Alignment;
                }
            }
        }

        /// <summary>
        /// For internal use. Gets TextEditing value.
        /// </summary>
        internal string _Text
        {
            // Returns "" both when no value property is bound and when the bound value is null.
            get
            {
                object val = _Value;
                if (val != null)
                    return val.ToString();
                else return "";
            }
        }

        /// <summary>
        /// For internal use.
        /// </summary>
        internal object _Value
        {
            // Reads through the cached value property handle. Without one the result is null, so
            // "no binding" and "null value" look the same to callers.
            get
            {
                if (properties.propCellValueInfo != null)
                {
                    return properties.propCellValueInfo.GetValue(control, null);
                }

                return null;
            }
            // isInternal brackets the write so the control's own change event is ignored.
            // ResetClues then refreshes the markers using the current visibility.
            set
            {
                isInternal = true;
                __Value = value;
                ResetClues(Visible);
                isInternal = false;
            }
        }

        /// <summary>
        /// For internal use.
        /// </summary>
        internal object _ValueWithPos
        {
            get
            {
                return _Value;
            }
            // Both `pos` and `length` are taken before the write, so both branches restore the old
            // offset. Example: caret at 5 in "hello", new value "hello world" gives needCursorEnd
            // true, and the caret is set to 5. A caret at 0 is left to the control.
            set
            {
                bool needCursorEnd = false;
                int pos = CursorPosition;
                int length = _Text.Length;
                needCursorEnd = (pos == length);
                _Value = value;
                if (pos > 0)
                {
                    CursorPosition = needCursorEnd ? length : pos;
                }
            }
        }

        /// <summary>
        /// For internal use.
        /// </summary>
        internal object __Value
        {
            // For a property of type object, the value is stored as given. Otherwise
            // Convert.ChangeType converts it first; for example, "42" becomes 42 for an int
            // property. Only the four caught exception types become a message box naming the
            // property and control type; anything else thrown here reaches the caller.
            set
            {
                if (properties.propCellValueInfo != null)
                {
                    try
                    {
                        Type t = properties.propCellValueInfo.PropertyType;
                        if (t == typeof(object))
                        {
                            properties.propCellValueInfo.SetValue(control, value, null);
                        }
                        else
                        {
                            properties.propCellValueInfo.SetValue(control, Convert.ChangeType(value, t), null);
                        }
                    }
                    catch (ArgumentException)
                    {
                        ElredorMessageBox.Show("Incorrect property(" + properties.CellValueProperty + ") type in the " + control.GetType(), (IWin32Window)null);
                    }
                    catch (TargetException)
                    {
                        ElredorMessageBox.Show("Incorrect property(" + properties.CellValueProperty + ") type in the " + control.GetType(), (IWin32Window)null);
                    }
                    catch (TargetParameterCountException)
                    {
                        ElredorMessageBox.Show("Incorrect property(" + properties.CellValueProperty + ") type in the " + control.GetType(), (IWin32Window)null);
                    }
                    catch (MethodAccessException)
                    {
                        ElredorMessageBox.Show("Incorrect property(" + properties.CellValueProperty + ") type in the " + control.GetType(), (IWin32Window)null);
                    }
                }
            }
        }

        /// <summary>
        /// For internal use.
        /// </summary>
        internal bool ApplicationMruEnabled
        {
            // Reads the application-wide auto-complete switch through the static
            // IElredorApplication.ElredorApplication instance.
            get
            {
                return IElredorApplication.ElredorApplication.AutoCompleteEnabled;
            }
        }

        /// <summary>
        /// For internal use.
        /// </summary>
        internal bool Focused
        {
            // Read by reflection; returns false when there is no control or the value will not
            // convert to a Boolean.
            get
            {
                if (control != null)
                {
                    bool _rBool = false;

                    try
                    {
                        _rBool = Convert.ToBoolean(control.GetType().GetProperty("Focused").GetValue(control, null));
                    }
                    catch (InvalidCastException)
                    {
                    }

                    return _rBool;
                }

                return false;
            }
        }

        /// <summary>
        /// For internal use.
        /// </summary>
        internal bool ShowDropDown
        {
            // Without a bound drop-down property, the setter does nothing and the getter reports
            // false.
            set
            {
                if (properties.propShowDropDownInfo != null)
                {
                    properties.propShowDropDownInfo.SetValue(control, Convert.ChangeType(value, properties.propShowDropDownInfo.PropertyType), null);
                }
            }
            get
            {
                if (properties.propShowDropDownInfo != null)
                {
                    bool _rBool = false;

                    try
                    {
                        _rBool = Convert.ToBoolean(properties.propShowDropDownInfo.GetValue(control, null));
                    }
                    catch (InvalidCastException)
                    {
                    }

                    return _rBool;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// For internal use.
        /// </summary>
        internal System.Drawing.Size Size
        {
            // Reflection on the control's runtime type; the setter converts the value to that
            // property's type first.
            set
            {
                if (control != null)
                {
                    PropertyInfo prop = control.GetType().GetProperty("Size");
                    prop.SetValue(control, Convert.ChangeType(value, prop.PropertyType), null);
                }
            }
            // Size.Empty is returned when there is no control or the read value is not a Size.
            get
            {
                if (control != null)
                {
                    System.Drawing.Size _retSize = System.Drawing.Size.Empty;

                    try
                    {
                        _retSize = (System.Drawing.Size)control.GetType().GetProperty("Size").GetValue(control, null);
                    }
                    catch (InvalidCastException)
                    {
                    }

                    return _retSize;
                }

                return System.Drawing.Size.Empty;
            }
        }

        /// <summary>
        /// For internal use.
        /// </summary>
        internal bool Visible
        {
            // Hiding moves focus to the grid, unregisters the editor from the grid's visible
            // editors and parks the control above the visible area; for example, a control 20 high
            // gets Top = -20. Showing registers the editor once. The marker refresh runs only when
            // a grid is found.
            set
            {
                if (control != null)
                {
                    PropertyInfo prop = control.GetType().GetProperty("Visible");
                    prop.SetValue(control, Convert.ChangeType(value, prop.PropertyType), null);

                    // Clears the cell's focus-in flag on every show or hide, which OnValueChanged
                    // checks before calling DirtySet.
                    if (cell != null && cell.DirtyItems != null)
                        cell.DirtyItems.focusIn = false;
                }

                if (_DataGrid != null)
                {
                    if (!value)
                    {
                        _DataGrid.Focus();
                        if (_DataGrid.visibleEditors.Contains(this))
                        {
                            _DataGrid.visibleEditors.Remove(this);
                        }
                        if (control != null)
                            control.Top = -control.Height;
                    }
                    else
                    {
                        if (!_DataGrid.visibleEditors.Contains(this))
                        {
                            _DataGrid.visibleEditors.Add(this);
                        }
                    }
                    ResetClues(value);
                }
            }
            get
            {
                // Read by reflection; false when there is no control or the value will not
                // convert.
                if (control != null)
                {
                    bool _rBool = false;

                    try
                    {
                        _rBool = Convert.ToBoolean(control.GetType().GetProperty("Visible").GetValue(control, null));
                    }
                    catch (InvalidCastException)
                    {
                    }

                    return _rBool;
                }

                return false;
            }
        }

        /// <summary>
        /// For internal use.
        /// </summary>
        internal int CursorPosition
        {
            get
            {
                // Returns 0 when no cursor property is bound or its value will not convert to an
                // int.
                if (properties.propCursorPositionInfo != null)
                {
                    int _CursorPosition = 0;
                    try
                    {
                        _CursorPosition = Convert.ToInt32(properties.propCursorPositionInfo.GetValue(control, null));
                    }
                    catch (InvalidCastException)
                    {
                    }

                    return _CursorPosition;
                }

                return 0;
            }
            set
            {
                // Ignored when there is no control or no cursor property; otherwise the value is
                // converted to the property's type.
                if (control != null)
                {
                    if (properties.propCursorPositionInfo != null)
                    {
                        properties.propCursorPositionInfo.SetValue(control, Convert.ChangeType(value, properties.propCursorPositionInfo.PropertyType), null);
                    }
                }
            }
        }

        /// <summary>
        /// The getter reports false until a write has cached the "ReadOnly" property. The setter
        /// looks that property up on the control's runtime type and does nothing if the type has
        /// none.
        /// </summary>
        internal bool ReadOnly
        {
            get
            {
                bool _rBool = false;
                if (propReadOnly != null)
                {
                    _rBool = Convert.ToBoolean(propReadOnly.GetValue(control, null));
                }
                return _rBool;
            }
            set
            {
                if (control != null && propReadOnly == null)
                {
                    propReadOnly = control.GetType().GetProperty("ReadOnly");
                }
                if (propReadOnly != null)
                {
                    propReadOnly.SetValue(control, value, null);
                }
            }
        }

        #endregion Properties

        /// <summary>
        /// Delegates to the column collection with the site name; Column must be non-null, so a
        /// row-owned editor cannot use it.
        /// </summary>
        internal string SerializableName()
        {
            return Column.columns.GetSerializableName(GetSiteName());
        }

        /// <summary>
        /// Builds "&lt;column site name&gt;_&lt;suffix&gt;", for example "colActive_CheckBox".
        /// TextBox, None, URL, DetailView and Custom fall to the default branch, which uses the
        /// custom control's type name if one is set and "Custom" otherwise.
        /// </summary>
        internal String GetSiteName()
        {
            string name = "Custom";
            switch (editorType)
            {
                
                case ElredorDataGridEditorType.DropDownDatePicker: name = "DateTimePicker"; break;
                case ElredorDataGridEditorType.DropDownList: name = "DropDown"; break;
                case ElredorDataGridEditorType.CheckBox: name = "CheckBox"; break;
                case ElredorDataGridEditorType.ReferenceBox: name = "ReferenceBox"; break;
                case ElredorDataGridEditorType.EnumerationBox: name = "EnumerationBox"; break;
                case ElredorDataGridEditorType.LovButton: name = "LovButton"; break;
                case ElredorDataGridEditorType.EditableLov: name = "EditableLov"; break;
                case ElredorDataGridEditorType.MultilineTextBox: name = "MultilineTextBox"; break;
                case ElredorDataGridEditorType.RichTextBox: name = "RichTextBox"; break;
                default:
                    {
                        if (customControl != null)
                        {
                            name = customControl.GetType().Name;
                        }
                        break;
                    }                    
            }
            return Column.GetSiteName() + "_" + name;
        }
        
        /// <summary>
        /// A designer-created component is named by its site, so the site name is preferred over
        /// Control.Name.
        /// </summary>
        private string GetName(Control ctrl)
        {
            if (ctrl.Site != null)
            {
                return ctrl.Site.Name;
            }
            return ctrl.Name;
        }
        /// <summary>
        /// Clears every member name, destroys designer-created components (a drop-down list's
        /// custom list first), drops both control references, and, for a cell or row owner, sets
        /// the owner's Editor to null. Designer components are destroyed only when a designer host
        /// is available.
        /// </summary>
        private void SetEditor_None()
        {
            properties.CellFormattedTextMethod = String.Empty;
            properties.NextValueMethod = String.Empty;
            properties.ShowDropDownProperty = String.Empty;
            properties.ImageMethod = String.Empty;
            properties.CellValueProperty = String.Empty;
            properties.CursorPositionProperty = String.Empty;
            properties.CellCustomPaintMethod = String.Empty;

            IDesignerHost dHost = null;
            if (_DataGrid != null)
                dHost = _DataGrid.GridIDesignerHost;
            if (customControl != null && dHost != null)
            {
                if (customControl is ElredorDropDownList && ((ElredorDropDownList)customControl).CustomList != null)
                    dHost.DestroyComponent(((ElredorDropDownList)customControl).CustomList);
                dHost.DestroyComponent(customControl);
            }
            customControl = null;
            control = null;
            if (!(owner is ElredorDataGridColumn))
            {
                owner.Editor = null;
            }
        }

        /// <summary>
        /// Only replaces None with ShowImageOnMouseMove; any other style already chosen for the
        /// column is kept.
        /// </summary>
        private void SetDropDownStyle()
        {
            if (_DataColumn != null && _DataColumn.dropDownStyle == ElredorDataGridDropDownStyle.None)
            {
                _DataColumn.dropDownStyle = ElredorDataGridDropDownStyle.ShowImageOnMouseMove;
            }
        }


        #region Editor initialization functions

        /// <summary>
        /// Shared SetEditor_ pattern: if the current or custom control already has the right type,
        /// rebind the custom control if there is one and return. Otherwise, with a designer host,
        /// outside cancel and outside the grid's beginInit, create a named component through the
        /// grid and bind it as the custom control. Failing that, construct the control directly and
        /// bind it with `_SetControl`. The reuse check only runs when a grid is found.
        /// </summary>
        private void SetEditor_DropDownDatePicker()
        {
            // Lets OnValueChanged run for this editor even while it is hidden.
            setLostFocus = true;
            ElredorGridDateTimePicker dp = null;
            if (_DataGrid != null)
            {
                if (control is ElredorGridDateTimePicker || customControl is ElredorGridDateTimePicker)
                {
                    if (customControl != null)
                        SetCustomControl(customControl);
                    SetDropDownStyle();
                    return;
                }
            }
            if (_DataGrid != null && _DataGrid.GridIDesignerHost != null && !isDesignerCancel && !_DataGrid.beginInit)
            {
                control = null;
                dp = (ElredorGridDateTimePicker)_DataGrid.CreateComponent(typeof(ElredorGridDateTimePicker), SerializableName());
                SetCustomControl(dp);

            }
            else
            {
                customControl = null;
                dp = new ElredorGridDateTimePicker();
                dp.Name = SerializableName();
                // An empty property name is passed. `_SetControl` binds CellValue if the control
                // implements IElredorDataGridEditorText; otherwise it stores the empty name as
                // CellValueProperty.
                _SetControl(dp, "", properties.offset);
            }
            SetDropDownStyle();
        }

        /// <summary>
        /// Same pattern as the date picker. The list name is taken from the designer site or from
        /// GetName, and serializeDropDownList is set only on the designer path.
        /// </summary>
        private void SetEditor_DropDownList()
        {

            ElredorDropDownList dl = null;
            if (_DataGrid != null)
            {
                if (control is ElredorDropDownList || customControl is ElredorDropDownList)
                {
                    if (customControl != null)
                        SetCustomControl(customControl);
                    SetDropDownStyle();
                    return;
                }
            }
            
            if (_DataGrid != null && _DataGrid.GridIDesignerHost != null && !isDesignerCancel && !_DataGrid.beginInit)
            {
                control = null;
                dl = (ElredorDropDownList)_DataGrid.CreateComponent(typeof(ElredorDropDownList), SerializableName());
                dl.ListName = dl.Site.Name;
                SetCustomControl(dl);
                dl.serializeDropDownList = true;

            }
            else
            {
                dl = new ElredorDropDownList();
                dl.Name = SerializableName();
                dl.ListName = GetName(dl);
                _SetControl(dl, "", properties.offset);
            }
            SetDropDownStyle();

        }
        /// <summary>
        /// NextValue mode is applied on both the reuse path and the build paths.
        /// </summary>
        private void SetEditor_CheckBox()
        {
            ElredorGridCheckBox ch = null;
            if (_DataGrid != null)
            {
                if (control is ElredorGridCheckBox || customControl is ElredorGridCheckBox)
                {
                    if (customControl != null)
                        SetCustomControl(customControl);
                    characterMode = ElredorDataGridEditCharacterModes.NextValue;
                    return;
                }
            }
            if (_DataGrid != null && _DataGrid.GridIDesignerHost != null && !isDesignerCancel && !_DataGrid.beginInit)
            {
                control = null;
                ch = (ElredorGridCheckBox)_DataGrid.CreateComponent(typeof(ElredorGridCheckBox), SerializableName());
                SetCustomControl(ch);

            }
            else
            {
                customControl = null;
                ch = new ElredorGridCheckBox();
                ch.Name = SerializableName(); ;
                _SetControl(ch, "", properties.offset);
            }
            characterMode = ElredorDataGridEditCharacterModes.NextValue;
        }
        /// <summary>
        /// The drop-down style is raised from None before building. On the build paths it is then
        /// forced back to None for the column, while the reuse path keeps the raised style.
        /// </summary>
        private void SetEditor_ReferenceBox()
        {
            SetDropDownStyle();
            ElredorDataGridReferenceBox rb = null;
            if (_DataGrid != null)
            {
                if (control is ElredorDataGridReferenceBox || customControl is ElredorDataGridReferenceBox)
                {
                    if (customControl != null)
                        SetCustomControl(customControl);
                    return;
                }
            }
            if (_DataGrid != null && _DataGrid.GridIDesignerHost != null && !isDesignerCancel && !_DataGrid.beginInit)
            {
                control = null;
                rb = (ElredorDataGridReferenceBox)_DataGrid.CreateComponent(typeof(ElredorDataGridReferenceBox), SerializableName());
                SetCustomControl(rb);

            }
            else
            {
                customControl = null;
                rb = new ElredorDataGridReferenceBox();
                rb.Name = SerializableName();
                _SetControl(rb, "", properties.offset);
            }
            if (_DataColumn != null && _DataGrid != null)
            {
                // Any exception while choosing the format string or assigning the activity handler
                // is swallowed, leaving the reference box with its defaults.
                try
                {
                    _DataColumn.dropDownStyle = ElredorDataGridDropDownStyle.None;
                    if (rb != null)
                    {
                        // For ElredorDataRow columns the display format comes from the first item
                        // property named "name" or "description", ignoring case. Example:
                        // properties Id, Description, Name give "<%DESCRIPTION%>".
                        if (_DataColumn.elredorDataColumn != null && _DataColumn.elredorDataColumn.PropertyType == typeof(ElredorDataRow))
                        {
                            string attributeName = "";
                            // A binding list is built against the master grid's data source so
                            // that the item properties of the detail attribute can be read.
                            ElredorAggregateBindingList bindingList = new ElredorAggregateBindingList();
                            bindingList.ContainerControl = _DataGrid;
                            bindingList.DetailAttributeName = _DataColumn.elredorDataColumn.Name;
                            bindingList.MasterBindingList = _DataGrid.masterGrid.dataSource;
                            PropertyDescriptorCollection itemProperties = bindingList.GetItemProperties(null);
                            for (int i = 0; i < itemProperties.Count; i++)
                            {
                                attributeName = itemProperties[i].Name.ToLower();
                                if (attributeName == "name")
                                {
                                    rb.FormatString = "<%NAME%>";
                                    break;
                                }
                                if (attributeName == "description")
                                {
                                    rb.FormatString = "<%DESCRIPTION%>";
                                    break;
                                }
                            }
                        }
                        // The grid's activity handler is passed on only when the grid has an
                        // activity data adapter.
                        if (_DataGrid.ActivityDataAdapter != null)
                        {
                            rb.ActivityHandler = _DataGrid.ActivityDataAdapter.ActivityHandler;
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// ListType is forced to ListBox on every path, including a reused custom enumeration box.
        /// A reused non-custom control keeps its list type. Both build paths set
        /// serializeDropDownList to false.
        /// </summary>
        private void SetEditor_EnumerationBox()
        {
            ElredorDataGridEnumerationBox eb = null;
            if (_DataGrid != null)
            {
                if (control is ElredorDataGridEnumerationBox || customControl is ElredorDataGridEnumerationBox)
                {
                    if (customControl != null)
                        SetCustomControl(customControl);
                    if (customControl is ElredorDataGridEnumerationBox)
                        ((ElredorDataGridEnumerationBox)customControl).ListType = ElredorDataGridDropDownListType.ListBox;
                    SetDropDownStyle();
                    return;
                }
            }

            if (_DataGrid != null && _DataGrid.GridIDesignerHost != null && !isDesignerCancel && !_DataGrid.beginInit)
            {
                control = null;
                eb = (ElredorDataGridEnumerationBox)_DataGrid.CreateComponent(typeof(ElredorDataGridEnumerationBox), SerializableName());
                eb.serializeDropDownList = false;
                eb.ListName = eb.Site.Name;
                eb.ListType = ElredorDataGridDropDownListType.ListBox;
                SetCustomControl(eb);
            }
            else
            {
                customControl = null;
                eb = new ElredorDataGridEnumerationBox();
                eb.Name = SerializableName();
                eb.serializeDropDownList = false;
                eb.ListName = GetName(eb);
                eb.ListType = ElredorDataGridDropDownListType.ListBox;
                _SetControl(eb, "", properties.offset);
            }
            SetDropDownStyle();
        }

        /// <summary>
        /// fixedWidth 17 is set before binding, so `_SetControl` sees a positive fixed width and
        /// skips the LostFocus and KeyPress hooks. The reuse path leaves fixedWidth as it was.
        /// </summary>
        private void SetEditor_LovButton()
        {
            ElredorDataGridLovButton lb = null;
            if (_DataGrid != null)
            {
                if (control is ElredorDataGridLovButton || customControl is ElredorDataGridLovButton)
                {
                    if (customControl != null)
                        SetCustomControl(customControl);
                    SetDropDownStyle();
                    return;
                }
            }
            if (_DataGrid != null && _DataGrid.GridIDesignerHost != null && !isDesignerCancel && !_DataGrid.beginInit)
            {
                control = null;
                lb = (ElredorDataGridLovButton)_DataGrid.CreateComponent(typeof(ElredorDataGridLovButton), SerializableName());
                properties.fixedWidth = 17;
                SetCustomControl(lb);
            }
            else
            {
                customControl = null;
                lb = new ElredorDataGridLovButton();
                lb.Name = SerializableName();
                properties.fixedWidth = 17;
                _SetControl(lb, "", properties.offset);
            }
            SetDropDownStyle();
        }

        /// <summary>
        /// The "CharacterCasing" property name is set on both the reuse path and the build paths.
        /// </summary>
        private void SetEditor_EditableLov()
        {
            ElredorDataGridEditableLov el = null;
            if (_DataGrid != null)
            {
                if (control is ElredorDataGridEditableLov || customControl is ElredorDataGridEditableLov)
                {
                    if (customControl != null)
                        SetCustomControl(customControl);
                    properties.CharacterCasingProperty = "CharacterCasing";
                    SetDropDownStyle();
                    return;
                }
            }

            if (_DataGrid != null && _DataGrid.GridIDesignerHost != null && !isDesignerCancel && !_DataGrid.beginInit)
            {
                control = null;
                el = (ElredorDataGridEditableLov)_DataGrid.CreateComponent(typeof(ElredorDataGridEditableLov), SerializableName());
                SetCustomControl(el);
            }
            else
            {
                customControl = null;
                el = new ElredorDataGridEditableLov();
                el.Name = SerializableName();
                _SetControl(el, "", properties.offset);
            }
            properties.CharacterCasingProperty = "CharacterCasing";
            SetDropDownStyle();
        }

        /// <summary>
        /// Follows the same pattern as the editable LOV, including character casing on every path.
        /// </summary>
        private void SetEditor_MultilineTextBox()
        {
            ElredorDataGridMultilineTextBox mtb = null;
            if (_DataGrid != null)
            {
                if (control is ElredorDataGridMultilineTextBox || customControl is ElredorDataGridMultilineTextBox)
                {
                    if (customControl != null)
                        SetCustomControl(customControl);
                    properties.CharacterCasingProperty = "CharacterCasing";
                    SetDropDownStyle();
                    return;
                }
            }
            if (_DataGrid != null && _DataGrid.GridIDesignerHost != null && !isDesignerCancel && !_DataGrid.beginInit)
            {
                control = null;
                mtb = (ElredorDataGridMultilineTextBox)_DataGrid.CreateComponent(typeof(ElredorDataGridMultilineTextBox), SerializableName());
                SetCustomControl(mtb);
            }
            else
            {
                customControl = null;
                mtb = new ElredorDataGridMultilineTextBox();
                mtb.Name = SerializableName();
                _SetControl(mtb, "", properties.offset);
            }
            properties.CharacterCasingProperty = "CharacterCasing";
            SetDropDownStyle();
        }

        /// <summary>
        /// Both build paths set the RTF value type and remove the border. Unlike the other
        /// list-like editors, the drop-down style is never touched here.
        /// </summary>
        private void SetEditor_RichTextBox()
        {
            ElredorGridRichTextBox rtb = null;
            if (_DataGrid != null)
            {
                if (control is ElredorGridRichTextBox || customControl is ElredorGridRichTextBox)
                {
                    if (customControl != null)
                        SetCustomControl(customControl);
                    return;
                }
            }
            if (_DataGrid != null && _DataGrid.GridIDesignerHost != null && !isDesignerCancel && !_DataGrid.beginInit)
            {
                control = null;
                rtb = (ElredorGridRichTextBox)_DataGrid.CreateComponent(typeof(ElredorGridRichTextBox), SerializableName());
                rtb.RTFValueType = ElredorDataGridRTFValueType.RTF;
                rtb.BorderStyle = BorderStyle.None;
                SetCustomControl(rtb);
                return;
            }
            else
            {
                customControl = null;
                rtb = new ElredorGridRichTextBox();
                rtb.Name = SerializableName();
                rtb.RTFValueType = ElredorDataGridRTFValueType.RTF;
                rtb.BorderStyle = BorderStyle.None;
                _SetControl(rtb, "", properties.offset);
            }
        }

        #endregion Editor initialization functions

        #region Public methods

        public bool IsAssigned()
        {
            // Both indices start at -4, so this returns true only after the row and column have
            // each been set to 0 or more.
            return row > -1 && column > -1;
        }
        /// <summary>
        /// Sets controll which contains textual value. Custom property "Text" is used to get value.
        /// </summary>
        /// <param name="control">Controll which contaitns textual value</param>
        public void SetControl(Control control)
        {
            // Writing the field directly skips the EditorType setter, so the previous control is
            // not removed from the grid. The value is read through "Text" unless the control
            // implements IElredorDataGridEditorText, in which case CellValue is used.
            editorType = ElredorDataGridEditorType.Custom;
            _SetControl(control, "Text", properties.offset);
        }
        /// <summary>
        /// Sets controll which contains textual value. Custom property is used to get value.
        /// </summary>
        /// <param name="control">Controll which contaitns textual value</param>
        /// <param name="propertyName">Property name which will be used to get/set current text.</param>
        public void SetControl(Control control, String propertyName)
        {
            editorType = ElredorDataGridEditorType.Custom;
            // `propertyName` becomes the value property only for controls that do not implement
            // IElredorDataGridEditorText.
            _SetControl(control, propertyName, properties.offset);
        }
        /// <summary>
        /// Sets controll which contains textual value. Custom property "Text" is used to get value.
        /// </summary>
        /// <param name="control">Controll which contaitns textual value</param>
        /// <param name="Offset">Offset from the real cell border.</param>
        public void SetControl(Control control, int offset)
        {
            editorType = ElredorDataGridEditorType.Custom;
            // A non-zero offset makes `_SetControl` skip the LostFocus and KeyPress hooks.
            _SetControl(control, "Text", offset);
        }
        /// <summary>
        /// Sets controll which contains textual value.
        /// </summary>
        /// <param name="control">Controll which contaitns textual value</param>
        /// <param name="propertyName">Property name which will be used to get/set current text.</param>
        /// <param name="Offset">Offset from the real cell border.</param>
        public void SetControl(Control control, String propertyName, int offset)
        {
            editorType = ElredorDataGridEditorType.Custom;
            // Combines both options; the same interface precedence and offset rule apply.
            _SetControl(control, propertyName, offset);
        }
        /// <summary>
        /// Sets empty value for the cell editor.
        /// </summary>
        public void Clear()
        {
            // Writes null through the bound value property, with isInternal set so the control's
            // change event is not counted as an edit.
            if (control != null)
            {
                _Value = null;
            }
        }

        /// <summary>
        /// For internal use.
        /// </summary>
        internal void CursorToEnd()
        {
            if (_Text != null)
            {
                // Moves the caret to the text length, for example 3 for "abc"; this has no effect
                // when no cursor property is bound.
                this.CursorPosition = _Text.Length;
            }
        }

        /// <summary>
        /// For internal use.
        /// </summary>
        internal void Init()
        {
            // `endInit` is set first so the replayed setters do real work. CustomControl is read
            // after the EditorType replay, so it rebinds whichever custom control that replay left
            // in place, if any.
            endInit = true;
            EditorType = editorType;
            this.CustomControl = this.customControl;
        }

        #endregion Public methods

        #region Internal methods

        internal void SetCustomControl(Control cntrl)
        {
            // `_SetControl` clears customControl, so it is set again afterwards; the control then
            // sits in both fields.
            _SetControl(cntrl, "", properties.offset);
            customControl = cntrl;
        }

        /// <summary>
        /// Used by the caret-edge checks below, which report false while the handle's IME mode is
        /// OnHalf.
        /// </summary>
        private bool ChineseInputUsed(IntPtr handle)
        {
            // Without the IME context (Mono's Windows Forms has none) no IME input is in use.
            return ImeContextPresent && ImeModeOf(handle) == ImeMode.OnHalf;
        }

        // Whether Windows Forms has the IME context (Mono's has none), looked up once.
        private static readonly bool ImeContextPresent = typeof(Control).Assembly.GetType("System.Windows.Forms.ImeContext") != null;

        // A method of its own, so that ImeContext is only loaded when it is there.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static ImeMode ImeModeOf(IntPtr handle)
        {
            return ImeContext.GetImeMode(handle);
        }

        /// <summary>
        /// For internal use.
        /// </summary>
        internal bool IsCursorStartPos()
        {
            // Reads control.Handle, which in Windows Forms creates the window handle if it does
            // not exist yet. The -1 default makes an unreadable caret report false.
            if (properties.propCursorPositionInfo != null && !ChineseInputUsed(control.Handle))
            {
                int _CursorPosition = -1;

                try
                {
                    _CursorPosition = Convert.ToInt32(properties.propCursorPositionInfo.GetValue(control, null));
                }
                catch (InvalidCastException)
                {
                }

                return _CursorPosition == 0;
            }

            return false;
        }

        /// <summary>
        /// For internal use.
        /// </summary>
        internal bool IsDropDown()
        {
            // Returns true whenever the property's value converts to a Boolean, whatever that
            // Boolean is. It returns false when no property is bound or the conversion throws
            // InvalidCastException.
            if (properties.propShowDropDownInfo != null)
            {
                bool _ShowDropDown = false;

                try
                {
                    Convert.ToBoolean(properties.propShowDropDownInfo.GetValue(control, null));
                    _ShowDropDown = true;
                }
                catch (InvalidCastException)
                {
                }

                return _ShowDropDown;
            }

            return false;
        }

        /// <summary>
        /// For internal use.
        /// </summary>
        internal bool IsCursorEndPos()
        {
            // Compares the caret with the text length; for example, caret 3 in "abc" gives true.
            // The default of 0 means empty text with an unreadable caret also gives true.
            if (properties.propCursorPositionInfo != null && !ChineseInputUsed(control.Handle))
            {
                int _CursorPosition = 0;

                try
                {
                    _CursorPosition = Convert.ToInt32(properties.propCursorPositionInfo.GetValue(control, null));
                }
                catch (InvalidCastException)
                {
                }

                return _CursorPosition == _Text.Length;
            }

            return false;
        }

        internal ElredorDataGridCustomCellDrawStyle CellCustomPaint(ElredorRTLGraphics g, Rectangle rect, ElredorDataGridCell cell, bool isSelected)
        {
            // Invokes the control's CellCustomPaint member with the graphics, bounds, cell and
            // selection flag; without one, Both is returned.
            if (properties.methCellCustomPaintInfo != null)
            {
                return (ElredorDataGridCustomCellDrawStyle)properties.methCellCustomPaintInfo.Invoke(control, new object[] { g, rect, cell, isSelected });
            }
            return ElredorDataGridCustomCellDrawStyle.Both;
        }

        internal void SetCellNextValue(ElredorDataGridCell cell, bool setNextValueAnyway, int xCell, int yCell, int X, int Y)
        {
            // Forwards the cell, the force flag and both coordinate pairs to the control's
            // SetCellNextValue member, if one is bound.
            if (properties.methNextValueInfo != null)
            {
                properties.methNextValueInfo.Invoke(control, new object[] { cell, setNextValueAnyway, xCell, yCell, X, Y });
            }
        }

        internal string GetFormattedText(object Value)
        {
            // Returns "" when no formatting method is bound or the method returns null; otherwise
            // returns the result's string form.
            if (properties.methCellFormatedTextInfo != null)
            {
                object formattedText = properties.methCellFormatedTextInfo.Invoke(control, new object[] { Value });
                if (formattedText == null)
                {
                    return "";
                }
                else
                {
                    return formattedText.ToString();
                }
            }
            return "";
        }

        internal System.Drawing.Image DropDownImage(int Height)
        {
            // Refreshes the cached image only when both the method and the control exist; a result
            // that is not an Image becomes null.
            if (properties.methImageInfo != null && control != null)
            {
                rightImage = properties.methImageInfo.Invoke(control, new object[] { Height }) as Image;
            }
            return rightImage;
        }

        /// <summary>
        /// Sets the control and both baselines at once, so a later focus loss reports a change only
        /// if the value moves away from `val`, and Undo returns to it.
        /// </summary>
        internal void InitControlValue(object val)
        {
            _Value = val;
            prevValue = val;
            initValue = val;
        }

        internal void Undo()
        {
            // The internal write is not reported by the control's event, so the handler is called
            // directly afterwards, with isInternal already false, to mark the cell and report the
            // restored value.
            this._Value = this.initValue;
            ElredorDataGridEditor_DataGridEditorValueChanged(null, null);
        }

        internal void Focus()
        {
            if (control != null)
            {
                // The bound control takes precedence; the custom control is focused only when no
                // control is bound.
                control.GetType().GetMethod("Focus").Invoke(control, new object[] { });
            }
            else if (customControl != null)
            {
                customControl.GetType().GetMethod("Focus").Invoke(customControl, new object[] { });
            }
        }

        /// <summary>
        /// True only when the editor is writable, the application switch is on, and the column type
        /// is String, or Object with a ReferenceBox. An Int32 column, for example, gives false.
        /// </summary>
        internal bool ActivateMru()
        {
            bool value = false;
            if (!this.ReadOnly && this.ApplicationMruEnabled)
            {
                switch (this.Column.DataType)
                {
                    case TypeCode.String:
                        value = true;
                        break;
                    case TypeCode.Object:
                        value = this.EditorType == ElredorDataGridEditorType.ReferenceBox;
                        break;
                }
            }
            return value;
        }

        /// <summary>
        /// Uses the bound control, else the custom control, and the first type test that matches
        /// wins. Elredor text boxes get their Mru flag, plain TextBox and ComboBox switch to
        /// Suggest with a custom source, and any other type sets this editor's mru to Disabled.
        /// That in turn stops `_SetControl` from hooking Enter on the next bind.
        /// </summary>
        private void ToggleAutoComplete(bool activate)
        {
            this.mruPropertyChanged = true;
            Control ctrl = null;
            if (this.control != null)
            {
                ctrl = this.control;
            }
            else if (this.customControl != null)
            {
                ctrl = this.customControl;
            }
            else
            {
                return;
            }
            if (ctrl is ElredorTextBox)
            {
                ElredorTextBox txtBox = ctrl as ElredorTextBox;
                txtBox.Mru = activate ? ElredorMruActivationType.Enabled : ElredorMruActivationType.Disabled;
            }
            else if (ctrl is TextBox)
            {
                TextBox txtBox = ctrl as TextBox;
                txtBox.AutoCompleteMode = activate ? AutoCompleteMode.Suggest : AutoCompleteMode.None;
                txtBox.AutoCompleteSource = activate ? AutoCompleteSource.CustomSource : AutoCompleteSource.None;
            }
            else if (ctrl is ElredorDataGridTextBox)
            {
                ElredorTextBox txt = ((ElredorDataGridTextBox)ctrl).TextControl as ElredorTextBox;
                if (txt != null)
                {
                    txt.Mru = activate ? ElredorMruActivationType.Enabled : ElredorMruActivationType.Disabled;
                }
            }
            else if (ctrl is ComboBox)
            {
                ComboBox cmb = ctrl as ComboBox;
                cmb.AutoCompleteMode = activate ? AutoCompleteMode.Suggest : AutoCompleteMode.None;
                cmb.AutoCompleteSource = activate ? AutoCompleteSource.CustomSource : AutoCompleteSource.None;
            }
            else if (ctrl is ElredorDropDownList)
            {
                ElredorTextBox txtBox = ((ElredorDropDownList)ctrl).TextControl as ElredorTextBox;
                if (txtBox != null)
                {
                    txtBox.Mru = activate ? ElredorMruActivationType.Enabled : ElredorMruActivationType.Disabled;
                }
            }
            else if (ctrl is ElredorDataGridEditableLov)
            {
                ElredorDataGridEditableLov lov = ctrl as ElredorDataGridEditableLov;
                if (lov != null && !lov.RtfEnabled && lov.TextControl.Visible)
                {
                    ElredorTextBox txtBox = lov.TextControl as ElredorTextBox;
                    if (txtBox != null)
                    {
                        txtBox.Mru = activate ? ElredorMruActivationType.Enabled : ElredorMruActivationType.Disabled;
                    }
                }
            }
            else if (ctrl is ElredorDataGridReferenceBox)
            {
                ElredorDataGridReferenceBox refBox = ctrl as ElredorDataGridReferenceBox;
                refBox.Mru = activate ? ElredorMruActivationType.Enabled : ElredorMruActivationType.Disabled;
            }
            else
            {
                this.mru = ElredorMruActivationType.Disabled;
            }
            this.mruPropertyChanged = false;
        }

        /// <summary>
        /// Optionally drops the value-change subscription so that only focus loss reports edits. It
        /// then removes and re-adds the LostFocus handler, which keeps a single subscription
        /// however often it is called.
        /// </summary>
        internal void SetLostFocusEvent(bool hideValueChanged)
        {
            IElredorDataGridEditorText edTxt = control as IElredorDataGridEditorText;
            if (edTxt == null)
            {
                edTxt = customControl as IElredorDataGridEditorText;
            }
            if (edTxt != null)
            {
                if (hideValueChanged)
                {
                    edTxt.DataGridEditorValueChanged -= new System.EventHandler(ElredorDataGridEditor_DataGridEditorValueChanged);
                }
            }

            if (control != null)
            {
                control.LostFocus -= new EventHandler(control_LostFocus);
                control.LostFocus += new EventHandler(control_LostFocus);
            }
            else if (customControl != null)
            {
                customControl.LostFocus -= new EventHandler(control_LostFocus);
                customControl.LostFocus += new EventHandler(control_LostFocus);
            }

        }

        /// <summary>
        /// Order matters: the cached handles and customControl are cleared first, the control is
        /// stored and hidden, events are hooked, member handles are resolved from interfaces or
        /// stored names, and the control is registered with the grid last.
        /// </summary>
        internal void _SetControl(Control cont, string propertyName, int Offset)
        {
            properties.methCellFormatedTextInfo = null;
            properties.methNextValueInfo = null;
            properties.propShowDropDownInfo = null;
            properties.methImageInfo = null;
            properties.propCellValueInfo = null;
            properties.propCharacterCasingInfo = null;
            properties.propCursorPositionInfo = null;
            properties.methCellCustomPaintInfo = null;
            propReadOnly = null;
            customControl = null;

            // The offset is stored before the hook condition below reads the argument.
            properties.offset = Offset;
            control = cont;
            // A newly bound control always starts hidden; it is shown through the Visible property
            // when editing begins.
            control.Visible = false;

            isEditorTextImplemented = control is IElredorDataGridEditorText;

            // Hooks are attached only for a zero offset and no fixed width; a LOV button with
            // fixedWidth 17, for example, gets neither LostFocus nor KeyPress.
            if (Offset == 0 && properties.fixedWidth <= 0)
            {
                //attaching event which will be used when value of counsol changes;
                if (!isEditorTextImplemented || setLostFocusOnly)
                {
                    control.LostFocus -= new EventHandler(control_LostFocus);
                    control.LostFocus += new EventHandler(control_LostFocus);
                }

                // Removing before adding keeps one KeyPress subscription when the same control is
                // bound again.
                control.KeyPress -= new KeyPressEventHandler(control_KeyPress);
                control.KeyPress += new KeyPressEventHandler(control_KeyPress);
            }
            
            // MouseDown is reached through reflection on the control's runtime type and is hooked
            // on every bind, whatever the offset.
            eventInfo = control.GetType().GetEvent("MouseDown");
            if (eventInfo != null)
            {
                eventInfo.RemoveEventHandler(control, new MouseEventHandler(control_MouseDown));
                eventInfo.AddEventHandler(control, new MouseEventHandler(control_MouseDown));
            }
            eventInfo = control.GetType().GetEvent("Enter");
            // The Enter event is looked up on every bind but hooked only when auto-complete for
            // this editor is not Disabled.
            if (this.mru != ElredorMruActivationType.Disabled)
            {
                if (eventInfo != null)
                {
                    eventInfo.RemoveEventHandler(control, new EventHandler(control_Enter));
                    eventInfo.AddEventHandler(control, new EventHandler(control_Enter));
                }
            }

            // Drop-down controls get the ButtonDownImage and ShowDropDown members. Other controls
            // have their stored names assigned back through the properties setters after the
            // handles above were cleared.
            if (control is IElredorDataGridEditorDropDown)
            {
                properties.InitImageMethod("ButtonDownImage");
                properties.InitShowDropDownProperty("ShowDropDown");
            }
            else
            {
                properties.ShowDropDownProperty = properties.ShowDropDownProperty;
                properties.ImageMethod = properties.ImageMethod;
            }

            // Text-editor controls are read through CellValue and CursorPosition; any other
            // control uses `propertyName`, for example "Text", as its value property.
            if (control is IElredorDataGridEditorText)
            {
                properties.InitCellValueProperty("CellValue");
                properties.InitCursorPositionProperty("CursorPosition");
            }
            else
            {
                properties.CellValueProperty = propertyName;
                properties.CursorPositionProperty = properties.CursorPositionProperty;
            }

            if (control is IElredorDataGridEditorCellCustomPaint)
            {
                properties.InitCellCustomPaintMethod("CellCustomPaint");
                properties.InitNextValueMethod("SetCellNextValue");
            }
            else
            {
                properties.CellCustomPaintMethod = properties.CellCustomPaintMethod;
                properties.NextValueMethod = properties.NextValueMethod;
            }

            if (control is IElredorDataGridEditorFormattedDisplayValue)
            {
                properties.InitCellFormattedTextMethod("GetFormattedDisplayValue");
            }
            else
            {
                properties.CellFormattedTextMethod = properties.CellFormattedTextMethod;
            }

            // TextBox, EditableLov and MultilineTextBox get the "CharacterCasing" name; other
            // types reassign their stored name.
            if (editorType == ElredorDataGridEditorType.TextBox || editorType == ElredorDataGridEditorType.EditableLov || editorType == ElredorDataGridEditorType.MultilineTextBox)
            {
                properties.CharacterCasingProperty = "CharacterCasing";
            }
            else
            {
                properties.CharacterCasingProperty = properties.CharacterCasingProperty;
            }

            IElredorDataGridEditorText edTxt = control as IElredorDataGridEditorText;
            // Under setLostFocusOnly no value-change subscription is made, so focus loss is the
            // only change signal.
            if (edTxt != null && !setLostFocusOnly)
            {
                edTxt.DataGridEditorValueChanged -= new System.EventHandler(ElredorDataGridEditor_DataGridEditorValueChanged);
                edTxt.DataGridEditorValueChanged += new System.EventHandler(ElredorDataGridEditor_DataGridEditorValueChanged);
            }
            if (_DataGrid != null && control != null)
            {
                _DataGrid.AddEditorControl(control);
                // editorsHash is keyed by the control's hash code, and the first editor registered
                // for a key is kept.
                if (!_DataGrid.editorsHash.ContainsKey(control.GetHashCode()))
                {
                    _DataGrid.editorsHash.Add(control.GetHashCode(), this);
                }
            }
        }

        #endregion Internal methods

        #region controls_handlers

        private void control_Enter(object sender, EventArgs e)
        {
            // Applies the auto-complete state each time the control is entered, unless a toggle is
            // already in progress.
            if (!mruPropertyChanged)
                ToggleAutoComplete(ActivateMru());
        }

        private void control_MouseDown(object sender, MouseEventArgs e)
        {
            // Any mouse press counts as the start of an edit, whichever button is used.
            isChangeStarted = true;
            isClickOnCell = true;
            if (_DataGrid != null && e.Button == MouseButtons.Left)
            {
                // Double clicks are detected across editor controls by mapping the click into grid
                // coordinates. With a DoubleClickSize of 4×4, a click at (100,50) stores the
                // rectangle (98,48,4,4); a second click at (99,49) inside the system double-click
                // time triggers OnDoubleClickUsingEditor. The `interval > 0` check rejects equal
                // or backward timestamps.
                double interval = (DateTime.Now - _DataGrid.prevClickTime).TotalMilliseconds;
                System.Drawing.Rectangle prevClickRec = _DataGrid.prevClickRect;
                Point pH = control.PointToScreen(new Point(e.X, e.Y));
                pH = _DataGrid.PointToClient(pH);
                if (!prevClickRec.IsEmpty && prevClickRec.Contains(pH) && interval > 0 && interval < SystemInformation.DoubleClickTime)
                {
                    _DataGrid.OnDoubleClickUsingEditor();
                }
                _DataGrid.prevClickTime = DateTime.Now;
                System.Drawing.Size dblClickSize = SystemInformation.DoubleClickSize;
                _DataGrid.prevClickRect = new Rectangle(pH.X - dblClickSize.Width / 2, pH.Y - dblClickSize.Height / 2, dblClickSize.Width, dblClickSize.Height);
            }
        }

        private void control_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only marks the edit as started; the value itself is reported by other events.
            isChangeStarted = true;
        }

        private void control_LostFocus(object sender, EventArgs e)
        {
            // Compares with object.Equals against prevValue; an equal value, or null against null,
            // reports nothing.
            if (!Equals(prevValue, _Value))
            {
                isChangeStarted = true;
                OnValueChanged(sender, e);
            }
        }

        private void ElredorDataGridEditor_DataGridEditorValueChanged(object sender, EventArgs e)
        {
            // Writes made through `_Value` are ignored. For real edits the cell is marked
            // unvalidated, the change is reported, and cell.Value is then read as the new
            // baseline, after ValueChanged has been raised.
            if (!isInternal)
            {
                isChangeStarted = true;
                if (cell != null)
                    cell.validated = false;
                OnValueChanged(sender, e);
                if (cell != null)
                    prevValue = cell.Value;
            }
        }

        private void OnValueChanged(object sender, EventArgs e)
        {
            // Runs only when the row is assigned (-1 or below is skipped) and the editor is
            // visible, is not a text-editor control, or is in one of the lost-focus modes.
            if ((Visible || !isEditorTextImplemented || setLostFocusOnly || setLostFocus) && row > -1)
            {
                if (EditorType == ElredorDataGridEditorType.DropDownDatePicker && _DataGrid != null)
                    _DataGrid.isMouseDown = false;
                // DirtySet is called only when the grid shows dirty markers and the cell is not
                // flagged as focused in; Dirty is set on the cell either way.
                if (_DataGrid != null && _DataGrid.dirtyVisible && cell != null)
                {
                    if (cell.DirtyItems == null || !cell.DirtyItems.focusIn)
                        cell.DirtySet();
                }
                if (cell != null)
                    cell.Dirty = true;
                // Routes the current value through the Value setter, which raises ValueChanged.
                Value = _Value;
                ResetClues(Visible);
            }
        }
        private void ResetClues(bool isVisible)
        {
            // The three marker controls belong to the grid and are shared by every editor, so all
            // are hidden first and then re-parented onto this editor only as needed.
            _DataGrid.mandatoryCtrl.Visible = false;
            _DataGrid.uiClueCtrl.Visible = false;
            _DataGrid.dirtyClueCtrl.Visible = false;
            if (cell != null)
            {
                if (isVisible)
                {
                    // The error clue wins over the mandatory marker: it is shown when the cell has
                    // an error and reports itself dirty for the current text. The mandatory marker
                    // is shown only otherwise, and only when the cell is mandatory and empty.
                    if (!ElredorString.IsEmpty(cell._Error) && cell.IsDirty(_Text))
                    {
                        _DataGrid.uiClueCtrl.Error = cell.TranslatedError;
                        _DataGrid.uiClueCtrl.Parent = null;
                        _DataGrid.uiClueCtrl.Parent = control;
                        // Markers sit at the control's right edge; for a width of 120, the error
                        // clue goes to x 110, the mandatory marker to x 114 (y 1) and the dirty
                        // clue to x 116.
                        _DataGrid.uiClueCtrl.Location = new Point(control.Width - 10, 0);
                        _DataGrid.uiClueCtrl.Visible = true;
                        _DataGrid.uiClueCtrl.BringToFront();
                    }
                    else if (cell._Mandatory && ElredorString.IsEmpty(cell.Text))
                    {
                        // Setting Parent to null before the new parent detaches the shared marker
                        // from any editor it was last placed on.
                        _DataGrid.mandatoryCtrl.Parent = null;
                        _DataGrid.mandatoryCtrl.Parent = control;
                        _DataGrid.mandatoryCtrl.Location = new Point(control.Width - 6, 1);
                        _DataGrid.mandatoryCtrl.Visible = true;
                        _DataGrid.mandatoryCtrl.BringToFront();
                    }
                    // The dirty clue is independent of the other two and is shown whenever the
                    // cell has dirty items.
                    if (cell.DirtyItems != null)
                    {
                        _DataGrid.dirtyClueCtrl.Cell = cell;
                        _DataGrid.dirtyClueCtrl.Parent = null;
                        _DataGrid.dirtyClueCtrl.Parent = control;
                        _DataGrid.dirtyClueCtrl.Location = new Point(control.Width - 4, 0);
                        _DataGrid.dirtyClueCtrl.Visible = true;
                        _DataGrid.dirtyClueCtrl.BringToFront();
                    }
                    
                }
            }
        }

        #endregion controls_handlers

        #region IDisposable Members

        public void Dispose()
        {
            // Finalization is suppressed, since this class holds no unmanaged state of its own.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(Boolean disposing)
        {
            // Only detaches the control from its parent; Dispose is not called on the control, and
            // the grid registrations made by `_SetControl` are left as they are.
            if (disposing && control != null)
            {
                control.Parent = null;
            }
        }

        #endregion
    }


}
