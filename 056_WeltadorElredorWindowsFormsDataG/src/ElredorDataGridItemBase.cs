/*
 * Holds the per-item settings shared by grid rows and detail rows: edit mode, selection, colours,
 * font, image, tooltip, tag, data type, editor and recorded dirty values. Rarely used settings
 * live in two holder objects, Appearance and BaseData. Each holder is created only when a
 * non-default value is set and is dropped again once every value in it is back at its default, so
 * plain items carry no extra objects. Colours fall back to the master grid's properties, which are
 * reached through GetGridCtrl; subclasses override it, since the base returns null. CreateEditor,
 * DirtySet and DirtyClear also create or release BaseData as needed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Collections;

using Weltador.Elredor.ApplicationForms;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
	/// <summary>
	///  This class represent the base class of the ElredorDataGridRow and the ElredorDataGridDetailRow.
	/// </summary>
	public abstract class ElredorDataGridItemBase
	{
		/// <summary>
		/// Gets or sets the edit mode of the item.
		/// </summary>
		[Description("Gets or sets the edit mode of the item.")]
		[DefaultValue(typeof(ElredorDataGridEditMode), "Editable")]
		public virtual ElredorDataGridEditMode EditMode
		{
			get
			{
				return editMode;
			}
			set
			{
				editMode = value;
			}
		}

		/// <summary>
		/// Plain field-backed flag; Browsable(false) keeps it out of the designer's property grid.
		/// </summary>
		[Browsable(false)]
		[DefaultValue(false)]
		public virtual bool Selected
		{
			get
			{
				return selected;
			}
			set
			{
				selected = value;
			}
		}

		#region Appearance
		/// <summary>
		/// The appearance's font property and access method.
		/// </summary>
		[Description("Indicates the font used to item value in the grid.")]
		[Category("Appearance")]
		[DefaultValue(null)]
		public Font Font
		{
			// With no Appearance holder the item has no own font, so null is returned.
			get
			{
				if (appearance == null)
					return null;
				else
					return appearance.font;
			}
			set
			{
				// Setting null on an item with no holder allocates nothing; a holder is created
				// only for a real font.
				if (appearance == null && value != null)
				{
					appearance = new Appearance(GetGridCtrl());
					appearance.font = value;
				}
                else if (appearance != null)
                {
                    appearance.font = value;
                    // Clearing the font releases the holder only when no colour or image in it
                    // still differs from the grid.
                    if (value == null && !appearance._IsDirty())
                        appearance = null;
                }
			}
		}

        /// <summary>
        /// The appearance's backcolor property and access method.
        /// </summary>
		[Category("Appearance")]
		[Description("Gets or sets the background color of the item.")]
		[DefaultValue(typeof(ColorEx), "GridBackColor")]
		public Color BackColor
		{
			// Without a holder the grid's current back colour is returned, so the item follows
			// later grid colour changes.
			get
			{
				if (appearance == null)
					return gridBackColor;
				else
					return appearance.BackColor;
			}
			set
			{
				// A value counts as default when its ARGB matches the grid's back colour or it is
				// Color.Empty. For example, with a white grid, setting Color.White on a fresh item
				// leaves appearance null.
				bool isDefault = value.ToArgb() == gridBackColor.ToArgb() ||
                                 value.IsEmpty;

				if (appearance == null && !isDefault)
				{
					appearance = new Appearance(GetGridCtrl());
					appearance.BackColor = value;
				}
                else if (appearance != null)
                {
                    // A default value stores the grid colour rather than Color.Empty, so the
                    // holder's own flag also reads as default.
                    appearance.BackColor = isDefault ? gridBackColor : value;
                    if (isDefault && !appearance._IsDirty())
                        appearance = null;
                }
			}
		}

        /// <summary>
        /// Returns Color.Empty when GetGridCtrl gives no grid, which is always the case in this
        /// base class.
        /// </summary>
        private Color gridBackColor
        {
            get
            {
                ElredorDataGrid dataGrid = GetGridCtrl();
                if (dataGrid != null)
                    return dataGrid.masterGrid.properties.BackColor;
                return Color.Empty;
            }
        }

        /// <summary>
        /// The appearance's forecolor property and access method.
        /// </summary>
		[Category("Colors")]
		[Description("The foreground color used to item value in the grid.")]
		[DefaultValue(typeof(ColorEx), "GridForeColor")]
		public Color ForeColor
		{
			get
			{
				if (appearance == null)
					return gridForeColor;
				else
					return appearance.ForeColor;
			}
			set
			{
                // Same default test as BackColor, against the grid's fore colour.
                bool isDefault = value.ToArgb() == gridForeColor.ToArgb() ||
                                 value.IsEmpty;

                if (appearance == null && !isDefault)
				{
					appearance = new Appearance(GetGridCtrl());
					appearance.ForeColor = value;
				}
				else if(appearance != null)
				{
					// Storing the grid colour for a default lets the holder be released below when
					// nothing else in it is set.
					appearance.ForeColor = isDefault ? gridForeColor : value;
					if(isDefault && !appearance._IsDirty())
						appearance = null;
				}
			}
		}

        /// <summary>
        /// Returns Color.Empty when there is no grid control; otherwise the master grid's fore
        /// colour.
        /// </summary>
        private Color gridForeColor
        {
            get
            {
                ElredorDataGrid dataGrid = GetGridCtrl();
                if (dataGrid != null)
                    return dataGrid.masterGrid.properties.ForeColor;
                return Color.Empty;
            }
        }

		/// <summary>
		/// The appearance's image property and access method.
		/// </summary>
		[Description("Gets or sets the image for the column.")]
        [DefaultValue((short)-1)]
		public short Image
		{
			get
			{
				if (appearance == null)
					return -1;
				else
					return appearance.image;
			}
			set
			{
				// -1 means no image, so only indexes of 0 or more create a holder. With an
				// existing holder, a value below -1 is stored and keeps the holder alive, because
				// only -1 counts as the default there.
				if (appearance == null && value > -1)
				{
					appearance = new Appearance(GetGridCtrl());
					appearance.image = value;
				}
				else if (appearance != null)
				{
					appearance.image = value;
					if (value == -1 && !appearance._IsDirty())
						appearance = null;
				}
			}
		}

		#endregion

		/// <summary>
		/// Gets/Sets the tool tip for item in datagrid. 
		/// </summary>
		/// <remarks>
		/// Note that this property is off by default in ElredorDataGrid. Setting this to true in code won't be reflected much unless client sets 
		/// the <see cref="ElredorDataGrid.toolTip">ElredorDataGrid.toolTip</see> property to true.
		/// </remarks>
		[Description("Gets or sets a value indicating show tooltip or not.")]
        [DefaultValue(null)]
		[Localizable(true)]
		public virtual string ToolTip
		{
			get
			{
				if (baseData == null)
					return null;
				else
					return baseData.toolTip;
			}
			set
			{
				// A null or empty tooltip on an item without BaseData allocates nothing.
				if (baseData == null && !ElredorString.IsEmpty(value))
				{
					baseData = new BaseData();
					baseData.toolTip = value;
				}
				else if (baseData != null)
				{
					baseData.toolTip = value;
					// Every BaseData setter ends with this check, so the holder goes away once all
					// its fields are back at their defaults.
					if (!IsBaseDataDirty())
						baseData = null;
				}
			}
		}

		/// <summary>
		/// Gets/Sets the value indicating showing tooltip always or not. This property will be applying to cell text only.
		/// </summary>
		[Description("Gets/Sets the value indicating showing tooltip always or not. This property will be applying to cell text only.")]
		[DefaultValue(false)]
		public virtual bool ToolTipShowAlways
		{
			get
			{
				if (baseData == null)
					return false;
				else
					return baseData.toolTipShowAlways;
			}
			set
			{
				// Only true needs storage, because false is what the getter reports without
				// BaseData.
				if (baseData == null && value == true)
				{
					baseData = new BaseData();
					baseData.toolTipShowAlways = value;
				}
				else if (baseData != null)
				{
					baseData.toolTipShowAlways = value;
					if (!IsBaseDataDirty())
						baseData = null;
				}
			}
		}

		/// <summary>
		/// The user-defined data that is associated with the item.
		/// </summary>
		[Browsable(false)]
		[Description("Gets or sets the tag of the item.")]
		[DefaultValue(null)]
		public object Tag
		{
			get
			{
				if (baseData == null)
					return null;
				else
					return baseData.tag;
			}
			set
			{
				if (baseData == null && value != null)
				{
					baseData = new BaseData();
					baseData.tag = value;
				}
				else if (baseData != null)
				{
					baseData.tag = value;
					if (!IsBaseDataDirty())
						baseData = null;
				}
			}
		}

		/// <summary>
		/// Gets or sets the data type for the item.
		/// </summary>
		/// <remarks>Once set the data type of an item, the item value depends upon this property. This value can be changed when the item doesn't have a value.</remarks>
		[Description("Gets or sets the data type for the item.")]
        [DefaultValue(typeof(TypeCode), "Empty")]
		public virtual TypeCode DataType
		{
			get
			{
				// Falls back to DefaultTypeCode(), which is TypeCode.Empty in the base class
				// because Type.GetTypeCode(null) returns Empty.
				if (baseData != null && baseData.dataType != null)
					return Type.GetTypeCode(baseData.dataType);
				else
					return DefaultTypeCode();
			}
			set
			{
				// Empty, or the subclass's default code, on an item without BaseData is not
				// stored, since the getter already reports it.
				if (baseData == null && value != TypeCode.Empty && value != DefaultTypeCode())
				{
					baseData = new BaseData();
					baseData.dataType = Utilities.GetTypeFromTypeCode(value);
                    baseData.isNumeric = Utilities.IsNumeric(value);
				}
				else if (baseData != null)
				{
					// The numeric flag is recomputed together with the type, so IsNumeric() always
					// agrees with the stored type.
					baseData.dataType = Utilities.GetTypeFromTypeCode(value);
                    baseData.isNumeric = Utilities.IsNumeric(value);
					if (!IsBaseDataDirty())
						baseData = null;
				}
			}
		}

        /// <summary>
        /// Returns the value type for this item.
        /// </summary>
		[Description("Returns the value type for this item.")]
		[Browsable(false)]
		public virtual Type ItemType
		{
			get
			{
                // When BaseData or its data type is missing the item reports its default type, so ItemType and
                // DataType stay consistent.
                if (baseData == null || baseData.dataType == null)
                    return DefaultDataType();
                return baseData.dataType;
			}
		}

		/// <summary>
		/// Gets the editor of item or remove editor from item. To Create editor on this item use method CreateEditor().
		/// </summary>
		[Browsable(false)]
		[Description("Gets the editor of item or remove editor from item. To Create editor on this item use method CreateEditor().")]
		[DefaultValue(null)]
		public virtual ElredorDataGridEditor Editor
		{
			get
			{
				return _Editor;
			}
			set
			{
				// Only null is acted on: it disposes the current editor and detaches it. A
				// non-null value is ignored, and editors are created only through CreateEditor().
				if (value == null && baseData != null)
				{
					if (baseData.editor != null)
						baseData.editor.Dispose();
					baseData.editor = null;
					if (!IsBaseDataDirty())
						baseData = null;
				}
			}
		}

        /// <summary>
        /// Null when no BaseData exists or no dirty value has been recorded since the last
        /// DirtyClear().
        /// </summary>
        internal DirtyValues DirtyItems
        {
            get
            {
                if (baseData == null)
                    return null;
                return baseData.dirtyValues;
            }
        }

        internal bool Dirty
        {
            get
            {
                return dirty;
            }
            set
            {
                dirty = value;
            }
        }

        /// <summary>
        /// Read-only view of the editor held in BaseData; null when BaseData was never created.
        /// </summary>
        internal ElredorDataGridEditor _Editor
		{
			get
			{
				if (baseData == null)
					return null;
				else
					return baseData.editor;
			}
		}

        /// <summary>
        /// Returns the existing editor if there is one. Otherwise it creates BaseData and an editor
        /// bound to this item.
        /// </summary>
        public ElredorDataGridEditor CreateEditor()
        {
            // Captured before creation so that OnSetEditor fires only when this call actually made
            // the editor, not on repeated calls.
            bool createEditor = _Editor == null;

            if (baseData == null)
                baseData = new BaseData();
            if (baseData.editor == null)
                baseData.editor = new ElredorDataGridEditor(this);

            if (createEditor)
                OnSetEditor(baseData.editor);
            return baseData.editor;
        }

        /// <summary>
        /// Null values are ignored. DirtyValues.Add keeps only the first value offered until the
        /// list is cleared.
        /// </summary>
        protected void DirtySet(object val)
        {
            if (val != null)
            {
                if (baseData == null)
                    baseData = new BaseData();
                if (baseData.dirtyValues == null)
                    baseData.dirtyValues = new DirtyValues();

                baseData.dirtyValues.Add(val);
            }
        }

        /// <summary>
        /// Resets the dirty flag and drops the recorded values entirely. BaseData may then be
        /// released if nothing else is held in it.
        /// </summary>
        internal void DirtyClear()
        {
            dirty = false;
            if (baseData != null)
            {
                if (baseData.dirtyValues != null)
                    baseData.dirtyValues.Clear();
                baseData.dirtyValues = null;
                if (!IsBaseDataDirty())
                    baseData = null;
            }
        }
        
        /// <summary>
        /// Indicates the number type.
        /// </summary>
        internal virtual bool IsNumeric()
        {
            // Items without BaseData report non-numeric.
            if (baseData == null)
                return false;
            return baseData.isNumeric;
        }

		/// <summary>
		/// Base implementation has no grid. Colour lookups then yield Color.Empty, and Appearance
		/// holders are built without a grid.
		/// </summary>
		internal virtual ElredorDataGrid GetGridCtrl()
		{
			return null;
		}

		/// <summary>
		/// EditOnce and Editable both allow editing; ReadOnly and any other value refuse it.
		/// </summary>
		internal bool TryEdit()
		{
			switch (EditMode)
			{
                case ElredorDataGridEditMode.EditOnce:
                    return true;
				case ElredorDataGridEditMode.Editable:
					return true;
				case ElredorDataGridEditMode.ReadOnly:
					return false;
				default:
					return false; ;
			}
		}

        private TypeCode DefaultTypeCode()
        {
            return Type.GetTypeCode(DefaultDataType());
        }

        /// <summary>
        /// Subclasses supply their natural value type; the base returns null, which maps to
        /// TypeCode.Empty.
        /// </summary>
        protected virtual Type DefaultDataType()
        {
            return null;
        }

		protected ElredorDataGridItemBase() 
		{
		}

		/// <summary>
		/// Hook called once by CreateEditor right after a new editor is made; the base does
		/// nothing.
		/// </summary>
		internal virtual void OnSetEditor(ElredorDataGridEditor editor)
		{
		}

        /// <summary>
        /// True keeps BaseData. That happens when any holder field is set, or when the stored type
        /// equals DefaultDataType(). Both are null in the base class, so this also returns true
        /// there.
        /// </summary>
        private bool IsBaseDataDirty()
        {
            return baseData._IsDirty() || baseData.dataType == DefaultDataType();
        }

		#region Private Members

		internal bool selected;
		/// <summary>
		/// Null means every appearance value is at its default: no font, image -1, and grid
		/// colours.
		/// </summary>
		private Appearance appearance;
		/// <summary>
		/// Null means default tooltip, tag, data type, editor and no recorded dirty values.
		/// </summary>
		private BaseData baseData;
		/// <summary>
		/// Set through the Dirty property and reset only by DirtyClear().
		/// </summary>
		private bool dirty;

		private class Appearance
		{
		    /// <summary>
		    /// Grid captured at construction; the colour fallbacks below read this grid, not a
		    /// fresh GetGridCtrl() result.
		    /// </summary>
		    private ElredorDataGrid gridControl;
		    private Color backColor;
		    private Color foreColor;

		    /// <summary>
		    /// True while the back colour follows the grid; isForeDefault does the same for the
		    /// fore colour.
		    /// </summary>
		    internal bool isDefault = true;
		    internal bool isForeDefault = true;
		    internal Font font;
		    internal short image = -1;

		    public Appearance(ElredorDataGrid gridControl)
		    {
		        this.gridControl = gridControl;
                // Colours start from the grid's values, which leaves both default flags true until a
                // different colour is set.
                BackColor = gridBackColor;
                ForeColor = gridForeColor;
		    }

		    private Color gridBackColor
		    {
                get
                {
                    // Each link is checked, so a holder without a grid or master properties falls
                    // back to Color.Empty.
                    if (gridControl != null && gridControl.masterGrid != null && gridControl.masterGrid.properties != null)
                        return gridControl.masterGrid.properties.BackColor;
                    return Color.Empty;
                }
		    }

		    private Color gridForeColor
		    {
                get
                {
                    if (gridControl != null && gridControl.masterGrid != null && gridControl.masterGrid.properties != null)
                        return gridControl.masterGrid.properties.ForeColor;
                    return Color.Empty;
                }
		    }

		    internal Color BackColor
		    {
		        get
		        {
		            // While flagged default the live grid colour is returned, not the stored one.
		            if (isDefault)
		                return gridBackColor;
		            else
		                return backColor;
		        }
		        set
		        {
		            // The BackColor and ForeColor setters each keep their own default flag, so one
		            // setter does not decide whether the other getter follows the grid.
		            isDefault = value.ToArgb() == gridBackColor.ToArgb() ||
		                        value.IsEmpty;
		            backColor = value;
		        }
		    }

		    internal Color ForeColor
		    {
		        get
		        {
		            if (isForeDefault)
		                return gridForeColor;
		            else
		                return foreColor;
		        }
		        set
		        {
		            // Same rule as BackColor: equal to the grid's fore colour by ARGB, or
		            // Color.Empty, means default.
		            isForeDefault = value.ToArgb() == gridForeColor.ToArgb() ||
                                value.IsEmpty;
		            foreColor = value;
		        }
		    }

            internal bool _IsDirty()
            {
                // Compares the raw stored colours, not the default flags. An Empty or
                // grid-matching colour, no font and image -1 mean nothing is held.
                if (image == -1 && font == null &&
                    (backColor.IsEmpty || backColor.ToArgb() == gridBackColor.ToArgb()) &&
                    (foreColor.IsEmpty || foreColor.ToArgb() == gridForeColor.ToArgb()))
                    return false;
                return true;
            }
		}

		/// <summary>
		/// Matches the DefaultValue attribute on EditMode, so new items are editable.
		/// </summary>
		internal ElredorDataGridEditMode editMode = ElredorDataGridEditMode.Editable;

        /// <summary>
        /// Values recorded for an item. focusIn lets only one value in per focus, until Clear()
        /// reopens it.
        /// </summary>
        internal class DirtyValues
        {
            public int Count { get { return values.Count; } }
            /// <summary>
            /// ToArray returns a new array, so callers cannot change the list through it.
            /// </summary>
            public object[] Values { get { return values.ToArray(); } }

            private ArrayList values = new ArrayList();
            internal bool focusIn;

            /// <summary>
            /// After the first value, later values are ignored until Clear().
            /// </summary>
            public void Add(object val)
            {
                if (!focusIn)
                {
                    values.Add(val);
                    focusIn = true;
                }
            }

            /// <summary>
            /// Removes from the end until Count equals index; for example, Count 5 and index 2
            /// leaves 2 values. An index at or above Count removes nothing. A negative index
            /// empties the list and then throws from RemoveAt(-1).
            /// </summary>
            public void ResetTo(int index)
            {
                while (index < values.Count)
                    values.RemoveAt(values.Count - 1);
            }

            internal void Clear()
            {
                // Resetting focusIn lets the next Add record a value again.
                values.Clear();
                focusIn = false;
            }
        }

		private class BaseData
		{
            internal bool isNumeric;    // Whether the data-type is numeric.
			internal bool toolTipShowAlways;
			internal string toolTip;
			internal object tag;    // Tag is kept here instead of in DataGridItemBase because the Tags of column header strips are shared.
            internal Type dataType;
			internal ElredorDataGridEditor editor;
            internal DirtyValues dirtyValues;

            /// <summary>
            /// False only when editor, tag, dataType and dirtyValues are all null, toolTip is empty
            /// and toolTipShowAlways is false.
            /// </summary>
            internal bool _IsDirty()
            {
                if (editor == null && tag == null &&
                   (!(tag is string) || ElredorString.IsEmpty(tag.ToString())) &&
                    dataType == null && ElredorString.IsEmpty(toolTip) && !toolTipShowAlways &&
                    dirtyValues == null)
                    return false;
                return true;
            }
		}
		#endregion
	}
}
