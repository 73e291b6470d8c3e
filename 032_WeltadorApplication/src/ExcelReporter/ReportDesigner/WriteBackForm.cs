/*
 * Shows the writeback data sets gathered from the report, lets the user pick which rows to send,
 * commits them through WritebackController, and exports them to CSV. Report load, report execution
 * and writeback fetch events clear the view, and some of them take an original snapshot
 * (originalDataSets) through CollectOriginalWritebackData. The toolbar collect buttons call
 * CollectWritebackData, which keeps either every set or only the sets DataSetChanged finds changed
 * against that snapshot, and then drops null or zero rows. mAllDataSets, the combo box items and
 * rangeNameCollection are kept in step by position, so one selected index picks the set, its label
 * and its range. Committing sends mAllDataSets, shows the per-set results grid, and then copies
 * the written rows back into the snapshot. Rows are cached per group in
 * WritebackController.Instance.TempWritebackCache, keyed by string keys built from
 * GenerateKeyIndexes, so values written earlier can be recognised and restored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Linq;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using System.Collections;
using Weltador.Application.ExcelReporter.Properties;
using Weltador.Application.ExcelReporter.Writeback;
using System.Collections.ObjectModel;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.ExcelReporter.UIControls;
using Weltador.Application.ExcelReporter.CommonControls;
using Weltador.Application.Br.ExcelInterface;
using Microsoft.Office.Interop.Excel;

namespace Weltador.Application.ExcelReporter.ReportDesigner
{
    /// <summary>
    /// This control shows the collected writeback data sets and commits them
    /// </summary>
    public class WriteBackForm : UserControl
    {
        #region Private Members

        /// <summary>
        /// Set to true while UpdateSetsAfterWiteback rebuilds the set status grid, so that grid's
        /// selection and details-click handlers ignore the events raised by clearing and re-adding
        /// rows.
        /// </summary>
        private bool disableSelectionChangeStatusGrid = false;
        /// <summary>
        /// Set to true while FillGrid rebuilds the writeback grid, so
        /// dataGridWriteBack_SelectionChanged does not read the message cell of rows that are only
        /// partly filled.
        /// </summary>
        private bool disableEventWritebackGrid = false;
        /// <summary>
        /// Zero-based position of the displayed set in mAllDataSets and in the combo box.
        /// SetNavigatorButtons resets it to 0, the Prev and Next buttons move it by one, and the
        /// combo box and the status-grid details link set it directly.
        /// </summary>
        private int currentSetIndex;
        /// <summary>
        /// Count of mAllDataSets taken by SetNavigatorButtons; NavigatorButtonClick uses it to
        /// decide whether Prev and Next are enabled.
        /// </summary>
        private int numberOfDatasets;
        /// <summary>
        /// Sets currently offered to the user, in sorted fact-id order. Entry n belongs to combo
        /// item n and to status-grid row n after a commit. Both commit and export send this whole
        /// list.
        /// </summary>
        private ArrayList mAllDataSets = new ArrayList();
        /// <summary>
        /// Result of the most recent WritebackController.CollectWriteback call: fact-id string keys
        /// mapped to ArrayLists of sets. CollectWritebackData, CollectOriginalWritebackData and
        /// CollectTempSet each reassign it.
        /// </summary>
        private Hashtable mDataSetsByFactMap = new Hashtable();
        /// <summary>
        /// Sheet-qualified range address of each collected set, indexed like mAllDataSets and the
        /// combo items; the combo handler and SelectWritebackRange read it by the selected index.
        /// </summary>
        private ArrayList rangeNameCollection = new ArrayList();
        /// <summary>
        /// Gets set to last status sent by the server. This is the 
        /// initial state which is matched against 
        /// actual state of Writeback when WriteBack
        /// is finished.
        /// </summary>
        private ArrayList originalDataSets = new ArrayList();
        /// <summary>
        /// Scratch list shared by DataSetChanged and RemoveNullsAndZeros. RemoveNullsAndZeros
        /// clears it on entry, so CollectWritebackData must remove the rows DataSetChanged marked
        /// before it calls RemoveNullsAndZeros.
        /// </summary>
        private ArrayList rowsToBeRemoved = new ArrayList();

        /// <summary>
        /// Captured once in the constructor and never reassigned; the WritebackNull, WritebackZero,
        /// TreatNullAsZero, AllowModifiedWb, AllowAllWriteback and AllowDbWritebackComparison flags
        /// are all read from it.
        /// </summary>
        private BrReportBook ReportBook;
        /// <summary>
        /// Flat, fact-id-sorted list of sets filled by CollectTempSet; RefreshOriginalAfterCommit
        /// takes the replacement rows from it and then empties it.
        /// </summary>
        private ArrayList allDatasetsTemp = new ArrayList();
        /// <summary>
        /// Stays false until the ReportExecuted event fires. It decides whether modified collection
        /// takes a fresh snapshot and how UpdateGui enables the modified-writeback button.
        /// </summary>
        private bool isReportExecuted;

        // this value is used to ColumnDetails index as there is modification in grid.
        private int messageColumnIndex = 2;

        /// <summary>
        /// Height that ShowSetHeader gives the set header panel; HideSetHeader hides the panel by
        /// setting its height to 0.
        /// </summary>
        private int setHeaderHeight = 100;

        /// <summary>
        /// Controls created in InitializeComponent. splitContainerWbStatus holds the post-commit
        /// results (Panel1) and the set grid with its header (Panel2), and the code below switches
        /// between them by collapsing one panel and showing the other.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox comboBoxDataSet;
        private System.Windows.Forms.Panel panel1;
        private Weltador.Application.ExcelReporter.CommonControls.HeaderToolStrip headerToolStrip;
        private System.Windows.Forms.ToolStripLabel toolStripLabelTitle;
        private System.Windows.Forms.Panel panelDataSetHeader;
        private System.Windows.Forms.ToolStripButton toolStripButtonCollectDataSets;
        private System.Windows.Forms.ToolStripButton toolStripButtonCollectiveWriteback;
        private Weltador.Application.ExcelReporter.CommonControls.CustomDataGridView dataGridWriteBack;
        private System.Windows.Forms.ImageList mImageList;
        private System.Windows.Forms.ToolStripButton toolStripButtonModifiedWriteback;
        private System.Windows.Forms.ToolStripButton toolStripButtonExport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ImageList imageListWbRowCrud;
        private System.Windows.Forms.SplitContainer splitContainerWbStatus;
        private Weltador.Application.ExcelReporter.CommonControls.CustomDataGridView dataGridViewSetStatus;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.PictureBox pictureBoxWbStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.GroupBox groupBoxSetStatus;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label labelSetMessage;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label labelRowMessage;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.Label labelSetNumber;
        private System.Windows.Forms.DataGridViewLinkColumn dataGridViewLinkColumn1;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonPrev;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Label labelDataSet;
        private System.Windows.Forms.Label mWriteBackStatus;
        private System.Windows.Forms.Label mSetStatus;
        private System.Windows.Forms.LinkLabel linkLabelRange;
        private Weltador.Application.ExcelReporter.UIControls.TitleButton titleButtonWritebackResults;
        private Weltador.Application.ExcelReporter.UIControls.TitleButton titleButtonWbSets;
        private System.Windows.Forms.Label labelWbMessage;
        private System.Windows.Forms.Label labelRef;
        /// <summary>
        /// Status grid columns, added in this order: set id 0, status image 1, message 2, details
        /// link 3, full text 4. dataGridViewSetStatus_CellContentClick tests for column 3 and the
        /// selection handler reads ColumnFullText by name.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSetId;
        private System.Windows.Forms.DataGridViewImageColumn ColumnStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMessage;
        private System.Windows.Forms.DataGridViewLinkColumn ColumnDetails;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFullText;

        #endregion

        #region Constructor Related

        /// <summary>
        /// Subscribes to report load and execution, which reset the view, and to the writeback
        /// controller's fetch and validate-before-save requests. It then sets the toolbar state
        /// from the report book flags.
        /// </summary>
        public WriteBackForm()
        {
            InitializeComponent();
            // These events are static on ReportController and on the WritebackController
            // singleton, so the handlers run whenever those events are raised.
            ReportController.LoadReportDone += LoadReportDone;
            ReportController.ReportExecuted += ReportExecuted;
            WritebackController.Instance.FetchWritebackData += FetchWritebackOnLoad;
            WritebackController.Instance.ValidateBeforeSaveWritebackData += ValidateBeforeSave;

            // Later code compares against this report book, so the button states below depend on
            // it being read first.
            ReportBook = BrDesignTemplate.Instance.ReportBook;

            // if report is not executed we can use preview to load the writeback data  
            if (isReportExecuted)
            {
                toolStripButtonModifiedWriteback.Enabled = ReportBook.AllowModifiedWb;
            }
            else
            {
                // Before execution, modified writeback needs the feature allowed, DB comparison
                // off and at least one writeback set in the design.
                toolStripButtonModifiedWriteback.Enabled = ReportBook.AllowModifiedWb && 
                                                           !ReportBook.AllowDbWritebackComparison && 
                                                            BrDesignTemplate.Instance.NumberOfWritebackSets > 0;
            }
            
            toolStripButtonCollectDataSets.Enabled = ReportBook.AllowAllWriteback;

            // Starts with the set header collapsed to zero height and the results panel collapsed,
            // so only the empty grid area is shown until something is collected.
            HideSetHeader();
            splitContainerWbStatus.Panel1Collapsed = true;

            // Both grids take the shared header style from CustomDataGridView rather than only the
            // designer styles.
            dataGridWriteBack.SetDefaultHeaderStyle();
            dataGridViewSetStatus.SetDefaultHeaderStyle();

            titleButtonWbSets.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.stable);
            titleButtonWritebackResults.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.stable);
        }

        /// <summary>
        /// Handles the controller's fetch request. It clears the view and, when the design has
        /// writeback sets, takes a new snapshot, passing on the report book's DB-comparison flag.
        /// </summary>
        private void FetchWritebackOnLoad(bool success)
        {
            ClearWriteback();
            if (BrDesignTemplate.Instance.NumberOfWritebackSets > 0)
            {
                CollectOriginalWritebackData(ReportBook.AllowDbWritebackComparison);
            }
        }

        /// <summary>
        /// Called before the workbook is saved; returning false cancels the save. It first collects
        /// in modified mode without touching the controls, so only changed sets end up in
        /// mAllDataSets. It then warns about unsent rows, and finally caches the rows of sets
        /// without transaction rows so their values survive until they are committed.
        /// </summary>
        private bool ValidateBeforeSave(bool insertNewRows)
        {
            // get the last bit of UI value to WB sets
            CollectWritebackData(false, false);
            // With no changed sets there is nothing to warn about or cache, and the save goes
            // ahead.
            if (mAllDataSets.Count > 0)
            {
                // Commit and export are disabled because the collection was made without filling
                // the combo box or grid.
                toolStripButtonCollectiveWriteback.Enabled = false;
                toolStripButtonExport.Enabled = false;

                // found is true when at least one collected set still has rows after change and
                // null/zero filtering.
                bool found = false;
                foreach (var dataSet in mAllDataSets)
                {
                    if (((IWriteBackDataSet)dataSet).Rows.Count > 0)
                    {
                        found = true;
                    }
                }

                // Dont show msg box If AutoExecutionForInsertWb State is True               
                if (insertNewRows == false && !BrStateUtil.AutoExecutionForInsertWb)
                {
                    // Button2 (No) is the default button, so pressing Enter cancels the save when
                    // unsent rows exist.
                    if (found && (MessageBox.Show(Resources.MSGUNSAVEDWRITEBACKDATA, 
                        ReportController.ApplicationName, 
                        MessageBoxButtons.YesNo, 
                        MessageBoxIcon.Warning, 
                        MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No))
                    {
                        return false;
                    }
                }

                // add current set values to cache
                foreach (IWriteBackDataSet writebackDataSet in mAllDataSets)
                {
                    // In writeback set which was not executed need to handle the temporary cache update 
                    // manually. Cache is updated with the server value only after report execution. 
                    // This way two sets contain same fact group and dimension group will retain both results
                    // in cache till modified value be committed.
                    if (!writebackDataSet.TransactionRowsExists)
                    {
                        Dictionary<string, IWriteBackRow> tempWritebackCachePerSet;
                        // Gets or creates the group's cache dictionary under the group id;
                        // FillGrid uses the same get-or-create step.
                        if (WritebackController.Instance.TempWritebackCache.ContainsKey(writebackDataSet.Group.Id))
                        {
                            tempWritebackCachePerSet = WritebackController.Instance.TempWritebackCache[writebackDataSet.Group.Id];
                        }
                        else
                        {
                            tempWritebackCachePerSet = new Dictionary<string, IWriteBackRow>();
                            WritebackController.Instance.TempWritebackCache.Add(writebackDataSet.Group.Id, tempWritebackCachePerSet);
                        }

                        // generate key indexes related to the set (collect indexes of other WB items)
                        List<int> keyIndexList = GenerateKeyIndexes(writebackDataSet);

                        // Each row is stored under its key, replacing an earlier row with the same
                        // key, so the latest value wins.
                        foreach (IWriteBackRow writebackRow in writebackDataSet.Rows)
                        {
                            AddRowToTemporaryCache(tempWritebackCachePerSet, writebackRow, keyIndexList);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Resets the combo box, the grid (columns as well as rows, since each set has its own
        /// layout), the labels, mAllDataSets and rangeNameCollection, and switches back to the grid
        /// panel. originalDataSets, mDataSetsByFactMap and the toolbar buttons are left as they
        /// are, so the snapshot survives a clear.
        /// </summary>
        private void ClearWriteback()
        {
            comboBoxDataSet.Items.Clear();
            comboBoxDataSet.Text = "";
            dataGridWriteBack.Columns.Clear();            
            dataGridWriteBack.Rows.Clear();            
            mAllDataSets.Clear();            
            mWriteBackStatus.Text = "";
            mSetStatus.Text = "";
            linkLabelRange.Text = "";
            rangeNameCollection.Clear();
            labelRowMessage.Text = "";
            labelSetMessage.Text = "";            
            buttonBack.Visible = false;            
            buttonBack.Enabled = false;
            labelSetNumber.Text = Resources.LBLNOWBDATASETS;                
            dataGridViewSetStatus.Rows.Clear();
            labelWbMessage.Text = "";
            pictureBoxWbStatus.Image = null;
            splitContainerWbStatus.Panel1Collapsed = true;
            splitContainerWbStatus.Panel2Collapsed = false;

        }        

        /// <summary>
        /// Hides the header by giving it zero height rather than changing Visible; ShowSetHeader
        /// restores setHeaderHeight.
        /// </summary>
        private void HideSetHeader()
        {
            panelDataSetHeader.Height = 0;
        }

        /// <summary>
        /// Shows the set header and the grid panel (Panel2) and collapses the results panel;
        /// buttonPreview_Click calls it after each collection.
        /// </summary>
        public void ShowSetHeader()
        {
            panelDataSetHeader.Height = setHeaderHeight;
            splitContainerWbStatus.Panel1Collapsed = true;
            splitContainerWbStatus.Panel2Collapsed = false;
        }

        /// <summary>
        /// After execution the old view is cleared and the control is marked as executed.
        /// CollectedModified is reset so the next modified collection in CollectWritebackData takes
        /// a fresh snapshot. A snapshot is taken at once only under the auto-execution flags.
        /// </summary>
        private void ReportExecuted(bool success)
        {
            ClearWriteback();
            isReportExecuted = true;
            ReportController.IsReportExecuted = true;
            WritebackController.Instance.CollectedModified = false;            
            if (BrStateUtil.AutoExecutionForInsertWb || BrStateUtil.AutoExcutionAfterSlicerSelection)
            {
                CollectOriginalWritebackData(ReportBook.AllowDbWritebackComparison);
            }                        

            // UpdateGui sets the toolbar from the new executed state, and ResetWritebackUi then
            // hides the header and results panel again.
            UpdateGui();
            ResetWritebackUi();
        }

        private void ResetWritebackUi()
        {
            splitContainerWbStatus.Panel1Collapsed = true;
            HideSetHeader();            
        }

        /// <summary>
        /// Sets the navigator for a fresh collection and resets currentSetIndex to 0 without
        /// touching the combo box, which CollectWritebackData has already set to item 0. For
        /// example, 3 sets give Prev disabled, Next enabled and a label formatted with (1, 3).
        /// </summary>
        public void SetNavigatorButtons()
        {
            numberOfDatasets = mAllDataSets.Count;

            if (numberOfDatasets <= 1)
            {
                buttonNext.Enabled = false;
                buttonPrev.Enabled = false;
                if (numberOfDatasets == 0)
                {
                    labelSetNumber.Text = Resources.LBLNOWBDATASETS;                
                }
                else
                {
                    labelSetNumber.Text = Resources.LBLONEWBDATASET;
                }                
            }
            else
            {
                buttonPrev.Enabled = false;
                buttonNext.Enabled = true;
                labelSetNumber.Text = string.Format(Resources.LBLFIRSTWBDATASET, 1, numberOfDatasets);
                                
            }

            currentSetIndex = 0;
        }

        /// <summary>
        /// Syncs the combo box and navigator to currentSetIndex. If the index differs from the
        /// current selection, SelectedIndexChanged fires, which fills the grid and calls this
        /// method again with an unchanged index. For example, with 3 sets and index 2, Next is
        /// disabled, Prev is enabled and the label is formatted with (3, 3).
        /// </summary>
        private void NavigatorButtonClick()
        {
            comboBoxDataSet.SelectedIndex = currentSetIndex;

            buttonPrev.Enabled = true;
            buttonNext.Enabled = true;

            // Next is disabled on the last set: with 3 sets, index 2 gives 3 <= 3.
            if (numberOfDatasets <= (currentSetIndex + 1))
            {
                buttonNext.Enabled = false;
            }
            if (currentSetIndex == 0)
            {
                buttonPrev.Enabled = false;
            }

            // With zero or one set both buttons stay off and the single-set label replaces the
            // numbered one.
            if (numberOfDatasets <= 1)
            {
                buttonPrev.Enabled = false;
                buttonNext.Enabled = false;
                labelSetNumber.Text = Resources.LBLONEWBDATASET;
                return;
            }

            labelSetNumber.Text = string.Format(Resources.LBLFIRSTWBDATASET, currentSetIndex + 1, numberOfDatasets);
        }

        /// <summary>
        /// After a report load the view is only cleared; isReportExecuted and the snapshot are left
        /// unchanged.
        /// </summary>
        private void LoadReportDone(bool success)
        {
            ClearWriteback();
            UpdateGui();
            ResetWritebackUi();
        }
        #endregion

        #region Commit Writeback
        /// <summary>
        /// Event handler method for writeback preview button click event. shows the writeback preview screen
        /// </summary>
        /// <param name="sender">Invoker (Button)</param>
        /// <param name="e">Event args</param>
        private void buttonPreview_Click(object sender, EventArgs e)
        {
            // check for dynamic structure design restore happened
            if (BrDesignTemplate.Instance.DynamicStructuresDesginRestored)
            {
                // Collection is refused while the dynamic structure design is in its restored
                // state.
                MessageBox.Show(Resources.MSGDYSTRRETRORED1, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // One handler serves both toolbar buttons: the collect-all button keeps every set, and
            // the modified-writeback button keeps only the sets changed since the snapshot.
            if (sender.Equals(toolStripButtonCollectDataSets))
                CollectWritebackData(true, true);
            else
                CollectWritebackData(false, true);
            // The header and navigator are updated after collection so the set count label matches
            // the new mAllDataSets.
            ShowSetHeader();
            SetNavigatorButtons();
        }

        /// <summary>
        /// Collect Writeback
        /// </summary>
        /// <param name="collectAll">collects all WBDataSets both new and modified</param>
        /// <param name="fillControls">Fills the Writeback Form controls</param>
        public void CollectWritebackData(bool collectAll, bool fillControls)
        {
            // i numbers every set of a fact starting from 1, and j numbers only the sets kept in
            // modified mode. writebackCount counts sets across all facts and pairs each set with
            // originalDataSets[writebackCount] by position. That pairing needs the snapshot to
            // list sets in the same sorted fact order, which CollectOriginalWritebackData builds
            // the same way.
            int i;
            ArrayList wbDataSets;
            string factId;            
            int writebackCount = 0;
            // Clearing first empties mAllDataSets, the combo box and rangeNameCollection, so their
            // indexes start aligned from zero.
            ClearWriteback();
            
            // Snapshot and temp-set work runs whenever modified writeback or DB comparison is
            // possible, including on a collect-all call.
            if (toolStripButtonModifiedWriteback.Enabled || ReportBook.AllowDbWritebackComparison)
            {
                // The snapshot is taken at most once per execution: CollectOriginalWritebackData
                // sets CollectedModified and ReportExecuted clears it.
                if (!WritebackController.Instance.CollectedModified && isReportExecuted)
                {
                    CollectOriginalWritebackData(ReportBook.AllowDbWritebackComparison);
                }
                // Records the current sets in allDatasetsTemp for RefreshOriginalAfterCommit to
                // use after a commit.
                CollectTempSet();
            }

            // Fresh collection of the current sheet values. A null result returns before the
            // control-filling block, leaving the cleared view as it is.
            mDataSetsByFactMap = WritebackController.Instance.CollectWriteback(false);
            if (mDataSetsByFactMap == null)
                return;
            // Sorting the fact-id keys gives the same set order as the snapshot, which the
            // positional pairing through writebackCount depends on.
            ArrayList sortedFactIds = new ArrayList(mDataSetsByFactMap.Keys);
            sortedFactIds.Sort();
            
            int j;
      
            foreach (string factIdString in sortedFactIds)
            {
                wbDataSets = (ArrayList)mDataSetsByFactMap[factIdString];
                i = 1;
                j = 1;
                foreach (IWriteBackDataSet writebackDataSet in wbDataSets)
                {
                    // factId here holds the display name of the fact map's parent item and is used
                    // only for combo labels; the dictionary key is factIdString.
                    factId = BrSystemTemplate.Instance.GetFactMap(writebackDataSet.FactMapId).Parent.ItemName;
                    if (collectAll)
                    {
                        // IsModifiedWr false tells FillGrid to take DB-comparison values from
                        // originalDataSets rather than from each row's OriginalValues.
                        WritebackController.Instance.IsModifiedWr = false;
                        if (fillControls)
                        {
                            if (wbDataSets.Count > 1)
                            {
                                // A fact with several sets gets numbered labels built from (name,
                                // i, count), e.g. (Sales, 2, 3) for its second of three sets. A
                                // fact with a single set is labelled with its name only.
                                comboBoxDataSet.Items.Add(string.Format(Resources.MGSWRITEBACKFRMDATASETITEM,
                                                                        factId, i, wbDataSets.Count));
                            }
                            else
                            {
                                comboBoxDataSet.Items.Add(factId);
                            }
                            // In collect-all mode ranges are recorded only when controls are
                            // filled; without them the combo box stays empty and nothing indexes
                            // this list.
                            rangeNameCollection.Add(WritebackController.Instance.GetWriteBackRange(writebackDataSet));
                        }
                        // WritebackSetNumber is the zero-based position of the set among all sets
                        // of its fact.
                        writebackDataSet.WritebackSetNumber = i - 1;
                        // Rows that are entirely null or zero, as defined by the report book
                        // settings, are dropped before the set is kept.
                        RemoveNullsAndZeros(writebackDataSet);
                        mAllDataSets.Add(writebackDataSet);
                    }
                    else
                    {
                        // IsModifiedWr true tells FillGrid to show the OriginalValues that
                        // DataSetChanged copies into each row.
                        WritebackController.Instance.IsModifiedWr = true;
                        // Emptied so that only rows DataSetChanged marks for this set are removed
                        // below.
                        rowsToBeRemoved.Clear();
                        // With an empty snapshot no set qualifies, so modified mode shows nothing
                        // until a snapshot exists.
                        if (originalDataSets.Count > 0 &&
                            DataSetChanged((IWriteBackDataSet)originalDataSets[writebackCount], writebackDataSet))
                        {
                            // Removes the unchanged rows DataSetChanged marked. This must happen
                            // before RemoveNullsAndZeros, which clears rowsToBeRemoved.
                            if (rowsToBeRemoved.Count > 0)
                            {
                                for (int h = 0; h < rowsToBeRemoved.Count; h++)
                                {
                                    writebackDataSet.RemoveRow((IWriteBackRow)rowsToBeRemoved[h]);
                                }
                            }
                            if (fillControls)
                            {
                                if (wbDataSets.Count > 1)
                                {
                                    // Labels use j, which counts only kept sets: if a fact's first
                                    // and third sets changed, they show as "#1" and "#2".
                                    comboBoxDataSet.Items.Add(factId + " #" + j);
                                }
                                else
                                {
                                    comboBoxDataSet.Items.Add(factId);
                                }
                            }
                            // In modified mode the range is added whether or not controls are
                            // filled, keeping one range per entry of mAllDataSets.
                            rangeNameCollection.Add(WritebackController.Instance.GetWriteBackRange(writebackDataSet));
                            // The set number uses i, the set's position among all sets of the
                            // fact, not its position among the kept ones.
                            writebackDataSet.WritebackSetNumber = i - 1;
                            RemoveNullsAndZeros(writebackDataSet);
                            mAllDataSets.Add(writebackDataSet);
                            j = j + 1;
                        }
                    }
                    i = i + 1;
                    // Advances for every set, kept or not, so the next set pairs with the next
                    // snapshot entry.
                    writebackCount++;
                }
            }

            if (fillControls)
            {
                mSetStatus.Text = IWriteBackDataSet.StatusToText(WritebackStatus.Collected);
                if (mAllDataSets.Count > 0)
                {                    
                    toolStripButtonCollectiveWriteback.Enabled = true;
                    comboBoxDataSet.Enabled = true;
                    toolStripButtonExport.Enabled = true;
                    // Selecting item 0 changes the index from -1 (after Items.Clear), which raises
                    // SelectedIndexChanged and fills the grid with the first set.
                    comboBoxDataSet.SelectedIndex = 0;
                }
                else
                {                    
                    toolStripButtonCollectiveWriteback.Enabled = false;
                    toolStripButtonExport.Enabled = false;
                    comboBoxDataSet.Enabled = false;                   
                }
            }            
        }

        /// <summary>
        /// Removes rows in which every group member value counts as filtered. With WritebackNull
        /// and WritebackZero both false, nulls, empty strings and numeric zeros count. With only
        /// nulls filtered, any non-null value keeps the row. With only zeros filtered, a null keeps
        /// the row and only rows whose members are all numeric zeros go. For example, members
        /// (null, 0) with nulls allowed and zeros filtered are kept.
        /// </summary>
        private void RemoveNullsAndZeros(IWriteBackDataSet wbSet)
        {
            IWriteBackDataSet dataSet = wbSet;
            // if neither zeros nor nulls filtered there is no need to loop rows in set -
            // so null and zeros will be resubmitted.
            if (ReportBook.WritebackNull && ReportBook.WritebackZero)
            {
                return;
            }
            bool rowIsNullOrZeros = false;
            // Clearing here discards marks left by DataSetChanged, which is why the caller removes
            // those rows first.
            rowsToBeRemoved.Clear();
 
            object value;
            foreach (IWriteBackRow row in dataSet.Rows)
            {
                rowIsNullOrZeros = true;
                // Only group members are checked, found in the row through Group.IndexOf; other
                // fields of the row do not keep it alive.
                foreach (IWriteBackItem item in dataSet.Group.Members)
                {
                    // convert empty strings to null - String.Empty  means that the cell is null.
                    value = row[dataSet.Group.IndexOf(item)];
                    if (value != null && value.ToString().Length == 0)
                    {
                        value = null;
                    }
                    
                    if (!ReportBook.WritebackZero && !ReportBook.WritebackNull)
                    {
                        if (value != null)
                        {
                            // Only WritebackNumericValue instances are tested for zero, by parsing
                            // their string form; any other non-null value keeps the row.
                            if (value is WritebackNumericValue)
                            {
                                if(Double.Parse(value.ToString()) != 0)
                                {
                                    rowIsNullOrZeros = false;
                                }
                            }
                            else
                            {
                                rowIsNullOrZeros = false;
                            }
                        }
                    }
                    else if (!ReportBook.WritebackNull)
                    {
                        if (value != null)
                        {
                            rowIsNullOrZeros = false;
                        }
                    }
                    else if (!ReportBook.WritebackZero)
                    {
                        if (value == null)
                        {
                            rowIsNullOrZeros = false;
                        }
                        if (value != null)
                        {
                            if (value is WritebackNumericValue)
                            {
                                if (Double.Parse(value.ToString()) != 0)
                                {
                                    rowIsNullOrZeros = false;
                                }
                            }
                            else
                            {
                                rowIsNullOrZeros = false;
                            }
                        }
                    }
                }
                if (rowIsNullOrZeros)
                {
                    rowsToBeRemoved.Add(row);
                }
            }
            // Removal waits until the scan ends because removing from Rows while the foreach
            // enumerates it would make the enumerator throw.
            if (rowsToBeRemoved.Count > 0)
            {
                for (int h = 0; h < rowsToBeRemoved.Count; h++)
                {
                    dataSet.RemoveRow((IWriteBackRow)rowsToBeRemoved[h]);
                }
            }
        }

        /// <summary>
        /// Returns true when a single value falls under the report book's null/zero filter, so
        /// DataSetChanged ignores changes to it. For example, with zeros filtered and nulls
        /// allowed, 0.0 gives true, while null or an empty string gives false. With both allowed
        /// the result is false for every value. Unlike RemoveNullsAndZeros, the zero test here
        /// applies to values that are plain doubles.
        /// </summary>
        private bool FilterNullAndZero(object value)
        {
            bool isNullOrZeros = true;

            if (value != null && value.ToString().Length == 0)
            {
                value = null;
            }

            if (!ReportBook.WritebackZero && !ReportBook.WritebackNull)
            {
                if (value != null)
                {
                    if (value is double)
                    {
                        if (Double.Parse(value.ToString()) != 0)
                        {
                            isNullOrZeros = false;
                        }
                    }
                    else
                    {
                        isNullOrZeros = false;
                    }
                }
            }
            else if (!ReportBook.WritebackNull)
            {
                if (value != null)
                {
                    isNullOrZeros = false;
                }
            }
            else if (!ReportBook.WritebackZero)
            {
                if (value == null)
                {
                    isNullOrZeros = false;
                }
                if (value != null)
                {
                    if (value is double)
                    {
                        if (Double.Parse(value.ToString()) != 0)
                        {
                            isNullOrZeros = false;
                        }
                    }
                    else
                    {
                        isNullOrZeros = false;
                    }
                }
            }
            else
            {
                isNullOrZeros = false;
            }
            return isNullOrZeros;
        }

        /// <summary>
        /// Takes the snapshot later collections are compared with. It stores all current sets in
        /// originalDataSets in sorted fact order. For each set whose group has cached rows, it
        /// writes the cached values back into the matching sheet cells, so the sheet shows values
        /// written earlier.
        /// </summary>
        private void CollectOriginalWritebackData(bool collectDbValue)
        {
            // The flag is set before collecting, so a null result still counts as collected for
            // this execution.
            WritebackController.Instance.CollectedModified = true;           
            originalDataSets.Clear();
            if (mDataSetsByFactMap != null)
                mDataSetsByFactMap.Clear();
            mDataSetsByFactMap = WritebackController.Instance.CollectWriteback(collectDbValue);
            if (mDataSetsByFactMap == null)
                return;
            // Flattening in sorted key order gives the same sequence CollectWritebackData walks,
            // which makes the positional pairing work.
            var sortedFactIds = new ArrayList(mDataSetsByFactMap.Keys);
            sortedFactIds.Sort();
            foreach (string factIdString in sortedFactIds)
            {
                foreach (IWriteBackDataSet writebackDataSet in (ArrayList)mDataSetsByFactMap[factIdString])
                {
                    originalDataSets.Add(writebackDataSet);
                }
            }

            // synchronize transaction rows(difference between current value and init value) with Writeback values
            // so that we use the same details when Writeback data is originally loaded via ExecuteWbService
            foreach (IWriteBackDataSet writebackDataSet in originalDataSets)
            {
                // Key indexes are computed per set because they depend on the set's Fields order
                // and group members.
                List<int> keyIndexList = GenerateKeyIndexes(writebackDataSet);
                IReportSheet sheet = writebackDataSet.Group.ReportSheet;
                // The Excel worksheet behind the set's report sheet, found by sheet name; the
                // other item values are written into it.
                Microsoft.Office.Interop.Excel.Worksheet xlSheet = BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(sheet.SheetName).ContextObject as Microsoft.Office.Interop.Excel.Worksheet;
                // Only groups that already have a cache entry are restored; other sets keep their
                // collected values.
                if (WritebackController.Instance.TempWritebackCache.ContainsKey(writebackDataSet.Group.Id))
                {
                    Dictionary<string, IWriteBackRow> previousWritebackCache = WritebackController.Instance.TempWritebackCache[writebackDataSet.Group.Id];
                    foreach (IWriteBackRow row in writebackDataSet.Rows)
                    {
                        // The key joins the ToString values of the key fields with no separator;
                        // for example, key fields holding "North" and "12" give "North12", the
                        // same form AddRowToTemporaryCache stores.
                        string key = "";

                        foreach (int keyIndex in keyIndexList)
                        {
                            Object value = row.Values[keyIndex];
                            key = key + value.ToString();
                        }

                        // A matching cached row means an earlier value exists for this key; its
                        // referenced field is written to the row's own cell, as ReportDisplayValue
                        // when numeric.
                        if (previousWritebackCache.ContainsKey(key))
                        {
                            IWriteBackRow cachedRow = previousWritebackCache[key];
                            Microsoft.Office.Interop.Excel.Range range = ConvertReferenceToRange(row.Reference);
                            
                            range.Value2 = cachedRow.Values[cachedRow.WbReferencedField] is WritebackNumericValue ? ((WritebackNumericValue)cachedRow.Values[cachedRow.WbReferencedField]).ReportDisplayValue : cachedRow.Values[cachedRow.WbReferencedField];

                            //the first cell on this row referenced to current set, the others are references to other sets. We need to get cell offset
                            //in order to get index of the first cell, therefore calculate all offsets to find object pair (Setkey, cell). The 
                            //first object which has offset 0 would be the cell which referenced to current session
                            IWriteBackItem FKWBItem = writebackDataSet.WritebackItems.Where(kv => kv.Key == cachedRow.WbReferencedField).Select(kv => kv.Value).FirstOrDefault();
                            // The referenced item's grid position is the origin; every other item
                            // is written at its offset from it. For example, origin at column 3
                            // and an item at column 5 in the same row put that value two columns
                            // right of range.
                            int orginColIndex = FKWBItem.ColIndex;
                            int orginRowIndex = FKWBItem.RowIndex;

                            Dictionary<int, IWriteBackItem> allItems = writebackDataSet.WritebackItems;
                            foreach (int wbItemKey in allItems.Keys)
                            {
                                IWriteBackItem wbItem = allItems[wbItemKey];
                                int colOffSet = 0;
                                int rowOffSet = 0;
                                // The referenced item itself has already been written through
                                // range.
                                if (FKWBItem != wbItem)
                                {
                                    colOffSet = wbItem.ColIndex - orginColIndex;
                                    rowOffSet = wbItem.RowIndex - orginRowIndex;

                                    xlSheet.Cells[range.Row + rowOffSet, range.Column + colOffSet].Value2 = cachedRow.Values[wbItemKey] is WritebackNumericValue ? ((WritebackNumericValue)cachedRow.Values[wbItemKey]).ReportDisplayValue : cachedRow.Values[wbItemKey];
                                }
                            }
                        }
                    }
                }
            }
           

        }

        /// <summary>
        /// Fills allDatasetsTemp with the currently collected sets in sorted fact order and
        /// replaces mDataSetsByFactMap, which CollectWritebackData reassigns right after.
        /// </summary>
        private void CollectTempSet()
        {
            mDataSetsByFactMap = WritebackController.Instance.CollectWriteback(false);
            if (mDataSetsByFactMap == null)
                return;
            var sortedFactIds = new ArrayList(mDataSetsByFactMap.Keys);
            sortedFactIds.Sort();
            allDatasetsTemp.Clear();
            foreach (string factIdString in sortedFactIds)
            {
                foreach (IWriteBackDataSet writebackDataSet in (ArrayList)mDataSetsByFactMap[factIdString])
                {
                     allDatasetsTemp.Add(writebackDataSet);
                }
            }

        }

        /// <summary>
        /// Compare the recently collected writeback dataset collection
        /// with the one collected just after last execution. Thereby 
        /// we can see what data has been changed on the
        /// report. 
        /// </summary>
        /// <param name="original"> what was collected after last execution</param>
        /// <param name="retestDataSet"> what is collected by user at the moment</param>
        private bool DataSetChanged(IWriteBackDataSet original, IWriteBackDataSet retestDataSet)
        {
            // A set counts as changed when a compared field differs (unless the new value is
            // filtered), when a server row changed or was marked for deletion, when an unchanged
            // row is missing from the valid cache, or when the set has new rows. Along the way it
            // copies every original value into the current row's OriginalValues, marks unchanged
            // rows in rowsToBeRemoved and appends NewRows to Rows.
            bool changed = false;
            bool modifiedInOriginal = false;           
            int i = 0;            

            IWriteBackRow originalRow;            
            int fieldIndex = -1;
           
            ArrayList wBItemIndexes = new ArrayList();
            Hashtable otherIndexAndItem = new Hashtable();
            int index = 0;

            // A set with neither rows nor new rows never counts as changed.
            if (retestDataSet.Rows.Count == 0 && retestDataSet.NewRows.Count == 0)
            {
                return changed;
            }

            // Without transaction rows, only fields that are group members are compared; for
            // example, Fields [Region, Sales, Cost] with Sales and Cost in the group compare
            // indexes 1 and 2.
            if (!retestDataSet.TransactionRowsExists)
            {
                foreach (string name in retestDataSet.Fields)
                {
                    if (retestDataSet.Group.GetItemById(name) != null)
                    {
                        wBItemIndexes.Add(index);
                    }
                    index++;
                }
            }
            else
            {
                // For transaction rows all the fields are represent. Hence use all the fields fo original values
                wBItemIndexes.AddRange(Enumerable.Range(0, retestDataSet.FieldCount).ToArray()); 

                // For transaction sets, every field is compared, and otherIndexAndItem maps each
                // member field's index to its item for the sign handling below.
                foreach (string name in retestDataSet.Fields)
                {
                    IWriteBackItem item = retestDataSet.Group.GetItemById(name);
                    if (item != null)
                    {
                        if (!otherIndexAndItem.ContainsKey(index))
                        {
                            otherIndexAndItem.Add(index, item);
                        }
                    }
                    index++;
                }
                
            }           
            foreach (string name in retestDataSet.Fields)
            {
                IWriteBackItem item = retestDataSet.Group.GetItemById(name);
                if (item != null)
                {
                    if (!otherIndexAndItem.ContainsKey(index))
                    {
                        otherIndexAndItem.Add(index, item);
                    }
                }
                
            }           
            // Rows are paired by position: original row n is compared with the current set's row
            // n, held in originalRow.
            foreach (IWriteBackRow orgRow in original.Rows)
            {                
                originalRow = (IWriteBackRow)retestDataSet.Rows[i];
                modifiedInOriginal = false;
                fieldIndex = -1;
                foreach (object oValue in originalRow.Values)
                {
                    object currentValue = oValue;
                    fieldIndex++;
                    ((IWriteBackRow)retestDataSet.Rows[i]).OriginalValues[fieldIndex] = orgRow[fieldIndex];
                    if (!wBItemIndexes.Contains(fieldIndex))
                    {
                        continue;
                    }
                    // Empty strings on either side count as null; the original row itself is
                    // changed, not a copy.
                    if (orgRow[fieldIndex] != null && orgRow[fieldIndex].ToString() == "")
                    {
                        orgRow[fieldIndex] = null;
                    }
                    if (currentValue != null && currentValue.ToString() == "")
                    {
                        currentValue = null;
                    }
                    // With TreatNullAsZero, an original null against a current number is compared
                    // as 0, so a cell showing 0 where the server sent null is not a change.
                    if (ReportBook.TreatNullAsZero && orgRow[fieldIndex] == null && currentValue is double)
                    {
                        orgRow[fieldIndex] = Double.Parse("0");
                    }
                    if (orgRow[fieldIndex] != null && currentValue != null)
                    {
                        // it originally come incorrect from the server (negative signed values should be positive if Swap NumericSign value is true)
                        if (currentValue is double && retestDataSet.TransactionRowsExists && otherIndexAndItem[fieldIndex] is IWriteBackItem)
                        {
                            // The current row's double is replaced by a WritebackNumericValue
                            // carrying the item's sign-swap settings; the local currentValue keeps
                            // the double for the comparison below.
                            originalRow.Values[fieldIndex] = new WritebackNumericValue((double)currentValue, ((IWriteBackItem)otherIndexAndItem[fieldIndex]).SwapNumericSignReport, ((IWriteBackItem)otherIndexAndItem[fieldIndex]).SwapNumericSignWriteback, true);
                        }

                        // Numeric comparison goes through the parsed string forms, so an original
                        // WritebackNumericValue printing "5" equals a current 5.0.
                        if (orgRow[fieldIndex] is WritebackNumericValue && currentValue is double)
                        {
                            double val = double.Parse(orgRow[fieldIndex].ToString());
                            if (val != double.Parse(currentValue.ToString()) &&
                                 !FilterNullAndZero(currentValue))
                            {
                                changed = true;
                                modifiedInOriginal = true;
                            }                            
                        }
                        else if (!orgRow[fieldIndex].Equals(currentValue) &&
                            !FilterNullAndZero(currentValue))
                        {
                            changed = true;
                            modifiedInOriginal = true;
                        }
                    }
                    else if (orgRow[fieldIndex] == null &&
                        currentValue != null)
                    {
                        // A value typed into an empty cell counts unless the filter ignores it.
                        if (!FilterNullAndZero(currentValue))
                        {
                            changed = true;
                            modifiedInOriginal = true;
                        }
                    }
                    else if (orgRow[fieldIndex] != null &&
                        currentValue == null)
                    {
                        // Clearing a value is tested with a null argument, which FilterNullAndZero
                        // treats as filtered unless nulls may be written back, so clearing counts
                        // only when WritebackNull is set.
                        if (!FilterNullAndZero(currentValue))
                        {
                            changed = true;
                            modifiedInOriginal = true;
                        }
                    }

                    // For transaction writeback rows which referencing another cell which is referencing the interested value, need to refresh the cell formating
                    if (changed && modifiedInOriginal)
                    {
                        // Cell formats are flagged only for transaction sets and only when
                        // RefreshCellFormatting is on. The cell is the one referenced through
                        // another item for this field if there is one, else the row's own cell.
                        if (BrStateUtil.RefreshCellFormatting && retestDataSet.TransactionRowsExists)
                        {
                            string fieldName = retestDataSet.Fields[fieldIndex];
                            IReportSheet reportSheet = retestDataSet.Group.ReportSheet;
                            if (originalRow.OtherWbItemCellReferences.ContainsKey(fieldName))
                            {
                                CellKey refCellKey = originalRow.OtherWbItemCellReferences[fieldName];
                                reportSheet.WritebackTransactionCellKeys.Find(x => x.EndUserCellKey.Equals(refCellKey)).CellFormatChanged = true;
                            }
                            else
                            {
                                CellKey refCellKey = new CellKey(originalRow.CellRow, originalRow.CellCol);
                                reportSheet.WritebackTransactionCellKeys.Find(x => x.EndUserCellKey.Equals(refCellKey)).CellFormatChanged = true;
                            }
                        }
                    }
                }

                // check for the writeback rows created by component js dialog
                if (orgRow.WbRowAggregateLevel == WritebackRowAggregateLevel.ServerRow)
                {
                    // A server row the current state marks for deletion counts as changed.
                    if (orgRow.WbRowCrudOperation != originalRow.WbRowCrudOperation &&
                        originalRow.WbRowCrudOperation == WritebackRowCrud.Delete)
                    {
                        changed = true;
                        modifiedInOriginal = true;
                    }
                                        
                    if (originalRow.IsDirty)
                    {
                        changed = true;
                        modifiedInOriginal = true;
                    }
                }

                // An unchanged row is dropped when its group has no cache, or when its key is
                // found among cache entries not yet Processed. If the group has a cache but the
                // key is missing, the row stays and the set counts as changed.
                if (!modifiedInOriginal)
                {
                    if (WritebackController.Instance.TempWritebackCache.ContainsKey(retestDataSet.Group.Id))
                    {
                        Dictionary<string, IWriteBackRow> previousWritebackCache = WritebackController.Instance.TempWritebackCache[retestDataSet.Group.Id];

                        List<int> keyIndexList = GenerateKeyIndexes(retestDataSet);

                        string key = "";

                        foreach (int keyIndex in keyIndexList)
                        {
                            Object value = orgRow.Values[keyIndex];
                            key = key + value.ToString();
                        }

                        // Processed cache entries are left out, so a row whose cached value was
                        // already written back counts as changed again.
                        ReadOnlyDictionary<string, IWriteBackRow> validPrvRows = new ReadOnlyDictionary<string, IWriteBackRow>(previousWritebackCache.Where(kv => kv.Value.Status != WritebackStatus.Processed).ToDictionary(kv => kv.Key, kv => kv.Value));

                        if (validPrvRows.ContainsKey(key))
                        {
                            rowsToBeRemoved.Add(originalRow);

                        }
                        else
                        {
                            changed = true;
                        }
                    }
                    else
                    {
                        rowsToBeRemoved.Add(originalRow);
                    }
                }
                i++;
            }

            // New rows always make the set count as changed; they are appended to Rows after sign
            // conversion so the grid and commit see them.
            if (retestDataSet.NewRows.Count > 0)
            {                
                // Need to swap the values for the negative number if needed
                if (retestDataSet.TransactionRowsExists)
                {
                    foreach (IWriteBackRow row in retestDataSet.NewRows)
                    {
                        fieldIndex = -1;
                        foreach (object cValue in row.Values)
                        {
                            fieldIndex++;
                            // It originally come incorrect from the server (negative signed values should be positive if Swap NumericSign value is true)
                            if (cValue is double && otherIndexAndItem[fieldIndex] is IWriteBackItem)
                            {
                                row.Values[fieldIndex] = new WritebackNumericValue((double)cValue, ((IWriteBackItem)otherIndexAndItem[fieldIndex]).SwapNumericSignReport, ((IWriteBackItem)otherIndexAndItem[fieldIndex]).SwapNumericSignWriteback, true);
                            }
                        }
                    }
                }
                retestDataSet.Rows.AddRange(retestDataSet.NewRows);
                changed = true;
            }

            return changed;
        }

        private void comboBoxDataSet_SelectedIndexChanged(object sender, EventArgs e)
        {            
            // The range check covers the -1 index raised when Items is cleared, and any item
            // without a collected set.
            if (comboBoxDataSet.SelectedIndex >= 0 &&
                comboBoxDataSet.SelectedIndex < mAllDataSets.Count)
            {
                FillGrid((IWriteBackDataSet)mAllDataSets[comboBoxDataSet.SelectedIndex], comboBoxDataSet.SelectedIndex);
                // The range list is read with the combo index, so it must stay aligned with
                // mAllDataSets.
                string range = rangeNameCollection[comboBoxDataSet.SelectedIndex].ToString();
                string wbRange = "";
                linkLabelRange.Text = "";
                if (range.Length > 0)
                {
                    wbRange = range;
                    // Only the part after the last '!' loses its $ signs, and quotes are then
                    // removed; for example "'Sheet 1'!$B$2:$D$5" becomes "Sheet 1!B2:D5".
                    int start = wbRange.LastIndexOf('!');
                    wbRange = wbRange.Substring(0, start + 1) + wbRange.Substring(start + 1).Replace("$", "");
                    wbRange = wbRange.Replace("'", "");
                    linkLabelRange.Text = wbRange;
                    SelectWritebackRange(wbRange);
                }

                //  automatically select writeback row two enable user to 
                //  navigate through range of cells directly hereafter
                if (dataGridWriteBack.Rows.Count > 0)
                {
                    // Selecting the first row lets the user step through the set's cells from the
                    // grid right away.
                    dataGridWriteBack.Rows[0].Selected = true;
                }
                // Recording the index before NavigatorButtonClick means its own SelectedIndex
                // assignment changes nothing and does not raise this handler again.
                currentSetIndex = comboBoxDataSet.SelectedIndex;                
                NavigatorButtonClick();
 
            }
        }

        /// <summary>
        /// Activates the set's sheet and selects its range in Excel. The sheet name comes from the
        /// cleaned text shown in linkLabelRange, cut at the position of the last '!' in text. The
        /// address comes from the stored range, which keeps its $ signs.
        /// </summary>
        private void SelectWritebackRange(string text)
        {
            int start;
            string wbrange;
                        
            wbrange = rangeNameCollection[comboBoxDataSet.SelectedIndex].ToString();
            start = text.LastIndexOf('!');
            string sheetName = linkLabelRange.Text.Substring(0, start);
            start = wbrange.LastIndexOf('!');
            wbrange = wbrange.Substring(start + 1);
            
             ((Worksheet)ReportBook.ExecWb.GetExcelSheet(sheetName).ContextObject).Activate();

            // Selection is skipped when the active sheet is not a Worksheet.
            if (ReportController.ActiveSheet is Worksheet)
            {
                ((Worksheet)ReportController.ActiveSheet).Range[wbrange].Select();
            }
        }

        /// <summary>
        /// Builds the grid layout for one set: a frozen check box, an action image for transaction
        /// sets, a status image, a hidden message, the reference, and then one column per field.
        /// When DB comparison is on, each compared field gets a DB column right after it, and its
        /// field position goes into originalColumnIndexList.
        /// </summary>
        private void AddColumns(IWriteBackDataSet dataSet, ref ArrayList originalColumnIndexList)
        {
            DataGridViewCheckBoxColumn writeBackColumn = new DataGridViewCheckBoxColumn();            
            writeBackColumn.HeaderText = "";
            writeBackColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            writeBackColumn.Width = 40;            
            writeBackColumn.Resizable = DataGridViewTriState.True;
            writeBackColumn.Frozen = true;
            // Transaction sets are sent whole, so their row check boxes and the select-all header
            // are read-only.
            writeBackColumn.ReadOnly = dataSet.TransactionRowsExists;
            dataGridWriteBack.Columns.Add(writeBackColumn);
            
            // The header check box starts from the set's SelectAllRows value and reports clicks to
            // cbHeader_OnCheckBoxClicked.
            DatagridViewCheckBoxHeaderCell headerCb = new DatagridViewCheckBoxHeaderCell(dataSet.SelectAllRows);            
            headerCb.ToolTipText = Resources.MSGSELECTALLWRITEBACKBROWS;
            headerCb.DisableChecked = dataSet.TransactionRowsExists;
            writeBackColumn.HeaderCell = headerCb;
            headerCb.OnCheckBoxClicked += new CheckBoxClickedHandler(cbHeader_OnCheckBoxClicked);
            
            // additional Row Crud indicator column
            if (dataSet.TransactionRowsExists)
            {
                DataGridViewImageColumn rowCrudIndicator = new DataGridViewImageColumn();                
                rowCrudIndicator.HeaderText = Resources.MSGWBROWCRUDINDICATOR;
                rowCrudIndicator.Name = Resources.MSGWBROWCRUDINDICATOR;                
                rowCrudIndicator.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                rowCrudIndicator.FillWeight = 30;
                rowCrudIndicator.Frozen = true;
                rowCrudIndicator.HeaderText = "";
                rowCrudIndicator.ReadOnly = true;
                rowCrudIndicator.Width = 30;
                rowCrudIndicator.ReadOnly = true;                               
                dataGridWriteBack.Columns.Add(rowCrudIndicator); 
            }
            
            // additional WB status column
            DataGridViewImageColumn statusColumn = new DataGridViewImageColumn();
            statusColumn.HeaderText = Resources.MSGWRITEBACKSTAUSCOLUMNNAME;
            statusColumn.Name = Resources.MSGWRITEBACKSTAUSCOLUMNNAME;            
            statusColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            statusColumn.FillWeight = 30;
            statusColumn.Frozen = true;
            statusColumn.HeaderText = "";
            statusColumn.ReadOnly = true;
            statusColumn.Width = 30;
            statusColumn.ReadOnly = true;           
            dataGridWriteBack.Columns.Add(statusColumn);  



            // this column is to display status message hided from the existance
            DataGridViewTextBoxColumn col = null;
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = Resources.MSGWRITEBACKMESSAGECOLUMNNAME;
            col.Name = Resources.MSGWRITEBACKMESSAGECOLUMNNAME;
            col.ReadOnly = true;            
            col.Resizable = DataGridViewTriState.True;            
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            col.Width = 80;
            col.ReadOnly = true;
            col.Visible = false;
            // The message column is at 3 with the action column and at 2 without it, so its real
            // index is taken from Add.
            messageColumnIndex = dataGridWriteBack.Columns.Add(col);

            col = new DataGridViewTextBoxColumn();
            col.HeaderText = Resources.MSGWRITEBACKREFERENCECOLUMNNAME;
            col.Name = Resources.MSGWRITEBACKREFERENCECOLUMNNAME;
            col.ReadOnly = true;            
            col.Resizable = DataGridViewTriState.True;
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            col.Width = 80;
            col.ReadOnly = true;
            dataGridWriteBack.Columns.Add(col);
                        
            int i = 0;
            foreach (string fieldId in dataSet.Fields)
            {
                col = new DataGridViewTextBoxColumn();

                // Column Name is the field id so FillGrid can look up the metadata item from a
                // cell's column; the header shows the item name.
                MetaDataItem item = BrSystemTemplate.Instance.GetMetaDataItem(fieldId);

                col.HeaderText = item.ItemName;                
                col.Name = fieldId;
                col.ReadOnly = true;
                col.Resizable = DataGridViewTriState.True;
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                col.Width = 80;
                col.ReadOnly = true;
                dataGridWriteBack.Columns.Add(col);

                // Only fact items written by update or insert get a comparison column; i is the
                // field's position in the row, matched against k in FillGrid.
                if (ReportBook.AllowDbWritebackComparison &&
                    item is FactItem)
                {
                    FactItem writebackItem = (FactItem)item;
                    if (writebackItem.WriteBackType == Writebacktype.UpdateRecord || writebackItem.WriteBackType == Writebacktype.InsertRecord)
                    {
                        originalColumnIndexList.Add(i);
                        col.HeaderText = writebackItem.ItemName + "\n" + Resources.MSGCURRENTWBITEMHEADING;
                        col.DefaultCellStyle.ForeColor = Color.Blue;
                        col.ToolTipText = string.Format(Resources.MSGTOOLTIPCURRENTWBITEM, writebackItem.ItemName);
                        AddDbValueColumn(writebackItem, fieldId + "_DB");
                    }
                }
                i++;
            }
        }

        /// <summary>
        /// Appends the DB-value column for one fact item; Tag carries the item's datatype, which
        /// FillGrid uses for date and null-as-zero display.
        /// </summary>
        private void AddDbValueColumn(FactItem writebackItem, string name)
        {
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.HeaderText = writebackItem.ItemName + "\n" + Resources.MSGORIGINALITEMHEADING;
            col.Name = name;
            col.ReadOnly = true;
            col.Resizable = DataGridViewTriState.True;
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            col.Width = 80;
            // FillGrid casts this Tag to Datatype, so every DB column needs it set.
            col.Tag = writebackItem.Type;
            col.ToolTipText = string.Format(Resources.MSGTOOLTIPORIGINALITEM, writebackItem.ItemName);
            col.ReadOnly = true;
            dataGridWriteBack.Columns.Add(col);
        }

        /// <summary>
        /// Rebuilds the grid for one set: row i shows dataset row i, so the check box handlers can
        /// index Rows by grid row. Processed rows of sets without transaction rows are added to the
        /// temporary cache as they are displayed.
        /// </summary>
        private void FillGrid(IWriteBackDataSet writebackDataSet, int index)
        {
            // Selection events are suppressed until all cells are filled; see the end of the
            // method.
            disableEventWritebackGrid = true;
            dataGridWriteBack.Columns.Clear();
            dataGridWriteBack.Rows.Clear();
            int j, i, k;
            object displayValue;
            ArrayList originalWbItemIndexes = new ArrayList();
            IWriteBackDataSet originalWritebackDataSet = null;
            Dictionary<string, IWriteBackRow> tempWritebackCachePerSet = null;
            List<int> keyIndexList = null;
            mSetStatus.Text = IWriteBackDataSet.StatusToText(writebackDataSet.Status);
            
            
            AddColumns(writebackDataSet, ref originalWbItemIndexes);

            // The original set is taken at the same position in originalDataSets as the displayed
            // set's index.
            if (originalWbItemIndexes.Count > 0 && originalDataSets.Count > 0)
            {
                originalWritebackDataSet = (IWriteBackDataSet)originalDataSets[index];
            }
            i = 0;
            // store column indexes as grid at this moment resized.
            List<DataGridViewColumn> columns = dataGridWriteBack.Columns.Cast<DataGridViewColumn>().ToList();
            // Indexes are found by column name because the crud column exists only for transaction
            // sets; rowCrudColIndex is -1 otherwise and is used only in the transaction branch.
            int writebackStatusColIndex = columns.FindIndex(x => x.Name == Resources.MSGWRITEBACKSTAUSCOLUMNNAME);
            int rowCrudColIndex = columns.FindIndex(x => x.Name == Resources.MSGWBROWCRUDINDICATOR);
            int messagecolIndex = columns.FindIndex(x => x.Name == Resources.MSGWRITEBACKMESSAGECOLUMNNAME);
            int referenceColIndex = columns.FindIndex(x => x.Name == Resources.MSGWRITEBACKREFERENCECOLUMNNAME);

            // Transaction sets get no key list or cache, so AddRowToTemporaryCache returns without
            // caching their rows.
            if (!writebackDataSet.TransactionRowsExists)
            {
                // need to generate proper key index list
                keyIndexList = GenerateKeyIndexes(writebackDataSet);

                // if temp writeback not available. Add temp writeback.
                if (WritebackController.Instance.TempWritebackCache.ContainsKey(writebackDataSet.Group.Id))
                {
                    tempWritebackCachePerSet = WritebackController.Instance.TempWritebackCache[writebackDataSet.Group.Id];
                }
                else
                {
                    tempWritebackCachePerSet = new Dictionary<string, IWriteBackRow>();
                    WritebackController.Instance.TempWritebackCache.Add(writebackDataSet.Group.Id, tempWritebackCachePerSet);
                }
            }

            foreach (IWriteBackRow possibleRow in writebackDataSet.Rows)
            {                
                dataGridWriteBack.Rows.Add();

                dataGridWriteBack.Rows[i].Cells[0].Value = possibleRow.SelectiveWriteBack;

                // if report is executed in autoexecution and it has transaction rows set all the rows selected.
                // if even user change status that cannot deselcted back.
                dataGridWriteBack.Rows[i].Cells[0].ReadOnly = writebackDataSet.TransactionRowsExists;

                // fill crud row icon
                if (writebackDataSet.TransactionRowsExists)
                {
                    // Action icons follow the imageListWbRowCrud key order: 0 create, 1 update, 2
                    // delete.
                    switch (possibleRow.WbRowCrudOperation)
                    {
                        case WritebackRowCrud.Create:
                            dataGridWriteBack.Rows[i].Cells[rowCrudColIndex].Value = imageListWbRowCrud.Images[0];
                            dataGridWriteBack.Rows[i].Cells[rowCrudColIndex].ToolTipText = Resources.TOOLTIPCREATE;
                            break;
                        case WritebackRowCrud.Update:
                            dataGridWriteBack.Rows[i].Cells[rowCrudColIndex].Value = imageListWbRowCrud.Images[1];
                            dataGridWriteBack.Rows[i].Cells[rowCrudColIndex].ToolTipText = Resources.TOOLTIPUPDATE;
                            break;
                        case WritebackRowCrud.Delete:
                            dataGridWriteBack.Rows[i].Cells[rowCrudColIndex].Value = imageListWbRowCrud.Images[2];
                            dataGridWriteBack.Rows[i].Cells[rowCrudColIndex].ToolTipText = Resources.TOOLTIPDELETE;
                            break;
                    }
                }

                // Status images follow the mImageList key order from InitializeComponent.
                switch (possibleRow.Status)
                {
                    case WritebackStatus.Collected:
                        dataGridWriteBack.Rows[i].Cells[writebackStatusColIndex].Value = mImageList.Images[3];
                        break;
                    case WritebackStatus.ProcessedWithError:
                        dataGridWriteBack.Rows[i].Cells[writebackStatusColIndex].Value = mImageList.Images[2];
                        break;
                    case WritebackStatus.Processed:
                        dataGridWriteBack.Rows[i].Cells[writebackStatusColIndex].Value = mImageList.Images[0];
                        // to handle writeback on the fly, need to cache the writeback values. 
                        // this cache will be used to identify that report at server does not have latest information. 
                        AddRowToTemporaryCache(tempWritebackCachePerSet, possibleRow, keyIndexList);
                        break;
                    case WritebackStatus.RuleError:
                        dataGridWriteBack.Rows[i].Cells[writebackStatusColIndex].Value = mImageList.Images[1];
                        break;                       
                }
                
                string message = IWriteBackDataSet.StatusToText(possibleRow.Status);                                

                if (!string.IsNullOrEmpty(possibleRow.Text))
                {
                    message = message + ": " + possibleRow.Text;                    
                }

                dataGridWriteBack.Rows[i].Cells[messagecolIndex].Value = message;
                dataGridWriteBack.Rows[i].Cells[referenceColIndex].Value = possibleRow.Reference;                
                // j walks grid columns starting after the reference column and k walks row values.
                // For a compared field j moves once more to the DB column. For example, reference
                // at 4 and fields [A, B] with B compared put A at 5, B at 6 and B's DB value at 7.
                j = referenceColIndex + 1;
                k = 0;
                foreach (object value in possibleRow.Values)
                {
                    if (value is WritebackNumericValue)
                        displayValue = ((WritebackNumericValue)value).WritebackDisplayValue;
                    else
                        displayValue = value;
                    
                    // ask the column name using j index, it is basically equal to the parameter name
                    MetaDataItem item = BrSystemTemplate.Instance.GetMetaDataItem(dataGridWriteBack.Rows[i].Cells[j].OwningColumn.Name);

                    // if the writeback value is generated while RUNNING on server, no need to display the value assuming server will
                    // not send it back anyway. Display a note that indicates the same.
                    if (IsWbValueGeneratedInServer(item, possibleRow))
                    {
                        dataGridWriteBack.Rows[i].Cells[j].Value = Resources.MSGVALUEGENINSVR;
                    }
                    else if (item != null && item.Type == Datatype.TypeDate && displayValue != null && displayValue is double)
                    {
                        DateTime date = DateTime.FromOADate((double)displayValue);
                        dataGridWriteBack.Rows[i].Cells[j].Value = date.ToShortDateString();
                    }
                    else
                    {
                        dataGridWriteBack.Rows[i].Cells[j].Value = displayValue;
                    }
                    
                    if (originalWbItemIndexes.Contains(k))
                    {
                        j++;
                        // Get the related Datatype from the Tag
                        Datatype type = (Datatype)dataGridWriteBack.Rows[i].Cells[j].OwningColumn.Tag;

                        // In modified mode, the DB column shows the row's OriginalValues, filled
                        // in DataSetChanged. Otherwise it shows the same row and field of the
                        // original set. Without an original set it shows a greyed "not available"
                        // text.
                        if (WritebackController.Instance.IsModifiedWr)
                        {
                            object valueFromCurrentSet = possibleRow.OriginalValues[k];
                            valueFromCurrentSet = valueFromCurrentSet is WritebackNumericValue ? ((WritebackNumericValue)valueFromCurrentSet).WritebackDisplayValue : valueFromCurrentSet;

                            if (type == Datatype.TypeDate && valueFromCurrentSet != null)
                            {
                                valueFromCurrentSet = DateTime.FromOADate((double)valueFromCurrentSet).ToShortDateString();
                            }
                            
                            // With TreatNullAsZero a null number is shown as 0, matching the
                            // comparison in DataSetChanged.
                            if (ReportBook.TreatNullAsZero)
                            {
                                if (valueFromCurrentSet == null && type == Datatype.TypeNumber)
                                {
                                    dataGridWriteBack.Rows[i].Cells[j].Value = 0;
                                }
                                else
                                {
                                    dataGridWriteBack.Rows[i].Cells[j].Value = valueFromCurrentSet;
                                }
                            }
                            else
                            {
                                dataGridWriteBack.Rows[i].Cells[j].Value = valueFromCurrentSet;
                            }
                        }
                        else if (originalWritebackDataSet != null)
                        {
                            // The original row is taken at the same row position i as the
                            // displayed row.
                            object originalValue = ((IWriteBackRow)originalWritebackDataSet.Rows[i]).Values[k];
                            originalValue = originalValue is WritebackNumericValue ? ((WritebackNumericValue)originalValue).WritebackDisplayValue : originalValue;

                            if (ReportBook.TreatNullAsZero)
                            {
                                if (originalValue == null && type == Datatype.TypeNumber)
                                {
                                    dataGridWriteBack.Rows[i].Cells[j].Value = 0;
                                }
                                else
                                {
                                    dataGridWriteBack.Rows[i].Cells[j].Value = originalValue;
                                }
                            }
                            else
                            {
                                dataGridWriteBack.Rows[i].Cells[j].Value = originalValue;
                            }
                        }
                        else
                        {
                            dataGridWriteBack.Rows[i].Cells[j].Style.BackColor = Color.FromArgb(240, 240, 240);
                            dataGridWriteBack.Rows[i].Cells[j].Style.ForeColor = Color.FromArgb(128, 128, 128);
                            dataGridWriteBack.Rows[i].Cells[j].Value = Resources.MSGDBWBVALUENOTAVAILABLE;
                        }
                    }
                    j++;
                    k++;
                }
                i++;
            }

            disableEventWritebackGrid = false;         
            
            // Selecting cell 1, then clearing it and selecting row 0, after suppression ends
            // raises SelectionChanged, which puts the first row's message into labelRowMessage.
            if (dataGridWriteBack.Rows.Count > 0)
            {
                dataGridWriteBack.Rows[0].Cells[1].Selected = true;
                dataGridWriteBack.Rows[0].Cells[1].Selected = false;
                dataGridWriteBack.Rows[0].Selected = true;
            }
        }

        /// <summary>
        /// Stores a row under its key, replacing any earlier row with that key. It does nothing
        /// when either the cache or the key list is null, which FillGrid passes for transaction
        /// sets. For example, key values "North" and "12" store the row under "North12".
        /// </summary>
        private void AddRowToTemporaryCache(Dictionary<string, IWriteBackRow> tempWritebackCachePerSet, IWriteBackRow writebackRow, List<int> keyIndexList)
        {
            if (tempWritebackCachePerSet == null || keyIndexList == null)
            {
                return;
            }
            
            string key = "";

            foreach (int keyIndex in keyIndexList)
            {
                Object value = writebackRow.Values[keyIndex];
                key = key + value.ToString();
            }

            if (tempWritebackCachePerSet.ContainsKey(key))
            {
                tempWritebackCachePerSet.Remove(key);
            }
            tempWritebackCachePerSet.Add(key, writebackRow);
        }

        /// <summary>
        /// Generates WB key indexes to uniquely identify a row which is used
        /// to cache the writeback (temp writeback cache).
        /// Eg: key = wb parameter 1 + wb parameter 2 + ...
        /// Basically this function collects indexes of other wbitems
        /// </summary>
        /// <param name="dataSet">Writeback DataSet</param> 
        /// <returns>List of indexes of other wbitems</returns>
        private List<int> GenerateKeyIndexes(IWriteBackDataSet dataSet)
        {
            // Key fields are the group's other writeback fields that are not group members and
            // that occur in the set's Fields. For example, Fields [Region, Month, Sales] with
            // member Sales and other fields Region and Month give indexes 0 and 1, in the
            // Hashtable's key order.
            Hashtable otherWbItems = dataSet.Group.OtherWritebackFields;

            List<int> indexList = new List<int>();                       

            foreach (string otherWbItem in otherWbItems.Keys)
            {
                bool isGroupField = false;
                foreach (IWriteBackItem wbItem in dataSet.Group.Members)
                {
                    if (wbItem.ItemId.Equals(otherWbItem))
                    {
                        isGroupField = true;
                        break;
                    }
                }
                if (!isGroupField)
                {
                    // Other fields missing from this set's Fields are skipped.
                    int index = dataSet.Fields.IndexOf(otherWbItem);
                    if (index >= 0)
                        indexList.Add(index);
                }
            }

            return indexList;
        }

        /// <summary>
        /// True only when the item's WbValGenInServer flag is set and the row is a new (Create)
        /// DB-source row; a null or other item type gives false.
        /// </summary>
        private bool IsWbValueGeneratedInServer(MetaDataItem item, IWriteBackRow wbRow)
        {
            bool isWbValGenInServer = false;

            if (item is FactItem)
            {
                isWbValGenInServer = ((FactItem)item).WbValGenInServer;
            }
            if (item is DimensionItem)
            {
                isWbValGenInServer = ((DimensionItem)item).WbValGenInServer;
            }

            return isWbValGenInServer && (wbRow.WbRowAggregateLevel == WritebackRowAggregateLevel.DbSourceRow && wbRow.WbRowCrudOperation == WritebackRowCrud.Create);
        }

        private void buttonCommit_Click(object sender, EventArgs e)
        {
            CommitWriteback();
        }

        /// <summary>
        /// Save the writeback values to DB.
        /// </summary>
        public void CommitWriteback()
        {
            // Sends mAllDataSets only if some set still has rows. It shows the results panel,
            // fills the set status grid and overall status, and then updates the snapshot so the
            // next modified collection compares against the values just written. A ReportException
            // is reported, and the commit button is then left as it was.
            try
            {
                WritebackStatus status;
                bool found = false;
                foreach (var dataSet in mAllDataSets)
                {
                    if (((IWriteBackDataSet)dataSet).Rows.Count > 0)
                    {
                        found = true;
                        break;
                    }
                }
                if (found)
                {
                    // WritebackExecute returns one overall status, used for the status image and
                    // the set selection below.
                    status = WritebackController.Instance.WritebackExecute(mAllDataSets);
                    if (mAllDataSets.Count > 0)
                    {
                        ShowResultPanel();
                    }
                    // The status grid is filled before UpdateStatusAfterWriteback, which may
                    // switch the combo box and refill the set grid.
                    UpdateSetsAfterWiteback();
                    UpdateStatusAfterWriteback(status);
                    // refresh the data set which is used to identify docs that should be executed 
                    // on user data currency changes.
                    if (ReportBook.AllowModifiedWb || ReportBook.AllowDbWritebackComparison)
                    {
                        RefreshOriginalAfterCommit();
                    }
                }
                // Commit is disabled after each attempt, even with nothing to send, so the next
                // one needs a new collection.
                toolStripButtonCollectiveWriteback.Enabled = false;
            }
            catch (ReportException rEx)
            {
                ErrorManager.Report(rEx);
            }
        }

        private void ShowResultPanel()
        {            
            // Collapsing Panel2 leaves only the results panel visible; Panel1, collapsed until a
            // commit, is opened (as Back does: Mono's split container keeps both collapsed).
            splitContainerWbStatus.Panel2Collapsed = true;
            splitContainerWbStatus.Panel1Collapsed = false;
        }

        /// <summary>
        /// Replaces snapshot rows with the rows just written, taken from allDatasetsTemp, so those
        /// rows no longer count as modified. It works on selected, Processed rows of sets that have
        /// at least one selected row, and ends by emptying allDatasetsTemp.
        /// </summary>
        private void RefreshOriginalAfterCommit()
        {
            // Without a snapshot or a temp set there is nothing to update.
            if (originalDataSets.Count == 0 || allDatasetsTemp.Count == 0)
            {
                return;
            }

            foreach (IWriteBackDataSet dataSet in mAllDataSets)
            {
                if (!dataSet.IsAllWritebackRowsNotSelected())
                {
                    // Sets are matched across the three lists by SetId.
                    IWriteBackDataSet originalSet = GetWritebackSetBySetId(originalDataSets, dataSet.SetId);
                    IWriteBackDataSet cacheSet = GetWritebackSetBySetId(allDatasetsTemp, dataSet.SetId);

                    foreach (IWriteBackRow row in dataSet.Rows)
                    {
                        if (row.SelectiveWriteBack && row.Status == WritebackStatus.Processed)
                        {
                            // normal writeback
                            if (row.WbRowAggregateLevel == WritebackRowAggregateLevel.DbSourceRow)
                            {
                                // Normal rows are matched by cell reference alone, and the cached
                                // row takes the original's position.
                                IWriteBackRow originalRow = GetRowByReference(originalSet.Rows, row.Reference);
                                IWriteBackRow cacheRow = GetRowByReference(cacheSet.Rows, row.Reference);

                                if (originalRow != null)
                                {
                                    int index = originalSet.Rows.IndexOf(originalRow);
                                    originalSet.Rows.Remove(originalRow);
                                    originalSet.Rows.Insert(index, cacheRow);
                                }
                            }
                            // transaction writeback from component js dialog
                            else
                            {
                                // Transaction rows can share a cell reference, so they are matched
                                // by reference and transaction id.
                                IWriteBackRow originalRow = GetRowByReference(originalSet.Rows, row.Reference, row.TransactionId);
                                IWriteBackRow cacheRow = GetRowByReference(cacheSet.Rows, row.Reference, row.TransactionId);
                                
                                // this row is available in original set
                                if (originalRow != null)
                                {
                                    int index = originalSet.Rows.IndexOf(originalRow);
                                    originalSet.Rows.Remove(originalRow);
                                    originalSet.Rows.Insert(index, cacheRow);
                                    cacheRow.RefreshDataSetRow();
                                }
                                // this row is a new row
                                else
                                {
                                    // A row missing from the snapshot is taken from the temp set's
                                    // NewRows and placed after the last snapshot row with the same
                                    // reference.
                                    IWriteBackRow newRow = GetRowByReference(cacheSet.NewRows, row.Reference, row.TransactionId);
                                    if (newRow != null)
                                    {
                                        newRow.RefreshDataSetRow();                                    

                                        // check rows in the same location
                                        int lastRowIndex = originalSet.Rows.Cast<IWriteBackRow>().ToList().FindLastIndex(x => x.Reference == newRow.Reference);
                                        if (lastRowIndex > 0)
                                        {
                                            originalSet.Rows.Insert(lastRowIndex + 1, newRow);
                                        }
                                        else
                                        {
                                            originalSet.Rows.Add(newRow);

                                            //the arraylist Rows is not sorted according to the CellRow and CellCol, 
                                            //therefore when the event is fired and its located at the last of the list(assume it is inserted!), 
                                            //need to sort rows preoperly and create  a new arraylist with Rows
                                            var rowlist = originalSet.Rows.Cast<IWriteBackRow>().OrderBy(x => x.CellRow).ThenBy(x => x.CellCol).ToList();

                                            // A new ArrayList replaces Rows, so the snapshot is
                                            // ordered by cell row and then column.
                                            originalSet.Rows = new ArrayList(rowlist);

                                        }
                                    }
                                }
                            }
                        
                        }
                    }
                }
            }

            // Emptying the temp list makes RefreshOriginalAfterCommit do nothing until
            // CollectTempSet fills it again.
            allDatasetsTemp.Clear();
        }
        
        /// <summary>
        /// Linear search for the first set with the given SetId; returns null when none matches.
        /// </summary>
        private IWriteBackDataSet GetWritebackSetBySetId(ArrayList dataSets, int setId)
        {
            foreach (IWriteBackDataSet dataSet in dataSets)
            {
                if (dataSet.SetId == setId)
                {
                    return dataSet;
                }
            }
            return null;
        }

        /// <summary>
        /// First row whose Reference equals the given string, or null.
        /// </summary>
        private IWriteBackRow GetRowByReference(ArrayList writeBackRows, string reference)
        {
            foreach (IWriteBackRow row in writeBackRows)
            {
                if (row.Reference == reference)
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// First row matching both reference and transaction id, or null.
        /// </summary>
        private IWriteBackRow GetRowByReference(ArrayList writeBackRows, string reference, int transactionId)
        {
            foreach (IWriteBackRow row in writeBackRows)
            {
                if (row.Reference == reference && row.TransactionId == transactionId)
                {
                    return row;
                }
            }
            return null;
        }


        /// <summary>
        /// Shows the overall status text and image, then displays the first set with errors, or the
        /// currently selected set (item 0 when none is selected). Last, it raises
        /// setWriteBackDataSetEvent with the status for other listeners.
        /// </summary>
        private void UpdateStatusAfterWriteback(WritebackStatus status)
        {

            mWriteBackStatus.Text = IWriteBackDataSet.StatusToText(status);

            // Only Processed shows the success image; Collected, ProcessedWithError and RuleError
            // all show the error image.
            switch (status)
            {
                case WritebackStatus.Collected:
                    pictureBoxWbStatus.Image = Resources.big_error;
                    break;
                case WritebackStatus.ProcessedWithError:
                    pictureBoxWbStatus.Image = Resources.big_error;
                    break;
                case WritebackStatus.Processed:
                    pictureBoxWbStatus.Image = Resources.big_ok;
                    break;
                case WritebackStatus.RuleError:
                    pictureBoxWbStatus.Image = Resources.big_error;
                    break;                
            }
            
           
            int index = 0;
            // Select error writeback dataset if available, otherwise the current one.

            int selectDatasetIndex = comboBoxDataSet.SelectedIndex;
            if (selectDatasetIndex < 0)
            {
                selectDatasetIndex = 0;
            }
                        
            foreach (var dataSet in mAllDataSets)
            {
                if (((IWriteBackDataSet)dataSet).HasErrors)
                {
                    selectDatasetIndex = index;
                    break;
                }
                ++index;
            }
            // Changing the selection refills the grid through SelectedIndexChanged; when it is
            // unchanged, FillGrid is called directly so the rows show their new statuses.
            if (comboBoxDataSet.SelectedIndex != selectDatasetIndex)
            {
                comboBoxDataSet.SelectedIndex = selectDatasetIndex;
            }
            else
            {
                FillGrid((IWriteBackDataSet)mAllDataSets[selectDatasetIndex], selectDatasetIndex);
            }

            if (setWriteBackDataSetEvent != null)
            {
                setWriteBackDataSetEvent(status);
            }
         
        }

        /// <summary>
        /// Fill after writeback result set dataGrid
        /// </summary>
        private void UpdateSetsAfterWiteback()
        {
            // One status-grid row per set in mAllDataSets order, so grid row n and set n match;
            // dataGridViewSetStatus_CellContentClick depends on that.
            disableSelectionChangeStatusGrid = true;
            dataGridViewSetStatus.Rows.Clear();
           
            foreach (IWriteBackDataSet writebackDataSet in mAllDataSets)
            {               
                int i = dataGridViewSetStatus.Rows.Add();
                dataGridViewSetStatus.Rows[i].Cells[ColumnSetId.Index].Value = writebackDataSet.SetId;
                // Only Processed gets image 0; every other status uses image 1.
                switch (writebackDataSet.Status)
                {
                    case WritebackStatus.Collected:
                        dataGridViewSetStatus.Rows[i].Cells[ColumnStatus.Index].Value = mImageList.Images[1];
                        break;
                    case WritebackStatus.ProcessedWithError:
                        dataGridViewSetStatus.Rows[i].Cells[ColumnStatus.Index].Value = mImageList.Images[1];
                        break;
                    case WritebackStatus.Processed:
                        dataGridViewSetStatus.Rows[i].Cells[ColumnStatus.Index].Value = mImageList.Images[0];
                        break;
                    case WritebackStatus.RuleError:
                        dataGridViewSetStatus.Rows[i].Cells[ColumnStatus.Index].Value = mImageList.Images[1];
                        break;                    
                }
                dataGridViewSetStatus.Rows[i].Cells[ColumnMessage.Index].Value = IWriteBackDataSet.StatusToText(writebackDataSet.Status);
                dataGridViewSetStatus.Rows[i].Cells[ColumnDetails.Index].Value = ">>";
                // ParseMessage results are used as returned; a null full text becomes an empty
                // string.
                dataGridViewSetStatus.Rows[i].Cells[ColumnFullText.Index].Value = WritebackController.Instance.ParseMessage(writebackDataSet.Text) ?? "";
                // These labels are overwritten on every pass, so they end up showing the last
                // set's message.
                mWriteBackStatus.Text = WritebackController.Instance.ParseMessage(writebackDataSet.WbMessage);
                labelWbMessage.Text = WritebackController.Instance.ParseMessage(writebackDataSet.WbMessage);

            }

            disableSelectionChangeStatusGrid = false;

            // The first row is selected only after the guard is lifted, so the selection handler
            // can fill labelSetMessage.
            if (dataGridViewSetStatus.Rows.Count > 0)
            {
                dataGridViewSetStatus.Rows[0].Selected = true;
            }                      
        }

        /// <summary>
        /// Sets the toolbar after a load or execution. After execution, modified writeback needs
        /// only the feature allowed and at least one set; before execution DB comparison must also
        /// be off. Commit and export stay off until a collection fills mAllDataSets.
        /// </summary>
        private void UpdateGui()
        {
            int numberOfDataSets = BrDesignTemplate.Instance.NumberOfWritebackSets;
            if (isReportExecuted)
            {
                if (ReportBook.AllowModifiedWb)
                {
                    toolStripButtonModifiedWriteback.Enabled = numberOfDataSets > 0;
                }
                else
                {
                    toolStripButtonModifiedWriteback.Enabled = false;
                }

            }
            else
            {
                toolStripButtonModifiedWriteback.Enabled = ReportBook.AllowModifiedWb && !ReportBook.AllowDbWritebackComparison && numberOfDataSets > 0;
            }

            if (ReportBook.AllowAllWriteback)
            {
                toolStripButtonCollectDataSets.Enabled = numberOfDataSets > 0;
            }
            else
            {
                toolStripButtonCollectDataSets.Enabled = false;
            }

            toolStripButtonCollectiveWriteback.Enabled = false;
            toolStripButtonExport.Enabled = false;

        }
        #endregion

        /// <summary>
        /// When the single selected cell is in the reference column, its address is selected in
        /// Excel.
        /// </summary>
        private void dataGridWriteBack_CurrentCellChanged(object sender, EventArgs e)
        {
            if (dataGridWriteBack.SelectedCells.Count == 1)
            {
                DataGridViewCell cell = dataGridWriteBack.SelectedCells[0];
                string rangeAddress;               
                // store column indexes as grid at this moment resized.
                List<DataGridViewColumn> columns = dataGridWriteBack.Columns.Cast<DataGridViewColumn>().ToList();

                int referenceColIndex = columns.FindIndex(x => x.Name == Resources.MSGWRITEBACKREFERENCECOLUMNNAME);

                if (cell.ColumnIndex == referenceColIndex)
                {
                    IWriteBackDataSet dataSet = (IWriteBackDataSet)mAllDataSets[comboBoxDataSet.SelectedIndex];
                    // The reference cell holds the sheet-qualified address FillGrid copied from
                    // the row.
                    rangeAddress = cell.Value.ToString();
                    Range rng = this.ConvertReferenceToRange(rangeAddress);
                    rng.Select();
                }
            }
        }

        /// <summary>
        /// Turns a sheet-qualified cell address into a one-cell range. Quotes are removed first and
        /// the text is split at the last '!'. For example "'Sheet 1'!B4" gives sheet "Sheet 1" and
        /// cell text "B4", which ReportController.ParseCell turns into column and row.
        /// </summary>
        private Range ConvertReferenceToRange(string reference)
        {
            reference = reference.Replace("'", "");
            int start = reference.LastIndexOf('!');
            Worksheet tempSheet = BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(reference.Substring(0, start)).ContextObject as Worksheet;
            int column = 0;
            int row = 0;
            ReportController.ParseCell(reference.Substring(start + 1), ref column, ref row);
           
            return tempSheet.Range[tempSheet.Cells[row, column], tempSheet.Cells[row, column]];
        }

        /// <summary>
        /// Saves mAllDataSets as CSV through WritebackController. If the chosen name lacks a .csv
        /// extension (case-insensitive), ".csv" is appended, so "report.txt" becomes
        /// "report.txt.csv". A failure is reported and the done message is not shown.
        /// </summary>
        private void toolStripButtonExport_Click(object sender, EventArgs e)
        {
            bool showDone = false;
            try
            {
                FileDialog fileDialog = new SaveFileDialog();                
                fileDialog.Filter = "csv files (*.csv)|*.csv";
                DialogResult dialogRes = fileDialog.ShowDialog();
                string fileName = "";
                if (dialogRes == DialogResult.OK)
                {
                    fileName = fileDialog.FileName;
                    FileInfo fileInfo = new FileInfo(fileName);
                    if (fileInfo.Extension.ToLower() != ".csv")
                    {
                        fileName = fileName + ".csv";
                    }

                    WritebackController.Instance.SaveWritebackDataToFile(mAllDataSets, fileName);
                    showDone = true;
                }
            }
            catch (Exception exception)
            {
                ErrorManager.Report(Resources.MSGFILEOPEFAILED, exception, false);
                showDone = false;
            }

            if (showDone)
            {
                MessageBox.Show(Resources.MSGFILEOPEDONE, ReportController.ApplicationName);
            }            
        }
           
        /// <summary>
        /// Applies the header check box to every row of the displayed set and to each row's
        /// SelectiveWriteBack. Grid row n maps to dataset row n because FillGrid adds rows in
        /// order.
        /// </summary>
        void cbHeader_OnCheckBoxClicked(bool state)
        {
            IWriteBackDataSet dataSet = (IWriteBackDataSet)mAllDataSets[comboBoxDataSet.SelectedIndex];
            // Writeback set which has transaction rows - always all set.
            //  SelectAllRows change will not effect as you need to deselect rows to change  writeback status. 
            if (dataSet.TransactionRowsExists)
            {
                return;
            }

            dataSet.SelectAllRows = state;
            foreach (DataGridViewRow row in dataGridWriteBack.Rows)
            {
                row.Cells[0].Value = state;
                ((IWriteBackRow)dataSet.Rows[row.Index]).SelectiveWriteBack = state;
            }

            if (dataGridWriteBack.Rows.Count > 0)
            {
                // Toggling selection events.
                dataGridWriteBack.Rows[0].Cells[1].Selected = true;
                dataGridWriteBack.Rows[0].Cells[1].Selected = false;       
            }
        }

        private void dataGridWriteBack_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // set the grid Data a Boolean value so the check status could be retrieved later on
            if (e.ColumnIndex == 0)
            {
                // Committing the edit makes the check box cell's Value hold the new state before
                // it is copied to the row's SelectiveWriteBack.
                dataGridWriteBack.CommitEdit(DataGridViewDataErrorContexts.Commit);
                ((IWriteBackRow)((IWriteBackDataSet)mAllDataSets[comboBoxDataSet.SelectedIndex]).Rows[e.RowIndex]).SelectiveWriteBack = (bool)dataGridWriteBack.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            }

            // messageColumnIndex is the index AddColumns recorded for the displayed set's layout.
            labelRowMessage.Text = dataGridWriteBack.CurrentRow.Cells[messageColumnIndex].Value.ToString();
        }

        private void dataGridViewSetStatus_SelectionChanged(object sender, EventArgs e)
        {
            // Also raised with no current cell: when the rows are cleared or the grid is disposed.
            if (disableSelectionChangeStatusGrid || dataGridViewSetStatus.CurrentCell == null)
                return;
            // The full text is read by column name from the current row of the status grid.
            labelSetMessage.Text = dataGridViewSetStatus.Rows[dataGridViewSetStatus.CurrentCell.RowIndex].Cells["ColumnFullText"].Value.ToString();
        }

        private void dataGridViewSetStatus_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 3 is ColumnDetails, the ">>" link.
            if (e.ColumnIndex == 3)
            {

                if (disableSelectionChangeStatusGrid)
                    return;
                labelSetMessage.Text = dataGridViewSetStatus.Rows[dataGridViewSetStatus.CurrentCell.RowIndex].Cells["ColumnFullText"].Value.ToString();
                // Switches to the set grid and shows Back, which returns to the results panel.
                splitContainerWbStatus.Panel2Collapsed = false;
                splitContainerWbStatus.Panel1Collapsed = true;
                buttonBack.Enabled = true;
                buttonBack.Visible = true;
                // Status-grid row n is set n of mAllDataSets.
                FillGrid((IWriteBackDataSet)mAllDataSets[dataGridViewSetStatus.CurrentCell.RowIndex], dataGridViewSetStatus.CurrentCell.RowIndex);                
                // NavigatorButtonClick sets the combo box to this index, which can raise
                // SelectedIndexChanged and fill the grid a second time.
                currentSetIndex = e.RowIndex;
                NavigatorButtonClick();
            }
        }

        /// <summary>
        /// Returns from a set's detail grid to the results panel.
        /// </summary>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            splitContainerWbStatus.Panel2Collapsed = true;
            splitContainerWbStatus.Panel1Collapsed = false;            
        }

        /// <summary>
        /// Prev is disabled at index 0 and Next at the last set, which keeps currentSetIndex in
        /// range.
        /// </summary>
        private void buttonPrev_Click(object sender, EventArgs e)
        {
            currentSetIndex--;
            NavigatorButtonClick();
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            currentSetIndex++;
            NavigatorButtonClick();
        }

        private void linkLabelRange_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectWritebackRange(linkLabelRange.Text);
        }

        /// <summary>
        /// Shows the current row's status message, except while FillGrid is rebuilding the grid.
        /// </summary>
        private void dataGridWriteBack_SelectionChanged(object sender, EventArgs e)
        {
            if (disableEventWritebackGrid == true)
            {
                return;
            }            
            // it can be zero count even this method is caused by multiple selection.
            if (dataGridWriteBack.Rows.Count > 0 && dataGridWriteBack.CurrentRow != null)
            {
                labelRowMessage.Text = dataGridWriteBack.CurrentRow.Cells[messageColumnIndex].Value.ToString();
            }
        }

        #region Events for Timing Settings

        /// <summary>
        /// an event fires to enable & disable various buttons in other dialogues based on WB status.
        /// </summary>
        public delegate void SetWriteBackDataSet(WritebackStatus writebackStatus);
        /// <summary>
        /// Static, so it is shared by every instance; raised at the end of
        /// UpdateStatusAfterWriteback with the overall status.
        /// </summary>
        public static event SetWriteBackDataSet setWriteBackDataSetEvent;

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer component container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring. Both collect buttons route to buttonPreview_Click and
        /// the commit button to buttonCommit_Click. The SetKeyName order of mImageList and
        /// imageListWbRowCrud defines the image indexes used in FillGrid, UpdateSetsAfterWiteback
        /// and the crud column.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WriteBackForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.comboBoxDataSet = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.headerToolStrip = new Weltador.Application.ExcelReporter.CommonControls.HeaderToolStrip(this.components);
            this.toolStripLabelTitle = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButtonExport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonCollectiveWriteback = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonCollectDataSets = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonModifiedWriteback = new System.Windows.Forms.ToolStripButton();
            this.panelDataSetHeader = new System.Windows.Forms.Panel();
            this.labelRef = new System.Windows.Forms.Label();
            this.linkLabelRange = new System.Windows.Forms.LinkLabel();
            this.mSetStatus = new System.Windows.Forms.Label();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonPrev = new System.Windows.Forms.Button();
            this.labelSetNumber = new System.Windows.Forms.Label();
            this.labelStatus = new System.Windows.Forms.Label();
            this.labelDataSet = new System.Windows.Forms.Label();
            this.mImageList = new System.Windows.Forms.ImageList(this.components);
            this.imageListWbRowCrud = new System.Windows.Forms.ImageList(this.components);
            this.splitContainerWbStatus = new System.Windows.Forms.SplitContainer();
            this.groupBoxSetStatus = new System.Windows.Forms.GroupBox();
            this.dataGridViewSetStatus = new Weltador.Application.ExcelReporter.CommonControls.CustomDataGridView(this.components);
            this.ColumnSetId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStatus = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColumnMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDetails = new System.Windows.Forms.DataGridViewLinkColumn();
            this.ColumnFullText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel4 = new System.Windows.Forms.Panel();
            this.labelSetMessage = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.labelWbMessage = new System.Windows.Forms.Label();
            this.mWriteBackStatus = new System.Windows.Forms.Label();
            this.pictureBoxWbStatus = new System.Windows.Forms.PictureBox();
            this.titleButtonWritebackResults = new Weltador.Application.ExcelReporter.UIControls.TitleButton(this.components);
            this.dataGridWriteBack = new Weltador.Application.ExcelReporter.CommonControls.CustomDataGridView(this.components);
            this.titleButtonWbSets = new Weltador.Application.ExcelReporter.UIControls.TitleButton(this.components);
            this.panel5 = new System.Windows.Forms.Panel();
            this.buttonBack = new System.Windows.Forms.Button();
            this.labelRowMessage = new System.Windows.Forms.Label();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewLinkColumn1 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            this.headerToolStrip.SuspendLayout();
            this.panelDataSetHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerWbStatus)).BeginInit();
            this.splitContainerWbStatus.Panel1.SuspendLayout();
            this.splitContainerWbStatus.Panel2.SuspendLayout();
            this.splitContainerWbStatus.SuspendLayout();
            this.groupBoxSetStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSetStatus)).BeginInit();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWbStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridWriteBack)).BeginInit();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxDataSet
            // 
            this.comboBoxDataSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxDataSet, "comboBoxDataSet");
            this.comboBoxDataSet.FormattingEnabled = true;
            this.comboBoxDataSet.Name = "comboBoxDataSet";
            this.comboBoxDataSet.SelectedIndexChanged += new System.EventHandler(this.comboBoxDataSet_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.headerToolStrip);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // headerToolStrip
            // 
            this.headerToolStrip.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.headerToolStrip, "headerToolStrip");
            this.headerToolStrip.ForeColor = System.Drawing.Color.Black;
            this.headerToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.headerToolStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.headerToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelTitle,
            this.toolStripButtonExport,
            this.toolStripSeparator1,
            this.toolStripButtonCollectiveWriteback,
            this.toolStripSeparator2,
            this.toolStripButtonCollectDataSets,
            this.toolStripSeparator3,
            this.toolStripButtonModifiedWriteback});
            this.headerToolStrip.Name = "headerToolStrip";
            this.headerToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // toolStripLabelTitle
            // 
            resources.ApplyResources(this.toolStripLabelTitle, "toolStripLabelTitle");
            this.toolStripLabelTitle.Name = "toolStripLabelTitle";
            this.toolStripLabelTitle.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolStripButtonExport
            // 
            this.toolStripButtonExport.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.toolStripButtonExport, "toolStripButtonExport");
            this.toolStripButtonExport.Image = Resources.WritebackDatasetExport16x161;
            this.toolStripButtonExport.Name = "toolStripButtonExport";
            this.toolStripButtonExport.Click += new System.EventHandler(this.toolStripButtonExport_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripButtonCollectiveWriteback
            // 
            this.toolStripButtonCollectiveWriteback.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.toolStripButtonCollectiveWriteback, "toolStripButtonCollectiveWriteback");
            this.toolStripButtonCollectiveWriteback.Image = Resources.Bulk_save_and_republish;
            this.toolStripButtonCollectiveWriteback.Name = "toolStripButtonCollectiveWriteback";
            this.toolStripButtonCollectiveWriteback.Click += new System.EventHandler(this.buttonCommit_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripButtonCollectDataSets
            // 
            this.toolStripButtonCollectDataSets.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonCollectDataSets.Image = Resources.writeback_all_datasets;
            resources.ApplyResources(this.toolStripButtonCollectDataSets, "toolStripButtonCollectDataSets");
            this.toolStripButtonCollectDataSets.Name = "toolStripButtonCollectDataSets";
            this.toolStripButtonCollectDataSets.Click += new System.EventHandler(this.buttonPreview_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolStripButtonModifiedWriteback
            // 
            this.toolStripButtonModifiedWriteback.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonModifiedWriteback.Image = Resources.Writeback_modified_datasets;
            resources.ApplyResources(this.toolStripButtonModifiedWriteback, "toolStripButtonModifiedWriteback");
            this.toolStripButtonModifiedWriteback.Name = "toolStripButtonModifiedWriteback";
            this.toolStripButtonModifiedWriteback.Click += new System.EventHandler(this.buttonPreview_Click);
            // 
            // panelDataSetHeader
            // 
            resources.ApplyResources(this.panelDataSetHeader, "panelDataSetHeader");
            this.panelDataSetHeader.Controls.Add(this.labelRef);
            this.panelDataSetHeader.Controls.Add(this.linkLabelRange);
            this.panelDataSetHeader.Controls.Add(this.mSetStatus);
            this.panelDataSetHeader.Controls.Add(this.buttonNext);
            this.panelDataSetHeader.Controls.Add(this.buttonPrev);
            this.panelDataSetHeader.Controls.Add(this.labelSetNumber);
            this.panelDataSetHeader.Controls.Add(this.labelStatus);
            this.panelDataSetHeader.Controls.Add(this.labelDataSet);
            this.panelDataSetHeader.Controls.Add(this.comboBoxDataSet);
            this.panelDataSetHeader.Name = "panelDataSetHeader";
            // 
            // labelRef
            // 
            resources.ApplyResources(this.labelRef, "labelRef");
            this.labelRef.Name = "labelRef";
            // 
            // linkLabelRange
            // 
            resources.ApplyResources(this.linkLabelRange, "linkLabelRange");
            this.linkLabelRange.Name = "linkLabelRange";
            this.linkLabelRange.TabStop = true;
            this.linkLabelRange.VisitedLinkColor = System.Drawing.Color.FromArgb(0, 0, 225);
            this.linkLabelRange.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelRange_LinkClicked);
            // 
            // mSetStatus
            // 
            resources.ApplyResources(this.mSetStatus, "mSetStatus");
            this.mSetStatus.Name = "mSetStatus";
            // 
            // buttonNext
            // 
            this.buttonNext.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.buttonNext, "buttonNext");
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonPrev
            // 
            this.buttonPrev.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.buttonPrev, "buttonPrev");
            this.buttonPrev.Name = "buttonPrev";
            this.buttonPrev.UseVisualStyleBackColor = true;
            this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);
            // 
            // labelSetNumber
            // 
            resources.ApplyResources(this.labelSetNumber, "labelSetNumber");
            this.labelSetNumber.ForeColor = System.Drawing.SystemColors.Highlight;
            this.labelSetNumber.Name = "labelSetNumber";
            // 
            // labelStatus
            // 
            resources.ApplyResources(this.labelStatus, "labelStatus");
            this.labelStatus.Name = "labelStatus";
            // 
            // labelDataSet
            // 
            resources.ApplyResources(this.labelDataSet, "labelDataSet");
            this.labelDataSet.Name = "labelDataSet";
            // 
            // mImageList
            // 
            this.mImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mImageList.ImageStream")));
            this.mImageList.TransparentColor = System.Drawing.Color.Magenta;
            this.mImageList.Images.SetKeyName(0, "ok.png");
            this.mImageList.Images.SetKeyName(1, "error.png");
            this.mImageList.Images.SetKeyName(2, "info.png");
            this.mImageList.Images.SetKeyName(3, "empty.bmp");
            // 
            // imageListWbRowCrud
            // 
            this.imageListWbRowCrud.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListWbRowCrud.ImageStream")));
            this.imageListWbRowCrud.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListWbRowCrud.Images.SetKeyName(0, "NewWbRow.png");
            this.imageListWbRowCrud.Images.SetKeyName(1, "EditWbRow.png");
            this.imageListWbRowCrud.Images.SetKeyName(2, "DeleteWbRow.png");
            // 
            // splitContainerWbStatus
            // 
            resources.ApplyResources(this.splitContainerWbStatus, "splitContainerWbStatus");
            this.splitContainerWbStatus.Name = "splitContainerWbStatus";
            // 
            // splitContainerWbStatus.Panel1
            // 
            this.splitContainerWbStatus.Panel1.Controls.Add(this.groupBoxSetStatus);
            this.splitContainerWbStatus.Panel1.Controls.Add(this.panel3);
            // 
            // splitContainerWbStatus.Panel2
            // 
            this.splitContainerWbStatus.Panel2.Controls.Add(this.dataGridWriteBack);
            this.splitContainerWbStatus.Panel2.Controls.Add(this.panelDataSetHeader);
            this.splitContainerWbStatus.Panel2.Controls.Add(this.titleButtonWbSets);
            this.splitContainerWbStatus.Panel2.Controls.Add(this.panel5);
            // 
            // groupBoxSetStatus
            // 
            this.groupBoxSetStatus.Controls.Add(this.dataGridViewSetStatus);
            this.groupBoxSetStatus.Controls.Add(this.panel4);
            resources.ApplyResources(this.groupBoxSetStatus, "groupBoxSetStatus");
            this.groupBoxSetStatus.Name = "groupBoxSetStatus";
            this.groupBoxSetStatus.TabStop = false;
            // 
            // dataGridViewSetStatus
            // 
            this.dataGridViewSetStatus.AllowUserToAddRows = false;
            this.dataGridViewSetStatus.AllowUserToDeleteRows = false;
            this.dataGridViewSetStatus.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewSetStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(0, 135, 193);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(0, 135, 193);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSetStatus.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewSetStatus.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSetStatus.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnSetId,
            this.ColumnStatus,
            this.ColumnMessage,
            this.ColumnDetails,
            this.ColumnFullText});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.MenuBar;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSetStatus.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dataGridViewSetStatus, "dataGridViewSetStatus");
            this.dataGridViewSetStatus.EnableHeadersVisualStyles = false;
            this.dataGridViewSetStatus.GridColor = System.Drawing.Color.Gainsboro;
            this.dataGridViewSetStatus.Name = "dataGridViewSetStatus";
            this.dataGridViewSetStatus.ReadOnly = true;
            this.dataGridViewSetStatus.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.MenuBar;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSetStatus.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewSetStatus.ShowEditingIcon = false;
            this.dataGridViewSetStatus.ShowRowErrors = false;
            this.dataGridViewSetStatus.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSetStatus_CellContentClick);
            this.dataGridViewSetStatus.SelectionChanged += new System.EventHandler(this.dataGridViewSetStatus_SelectionChanged);
            // 
            // ColumnSetId
            // 
            resources.ApplyResources(this.ColumnSetId, "ColumnSetId");
            this.ColumnSetId.Name = "ColumnSetId";
            this.ColumnSetId.ReadOnly = true;
            // 
            // ColumnStatus
            // 
            resources.ApplyResources(this.ColumnStatus, "ColumnStatus");
            this.ColumnStatus.Name = "ColumnStatus";
            this.ColumnStatus.ReadOnly = true;
            // 
            // ColumnMessage
            // 
            this.ColumnMessage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnMessage, "ColumnMessage");
            this.ColumnMessage.Name = "ColumnMessage";
            this.ColumnMessage.ReadOnly = true;
            this.ColumnMessage.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnMessage.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnDetails
            // 
            resources.ApplyResources(this.ColumnDetails, "ColumnDetails");
            this.ColumnDetails.Name = "ColumnDetails";
            this.ColumnDetails.ReadOnly = true;
            this.ColumnDetails.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnDetails.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColumnFullText
            // 
            resources.ApplyResources(this.ColumnFullText, "ColumnFullText");
            this.ColumnFullText.Name = "ColumnFullText";
            this.ColumnFullText.ReadOnly = true;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.labelSetMessage);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // labelSetMessage
            // 
            resources.ApplyResources(this.labelSetMessage, "labelSetMessage");
            this.labelSetMessage.Name = "labelSetMessage";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.labelWbMessage);
            this.panel3.Controls.Add(this.mWriteBackStatus);
            this.panel3.Controls.Add(this.pictureBoxWbStatus);
            this.panel3.Controls.Add(this.titleButtonWritebackResults);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // labelWbMessage
            // 
            resources.ApplyResources(this.labelWbMessage, "labelWbMessage");
            this.labelWbMessage.Name = "labelWbMessage";
            // 
            // mWriteBackStatus
            // 
            resources.ApplyResources(this.mWriteBackStatus, "mWriteBackStatus");
            this.mWriteBackStatus.Name = "mWriteBackStatus";
            // 
            // pictureBoxWbStatus
            // 
            this.pictureBoxWbStatus.Image = Resources.big_ok;
            resources.ApplyResources(this.pictureBoxWbStatus, "pictureBoxWbStatus");
            this.pictureBoxWbStatus.Name = "pictureBoxWbStatus";
            this.pictureBoxWbStatus.TabStop = false;
            // 
            // titleButtonWritebackResults
            // 
            resources.ApplyResources(this.titleButtonWritebackResults, "titleButtonWritebackResults");
            this.titleButtonWritebackResults.Name = "titleButtonWritebackResults";
            this.titleButtonWritebackResults.UseVisualStyleBackColor = false;
            // 
            // dataGridWriteBack
            // 
            this.dataGridWriteBack.AllowUserToAddRows = false;
            this.dataGridWriteBack.AllowUserToDeleteRows = false;
            this.dataGridWriteBack.AllowUserToOrderColumns = true;
            this.dataGridWriteBack.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.dataGridWriteBack.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(0, 135, 193);
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(0, 135, 193);
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridWriteBack.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.dataGridWriteBack, "dataGridWriteBack");
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.MenuBar;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridWriteBack.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridWriteBack.EnableHeadersVisualStyles = false;
            this.dataGridWriteBack.GridColor = System.Drawing.Color.Gainsboro;
            this.dataGridWriteBack.MultiSelect = false;
            this.dataGridWriteBack.Name = "dataGridWriteBack";
            this.dataGridWriteBack.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.MenuBar;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridWriteBack.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridWriteBack.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridWriteBack.ShowEditingIcon = false;
            this.dataGridWriteBack.ShowRowErrors = false;
            this.dataGridWriteBack.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridWriteBack_CellContentClick);
            this.dataGridWriteBack.CurrentCellChanged += new System.EventHandler(this.dataGridWriteBack_CurrentCellChanged);
            this.dataGridWriteBack.SelectionChanged += new System.EventHandler(this.dataGridWriteBack_SelectionChanged);
            // 
            // titleButtonWbSets
            // 
            resources.ApplyResources(this.titleButtonWbSets, "titleButtonWbSets");
            this.titleButtonWbSets.Name = "titleButtonWbSets";
            this.titleButtonWbSets.UseVisualStyleBackColor = false;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.buttonBack);
            this.panel5.Controls.Add(this.labelRowMessage);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // buttonBack
            // 
            resources.ApplyResources(this.buttonBack, "buttonBack");
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // labelRowMessage
            // 
            resources.ApplyResources(this.labelRowMessage, "labelRowMessage");
            this.labelRowMessage.Name = "labelRowMessage";
            // 
            // dataGridViewTextBoxColumn1
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewImageColumn1
            // 
            resources.ApplyResources(this.dataGridViewImageColumn1, "dataGridViewImageColumn1");
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewLinkColumn1
            // 
            resources.ApplyResources(this.dataGridViewLinkColumn1, "dataGridViewLinkColumn1");
            this.dataGridViewLinkColumn1.Name = "dataGridViewLinkColumn1";
            this.dataGridViewLinkColumn1.ReadOnly = true;
            this.dataGridViewLinkColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewLinkColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // WriteBackForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerWbStatus);
            this.Controls.Add(this.panel1);
            this.Name = "WriteBackForm";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.headerToolStrip.ResumeLayout(false);
            this.headerToolStrip.PerformLayout();
            this.panelDataSetHeader.ResumeLayout(false);
            this.panelDataSetHeader.PerformLayout();
            this.splitContainerWbStatus.Panel1.ResumeLayout(false);
            this.splitContainerWbStatus.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerWbStatus)).EndInit();
            this.splitContainerWbStatus.ResumeLayout(false);
            this.groupBoxSetStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSetStatus)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWbStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridWriteBack)).EndInit();
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
