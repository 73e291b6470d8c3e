/*
 * Holds the grid's implementations of its framework interfaces and several nested helper types.
 * SetTheme copies theme colors, fonts and flags onto the grid through reflection, but only for
 * property names listed in the grid's themeable property setting. BeginInit and EndInit bracket
 * designer initialization, and EndInit's one-time pass also records the design-time graphic mode
 * that SetTheme checks. The ICustomTypeDescriptor members pass the grid's property list through a
 * filter that wraps selected properties according to grid type, read-only state, detail grids and
 * data source. ClipboardRows, ClipboardRow and ClipboardCell turn copied cells into one delimited
 * string and back, while DirtyItemsWindow and DirtyClueCtrl show a cell's dirty values and let the
 * user pick one.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using Weltador.Elredor.Windows.Forms;
using System.Runtime.InteropServices;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Forms.Design;
using System.Reflection;
using Weltador.Elredor.Windows.Forms.Interfaces;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Core;
using Weltador.Elredor.Data;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.Windows.Forms.DataGrid.Properties;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Windows.Forms.CommonControls;
using System.Drawing.Drawing2D;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    public partial class ElredorDataGrid : ElredorLocalizedUserControl, ISupportInitialize, IElredorDataSourceAccessor, IElredorThemeable, IElredorWhatsThisContainerControl, ICustomTypeDescriptor, IElredorUISecurity, IElredorListCommand, IElredorFrameworkControlContainer
    {
        #region methods for ThemeManagement implementation
        ///<summary>
        /// Determines whether the array contains the item.
        /// </summary>
        private bool Contains(string[] arr, string item)
        {
            // Linear scan with Equals on each element, returning at the first match; an empty
            // array gives false.
            for (int i = 0; i < arr.Length; ++i)
            {
                if (arr[i].Equals(item))
                {
                    return true;
                }
            }
            return false;
        }

        ///<summary>
        ///Sets the neccessary Property to the "val" value.
        ///</summary>
        private void SetThemeProperty(string[] themeableProps, string allThemeableProperties, string prop, object val)
        {
            // Two gates: the name must equal an element of the caller's split list, and it must
            // also occur in the combined constant string. The second test is a substring search on
            // that string, not a split list.
            if (Contains(themeableProps, prop) && allThemeableProperties.Contains(prop))
            {
                // Reflection looks the name up as a public property of the runtime type; when no
                // such property exists, the value is skipped without error.
                PropertyInfo info = GetType().GetProperty(prop);
                if (info != null)
                {
                    // Convert.ChangeType brings the value to the property's declared type before
                    // the reflected setter runs.
                    info.SetValue(this, Convert.ChangeType(val, info.PropertyType), null);
                }
            }
        }

        /// <summary>
        /// Sets the themeable properties corresponding to setting in the themeable properties.
        /// </summary>
        public void SetTheme()
        {
            // In the designer, or with no themeable properties configured, nothing is themed, but
            // the Invalidate at the end still runs.
            if (!DesignMode && !string.IsNullOrEmpty(themeableProperties))
            {
                try
                {
                    // splits the data between ','. So, there are mandatory requirements for 
                    // IPropertyNames collection content: they shouldn't content ',' character 
                    // and need to be fully compatible to this control's property names 
                    string[] mustShowProp = themeableProperties.Split(",".ToCharArray());
                    // Every SetThemeProperty call below needs its name in both this list and
                    // mustShowProp; properties that are not listed keep their current values.
                    string allThemeableProps = GridConstant.AllThemeableProperties;
                    // Horizontal is the default; Both is used only when an application object
                    // exists and the user profile option for vertical grid lines is true.
                    ElredorDataGridLine gridLines = ElredorDataGridLine.Horizontal;
                    // check: vertical grid lines wanted or not 
                    if (IElredorApplication.ElredorApplication != null &&
                        IElredorApplication.ElredorApplication.UserProfileOptions.GetProfileValue<bool>(ElredorProfileEntryId.ShowVerticalGridLines))
                    {
                        gridLines = ElredorDataGridLine.Both;
                    }
                    SetThemeProperty(mustShowProp, allThemeableProps, "GridLines", gridLines);
                    SetThemeProperty(mustShowProp, allThemeableProps,
                        "GridLineColor", ElredorThemedStyles.DataGrid.GridLineColor);
                    SetThemeProperty(mustShowProp, allThemeableProps,
                        "SelectionForeColor", ElredorThemedStyles.DataGrid.CellForegroundHighlight);
                    SetThemeProperty(mustShowProp, allThemeableProps,
                        "BackColor", ElredorThemedStyles.DataGrid.CellBackground);
                    // GetColor takes a section name, a key and a fallback color, which is used
                    // when the theme defines no value.
                    SetThemeProperty(mustShowProp, allThemeableProps,
                        "HeaderBackColorGradientBegin", ElredorThemeManager.GetColor("ElredorDataGrid", "HeaderBackColorGradientBegin",
                                                              ColorEx.Empty));
                    SetThemeProperty(mustShowProp, allThemeableProps,
                        "HeaderBackColorGradientEnd", ElredorThemeManager.GetColor("ElredorDataGrid", "HeaderBackColorGradientEnd",
                                                              ColorEx.Empty));
                    SetThemeProperty(mustShowProp, allThemeableProps,
                        "HeaderBackColor", ElredorThemedStyles.DataGrid.ColumnHeaderBackground);
                    SetThemeProperty(mustShowProp, allThemeableProps,
                        "HeaderForeColor", ElredorThemedStyles.DataGrid.HeaderForeground);
                    SetThemeProperty(mustShowProp, allThemeableProps,
                        "RowHeaderBackColor", ElredorThemedStyles.DataGrid.RowHeaderBackground);
                    SetThemeProperty(mustShowProp, allThemeableProps,
                        "SelectionBackColor", ElredorThemedStyles.DataGrid.SelectedCellBackground);
                    SetThemeProperty(mustShowProp, allThemeableProps,
                        "RowHeaderMarkerColor", ElredorThemedStyles.DataGrid.RowHeaderMarkerColor);
                    SetThemeProperty(mustShowProp, allThemeableProps,
                        "BorderColor", ElredorThemedStyles.DataGrid.Border);
                    SetThemeProperty(mustShowProp, allThemeableProps,
                        "ForeColor", ElredorThemedStyles.DataGrid.CellForeground);
                    SetThemeProperty(mustShowProp, allThemeableProps,
                        "TreeBackColor", ElredorThemeManager.GetColor("ElredorDataGrid", "TreeBackColor",
                                                              ColorEx.TreeBackColor));
                    SetThemeProperty(mustShowProp, allThemeableProps,
                        "CaptionBackColor", ElredorThemeManager.GetColor("ElredorDataGrid", "CaptionBackColor",
                                                                     ColorEx.CaptionBackColor));
                    // NodeForeColor and GroupSummeryForeColor both read the shared LinkForeColor
                    // key and differ only in their fallback colors.
                    SetThemeProperty(mustShowProp, allThemeableProps,
                        "NodeForeColor",
                                   ElredorThemeManager.GetColor("_Common", "LinkForeColor", ColorEx.NodeForeColor));
                    SetThemeProperty(mustShowProp, allThemeableProps,
                        "GroupSummeryForeColor",
                                   ElredorThemeManager.GetColor("_Common", "LinkForeColor", ColorEx.GroupSummeryForeColor));
                    SetThemeProperty(mustShowProp, allThemeableProps,
                        "CaptionForeColor", ElredorThemeManager.GetColor("ElredorDataGrid", "CaptionForeColor",
                                                                     ColorEx.CaptionForeColor));
                    SetThemeProperty(mustShowProp, allThemeableProps, "Font", ElredorThemedStyles.DataGrid.Font);
                    SetThemeProperty(mustShowProp, allThemeableProps,
                        "CaptionFont", ElredorThemeManager.GetFont("ElredorDataGrid", "CaptionFont",
                                                               FontEx.StandardFont));
                    SetThemeProperty(mustShowProp, allThemeableProps,
                        "HeaderFont", ElredorThemedStyles.DataGrid.HeaderFont);
                    SetThemeProperty(mustShowProp, allThemeableProps,
                        "AnimateOnMouseHoover", ElredorThemeManager.GetBoolean("ElredorDataGrid", "AnimateOnMouseHoover", false));

                    // override icons and bitmaps 
                    gridNewRowIcon = ElredorThemeManager.ApplyHighLightColoring(
                        ElredorThemedStyles.DataGrid.GridNewImage, ElredorThemedStyles.Feature.ToolbarIconForeground);
                    // Both new-row icons are recolored from the same source image, one with the
                    // toolbar foreground and one with the disabled foreground. Unlike the
                    // properties above, they are set whenever this block runs, whatever the
                    // themeable list holds.
                    gridNewRowIconDisabled = ElredorThemeManager.ApplyHighLightColoring(
                        ElredorThemedStyles.DataGrid.GridNewImage, ElredorThemedStyles.Feature.ToolbarItemDisabledForeground);

                    // The edit-row marker is scaled for the current DPI and made transparent
                    // before it is tinted with the row header marker color.
                    Bitmap image = ElredorDPIUtilities.ScaleBitmap(Resources.EditRowIcon);
                    image.MakeTransparent();
                    editRowImage = ElredorThemeManager.ApplyHighLightColoring(image, ElredorThemedStyles.DataGrid.RowHeaderMarkerColor);

                    // apply graphic mode theme 
                    graphicModeTheme =
                        (ElredorDataGridGraphicMode)ElredorThemeManager.GetEnumeration("ElredorDataGrid",
                            "GraphicMode", ElredorDataGridGraphicMode.Fixed3D);

                    // The themed mode is applied only after EndInit has finished and only if the
                    // design-time GraphicMode was Fixed3D, so a grid configured with another mode
                    // keeps it. graphicModeTheme is stored either way, so EndInit can apply it
                    // when SetTheme runs before initialization ends.
                    if (isDefGraphicModeFixed3D && endInit && Contains(mustShowProp, "GraphicMode"))
                    {
                        GraphicMode = graphicModeTheme;
                    }
                }
                catch (ArgumentNullException) { }
                catch (NotSupportedException) { }
            }
            // Runs whether or not theming took place, so every call ends with a repaint request.
            Invalidate(); // force repaint 
        }
        #endregion
        /// <summary>
        /// Pairs with EndInit: it marks initialization as running and suspends updates on the
        /// current grid until EndInit calls EndUpdate.
        /// </summary>
        public void BeginInit()
        {
            this.beginInit = true;
            currentGrid.BeginUpdate();
        }

        public void EndInit()
        {
            // The setup block runs only once; later EndInit calls skip to the two closing
            // statements.
            if (!endInit)
            {
                // avoid to recalculate custom column collection for every EndInit call 
                ElredorDataGridColumnCollection columnCollection = masterGrid.properties.columns;
                CallsPrepareNewMethod = CallsPrepareNewMethod; // set initial value from Hidden
                beginInit = false;
                if (DesignMode)
                {
                    // At design time, a grid whose designer already defined columns is bound for
                    // rows only, so its columns are not regenerated from the data.
                    masterGrid.properties.bindOnlyRows = columnCollection.Count > 0;
                }
                // Loads the master grid's data with the settings gathered during initialization;
                // the column caption height read on the next line comes from the master grid's
                // properties afterwards.
                masterGrid.SetData();
                this.ColumnsCaptionHeight = masterGrid.properties.ColumnsCaptionHeight;
                // When the lowercase imagelist field is still null but imageList holds at least
                // one image, the ImageList setter is run with imageList.
                if (imagelist == null && imageList != null && imageList.Images.Count > 0)
                {
                    this.ImageList = imageList;
                }
                ResetIncompletedProps();
                designerHost = GridIDesignerHost;
                // An unbound tree grid resolves its display, key and parent member names to column
                // indexes here; each name is looked up only when it is not empty.
                if (currentGrid.properties.gridType == ElredorDataGridType.TreeType && this.DataSource == null)
                {
                    if (!ElredorString.IsEmpty(masterGrid.properties.displayMember))
                    {
                        masterGrid.displayIndex = columnCollection.IndexOf(masterGrid.properties.displayMember, false);
                    }
                    if (!ElredorString.IsEmpty(masterGrid.properties.keyMember))
                    {
                        masterGrid.keyIndex = columnCollection.IndexOf(masterGrid.properties.keyMember, false);
                    }
                    if (!ElredorString.IsEmpty(masterGrid.properties.parentMember))
                    {
                        masterGrid.parentIndex = columnCollection.IndexOf(masterGrid.properties.parentMember, false);
                    }
                }
                // A tree-style group grid with a data source drops any sort. fromInternal is
                // raised around RemoveSort and then restored to its previous value rather than
                // cleared, so calls that were already internal stay internal.
                if (currentGrid.properties.gridType == ElredorDataGridType.TreeStyleGroupType && currentGrid.properties.DataSource != null)
                {
                    // defect 63364: Grouping In Sales Price List Lines is not working 
                    bool oldFromInternal = fromInternal;
                    fromInternal = true;
                    currentGrid.properties.DataSource.RemoveSort();
                    fromInternal = oldFromInternal;
                }
                // endInit is set before theming and the graphic-mode check, because SetTheme
                // applies a themed graphic mode only once this flag is true.
                endInit = true;
                LoadResources();

                MergeExternalContextMenu();
                // Clears the dirty flag so changes made during initialization do not count as
                // edits.
                masterGrid.isDirty = false;
                //assign the default to the member for optimizing theming
                isDefGraphicModeFixed3D = GraphicMode.Equals(ElredorDataGridGraphicMode.Fixed3D);
                // set theme if it's defined in the themeable properties 
                if (isDefGraphicModeFixed3D && Contains(themeableProperties.Split(",".ToCharArray()), "GraphicMode"))
                {
                    // Uses the mode SetTheme last stored, so a theme that ran before
                    // initialization finished is still applied to a Fixed3D grid.
                    GraphicMode = graphicModeTheme;
                }
                // Profile defaults are set up only after columns, resources and theme are in
                // place.
                profile.InitDefault();

                //subscribe to active profile change 
                if (this.SaveInProfile)
                {
                    // The subscription is made only when SaveInProfile is set and both an explorer
                    // for this thread and its profile exist; the explorer is passed as the
                    // ISynchronizeInvoke target for the handler.
                    IElredorExplorer explorer = IElredorApplication.GetExplorerFromCurrentThread();
                    if (explorer != null)
                    {
                        userProfile = explorer.Application.Profile;
                        if (userProfile != null)
                        {
                            userProfile.SubscribeActiveProfileChanging((ISynchronizeInvoke)explorer,
                                ResetConditionalFormattingInProfile);
                        }
                    }
                }
            }
            // Runs on every call, so each BeginInit's BeginUpdate is matched by an EndUpdate even
            // when the one-time block is skipped.
            beginInit = false;
            currentGrid.EndUpdate();
        }

        /// <summary>
        /// Delegates to the master grid's properties, which build the command for the given column.
        /// </summary>
        public string GetListCommand(ElredorDataColumn col)
        {
            return masterGrid.properties.GetListCommand(col);
        }

        /// <summary>
        /// Answers only for the current grid's own data source, and only when that grid has
        /// columns. Names are gathered in order: master grid columns, then members of other
        /// data-source accessor controls, then the columns of each detail grid.
        /// </summary>
        public string[] GetDataMembersForDataSource(Object dataSource)
        {
            string[] mbrs = null;
            if (dataSource == currentGrid.dataSource && currentGrid.properties.columns.Count > 0)
            {
                StringCollection strings = new StringCollection();
                masterGrid.properties.GetColumnList(strings);

                string[] otherMbrs;
                IElredorDataSourceAccessor otherAccessor = null;
                for (int i = 0; i < dataSourceAccessorControls.Count; i++)
                {
                    otherAccessor = dataSourceAccessorControls[i] as IElredorDataSourceAccessor;
                    if (otherAccessor != null)
                    {
                        // The other accessors are asked with null, so each returns its own member
                        // list rather than one tied to a given source.
                        otherMbrs = otherAccessor.GetDataMembersForDataSource(null);
                        // The editor hosting the accessor is found in editorsHash by the
                        // accessor's hash code. When that editor has a data column, each member
                        // gets that column's full attribute name as a prefix: column "Customer"
                        // and member "Name" give "Customer.Name".
                        ElredorDataGridEditor editor =
                            (ElredorDataGridEditor)editorsHash[otherAccessor.GetHashCode()];
                        if (otherMbrs != null && editor != null)
                        {
                            for (int j = 0; j < otherMbrs.Length; j++)
                            {
                                if (editor._DataColumn != null)
                                {
                                    strings.Add(editor._DataColumn.AttributeFullName + "." + otherMbrs[j]);
                                }
                                else
                                {
                                    strings.Add(otherMbrs[j]);
                                }
                            }
                        }
                    }
                }

                for (int i = 0; i < detailGridSettings.Count; i++)
                {
                    detailGridSettings[i].GetColumnList(strings);
                }

                // Returns null rather than an empty array when the source does not match or
                // nothing was collected.
                if (strings.Count > 0)
                {
                    mbrs = new string[strings.Count];
                    strings.CopyTo(mbrs, 0);
                }
            }
            return mbrs;
        }

        public Object GetTranslatableAt(int x, int y)
        {
            // Only x is used, widened to long to look up the column; y does not take part.
            ElredorDataGridColumn column = GetDataColumn((long)x);
            return column;
        }

        #region ICustomTypeDescriptor

        /// <summary>
        /// Every descriptor method below passes true for noCustomTypeDesc, so TypeDescriptor reads
        /// the default reflected metadata instead of calling back into this ICustomTypeDescriptor
        /// implementation.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public String GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public String GetComponentName()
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
            // Both property overloads send the default list through GetValidProperties, so
            // designers and property grids see the wrapped descriptors.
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
            // Each descriptor is owned by the grid itself, whatever property is asked about.
            return this;
        }

        /// <summary>
        /// Builds a new collection in which the listed properties are wrapped in
        /// GridPropertyDescriptor together with a condition on the grid's current state, and all
        /// other properties are passed through unchanged.
        /// </summary>
        private PropertyDescriptorCollection GetValidProperties(PropertyDescriptorCollection props)
        {
            // Before the master grid exists there is no state to test, so the unfiltered list is
            // returned.
            if (masterGrid == null)
            {
                return props;
            }
            PropertyDescriptorCollection ret = new PropertyDescriptorCollection(null);
            ElredorDataGridType gridType = masterGrid.properties.gridType;
            bool readOnly = masterGrid.properties.ReadOnly;
            // Matching is by DisplayName, so a property whose display name differs from these
            // strings falls to the default case.
            foreach (PropertyDescriptor prop in props)
            {
                switch (prop.DisplayName)
                {
                    case "DetailsBackColor":
                    case "DetailsBackColorGradiant":
                    case "MasterDetailStyle":
                    case "MasterDetailAlwaysSelected":
                    case "MasterDetailDefaultHeight":
                    case "MasterDetailResizable":
                    case "MasterDetailAutoSize":
                    case "MasterDetailGradiantBorderWidth":
                    case "MasterDetailTreeTypeIcon":
                    case "MasterDetailGradiantToolbar":
                        // The master-detail properties are wrapped with a condition that is true
                        // only when at least one detail grid setting exists.
                        ret.Add(new GridPropertyDescriptor(prop, detailGridSettings.Count > 0));
                        break;
                    case "ReadOnly":
                    case "RowHeadersVisible":
                        // ReadOnly and RowHeadersVisible get a condition that is false only for
                        // the ListView grid type.
                        ret.Add(new GridPropertyDescriptor(prop, gridType != ElredorDataGridType.ListView));
                        break;
                    case "NodeForeColor":
                        // NodeForeColor's condition holds for the tree-style group type and the
                        // plain tree type.
                        ret.Add(new GridPropertyDescriptor(prop, gridType == ElredorDataGridType.TreeStyleGroupType ||
                                                                gridType == ElredorDataGridType.TreeType));
                        break;
                    case "GroupSummeryForeColor":
                    case "GroupCalculationSorting":
                    case "SummeryValuesAlign":
                    case "SummeryAlign":
                        // The group summary properties have a condition only for the tree-style
                        // group type, while the next two also include the merge-cell group type.
                        ret.Add(new GridPropertyDescriptor(prop, gridType == ElredorDataGridType.TreeStyleGroupType));
                        break;
                    case "DragDropGroupedRows":
                    case "GroupingColumns":
                        ret.Add(new GridPropertyDescriptor(prop, gridType == ElredorDataGridType.TreeStyleGroupType ||
                                      gridType == ElredorDataGridType.MergeCellGroupType));
                        break;
                    case "ExpandableIconShowAlways":
                    case "TreeGridLineSupport":
                    case "TreeEditorType":
                    case "TreeDisplayMember":
                    case "TreeKeyMember":
                    case "TreeParentMember":
                    case "TreeWidth":
                    case "TreeCaption":
                        // The tree member, width and caption properties have a condition that
                        // holds only for the plain tree type.
                        ret.Add(new GridPropertyDescriptor(prop, gridType == ElredorDataGridType.TreeType));
                        break;
                    case "AllowEdit":
                    case "CallsPrepareNewMethod":
                    case "AllowDelete":
                    case "AllowAdd":
                        // Edit, add, delete and CallsPrepareNewMethod get a condition that is true
                        // only when the master grid is not read-only.
                        ret.Add(new GridPropertyDescriptor(prop, !readOnly));
                        break;
                    case "NewRowEditMode":
                        // NewRowEditMode's condition is true only when the master grid has no data
                        // source.
                        ret.Add(new GridPropertyDescriptor(prop, masterGrid.properties.DataSource == null));
                        break;
                    default:
                        ret.Add(prop);
                        break;
                }
            }
            return ret;
        }


        #endregion ICustomTypeDescriptor
        #region IElredorUISecurity

        /// <summary>
        /// Hides each grid command that names a presentation object the explorer's security does
        /// not grant. Commands with no PO name, and all commands when no explorer exists, are left
        /// as they are; granted commands are not made visible here.
        /// </summary>
        public void ApplyUISecurity()
        {
            IElredorExplorer explorer = IElredorApplication.GetExplorerFromCurrentThread();
            foreach (ElredorCommand command in commandManagerDataGrid.Commands)
            {
                if (!string.IsNullOrEmpty(command.POName) && explorer != null && !explorer.Application.Security.IsPresObjectGranted(command.POName))
                {
                    command.Visible = false;
                    command.POGrantChecked = true; // To avoid rechecking it.
                }
            }
        }

        #endregion
        #region ElredorFrameworkControlContainer

        public ElredorContainerInfo ContainerInfo
        {
            get
            {
                // A new info object is built on each read; it marks the grid as not context-aware
                // and as supplying its own control collection.
                return new ElredorContainerInfo { IsContextAware = false, UseCustomControlCollection = true };
            }
        }

        /// <summary>
        /// The control argument does not affect the result; every control gets the grid's default
        /// container context.
        /// </summary>
        public string GetContext(Control control)
        {
            return this.GetDefaultContainerContext();
        }

        public List<IElredorFrameworkControl> GetCustomFrameworkControls()
        {
            var customControlsContext = new List<IElredorFrameworkControl>();
            // The foreach casts each displaying column to IElredorFrameworkControl as it iterates.
            foreach (IElredorFrameworkControl column in CurrentGrid.DisplayingColumns)
            {
                customControlsContext.Add(column);
            }
            // The columns are sorted by Index, so every item must be an ElredorDataGridColumn or the
            // cast returns null and the sort throws.
            return customControlsContext.OrderBy(c => (c as ElredorDataGridColumn).Index).ToList();
        }

        #endregion

        /// <summary>
        /// Top level of the clipboard text format: a list of ClipboardRow objects joined by a row
        /// separator. Rows, cells and cell fields each use a different two-character separator, so
        /// splitting one level leaves the inner levels intact.
        /// </summary>
        internal class ClipboardRows : ArrayList
        {
            private string separater = Convert.ToChar(2) + "" + Convert.ToChar(1);
            public ClipboardRows()
            {
            }

            /// <summary>
            /// Splits the text on the row separator and parses each piece as a row; when the split
            /// returns null, the collection stays empty.
            /// </summary>
            public ClipboardRows(string separatedText)
            {
                string[] rows = Utilities.StringToArrayEx(separatedText, separater);
                if (rows != null)
                {
                    for (int i = 0; i < rows.Length; i++)
                    {
                        Add(new ClipboardRow(rows[i]));
                    }
                }
            }

            /// <summary>
            /// Creates an empty row, appends it and returns it, so the caller can fill its cells in
            /// place.
            /// </summary>
            public ClipboardRow AddRow()
            {
                ClipboardRow r = new ClipboardRow();
                Add(r);
                return r;
            }

            /// <summary>
            /// Joins the rows with no trailing separator: rows A and B give A, separator, B; one
            /// row gives only its text; an empty list gives an empty string.
            /// </summary>
            public override string ToString()
            {
                string output = "";
                for (int i = 0; i < Count; i++)
                {
                    output += this[i].ToString();
                    if (i < Count - 1)
                    {
                        output += separater;
                    }
                }
                return output;
            }
        }

        /// <summary>
        /// One copied row, held as a list of ClipboardCell objects and serialized with its own cell
        /// separator.
        /// </summary>
        internal class ClipboardRow : ArrayList
        {
            private string separater = Convert.ToChar(6) + "" + Convert.ToChar(3);
            public ClipboardRow()
            {
            }

            public ClipboardRow(string separatedText)
            {
                // Each piece between cell separators is parsed back into a ClipboardCell by the
                // cell's own parsing constructor.
                string[] cells = Utilities.StringToArrayEx(separatedText, separater);
                for (int i = 0; i < cells.Length; i++)
                {
                    Add(new ClipboardCell(cells[i]));
                }
            }

            /// <summary>
            /// Unlike ArrayList.Add, which returns an index, this overload builds the cell from a
            /// value and its display text and returns the new cell.
            /// </summary>
            public ClipboardCell Add(object cellValue, string formatedText)
            {
                ClipboardCell c = new ClipboardCell(cellValue, formatedText);
                Add(c);
                return c;
            }



            /// <summary>
            /// Same joining rule as ClipboardRows, using the cell separator.
            /// </summary>
            public override string ToString()
            {
                string output = "";
                for (int i = 0; i < Count; i++)
                {
                    output += this[i].ToString();
                    if (i < Count - 1)
                    {
                        output += separater;
                    }
                }
                return output;
            }
        }

        /// <summary>
        /// One copied cell, stored as three text fields: the type name, the value as text and the
        /// formatted display text. The type decides how Value rebuilds the original object.
        /// </summary>
        internal class ClipboardCell
        {
            private enum DataType
            {
                Other,
                NoValue,
                Row,
                Bmp
            };

            /// <summary>
            /// Stays Other unless the value is a data row, an image or null.
            /// </summary>
            private DataType dataType = DataType.Other;
            private string value = "";
            private string formatedText = "";
            private string separater = Convert.ToChar(5) + "" + Convert.ToChar(4);
            /// <summary>
            /// For a null value the type is NoValue and both text fields stay empty, including any
            /// formatted text the caller passed.
            /// </summary>
            public ClipboardCell(object cellValue, string formatedText)
            {
                dataType = GetDataType(cellValue);
                if (dataType != DataType.NoValue)
                {
                    switch (dataType)
                    {
                        case DataType.Row:
                            {
                                // A data row is stored as its SaveBytes output in Base64, so
                                // binary content fits into the clipboard string.
                                value = Convert.ToBase64String(((ElredorDataRow)cellValue).SaveBytes());
                                break;
                            }
                        case DataType.Bmp:
                            {
                                // An image is written to memory as BMP and stored in Base64, the
                                // form the Value getter decodes.
                                MemoryStream stream = new MemoryStream();
                                ((System.Drawing.Image)cellValue).Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);
                                stream.Flush();
                                stream.Position = 0;
                                value = Convert.ToBase64String(stream.ToArray());
                                stream.Close();
                                break;
                            }
                        default:
                            if (cellValue != null)
                            {
                                // Other values keep only their ToString text, so an integer 5 is
                                // stored as "5" and read back through Value as the string "5".
                                value = cellValue.ToString();
                                break;
                            }
                            break;
                    }
                    // A null formatted text leaves the field at its empty default.
                    if (formatedText != null)
                    {
                        this.formatedText = formatedText;
                    }
                }
            }

            public ClipboardCell(string separatedText)
            {
                // Expects the three fields written by ToString: type name, value and formatted
                // text.
                string[] data = Utilities.StringToArrayEx(separatedText, separater);
                object res = Utilities.ConvertToEnum(typeof(DataType), data[0]);
                // When the type name cannot be converted, the type stays Other and the value is
                // returned as plain text.
                if (res != null)
                {
                    dataType = (DataType)res;
                }
                value = data[1];
                formatedText = data[2];
            }

            /// <summary>
            /// False only for a cell built from a null value; cells parsed from text get NoValue
            /// only when that name was stored.
            /// </summary>
            public bool IsHandled()
            {
                return dataType != DataType.NoValue;
            }

            public Object Value
            {
                get
                {
                    // Other and NoValue cells return the stored string unchanged; only Row and Bmp
                    // are decoded.
                    object v = value;
                    switch (dataType)
                    {
                        case DataType.Row:
                            {
                                // A fresh data row is filled from the Base64-decoded bytes through
                                // LoadBytes, the counterpart of SaveBytes.
                                v = new ElredorDataRow();
                                ((ElredorDataRow)v).LoadBytes(Convert.FromBase64String(value));
                                break;
                            }
                        case DataType.Bmp:
                            {
                                MemoryStream stream = new MemoryStream();
                                // The decoded bytes are written to a memory stream that is rewound
                                // to the start so the Bitmap constructor reads from byte zero.
                                byte[] b = Convert.FromBase64String(value);
                                stream.Write(b, 0, b.Length);
                                stream.Flush();
                                stream.Position = 0;
                                // The Bitmap is copied from one read from the stream, so it does not depend on the stream, which is then closed.
                                using (Bitmap loaded = new Bitmap(stream))
                                {
                                    v = new Bitmap(loaded);
                                }
                                stream.Close();
                                break;
                            }
                    }
                    return v;
                }
            }

            public string FormatedText
            {
                get
                {
                    return formatedText;
                }
            }

            public override string ToString()
            {
                // The enum's name is written as text, for example Other, then the separator, the
                // value "5", the separator and the display text; the parsing constructor converts
                // that name back.
                return dataType + separater + value + separater + formatedText;
            }

            private DataType GetDataType(object value)
            {
                DataType d = DataType.Other;
                // Order matters: a data row is checked first, then an image, then null; anything
                // else is Other.
                if (value is ElredorDataRow)
                {
                    d = DataType.Row;
                }
                else if (value is Image)
                {
                    d = DataType.Bmp;
                }
                else if (value == null)
                {
                    d = DataType.NoValue;
                }
                return d;
            }
        }

        /// <summary>
        /// A top-most floating list of a cell's dirty item values. Picking one writes it into the
        /// cell and closes the window; Escape or losing activation closes it without a change.
        /// </summary>
        internal class DirtyItemsWindow : FloatingWindowBase
        {
            private ListBox listBox;
            private ElredorDataGridCell cell;

            public DirtyItemsWindow()
            {
                TopMost = true;
                ShowMaximizer = true;

                listBox = new ListBox();
                listBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
                // With IntegralHeight off, the list fills the window's exact height instead of
                // snapping to whole items.
                listBox.IntegralHeight = false;
                listBox.Click += new EventHandler(listBox_Click);
                FloatingControl = listBox;
            }

            /// <summary>
            /// Shows the dirty list value helper.
            /// </summary>
            /// <param name="oCell"></param>
            /// <param name="ctrl"></param>
            public void ShowDialog(ElredorDataGridCell oCell, ElredorDataGrid ctrl)
            {
                // The cell is kept so the click handler can write the chosen value back to it.
                cell = oCell;
                OwnerHeight = cell.Row.height;
                object[] results = oCell.DirtyItems.Values;
                for (int i = 0; i < results.Length; i++)
                {
                    listBox.Items.Add(results[i]);
                }
                // The top edge starts at the grid's Y plus the row's start plus 7 and adds the
                // caption and column-caption heights when they are shown. Example: Y 0, row start
                // 40, caption 20, column caption 18 gives 85.
                int top = ctrl.currentGrid.bounds.Y + cell.row.startPos + 7;
                if (ctrl.captionMode != ElredorDataGridCaptionMode.None)
                {
                    top += ctrl.captionHeight;
                }
                if (oCell.column.columns.properties.showColumnsCaption)
                {
                    top += oCell.column.columns.properties.columnsCaptionHeight;
                }
                // The left edge is the column's right edge minus 7, converted to screen
                // coordinates; the window takes the column's width and a fixed height of 80.
                Location = ctrl.PointToScreen(new Point(ctrl.currentGrid.bounds.X + cell.column.startPos + cell.column.width - 7, top));
                Size = new Size(cell.column.width, 80);

                // Shown modally, owned by the explorer found from the grid's form; focus moves to
                // the list only after the modal call returns.
                ShowDialog((IWin32Window)Utilities.FindElredorExplorer(ctrl.FindForm()));
                listBox.Focus();
            }

            private void listBox_Click(object sender, EventArgs e)
            {
                // Clicking with no selected item does nothing and leaves the window open.
                if (listBox.SelectedItem != null)
                {
                    cell.Value = listBox.SelectedItem;
                    Close();
                }
            }

            protected override bool ProcessDialogKey(Keys keyData)
            {
                // Escape closes and Return applies the current selection; both keys are still
                // passed to the base class.
                if (keyData.Equals(Keys.Escape))
                {
                    Close();
                }
                else if (keyData.Equals(Keys.Return))
                {
                    listBox_Click(null, null);
                }
                return base.ProcessDialogKey(keyData);
            }

            protected override void OnDeactivate(EventArgs e)
            {
                // Clicking outside deactivates the window, which then closes without changing the
                // cell.
                base.OnDeactivate(e);
                Close();
            }
        }

        /// <summary>
        /// A tiny marker drawn in the cell's visible foreground color; releasing the mouse on it
        /// opens the cell's dirty items dialog.
        /// </summary>
        internal class DirtyClueCtrl : UserControl
        {
            private ElredorDataGridCell cell;
            public DirtyClueCtrl()
            {
                SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor |
                    ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
                Name = "UiClueCtrl";
                // The size is set first because the polygon points below are taken from Width and
                // Height.
                Size = new Size(4, 4);
                Point[] lpts = new Point[]{
           new Point(0, 0),
           new Point(Width, 0),
           new Point(Width, Height),
           new Point(0, 0)};
                GraphicsPath gp = new GraphicsPath();
                gp.AddPolygon(lpts);
                // The points (0,0), (4,0) and (4,4) clip the control to the triangle at its
                // top-right; the fourth point repeats the first to close the shape.
                Region = new Region(gp);
            }

            public ElredorDataGridCell Cell
            {
                get
                {
                    return cell;
                }
                set
                {
                    cell = value;
                    // Setting null keeps the old BackColor. Otherwise the color follows the cell's
                    // selection states, which are ignored while a print snapshot is being taken.
                    if (cell != null)
                    {
                        BackColor = cell.GetVisibleForeColor(true, cell.IsSelected() && !cell.GetGridCtrl().printing.onSnapShot,
                            cell.selected && !cell.GetGridCtrl().printing.onSnapShot);
                    }
                }
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                // Assumes Cell was set before the user clicks, since the dialog is opened through
                // it.
                cell.ShowDirtyItemsDialog();
            }
        }

        // holds tooltip information 
        public partial class ToolTipInfo
        {
            private bool showAlways;
            private bool useDropDown;
            /// <summary>
            /// Starts true to match the Selectable property's DefaultValue attribute; the two flags
            /// below start false, matching theirs.
            /// </summary>
            private bool selectable = true;
            private Size dropDownSize = new Size(0, 0);

            /// <summary>
            /// The internal constructor means instances can only be created from within this
            /// assembly.
            /// </summary>
            internal ToolTipInfo()
            {
            }

            /// <summary>
            /// Specifies whether the tooltip should be selectable.
            /// </summary>
            [DefaultValue(true)]
            [Description("Specifies whether the tooltip should be selectable.")]
            public bool Selectable
            {
                get
                {
                    return selectable;
                }
                set
                {
                    selectable = value;
                }
            }

            /// <summary>
            /// Specifies whether the tooltip should be use dropdown to show deferent types of text.
            /// </summary>            
            [Description("Specifies whether the tooltip should be use dropdown to show deferent types of text.")]
            [DefaultValue(false)]
            public bool UseDropDown
            {
                get
                {
                    return useDropDown;
                }
                set
                {
                    useDropDown = value;
                }
            }

            /// <summary>
            /// Specifies whether the tooltip should be show any time. This property will be applying to cell text only.
            /// </summary>
            [DefaultValue(false)]
            [Description("Specifies whether the tooltip should be show any time. This property will be applying to cell text only.")]
            public bool ShowAlways
            {
                get
                {
                    return showAlways;
                }
                set
                {
                    showAlways = value;
                }
            }
        }
    }
}
