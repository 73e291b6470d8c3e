/*
 * Holds the per-editor settings of an ElredorDataGridEditor and presents them to the designer's
 * property grid. Several properties forward to fields on the owning editor. The name-based
 * properties, such as CellValueProperty or ImageMethod, store a member name and resolve it by
 * reflection against the runtime type of editor.control. The result is cached in the internal
 * MethodInfo/PropertyInfo fields. A name is resolved only when editor.endInit is true and a
 * control exists; otherwise it is only stored. The ICustomTypeDescriptor members defer to
 * TypeDescriptor, but rewrap selected property descriptors according to the editor interfaces that
 * the current control implements.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    /// <summary>
    /// Built only through the internal constructor by its owning editor; that editor reference is
    /// the state nearly every member reads or writes.
    /// </summary>
    public class ElredorDataGridEditorProperties : ICustomTypeDescriptor
    {
        /// <summary>
        /// Reflection handles resolved from the name properties below. Each is reset to null when
        /// its name is set, and stays null until an Init method finds a public member with that
        /// name on the control's runtime type.
        /// </summary>
        internal MethodInfo methCellFormatedTextInfo;
        internal MethodInfo methImageInfo;
        internal MethodInfo methCellCustomPaintInfo;
        internal MethodInfo methNextValueInfo;
        internal PropertyInfo propCellValueInfo;
        internal PropertyInfo propCharacterCasingInfo;
        internal PropertyInfo propShowDropDownInfo;
        internal PropertyInfo propCursorPositionInfo;
        internal ElredorDataGridEditor editor;
        /// <summary>
        /// -1 matches the DefaultValue attribute on FixedWidth, so the designer treats it as
        /// unchanged; no range is enforced here.
        /// </summary>
        internal int fixedWidth = -1;
        internal int offset;

        /// <summary>
        /// Names exactly as entered. They are kept even when resolution fails or is deferred, so
        /// each getter returns the last name set.
        /// </summary>
        string cellFormatedTextMethod = String.Empty;
        string cellValueProperty = String.Empty;
        /// <summary>
        /// Last known casing; the CharacterCasing getter refreshes it from the control once a
        /// casing property has been resolved.
        /// </summary>
        CharacterCasing characterCasing;
        string characterCasingProperty = String.Empty;
        string cellCustomPaintMethod = String.Empty;
        string cursorPositionProperty = String.Empty;
        string imageMethod = String.Empty;
        string nextValueMethod = String.Empty;
        string showDropDownProperty = String.Empty;

        internal ElredorDataGridEditorProperties(ElredorDataGridEditor editor)
        {
            this.editor = editor;
        }

        [Description("Gets or sets the CharacterCasing.")]
        [DefaultValue(typeof(CharacterCasing), "Normal")]
        [Browsable(true)]
        public CharacterCasing CharacterCasing
        {
            get
            {
                // The control's value is read only after editor.endInit and when both a resolved
                // property and a control exist.
                if (propCharacterCasingInfo != null && editor.endInit && editor.control != null)
                {
                    // Reset to Normal before reading, so an InvalidCastException from the unboxing
                    // cast leaves Normal; any other exception from GetValue is not caught.
                    characterCasing = CharacterCasing.Normal;
                    try
                    {
                        characterCasing = (CharacterCasing)propCharacterCasingInfo.GetValue(editor.control, null);
                    }
                    catch (InvalidCastException)
                    {
                    }
                    // The value read from the control is also kept in the field, so later reads
                    // without a resolved property return it.
                    return characterCasing;
                }
                // Before endInit, or with no resolved property or control, the stored field is
                // returned unchanged.
                return characterCasing;
            }
            set
            {
                // Stored first so the value survives until a property is resolved; the
                // CharacterCasingProperty setter re-assigns it to push it into the control.
                characterCasing = value;
                if (propCharacterCasingInfo != null && editor.control != null)
                {
                    // Convert.ChangeType converts the enum to the target property's declared type;
                    // unlike the getter, this write does not check editor.endInit.
                    propCharacterCasingInfo.SetValue(editor.control, Convert.ChangeType(value, propCharacterCasingInfo.PropertyType), null);
                }
            }
        }

        /// <summary>
        /// Forwarded to editor.rightImage; Hidden serialization means a value set in the designer
        /// is not written into generated code.
        /// </summary>
        [Category("Display")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Gets or sets the image ,which is showing on right side of cell.")]
        [DefaultValue((String)null)]
        public Image RightImage
        {
            get
            {
                return editor.rightImage;
            }
            set
            {
                editor.rightImage = value;
            }
        }

        [DefaultValue(false)]
        [Category("Display")]
        [Description("Gets or sets the value indicating a custom control should be use lost focus event for changing cell data.")]
        public bool UseLostFocus
        {
            get
            {
                return editor.setLostFocus;
            }
            set
            {
                editor.setLostFocus = value;
            }
        }

        [Category("Display")]
        [DefaultValue(false)]
        [Description("Gets or sets a value indicating, showing editor in read only cells.")]
        public bool ShowEditorInReadOnlyCells
        {
            get
            {
                return editor.showEditorInReadOnlyCells;
            }
            set
            {
                editor.showEditorInReadOnlyCells = value;
            }
        }

        /// <summary>
        /// Only stored here; unlike Offset, changing it does not re-apply the control.
        /// </summary>
        [Category("Display")]
        [DefaultValue(-1)]
        [Description("Gets or sets the offset(fixed width) of control. Note: Offset should be 0.")]
        public int FixedWidth
        {
            get
            {
                return fixedWidth;
            }
            set
            {
                fixedWidth = value;
            }
        }

        [DefaultValue(0)]
        [Category("Display")]
        [Description("Gets or sets the offset of control.")]
        public int Offset
        {
            get
            {
                return offset;
            }
            set
            {
                // The new offset is stored before the editor is called, so _SetControl sees the
                // current value.
                offset = value;
                if (editor.control != null)
                {
                    // The control is re-applied with the current value-property name and the new
                    // offset; with no control the offset is only stored.
                    editor._SetControl(editor.control, CellValueProperty, offset);
                }
            }
        }

        /// <summary>
        /// Hidden from browsing, IntelliSense and serialization; the value lives on the control,
        /// not in this class.
        /// </summary>
        [DefaultValue(typeof(ElredorDataGridRTFValueType), "None")]
        [Description("Gets or sets the value indicating the value type of rich editor.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Obsolete("This property will be removed and use property rtfControl.RTFValueType.")]
        public ElredorDataGridRTFValueType RTFValueType
        {
            get
            {
                // Only an ElredorGridRichTextBox carries the value. For any other control, or
                // none, the getter reports None and the setter does nothing.
                ElredorGridRichTextBox richTB = editor.control as ElredorGridRichTextBox;
                if (richTB != null)
                {
                    return richTB.RTFValueType;
                }
                return ElredorDataGridRTFValueType.None;
            }
            set
            {
                ElredorGridRichTextBox richTB = editor.control as ElredorGridRichTextBox;
                if (richTB != null)
                {
                    richTB.RTFValueType = value;
                }
            }
        }

        /// <summary>
        /// Forwarded to editor.characterMode without validation.
        /// </summary>
        [Description("Gets or sets the value indicating a edit characters directly on grid.")]
        [DefaultValue(typeof(ElredorDataGridEditCharacterModes), "Any")]
        public ElredorDataGridEditCharacterModes CharacterMode
        {
            get
            {
                return editor.characterMode;
            }
            set
            {
                editor.characterMode = value;
            }
        }

        [Editor("Weltador.Elredor.Windows.Forms.DataGrid.Design.PropertiesDropDown, Weltador.Elredor.Windows.Forms.DataGrid.Design", typeof(UITypeEditor))]
        [Description("Gets or sets a name of the CursorPosition property ,which is return cursor position in text field.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        public string CursorPositionProperty
        {
            get
            {
                return cursorPositionProperty;
            }
            set
            {
                // Cleared before the new name is stored, so a failed or deferred lookup never
                // leaves the handle of the previous name in place.
                propCursorPositionInfo = null;
                cursorPositionProperty = value;
                InitCursorPositionProperty(value);
            }
        }

        [Description("Gets or sets the name of the property ,which show/hide drop down.")]
        [DefaultValue("")]
        [Editor("Weltador.Elredor.Windows.Forms.DataGrid.Design.PropertiesDropDown, Weltador.Elredor.Windows.Forms.DataGrid.Design", typeof(UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string ShowDropDownProperty
        {
            get
            {
                return showDropDownProperty;
            }
            set
            {
                // Same clearing as the other name setters; an empty name leaves the handle null.
                propShowDropDownInfo = null;
                showDropDownProperty = value;
                InitShowDropDownProperty(value);
            }
        }

        [Editor("Weltador.Elredor.Windows.Forms.DataGrid.Design.PropertiesDropDown, Weltador.Elredor.Windows.Forms.DataGrid.Design", typeof(UITypeEditor))]
        [Description("Gets or sets a name of the cell value property. Any type of object. Ex. Referent, Image..")]
        [Category("ValueProperties")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string CellValueProperty
        {
            get
            {
                return cellValueProperty;
            }
            set
            {
                // Cleared first; ShowOnly relies on this when it sets the name to an empty string.
                propCellValueInfo = null;
                cellValueProperty = value;
                InitCellValueProperty(value);
            }
        }

        [DefaultValue("")]
        [Description("Gets or sets a name of the CharacterCasing property.")]
        [Category("ValueProperties")]
        [Editor("Weltador.Elredor.Windows.Forms.DataGrid.Design.PropertiesDropDown, Weltador.Elredor.Windows.Forms.DataGrid.Design", typeof(UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string CharacterCasingProperty
        {
            get
            {
                return characterCasingProperty;
            }
            set
            {
                // Cleared first, so a name that is not found leaves the getter and setter of
                // CharacterCasing using only the stored field.
                propCharacterCasingInfo = null;

                characterCasingProperty = value;
                // Resolved inline rather than through an Init method; before endInit the name is
                // only stored.
                if (editor.endInit)
                {
                    try
                    {
                        if (editor.control != null && !ElredorString.IsEmpty(value))
                        {
                            // GetProperty returns null when the control has no public property of
                            // that name; overloaded indexers with the same name raise
                            // AmbiguousMatchException, which is swallowed.
                            propCharacterCasingInfo = editor.control.GetType().GetProperty(value);
                        }
                    }
                    catch (ArgumentNullException)
                    {
                    }
                    catch (AmbiguousMatchException)
                    {
                    }
                }
                // Re-assigning pushes the stored casing into the newly resolved property. For
                // example, Upper set earlier, then the name set after endInit, writes Upper into
                // the control; with nothing resolved only the field is rewritten.
                CharacterCasing = characterCasing;
            }
        }

        [Editor("Weltador.Elredor.Windows.Forms.DataGrid.Design.PropertiesDropDown, Weltador.Elredor.Windows.Forms.DataGrid.Design", typeof(UITypeEditor))]
        [Description("Gets or sets a name of the image property ,which is showing on right side of cell.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        public string ImageMethod
        {
            get
            {
                return imageMethod;
            }
            set
            {
                // The previous handle is dropped before lookup, as in the other name setters.
                methImageInfo = null;
                imageMethod = value;
                InitImageMethod(value);
            }
        }

        [Description("Gets or sets a name of the cell custom paint method.")]
        [Editor("Weltador.Elredor.Windows.Forms.DataGrid.Design.PropertiesDropDown, Weltador.Elredor.Windows.Forms.DataGrid.Design", typeof(UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        public string CellCustomPaintMethod
        {
            get
            {
                return cellCustomPaintMethod;
            }
            set
            {
                methCellCustomPaintInfo = null;
                cellCustomPaintMethod = value;
                // Reset first so an empty name, a missing control or a call before endInit leaves
                // custom drawing off; only InitCellCustomPaintMethod turns it back on.
                editor.drawCustomCell = false;
                InitCellCustomPaintMethod(value);
            }
        }

        [DefaultValue("")]
        [Editor("Weltador.Elredor.Windows.Forms.DataGrid.Design.PropertiesDropDown, Weltador.Elredor.Windows.Forms.DataGrid.Design", typeof(UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Gets or sets a name of the next value method (Should be return next cell value as object), This method calling when CenteredImageMethod is set.")]
        public string NextValueMethod
        {
            get
            {
                return nextValueMethod;
            }
            set
            {
                // Cleared first, then re-resolved through InitNextValueMethod.
                methNextValueInfo = null;
                nextValueMethod = value;
                InitNextValueMethod(value);
            }
        }

        [DefaultValue("")]
        [Editor("Weltador.Elredor.Windows.Forms.DataGrid.Design.PropertiesDropDown, Weltador.Elredor.Windows.Forms.DataGrid.Design",
        typeof(UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Gets or sets a name of the cell formated property.")]
        public string CellFormattedTextMethod
        {
            get
            {
                return cellFormatedTextMethod;
            }
            set
            {
                // This setter clears the cached MethodInfo, stores the name and re-resolves it,
                // like the other name-based setters.
                methCellFormatedTextInfo = null;
                cellFormatedTextMethod = value;
                InitCellFormattedTextMethod(value);
            }
        }

        [Description("Gets or sets the value indicating showing only editor control(without setting any values internaly)")]
        [Category("Display")]
        [DefaultValue(false)]
        public bool ShowOnly
        {
            get
            {
                return editor.showOnly;
            }
            set
            {
                // Setting the name to an empty string nulls propCellValueInfo, and the Init call
                // skips empty names, so no value property stays bound. This happens whether
                // ShowOnly is set to true or false.
                CellValueProperty = "";
                editor.showOnly = value;
            }
        }

        [Category("Display")]
        [Description("Enables/disables Mru support in editor control. Applies only when the editor is a TextBox, ComboBox or a ElredorDropDownList control.")]
        [DefaultValue(ElredorMruActivationType.Default)]
        public ElredorMruActivationType Mru
        {
            get
            {
                // Without an editor the getter reports Disabled, not the Default named by
                // DefaultValue, and the setter does nothing.
                if (editor != null)
                {
                    return editor.mru;
                }
                return ElredorMruActivationType.Disabled;
            }
            set
            {
                if (editor != null)
                {
                    editor.mru = value;
                }
            }
        }

        /// <summary>
        /// The Init methods share one pattern. They resolve only after editor.endInit and only for
        /// a control and a non-empty name. A lookup that finds nothing, or throws
        /// ArgumentNullException or AmbiguousMatchException, leaves the handle as it was; the
        /// public setters have already nulled it.
        /// </summary>
        internal void InitCellFormattedTextMethod(String name)
        {
            if (editor.endInit)
            {
                try
                {
                    if (editor.control != null && !ElredorString.IsEmpty(name))
                    {
                        // GetMethod(string) searches public methods only and throws
                        // AmbiguousMatchException when overloads share the name, so an overloaded
                        // method stays unresolved.
                        methCellFormatedTextInfo = editor.control.GetType().GetMethod(name);
                    }
                }
                catch (ArgumentNullException)
                {
                }
                catch (AmbiguousMatchException)
                {
                }
            }
        }

        internal void InitNextValueMethod(String name)
        {
            if (editor.endInit)
            {
                try
                {
                    if (editor.control != null && !ElredorString.IsEmpty(name))
                    {
                        // Same lookup as for the formatted-text method; only the target field
                        // differs.
                        methNextValueInfo = editor.control.GetType().GetMethod(name);
                    }
                }
                catch (ArgumentNullException)
                {
                }
                catch (AmbiguousMatchException)
                {
                }
            }
        }

        internal void InitCellCustomPaintMethod(String name)
        {
            if (editor.endInit)
            {
                try
                {
                    if (editor.control != null && !ElredorString.IsEmpty(name))
                    {
                        // drawCustomCell is turned on once this lookup returns without an
                        // exception, independent of whether a method was found.
                        methCellCustomPaintInfo = editor.control.GetType().GetMethod(name);
                        editor.drawCustomCell = true;
                    }
                }
                catch (ArgumentNullException)
                {
                }
                catch (AmbiguousMatchException)
                {
                }
            }
        }

        internal void InitImageMethod(String name)
        {
            if (editor.endInit)
            {
                try
                {
                    if (editor.control != null && !ElredorString.IsEmpty(name))
                    {
                        // A null result simply leaves methImageInfo null.
                        methImageInfo = editor.control.GetType().GetMethod(name);
                    }
                }
                catch (ArgumentNullException)
                {
                }
                catch (AmbiguousMatchException)
                {
                }
            }
        }

        internal void InitCursorPositionProperty(String name)
        {
            if (editor.endInit)
            {
                try
                {
                    if (editor.control != null && !ElredorString.IsEmpty(name))
                    {
                        // GetProperty finds public properties only; a missing name leaves the
                        // handle null.
                        propCursorPositionInfo = editor.control.GetType().GetProperty(name);
                    }
                }
                catch (ArgumentNullException)
                {
                }
                catch (AmbiguousMatchException)
                {
                }
            }
        }

        internal void InitShowDropDownProperty(String name)
        {
            if (editor.endInit)
            {
                try
                {
                    if (editor.control != null && !ElredorString.IsEmpty(name))
                    {
                        // Same lookup pattern as the cursor-position property.
                        propShowDropDownInfo = editor.control.GetType().GetProperty(name);
                    }
                }
                catch (ArgumentNullException)
                {
                }
                catch (AmbiguousMatchException)
                {
                }
            }
        }

        internal void InitCellValueProperty(String name)
        {
            if (editor.endInit)
            {
                try
                {
                    if (editor.control != null && !ElredorString.IsEmpty(name))
                    {
                        // Same pattern. Offset passes this property's name, not the handle, to
                        // editor._SetControl.
                        propCellValueInfo = editor.control.GetType().GetProperty(name);
                    }
                }
                catch (ArgumentNullException)
                {
                }
                catch (AmbiguousMatchException)
                {
                }
            }
        }

        /// <summary>
        /// Each descriptor member passes true for noCustomTypeDesc, so TypeDescriptor uses the
        /// default reflection-based description. Otherwise it would call back into this
        /// ICustomTypeDescriptor and recurse.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // The standard descriptors filtered by attributes are passed through
            // GetValidProperties, so both overloads rewrap the same names.
            return GetValidProperties(TypeDescriptor.GetProperties(this, attributes, true));
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyDescriptorCollection GetProperties()
        {
            return GetValidProperties(TypeDescriptor.GetProperties(this, true));
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            // Every descriptor, including the rewrapped ones, reads and writes values on this
            // instance.
            return this;
        }

        /// <summary>
        /// Rebuilds the collection, rewrapping selected descriptors in
        /// ElredorDataGrid.GridPropertyDescriptor with a flag taken from the control; the rest pass
        /// through. Without an editor the input is returned unchanged.
        /// </summary>
        private PropertyDescriptorCollection GetValidProperties(PropertyDescriptorCollection props)
        {
            if (editor == null)
            {
                return props;
            }

            // A new collection is filled rather than editing the one TypeDescriptor returned.
            PropertyDescriptorCollection newProps = new PropertyDescriptorCollection(null);
            // Falls back to editor.customControl when no control is attached. If both are null,
            // every is-test below fails and each rewrapped descriptor gets true.
            Control c = editor.control == null ? editor.customControl : editor.control;
            foreach (PropertyDescriptor pd in props)
            {
                // Matched on DisplayName. No property here carries a DisplayName attribute, so
                // this equals the property name, and renaming a property without updating these
                // cases sends it to the default branch.
                switch (pd.DisplayName)
                {
                    case "CellFormattedTextMethod":
                        // The second argument is true when the control lacks the interface. For
                        // example, a control implementing IElredorDataGridEditorText but not
                        // IElredorDataGridEditorDropDown gives false for CellValueProperty and
                        // true for ImageMethod.
                        newProps.Add(new ElredorDataGrid.GridPropertyDescriptor(pd, !(c is IElredorDataGridEditorFormattedDisplayValue), true));
                        break;
                    case "CellValueProperty":
                        newProps.Add(new ElredorDataGrid.GridPropertyDescriptor(pd, !(c is IElredorDataGridEditorText), true));
                        break;
                    case "CursorPositionProperty":
                        newProps.Add(new ElredorDataGrid.GridPropertyDescriptor(pd, !(c is IElredorDataGridEditorText), true));
                        break;
                    case "ImageMethod":
                        newProps.Add(new ElredorDataGrid.GridPropertyDescriptor(pd, !(c is IElredorDataGridEditorDropDown), true));
                        break;
                    case "ShowDropDownProperty":
                        newProps.Add(new ElredorDataGrid.GridPropertyDescriptor(pd, !(c is IElredorDataGridEditorDropDown), true));
                        break;
                    case "NextValueMethod":
                        // NextValueMethod and CellCustomPaintMethod share the same interface test,
                        // so they get the same flag.
                        newProps.Add(new ElredorDataGrid.GridPropertyDescriptor(pd, !(c is IElredorDataGridEditorCellCustomPaint), true));
                        break;
                    case "CellCustomPaintMethod":
                        newProps.Add(new ElredorDataGrid.GridPropertyDescriptor(pd, !(c is IElredorDataGridEditorCellCustomPaint), true));
                        break;
                    case "CharacterCasingProperty":
                        // Decided by editor type, not by interface. The flag is false only for
                        // TextBox, EditableLov and MultilineTextBox; every other type gives true.
                        newProps.Add(new ElredorDataGrid.GridPropertyDescriptor(pd, editor.editorType != ElredorDataGridEditorType.TextBox && editor.editorType != ElredorDataGridEditorType.EditableLov && editor.editorType != ElredorDataGridEditorType.MultilineTextBox, true));
                        break;

                    default:
                        // All other properties, such as Offset or Mru, are added unchanged.
                        newProps.Add(pd);
                        break;
                }
            }
            return newProps;
        }
    }
}
