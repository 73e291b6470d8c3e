/*
 * Edits the list of conditions that make up a value range or a custom filter for one data grid
 * column, one condition per grid row, with columns Condition, Value, Combination, Close and
 * Appearance. The rows move in and out as spreadsheet XML through XmlCondition, which feeds
 * valueRange.RangeCondition and the named entries in valueRange.savedNames and
 * valueRange.savedItems. Named entries are also written to the user profile as two "~"-joined
 * strings and read back in the constructor. Cell-change events keep the Condition choices, the
 * Value editor and the shared Appearance of combined rows consistent. A drop-down of the source
 * column's distinct display texts helps fill in values.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Serialization;
using Weltador.Elredor.Core;
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
	/// <summary>
	/// Dialog built on one source column; in filter mode the Appearance column is hidden and OK can
	/// apply the conditions to filterRange directly.
	/// </summary>
	internal class ValueRangeEditorFrm : ElredorDialog
	{
        /// <summary>
        /// A choice in the Condition drop-down that pairs a fixed real name, which is what the grid
        /// stores, with the localized text the user sees. The percent variants add "%" to the Top
        /// and Bottom texts.
        /// </summary>
        private class EvaluatorConstant
        {
            private string text = "";
            private string realName = "";
            private EvaluatorConstant(string realName)
            {
                this.realName = realName;
                switch (realName)
                {
                    case "Equal":
                        text = Properties.Resources.Equal;
                        break;
                    case "NotEqual":
                        text = Properties.Resources.NotEqualTo;
                        break;
                    case "LargerThan":
                        text = Properties.Resources.LargerThan;
                        break;
                    case "LargerThanOrEqual":
                        text = Properties.Resources.LargerOrEqualTo;
                        break;
                    case "LessThan":
                        text = Properties.Resources.LessThan;
                        break;
                    case "LessThanOrEqual":
                        text = Properties.Resources.LessThenOrEqualTo;
                        break;
                    case "Top":
                        text = Properties.Resources.Top;
                        break;
                    case "Bottom":
                        text = Properties.Resources.Bottom;
                        break;
                    case "Top%":
                        text = Properties.Resources.Top + "%";
                        break;
                    case "Bottom%":
                        text = Properties.Resources.Bottom + "%";
                        break;
                }
            }

            /// <summary>
            /// Each static property builds a new instance, and the class does not override Equals,
            /// so two reads of Top are different objects; list lookups must reuse the instances
            /// held in the drop-down's RealNames table.
            /// </summary>
            public static EvaluatorConstant Equal
            {
                get { return new EvaluatorConstant("Equal"); }
            }
            public static EvaluatorConstant NotEqual
            {
                get { return new EvaluatorConstant("NotEqual"); }
            }
            public static EvaluatorConstant LargerThan
            {
                get { return new EvaluatorConstant("LargerThan"); }
            }
            public static EvaluatorConstant LargerThanOrEqual
            {
                get { return new EvaluatorConstant("LargerThanOrEqual"); }
            }
            public static EvaluatorConstant LessThan
            {
                get { return new EvaluatorConstant("LessThan"); }
            }
            public static EvaluatorConstant LessThanOrEqual
            {
                get { return new EvaluatorConstant("LessThanOrEqual"); }
            }
            public static EvaluatorConstant Top
            {
                get { return new EvaluatorConstant("Top"); }
            }
            public static EvaluatorConstant Bottom
            {
                get { return new EvaluatorConstant("Bottom"); }
            }
            public static EvaluatorConstant TopP
            {
                get { return new EvaluatorConstant("Top%"); }
            }
            public static EvaluatorConstant BottomP
            {
                get { return new EvaluatorConstant("Bottom%"); }
            }
            public override string ToString()
            {
                return text;
            }
            public string Text
            {
                get { return text; }
            }
            public string RealName
            {
                get { return realName; }
            }
        }

        /// <summary>
        /// Floating list of the source column's values. It hides when it loses activation or gets
        /// Escape, and hovering selects the item under the pointer.
        /// </summary>
        private class CellValuesDropDown : ResizableDropDown
        {
            /// <summary>
            /// Target cell that receives the picked value; ShowValues sets it before each showing.
            /// </summary>
            public ElredorDataGridCell cell = null;
            public CellValuesDropDown(IElredorExplorer explorer)
                : base(explorer)
            {
                dropDownWidth = 104;
                this.OwnerHeight = 14;
            }

            protected override void OnDeactivate(EventArgs e)
            {
                base.OnDeactivate(e);
                this.Hide();
            }
            protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
            {
                switch (keyData)
                {
                    case Keys.Escape:
                        this.Hide();
                        break;
                }
                return base.ProcessCmdKey(ref msg, keyData);
            }

            /// <summary>
            /// Replaces the floating list with a new ListBox, first detaching the hover handler
            /// from the old list so only the current list keeps a reference to it.
            /// </summary>
            internal ListBox SetList()
            {
                ListBox list = this.GetList();
                if (list != null)
                    list.MouseMove -= new MouseEventHandler(list_MouseMove);
                list = new ListBox();
                list.BorderStyle = BorderStyle.None;
                list.Name = "list1";
                list.MouseMove += new MouseEventHandler(list_MouseMove);
                this.SetCustomList(list);
                return list;
            }
            internal ListBox GetList()
            {
                return this.FloatingControl as ListBox;
            }
            private void list_MouseMove(object sender, MouseEventArgs e)
            {
                ListBox list = sender as ListBox;
                if (list != null)
                {
                    // IndexFromPoint returns -1 below the last item, which must not be selected.
                    int index = list.IndexFromPoint(e.X, e.Y);
                    if (index > -1)
                        list.SetSelected(index, true);
                }
            }
        }
        /// <summary>
        /// Condition editor that translates between what the cell stores and what it shows:
        /// CellValue reads back a real name such as "LargerThan" and takes a real name, showing its
        /// localized text.
        /// </summary>
        private class ElredorDropDownListEx : ElredorDropDownList, IElredorDataGridEditorFormattedDisplayValue
        {
            /// <summary>
            /// Both tables are built lazily from the ListBox items on first use and are not
            /// rebuilt, so they keep every EvaluatorConstant present at that moment, including ones
            /// later removed from the list.
            /// </summary>
            internal Hashtable realNames;
            internal Hashtable translatedNames;

            public override object CellValue
            {
                get 
                {
                    // Looks up the shown text; a value that is not a known text, such as typed
                    // input, is returned unchanged.
                    EvaluatorConstant evaluatorConstant = TranslatedNames[base.CellValue] as EvaluatorConstant;
                    if (evaluatorConstant != null)
                        return evaluatorConstant.RealName;

                    return base.CellValue;
                }
                set
                {
                    base.CellValue = GetFormattedDisplayValue(value);
                }
            }
           
            /// <summary>
            /// Real name to EvaluatorConstant. Hashtable.Add rejects duplicate keys, so the list
            /// must hold each real name once when this is first read.
            /// </summary>
            internal Hashtable RealNames
            {
                get
                {
                    if (this.realNames == null)
                    {
                        ListBox.ObjectCollection items = ((ListBox)this.CustomList).Items;
                        this.realNames = new Hashtable();
                        foreach (EvaluatorConstant item in items)
                            this.realNames.Add(item.RealName, item);
                    }
                    return this.realNames;
                }
            }
            /// <summary>
            /// Localized text to EvaluatorConstant, used to turn the shown text back into a real
            /// name.
            /// </summary>
            private Hashtable TranslatedNames
            {
                get
                {
                    if (this.translatedNames == null)
                    {
                        ListBox.ObjectCollection items = ((ListBox)this.CustomList).Items;
                        this.translatedNames = new Hashtable();
                        foreach (EvaluatorConstant item in items)
                            this.translatedNames.Add(item.Text, item);
                    }
                    return this.translatedNames;
                }
            }

            #region IElredorDataGridEditorFormattedDisplayValue Members

            /// <summary>
            /// Maps a real name to its localized text; a name not in the table yields an empty
            /// string rather than the input.
            /// </summary>
            public string GetFormattedDisplayValue(object cellValue)
            {
                EvaluatorConstant evaluatorConstant = RealNames[cellValue] as EvaluatorConstant;
                if (evaluatorConstant != null)
                    return evaluatorConstant.Text;
                return "";
            }

            #endregion


        }
        /// <summary>
        /// Profile entity holding a list as one string joined with "~"; for example, a list of "a"
        /// and "b" is stored as "a~b" and converts back to two strings.
        /// </summary>
        private class profiledArrayList : IElredorUserProfileEntity
        {
            private string items = "";
            private string profileKey = Guid.NewGuid().ToString();
            /// <summary>
            /// Each item's ToString is appended with a trailing "~", then the last "~" is cut off.
            /// An item that contains "~" splits into several items on the way back.
            /// </summary>
            public profiledArrayList(ArrayList list)
            {
                if (list.Count > 0)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        this.items += list[i].ToString() + "~";
                    }
                    this.items = this.items.Substring(0, this.items.LastIndexOf("~"));
                }
            }

            /// <summary>
            /// Uses a fixed key instead of a fresh GUID, so the profile entry can be found by name
            /// ("SavedNames" or "SavedItems").
            /// </summary>
            public profiledArrayList(ArrayList list, string key) : this(list)
            {
                this.profileKey = key;
            }

            public profiledArrayList()
            {
            }

            /// <summary>
            /// Only properties marked ElredorRecordSerializable, here Items, go into the record.
            /// </summary>
            internal ElredorDataRow Serialize()
            {
                return serializer.Serialize(this);
            }

            /// <summary>
            /// A null record gives null rather than an empty list.
            /// </summary>
            internal static profiledArrayList Deserialize(ElredorDataRow data)
            {
                if (data == null)
                    return null;

                return (profiledArrayList)serializer.Deserialize(data);
            }
            
            [ElredorRecordSerializable]
            public string Items
            {
                get { return this.items; }
                set { this.items = value; }
            }

            /// <summary>
            /// One serializer shared by every instance, built for this type's marked properties.
            /// </summary>
            private static ElredorRecordSerializer serializer = new ElredorRecordSerializer(typeof(profiledArrayList));

            #region IElredorUserProfileEntity Members

            public string ProfileEntityKey
            {
                get { return this.profileKey; }
            }

            public string CustomDictionaryKey
            {
                get
                {
                    return null;
                }
            }

            /// <summary>
            /// Lets an ArrayList be passed where a profile entity is expected; the key becomes a
            /// new GUID.
            /// </summary>
            public static implicit operator profiledArrayList(ArrayList value)
            {
                return new profiledArrayList(value);

            }

            /// <summary>
            /// Splits Items on "~" into strings. An empty Items gives a list with one empty string,
            /// since Split of an empty string returns one element.
            /// </summary>
            public static implicit operator ArrayList(profiledArrayList value)
            {
                ArrayList ret = new ArrayList();
                string[] array = value.items.Split('~');
                for (int i = 0; i < array.Length; i++)
                {
                    ret.Add(array[i]);
                }
                return ret;
            }
            #endregion
        }

        #region Variables
        /// <summary>
        /// Range being edited; shared with the source column, so changes made here show on that
        /// column.
        /// </summary>
        public ElredorDataGridValueRange valueRange = null;
        private bool isFilter = false;
        /// <summary>
        /// Created once in the constructor and reused for each Appearance button click.
        /// </summary>
        private RangeAppearanceFrm rangeAppearanceFrm = null;
        private CellValuesDropDown oValuesDropDown = null;
        public bool dirty = true;
        /// <summary>
        /// Set by AddStandardChoices from the source column's type; gates the Top and Bottom
        /// handling in the Condition list.
        /// </summary>
        private bool isNumeric = true;
        /// <summary>
        /// Cleared while many cells change in a row, so grid_CellDirty does not recompute all
        /// appearance groups on each single change.
        /// </summary>
        private bool validateAppearance = true;
        private ElredorDataGridTextBox txtValue;
        /// <summary>
        /// Source column whose range is edited; distinct from grid_Value, the Value column of this
        /// dialog's own grid.
        /// </summary>
        ElredorDataGridColumn column = null;
        private ElredorButton btnAdd;
        private ElredorButton btnRemove;
        private ElredorDataGrid grid;
        private ElredorLabelEx label1;
        private ElredorButton btnSave;
        private ElredorComboBox cmbName;
        private ElredorButton btnRemoveRange;
        private ElredorDataGridColumn grid_Condition;
        private ElredorDataGridColumn grid_Value;
        private ElredorDataGridColumn grid_Combination;
        private ElredorDataGridColumn grid_Close;
        private ElredorDataGridColumn grid_Appearance;
        private CombinationEditor grid_Combination_CombinationEditor;
        private ElredorDropDownListEx grid_Condition_DropDown;
        private ElredorGridCheckBox grid_Close_CheckBox;
        private ElredorDataGridLovButton grid_Appearance_LovButton;
        private ListBox grid_Condition_DropDown_ListBox;
        private IElredorUserProfileService userProfile = null;
        /// <summary>
        /// Profile path for this column's saved names; stays null when there is no profile service
        /// or no active feature.
        /// </summary>
        private string profileSection = null;
        #endregion

        /// <summary>
        /// Parameterless form with no column; only InitializeComponent and the profile lookup run.
        /// </summary>
        private ValueRangeEditorFrm()
            : this(null, false, null)
        {
        }

		public ValueRangeEditorFrm(ElredorDataGridColumn oColumn, bool isFilter, IElredorExplorer explorer):base(explorer)
		{
			InitializeComponent();

            this.isFilter = isFilter;
            grid.AlternatingBackColor = ColorEx.Empty;
            // BeginInit and EndInit wrap the change so the grid applies both visibility settings
            // together.
            if (isFilter)
            {
                this.Text = Properties.Resources.CustomFilterDialog;
                grid.BeginInit();
                grid_Appearance.DefaultVisible = false;
                grid_Appearance.Visible = false;
                grid.EndInit();
            }
            if (oColumn != null)
            {
                this.Text = this.Text + " - " + oColumn.Text;

                // Removing before adding keeps exactly one FormattedText handler attached.
                grid.DataModel.Columns["Appearance", false].FormattedText -= new ElredorFormattedTextEventHandler(grid_FormatedText);
                grid.DataModel.Columns["Appearance", false].FormattedText += new ElredorFormattedTextEventHandler(grid_FormatedText);
                this.txtValue = grid.DataModel.Columns["Value", false].Editor.control as ElredorDataGridTextBox;
                // Filter and value range are separate objects on the column; the dialog edits one
                // of them.
                if (isFilter)
                    this.valueRange = oColumn.filterRange;
                else
                    this.valueRange = oColumn.valueRange;
                rangeAppearanceFrm = new RangeAppearanceFrm(IElredorApplication.GetExplorerFromCurrentThread());
                this.column = oColumn;
                AddStandardChoices();
            }

            // Saved names are shared per active feature and per column attribute name, giving a
            // section path such as "Filter(DataGrid)/<feature>/<attribute>".
            userProfile = IElredorApplication.GetExplorerFromCurrentThread().Application.Services.GetServiceProvider<IElredorUserProfileService>();
            if (userProfile != null)
            {
                ContainerControl current = IElredorApplication.GetExplorerFromCurrentThread().NavigationNotification.ActiveFeature;
                if (current != null)
                {
                    this.profileSection = userProfile.GetApplicationDataSection("Filter(DataGrid)/" + current.Name + "/" + valueRange.elredorDataGridColumn.AttributeName);
                    Dictionary<string, profiledArrayList> temp = userProfile.GetValues<profiledArrayList>(profileSection, "SavedNamesItems");
                    // Both lists are replaced only together, keeping savedNames and savedItems
                    // aligned by index.
                    if (temp.ContainsKey("SavedNames") && temp.ContainsKey("SavedItems"))
                    {
                        valueRange.savedNames = (ArrayList)temp["SavedNames"];
                        valueRange.savedItems = (ArrayList)temp["SavedItems"];
                    }
                }
            }
		}

        protected override void Dispose( bool disposing )
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Rows as spreadsheet XML; the setter replaces every row and then restores the derived
        /// state that loading skips.
        /// </summary>
        public string XmlCondition
        {
            get
            {
                return grid.DataModel.rows.SpreadSheetXml;
            }
            set
            {
                // Rows are loaded with appearance grouping paused; it is run once below instead.
                validateAppearance = false;
                ElredorDataGridRowCollection rows = grid.DataModel.Rows;
                rows.Clear();
                rows.SpreadSheetXml = value;
                // The last row has no following row to combine with, so its Combination is cleared
                // without validation and any error it raised is removed.
                if (rows.Count > 0)
                {
                    rows[rows.Count - 1]["Combination"].SetValueWithoutValidation(null);
                    rows[rows.Count - 1]["Combination"].ClearError();
                }
                validateAppearance = true;
                // After loading, groups and their shared appearance are computed once, and for
                // numeric columns Top and Bottom choices already in use are removed from the
                // Condition list.
                InitAppearanceCells();
                if (this.isNumeric)
                    RefreshDropDown();
                grid._Refresh();
            }
        }
        /// <summary>
        /// Built once per dialog on first use, so values added to the source column while the
        /// dialog is open do not appear.
        /// </summary>
        private CellValuesDropDown ValuesDropDown
        {
            get
            {
                if (this.oValuesDropDown == null)
                {
                    this.oValuesDropDown = new CellValuesDropDown(Explorer);
                    Screen screen = Screen.FromPoint(this.Location);
                    // The list may use at most a fifth of the height of the screen holding the
                    // dialog.
                    this.oValuesDropDown.maximumHeight = screen.WorkingArea.Height / 5;
                    this.oValuesDropDown.Text = string.Format(Properties.Resources.Allvaluesincolumn, column.Text);
                    ListBox list = this.oValuesDropDown.GetList();
                    if (list != null)
                    {
                        list.Click -= new EventHandler(oValuesDropDown_Click);
                        list.KeyUp -= new KeyEventHandler(oValuesDropDown_KeyUp);
                    }

                    list = this.oValuesDropDown.SetList();
                    list.Click += new EventHandler(oValuesDropDown_Click);
                    list.KeyUp += new KeyEventHandler(oValuesDropDown_KeyUp);

                    // Distinct values in sorted order: each display text is both key and value,
                    // and a text already present is skipped, so "b", "a", "b" gives "a", "b".
                    SortedList distinctList = new SortedList();
                    ElredorDataGridCell cell = null;
                    int rowCount = column.columns.properties.ctrl.DataModel.Rows.Count;
                    for (int r =0; r <rowCount; r++)
                    {
                        cell = column[r];
                        if (cell != null)
                        {
                            string val = column[r].DisplayingText;
                            if (!distinctList.ContainsValue(val))
                                distinctList.Add(val, val);
                        }
                    }
                    foreach (String item in distinctList.Values)
                    {
                        list.Items.Add(item);
                    }
                }
                return this.oValuesDropDown;
            }
        }

        /// <summary>
        /// Loading the current condition must come before setting cmbName.Text, because that
        /// assignment fires cmbName_TextChanged, which replaces the rows with a saved entry whose
        /// name matches.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (column != null)
            {
                // The range in effect is listed, so that it can be changed or removed.
                XmlCondition = valueRange.RangeCondition;
                if (valueRange.savedNames.Count > 0)
                {
                    for (int i = 0; i < valueRange.savedNames.Count; i++)
                        cmbName.Items.Add(valueRange.savedNames[i]);

                    // The selected name is read from column.valueRange even when the dialog edits
                    // the filter range.
                    cmbName.Text = column.valueRange.selectedName;
                }
            }
        }
        /// <summary>
        /// The base class handles the key first; F3 then opens the value list for a selected Value
        /// cell, and the base result is returned either way.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool ret = base.ProcessCmdKey(ref msg, keyData);
            switch (keyData)
            {
                case Keys.F3:
                    if (grid.Selection.Cells.Count > 0 && grid.Selection.Cells[0].Column.Key == "Value")
                        ShowValues(grid.Selection.Cells[0]);
                    break;
            }
            return ret;
        }

        #region Private Methods

        /// <summary>
        /// Fills the Condition choices by source column type and adjusts the Value column's editor.
        /// Equal and NotEqual are offered for every type; numeric and date columns also get the
        /// comparison and Top/Bottom choices.
        /// </summary>
        private void AddStandardChoices()
        {
            ListBox listBox = grid_Condition_DropDown_ListBox;
            listBox.Items.Clear();
            // Column index 1 is grid_Value, the Value column of this grid; it shadows the column
            // field, which is the source column read through this.column.
            ElredorDataGridColumn column = this.grid.DataModel.Columns[1];
            listBox.Items.Add(EvaluatorConstant.Equal);
            listBox.Items.Add(EvaluatorConstant.NotEqual);
            this.isNumeric = Utilities.IsNumeric(this.column.DataType);
            if (isNumeric)
            {

                // Dates get a date picker with the short format; other numeric types are edited as
                // Double.
                if (this.column.DataType == TypeCode.DateTime)
                {
                    column.DataType = TypeCode.DateTime;
                    column.Editor.EditorType = ElredorDataGridEditorType.DropDownDatePicker;
                    column.dropDownStyle = ElredorDataGridDropDownStyle.None;
                    ((ElredorGridDateTimePicker)column.Editor.Control).DateFormat = DateFormat.Short;
                }
                else
                    column.DataType = TypeCode.Double;
                listBox.Items.Add(EvaluatorConstant.LargerThan);
                listBox.Items.Add(EvaluatorConstant.LargerThanOrEqual);
                listBox.Items.Add(EvaluatorConstant.LessThan);
                listBox.Items.Add(EvaluatorConstant.LessThanOrEqual);
                listBox.Items.Add(EvaluatorConstant.Top);
                listBox.Items.Add(EvaluatorConstant.Bottom);
                listBox.Items.Add(EvaluatorConstant.TopP);
                listBox.Items.Add(EvaluatorConstant.BottomP);
            }
            else if (this.column.DataType == TypeCode.Boolean)
            {
                // Boolean columns are edited with a check box that starts at "False".
                column.DataType = TypeCode.Boolean;
                column.Editor.EditorType = ElredorDataGridEditorType.CheckBox;
                column.DefaultCellValue = "False";
            }
            else if (this.column.elredorDataColumn != null && this.column.elredorDataColumn.EnumerationType != null)
            {
                // Columns with an enumeration type get an enumeration box using that type.
                column.Editor.EditorType = ElredorDataGridEditorType.EnumerationBox;
                ((ElredorDataGridEnumerationBox)column.Editor.control).EnumerationType = this.column.elredorDataColumn.EnumerationType;
            }
        }
        /// <summary>
        /// Shows the dialog modally over the explorer found from the grid's form.
        /// </summary>
        public ElredorDialogResult ShowDialogEx(ElredorDataGrid ctrl)
        {
            return this.ShowDialog(Utilities.FindElredorExplorer(ctrl.FindForm()));
        }

        /// <summary>
        /// Only the percentage conditions show a "%" mark in the Value text box.
        /// </summary>
        private void InitValueEditor(string text)
        {
            txtValue.UsePercentageMark = (text == "Top%" || text == "Bottom%");
        }

        /// <summary>
        /// Lets each of Top, Bottom, Top% and Bottom% be chosen in at most one row: a choice used
        /// by any row is taken out of the list, and one no row uses is put back. For example, with
        /// one row on Top, Top leaves the list, and after that row changes to Equal, Top returns at
        /// the end of the list.
        /// </summary>
        private void RefreshDropDown()
        {
            bool hasTop, hasBottom, hasTopP, hasBottomP;
            hasTop = hasBottom = hasTopP = hasBottomP = false;
            string condition = "";
            Hashtable realNames = this.grid_Condition_DropDown.RealNames;
            for (int i = 0; i < grid.DataModel.Rows.Count; i++)
            {
                condition = this.grid.DataModel.Rows[i].cells["Condition"].Text;
                if (condition == "Top")
                    hasTop = true;
                else if (condition == "Bottom")
                    hasBottom = true;
                else if (condition == "Top%")
                    hasTopP = true;
                else if (condition == "Bottom%")
                    hasBottomP = true;
                if (condition == "Top" || condition == "Bottom"
                    || condition == "Top%" || condition == "Bottom%")
                {
                    // The check looks up the EvaluatorConstant object, since the list holds
                    // those objects rather than real-name strings.
                    if (this.grid_Condition_DropDown_ListBox.Items.Contains(realNames[condition]))
                        this.grid_Condition_DropDown_ListBox.Items.Remove(realNames[condition]);
                }
            }
            // Re-adding uses the same instances stored in RealNames, so later Contains and Remove
            // calls find them.
            if (!hasTop && !this.grid_Condition_DropDown_ListBox.Items.Contains(realNames["Top"]))
                this.grid_Condition_DropDown_ListBox.Items.Add(realNames["Top"]);
            if (!hasBottom && !this.grid_Condition_DropDown_ListBox.Items.Contains(realNames["Bottom"]))
                this.grid_Condition_DropDown_ListBox.Items.Add(realNames["Bottom"]);
            if (!hasTopP && !this.grid_Condition_DropDown_ListBox.Items.Contains(realNames["Top%"]))
                this.grid_Condition_DropDown_ListBox.Items.Add(realNames["Top%"]);
            if (!hasBottomP && !this.grid_Condition_DropDown_ListBox.Items.Contains(realNames["Bottom%"]))
                this.grid_Condition_DropDown_ListBox.Items.Add(realNames["Bottom%"]);
        }
        #endregion

        #region Events
        /// <summary>
        /// With a name, the conditions are saved under it, which also sets RangeCondition; without
        /// one, a filter takes the conditions directly. Either way the dialog closes.
        /// </summary>
        private void commandOk_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            if (!ElredorString.IsEmpty(this.cmbName.Text))
                btnSave_Click(sender, e);
            else if (isFilter == true)
                valueRange.RangeCondition = this.XmlCondition;
            this.Close();
        }
        private void commandCancel_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs on each cell change to keep the Value cell, the Condition choices and the
        /// appearance groups in line with the row's condition.
        /// </summary>
        private void grid_CellDirty(object sender, ElredorCellDataEventArgs e)
        {
            ElredorDataGridCell cellValue = e.Cell.row["Value"];
            // Column index 0 is Condition. Top and Bottom need no value, so their Value cell
            // becomes read-only; every other condition makes it editable again.
            if (e.Cell.column.index == 0)
            {
                cellValue.editMode = ElredorDataGridEditMode.Editable;
                string text = e.Cell.Text;
                if (text == "Top" || text == "Bottom")
                    cellValue.editMode = ElredorDataGridEditMode.ReadOnly;
                this.InitValueEditor(text);
                if (this.isNumeric)
                    RefreshDropDown();
            }
            // Percentage conditions show the value with "%"; an empty value becomes 1, shown as
            // "1%".
            string condition = e.Cell.row["Condition"].Text;
            if (condition == "Top%"
                || condition == "Bottom%")
            {
                string cellVal = cellValue.Text;
                if (ElredorString.IsEmpty(cellVal))
                {
                    cellValue.SetValueWithoutValidation(1);
                    cellVal = cellValue.Text;
                }
                cellValue.FormattedText = cellVal + "%";
            }
            else
            {
                // Other conditions drop the "%" display, and Top and Bottom clear any value left
                // from an earlier condition.
                cellValue.FormattedText = null;
                if (condition == "Top" || condition == "Bottom")
                    cellValue.SetValueWithoutValidation(null);
            }
            // Skipped while InitAppearanceCells or the XmlCondition setter is changing cells.
            if (validateAppearance == true)
                InitAppearanceCells();

        }

        /// <summary>
        /// Groups rows joined by Combination and gives each row the Appearance text of its group's
        /// first row. A group ends at a row whose Close is true and whose Combination is false or
        /// empty; the next row starts a new group. For example, with Close true and Combination
        /// false on row 1 only, rows 0 and 1 share row 0's appearance and row 2 starts its own.
        /// </summary>
        private void InitAppearanceCells()
        {
            // The cell writes below raise CellDirty; clearing the flag stops them from calling
            // back into this method.
            validateAppearance = false;
            ElredorDataGridRow row = null;
            ElredorDataGridCell cell = null;
            ElredorDataGridCell cellBefore = null;
            object val = null;
            for (int r = 0; r < grid.DataModel.Rows.Count; r++)
            {
                row = grid.DataModel.Rows[r];
                cell = row["Appearance"];
                if (cellBefore == null)
                    cellBefore = cell;
                // An empty Appearance cell first gets the range's default font and colors in the
                // "font|R,G,B|R,G,B" form, back color before fore color.
                if (ElredorString.IsEmpty(cell.Text))
                    cell.Value = FontEx.ToString(valueRange.font) + "|" + valueRange.BackColor.R
                        + "," + valueRange.BackColor.G + "," + valueRange.BackColor.B
                        + "|" + valueRange.ForeColor.R + "," + valueRange.ForeColor.G
                        + "," + valueRange.ForeColor.B;

                val = row["Combination"].Value;
                cell.Text = cellBefore.Text;
                // Close is cast to bool, so its cell must hold a Boolean value for every row.
                if (((bool)row["Close"].Value) == true && val != null)
                {
                    if (ElredorString.IsEmpty(val.ToString()) || ((bool)val) == false)
                        cellBefore = null;
                }
            }
            grid.Invalidate(false);
            validateAppearance = true;
        }

        /// <summary>
        /// Shows an Appearance value as its font text and applies the stored font and colors to the
        /// cell. For example, a value "&lt;font&gt;|255,0,0|0,0,0" gives a red back color, black
        /// fore color and shows "&lt;font&gt;". Values that do not split into exactly three parts
        /// are shown as stored.
        /// </summary>
        private string grid_FormatedText(object sender, ElredorFormattedTextEventArgs e)
        {
            string val = "";
            if (e.CellValue != null)
            {
                val = e.CellValue.ToString();
                string[] values = val.Split("|".ToCharArray());
                if (values != null && values.Length == 3)
                {
                    val = values[0];
                    if (!ElredorString.IsEmpty(val))
                        e.Cell.Font = FontEx.ToFont(val);
                    // Each color is applied only when it splits into exactly three parts, read as
                    // red, green and blue.
                    string[] c = values[1].Split(",".ToCharArray());
                    if (c != null && c.Length == 3)
                        e.Cell.BackColor = Color.FromArgb(Convert.ToInt32(c[0]), Convert.ToInt32(c[1]), Convert.ToInt32(c[2]));
                    c = values[2].Split(",".ToCharArray());
                    if (c != null && c.Length == 3)
                        e.Cell.ForeColor = Color.FromArgb(Convert.ToInt32(c[0]), Convert.ToInt32(c[1]), Convert.ToInt32(c[2]));
                }
            }
            return val;
        }

        /// <summary>
        /// Opens the value list modally just below the given cell, two pixels left of the column
        /// edge, with grid coordinates turned into screen coordinates.
        /// </summary>
        private void ShowValues(ElredorDataGridCell cell)
        {
            this.ValuesDropDown.cell = cell;
            this.ValuesDropDown.OwnerHeight = cell.Row.RowHeight;
            this.ValuesDropDown.Location = this.grid.PointToScreen(new Point(cell.Column.X - 2, cell.Row.Y + cell.Row.RowHeight + 1));
            this.ValuesDropDown.ShowDialog(this);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValueRangeEditorFrm));
            this.btnAdd = new Weltador.Elredor.Windows.Forms.ElredorButton();
            this.btnRemove = new Weltador.Elredor.Windows.Forms.ElredorButton();
            this.btnSave = new Weltador.Elredor.Windows.Forms.ElredorButton();
            this.cmbName = new Weltador.Elredor.Windows.Forms.ElredorComboBox();
            this.btnRemoveRange = new Weltador.Elredor.Windows.Forms.ElredorButton();
            this.label1 = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorLabelEx();
            this.grid = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid();
            this.grid_Condition = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridColumn();
            this.grid_Condition_DropDown = new ElredorDropDownListEx();
            this.grid_Condition_DropDown_ListBox = new System.Windows.Forms.ListBox();
            this.grid_Value = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridColumn();
            this.grid_Combination = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridColumn();
            this.grid_Combination_CombinationEditor = new Weltador.Elredor.Windows.Forms.DataGrid.CombinationEditor();
            this.grid_Close = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridColumn();
            this.grid_Close_CheckBox = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorGridCheckBox();
            this.grid_Appearance = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridColumn();
            this.grid_Appearance_LovButton = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridLovButton();
            this.panelBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.grid.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBase
            // 
            this.panelBase.Controls.Add(this.btnRemoveRange);
            this.panelBase.Controls.Add(this.cmbName);
            this.panelBase.Controls.Add(this.btnSave);
            this.panelBase.Controls.Add(this.label1);
            this.panelBase.Controls.Add(this.grid);
            this.panelBase.Controls.Add(this.btnAdd);
            this.panelBase.Controls.Add(this.btnRemove);
            resources.ApplyResources(this.panelBase, "panelBase");
            // 
            // dialogButtonsPanel
            // 
            resources.ApplyResources(this.dialogButtonsPanel, "dialogButtonsPanel");
            // 
            // elredorDialogCommandManager
            // 
            this.elredorDialogCommandManager.Components.Add(this.btnRemoveRange);
            this.elredorDialogCommandManager.Components.Add(this.btnSave);
            this.elredorDialogCommandManager.Components.Add(this.btnAdd);
            this.elredorDialogCommandManager.Components.Add(this.btnRemove);
            this.commandOk.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandOk_Execute);
            this.commandCancel.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandCancel_Execute);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // cmbName
            // 
            resources.ApplyResources(this.cmbName, "cmbName");
            this.cmbName.Name = "cmbName";
            this.cmbName.TextChanged += new System.EventHandler(this.cmbName_TextChanged);
            // 
            // btnRemoveRange
            // 
            resources.ApplyResources(this.btnRemoveRange, "btnRemoveRange");
            this.btnRemoveRange.Name = "btnRemoveRange";
            this.btnRemoveRange.Click += new System.EventHandler(this.btnRemoveRange_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.AutoHandleUpdatable = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            this.label1.Updatable = false;
            // 
            // grid
            // 
            resources.ApplyResources(this.grid, "grid");
            this.grid.AutoFillColumns = false;
            this.grid.BorderStyle = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridBorderStyle.SystemFlat;
            this.grid.CaptionFont = new System.Drawing.Font("Tahoma", 8.25F);
            this.grid.ColumnHidingEnable = false;
            this.grid.ColumnOrderingEnable = true;
            this.grid.ColumnRepositionEnable = false;
            this.grid.DataExportEnable = false;
            this.grid.DataModel.Columns.AddRange(new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridColumn[] {
            this.grid_Condition,
            this.grid_Value,
            this.grid_Combination,
            this.grid_Close,
            this.grid_Appearance});
            this.grid.DataModel.DisplayingFields = "0,1,2,3,4";
            this.grid.FreezingEnable = false;
            this.grid.GraphicMode = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridGraphicMode.Flat;
            this.grid.GridContextMenuVisible = false;
            this.grid.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.grid.HeaderBackColorGradientBegin = System.Drawing.SystemColors.ControlLightLight;
            this.grid.HeaderBackColorGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(198)))), ((int)(((byte)(198)))));
            this.grid.HeaderForeColor = System.Drawing.Color.Black;
            this.grid.HorizontalScrollBar = true;
            this.grid.KeyboardDeleteEnable = false;
            this.grid.KeyboardInsertEnable = false;
            this.grid.Name = "grid";
            this.grid.SaveInProfile = false;
            this.grid.DoubleClick += new Weltador.Elredor.Windows.Forms.DataGrid.ElredorMouseEventHandler(this.grid_DoubleClick);
            this.grid.CellDirty += new Weltador.Elredor.Windows.Forms.DataGrid.ElredorCellDataEventHandler(this.grid_CellDirty);
            this.grid.CurrentRowIndexChanging += new Weltador.Elredor.Windows.Forms.DataGrid.ElredorSelectionChangeEventHandler(this.grid_CurrentRowIndexChanging);
            // 
            // grid_Condition
            // 
            this.grid_Condition.DropDownStyle = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridDropDownStyle.ShowImageOnMouseMove;
            this.grid_Condition.Editor.CustomControl = this.grid_Condition_DropDown;
            this.grid_Condition.Editor.EditorProperties.CharacterMode = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridEditCharacterModes.NextValue;
            this.grid_Condition.Editor.EditorType = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridEditorType.DropDownList;
            this.grid_Condition.Key = "Condition";
            this.grid_Condition.Range.Type = typeof(string);
            resources.ApplyResources(this.grid_Condition, "grid_Condition");
            this.grid_Condition.Width = 76;
            // 
            // grid_Condition_DropDown
            // 
            this.grid_Condition_DropDown.CustomList = this.grid_Condition_DropDown_ListBox;
            this.grid_Condition_DropDown.ListName = "grid_Condition_DropDown";
            this.grid_Condition_DropDown.Name = "grid_Condition_DropDown";
            resources.ApplyResources(this.grid_Condition_DropDown, "grid_Condition_DropDown");
            // 
            // grid_Condition_DropDown_ListBox
            // 
            resources.ApplyResources(this.grid_Condition_DropDown_ListBox, "grid_Condition_DropDown_ListBox");
            this.grid_Condition_DropDown_ListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grid_Condition_DropDown_ListBox.Name = "grid_Condition_DropDown_ListBox";
            // 
            // grid_Value
            // 
            this.grid_Value.Editor.EditorProperties.CharacterMode = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridEditCharacterModes.NextValue;
            this.grid_Value.Key = "Value";
            this.grid_Value.Range.Type = typeof(string);
            this.grid_Value.SupportsEditWindow = false;
            resources.ApplyResources(this.grid_Value, "grid_Value");
            this.grid_Value.Width = 84;
            // 
            // grid_Combination
            // 
            this.grid_Combination.DataType = System.TypeCode.Boolean;
            this.grid_Combination.DefaultCellValue = "False";
            this.grid_Combination.Editor.CustomControl = this.grid_Combination_CombinationEditor;
            this.grid_Combination.Editor.EditorProperties.CharacterMode = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridEditCharacterModes.NextValue;
            this.grid_Combination.Editor.EditorType = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridEditorType.Custom;
            this.grid_Combination.Key = "Combination";
            this.grid_Combination.Range.Type = typeof(bool);
            resources.ApplyResources(this.grid_Combination, "grid_Combination");
            this.grid_Combination.Width = 78;
            // 
            // grid_Combination_CombinationEditor
            // 
            resources.ApplyResources(this.grid_Combination_CombinationEditor, "grid_Combination_CombinationEditor");
            this.grid_Combination_CombinationEditor.Name = "grid_Combination_CombinationEditor";
            // 
            // grid_Close
            // 
            this.grid_Close.DataType = System.TypeCode.Boolean;
            this.grid_Close.DefaultCellValue = "False";
            this.grid_Close.Editor.CustomControl = this.grid_Close_CheckBox;
            this.grid_Close.Editor.EditorProperties.CharacterMode = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridEditCharacterModes.NextValue;
            this.grid_Close.Editor.EditorType = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridEditorType.CheckBox;
            this.grid_Close.Key = "Close";
            this.grid_Close.Range.Type = typeof(bool);
            resources.ApplyResources(this.grid_Close, "grid_Close");
            this.grid_Close.Width = 45;
            // 
            // grid_Close_CheckBox
            // 
            resources.ApplyResources(this.grid_Close_CheckBox, "grid_Close_CheckBox");
            this.grid_Close_CheckBox.Name = "grid_Close_CheckBox";
            // 
            // grid_Appearance
            // 
            this.grid_Appearance.DropDownStyle = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridDropDownStyle.ShowImageOnMouseMove;
            this.grid_Appearance.Editor.CustomControl = this.grid_Appearance_LovButton;
            this.grid_Appearance.Editor.EditorProperties.FixedWidth = 17;
            this.grid_Appearance.Editor.EditorType = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridEditorType.LovButton;
            this.grid_Appearance.Key = "Appearance";
            this.grid_Appearance.Range.Type = typeof(string);
            resources.ApplyResources(this.grid_Appearance, "grid_Appearance");
            // 
            // grid_Appearance_LovButton
            // 
            this.grid_Appearance_LovButton.Name = "grid_Appearance_LovButton";
            resources.ApplyResources(this.grid_Appearance_LovButton, "grid_Appearance_LovButton");
            this.grid_Appearance_LovButton.Click += new System.EventHandler(this.grid_Appearance_LovButton_Click);
            // 
            // ValueRangeEditorFrm
            // 
            resources.ApplyResources(this, "$this");
            this.ButtonStyle = Weltador.Elredor.Windows.Forms.ElredorButtonStyle.OKCancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.IsResizable = true;
            this.Name = "ValueRangeEditorFrm";
            this.panelBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.grid.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Appends a condition row. The previous last row gets Combination false because it now has
        /// a following row, while the new last row's Combination stays empty.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            ElredorDataGridRowCollection rows = grid.DataModel.Rows;
            // BeginUpdate and EndUpdate wrap the changes so the grid applies them together.
            grid.DataModel.BeginUpdate();
            if (rows.Count > 0)
                rows[rows.Count - 1]["Combination"].Value = false;
            rows.AddNewRow(false)["Combination"].SetValueWithoutValidation(null);
            // A new row starts with the range's default font and colors, in the same form as
            // InitAppearanceCells uses.
            if (ElredorString.IsEmpty(rows[rows.Count - 1]["Appearance"].Text))
                rows[rows.Count - 1]["Appearance"].Value = FontEx.ToString(valueRange.font) + "|" + valueRange.BackColor.R
                    + "," + valueRange.BackColor.G + "," + valueRange.BackColor.B
                    + "|" + valueRange.ForeColor.R + "," + valueRange.ForeColor.G
                    + "," + valueRange.ForeColor.B;

            grid.DataModel.EndUpdate();
        }

        /// <summary>
        /// Adjusts the Value editor for the row becoming current: the percentage mark follows its
        /// condition, and for date columns the date picker is restored when the condition is not a
        /// percentage.
        /// </summary>
        private void grid_CurrentRowIndexChanging(object sender, ElredorSelectionChangeEventArgs e)
        {
            if (e.Row != null)
            {
                if (isNumeric)
                {
                    if (column.DataType == TypeCode.DateTime)
                    {
                        ElredorDataGridColumn value = grid.DataModel.Columns[1];
                        string condition = e.Row["Condition"].Text;
                        txtValue.UsePercentageMark = (condition == "Top%" || condition == "Bottom%");
                        if (txtValue.UsePercentageMark == false && value.Editor.EditorType != ElredorDataGridEditorType.DropDownDatePicker)
                        {
                            value.Editor.EditorType = ElredorDataGridEditorType.DropDownDatePicker;
                            value.dropDownStyle = ElredorDataGridDropDownStyle.None;
                        }
                    }
                }
                InitValueEditor(e.Row.cells["Condition"].Text);
            }
            
        }

        /// <summary>
        /// Double-clicking a Value cell (column 1) opens the list of the source column's values.
        /// </summary>
        private void grid_DoubleClick(object sender, ElredorMouseEventArgs e)
        {
            if (e.Row > -1 && e.Column == 1)
            {
                ShowValues(grid.DataModel.Rows[e.Row][1]);
            }
        }

        /// <summary>
        /// Edits the appearance of the current row's group. The loop walks upward from the current
        /// row and stops below the nearest earlier row whose Combination is "False" and Close is
        /// "True", or at row 0; that row is where the group's shared appearance is kept.
        /// </summary>
        private void grid_Appearance_LovButton_Click(object sender, EventArgs e)
        {
            ElredorDataGrid parent = this.valueRange.elredorDataGridColumn.columns.properties.ctrl;
            ElredorDataGridComponent dataModel = this.grid.DataModel;
            ElredorDataGridRow rowStart = dataModel.CurrentGridRow;
            ElredorDataGridRow rowNext = null;
            for (int i = dataModel.rows.IndexOf(rowStart); i > -1; i--)
            {
                rowStart = dataModel.rows[i];
                if (i - 1 < 0)
                    break;
                rowNext = dataModel.rows[i - 1];
                if (rowNext["Combination"].Text == "False" && rowNext["Close"].Text == "True")
                    break;
            }
            ElredorDataGridCell cell = rowStart["Appearance"];
            // The dialog opens for the source grid with the group's first Appearance cell, and the
            // result is used only on OK.
            if (this.rangeAppearanceFrm.ShowDialogEx(parent, cell) == ElredorDialogResult.OK)
            {
                cell.ForeColor = this.rangeAppearanceFrm.foreColorPicker.Color;
                cell.BackColor = this.rangeAppearanceFrm.backColorPicker.Color;
                cell.Font = this.rangeAppearanceFrm.fontPicker.RangeFont;
                string oldText = cell.Text;
                cell.Value = FontEx.ToString(this.rangeAppearanceFrm.fontPicker.RangeFont) + "|" + cell.BackColor.R
                    + "," + cell.BackColor.G + "," + cell.BackColor.B
                    + "|" + cell.ForeColor.R + "," + cell.ForeColor.G
                    + "," + cell.ForeColor.B;
                // When the stored text is unchanged, InitAppearanceCells is called directly so the
                // other rows of the group still take the new look.
                if (oldText == cell.Text)
                    this.InitAppearanceCells();
            }
        }

        /// <summary>
        /// Clicking puts the selected value into the target cell and hides the list; with no
        /// selection it only hides.
        /// </summary>
        private void oValuesDropDown_Click(object sender, EventArgs e)
        {
            ListBox list = (ListBox)sender;
            if (list.SelectedItems.Count > 0)
            {
                oValuesDropDown.cell.Value = list.SelectedItems[0];
            }
            oValuesDropDown.Hide();
        }

        /// <summary>
        /// Return puts the selected value into the target cell and hides the list; with no
        /// selection the list stays open.
        /// </summary>
        private void oValuesDropDown_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ListBox list = (ListBox)sender;
                if (list.SelectedItems.Count > 0)
                {
                    oValuesDropDown.cell.Value = list.SelectedItems[0];
                    oValuesDropDown.Hide();
                }
            }
        }

        /// <summary>
        /// Removes the selected rows, then clears Combination on the new last row, since it has no
        /// following row to combine with.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Works on a copy of the selection, so removing rows does not change the collection
            // being read.
            ArrayList rows = this.grid.Selection.Rows.CloneDataRows();
            if (rows.Count > 0)
            {
                grid.DataModel.BeginUpdate();
                ElredorDataGridRowCollection dataRows = this.grid.DataModel.Rows;
                for (int r = 0; r < rows.Count; r++)
                    dataRows.Remove((ElredorDataGridRow)rows[r]);
                if (dataRows.Count > 0)
                    dataRows[dataRows.Count - 1]["Combination"].SetValueWithoutValidation(null);
                grid.DataModel.EndUpdate();
            }
        }

        /// <summary>
        /// OK and Save are enabled only while a name is entered. A name found in savedNames loads
        /// that entry's conditions and enables removal; any other name keeps the current rows.
        /// </summary>
        private void cmbName_TextChanged(object sender, EventArgs e)
        {
            this.btnSave.Enabled = !ElredorString.IsEmpty(cmbName.Text);
            this.ButtonEnabled(ElredorDialogButton.ButtonOK, this.btnSave.Enabled);
            this.btnRemoveRange.Enabled = false;
            int index = valueRange.savedNames.IndexOf(this.cmbName.Text);
            if (index > -1)
            {
                this.btnRemoveRange.Enabled = true;
                XmlCondition = (string)valueRange.savedItems[index];
            }
        }

        /// <summary>
        /// Stores the current conditions under the typed name, refreshes the name list and, when a
        /// profile service exists, writes both lists to the profile under "SavedNamesItems".
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // RangeCondition is updated before Save, so the stored entry holds the rows on screen.
            valueRange.RangeCondition = this.XmlCondition;
            valueRange.Save(this.cmbName.Text);
            int index = valueRange.savedNames.IndexOf(this.cmbName.Text);
            this.btnRemoveRange.Enabled = index > -1;
            this.cmbName.Items.Clear();
            for (int i = 0; i < valueRange.savedNames.Count; i++)
                this.cmbName.Items.Add(valueRange.savedNames[i]);
            if (userProfile != null)
            {
                Dictionary<string, profiledArrayList> values = new Dictionary<string, profiledArrayList>();
                // Fixed keys are used so the constructor can find both entries by name on the next
                // opening.
                profiledArrayList savedNames = new profiledArrayList(valueRange.savedNames, "SavedNames");
                profiledArrayList savedItems = new profiledArrayList(valueRange.savedItems, "SavedItems");
                values.Add("SavedNames", savedNames);
                values.Add("SavedItems", savedItems);
                userProfile.SetValues<profiledArrayList>(values, this.profileSection, "SavedNamesItems");
            }
        }

        /// <summary>
        /// Deletes the named entry from both lists at the same index, keeping names and conditions
        /// aligned, then moves the combo box to another name.
        /// </summary>
        private void btnRemoveRange_Click(object sender, EventArgs e)
        {
            int index = valueRange.savedNames.IndexOf(this.cmbName.Text);
            if (index > -1)
            {
                valueRange.savedNames.RemoveAt(index);
                valueRange.savedItems.RemoveAt(index);
                if (cmbName.Items.Contains(cmbName.Text))
                {
                    cmbName.Items.Remove(cmbName.Text);

                }
            }
            // With no names left, the grid is emptied and the name "profile1" is proposed;
            // otherwise the first remaining name is selected, and setting the text loads its
            // conditions through cmbName_TextChanged.
            if (cmbName.Items.Count < 1)
            {
                XmlCondition = "";
                cmbName.Text = "profile1";
            }
            else
                cmbName.Text = cmbName.Items[0].ToString();
        }
        #endregion

    }
}
