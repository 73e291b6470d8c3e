/*
 * Saves and restores a data grid's user layout as two text profiles and keeps the grid's export
 * paths in the application's user profile store. The editable profile joins tab-separated
 * sections, each starting with a bracketed heading from Constants, covering grid type, hidden,
 * displayed, sorted and frozen columns, grouping, search options and auto fill. The non-editable
 * profile joins range conditions, filters, runtime column functions, column captions and
 * autocomplete lists with multi-character separators, and it is exchanged as Base64 of its UTF-8
 * bytes. The layout present when defaults are first captured is kept as a snapshot: getters return
 * an empty string while the grid still matches it, and ResetDefault re-applies it. Each Build
 * method writes sections in the order its Apply counterpart relies on, and both go through the
 * grid's master grid properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Weltador.Elredor;
using Weltador.Elredor.Data;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.Windows.Forms.CommonControls;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    /// <summary>
    /// Each instance serves the single grid passed to its constructor. Building reads the live
    /// column collections, so a profile built before the grid's columns exist only holds the grid
    /// type and later sections are left out.
    /// </summary>
    class ElredorDataGridProfile
    {
        /// <summary>
        /// Section headings used by both the build and apply paths. Parsing cuts a section at its
        /// first '&gt;', so the heading keeps its closing bracket and the data starts right after
        /// it. The custom function and column caption headings are written as literals further
        /// down, not kept here.
        /// </summary>
        class Constants
        {
            public const string
                ColumnInfoDictionary = "<ColumnInfoDictionary>", 
                GridType = "<GridType>", 
                InvisibleColumns = "<InvisibleColumns>", 
                GroupingColumns = "<GroupingColumns>",
                DisplayingColumns = "<DisplayingColumns>", 
                SortedColumn = "<SortedColumn>", 
                FreezeColumns = "<FreezeColumns>", 
                SearchAttributes = "<SearchAttributes>", 
                AutoFillColumns = "<AutoFillColumns>", 
                ColumnRangeConditions = "<ColumnRangeConditions>", 
                Filters = "<Filters>", 
                SavedMruList = "<SavedMruList>";

            /// <summary>
            /// The private constructor keeps this holder from being instantiated; only its
            /// constants are used.
            /// </summary>
            private Constants()
            {
            }
        }

        /// <summary>
        /// The grid whose master grid, data model, find attributes, freezing state and export path
        /// stack this class reads and changes.
        /// </summary>
        private ElredorDataGrid ctrl;
        /// <summary>
        /// Stays null until the file dialog settings are first saved or loaded, when the user
        /// profile service is fetched from the current thread's explorer and kept for later calls.
        /// </summary>
        private IElredorUserProfileService globalProfile;
        /// <summary>
        /// Joins entries inside a non-editable section (per-column range conditions, runtime
        /// functions, captions, autocomplete lists) and joins the export paths. It is internal, and
        /// it is also handed to each Filter that is restored.
        /// </summary>
        internal string stringSeparator = ""+(char)1 + (char)2 + (char)219 + (char)220 + (char)221 + (char)222 + (char)3 + (char)4;
        /// <summary>
        /// Snapshots of the default layout; an empty string means no snapshot has been taken yet.
        /// The getters compare the current layout with these, and ResetDefault re-applies them.
        /// </summary>
        private string defProfileEdit = "", defProfileNonEdit = "";

        /// <summary>
        /// Separators of the non-editable format: profileSeparator divides sections,
        /// columnPopertiesSeparator divides the fields of one entry, and the three range separators
        /// nest saved items and filters inside a section. The editable format uses only the tab.
        /// </summary>
        private string
            profileSeparator = "" + (char)6 + (char)3 + (char)219 + (char)222 + (char)221 + (char)222 + (char)1 + (char)5,
            columnPopertiesSeparator = "" + (char)5 + (char)4 + (char)221 + (char)219 + (char)221 + (char)222 + (char)7 + (char)2,
            rangeSeparator = "" + (char)3 + (char)1 + (char)222 + (char)220 + (char)221 + (char)222 + (char)2 + (char)6,
            rangeSavedItemSeparator = "" + (char)2 + (char)6 + (char)220 + (char)221 + (char)219 + (char)220 + (char)1 + (char)4,
            rangeItemSeparator = "" + (char)4 + (char)5 + (char)219 + (char)222 + (char)220 + (char)221 + (char)4 + (char)3,
            editableSeparator = "\t";

        /// <summary>
        /// Only stores the grid; no default snapshot is taken here, so InitDefault or the first
        /// profile assignment has to capture it.
        /// </summary>
        internal ElredorDataGridProfile(ElredorDataGrid ctrl)
        {
            this.ctrl = ctrl;
        }

        public string EditableProfile
        {
            set
            {
                // On the first assignment the current layout is captured as the default before
                // anything is applied, so later gets can tell what changed and ResetDefault has a
                // layout to return to.
                if (ElredorString.IsEmpty(defProfileEdit))
                    defProfileEdit = BuildProfileEditable();

                // An empty value or one equal to the default leaves the grid untouched; any other
                // value is parsed and applied section by section.
                if (!ElredorString.IsEmpty(value) && value != defProfileEdit)
                    ApplyProfileEditable( value);
            }


            get
            {
                // If no default was ever captured, defProfileEdit is empty, so any built profile
                // differs from it and the full string is returned.
                string newProfile = BuildProfileEditable();
                if (newProfile != defProfileEdit)
                    return newProfile;

                // An unchanged layout yields an empty string rather than a copy of the default.
                return "";
            }
        }

        public string NonEditableProfile
        {
            set
            {
                // The incoming text is Base64 of UTF-8 bytes. A malformed value raises
                // FormatException, which is swallowed, so nothing is applied and no default
                // snapshot is taken.
                try
                {
                    _NonEditableProfile = Encoding.UTF8.GetString(Convert.FromBase64String(value));
                }
                catch (FormatException)
                {
                }
            }

            get
            {
                // Builds the raw profile and Base64-encodes its UTF-8 bytes only when it differs
                // from the default snapshot; otherwise an empty string is returned, matching the
                // editable getter.
                string newprofile = BuildProfileNonEditable();
                if (newprofile != defProfileNonEdit)
                {
                    byte[] b = Encoding.UTF8.GetBytes(newprofile);
                    return Convert.ToBase64String(b);
                }
                return "";
            }
        }

        /// <summary>
        /// Receives the decoded text from NonEditableProfile. It captures the default on first use
        /// and skips empty values or values equal to the default, the same way EditableProfile
        /// does.
        /// </summary>
        private string _NonEditableProfile
        {
            set
            {
                if (ElredorString.IsEmpty(defProfileNonEdit))
                    defProfileNonEdit = BuildProfileNonEditable();

                if (!ElredorString.IsEmpty(value) && value != defProfileNonEdit)
                    ApplyProfileNonEditable(value);
            }
        }

        /// <summary>
        /// Overwrites both default snapshots with the current layout and rebuilds the column info
        /// dictionary. Calling it after a user profile has been applied makes that layout the new
        /// default, because the setters only capture a default while the snapshot is empty.
        /// </summary>
        public void InitDefault()
        {
            defProfileEdit = BuildProfileEditable();
            defProfileNonEdit = BuildProfileNonEditable();
            BuildColumnInfoDictionary();
        }

        /// <summary>
        /// Re-applies both default snapshots between BeginUpdate and EndUpdate, so the grid is
        /// updated once for the editable and non-editable sections together.
        /// </summary>
        public void ResetDefault()
        {
            ctrl.masterGrid.BeginUpdate();
            ApplyProfileEditable(defProfileEdit);
            ApplyProfileNonEditable(defProfileNonEdit);
            ctrl.masterGrid.EndUpdate();
        }

        /// <summary>
        /// Clears saved names, saved items, case sensitivity and the active range condition on
        /// every default column of the data model. Restoring range conditions calls this first, so
        /// columns missing from the profile end up with no condition.
        /// </summary>
        internal void ClearAllColumnCFConditions()
        {

            ElredorDataGridColumn col; 
            foreach (ElredorDataGridColumn item in ctrl.DataModel.Properties.defaultColumns)
            {
                col = item;
                if (col != null &&  col.valueRange != null)
                {
                    col.valueRange.savedNames.Clear();
                    col.valueRange.savedItems.Clear();
                    col.valueRange.bCaseSensitive = false;
                    col.valueRange.RangeCondition = String.Empty;
                }
            }                                 
        }

        /// <summary>
        /// Writes the column info dictionary as column Key followed by ':' and the flag, comma
        /// separated. Two columns A (true) and B (false) give
        /// "&lt;ColumnInfoDictionary&gt;A:True,B:False" once the trailing comma is removed. Keys
        /// rather than display names are written because the apply path matches on Key, and the
        /// flags round-trip through Boolean.Parse.
        /// </summary>
        private string BuildColumnInfoSection()
        {
            StringBuilder profileString = new StringBuilder("<ColumnInfoDictionary>");

            ElredorDataGridColumn tmpColumn;
            foreach (KeyValuePair<ElredorDataGridColumn, Boolean> item in ctrl.masterGrid.properties.ColumnInfoDictionary)
            {
                tmpColumn = item.Key;
                profileString.Append(tmpColumn.Key).Append(":");
                profileString.Append(item.Value);
                profileString.Append(",");
            }

            // Drops the comma left after the last pair.
            if (profileString.Length > 0)
                profileString.Remove(profileString.Length - 1, 1);

            return profileString.ToString();
        }

        /// <summary>
        /// Sections are written in the order grid type, invisible columns, grouping, column info,
        /// displaying columns, sorted column, freeze, search attributes, auto fill. Apply handles
        /// them in the same order, which matters because the grouping section reads the grid type
        /// that the grid type section sets earlier in the same pass.
        /// </summary>
        private string BuildProfileEditable()
        {
            ElredorDataGridComponentProperties prop = ctrl.masterGrid.properties;
            ElredorDataGridColumnCollection columns = prop.columns;
            DefaultColumnCollection defaultColumns = prop.defaultColumns;
            ArrayList allVisCols = columns.properties.allVisibleColumns;

            ElredorDataGridColumn col = null;
            string profileString = "";

            //gridtype
            profileString = Constants.GridType + ctrl.GridType.ToString();

            // invisible column names. No ordering.
            if (allVisCols.Count > defaultColumns.Count)
            {
                // Invisible columns are recorded only when there are more visible-capable columns
                // than default ones. Each column whose defaultVisible flag is off is listed by
                // display name, with a comma before every name except the first; hidden columns A
                // and C give "<InvisibleColumns>A,C".
                profileString += editableSeparator + Constants.InvisibleColumns;

                Boolean hidden = false;
                for (int i = 0; i < allVisCols.Count; i++)
                {
                    col = (ElredorDataGridColumn)allVisCols[i];

                    if (!col.defaultVisible)
                    {
                        if (hidden)
                            profileString += ",";
                        profileString += col.displayName;
                        hidden = true;
                    }
                }
            }

            // Grouping columns only mean something for the two group grid types, so the section is
            // written only for those types and only when a grouping is set.
            if (prop.gridType.Equals(ElredorDataGridType.TreeStyleGroupType) || prop.gridType.Equals(ElredorDataGridType.MergeCellGroupType))
            {
                if (!ElredorString.IsEmpty(ctrl.masterGrid.properties.GroupingColumns))
                    profileString += editableSeparator + Constants.GroupingColumns + ctrl.masterGrid.properties.GroupingColumns;
            }

            // With no default columns the profile stops after the grid type, invisible and
            // grouping sections, so column, sort, freeze, search and auto fill sections are left
            // out.
            if (defaultColumns.Count == 0) return profileString;

            // The column info section is added only when the data model's dictionary has entries;
            // the section itself is built from the master grid's dictionary.
            if (ctrl.DataModel.Properties.ColumnInfoDictionary.Count > 0)
                profileString = profileString + editableSeparator + BuildColumnInfoSection();

            //Visible column layout including width
            profileString += editableSeparator + Constants.DisplayingColumns;

            // Each default column becomes
            // name:width:filterable:incrementSearch:editorWidth:editorHeight, for example
            // "Name:120:True:abc:200:20". Entries follow the current default column order, which
            // the apply path turns back into display order.
            for (int i = 0; i < defaultColumns.Count; i++)
            {
                col = defaultColumns[i];

                // While auto fill is on, a width recorded before auto sizing is saved in place of
                // the current width, so the stored width is the one from before the columns were
                // stretched.
                if (ctrl.masterGrid.properties.AutoFillColumns &&
                    (ctrl.masterGrid.properties.PreAutosizeColumnWidths != null) && 
                    (ctrl.masterGrid.properties.PreAutosizeColumnWidths.Contains(col.displayName)))
                {
                    profileString += col.displayName + ":" + ctrl.masterGrid.properties.PreAutosizeColumnWidths[col.displayName]
                    + ":" + col.Filterable + ":" + col.incrementSearchString
                    + ":" + col.EditorSize.Width
                    + ":" + col.EditorSize.Height;
                }
                else
                {
                    profileString += col.displayName + ":" + col.width
                    + ":" + col.Filterable + ":" + col.incrementSearchString
                    + ":" + col.EditorSize.Width
                    + ":" + col.EditorSize.Height;
                }

                //don't put comma after last col
                if (i + 1 < defaultColumns.Count)
                    profileString += ",";
            }

            // Stored as display name and sort order, such as "itemSetName:Descending"; an unsorted
            // grid writes no sort section.
            if (columns.sortedColumn != null && columns.sortedColumn.sortOrder != ElredorDataGridSortOrder.None)
                profileString = profileString +
                    editableSeparator + Constants.SortedColumn + columns.sortedColumn.displayName +
                    ":" + columns.sortedColumn.sortOrder;

            // Freezing is written as "leftField:count" only when both values are set, that is,
            // both above -1.
            if (ctrl.masterGrid.freezingFieldCount > -1 && ctrl.masterGrid.freezingLeftField > -1)
                profileString = profileString + editableSeparator + Constants.FreezeColumns + ctrl.masterGrid.freezingLeftField + ":" + ctrl.masterGrid.freezingFieldCount;

            // search attributes

            profileString = profileString + editableSeparator + Constants.SearchAttributes;
            // Four booleans in a fixed order: actual value, current field only, match case, whole
            // string. The apply path reads them by position and needs all four.
            profileString = profileString + ctrl.findAttributes.isActualValue + ",";
            profileString = profileString + ctrl.findAttributes.isFindInCurrentField + ",";
            profileString = profileString + ctrl.findAttributes.isMatchCase + ",";
            profileString = profileString + ctrl.findAttributes.isMatchWholeString;

            profileString = profileString + editableSeparator + Constants.AutoFillColumns;
            profileString += ctrl.masterGrid.properties.AutoFillColumns.ToString();

            return profileString;
        }

        /// <summary>
        /// Each non-empty tab-separated section goes to ApplyEditableItem in the order written, so
        /// a later section sees the state left by earlier ones.
        /// </summary>
        private void ApplyProfileEditable(string profileValue)
        {
            // To get entire string content that belongs to the user profile,
            // whole string should be split up by the separator given at the very
            // first line where profileString is defined.
            string[] items = Utilities.StringToArrayEx(profileValue, editableSeparator);

            if (items != null)
            {
                for (int i = 0; i < items.Length; i++)
                {
                    if (!ElredorString.IsEmpty(items[i]))
                        this.ApplyEditableItem(items[i]);
                }
            }

            // The check runs on the whole profile after all sections have been applied, so the
            // rebuilt dictionary reflects the default and visible columns the profile has just set
            // up.
            if (!profileValue.Contains("<ColumnInfoDictionary>"))
            {
                // Old grid profiles may not contain column info dictionary. 
                // In that case all default columns will be added to the dictionary as Columns Selected. 
                // And remaining visible columns will be added as Columns Unselcted.
                BuildColumnInfoDictionary();
            }

        }

        /// <summary>
        /// Default columns are entered as selected (true), then every other column from the data
        /// model's visible column list as unselected (false). ContainsKey keeps a default column
        /// from being added twice. Default A, B and visible A, B, C give A true, B true, C false.
        /// </summary>
        private void BuildColumnInfoDictionary()
        {
            ctrl.masterGrid.properties.ColumnInfoDictionary.Clear();

            foreach (ElredorDataGridColumn defColumn in ctrl.DataModel.Properties.defaultColumns)
            {
                ctrl.masterGrid.properties.ColumnInfoDictionary.Add(defColumn, true);
            }

            foreach (ElredorDataGridColumn visibleColumn in ctrl.DataModel.Properties.allVisibleColumns)
            {
                if (!ctrl.masterGrid.properties.ColumnInfoDictionary.ContainsKey(visibleColumn))
                {
                    ctrl.masterGrid.properties.ColumnInfoDictionary.Add(visibleColumn, false);
                }
            }
        }

        private void ApplyEditableItem(string str)
        {
            ElredorDataGridComponentProperties prop = ctrl.masterGrid.properties;
            ElredorDataGridColumnCollection columns = prop.columns;
            DefaultColumnCollection defaultColmns = prop.defaultColumns;

            ElredorDataGridColumn col = null;
            // The heading runs through the first '>'. If there is no '>', IndexOf returns -1,
            // index becomes 0, the heading is empty and no branch matches, so the item is ignored.
            int index = str.IndexOf(">") + 1;
            string substrHeading = str.Substring(0, index);
            string substrData = str.Substring(index);
            string[] items = null;

            if (substrHeading == Constants.GridType)
            {
                // Nothing changes when the saved type equals the current one or the grid's current
                // type is TreeType. Only gridTypeTmp is set, and a switch to TreeType also builds
                // the tree. An unrecognised name changes nothing, but the update bracket still
                // runs.
                if (substrData != ctrl.GridType.ToString() && !prop.gridType.Equals(ElredorDataGridType.TreeType))
                {
                    ctrl.masterGrid.BeginUpdate();

                    switch (substrData)
                    {
                        case "TreeType":
                            prop.gridTypeTmp = ElredorDataGridType.TreeType;
                            ctrl.masterGrid.BuildTree();
                            break;

                        case "MergeCellGroupType":
                            prop.gridTypeTmp = ElredorDataGridType.MergeCellGroupType;
                            break;

                        case "TreeStyleGroupType":
                            prop.gridTypeTmp = ElredorDataGridType.TreeStyleGroupType;
                            break;

                        case "ListView":
                            prop.gridTypeTmp = ElredorDataGridType.ListView;
                            break;
                    }

                    ctrl.masterGrid.EndUpdate();
                }
            }
            else if (substrHeading == Constants.InvisibleColumns)
            {
                // Named columns found among the default columns have DefaultVisible switched off;
                // names that are not there are skipped.
                if (!ElredorString.IsEmpty(substrData))
                {
                    items = Utilities.StringToArrayEx(substrData, ",");

                    // hidden column names separated by commas
                    if (items != null && items.Length > 0)
                        for (int j = 0; j < items.Length; j++)
                            if (defaultColmns.Contains(items[j], false))
                                defaultColmns[items[j]].DefaultVisible = false;
                }
            }
            else if (substrHeading == Constants.ColumnInfoDictionary)
            {
                // The dictionary is cleared and rebuilt from Key:flag pairs. Each key is matched
                // against the visible-capable columns by Key and the loop stops at the first
                // match. Keys with no matching column are dropped, and a repeated key is logged
                // while the first flag is kept.
                if (!ElredorString.IsEmpty(substrData))
                {
                    string[] keyValuePairArray = substrData.Split(new char[] { ',' });

                    prop.ColumnInfoDictionary.Clear();

                    foreach (string keyValuePair in keyValuePairArray)
                    {
                        string[] keyValue = keyValuePair.Split(new char[] { ':' });
                        foreach (ElredorDataGridColumn element in prop.allVisibleColumns)
                        {
                            if (String.Equals(element.Key, keyValue[0]))
                            {
                                if (!prop.ColumnInfoDictionary.ContainsKey(element))
                                {
                                    prop.ColumnInfoDictionary.Add(element, Boolean.Parse(keyValue[1]));
                                }
                                else
                                {
                                    ElredorTrace.WriteLine(String.Format("Error: Duplicate column key \"{0}\" already exists in dictionary", element.Key));
                                }
                                break;
                            }
                        }
                    }
                }
            }
            else if (substrHeading == Constants.DisplayingColumns)
            {
                if (!ElredorString.IsEmpty(substrData))
                {
                    items = Utilities.StringToArrayEx(substrData, ",");

                    // visible column layout
                    if (items != null && items.Length > 0)
                    {
                        string[] colItem = null;

                        // visInd is the next display slot. Each column found among the default
                        // columns is moved into it, so the saved entry order becomes the display
                        // order. Saved "C:…,A:…" moves C to position 0 and A to position 1.
                        int visInd = 0;
                        for (int j = 0; j < items.Length; j++)
                        {
                            if (!ElredorString.IsEmpty(items[j]))
                            {
                                colItem = Utilities.StringToArrayEx(items[j], ":");

                                if (colItem != null && colItem.Length > 0)
                                {
                                    // A name that is not a default column is looked up among all
                                    // columns and made default-visible. The Contains check after
                                    // the fields are applied only moves it if it is then part of
                                    // the default collection.
                                    if (!defaultColmns.Contains(colItem[0], false))
                                    {
                                        col = columns[colItem[0], false];

                                        if (col != null)
                                            // previusly not visible on default view
                                            col.DefaultVisible = true;
                                    }
                                    else
                                        col = defaultColmns[colItem[0]];

                                    if (col != null)
                                    {
                                        // Columns with dataFixed keep their width; every other
                                        // field is still restored.
                                        if (!col.dataFixed)
                                            col.width = Convert.ToInt32(colItem[1]);

                                        // The length checks let shorter entries load: the fields
                                        // after the width are optional, and the editor size is set
                                        // only when both of its values are present.
                                        if (colItem.Length > 2)
                                            col.Filterable = Convert.ToBoolean(colItem[2]);

                                        if (colItem.Length > 3)
                                            col.incrementSearchString = colItem[3].ToString();

                                        if (colItem.Length > 5)
                                        {
                                            int width = Convert.ToInt32(colItem[4]);
                                            int height = Convert.ToInt32(colItem[5]);
                                            col.EditorSize = new Size(width, height);
                                        }

                                        if (defaultColmns.Contains(col))
                                            defaultColmns.ChangePos(col, visInd++);
                                    }
                                }
                            }
                        }
                        // Once all columns have been placed, column caption groups reset their
                        // column order whenever any exist.
                        if (ctrl.masterGrid.properties.ColumnsCaptions.Count > 0)
                            ctrl.masterGrid.properties.ColumnsCaptions.ResetColumnOrder();

                    }
                }
            }
            else if (substrHeading == Constants.SortedColumn)
            {
                // Only an entry with exactly two parts that names a default column is used. "None"
                // clears sorting, "Ascending" sorts ascending, and any other text sorts
                // descending.
                items = Utilities.StringToArrayEx(substrData, ":");

                // sorted column eg:- itemSetName:Descending
                if (items != null && items.Length == 2 && defaultColmns.Contains(items[0], false))
                {
                    col = defaultColmns[items[0]];
                    ElredorDataGridSortOrder sortOrder = ElredorDataGridSortOrder.None;
                    if (items[1] != "None")
                        sortOrder = (items[1] == "Ascending" ? ElredorDataGridSortOrder.Ascending : ElredorDataGridSortOrder.Descending);

                    col.SortOrder = sortOrder;
                }
            }
            else if (substrHeading == Constants.GroupingColumns)
            {
                // This reads gridTypeTmp, which the grid type section set earlier in the same
                // pass. Grouping is applied and groups refreshed inside one update, and only for
                // the two group types.
                if (prop.gridTypeTmp.Equals(ElredorDataGridType.TreeStyleGroupType) || prop.gridTypeTmp.Equals(ElredorDataGridType.MergeCellGroupType))
                {
                    ctrl.masterGrid.BeginUpdate();
                    prop.GroupingColumns = substrData;
                    ctrl.masterGrid.rows.RefreshGroups(true);
                    ctrl.masterGrid.EndUpdate();
                }
            }
            else if (substrHeading == Constants.FreezeColumns)
            {
                // Both values must be present. Instead of refreshing the grid here, the
                // refreshFreezing flag is raised so the freeze is applied later.
                items = Utilities.StringToArrayEx(substrData, ":");
                if (items != null && items.Length == 2)
                {
                    ctrl.masterGrid.freezingLeftField = Convert.ToInt32(items[0]);
                    ctrl.masterGrid.freezingFieldCount = Convert.ToInt32(items[1]);
                    ctrl.refreshFreezing = true;
                }
            }
            else if (substrHeading == Constants.SearchAttributes)
            {
                // Fewer than four values leave every search option unchanged; extra values are
                // ignored.
                items = Utilities.StringToArrayEx(substrData, ",");
                if (items != null && items.Length > 3)
                {
                    ctrl.findAttributes.isActualValue = Convert.ToBoolean(items[0]);
                    ctrl.findAttributes.isFindInCurrentField = Convert.ToBoolean(items[1]);
                    ctrl.findAttributes.isMatchCase = Convert.ToBoolean(items[2]);
                    ctrl.findAttributes.isMatchWholeString = Convert.ToBoolean(items[3]);
                }
            }
            else if (substrHeading == Constants.AutoFillColumns)
            {
                // True goes through the AutoFillColumns property, while false is written straight
                // to the autoFillColumns field without going through the property.
                if (Convert.ToBoolean(substrData))
                    ctrl.masterGrid.properties.AutoFillColumns = true;
                else
                    ctrl.masterGrid.properties.autoFillColumns = false;
            }
        }

        /// <summary>
        /// Sections follow in the order range conditions, filters, custom functions, column
        /// captions, autocomplete lists, joined by profileSeparator. The range condition heading is
        /// always written whenever default columns exist, even if no column has saved items.
        /// </summary>
        private string BuildProfileNonEditable()
        {
            ElredorDataGridColumnCollection columns = ctrl.masterGrid.properties.columns;      // all columns dealing by grid
            DefaultColumnCollection defaultColmns = ctrl.masterGrid.properties.defaultColumns;  // default columns
            ElredorDataGridAllVisibleColumns visibleColumns = ctrl.masterGrid.properties.visibleColumns;

            ElredorDataGridColumn col = null;
            string profileString = "";

            if (defaultColmns.Count == 0)
                return profileString;

            string seperator = columnPopertiesSeparator;
            int rangeSFilterCount = 0;

            //ranges ---------------------------------------------------------------------

            profileString = Constants.ColumnRangeConditions;

            // A default column with saved items becomes name, selected name and its saved items,
            // divided by columnPopertiesSeparator. Each saved item is name, value and case flag
            // joined by rangeItemSeparator, and saved items are joined by rangeSavedItemSeparator.
            // A column that is not last in the default list adds stringSeparator even when later
            // columns write nothing; empty pieces are skipped on apply.
            for (int i = 0; i < defaultColmns.Count; i++)
            {
                col = defaultColmns[i];
                if (col.valueRange.savedItems.Count > 0)
                {
                    profileString = profileString + col.displayName + seperator + col.valueRange.selectedName + seperator;
                    rangeSFilterCount = col.valueRange.savedItems.Count;

                    string item = "";
                    for (int j = 0; j < rangeSFilterCount; j++)
                    {
                        if (col.valueRange.savedItems[j] != null)
                        {
                            item = (string)col.valueRange.savedItems[j];

                            if (!ElredorString.IsEmpty(item))
                            {
                                profileString += col.valueRange.savedNames[j] + rangeItemSeparator;
                                profileString = profileString + item + rangeItemSeparator;
                                // Case sensitivity belongs to the column, so the same flag is
                                // repeated in each of its saved items.
                                profileString += col.valueRange.bCaseSensitive;

                                if (j < rangeSFilterCount - 1)
                                    profileString += rangeSavedItemSeparator;
                            }
                        }
                    }

                    if (i + 1 < defaultColmns.Count)
                        profileString += stringSeparator;
                }
            }

            //placing filters ------------------------------------------------------------

            Hashtable filterCollections = ctrl.masterGrid.properties.savedFilterCollections;
            // Written as the selected collection name, rangeSeparator, then each saved collection
            // as its name followed by its filters. Filters are column, text and custom text joined
            // by columnPopertiesSeparator, filters are joined by rangeItemSeparator and
            // collections by rangeSavedItemSeparator. Collections come out in Hashtable
            // enumeration order.
            if (filterCollections.Count > 0)
            {
                profileString = profileString + profileSeparator + Constants.Filters;
                profileString = profileString + ctrl.masterGrid.properties.selectedFilters.name + rangeSeparator;
                int k = 0;
                Filter filter = null;
                foreach (FilterCollection filters in filterCollections.Values)
                {
                    profileString = profileString + filters.name + rangeItemSeparator;
                    for (int j = 0; j < filters.Count; j++)
                    {
                        filter = filters[j];
                        if (!ElredorString.IsEmpty(filter.columnName))
                        {
                            profileString = profileString + filter.columnName + seperator;
                            profileString = profileString + filter.filteredText + seperator;
                            profileString = profileString + filter.customFilter.CustomfilterText;

                            if (j < filters.Count - 1)
                                profileString += rangeItemSeparator;
                        }
                    }

                    // k counts the collections written so far, so no separator follows the last
                    // one.
                    if (k++ < filterCollections.Count - 1)
                        profileString += rangeSavedItemSeparator;
                }
            }

            //Custom functions ------------------------------------------------------------
            Boolean bEmpty = true;

            // Only unbound columns with a function body and runtimeColumnFunctionVisible set are
            // saved. Each entry is name, preceding column name, parameters, body and simple body.
            // The heading is added before the first entry, and later entries are preceded by
            // stringSeparator.
            if (ctrl.RuntimeColumnFunctionEnable)
            {
                for (int i = 0; i < columns.Count; i++)
                {
                    if (!columns[i].bound && !ElredorString.IsEmpty(columns[i].evaluator.sBody) && columns[i].runtimeColumnFunctionVisible)
                    {
                        if (bEmpty)
                        {
                            profileString = profileString + profileSeparator + "<CustomFunctions>";
                            bEmpty = false;
                        }
                        else
                            profileString += stringSeparator;

                        profileString = profileString + columns[i].displayName + seperator;

                        // Records the display name of the default column just before this one, so
                        // the apply path can insert the column after it. With default columns [A,
                        // F], F writes "A"; a column at index 0 writes ""; a column not in the
                        // default list writes "-1".
                        int aftInd = defaultColmns.IndexOf(columns[i]);
                        if (aftInd > -1)
                            profileString += (aftInd - 1 > -1) ? defaultColmns[aftInd - 1].displayName : "";
                        else
                            profileString += "-1";

                        profileString += seperator;
                        profileString = profileString + columns[i].evaluator.FunctionParameters + seperator;
                        profileString = profileString + columns[i].evaluator.sBody + seperator;
                        profileString += columns[i].evaluator.sBodySimple;
                    }
                }
            }

            //Column Groupping ---------------------------------------------------------

            ElredorDataGridColumnsCaptionCollection colCap = ctrl.masterGrid.properties.columnsCaptions;

            // Each caption is written as text, field list and expanded flag. A collapsed caption
            // stores its collapsed column list instead of Fields, and the apply path passes that
            // second value to the caption's constructor.
            if (ctrl.RuntimeColumnGroupping && colCap.Count > 0)
            {
                profileString = profileString + profileSeparator + "<ColumnGroupping>";

                for (int i = 0; i < colCap.Count; i++)
                {
                    if (i > 0)
                        profileString += stringSeparator;

                    profileString += colCap[i].Text + seperator + (colCap[i].Expanded ? colCap[i].Fields : colCap[i].columnListColapsed) + seperator + colCap[i].Expanded;
                }
            }

            //Saved MRU List -----------------------------------------------------

            bEmpty = true;
            AutoCompleteStringCollection mruList = null;

            // For each visible column with an editor, the text box or combo box behind the editor
            // is found, using the inner TextControl for composite editors. Only a non-empty
            // autocomplete source is written, as the column name, columnPopertiesSeparator and the
            // entries joined by commas.
            for (int i = 0; i < visibleColumns.Count; i++)
            {
                if (visibleColumns[i].Editor != null)
                {
                    TextBox controlEdit = null;
                    ComboBox listControlEdit = null;
                    mruList = null;

                    if (visibleColumns[i].Editor.Control is ElredorTextBox)
                        controlEdit = (ElredorTextBox)visibleColumns[i].Editor.Control;
                    else if (visibleColumns[i].Editor.Control is TextBox)
                        controlEdit = (TextBox)visibleColumns[i].Editor.Control;
                    else if (visibleColumns[i].Editor.Control is ElredorDataGridTextBox)
                        controlEdit = ((ElredorDataGridTextBox)visibleColumns[i].Editor.Control).TextControl;
                    else if (visibleColumns[i].Editor.Control is ComboBox)
                        listControlEdit = (ComboBox)visibleColumns[i].Editor.Control;
                    else if (visibleColumns[i].Editor.Control is ElredorDropDownList)
                        controlEdit = ((ElredorDropDownList)visibleColumns[i].Editor.Control).TextControl;

                    else if (visibleColumns[i].Editor.Control is ElredorDataGridEditableLov)
                        controlEdit = ((ElredorDataGridEditableLov)visibleColumns[i].Editor.Control).TextControl;

                    if (controlEdit != null)
                    {
                        if (controlEdit.AutoCompleteCustomSource != null && controlEdit.AutoCompleteCustomSource.Count > 0)
                            mruList = controlEdit.AutoCompleteCustomSource;
                    }
                    else if (listControlEdit != null)
                    {
                        if (listControlEdit.AutoCompleteCustomSource != null && listControlEdit.AutoCompleteCustomSource.Count > 0)
                            mruList = listControlEdit.AutoCompleteCustomSource;
                    }

                    if (mruList != null)
                    {
                        if (bEmpty)
                        {
                            profileString = profileString + profileSeparator + Constants.SavedMruList;
                            bEmpty = false;
                        }
                        else
                            profileString += stringSeparator;

                        profileString = profileString + visibleColumns[i].displayName + columnPopertiesSeparator;

                        for (int j = 0; j < mruList.Count; j++)
                        {
                            profileString += mruList[j].ToString();
                            if (j < mruList.Count - 1)
                                profileString += ",";
                        }
                    }
                }
            }

            return profileString;
        }

        /// <summary>
        /// The decoded profile is split on profileSeparator and each non-empty section is applied
        /// in order.
        /// </summary>
        private void ApplyProfileNonEditable(string profileValue)
        {
            // To get entire string content that belongs to the user profile,
            // whole string should be split up by the separator given at the very
            // first line where profileString is defined.
            string[] items = Utilities.StringToArrayEx(profileValue, profileSeparator);
            if (items != null)
            {
                for (int i = 0; i < items.Length; i++)
                {
                    if (!ElredorString.IsEmpty(items[i]))
                        this.ApplyNonEditableItem(items[i]);
                }
            }
        }

        private void ApplyNonEditableItem(string str)
        {
            ElredorDataGridColumnCollection columns = ctrl.masterGrid.properties.columns;
            DefaultColumnCollection defaultColmns = ctrl.masterGrid.properties.defaultColumns;
            ElredorDataGridColumn col = null;

            // As in the editable path, the heading runs through the first '>', and text without
            // '>' gets an empty heading that matches no branch.
            int index = str.IndexOf(">") + 1;
            string substrHeading = str.Substring(0, index);
            string substrData = str.Substring(index);
            string[] items = null;

            if (substrHeading == Constants.ColumnRangeConditions)
            {
                if (!ElredorString.IsEmpty(substrData))
                {
                    // Every default column's range conditions are cleared before any are restored,
                    // so only the columns listed here end up with conditions.
                    items = Utilities.StringToArrayEx(substrData, stringSeparator);
                    if (items != null && items.Length > 0)
                    {
                        ClearAllColumnCFConditions();

                        string[] obj = null;
                        ArrayList arCF = new ArrayList();
                        ArrayList savedItemAr = null;
                        ArrayList item = null;

                        for (int i = 0; i < items.Length; i++)
                        {
                            if (!ElredorString.IsEmpty(items[i]))
                            {
                                obj = Utilities.StringToArrayEx(items[i], columnPopertiesSeparator);

                                if (obj != null && obj.Length >= 2)
                                {
                                    if (defaultColmns.Contains(obj[0], false))
                                    {
                                        col = defaultColmns[obj[0]];

                                        col.valueRange.selectedName = obj[1];

                                        // Saved items are read only when the entry has exactly
                                        // three parts: name, selected name and the saved item
                                        // list.
                                        if (obj.Length == 3 && !ElredorString.IsEmpty(obj[2]))
                                        {
                                            savedItemAr = Utilities.StringToArray(obj[2], rangeSavedItemSeparator);

                                            if (savedItemAr.Count > 0)
                                            {
                                                for (int j = 0; j < savedItemAr.Count; j++)
                                                {
                                                    item = Utilities.StringToArray((string)savedItemAr[j], rangeItemSeparator);

                                                    // Two-part items carry no case flag and three-part
                                                    // items also set the column's case sensitivity. In
                                                    // both forms, values of ten characters or fewer and
                                                    // names already saved on the column are skipped.
                                                    if (item.Count == 2 && item[1] != null)
                                                    {
                                                        string value = item[1].ToString();
                                                        string name = (string)item[0];

                                                        if (value.Length > 10 && !col.valueRange.savedNames.Contains(name))
                                                        {
                                                            col.valueRange.savedNames.Add(name);
                                                            col.valueRange.savedItems.Add(value);
                                                        }
                                                    }

                                                    if (item.Count == 3 && item[1] != null)
                                                    {
                                                        bool isCaseSensitive = Boolean.Parse(item[2].ToString());
                                                        string value = item[1].ToString();
                                                        string name = (string)item[0];

                                                        if (value.Length > 10 && !col.valueRange.savedNames.Contains(name))
                                                        {
                                                            col.valueRange.savedNames.Add(name);
                                                            col.valueRange.savedItems.Add(value);
                                                            col.valueRange.bCaseSensitive = isCaseSensitive;
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        // The selected name chooses which saved item becomes the
                                        // active RangeCondition. A column with a match is
                                        // collected once in arCF for revalidation below.
                                        int inx = col.valueRange.savedNames.IndexOf(col.valueRange.selectedName);
                                        if (inx > -1)
                                        {
                                            if (!arCF.Contains(col))
                                                arCF.Add(col);

                                            col.valueRange.RangeCondition = (string)col.valueRange.savedItems[inx];
                                        }
                                    }
                                }
                            }
                        }

                        if (arCF.Count > 0)
                        {
                            // The visible row count is read once, and each collected column's cell
                            // in every visible row is revalidated. A numeric range evaluator first
                            // has its min and max arrays reset when they are empty but available.
                            int rowCount = ctrl.masterGrid.rows.VisibleRowCount();

                            for (int i = 0; i < arCF.Count; i++)
                            {
                                col = (ElredorDataGridColumn)arCF[i];

                                if (col.valueRange.evaluator._Evaluator is ElredorDataGridFunctionEvaluator.IElredorDataGridEvaluatorRangeNumeric)
                                {
                                    Boolean addMinMax = (col.valueRange.minValues.Count < 1 && col.valueRange.minAvailable);
                                    Boolean addMaxMin = (col.valueRange.maxValues.Count < 1 && col.valueRange.maxAvailable);

                                    if (addMinMax || addMaxMin)
                                        col.valueRange.ResetArrays(addMinMax, addMaxMin);
                                }
                                for (int j = 0; j < rowCount; j++)
                                {
                                    col.ValidateRangeRemarkOnly(ctrl.masterGrid.rows.GetRowAtVisibleIndex(j).cells[col.index]);
                                }
                            }
                        }
                    }
                }
            }
            else if (substrHeading == Constants.Filters)
            {
                FilterCollection selectedFilters = ctrl.masterGrid.properties.selectedFilters;
                Hashtable collections = ctrl.masterGrid.properties.savedFilterCollections;

                items = Utilities.StringToArrayEx(substrData, rangeSeparator);
                if (items != null && items.Length > 0)
                {
                    string[] itms = null;
                    string[] obj = null;
                    Filter filter = null;
                    FilterCollection filters = null;

                    // items[0] is the selected collection name and items[1] holds the saved
                    // collections. Each collection is looked up by name and created and registered
                    // when missing.
                    selectedFilters.name = items[0];
                    items = Utilities.StringToArrayEx(items[1], rangeSavedItemSeparator);

                    for (int i = 0; i < items.Length; i++)
                    {
                        itms = Utilities.StringToArrayEx(items[i], rangeItemSeparator);
                        if (itms != null)
                        {
                            filters = collections[itms[0]] as FilterCollection;
                            if (filters == null)
                            {
                                filters = new FilterCollection();
                                collections.Add(itms[0], filters);
                            }
                            filters.name = itms[0];
                            for (int j = 1; j < itms.Length; j++)
                            {
                                obj = Utilities.StringToArrayEx(itms[j], columnPopertiesSeparator);

                                if (obj != null && obj.Length > 0)
                                {
                                    // Each filter is built from column name and text, with
                                    // stringSeparator passed in, and the third field becomes its
                                    // custom filter text.
                                    filter = filters.Add(new Filter(obj[0], obj[1], stringSeparator));
                                    filter.customFilter.CustomfilterText = obj[2];
                                }
                            }
                        }
                    }

                    // If the selected name matches a restored collection, it becomes the current
                    // grid's selected filters. Filters are then reset on the master grid's rows,
                    // but only when there are rows.
                    filters = collections[selectedFilters.name] as FilterCollection;
                    if (filters != null)
                        ctrl.currentGrid.properties.selectedFilters = filters;

                    if (ctrl.masterGrid.rows.Count > 0)
                        ctrl.masterGrid.rows.ResetFilters();
                }
            }
            else if (substrHeading == "<CustomFunctions>")
            {
                // When runtime functions are enabled, a missing column is created at width 90 and
                // added. A preceding name of "-1" leaves it unpositioned and its visibility
                // unchanged. An empty name puts it at position 0, and a name at index 2 puts it at
                // 3. A name not found leaves it visible but unmoved.
                if (ctrl.RuntimeColumnFunctionEnable)
                {
                    items = Utilities.StringToArrayEx(substrData, stringSeparator);
                    if (items != null && items.Length > 0)
                    {
                        string[] obj = null;
                        for (int i = 0; i < items.Length; i++)
                        {
                            obj = Utilities.StringToArrayEx(items[i], columnPopertiesSeparator);

                            if (obj != null && obj.Length > 0)
                            {
                                if (!columns.Contains(obj[0], false))
                                {
                                    col = new ElredorDataGridColumn(obj[0], 90);
                                    col.runtimeColumnFunctionVisible = true;
                                    columns.Add(col);
                                    if (obj[1] != "-1")
                                    {
                                        int position = 0;
                                        if (!ElredorString.IsEmpty(obj[1]))
                                        {
                                            position = defaultColmns.IndexOf(obj[1]);
                                            if (position > -1) position++;
                                        }
                                        col.Visible = true;
                                        col.DefaultVisible = true;
                                        if (position > -1)
                                            defaultColmns.ChangePos(col, position);
                                    }
                                }
                                else
                                {
                                    col = columns[obj[0], false];
                                }

                                // Only columns flagged runtimeColumnFunctionVisible receive the
                                // saved function. The evaluator is given its parameters and body,
                                // initialised for the column's index, compiled, and then the
                                // column refreshes its macro.
                                if (col.runtimeColumnFunctionVisible)
                                {
                                    col.evaluator.FunctionParameters = obj[2];
                                    col.evaluator.FunctionBody = obj[3];
                                    if (obj.Length > 4)
                                        col.evaluator.sBodySimple = obj[4];
                                    col.evaluator.Init(columns.properties, -1, col.index);
                                    col.evaluator.Compile();
                                    col.RefreshMacro();
                                }
                            }
                        }
                    }
                }
            }
            else if (substrHeading == "<ColumnGroupping>")
            {
                // Existing captions are cleared and rebuilt from text and field list, and a
                // caption is collapsed when its flag reads "False". The column order is reset once
                // after all captions are added.
                if (ctrl.RuntimeColumnGroupping)
                {
                    items = Utilities.StringToArrayEx(substrData, stringSeparator);
                    if (items != null && items.Length > 0)
                    {
                        string[] obj = null;

                        ctrl.masterGrid.properties.columnsCaptions.Clear();

                        for (int i = 0; i < items.Length; i++)
                        {
                            if (!ElredorString.IsEmpty(items[i]))
                            {
                                obj = Utilities.StringToArrayEx(items[i], columnPopertiesSeparator);

                                if (obj != null && obj.Length > 0)
                                {
                                    ElredorDataGridColumnsCaption cap = new ElredorDataGridColumnsCaption(obj[0], obj[1]);

                                    ctrl.masterGrid.properties.columnsCaptions.Add(cap);

                                    if (obj[2].Equals("False"))
                                        cap.Expanded = false;
                                }
                            }
                        }

                        ctrl.masterGrid.properties.columnsCaptions.ResetColumnOrder();
                    }
                }
            }
            else if (substrHeading == Constants.SavedMruList)
            {
                // Each saved list is applied only to a column that exists and is currently
                // visible. Its editor's autocomplete source is emptied and refilled from the
                // comma-separated entries, using the same control lookup as the build path.
                ElredorDataGridAllVisibleColumns visibleColumns = ctrl.masterGrid.properties.visibleColumns;

                items = Utilities.StringToArrayEx(substrData, stringSeparator);
                if (items != null && items.Length > 0)
                {
                    string[] obj = null;
                    string[] mruList = null;

                    for (int i = 0; i < items.Length; i++)
                    {
                        obj = Utilities.StringToArrayEx(items[i], columnPopertiesSeparator);

                        if (obj != null && obj.Length > 0)
                        {
                            if (columns.Contains(obj[0], false))
                            {
                                col = columns[obj[0], false];

                                if (visibleColumns.Contains(col))
                                {
                                    TextBox controlEdit = null;
                                    ComboBox listControlEdit = null;

                                    if (col.Editor.Control is ElredorTextBox)
                                        controlEdit = (ElredorTextBox)col.Editor.Control;
                                    else if (col.Editor.Control is TextBox)
                                        controlEdit = (TextBox)col.Editor.Control;
                                    else if (col.Editor.Control is ElredorDataGridTextBox)
                                        controlEdit = ((ElredorDataGridTextBox)col.Editor.Control).TextControl;
                                    else if (col.Editor.Control is ComboBox)
                                        listControlEdit = (ComboBox)col.Editor.Control;
                                    else if (col.Editor.Control is ElredorDropDownList)
                                        controlEdit = ((ElredorDropDownList)col.Editor.Control).TextControl;

                                    else if (col.Editor.Control is ElredorDataGridEditableLov)
                                        controlEdit = ((ElredorDataGridEditableLov)col.Editor.Control).TextControl;

                                    if (controlEdit != null)
                                    {
                                        if (controlEdit.AutoCompleteCustomSource != null)
                                        {
                                            mruList = Utilities.StringToArrayEx(obj[1], ",");
                                            controlEdit.AutoCompleteCustomSource.Clear();
                                            controlEdit.AutoCompleteCustomSource.AddRange(mruList);
                                        }
                                    }
                                    else if (listControlEdit != null)
                                    {
                                        if (listControlEdit.AutoCompleteCustomSource != null)
                                        {
                                            mruList = Utilities.StringToArrayEx(obj[1], ",");
                                            listControlEdit.AutoCompleteCustomSource.Clear();
                                            listControlEdit.AutoCompleteCustomSource.AddRange(mruList);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Export paths are joined with stringSeparator, Base64-encoded and stored under the
        /// "Settings" key of the dialog settings section. An empty stack writes nothing, so any
        /// value stored earlier stays.
        /// </summary>
        internal void SaveFileDialogSettings()
        {
            string exportPaths = "";
            if (ctrl.exportPathStack.Count > 0)
            {
                for (int i = 0; i < ctrl.exportPathStack.Count; i++)
                {
                    exportPaths = exportPaths + ctrl.exportPathStack[i] + (i < (ctrl.exportPathStack.Count - 1) ? stringSeparator : "");
                }
            }

            if (!ElredorString.IsEmpty(exportPaths))
            {
                byte[] b = Encoding.UTF8.GetBytes(exportPaths);
                exportPaths = Convert.ToBase64String(b);

                if (null == globalProfile)
                {
                    globalProfile = IElredorApplication.GetExplorerFromCurrentThread().Application.Services.GetServiceProvider<IElredorUserProfileService>();
                }

                string applicationSection = globalProfile.GetApplicationSection("ElredorDataGridSaveFileDialogSettings");
                globalProfile.SetValue(applicationSection, "Settings", exportPaths);
            }
        }

        /// <summary>
        /// The service is fetched only when an explorer is available on the current thread;
        /// otherwise nothing is loaded. A stored value that is not valid Base64 is used as raw
        /// text, then split on stringSeparator into the export path stack.
        /// </summary>
        internal void LoadFileDialogSettings()
        {
            if (null == globalProfile)
            {
                IElredorExplorer explorer = IElredorApplication.GetExplorerFromCurrentThread();
                if (explorer != null)
                {
                    globalProfile = explorer.Application.Services.GetServiceProvider<IElredorUserProfileService>();
                }
            }
            if (null != globalProfile)
            {
                string applicationSection = globalProfile.GetApplicationSection("ElredorDataGridSaveFileDialogSettings");
                object tempValue = globalProfile.GetValue(applicationSection, "Settings", typeof(string), "");
                if (tempValue != null && !ElredorString.IsEmpty(tempValue.ToString()))
                {
                    string strValue = tempValue.ToString();

                    try
                    {
                        byte[] encodedBytes1 = Convert.FromBase64String(strValue);
                        strValue = Encoding.UTF8.GetString(encodedBytes1);
                    }
                    catch (FormatException)
                    {
                    }
                    if (!ElredorString.IsEmpty(strValue))
                    {
                        ctrl.exportPathStack = Utilities.StringToArray(strValue, stringSeparator);
                    }
                }
            }
        }
    }
}
