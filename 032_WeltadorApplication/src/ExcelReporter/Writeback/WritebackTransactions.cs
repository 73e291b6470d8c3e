/*
 * Implements a Windows Forms dialog that lists the cached dataset rows behind one write-back cell
 * of an Excel report sheet and lets the user add, edit, delete and restore them.
 * LoadTransationEntries must run first: it finds the cell's transaction key, builds the grid
 * columns through FillDatasetFields, fills the rows with FillWritebackTransactions and applies any
 * saved column layout with ReArangeColumns. Each grid row keeps its state in its Tag: an int for a
 * shown dataset row, a WritebackRowCrud value for a row added in the grid, or a one-entry
 * dictionary for a shown row marked deleted. Edits, additions and deletions recompute the affected
 * worksheet cells at once through AggregatValues. CommitChangesToCache copies the grid back into
 * the cached dataset when the window reloads or closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces.ConstructorArgs;
using Weltador.Application.Br.ExcelInterface.Vsto;
using Weltador.Application.ExcelReporter.Lov;
using Weltador.Application.ExcelReporter.Properties;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Weltador.Application.ExcelReporter.ServerAccess;
using Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;

namespace Weltador.Application.ExcelReporter.Writeback
{
    using Weltador.Application.Br.Core;
    using System.Linq;
    using Weltador.Application.Br.Core.Interfaces.ConstructorArgs;
    using System.Text.RegularExpressions;

    /// <summary>
    /// This class provides the user interface for the writeback transactions window
    /// of the plug-in for MS Excel.
    /// </summary>
    public class WritebackTransactions : Form
    {
        /// <summary>
        /// Range the window was opened for; its worksheet receives the aggregated values, and its
        /// row and column choose the transaction key.
        /// </summary>
        private Excel.Range selectedRange = null;        
        /// <summary>
        /// Report sheet that supplies the transaction keys, write-back items and combined criteria;
        /// set on each call to LoadTransationEntries.
        /// </summary>
        private IReportSheet reportSheet = null;
        /// <summary>
        /// Transaction key whose end-user cell matches the selected cell; the keys of its Rows
        /// dictionary are the dataset row indexes shown in the grid.
        /// </summary>
        private IWritebackTransactionCellKey writebackTransactionCellKey = null;
        private ToolTip buttonToolTip = new ToolTip();
        /// <summary>
        /// Cached dataset for the key's DataSetId; grid rows point into its rows by index and grid
        /// columns point into its fields by index.
        /// </summary>
        private IDataSet dataSet = null;
        /// <summary>
        /// Maps each dataset field item to its field index. Lookups by index scan the values with
        /// FirstOrDefault, so an index not present gives a null item.
        /// </summary>
        private Dictionary<MetaDataItem, int> fieldsInDataset = null;
        /// <summary>
        /// Advanced criteria text of the write-back cell; a field whose id occurs anywhere in it as
        /// a substring is treated as a fixed context column.
        /// </summary>
        private string criteria = string.Empty;
        /// <summary>
        /// Meta data item of the write-back item; its field becomes the last grid column, shown in
        /// bold and editable.
        /// </summary>
        private MetaDataItem writebackMetaDataItem = null;
        /// <summary>
        /// LOV dialog, created on first use by DisplayLov and then reused for later lists.
        /// </summary>
        private LovDialog mLovDialog;
        /// <summary>
        /// Field names of the row and column repeaters plus the repeating sheet item id; such
        /// fields are shown read-only and copied into new rows.
        /// </summary>
        private List<String> repeaters = null;
        /// <summary>
        /// Write-back item found at the key's WritebackItemCellKey; it supplies the sign-swap
        /// flags, the design row and column styles and the saved column layout.
        /// </summary>
        private IWriteBackItem writeBackItem = null;

        // Track the default display order of the column in the dataset.
        private List<int> defaultDisplayOrder = null;
        private System.ComponentModel.IContainer components;
        private DataGridView dataGridViewTransations;
        private Panel panel1;
        private Button buttonList;
        private Button buttonDelete;
        private Button buttonAdd;
        private Button buttonPopulate;
        private Button buttonClose;
        private Panel panel2;
        /// <summary>
        /// Images at index 0, 1 and 2 stand for create, update and delete, in the order
        /// InitializeComponent names them and SetCrudIndication reads them.
        /// </summary>
        private ImageList imageListWbRowCrud;
        private Button buttonConfigure;

        /// <summary>
        /// Builds the controls and tool tips; the column configuration button is enabled only when
        /// the server accessor reports design-report access.
        /// </summary>
        public WritebackTransactions()
        {
            this.InitializeComponent();
            this.SetToolTips();
            if (ServerAccessor.Instance.AccessDesignReport)
            {
                this.buttonConfigure.Enabled = true;
            }
            else
            {
                this.buttonConfigure.Enabled = false;
            }
        }

        /// <summary>
        /// This method sets the tool tips to thier appropriate controls.
        /// </summary>
        private void SetToolTips()
        {
            // The populate button carries the undo tool tip because it rebuilds the grid from the
            // cached dataset, throwing away grid-only changes.
            this.buttonToolTip.SetToolTip(this.buttonAdd, Resources.TOOLTIPADDNEW);
            this.buttonToolTip.SetToolTip(this.buttonDelete, Resources.TOOLTIPREMOVE);
            this.buttonToolTip.SetToolTip(this.buttonPopulate, Resources.TOOLTIPUNDO);
            this.buttonToolTip.SetToolTip(this.buttonList, Resources.TOOLTIPLOV);
            this.buttonToolTip.SetToolTip(this.buttonClose, Resources.TOOLTIPCLOSE);
        }

        /// <summary>
        /// Get reference name used for the given design row and column. This will be ignored in the write-back
        /// transaction window.
        /// </summary>
        private List<String> GetRepeatingItems(IDesignRow designRow, IDesignRow designCol)
        {
            // Collects the field names of the repeaters on both design axes; either axis may be
            // null and is then skipped. Duplicates are kept, which does not matter because callers
            // only use Contains.
            var stringList = new List<string>();
            if (designRow != null)
            {
                foreach (var repeater in designRow.Repeaters)
                    stringList.Add(repeater.FieldName);
            }
            if (designCol != null)
            {
                foreach (var repeater in designCol.Repeaters)
                    stringList.Add(repeater.FieldName);
            }

            // On a repeating sheet the sheet's repeating item id is added as well, so that field
            // is also held fixed in the grid.
            if (reportSheet.IsRepeatingSheet)
                stringList.Add(reportSheet.RepeatingItem.Id);

            return stringList;
        }

        private string GetCriteria(CellKey cellKey)
        {
            // Combines the sheet's criteria for the write-back cell's row and column and returns
            // only the advanced criteria text, which FillDatasetFields and buttonAdd_Click search
            // with substring Contains.
            ICriterias combinedCriterias = reportSheet.GetCombinedCriterias(cellKey.RowIndex, cellKey.ColIndex);
            return combinedCriterias.AdvancedCriteria;
        }


        /// <summary>
        /// Reloads the window for the given sheet and selected range and returns false when the
        /// cell has no transaction key or no write-back item. Pending edits of the previous load
        /// are written to the cache first, then the grid is rebuilt from nothing.
        /// </summary>
        public bool LoadTransationEntries(IReportSheet repSheet, Excel.Range range)
        {
            // Moving the current cell to the indicator cell ends any open cell edit and runs its
            // validation before the cache commit reads the cells.
            if (dataGridViewTransations.CurrentCell != null)
            {
                dataGridViewTransations.CurrentCell = dataGridViewTransations.Rows[0].Cells[0];
            }
            // Has to run before the grid is cleared and before the key, dataset and field map are
            // replaced, because it reads the old rows through the old state. On the first load the
            // grid is empty and nothing is written.
            CommitChangesToCache();
            // Delete and undo start disabled; selection changes, edits and additions enable them
            // again.
            buttonDelete.Enabled = false;
            buttonPopulate.Enabled = false;

            this.Text = Resources.TITLEWBTRANSACTION;
            dataGridViewTransations.Rows.Clear();
            dataGridViewTransations.Columns.Clear();

            selectedRange = range;
            reportSheet = repSheet;
            // Only a selected cell with its own transaction key and write-back item can open the
            // window; otherwise the form closes and the caller gets false.
            this.writebackTransactionCellKey = reportSheet.WritebackTransactionCellKeys.Find(x => x.EndUserCellKey.RowIndex == range.Row && x.EndUserCellKey.ColIndex == range.Column);
            if (this.writebackTransactionCellKey == null)
            {
                this.Close();
                return false;
            }

            // Columns must exist before rows are filled, because FillWritebackTransactions writes
            // cells by position following defaultDisplayOrder.
            defaultDisplayOrder = FillDatasetFields();
            if (defaultDisplayOrder == null)
            {
                return false;
            }
            FillWritebackTransactions();

            // Applied after the rows exist; it only changes display index, header text and
            // visibility, so cell positions used elsewhere stay the same.
            ReArangeColumns();

            // With the auto-add option on and no rows to show, a new row is created exactly as if
            // the Add button had been pressed.
            if (ReportController.AutoAddNewTransaction && dataGridViewTransations.RowCount == 0)
            {
                buttonAdd_Click(this.buttonAdd, EventArgs.Empty);
            }

            // Starts editing in the last column of the first row, which is the write-back field
            // column because FillDatasetFields adds it last.
            if (dataGridViewTransations.RowCount > 0)
            {
                dataGridViewTransations.CurrentCell = dataGridViewTransations.Rows[0].Cells[dataGridViewTransations.ColumnCount - 1];
                dataGridViewTransations.CurrentCell.Selected = true;
                dataGridViewTransations.BeginEdit(true);
            }
            return true;
        }

        /// <summary>
        /// Builds all grid columns and returns the dataset field indexes in the order their columns
        /// were added, which after the indicator column is also their grid position. Returns null
        /// after closing the form when the key has no write-back item.
        /// </summary>
        private List<int> FillDatasetFields()
        {
            int wbfieldIndex = -1;
            // The write-back item is looked up by the key's WritebackItemCellKey; when it is
            // missing the form closes and null tells LoadTransationEntries to stop.
            this.writeBackItem = (IWriteBackItem)reportSheet.WriteBackItems[writebackTransactionCellKey.WritebackItemCellKey];
            if (writeBackItem == null)
            {
                this.Close();
                return null;
            }

            this.writebackMetaDataItem = BrSystemTemplate.Instance.GetMetaDataItem(writeBackItem.ItemId);
            // The dataset comes from the execution template's cache by the key's DataSetId; every
            // later read and write of row values goes through this object.
            this.dataSet = BrExecutionTemplate.Instance.CachedDataSets[writebackTransactionCellKey.DataSetId];
            // Field index of the write-back item; it is kept out of the category dictionaries
            // below and added as the final column.
            wbfieldIndex = (int)this.dataSet.Fields[this.writebackMetaDataItem];

            // WbFields maps field index to write-back display order, while the other three map
            // field index to item id and are later sorted by that id.
            Dictionary<int, int> WbFields = new Dictionary<int, int>();
            Dictionary<int, string> DimFields = new Dictionary<int, string>();
            Dictionary<int, string> FactFields = new Dictionary<int, string>();
            Dictionary<int, string> OtherFields = new Dictionary<int, string>();

            repeaters = GetRepeatingItems(writeBackItem.DesignRow, writeBackItem.DesignCol);
            criteria = GetCriteria(writebackTransactionCellKey.WritebackItemCellKey);

            // Copies the dataset's field table into a typed dictionary that every later field
            // lookup in the form uses.
            fieldsInDataset = this.dataSet.Fields.Cast<DictionaryEntry>().ToDictionary(kvp => (MetaDataItem)kvp.Key, kvp => (int)kvp.Value);


            foreach (KeyValuePair<MetaDataItem, int> pair in fieldsInDataset)
            {
                MetaDataItem item = pair.Key;
                int fieldIndxInDataset = pair.Value;
                // Each field item is read as a DimensionItem, or otherwise cast to FactItem, to
                // get its write-back type and display order.
                Writebacktype wbType = 0;
                int wbDisplayOrder = 0;

                if (pair.Key is DimensionItem)
                {
                    wbType = ((DimensionItem)pair.Key).WriteBackType;
                    wbDisplayOrder = ((DimensionItem)pair.Key).WbDisplayOrder;
                }
                else
                {
                    wbType = ((FactItem)pair.Key).WriteBackType;
                    wbDisplayOrder = ((FactItem)pair.Key).WbDisplayOrder;
                }

                // Key items, repeater fields and fields named in the criteria form the fixed
                // group, ordered by their WbDisplayOrder whatever their dimension or fact kind;
                // continue keeps them out of the other groups.
                if (wbType == Writebacktype.KeyItem || this.repeaters.Contains(item.Id) || this.criteria.Contains(item.Id))
                {
                    WbFields.Add(fieldIndxInDataset, wbDisplayOrder);
                    continue;
                }

                // The remaining fields, except the write-back field itself, are split into
                // dimensions, facts with IsFact set, and other fact items.
                if (fieldIndxInDataset != wbfieldIndex)
                {
                    if (pair.Key is DimensionItem)
                    {
                        DimFields.Add(fieldIndxInDataset, ((DimensionItem)pair.Key).Id);
                    }
                    else
                    {
                        FactItem fact = (FactItem)pair.Key;

                        if (fact.IsFact)
                        {
                            FactFields.Add(fieldIndxInDataset, fact.Id);
                        }
                        else
                        {
                            OtherFields.Add(fieldIndxInDataset, fact.Id);
                        }
                    }
                }
            }

            // The fixed group sorts by display order, the other three by item id in plain string
            // order; for example ids "B" and "A" give columns A then B.
            var wbSortedFields = from pair in WbFields orderby pair.Value select pair;
            var sortedDimFields = from pair in DimFields orderby pair.Value select pair;
            var sortedFactFields = from pair in FactFields orderby pair.Value select pair;
            var sortedOtherFields = from pair in OtherFields orderby pair.Value select pair;

            // After the fixed group, columns are added in the order dimensions, other items,
            // facts.
            List<Dictionary<int, string>> displayOrderFields = new List<Dictionary<int, string>>()
                                                               {
                                                                    sortedDimFields.ToDictionary(pair => pair.Key, pair => pair.Value),
                                                                    sortedOtherFields.ToDictionary(pair => pair.Key, pair => pair.Value),
                                                                    sortedFactFields.ToDictionary(pair => pair.Key, pair => pair.Value)
                                                               };

            var defaultDisplayOrderOfColumns = new List<int>();
            // Ids of the write-back group's detail items; a dimension column not among them is
            // made read-only.
            var wbItems = ((IWriteBackItem)reportSheet.WriteBackItems[writebackTransactionCellKey.WritebackItemCellKey]).Group.DetailItems;
            // Column 0 is an image column showing the create, update or delete indicator. It stays
            // frozen at the left, cannot be resized, and its Tag of -1 means it is bound to no
            // dataset field.
            var headerColumn = new DataGridViewImageColumn();

            #region Initial column
            /// Add initial column for Write back new row editor
            /// 
            headerColumn.HeaderText = Resources.MSGWBROWCRUDINDICATOR;
            headerColumn.Name = Resources.MSGWBROWCRUDINDICATOR;
            headerColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            headerColumn.Resizable = DataGridViewTriState.False;
            headerColumn.FillWeight = 30;
            headerColumn.Frozen = true;
            headerColumn.HeaderText = "";
            headerColumn.ReadOnly = true;
            // A fixed 24-pixel width leaves room for one indicator image.
            headerColumn.Width = 24;
            headerColumn.ReadOnly = true;
            headerColumn.Tag = -1;

            dataGridViewTransations.Columns.Add(headerColumn);

            #endregion

            #region Create DataGridView columns
            /// Add write back item columns to form
            /// 
            foreach (var pair in wbSortedFields)
            {
                // Reverse lookup from field index to item by scanning the dictionary values.
                MetaDataItem item = fieldsInDataset.FirstOrDefault(x => x.Value == pair.Key).Key;
                // Columns are named "Column" plus the field index, for example Column7, and the
                // Tag keeps the field index that all later cell-to-field mapping reads.
                int columnId = dataGridViewTransations.Columns.Add("Column" + pair.Key, item.ItemName);
                dataGridViewTransations.Columns[columnId].Tag = pair.Key;
                dataGridViewTransations.Columns[columnId].DefaultCellStyle.ForeColor = Color.DodgerBlue;
                // Fixed-group columns are blue and read-only because their values define the
                // context of each row.
                dataGridViewTransations.Columns[columnId].ReadOnly = true;
                if (item.Type == Datatype.TypeNumber)
                {
                    dataGridViewTransations.Columns[columnId].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }

                // Field indexes are recorded in exactly the order columns are added, so position i
                // in the returned list is grid column i + 1.
                defaultDisplayOrderOfColumns.Add(pair.Key);
            }

            /// Add other or referenced items
            /// 
            foreach (Dictionary<int, string> sortedItems in displayOrderFields)
            {
                foreach (var pair in sortedItems)
                {
                    MetaDataItem item = fieldsInDataset.FirstOrDefault(x => x.Value == pair.Key).Key;
                    int columnId = dataGridViewTransations.Columns.Add("Column" + pair.Key, item.ItemName);
                    dataGridViewTransations.Columns[columnId].Tag = pair.Key;

                    // Dimensions that are not detail items of the write-back group are shown blue
                    // and read-only; facts and detail dimensions stay editable.
                    if (item is DimensionItem && !wbItems.Contains(item.Id))
                    {
                        dataGridViewTransations.Columns[columnId].DefaultCellStyle.ForeColor = Color.DodgerBlue;
                        dataGridViewTransations.Columns[columnId].ReadOnly = true;
                    }

                    if (item.Type == Datatype.TypeNumber)
                    {
                        dataGridViewTransations.Columns[columnId].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }

                    defaultDisplayOrderOfColumns.Add(pair.Key);
                }
            }

            // When the write-back field was found, it is added last in bold, and the window title
            // gets the name of the selected cell.
            if (wbfieldIndex > -1)
            {
                int columnId = dataGridViewTransations.Columns.Add("Column" + wbfieldIndex, writebackMetaDataItem.ItemName);
                dataGridViewTransations.Columns[columnId].Tag = wbfieldIndex;
                dataGridViewTransations.Columns[columnId].DefaultCellStyle.Font = new Font(DefaultFont, FontStyle.Bold);

                if (writebackMetaDataItem.Type == Datatype.TypeNumber)
                {
                    dataGridViewTransations.Columns[columnId].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }

                defaultDisplayOrderOfColumns.Add(wbfieldIndex);

                // ToCellName is given the column first and the row second.
                this.Text += String.Format(" - [Cell:{0}]", ReportController.ToCellName(this.selectedRange.Column, this.selectedRange.Row));
            }
            #endregion

            return defaultDisplayOrderOfColumns;
        }

        /// <summary>
        /// This method sets the CRUD indicator image and tool tip of the given row.
        /// </summary>
        private void SetCrudIndication(WritebackRowCrud crud, DataGridViewRow row)
        {
            // Only cell 0 of the row is changed; any crud value other than the three handled ones
            // leaves it as it was.
            switch (crud)
            {
                case WritebackRowCrud.Create:
                    row.Cells[0].Value = imageListWbRowCrud.Images[0];
                    row.Cells[0].ToolTipText = Resources.TOOLTIPCREATE;
                    break;

                case WritebackRowCrud.Update:
                    row.Cells[0].Value = imageListWbRowCrud.Images[1];
                    row.Cells[0].ToolTipText = Resources.TOOLTIPUPDATE;
                    break;

                case WritebackRowCrud.Delete:
                    row.Cells[0].Value = imageListWbRowCrud.Images[2];
                    row.Cells[0].ToolTipText = Resources.TOOLTIPDELETE;
                    break;
            }

            return;
        }

        /// <summary>
        /// Sets write back transactions
        /// 
        /// </summary>
        public void FillWritebackTransactions()
        {
            // Adds one grid row per key row, skipping rows whose previous state is Delete. rowId
            // counts only the grid rows actually added, so it can be lower than the dataset index
            // kept in the row Tag.
            Dictionary<int, int> rowList = this.writebackTransactionCellKey.Rows;
            int rowId = 0;
            int wbColumnId = -1;

            // Inverse map from field index to item, used to find each column's data type.
            Dictionary<int, MetaDataItem> fields = this.dataSet.Fields.Cast<DictionaryEntry>().ToDictionary(kvp => (int)kvp.Value, kvp => (MetaDataItem)kvp.Key);

            foreach (int index in rowList.Keys)
            {
                int otherFieldId;

                if (this.dataSet.Rows[index].PreviousWritebackRowCrud == WritebackRowCrud.Delete)
                {
                    continue;
                }

                dataGridViewTransations.Rows.Add();
                // The grid row keeps its dataset row index as an int Tag; CommitChangesToCache,
                // validation and delete all branch on that type.
                this.dataGridViewTransations.Rows[rowId].Tag = index;

                #region update Crud image
               
                  // Rows that are dirty or not in plain Update state get an indicator image and a
                  // true Tag on cell 0, and Delete rows are struck through and read-only.
                  // Otherwise the indicator column's NullValue is cleared so the empty cell shows
                  // no placeholder image.
                  if (this.dataSet.Rows[index].IsDirty || this.dataSet.Rows[index].WritebackRowCrud != WritebackRowCrud.Update)
                {
                    this.SetCrudIndication(this.dataSet.Rows[index].WritebackRowCrud, dataGridViewTransations.Rows[rowId]);
                    this.dataGridViewTransations.Rows[rowId].Cells[0].Tag = true;
                    if (this.dataSet.Rows[index].WritebackRowCrud == WritebackRowCrud.Delete)
                    {
                        this.dataGridViewTransations.Rows[rowId].DefaultCellStyle.Font = new Font(this.Font, FontStyle.Strikeout);
                        this.dataGridViewTransations.Rows[rowId].ReadOnly = true;
                    }
                }
                else
                {
                    ((DataGridViewImageColumn)this.dataGridViewTransations.Columns[0]).DefaultCellStyle.NullValue = null;
                }

                #endregion

                /// Find the column index of the column that will be aggregated
                otherFieldId = fieldsInDataset.FirstOrDefault(x => x.Key.Id == writebackTransactionCellKey.DisplayItemId).Value;

                // Finds the grid column of the display item; its index is compared with cellIndex
                // below, which works because cellIndex follows column creation order from 1.
                var columnit = dataGridViewTransations.Columns.OfType<DataGridViewColumn>().FirstOrDefault(x => (int)x.Tag == otherFieldId);
                if (columnit != null)
                {
                    wbColumnId = columnit.Index;
                }
                // Cell 0 is the indicator, so values start at cell 1 and advance with
                // defaultDisplayOrder, matching the order in which FillDatasetFields added the
                // columns.
                int cellIndex = 1;

                /// Insert dataset values to column according to their default display order
                /// 
                foreach (int id in this.defaultDisplayOrder)
                {
                    MetaDataItem item = fields[id];

                    // The display item's number is turned into its report display value with the
                    // item's sign-swap flags; CommitChangesToCache builds the same object with
                    // false and stores DbValue, so the two calls form a pair. Date fields held as
                    // numbers are shown as short dates; anything else is copied as is.
                    if (this.dataSet.Rows[index].DataRow[id] is double && wbColumnId == cellIndex)
                    {
                        double doubleValue = (double)this.dataSet.Rows[index].DataRow[id];
                        WritebackNumericValue wbNumericValue = new WritebackNumericValue(doubleValue, writeBackItem.SwapNumericSignReport, writeBackItem.SwapNumericSignWriteback, true);
                        
                        dataGridViewTransations.Rows[rowId].Cells[cellIndex++].Value = wbNumericValue.ReportDisplayValue;
                    }
                    else if (this.dataSet.Rows[index].DataRow[id] is double && item.Type == Datatype.TypeDate)
                    {
                        dataGridViewTransations.Rows[rowId].Cells[cellIndex++].Value = this.ConvertOADateToShortDateStringForDisplaying((double)this.dataSet.Rows[index].DataRow[id]);
                    }
                    else
                    {
                        dataGridViewTransations.Rows[rowId].Cells[cellIndex++].Value = this.dataSet.Rows[index].DataRow[id];
                    }
                }

                rowId++;
            }
        }


        /// <summary>
        /// Find dim items belong dim source from other wb item
        /// </summary>
        /// <param name="dimItems"></param>
        /// <param name="wbKeys"></param>
        private void FindDimItemsFromSameSource(ref Dictionary<int, string> dimItems, ref Dictionary<int, int> wbKeys)
        {
            // Moves each dimension field whose parent item matches the parent of a dimension field
            // in wbKeys over into wbKeys, giving it that field's display order. For example, field
            // 3 with parent P and wbKeys entry field 1 of parent P with order 2 leaves dimItems
            // and enters wbKeys with order 2. The first match wins, and changes are applied after
            // the loops because both dictionaries are being enumerated.
            var filtered = new Dictionary<int, int>();
            var removeTmpKey = new List<int>();

            foreach (var dimpair in dimItems)
            {
                // Every field in dimItems needs a Parent item, whose Id is compared below.
                MetaDataItem grandParentDimDimitem = fieldsInDataset.FirstOrDefault(x => x.Value == dimpair.Key).Key;
                string strDimParent = grandParentDimDimitem.Parent.Id;

                foreach (var wbpair in wbKeys)
                {
                    var dimitem = fieldsInDataset.FirstOrDefault(x => x.Value == wbpair.Key).Key;

                    // Only dimension entries of wbKeys can pass on their display order.
                    if (dimitem is DimensionItem)
                    {
                        string strSourceDim = dimitem.Parent.Id;
                        if (strDimParent == strSourceDim && !filtered.ContainsKey(dimpair.Key))
                        {
                            filtered.Add(dimpair.Key, wbpair.Value);
                            removeTmpKey.Add(dimpair.Key);
                        }
                    }
                }
            }

            foreach (var pair in filtered)
            {
                wbKeys.Add(pair.Key, pair.Value);
            }

            foreach (var intkey in removeTmpKey)
            {
                dimItems.Remove(intkey);
            }
        }

        /// <summary>
        /// Rebuilds the grid from the cached dataset, dropping grid-only additions and deletions
        /// not yet committed, then recomputes the worksheet cells of the display item and of each
        /// referenced item. Unlike FillWritebackTransactions it maps cells through each column Tag,
        /// so it does not depend on column order.
        /// </summary>
        private void buttonPopulate_Click(object sender, EventArgs e)
        {
            dataGridViewTransations.Rows.Clear();
            Dictionary<int, int> rowList = this.writebackTransactionCellKey.Rows;
            int rowId = 0;
            Dictionary<int, MetaDataItem> fields = this.dataSet.Fields.Cast<DictionaryEntry>().ToDictionary(kvp => (int)kvp.Value, kvp => (MetaDataItem)kvp.Key);

            foreach (int index in rowList.Keys)
            {
                // Rows whose PreviousWritebackRowCrud is Delete stay hidden, as on load.
                if (this.dataSet.Rows[index].PreviousWritebackRowCrud == WritebackRowCrud.Delete)
                {
                    continue;
                }

                dataGridViewTransations.Rows.Add();
                this.dataGridViewTransations.Rows[rowId].Tag = index;
                foreach (DataGridViewColumn column in dataGridViewTransations.Columns)
                {
                    if (column.Index == 0)
                    {
                        // The indicator is set by the same rule as on load: dirty rows or rows not
                        // in plain Update state get an image, and Delete rows are struck through
                        // and read-only.
                        if (this.dataSet.Rows[index].IsDirty || this.dataSet.Rows[index].WritebackRowCrud != WritebackRowCrud.Update)
                        {
                            this.SetCrudIndication(this.dataSet.Rows[index].WritebackRowCrud, dataGridViewTransations.Rows[rowId]);
                            if (this.dataSet.Rows[index].WritebackRowCrud == WritebackRowCrud.Delete)
                            {
                                this.dataGridViewTransations.Rows[rowId].DefaultCellStyle.Font = new Font(this.Font, FontStyle.Strikeout);
                                this.dataGridViewTransations.Rows[rowId].ReadOnly = true;
                            }
                        }
                    }
                    else
                    {
                        // Date fields are cast straight to double here, so the cached value of a
                        // date column has to be an OLE Automation number.
                        if (fields[(int)column.Tag].Type == Datatype.TypeDate)
                            dataGridViewTransations.Rows[rowId].Cells[column.Index].Value = this.ConvertOADateToShortDateStringForDisplaying((double)this.dataSet.Rows[index].DataRow[(int)column.Tag]);
                        else
                            dataGridViewTransations.Rows[rowId].Cells[column.Index].Value = this.dataSet.Rows[index].DataRow[(int)column.Tag];
                    }
                }
                rowId++;
            }
            // For the display item, restored values are compared with the previous row data to
            // decide whether the worksheet cell keeps its changed-value style.
            IEnumerable<DataGridViewColumn> columnsLinq = this.dataGridViewTransations.Columns.OfType<DataGridViewColumn>();
            int fieldIndex = this.fieldsInDataset.FirstOrDefault(x => x.Key.Id == this.writebackTransactionCellKey.DisplayItemId).Value;
            DataGridViewColumn columnit = columnsLinq.FirstOrDefault(x => (int)x.Tag == fieldIndex);
            if (columnit != null)
            {
                bool valueChanged = this.IsValueChanged(columnit.Index, fieldIndex);
                this.writebackTransactionCellKey.CellFormatChanged = valueChanged;
                this.AggregatValues(columnit.Index, valueChanged, writebackTransactionCellKey);
            }

            // Each other write-back item referenced by this cell has its own transaction key at
            // another worksheet cell, and gets its own change flag and aggregate.
            foreach (var otherItem in writebackTransactionCellKey.OtherWbItemCellReferences)
            {
                fieldIndex = fieldsInDataset.FirstOrDefault(x => x.Key.Id == otherItem.Key).Value;
                columnit = columnsLinq.FirstOrDefault(x => (int)x.Tag == fieldIndex);
                if (columnit != null)
                {
                    bool valueChanged = this.IsValueChanged(columnit.Index, fieldIndex);
                    // The referenced item's key is the one whose end-user cell equals the stored
                    // CellKey.
                    IWritebackTransactionCellKey otherItemTransactionCellKey = reportSheet.WritebackTransactionCellKeys.FirstOrDefault(x => x.EndUserCellKey.Equals(otherItem.Value));
                    otherItemTransactionCellKey.CellFormatChanged = valueChanged;
                    this.AggregatValues(columnit.Index, valueChanged, otherItemTransactionCellKey);
                }
            }

            // After a rebuild there is nothing left to undo until the next change.
            this.buttonPopulate.Enabled = false;
        }

        private void WbTransations_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so the form sees Escape before its child
            // controls do.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }


        private void WbTransations_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing writes the grid into the cache, the same step a reload performs before
            // clearing the grid.
            this.CommitChangesToCache();
        }

        /// <summary>
        /// Write any changes to the write back rows to the DataSetRow cache.
        /// </summary>
        /// 
        private void CommitChangesToCache()
        {
            // Pushes an open cell edit into the cell value before any values are read.
            this.dataGridViewTransations.CommitEdit(DataGridViewDataErrorContexts.Commit);

            // Each grid row is handled by the type of its Tag: int for a shown dataset row,
            // WritebackRowCrud for a row added in the grid, and a one-entry dictionary for a shown
            // row marked deleted.
            foreach (DataGridViewRow row in this.dataGridViewTransations.Rows)
            {
                if (row.Tag is int)
                {
                    int rowIndex = (int)row.Tag;

                    foreach (DataGridViewColumn column in this.dataGridViewTransations.Columns)
                    {
                        // Column 0 has Tag -1, so this cast succeeds, and the column is then
                        // skipped by the index test.
                        int fieldIndex = (int)column.Tag;

                        /// exclude update/delete/new column
                        if (column.Index != 0)
                        {
                            var item = fieldsInDataset.FirstOrDefault(x => x.Value == fieldIndex);
                            // Numeric fact values of the display item or of a referenced
                            // write-back item are turned back from display value into the stored
                            // value; the cell value must be non-null because ToString is called on
                            // it.
                            if (item.Key is FactItem && ((FactItem)item.Key).Type == Datatype.TypeNumber)
                            {
                                if (item.Key.Id == writebackTransactionCellKey.DisplayItemId || writebackTransactionCellKey.OtherWbItemCellReferences.ContainsKey(item.Key.Id))
                                {
                                    double doubleValue = Convert.ToDouble(row.Cells[column.Index].Value.ToString());
                                    WritebackNumericValue wbNumericValue = new WritebackNumericValue(doubleValue, writeBackItem.SwapNumericSignReport, writeBackItem.SwapNumericSignWriteback, false);
                                    this.dataSet.Rows[rowIndex].DataRow[fieldIndex] = wbNumericValue.DbValue;
                                    continue;
                                }
                            }

                            // Non-empty date strings are parsed back into OLE Automation numbers;
                            // empty dates and all other fields are stored as the cell object.
                            if (item.Key.Type == Datatype.TypeDate && !String.IsNullOrEmpty((String)row.Cells[column.Index].Value))
                                this.dataSet.Rows[rowIndex].DataRow[fieldIndex] = ConvertShortDateStringToOADateForCaching((String)row.Cells[column.Index].Value);
                            else
                                this.dataSet.Rows[rowIndex].DataRow[fieldIndex] = row.Cells[column.Index].Value;
                        }
                    }

                    // The key's format flag becomes true once any of its rows is dirty and is not
                    // cleared here.
                    this.writebackTransactionCellKey.CellFormatChanged = this.writebackTransactionCellKey.CellFormatChanged || this.dataSet.Rows[rowIndex].IsDirty;
                }
                else if (row.Tag is WritebackRowCrud)
                {
                    #region Cache new rows
                    //Add new rows to the cache
                    object[] dataRow = new object[this.dataGridViewTransations.ColumnCount];

                    // Values are placed in the new array at their field index, not at their grid
                    // column index.
                    foreach (DataGridViewColumn column in this.dataGridViewTransations.Columns)
                    {
                        if (column.Index != 0)
                        {
                            int fieldIndex = (int)column.Tag;
                            var item = fieldsInDataset.FirstOrDefault(x => x.Value == fieldIndex);

                            if (item.Key is FactItem && ((FactItem)item.Key).Type == Datatype.TypeNumber)
                            {
                                /// Convert the value only for the report display item or other widgets
                                if ((item.Key.Id == this.writebackTransactionCellKey.DisplayItemId ||
                                     this.writebackTransactionCellKey.OtherWbItemCellReferences.ContainsKey(item.Key.Id)))
                                {
                                    double doubleValue = Convert.ToDouble(row.Cells[column.Index].Value.ToString());
                                    WritebackNumericValue wbNumericValue = new WritebackNumericValue(doubleValue, writeBackItem.SwapNumericSignReport, writeBackItem.SwapNumericSignWriteback, false);
                                    dataRow[fieldIndex] = wbNumericValue.DbValue;

                                    continue;
                                }
                            }

                            if (item.Key.Type == Datatype.TypeDate && !String.IsNullOrEmpty((String)row.Cells[column.Index].Value))
                                dataRow[fieldIndex] = ConvertShortDateStringToOADateForCaching((String)row.Cells[column.Index].Value);
                            else
                                dataRow[fieldIndex] = row.Cells[column.Index].Value;
                        }
                    }

                    // The added row becomes the dataset's last row, so its index is RowCount - 1;
                    // that index is entered with value 1 into this key and into the key of every
                    // referenced item.
                    this.dataSet.AddRow(dataRow, (WritebackRowCrud)row.Tag);
                    this.writebackTransactionCellKey.Rows.Add(this.dataSet.RowCount - 1, 1);

                    /// add reference in other cell references
                    writebackTransactionCellKey.OtherWbItemCellReferences.Values.ToList().ForEach(x => reportSheet.WritebackTransactionCellKeys.Find(y => y.EndUserCellKey.RowIndex == x.RowIndex && y.EndUserCellKey.ColIndex == x.ColIndex).Rows.Add(this.dataSet.RowCount - 1, 1));

                    this.writebackTransactionCellKey.CellFormatChanged = (this.writebackTransactionCellKey.CellFormatChanged ? true : true);
                    #endregion
                }
                else if (row.Tag is Dictionary<int, WritebackRowCrud>)
                {
                    #region Cache Delete & Update Rows
                    // The dictionary holds one entry, the dataset row index and the Delete state
                    // set in buttonDelete_Click, and that state is written to the cached row.
                    Dictionary<int, WritebackRowCrud> crudRow = (Dictionary<int, WritebackRowCrud>)row.Tag;
                    int rowNbr = crudRow.Keys.First();
                    WritebackRowCrud crud = crudRow[rowNbr];

                    /// Delete operation should be changed if set deleted in transaction data grid previously
                    /// Persist deletion in cache
                    this.dataSet.Rows[rowNbr].WritebackRowCrud = crud;

                    this.writebackTransactionCellKey.CellFormatChanged = (this.writebackTransactionCellKey.CellFormatChanged ? true : true);
                    #endregion
                }
            }

        }

        /// <summary>
        /// Only number items are checked: text that Double.TryParse rejects under the current
        /// culture shows an error and returns false. For example "abc" fails, while "12.5" passes
        /// under a culture that uses a period for decimals.
        /// </summary>
        private bool ValidateDataType(MetaDataItem meaDataItem, String value)
        {
            double result;

            if (meaDataItem.Type == Datatype.TypeNumber && !Double.TryParse(value, out result))
            {
                MessageBox.Show(Resources.MSGPARAMINVALIDNUMBERFMT, Resources.MSGAPPLICATIONNAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// A shown dataset row whose previous state is Create may not be changed here: the user
        /// gets an error and false comes back. Grid-only rows and all other dataset rows pass.
        /// </summary>
        private bool ValidateNewRecord(DataGridViewRow row)
        {
            if (row.Tag is int && this.dataSet.Rows[(int)row.Tag].PreviousWritebackRowCrud == WritebackRowCrud.Create)
            {
                MessageBox.Show(Resources.MSGVALIDATEMODIFYNEWWBTRANSROW, Resources.MSGAPPLICATIONNAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Writes the aggregate of one grid column as a formula into the worksheet cell of the
        /// given key, then sets that cell's format. A protected sheet is force-unprotected before
        /// the write, and ForcedProtect runs afterwards when IsProtectionSet reports protection.
        /// </summary>
        private void AggregatValues(int colId, Boolean valuesChanged, IWritebackTransactionCellKey wbTransCellKey)
        {
            // The target cell is the key's end-user cell on the selected range's worksheet, not
            // the selected range itself, so referenced items update their own cells.
            Excel.Range range = selectedRange.Worksheet.Cells[wbTransCellKey.EndUserCellKey.RowIndex, wbTransCellKey.EndUserCellKey.ColIndex] as Excel.Range;
            Excel.Worksheet activeSheet = selectedRange.Parent as Excel.Worksheet;
            object missing = Type.Missing;
            if (ProtectionUtil.IsProtectionSet(new ExcelWorksheet(activeSheet)))
            {
                ProtectionUtil.ForcedUnprotect(new ExcelWorksheet(activeSheet));
            }
            // The column Tag gives the dataset field, whose item type chooses between a sum and a
            // text result.
            int fieldId = (int)dataGridViewTransations.Columns[colId].Tag;
            MetaDataItem mdItem = fieldsInDataset.FirstOrDefault(x => x.Value == fieldId).Key;

            // For numbers the sum skips rows marked deleted in the grid and shown rows whose
            // cached state is Delete; for example values 10, -2.5 and a deleted 4 give =7.5.
            if (mdItem.Type == Datatype.TypeNumber)
            {
                double sum = 0;

                foreach (DataGridViewRow row in dataGridViewTransations.Rows)
                {
                    if (mdItem.Type == Datatype.TypeNumber && !(row.Tag is Dictionary<int, WritebackRowCrud>) && (!(row.Tag is int) || this.dataSet.Rows[(int)row.Tag].WritebackRowCrud != WritebackRowCrud.Delete))
                    {
                        sum += Convert.ToDouble(row.Cells[colId].Value);
                    }
                }
                wbTransCellKey.CellValueChanged = true;
                range.FormulaLocal =  "=" + sum.ToString(); 
            }
            else
            {
                wbTransCellKey.CellValueChanged = true;
                // No rows write empty text. One row writes its text as a string formula. Several
                // rows write the first and last row values joined by a hyphen: rows "A", "B", "C"
                // give ="A-C".
                if (dataGridViewTransations.Rows.Count == 0)
                {
                    range.FormulaLocal = "=\"\"";
                }
                else if (dataGridViewTransations.Rows.Count == 1)
                {
                    range.FormulaLocal = String.Format("=\"{0}\"",dataGridViewTransations.Rows[0].Cells[colId].Value);
                }
                else
                {
                    range.FormulaLocal = String.Format("=\"{0}-{1}\"",dataGridViewTransations.Rows[0].Cells[colId].Value, dataGridViewTransations.Rows[dataGridViewTransations.Rows.Count - 1].Cells[colId].Value);
                }
            }

            // Formatting follows the value, so a changed cell and a restored cell end up with
            // different styles.
            ChangeExcelCellFormat(valuesChanged, wbTransCellKey);

            if (ProtectionUtil.IsProtectionSet(new ExcelWorksheet(activeSheet)))
            {
                ProtectionUtil.ForcedProtect(new ExcelWorksheet(activeSheet));
            }
        }

        /// <summary>
        /// When change is true, the style of the design row, or else of the design column, is
        /// applied if that axis skips grouping and names a cell style. When false and the key's
        /// format flag is clear, the formats of the write-back cell on the design sheet are pasted
        /// onto the target cell.
        /// </summary>
        private void ChangeExcelCellFormat(Boolean change, IWritebackTransactionCellKey wbTransCellKey)
        {
            /// Set default format to the selected cells if user changed the value
            /// this method only change style format since cell values are not updated here
            /// 
            Excel.Range range = selectedRange.Parent.Cells[wbTransCellKey.EndUserCellKey.RowIndex, wbTransCellKey.EndUserCellKey.ColIndex] as Excel.Range;

            if (change)
            {
                //if row/col skip grouping and has style...
                if (writeBackItem.DesignRow != null && writeBackItem.DesignRow.SkipGroupBy && !String.IsNullOrEmpty(writeBackItem.DesignRow.CellStyle))
                {
                    range.Style = writeBackItem.DesignRow.CellStyle;
                }
                else if (writeBackItem.DesignCol != null && writeBackItem.DesignCol.SkipGroupBy && !String.IsNullOrEmpty(writeBackItem.DesignCol.CellStyle))
                {
                    range.Style = writeBackItem.DesignCol.CellStyle;
                }
            }
            else
            {
                if (!wbTransCellKey.CellFormatChanged)
                {
                    // Excel events are switched off during copy and paste, and the earlier setting
                    // is put back both on success and in the catch.
                    bool enableEvents = ReportController.Application.EnableEvents;
                    try
                    {
                        ReportController.Application.EnableEvents = false;

                        /// Copy cell style from hidden cell on this sheet and apply to the nonedited cells
                        Excel.Range srcRange = (reportSheet.ExcelDesignSheet.ContextObject as Excel.Worksheet).Cells[wbTransCellKey.WritebackItemCellKey.RowIndex, wbTransCellKey.WritebackItemCellKey.ColIndex] as Excel.Range;
                        // Copy places the source cell on the clipboard, from which PasteSpecial
                        // takes the formats only.
                        srcRange.Copy(System.Type.Missing);
                        range.PasteSpecial(Excel.XlPasteType.xlPasteFormats, Excel.XlPasteSpecialOperation.xlPasteSpecialOperationNone, false, false);
                        // The COM reference to the source cell is released once the paste is done.
                        if(srcRange != null)
                            Marshal.ReleaseComObject(srcRange);
                        srcRange = null;
                        ReportController.Application.EnableEvents = enableEvents;
                    }
                    catch { ReportController.Application.EnableEvents = enableEvents; }
                }
            }
        }

        /// <summary>
        /// Validates an edited cell, commits it, marks the row as updated and refreshes the
        /// worksheet value of the edited item. Header rows, column 0, read-only cells and text
        /// equal to the stored value return at once; a null stored value always counts as a change.
        /// </summary>
        private void dataGridViewTransations_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            int rowId = e.RowIndex;
            int colId = e.ColumnIndex;
            bool executeAggregatedCall = false;

            if (rowId >= 0 && colId >= 1)
            {
                if (dataGridViewTransations.Rows[rowId].Cells[colId].ReadOnly)
                    return;

                if (dataGridViewTransations.Rows[rowId].Cells[colId].Value != null && e.FormattedValue.ToString() == dataGridViewTransations.Rows[rowId].Cells[colId].Value.ToString())
                    return;

                /// If validation succeeded, then calculate the aggregated value according to the last column value changed.                
                executeAggregatedCall = colId == dataGridViewTransations.ColumnCount - 1;

                // The column Tag maps the cell back to its dataset field and item.
                int fieldId = (int)dataGridViewTransations.Columns[colId].Tag;
                MetaDataItem meaDataItem = fieldsInDataset.FirstOrDefault(x => x.Value == fieldId).Key;
                var currentValue = dataGridViewTransations.Rows[rowId].Cells[colId].Value;

                // CancelEdit restores the previous cell value, and since e.Cancel is not set,
                // focus is free to leave the cell.
                if (!ValidateNewRecord(dataGridViewTransations.Rows[rowId]))
                {
                    dataGridViewTransations.CancelEdit();
                    return;
                }

                if (!ValidateDataType(meaDataItem, e.FormattedValue.ToString()))
                {
                    dataGridViewTransations.CancelEdit();
                    return;
                }

                // Committed here so that IsValueChanged and AggregatValues read the new value.
                this.dataGridViewTransations.CommitEdit(DataGridViewDataErrorContexts.Commit);

                if (dataGridViewTransations.Rows[rowId].Tag is int)
                {
                    /// Change CRUD image in UI only and latest changes will be cached on row cloning
                    IDataSetRow dataSetRow = this.dataSet.Rows[(int)dataGridViewTransations.Rows[rowId].Tag];
                    dataSetRow.Clone();

                    // For a shown dataset row, the Update indicator is applied only when the
                    // cached state is Update.
                    if (dataSetRow.WritebackRowCrud == WritebackRowCrud.Update)
                    {
                        /// change crud image for existing records if route edit existing transactions.
                        dataGridViewTransations.Rows[rowId].Cells[0].Value = imageListWbRowCrud.Images[1];
                        dataGridViewTransations.Rows[rowId].Cells[0].ToolTipText = Resources.TOOLTIPUPDATE;
                    }
                }

                /// Check whether new value differs from existing one
                Boolean valueChanged = this.IsValueChanged(colId, fieldId);
                /// Set indicator for CellFormat changed
                writebackTransactionCellKey.CellFormatChanged = valueChanged;
                // In other columns the worksheet is updated for this cell's display item, or
                // through OtherWbItemCellReferences for the referenced cell; edits to any other
                // field do not touch the worksheet.
                if (executeAggregatedCall)
                {
                    if ((meaDataItem.Id == this.writebackTransactionCellKey.DisplayItemId))
                    {
                        this.AggregatValues(colId, valueChanged, writebackTransactionCellKey);
                    }
                }
                else
                {
                    /// item association should not depend on datatype of the dataset field
                    MetaDataItem fieldItem = fieldsInDataset.FirstOrDefault(x => x.Value == (int)this.dataGridViewTransations.Columns[colId].Tag).Key;
                    if (fieldItem.Id == this.writebackTransactionCellKey.DisplayItemId)
                    {
                        this.AggregatValues(colId, valueChanged, writebackTransactionCellKey);
                    }
                    else if (writebackTransactionCellKey.OtherWbItemCellReferences.ContainsKey(fieldItem.Id))
                    {
                        // The referenced item's key is found through its end-user cell, gets its
                        // own change flag, and its own cell is recomputed from this same column.
                        CellKey cellKey = writebackTransactionCellKey.OtherWbItemCellReferences[fieldItem.Id];
                        IWritebackTransactionCellKey otherItemTransactionCellKey = reportSheet.WritebackTransactionCellKeys.FirstOrDefault(x => x.EndUserCellKey.Equals(cellKey));
                        otherItemTransactionCellKey.CellFormatChanged = valueChanged;

                        this.AggregatValues(colId, valueChanged, otherItemTransactionCellKey);
                    }
                }

                // An edit gives the undo button something to restore.
                this.buttonPopulate.Enabled = true;
            }
        }

        /// <summary>
        /// Check whether a cell value in the grid differs from one in dataset
        /// </summary>
        /// <param name="dataSetRow"></param>
        /// <param name="fieldId"></param>
        /// <param name="value"></param>
        private bool DatagridCellValueChanged(IDataSetRow dataSetRow, int fieldId, object value)
        {
            /// Compare nonprevious data when accessing the current element is populated saved already
            /// implies that cell value is not changed within window.
            /// 
            Object[] dataRow = dataSetRow.PreviousDataRow == null ? dataSetRow.DataRow : dataSetRow.PreviousDataRow;
            // Numbers are compared as doubles so that typed text such as "5" equals a cached 5.0;
            // other values use Equals on the cached object.
            if (this.fieldsInDataset.FirstOrDefault(x => x.Value == fieldId).Key.Type == Datatype.TypeNumber)
            {
                value = Convert.ToDouble(value);
            }

            return !dataRow[fieldId].Equals(value);
        }

        /// <summary>
        /// Returns true as soon as a grid row is grid-only, is not in Update state, or has a cell
        /// that differs from the row's stored values. An empty grid counts as unchanged.
        /// </summary>
        private bool IsValueChanged(int colIndex, int fieldId)
        {
            MetaDataItem meaDataItem = fieldsInDataset.FirstOrDefault(x => x.Value == fieldId).Key;
            if (this.dataGridViewTransations.Rows.Count == 0)
            {
                return false;
            }

            foreach (DataGridViewRow row in dataGridViewTransations.Rows)
            {
                if (!(row.Tag is int))
                {
                    return true;
                }

                IDataSetRow dataSetRow = this.dataSet.Rows[(int)row.Tag];
                if (dataSetRow.WritebackRowCrud != WritebackRowCrud.Update)
                {
                    return true;
                }

                // PreviousDataRow is compared when it is set, otherwise the current DataRow.
                Object[] dataRow = dataSetRow.PreviousDataRow == null ? dataSetRow.DataRow : dataSetRow.PreviousDataRow;

                Object value = row.Cells[colIndex].Value;
                /// convert value to double for accurate compare operation in numeric values
                if (meaDataItem.Type == Datatype.TypeNumber)
                {
                    value = Convert.ToDouble(value);
                }

                if (!dataRow[fieldId].Equals(value))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a write-back row the way the sheet would produce it for this key's row and column
        /// sections; buttonAdd_Click uses it to seed a new row when the grid is empty. Field values
        /// come from the group's GetWriteBackValue on a VirtualSheet over the report's Excel sheet.
        /// </summary>
        private IWriteBackRow GetWritebackRow()
        {
            VirtualSheet tmpSheet = new VirtualSheet(new ExcelWorksheet(BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(this.reportSheet.SheetName).ContextObject as Excel.Worksheet), false, -1, -1, false);
            var rowSection = writebackTransactionCellKey.RowSection;
            var colSection = writebackTransactionCellKey.ColSection;

            // A write-back dataset is created for the item's group, and FindTransactionRowsExists
            // is run against the report sheet before any values are gathered.
            IWriteBackDataSet dataSet = CoreUtil.CreateObject(typeof(IWriteBackDataSet), new WriteBackDataSetConstructorArgs(this.writeBackItem.Group)) as IWriteBackDataSet;
            dataSet.FindTransactionRowsExists(this.reportSheet);

            IWriteBackRow wbRow = CoreUtil.CreateObject(typeof(IWriteBackRow), new WriteBackRowConstructorArgs(dataSet)) as IWriteBackRow;
            String dynamicReference = null;
            bool newRowMandated = false;
            // Slot i of the row gets the value for dataset field i, using the group's key value
            // for that field name.
            for (int i = 0; i < dataSet.Fields.Count; ++i)
            {
                string field = dataSet.Fields[i];
                wbRow[i] = this.writeBackItem.Group.GetWriteBackValue(tmpSheet, this.writeBackItem.Group.GetKeyValue(field), rowSection, colSection, ref dynamicReference, false, field, reportSheet, ref newRowMandated);
                // Only the first reference seen is kept, since Reference is set only while it is
                // still null.
                if ((dynamicReference != null) && (wbRow.Reference == null))
                {
                    wbRow.Reference = dynamicReference;
                    wbRow.WbReferencedField = i;
                }
                // The manually-added flag becomes true if any field reported that a new row is
                // needed, and stays true.
                wbRow.DatasetRowManuallyAdded = wbRow.DatasetRowManuallyAdded || newRowMandated;
            }

            return wbRow;
        }
        /// <summary>
        /// Appends a grid-only row tagged Create and fills its cells, then recomputes the worksheet
        /// cells of the display item and of every referenced item, and starts editing in the
        /// display column.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            IWriteBackRow wbRow = null;
            DataGridViewRow firstCloneRow = null;
            // With rows present, the first row serves as the template; otherwise a seeded row is
            // built from the sheet.
            if (dataGridViewTransations.Rows.Count > 0)
            {
                firstCloneRow = dataGridViewTransations.Rows[0];
            }
            else
            {
                wbRow = this.GetWritebackRow();
            }

            int index = this.dataGridViewTransations.Rows.Add(1);
            DataGridViewRow row = this.dataGridViewTransations.Rows[index];
            // The Create tag marks a grid-only row, which CommitChangesToCache adds to the
            // dataset.
            row.Tag = WritebackRowCrud.Create;
            foreach (DataGridViewColumn column in this.dataGridViewTransations.Columns)
            {
                if (column.Index == 0)
                {
                    this.SetCrudIndication(WritebackRowCrud.Create, row);
                }
                else
                {
                    var item = this.fieldsInDataset.FirstOrDefault(x => x.Value == (int)column.Tag).Key;

                    // Repeater and criteria fields copy the context of the first row, or of the
                    // seeded row when the grid was empty; a field absent from the seeded row's
                    // dataset leaves the cell empty.
                    if (repeaters.Contains(item.Id) || this.criteria.Contains(item.Id))
                    {
                        if (firstCloneRow != null)
                        {
                            row.Cells[column.Index].Value = firstCloneRow.Cells[column.Index].Value;
                        }
                        else if (wbRow != null)
                        {
                            // Position of the item id in the seeded row's field list; -1 means the
                            // field is not there.
                            int wbFiledIndex = wbRow.DataSet.Fields.IndexOf(item.Id);
                            if (wbFiledIndex >= 0)
                            {
                                var dataRow = wbRow.Values;
                                if (item.Type == Datatype.TypeDate)
                                {
                                    // Dates in the seeded row are OLE Automation numbers and are
                                    // shown as short date strings.
                                    row.Cells[column.Index].Value = this.ConvertOADateToShortDateStringForDisplaying((double)dataRow[wbFiledIndex]);
                                }
                                else
                                {
                                    row.Cells[column.Index].Value = dataRow[wbFiledIndex];
                                }
                            }
                        }
                    }
                    else
                    {
                        Datatype dataType;
                        Writebacktype wbType;
                        // set values different types
                        if (item is DimensionItem)
                        {
                            dataType = ((DimensionItem)item).Type;
                            wbType = ((DimensionItem)item).WriteBackType;
                        }
                        else
                        {
                            dataType = ((FactItem)item).Type;
                            wbType = ((FactItem)item).WriteBackType;
                        }

                        // Other fields get defaults by type: key items get -999 or a fixed
                        // placeholder text, read-only cells copy the first row, and everything
                        // else starts at 0.0 or an empty string. Types other than number and
                        // string stay null.
                        if (dataType == Datatype.TypeNumber)
                        {
                            if (wbType == Writebacktype.KeyItem)
                            {
                                row.Cells[column.Index].Value = -999;
                            }
                            else if (firstCloneRow != null && row.Cells[column.Index].ReadOnly)
                            {
                                row.Cells[column.Index].Value = firstCloneRow.Cells[column.Index].Value;
                            }
                            else
                            {
                                row.Cells[column.Index].Value = 0.0;
                            }
                        }

                        if (dataType == Datatype.TypeString)
                        {
                            if (wbType == Writebacktype.KeyItem)
                            {
                                row.Cells[column.Index].Value = "<Dummy Key>";
                            }
                            else if (firstCloneRow != null && row.Cells[column.Index].ReadOnly)
                            {
                                row.Cells[column.Index].Value = firstCloneRow.Cells[column.Index].Value;
                            }
                            else
                            {
                                row.Cells[column.Index].Value = String.Empty;
                            }
                        }
                    }
                }
            }

            /// Aggregate the new row to defaults on cell open
            List<DataGridViewColumn> columnsLinq = this.dataGridViewTransations.Columns.Cast<DataGridViewColumn>().ToList();
            // Finds the grid column whose Tag is the display item's field index; the dictionary
            // indexer needs the display item to be a dataset field and throws KeyNotFoundException
            // otherwise.
            int columnIndex = columnsLinq.Find(x => this.fieldsInDataset[BrSystemTemplate.Instance.GetMetaDataItem(this.writebackTransactionCellKey.DisplayItemId)] == (int)x.Tag).Index;

            // A new row is passed as a change, so the cell takes the changed-value style.
            this.AggregatValues(columnIndex, true, writebackTransactionCellKey);

            foreach (var otherItem in writebackTransactionCellKey.OtherWbItemCellReferences)
            {
                IWritebackTransactionCellKey otherItemTransactionCellKey = reportSheet.WritebackTransactionCellKeys.FirstOrDefault(x => x.EndUserCellKey.Equals(otherItem.Value));
                // Each referenced item's column is found through its key's DisplayItemId and
                // recomputed as changed.
                int otherColumnIndex = columnsLinq.Find(x => this.fieldsInDataset[BrSystemTemplate.Instance.GetMetaDataItem(otherItemTransactionCellKey.DisplayItemId)] == (int)x.Tag).Index;
                this.AggregatValues(otherColumnIndex, true, otherItemTransactionCellKey);
            }

            // Editing starts in the display column of the new row so the user can type the value
            // straight away.
            dataGridViewTransations.CurrentCell = row.Cells[columnIndex];
            dataGridViewTransations.CurrentCell.Selected = true;
            dataGridViewTransations.BeginEdit(true);

            this.buttonPopulate.Enabled = true;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonList_Click(object sender, EventArgs e)
        {
            DisplayLov(this.dataGridViewTransations.CurrentCell);
            this.buttonPopulate.Enabled = true;
        }

        /// <summary>
        /// Opens the LOV dialog for the item of the current cell and writes the first selected
        /// value into the cell as text. Facts and read-only cells are skipped, and nothing happens
        /// while the dialog is already visible or when SetLovParameters returns false.
        /// </summary>
        private void DisplayLov(DataGridViewCell currentCell)
        {
            /// Show LOV on the current cell item
            MetaDataItem meaDataItem = this.fieldsInDataset.FirstOrDefault(x => x.Value == (int)currentCell.OwningColumn.Tag).Key;

            // skip Facts and ReadOnly Cells
            if ((meaDataItem is FactItem) || currentCell.ReadOnly) return;

            if (this.mLovDialog == null)
            {
                this.mLovDialog = new LovDialog();
            }

            if (!this.mLovDialog.Visible)
            {
                dataGridViewTransations.ClearSelection();
                this.mLovDialog.Location = this.PointToScreen(this.Location);
                if (this.mLovDialog.SetLovParameters(meaDataItem, ReportOperator.None, LovDisplayType.DescriptionOnly, ParentValueDisplayMode.Value, meaDataItem.Type, LovDisplayType.DescriptionOnly))
                {
                    this.mLovDialog.Capture = true;
                    if (this.mLovDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // Only the first selected value is used, converted to text.
                        if (this.mLovDialog.SelectedValues.Count > 0)
                        {
                            currentCell.Value = this.mLovDialog.SelectedValues[0].ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delete needs at least one whole selected row. The list button is enabled only for a
        /// single current cell that is neither read-only nor an IsFact fact.
        /// </summary>
        private void dataGridViewTransations_SelectionChanged(object sender, EventArgs e)
        {
            this.buttonDelete.Enabled = this.dataGridViewTransations.SelectedRows.Count > 0;
            if (dataGridViewTransations.SelectedCells.Count > 1 || dataGridViewTransations.SelectedCells.Count == 0 || dataGridViewTransations.CurrentCell == null)
            {
                buttonList.Enabled = false;
            }
            else
            {
                var item = this.fieldsInDataset.FirstOrDefault(x => x.Value == (int)dataGridViewTransations.CurrentCell.OwningColumn.Tag).Key;
                if (item is FactItem && ((FactItem)item).IsFact || dataGridViewTransations.CurrentCell.ReadOnly)
                {
                    this.buttonList.Enabled = false;
                }
                else
                {
                    this.buttonList.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Marks or removes the selected rows, then recomputes the worksheet values. Shown rows in
        /// Update state stay visible, struck through and read-only, with their Tag replaced by a
        /// dictionary so CommitChangesToCache writes the Delete later. Other shown rows are removed
        /// from the dataset and from this and all referenced keys at once, and grid-only rows just
        /// leave the grid.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // Grid indexes are collected and removed after the loop, from the highest down, so
            // removing one row does not shift the indexes of the others.
            List<int> tmpRows = new List<int>();

            foreach (DataGridViewRow selectedRow in this.dataGridViewTransations.SelectedRows)
            {
                // A row already marked deleted in this window still has its dictionary Tag and is
                // skipped.
                if(selectedRow.Tag is Dictionary<int, WritebackRowCrud>)
                {
                    /// Row already removed from datagrid; still it is in selected collection
                    continue;
                }

                // Rows that ValidateNewRecord rejects stay as they are, after its error message.
                if (!ValidateNewRecord(selectedRow))
                    continue;

                if (selectedRow.Tag is int)
                {
                    int i = (int)selectedRow.Tag;
                    WritebackRowCrud crud = this.dataSet.Rows[i].WritebackRowCrud;

                    // A row already in Delete state is left alone; Update rows are only marked,
                    // and rows in any other state are removed from the cache now.
                    if (crud == WritebackRowCrud.Delete)
                        continue;
                    else if (crud == WritebackRowCrud.Update)
                    {
                        /// change font for deleted rows. but saves only the crud image on the grid
                        selectedRow.DefaultCellStyle.Font = new Font(this.Font, FontStyle.Strikeout);
                        Dictionary<int, WritebackRowCrud> rowCruds = new Dictionary<int, WritebackRowCrud>() { { i, WritebackRowCrud.Delete } };
                        selectedRow.Tag = rowCruds;
                        /// Make rows that are deleted in the view read-only (cannot be made undeleted)
                        selectedRow.ReadOnly = true;
                        this.SetCrudIndication(WritebackRowCrud.Delete, selectedRow);
                    }
                    else
                    {
                        /// Remove the row from the dataset.
                        this.dataSet.Rows[i] = null;

                        /// Remove the row from the template
                        this.writebackTransactionCellKey.Rows.Remove(i);
                        // The index is removed from every referenced key too, the reverse of how
                        // CommitChangesToCache registers new rows.
                        foreach (var other in writebackTransactionCellKey.OtherWbItemCellReferences)
                        {
                            reportSheet.WritebackTransactionCellKeys.FirstOrDefault(x => x.EndUserCellKey.Equals(other.Value)).Rows.Remove(i);
                        }
                        /// Set the UI View synced index
                        tmpRows.Add(selectedRow.Index);
                    }
                }
                else
                {
                    /// Remove the row from the UI view since it was not previously cached
                    tmpRows.Add(selectedRow.Index);
                }
            }
            /// Remove rows from the UI view
            foreach(int trow in tmpRows.OrderByDescending(x => x))
                this.dataGridViewTransations.Rows.RemoveAt(trow);

            /// Calculate aggregation for each column
            int fieldId = 0;
            // When the write-back item is the display item, its column and each referenced item
            // are recomputed with a fresh change check; otherwise only the display column is
            // recomputed, passed as changed.
            string wbfieldId = ((IWriteBackItem)reportSheet.WriteBackItems[writebackTransactionCellKey.WritebackItemCellKey]).ItemId;
            if (wbfieldId == this.writebackTransactionCellKey.DisplayItemId)
            {
                fieldId = this.fieldsInDataset.FirstOrDefault(x => x.Key.Id == this.writebackTransactionCellKey.DisplayItemId).Value;
                // The write-back column is taken to be the last grid column by index.
                Boolean valueChanged = this.IsValueChanged(this.dataGridViewTransations.ColumnCount - 1, fieldId);
                this.writebackTransactionCellKey.CellFormatChanged = valueChanged;
                this.AggregatValues(this.dataGridViewTransations.ColumnCount - 1, valueChanged, writebackTransactionCellKey);

                foreach (var item in writebackTransactionCellKey.OtherWbItemCellReferences)
                {
                    List<DataGridViewColumn> columnsLinq = this.dataGridViewTransations.Columns.Cast<DataGridViewColumn>().ToList();
                    // These indexer lookups need each referenced item to be a dataset field with a
                    // matching grid column.
                    int colIndex = columnsLinq.Find(x => this.fieldsInDataset[BrSystemTemplate.Instance.GetMetaDataItem(item.Key)] == (int)x.Tag).Index;
                    IWritebackTransactionCellKey otherWbTransKey = reportSheet.WritebackTransactionCellKeys.FirstOrDefault(x => x.EndUserCellKey.Equals(item.Value));
                    fieldId = this.fieldsInDataset.FirstOrDefault(x => x.Key.Id == otherWbTransKey.DisplayItemId).Value;
                    valueChanged = this.IsValueChanged(colIndex, fieldId);
                    otherWbTransKey.CellFormatChanged = valueChanged;
                    this.AggregatValues(colIndex, valueChanged, otherWbTransKey);
                }
            }
            else 
            {
                List<DataGridViewColumn> columnsLinq = this.dataGridViewTransations.Columns.Cast<DataGridViewColumn>().ToList();
                int colIndex = columnsLinq.Find(x => this.fieldsInDataset[BrSystemTemplate.Instance.GetMetaDataItem(this.writebackTransactionCellKey.DisplayItemId)] == (int)x.Tag).Index;
                this.AggregatValues(colIndex, true, writebackTransactionCellKey);
            }

            this.buttonPopulate.Enabled = true;
        }

        private void linkLabelColumn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        /// <summary>
        /// Applies the write-back item's saved column layout, or the default order when none is
        /// saved. A saved layout that no longer fits the dataset is cleared, and the grid keeps its
        /// creation order for this load.
        /// </summary>
        private void ReArangeColumns()
        {

            if (DatasetChanged())
            {
                writeBackItem.TransWindowCols.Clear();
                return;
            }

            List<DataGridViewColumn> columnsLinq = this.dataGridViewTransations.Columns.Cast<DataGridViewColumn>().ToList();

            foreach (var columnMeta in writeBackItem.TransWindowCols)
            {
                // Each saved entry must match a column Tag; its DisplayOrder becomes the column's
                // display index.
                DataGridViewColumn dataGridColumn = columnsLinq.Find(x => x.Tag.Equals(columnMeta.FieldIndexInDataSet));
                dataGridColumn.DisplayIndex = columnMeta.DisplayOrder;
                dataGridColumn.HeaderText = columnMeta.DisplayName;
                dataGridColumn.Visible = columnMeta.IsVisible;
            }
            // The default layout puts columns in creation order from display index 1, after the
            // indicator column, with item names as headers and all visible.
            if (writeBackItem.TransWindowCols.Count == 0)
            {
                var displayOrder = 1;
                foreach (int fieldIndex in this.defaultDisplayOrder)
                {
                    DataGridViewColumn dataGridColumn = columnsLinq.Find(x => x.Tag.Equals(fieldIndex));
                    dataGridColumn.DisplayIndex = displayOrder;
                    dataGridColumn.HeaderText = this.fieldsInDataset.FirstOrDefault(x => x.Value == fieldIndex).Key.ItemName;
                    dataGridColumn.Visible = true;
                    displayOrder++;
                }
            }
        }

        /// <summary>
        /// No saved layout counts as unchanged. A different count, or a dataset field whose saved
        /// entry has another item id, counts as changed; for example a layout saved with field 2 as
        /// item B no longer fits when field 2 is now item C.
        /// </summary>
        private bool DatasetChanged()
        {
            if (writeBackItem.TransWindowCols.Count == 0)
            {
                return false;
            }

            if (writeBackItem.TransWindowCols.Count != this.fieldsInDataset.Count)
            {
                return true;
            }

            foreach (KeyValuePair<MetaDataItem, int> pair in fieldsInDataset)
            {
                // Each dataset field index needs a saved entry carrying the same item id.
                if (writeBackItem.TransWindowCols.Find(x => x.FieldIndexInDataSet == pair.Value).ItemId != pair.Key.Id)
                {
                    return true;
                }
            }

            return false;
        }

        private void dataGridViewTransations_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // Every column sorts as text with String.Compare under the current culture, null
            // counting as empty, so numbers sort as strings: 10 comes before 9.
            String str1 = e.CellValue1 != null ? e.CellValue1.ToString() : String.Empty;
            String str2 = e.CellValue2 != null ? e.CellValue2.ToString() : String.Empty;

            e.SortResult = String.Compare(str1, str2);
            e.Handled = true;
        }

        private void buttonConfigure_Click(object sender, EventArgs e)
        {
            // The dialog gets this key, item and default order; after OK its changes are committed
            // and the layout is applied again to the open grid.
            ColumnConfiguration configuration = new ColumnConfiguration() { WritebackTransactionCellKey = this.writebackTransactionCellKey, WriteBackItem = this.writeBackItem, DefaultDisplayOrder = this.defaultDisplayOrder };
            configuration.LoadColumnEntries(false);
            if (configuration.ShowDialog() == DialogResult.OK)
            {
                configuration.CommitChanges();
                ReArangeColumns();
            }
        }

        #region Dates
        /// <summary>
        ///  This method changes a string type date to an OLE Automation date.
        /// </summary>
        private double ConvertShortDateStringToOADateForCaching(String shortDateString)
        {
            // DateTime.Parse uses the current culture, so the text has to be in the form
            // ToShortDateString produced for display.
            return DateTime.Parse(shortDateString).ToOADate();
        }

        /// <summary>
        /// This method changes an OLE Automation date to a short date string. 
        /// </summary>
        private String ConvertOADateToShortDateStringForDisplaying(double oaDate)
        {
            // Only the date is shown; the fractional part of the OLE Automation value, its time of
            // day, is dropped.
            return DateTime.FromOADate(oaDate).ToShortDateString();
        }
        #endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container and its components, such as the image list; the base
            // class then disposes the form and its controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WritebackTransactions));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewTransations = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonConfigure = new System.Windows.Forms.Button();
            this.buttonList = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonPopulate = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.imageListWbRowCrud = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTransations)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewTransations
            // 
            this.dataGridViewTransations.AllowUserToAddRows = false;
            this.dataGridViewTransations.AllowUserToDeleteRows = false;
            this.dataGridViewTransations.AllowUserToResizeRows = false;
            this.dataGridViewTransations.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.dataGridViewTransations.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTransations.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewTransations.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTransations.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dataGridViewTransations, "dataGridViewTransations");
            this.dataGridViewTransations.EnableHeadersVisualStyles = false;
            this.dataGridViewTransations.GridColor = System.Drawing.Color.Gainsboro;
            this.dataGridViewTransations.Name = "dataGridViewTransations";
            this.dataGridViewTransations.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.MenuBar;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTransations.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewTransations.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewTransations.ShowEditingIcon = false;
            this.dataGridViewTransations.ShowRowErrors = false;
            this.dataGridViewTransations.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewTransations_CellValidating);
            this.dataGridViewTransations.SelectionChanged += new System.EventHandler(this.dataGridViewTransations_SelectionChanged);
            this.dataGridViewTransations.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dataGridViewTransations_SortCompare);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.buttonConfigure);
            this.panel1.Controls.Add(this.buttonList);
            this.panel1.Controls.Add(this.buttonDelete);
            this.panel1.Controls.Add(this.buttonAdd);
            this.panel1.Controls.Add(this.buttonPopulate);
            this.panel1.Controls.Add(this.buttonClose);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // buttonConfigure
            // 
            resources.ApplyResources(this.buttonConfigure, "buttonConfigure");
            this.buttonConfigure.BackColor = System.Drawing.SystemColors.Control;
            this.buttonConfigure.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.settings;
            this.buttonConfigure.Name = "buttonConfigure";
            this.buttonConfigure.UseVisualStyleBackColor = false;
            this.buttonConfigure.Click += new System.EventHandler(this.buttonConfigure_Click);
            // 
            // buttonList
            // 
            resources.ApplyResources(this.buttonList, "buttonList");
            this.buttonList.BackColor = System.Drawing.SystemColors.Control;
            this.buttonList.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.Light_items;
            this.buttonList.Name = "buttonList";
            this.buttonList.UseVisualStyleBackColor = false;
            this.buttonList.Click += new System.EventHandler(this.buttonList_Click);
            // 
            // buttonDelete
            // 
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.BackColor = System.Drawing.SystemColors.Control;
            this.buttonDelete.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.remove_design_row;
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.UseVisualStyleBackColor = false;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonAdd
            // 
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.BackColor = System.Drawing.SystemColors.Control;
            this.buttonAdd.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.new_design_row;
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.UseVisualStyleBackColor = false;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonPopulate
            // 
            resources.ApplyResources(this.buttonPopulate, "buttonPopulate");
            this.buttonPopulate.BackColor = System.Drawing.SystemColors.Control;
            this.buttonPopulate.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.undo;
            this.buttonPopulate.Name = "buttonPopulate";
            this.buttonPopulate.UseVisualStyleBackColor = false;
            this.buttonPopulate.Click += new System.EventHandler(this.buttonPopulate_Click);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.BackColor = System.Drawing.SystemColors.Control;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.dataGridViewTransations);
            this.panel2.Name = "panel2";
            // 
            // imageListWbRowCrud
            // 
            this.imageListWbRowCrud.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListWbRowCrud.ImageStream")));
            this.imageListWbRowCrud.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListWbRowCrud.Images.SetKeyName(0, "NewWbRow.png");
            this.imageListWbRowCrud.Images.SetKeyName(1, "EditWbRow.png");
            this.imageListWbRowCrud.Images.SetKeyName(2, "DeleteWbRow.png");
            // 
            // WritebackTransactions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WritebackTransactions";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.WbTransations_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WbTransations_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTransations)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
