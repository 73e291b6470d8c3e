/*
 * Builds a dialog grid where the user enters new rows to write back to a report section. The
 * constructor that takes a section group makes one column per repeater of the group's design row.
 * It greys out and locks the ancestor, same-span and server-generated columns, adds "..."
 * list-of-values button columns after editable ones, prefills the first row with ancestor keys,
 * and may prepend a read-only repeating-sheet column. Row 0 is the template whose read-only values
 * are copied into every added row. On OK, each entered row becomes a list of typed values, with
 * server-generated fields given temporary negative numbers, and is appended to the last repeater's
 * new-row list.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.ExcelReporter.CommonControls;
using Weltador.Application.ExcelReporter.Lov;
using Weltador.Application.ExcelReporter.Properties;

namespace Weltador.Application.ExcelReporter.Writeback
{
    public partial class WriteBackInsertNewValues : Form
    {
        /// <summary>
        /// Set only by the constructor that takes a section group; buttonOk_Click reads its
        /// definition to find the repeater that receives the new rows.
        /// </summary>
        private IReportSectionGroup currentReportSectionGroup = null;
        
        /// <summary>
        /// Read after the dialog closes; both constructors start the check box checked.
        /// </summary>
        public bool FetchDescriptions 
        {
            get { return this.checkBoxFetchDescriptions.Checked; }
        }

        /// <summary>
        /// Replaced by the design row's repeaters in SetupDatagrid; until button columns are
        /// inserted, grid column i corresponds to repeaters[i].
        /// </summary>
        private List<IDesignSectionRepeater> repeaters = new List<IDesignSectionRepeater>();

        /// <summary>
        /// Builds the dialog with no columns, rows or section group.
        /// </summary>
        public WriteBackInsertNewValues()
        {
            InitializeComponent();
            this.checkBoxFetchDescriptions.Checked = true;
            this.dataGridViewInsertNewValues.SetDefaultHeaderStyle();
        }

        /// <summary>
        /// SetupDatagrid receives the group as a parameter, so it does not depend on
        /// currentReportSectionGroup being assigned first.
        /// </summary>
        public WriteBackInsertNewValues(IReportSectionGroup reportSectionGroup)
        {
            InitializeComponent();
            SetupDatagrid(reportSectionGroup);
            this.currentReportSectionGroup = reportSectionGroup;
            this.checkBoxFetchDescriptions.Checked = true;
            this.dataGridViewInsertNewValues.SetDefaultHeaderStyle();
        }

        /// <summary>
        /// The order of calls matters: widths and locks are set while the grid holds only repeater
        /// columns, so indexes match the repeater list. GetParentKeyValue creates the first row,
        /// which SetServerGenValue fills and AddSheetRepeaterColumn uses as its cell template, and
        /// the sheet column is inserted last because it shifts every index by one.
        /// </summary>
        private void SetupDatagrid(IReportSectionGroup reportSectionGroup)
        {
            IDesignSectionRepeater repeaterOnPage = reportSectionGroup.Definition as IDesignSectionRepeater;
            IDesignRow row = repeaterOnPage.DesignRow;
            this.repeaters = row.Repeaters;
            int selectedRepeaterLevel = reportSectionGroup.RepeaterLevel;
            int repeaterCountWithSameStartStop = 0;
            int totalWidthOfColumns = 0;

            foreach (IDesignSectionRepeater currentRepeater in repeaters)
            {
                if (currentRepeater.Level > selectedRepeaterLevel && currentRepeater.FirstLine == repeaterOnPage.FirstLine && currentRepeater.LastLine == repeaterOnPage.LastLine)
                {
                    repeaterCountWithSameStartStop++;
                }
            }

            foreach (IDesignSectionRepeater repeater in repeaters)
            {
                // The column name is the field name, which later methods pass to GetMetaDataItem;
                // the header shows the item name.
                dataGridViewInsertNewValues.Columns.Add(repeater.FieldName, repeater.Field.ItemName);
            }

            // GetParentKeyValue puts level L in column L-1, so passing level minus 2 locks the
            // columns of all ancestor levels. Example: selected level 3 gives 1, locking columns 0
            // and 1.
            SetColumnProperties(selectedRepeaterLevel - 2, repeaterCountWithSameStartStop, ref totalWidthOfColumns);
            // The total already includes the 25 px of every inserted button column.
            AdjustWindowWidth(totalWidthOfColumns);
            GetParentKeyValue(reportSectionGroup, selectedRepeaterLevel, repeaterCountWithSameStartStop);
            SetServerGenValue();
            AddSheetRepeaterColumn(repeaterOnPage);
        }

        private void SetServerGenValue()
        {
            // Runs after button columns are inserted, so it scans every column; only the columns
            // tagged in SetColumnProperties match.
            for (int column = 0; column < dataGridViewInsertNewValues.Columns.Count; column++)
            {
                if (this.dataGridViewInsertNewValues.Columns[column].Tag != null &&
                   this.dataGridViewInsertNewValues.Columns[column].Tag.ToString() ==
                   Resources.MSGVALUEGENINSVR)
                {
                    for (int row = 0; row < this.dataGridViewInsertNewValues.Rows.Count; row++)
                    {
                        // Writes the placeholder into each existing row; the write takes effect
                        // because tagged columns are read-only.
                        SetParentValueInGrid(row, column, Resources.MSGVALUEGENINSVR);
                    }
                }
            }
        }

        private void AddSheetRepeaterColumn(IDesignSectionRepeater repeater)
        {
            //Create a column for the repeating sheet
            int totalWidthOfColumns = 0;
            // totalWidthOfColumns stays 0 here, so 0 + 10 never exceeds this minimum and the sheet
            // column is always 100 px wide.
            int minimumColumnWidth = 100;

            // Reads Rows[0] for the cell template, so at least one row must exist;
            // GetParentKeyValue guarantees that.
            if (repeater.ReportSheet.IsRepeatingSheet)
            {
                var colStyle = new DataGridViewCellStyle();
                //Set the column to gray
                colStyle.BackColor = Color.FromArgb(240, 240, 240);
                colStyle.ForeColor = Color.FromArgb(128, 128, 128);

                // Create the Column
                DataGridViewColumn sheetColumn = new DataGridViewColumn(this.dataGridViewInsertNewValues.Rows[0].Cells[0]);
                sheetColumn.HeaderText = repeater.ReportSheet.RepeatingItem.ItemName;
                sheetColumn.Name = repeater.ReportSheet.RepeatingItem.Id;
                sheetColumn.DefaultCellStyle = colStyle;
                sheetColumn.ReadOnly = true;
                // Inserting at index 0 moves all other columns right by one, including the LOV
                // buttons, which still sit directly after their data column.
                this.dataGridViewInsertNewValues.Columns.Insert(0, sheetColumn);

                foreach (DataGridViewRow row in this.dataGridViewInsertNewValues.Rows)
                {
                    // Every existing row gets the sheet's repeating value; later rows copy it from
                    // row 0 because the column is read-only.
                    row.Cells[0].Value = repeater.ReportSheet.RepeatingValue;
                }
                if (totalWidthOfColumns + 10 > minimumColumnWidth)
                {
                    sheetColumn.Width = totalWidthOfColumns + 10;
                }
                else
                {
                    sheetColumn.Width = minimumColumnWidth;
                }
                // The form grows by the sheet column's width without being clamped again by
                // AdjustWindowWidth.
                this.Width += sheetColumn.Width;
            }
        }

        /// <summary>
        /// Recurses up to the topmost ancestor section group first, so keys are written from the
        /// outermost level inward, each into column RepeaterLevel - 1 of row 0.
        /// </summary>
        private void GetParentKeyValue(IReportSectionGroup reportSectionGroup, int selectedRepeaterLevel, int repeaterCountWithSameStartStop)
        {
            string keyValue = null;
            int columnIndex = 0;

            //End of recursion is when the currentSectionGroup has no parent
            if (reportSectionGroup.Parent != null &&
                reportSectionGroup.Parent is IReportSectionGroup)
            {
                GetParentKeyValue((IReportSectionGroup)reportSectionGroup.Parent, selectedRepeaterLevel, repeaterCountWithSameStartStop);
            }
            keyValue = reportSectionGroup.Key.ToString();
            columnIndex = reportSectionGroup.RepeaterLevel - 1;

            // With AllowUserToAddRows on, the grid already shows its new-row line, so Rows.Count
            // is at least 1 and that line is row 0; otherwise one row is added here.
            if (dataGridViewInsertNewValues.Rows.Count == 0)
            {
                dataGridViewInsertNewValues.Rows.Add();
            }

            // Example: selected level 2 with one same-span child: levels 1 and 2 get their keys;
            // with no same-span child, only level 1 does and the group's own level falls to the
            // else branch.
            if (reportSectionGroup.RepeaterLevel < selectedRepeaterLevel + repeaterCountWithSameStartStop)
            {
                SetParentValueInGrid(0, columnIndex, keyValue);
            }
            else
            {
                // Only when every column is locked, so there is no new-row line, does a non-key
                // level get the server-generation placeholder.
                if (!dataGridViewInsertNewValues.AllowUserToAddRows)
                {
                    SetParentValueInGrid(0, columnIndex, Resources.MSGVALUEGENINSVR);
                }
            }
        }

        private void SetParentValueInGrid(int rowIndex, int colIndex, string value)
        {
            // Only read-only cells are written, so prefilling never touches editable cells and
            // calls on editable columns do nothing.
            if (this.dataGridViewInsertNewValues.Rows[rowIndex].Cells[colIndex].ReadOnly)
            {
                this.dataGridViewInsertNewValues.Rows[rowIndex].Cells[colIndex].Value = value;
            }
        }

        /// <summary>
        /// parentColumnCount is the highest index of the locked ancestor columns, not a count of
        /// them.
        /// </summary>
        private void SetColumnProperties(int parentColumnCount, int repeaterCountWithSameStartStop, ref int totalWidthOfColumns)
        {            
            var colStyle = new DataGridViewCellStyle();
            //Set the column to gray
            colStyle.BackColor = Color.FromArgb(240, 240, 240);
            colStyle.ForeColor = Color.FromArgb(128, 128, 128);

            Graphics graphics = this.CreateGraphics();
            int neededColumnWidth = 0;
            int minimumColumnWidth = 100;
            int buttonColumnIndex = 0;

            foreach (DataGridViewColumn column in dataGridViewInsertNewValues.Columns)
            {
                column.HeaderCell.Style.WrapMode = DataGridViewTriState.False;
                neededColumnWidth = (int)graphics.MeasureString(column.HeaderText, dataGridViewInsertNewValues.Font).Width;
                // Width is the measured header plus 10, but at least 100. Example: a 120 px header
                // gives 130; a 60 px header gives 100.
                if (neededColumnWidth + 10 > minimumColumnWidth)
                {
                    column.Width = neededColumnWidth + 10;
                }
                else
                {
                    column.Width = minimumColumnWidth;
                }
                totalWidthOfColumns = totalWidthOfColumns + column.Width;

                if (column.Index <= parentColumnCount)
                {
                    column.ReadOnly = true;
                    column.DefaultCellStyle = colStyle;
                }

                IDesignSectionRepeater repeater = this.repeaters[column.Index];
                // Same-span child columns directly after the ancestors are locked unless their
                // repeater allows inserting new values.
                if (repeaterCountWithSameStartStop != 0 &&
                    column.Index > parentColumnCount &&
                    column.Index <= parentColumnCount + repeaterCountWithSameStartStop &&
                    !repeater.WbInsertNewValue)
                {
                    column.ReadOnly = true;
                    column.DefaultCellStyle = colStyle;
                }
                

                // Items that are not FactItem are cast to DimensionItem. Server-generated columns
                // are locked and tagged so SetServerGenValue fills them with the placeholder.
                if (repeater.Item is FactItem)
                {
                    if (((FactItem)repeater.Item).WbValGenInServer)
                    {
                        column.ReadOnly = true;
                        column.DefaultCellStyle = colStyle;
                        column.Tag = Resources.MSGVALUEGENINSVR;
                        
                    }
                }
                else
                {
                    if (((DimensionItem)repeater.Item).WbValGenInServer)
                    {
                        column.ReadOnly = true;
                        column.DefaultCellStyle = colStyle;
                        column.Tag = Resources.MSGVALUEGENINSVR;
                    }
                }
            }

            int totalColumnCount = this.dataGridViewInsertNewValues.Columns.Count;
            int readOnlyColumnCount = 0;
            // buttonColumnIndex follows each original column's current position, stepping past
            // every inserted button. Example: A locked, B and C editable gives A, B, "...", C,
            // "...".
            for (int columnIndex = 0; columnIndex < totalColumnCount; columnIndex++)
            {
                if (!this.dataGridViewInsertNewValues.Columns[buttonColumnIndex].ReadOnly)
                {
                    DataGridViewButtonColumn buttonColumn = new DataGridViewButtonColumn();
                    buttonColumn.HeaderText = "";
                    buttonColumn.Text = "...";
                    buttonColumn.Width = 25;
                    // The "LOV" tag lets CellContentClick open the list dialog and lets
                    // buttonOk_Click skip these columns.
                    buttonColumn.Tag = "LOV";
                    buttonColumn.UseColumnTextForButtonValue = true;
                    buttonColumn.DefaultCellStyle.NullValue = "...";
                    this.dataGridViewInsertNewValues.Columns.Insert(buttonColumnIndex + 1, buttonColumn);
                    totalWidthOfColumns = totalWidthOfColumns + buttonColumn.Width;
                    buttonColumnIndex++;
                }
                else
                {
                    readOnlyColumnCount++;
                }
                buttonColumnIndex++;
            }

            // When every column is locked the grid shows no new-row line, so the separate Add Row
            // button is shown instead.
            this.buttonAddRow.Visible = readOnlyColumnCount == totalColumnCount;
            this.dataGridViewInsertNewValues.AllowUserToAddRows = readOnlyColumnCount < totalColumnCount;
        }

        private void AdjustWindowWidth(int totalColWidth)
        {
            // The width is column total plus 45, kept between the form's minimum width and 900.
            // Example: 500 px gives 545; 1000 px gives 900.
            int minimumWidth = this.MinimumSize.Width;
            int maximumWidth = 900;
            int sideBarWidth = 45;

            if (totalColWidth + sideBarWidth < minimumWidth)
            {
                this.Width = minimumWidth;
            }
            else if (totalColWidth + sideBarWidth > maximumWidth)
            {
                this.Width = maximumWidth;
            }
            else
            {
                this.Width = totalColWidth + sideBarWidth;
            }
        }

        /// <summary>
        /// Row 0 is the template: its read-only values (ancestor keys, placeholders, sheet value)
        /// are copied into the row the user just added.
        /// </summary>
        private void dataGridViewInsertNewValues_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            //Bind the default value to the row
            foreach (DataGridViewCell cell in this.dataGridViewInsertNewValues.Rows[0].Cells)
            {
                if (cell.ReadOnly)
                {
                    SetParentValueInGrid(e.Row.Index, cell.ColumnIndex, (string)cell.Value);
                }
            }
        }

        /// <summary>
        /// Only visible when all columns are read-only. It copies row 0's read-only values into the
        /// new row and, for server-generated items whose template value is empty, writes the
        /// placeholder.
        /// </summary>
        private void buttonAddRow_Click(object sender, EventArgs e)
        {
            int newRowIndex = this.dataGridViewInsertNewValues.Rows.Add(1);
            foreach (DataGridViewCell cell in this.dataGridViewInsertNewValues.Rows[0].Cells)
            {
                if (cell.ReadOnly)
                {
                    SetParentValueInGrid(newRowIndex, cell.ColumnIndex, (string)cell.Value);
                    // Metadata is looked up by column name; any item that is not a FactItem is
                    // treated as a DimensionItem.
                    MetaDataItem item = BrSystemTemplate.Instance.GetMetaDataItem(cell.OwningColumn.Name);
                    if (item is FactItem)
                    {
                        if (((FactItem)item).WbValGenInServer)
                        {
                            if (String.IsNullOrEmpty((string)cell.Value))
                            {
                                SetParentValueInGrid(newRowIndex, cell.ColumnIndex, Resources.MSGVALUEGENINSVR);
                            }
                        }
                    }
                    else
                    {
                        if (((DimensionItem)item).WbValGenInServer)
                        {
                            if (String.IsNullOrEmpty((string)cell.Value))
                            {
                                SetParentValueInGrid(newRowIndex, cell.ColumnIndex, Resources.MSGVALUEGENINSVR);
                            }
                        }
                    }
                }
            }
        }

        private void DisplayLov(DataGridViewCell currentCell)
        {
            string itemID = currentCell.OwningColumn.Name;
            var metaDataItem = BrSystemTemplate.Instance.GetMetaDataItem(itemID);
            LovDialog lov = null;
            int rowIndex = 0;

            // Only dimension items in editable cells get a list; fact items and read-only cells
            // return without a dialog.
            if (metaDataItem is FactItem || dataGridViewInsertNewValues.CurrentCell.ReadOnly)
            {
                return;
            }

            if (lov == null)
            {
                lov = new LovDialog();
            }

            if (!lov.Visible)
            {
                dataGridViewInsertNewValues.ClearSelection();
                lov.Location = PointToScreen(this.Location);
                // The dialog opens only if SetLovParameters accepts the item, using the equal
                // operator and descriptions only.
                if (lov.SetLovParameters(metaDataItem, ReportOperator.Equal, LovDisplayType.DescriptionOnly,
                                               ParentValueDisplayMode.None, metaDataItem.Type, LovDisplayType.DescriptionOnly))
                {
                    rowIndex = currentCell.RowIndex;
                    dataGridViewInsertNewValues.CurrentCell = dataGridViewInsertNewValues[currentCell.ColumnIndex, rowIndex];
                    lov.Capture = true;

                    //Add the lov values 
                    if (lov.ShowDialog(this) == DialogResult.OK)
                    {
                        // Only the first selected value is stored. If the edited cell is in the
                        // last row, a row is appended so the next value can be entered under the
                        // same parents.
                        if (lov.SelectedValues.Count > 0)
                        {
                            currentCell.Value = lov.SelectedValues[0].ToString();

                            //Check whether this is the last row in the grid or not
                            if (currentCell.RowIndex == dataGridViewInsertNewValues.RowCount - 1)
                            {
                                //Add another new row to add child for next value
                                dataGridViewInsertNewValues.Rows.Add(1);

                                //Add the value to last row for the read only cells
                                foreach (DataGridViewCell cell in dataGridViewInsertNewValues.Rows[rowIndex + 1].Cells)
                                {
                                    // Each text cell first takes the value from the edited row;
                                    // editable ones are then cleared, so only locked values carry
                                    // over. Button cells are skipped.
                                    if (cell is DataGridViewTextBoxCell)
                                    {
                                        cell.Value = (string)dataGridViewInsertNewValues.Rows[rowIndex].Cells[cell.ColumnIndex].Value;
                                        if (!cell.ReadOnly)
                                        {
                                            dataGridViewInsertNewValues.Rows[rowIndex + 1].Cells[cell.ColumnIndex].Value = null;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    //set the currentcell of the grid score the lov value of this column is added to the next row.
                    dataGridViewInsertNewValues.CurrentCell = dataGridViewInsertNewValues[currentCell.ColumnIndex, rowIndex];
                }
            }
        }

        /// <summary>
        /// Enumerable.Range takes a count as its second argument. Example: (99, 999) yields 99
        /// through 1097, which are shuffled; the first count are taken and negated, giving distinct
        /// values from -99 to -1097, at most 999 of them.
        /// </summary>
        private List<int> GetRandomList(int start, int stop, int count)
        {
            System.Random rnd = new Random();

            // create the sequence of stop values beginning at start
            // sort it by  key of random values
            // take only count many of them
            // negate each value
            return Enumerable.Range(start, stop).OrderBy(x => rnd.Next()).ToList().Take(count).Select(x => -x).ToList();
        }

        /// <summary>
        /// buttonOk has DialogResult OK, so the form closes after this handler has appended the
        /// rows.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            IDesignSectionRepeater repeaterOnPage = this.currentReportSectionGroup.Definition as IDesignSectionRepeater;
            // New rows go to the last repeater of the design row, not to the group's own repeater.
            IDesignSectionRepeater endSheetRepeater = repeaterOnPage.DesignRow.Repeaters[repeaterOnPage.DesignRow.Repeaters.Count - 1];

            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            List<int> intValues = new List<int>();
            List<String> txtValues = new List<String>();
            List<DataGridViewRow> dataGridViewRows = this.dataGridViewInsertNewValues.Rows.Cast<DataGridViewRow>().ToList();

            // if the allow user add rows checked, for default it will add one row to the grid
            // so do not take the last row because that row is emty
            if (this.dataGridViewInsertNewValues.AllowUserToAddRows)
            {
                // Drops the empty new-row line at the end of the grid.
                rows = dataGridViewRows.GetRange(0, this.dataGridViewInsertNewValues.RowCount - 1);
            }
            else
            {
                rows = dataGridViewRows;
            }

            int numOfServerIntGenerated = 0;
            int numOfServerStringGenerated = 0;

            // get the count of the server generated values
            foreach (DataGridViewColumn column in this.dataGridViewInsertNewValues.Columns)
            {
                // Counts server-generated number and string columns separately; other data types
                // and items that are neither fact nor dimension are not counted.
                MetaDataItem item = BrSystemTemplate.Instance.GetMetaDataItem(column.Name);

                if (item is FactItem)
                {
                    if (((FactItem)item).WbValGenInServer)
                    {
                        if (item.Type == Datatype.TypeNumber)
                        {
                            numOfServerIntGenerated++;
                        }
                        else if (item.Type == Datatype.TypeString)
                        {
                            numOfServerStringGenerated++;
                        }
                    }
                }
                else if (item is DimensionItem)
                {
                    if (((DimensionItem)item).WbValGenInServer)
                    {
                        if (item.Type == Datatype.TypeNumber)
                        {
                            numOfServerIntGenerated++;
                        }
                        else if (item.Type == Datatype.TypeString)
                        {
                            numOfServerStringGenerated++;
                        }
                    }
                }
            }

            //Create a list of distinct negative numbers in random order, one per server generated number value of each row
            intValues = GetRandomList(99, 999, numOfServerIntGenerated * rows.Count);
            //and the same as text, one per server generated text value of each row
            txtValues = GetRandomList(99, 999, numOfServerStringGenerated * rows.Count).ConvertAll(x => x.ToString());

            // The counters walk the random lists row by row, taking one value per server-generated
            // column, which matches the list sizes computed above.
            int intValCounter = 0;
            int txtValCounter = 0;

            foreach (DataGridViewRow row in rows)
            {
                //Get all cell values of a row to an array list
                ArrayList rowItems = new ArrayList();
                for (int i = 0; i < this.dataGridViewInsertNewValues.ColumnCount; i++)
                {
                    // Skipping buttons leaves one entry per data column in grid order, including
                    // the sheet column when present.
                    if (row.Cells[i].OwningColumn.Tag != null && row.Cells[i].OwningColumn.Tag.ToString() == "LOV")
                    {
                        continue;
                    }
                    
                    string id = row.Cells[i].OwningColumn.Name;
                    var item = BrSystemTemplate.Instance.GetMetaDataItem(id);
                    FactItem factItem = null;
                    DimensionItem dimItem = null;
                    if (item is FactItem)
                    {
                        factItem = (FactItem)item;
                    }
                    else
                    {
                        dimItem = (DimensionItem)item;
                    }
                    Object value = row.Cells[i].Value;

                    // A dimension item generated on the server takes a temporary value too.
                    if (item is FactItem || (dimItem != null && dimItem.WbValGenInServer))
                    {
                        if (item.Type == Datatype.TypeNumber)
                        {
                            if ((factItem != null && factItem.WbValGenInServer) ||
                                (dimItem != null && dimItem.WbValGenInServer))
                            {
                                // Example: a temporary value of -512 is stored as -512.0.
                                value = Convert.ToDouble(intValues[intValCounter]);

                                intValCounter++;
                            }
                            else
                            {
                                value = Convert.ToDouble(value);
                            }
                        }
                        else if (item.Type == Datatype.TypeString)
                        {
                            if ((factItem != null && factItem.WbValGenInServer) ||
                                (dimItem != null && dimItem.WbValGenInServer))
                            {
                                value = txtValues[txtValCounter];

                                txtValCounter++;
                            }
                            // A string cell left empty is sent as "" rather than null.
                            if (value == null)
                            {
                                value = "";
                            }
                        }
                    }
                    else if (item is DimensionItem)
                    {
                        // Only number dimensions are converted; other dimension values pass
                        // through as entered, possibly null.
                        if (item.Type == Datatype.TypeNumber)
                        {
                            value = Convert.ToDouble(value);
                        }
                    }
                    rowItems.Add(value);
                }
                //Add the ArrayList of all the items for a particuler row
                endSheetRepeater.WbNewRowValueList.Add(rowItems);
            }
        }

        /// <summary>
        /// Each button column sits right after its data column, so the cell one column to the left
        /// in the current row is the one to fill.
        /// </summary>
        private void dataGridViewInsertNewValues_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            int eventColIndex = e.ColumnIndex;
            if (this.dataGridViewInsertNewValues.Columns[eventColIndex].Tag != null &&
                this.dataGridViewInsertNewValues.Columns[eventColIndex].Tag.ToString() == "LOV")
            {
                DataGridViewCell currentCell = this.dataGridViewInsertNewValues.CurrentRow.Cells[eventColIndex - 1];
                this.DisplayLov(currentCell);
            }
        }
    }
}
