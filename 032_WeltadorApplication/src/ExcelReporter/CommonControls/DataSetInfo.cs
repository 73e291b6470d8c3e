/*
 * Shows the data sets that go to the server in an upper grid and, for the selected row, the sheet
 * cell references of the logical sets behind it in a lower grid. The constructor fills the upper
 * grid from the given list and loads the lower grid for the first row; entering a row or clicking
 * its header reloads it. Upper rows line up by index with allDataSetsToServer, and lower rows with
 * logicalDataSets, so click handlers find definitions by row index. Continue writes the checkboxes
 * back onto the definitions, stores them on BrDesignTemplate and calls ExecuteClick; closing by
 * any path re-enables the execute buttons and clears ReportController.DataSetInfoWindowVisible.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.ExcelReporter.ReportDesigner;
namespace Weltador.Application.ExcelReporter.CommonControls
{
   public partial class DataSetInfo : Form
   {
      /// <summary>
      /// Created on the first SQL button click in either grid and reused afterwards through SetSql.
      /// </summary>
      private SqlWindow sqlWindow;

      /// <summary>
      /// The constructor stores the caller's list itself, so enabled flags set by Continue change
      /// the caller's definition objects; row i of the upper grid is item i, because
      /// FillDataSetInfo adds rows in list order.
      /// </summary>
      private List<IDataSetDefinitionGeneric> allDataSetsToServer = new List<IDataSetDefinitionGeneric>();
      /// <summary>
      /// One IDataSetDefinition per lower grid row, in row order; PopulateReferenceSet clears it
      /// together with the rows so indexes stay matched.
      /// </summary>
      private ArrayList logicalDataSets = new ArrayList();

      /// <summary>
      /// Picks the visible buttons, whether the enabled checkboxes can be edited and whether
      /// durations are shown.
      /// </summary>
      private ReportMode mode;

      /// <summary>
      /// Only read by Continue, which hands it to ExecuteClick.
      /// </summary>
      private Boolean cacheEnabled;

      public Boolean CacheEnabled
      {
         get { return this.cacheEnabled; }
         set { this.cacheEnabled = value; }

      }


      /// <summary>
      /// Builds the controls only; the data set list stays empty and mode keeps its default.
      /// </summary>
      public DataSetInfo()
      {
         this.InitializeComponent();
      }

      /// <summary>
      /// Fields are set before InitializeComponent, and FillDataSetInfo runs after it because it
      /// needs the grid; View mode shows only Close, other modes show Continue and Cancel.
      /// </summary>
      public DataSetInfo(List<IDataSetDefinitionGeneric> physicalDataSets, ReportMode mode)
      {
         this.allDataSetsToServer = physicalDataSets;
         this.mode = mode;
         this.DialogResult = DialogResult.None;
         this.InitializeComponent();
         this.FillDataSetInfo();
         if (mode == ReportMode.View)
         {
            this.buttonContinue.Visible = false;
            this.buttonCencel.Visible = false;
            this.buttonClose.Visible = true;
         }
         else
         {
            this.buttonContinue.Visible = true;
            this.buttonCencel.Visible = true;
            this.buttonClose.Visible = false;
         }
         ReportController.DataSetInfoWindowVisible = true;

         // If the first id cell can't be parsed as an int, the constructor returns here and the
         // lower grid stays empty.
         if (dataGridViewPhysicalSets.Rows.Count > 0)
         {
            dataGridViewPhysicalSets.Rows[0].Selected = true;
            int setid = -1;
            try
            {
               setid = int.Parse(dataGridViewPhysicalSets.Rows[0].Cells[0].Value.ToString());
            }
            catch (Exception) { return; }
            this.PopulateReferenceSet(setid);
         }

      }

      /// <summary>
      /// populates the datasets information in the datagrid
      /// </summary>
      private void FillDataSetInfo()
      {
         // Clearing first keeps a repeated call from adding duplicate rows.
         this.dataGridViewPhysicalSets.Rows.Clear();
         foreach (IDataSetDefinitionGeneric setDef in this.allDataSetsToServer)
         {
            int __rowindex = dataGridViewPhysicalSets.Rows.Add();
            dataGridViewPhysicalSets.Rows[__rowindex].Cells[0].Value = setDef.ExternalId;
            dataGridViewPhysicalSets.Rows[__rowindex].Cells[1].Value = setDef.Enabled;
            dataGridViewPhysicalSets.Rows[__rowindex].Cells[2].Value = setDef.IsCached();
            // In View mode the enabled box is read-only; otherwise only DBWriteback sets are
            // locked, and only when the report book disallows writeback comparison.
            if (this.mode == ReportMode.View)
            {
               ((DataGridViewCheckBoxCell)this.dataGridViewPhysicalSets.Rows[__rowindex].Cells[1]).ReadOnly = true;
            }
            else
            {
               ((DataGridViewCheckBoxCell)this.dataGridViewPhysicalSets.Rows[__rowindex].Cells[1]).ReadOnly = setDef.Type == DatasetType.DBWriteback && !BrDesignTemplate.Instance.ReportBook.AllowDbWritebackComparison;
            }

            // For a physical set the sub-set column counts leaf sets in its join tree: a set
            // joining logical A and a physical set that joins B and C shows 3; any other set shows
            // 1.
            if (setDef is IPhysicalDataSetDefinition)
            {
               int count = 0;
               this.GetMergedDatasetCount((IPhysicalDataSetDefinition)setDef, ref count);

               dataGridViewPhysicalSets.Rows[__rowindex].Cells[3].Value = count;

            }
            else
            {
               dataGridViewPhysicalSets.Rows[__rowindex].Cells[3].Value = 1;
            }

            // The execution time is shown only in View mode and only for enabled sets; every other
            // case shows the not-available message.
            if (mode == ReportMode.View)
            {
               if (setDef.Enabled)
               {
                  this.dataGridViewPhysicalSets.Rows[__rowindex].Cells[4].Value = setDef.ExecutionTime;
               }
               else
               {
                  this.dataGridViewPhysicalSets.Rows[__rowindex].Cells[4].Value = Weltador.Application.ExcelReporter.Properties.Resources.MSGDBWBVALUENOTAVAILABLE;
               }
            }
            else
            {
               this.dataGridViewPhysicalSets.Rows[__rowindex].Cells[4].Value = Weltador.Application.ExcelReporter.Properties.Resources.MSGDBWBVALUENOTAVAILABLE;
            }

         }

      }

      /// <summary>
      /// Adds one for each non-physical set at any depth; nested physical sets are walked but not
      /// counted themselves, and an empty JoinedDataSets leaves count unchanged, so the caller must
      /// start it at 0.
      /// </summary>
      private void GetMergedDatasetCount(IPhysicalDataSetDefinition physicalSet, ref int count)
      {
         foreach (IDataSetDefinitionGeneric logicalset in physicalSet.JoinedDataSets)
         {
            if (logicalset is IPhysicalDataSetDefinition)
            {
               this.GetMergedDatasetCount((IPhysicalDataSetDefinition)logicalset, ref count);
            }
            else
            {
               count = count + 1;
            }
         }
      }

      /// <summary>
      /// This method handles the row header mouse click event.
      /// </summary>
      private void dataGridViewPhysicalSets_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
      {
         // A parse failure returns without touching the lower grid.
         int rowindex = e.RowIndex;
         int setid = -1;
         try
         {
            setid = int.Parse(this.dataGridViewPhysicalSets.Rows[rowindex].Cells[0].Value.ToString());
         }
         catch (Exception) { return; }
         this.PopulateReferenceSet(setid);
      }

      private void PopulateReferenceSet(int dataSetId)
      {
         // Label, rows and logicalDataSets are reset together; an id with no matching set matches
         // neither branch below and leaves an empty grid with the id in the label.
         this.labelRowRef.Text = Properties.Resources.MSGDESIGNROWREF + " " + dataSetId;
         this.dataGridViewReferenceSets.Rows.Clear();
         this.logicalDataSets.Clear();
         Object setDef = this.GetDataSetDefinition(dataSetId);
         if (setDef is IPhysicalDataSetDefinition)
         {
            this.PopulateReferenceSetForPhysicalSet((IPhysicalDataSetDefinition)setDef, dataSetId);

         }
         else if (setDef != null && setDef is IDataSetDefinition)
         {
            IDataSetDefinition indef = (IDataSetDefinition)setDef;
            // One row per sheet, showing the set's own ExternalId, with the same definition added
            // once per row to keep logicalDataSets aligned.
            foreach (KeyValuePair<string, string> sheetRef in this.GetCellReference(indef.CellReferences))
            {
               int __rowindex = dataGridViewReferenceSets.Rows.Add();
               this.dataGridViewReferenceSets.Rows[__rowindex].Cells[0].Value = indef.ExternalId;
               this.dataGridViewReferenceSets.Rows[__rowindex].Cells[1].Value = sheetRef.Key;
               this.dataGridViewReferenceSets.Rows[__rowindex].Cells[2].Value = sheetRef.Value;
               this.logicalDataSets.Add(indef);
            }
         }
      }
      /// <summary>
      /// Recurses into nested physical sets; every row shows the top-level dataSetId, while
      /// logicalDataSets gets the leaf set so its SQL button shows that leaf's statement.
      /// </summary>
      private void PopulateReferenceSetForPhysicalSet(IPhysicalDataSetDefinition physicalSet, int dataSetId)
      {

         foreach (IDataSetDefinitionGeneric logicalset in physicalSet.JoinedDataSets)
         {
            if (logicalset is IPhysicalDataSetDefinition)
            {
               this.PopulateReferenceSetForPhysicalSet((IPhysicalDataSetDefinition)logicalset, dataSetId);
            }
            else
            {
               // Any joined set that is not physical is cast to IDataSetDefinition; another type
               // would throw InvalidCastException.
               IDataSetDefinition indef = (IDataSetDefinition)logicalset;
               foreach (KeyValuePair<string, string> sheetRef in this.GetCellReference(indef.CellReferences))
               {
                  int __rowindex = dataGridViewReferenceSets.Rows.Add();
                  this.dataGridViewReferenceSets.Rows[__rowindex].Cells[0].Value = dataSetId;
                  this.dataGridViewReferenceSets.Rows[__rowindex].Cells[1].Value = sheetRef.Key;
                  this.dataGridViewReferenceSets.Rows[__rowindex].Cells[2].Value = sheetRef.Value;
                  this.logicalDataSets.Add(indef);
               }
            }
         }
      }

      /// <summary>
      /// the specified dataset information.
      /// </summary>
      private object GetDataSetDefinition(int dataSetId)
      {
         // Linear search returning the first set with that ExternalId, or null when none matches.
         foreach (IDataSetDefinitionGeneric setDef in this.allDataSetsToServer)
         {
            if (setDef.ExternalId == dataSetId)
            {
               return setDef;
            }
         }
         return null;
      }

      /// <summary>
      /// this method reformats the information in the element to
      /// accomadate the sheet - argument kind of information.
      /// </summary>
      private Dictionary<string, string> GetCellReference(List<Location> locationlist)
      {
         // Groups locations by sheet, joining them with " , ": locations on Sheet1, Sheet2, Sheet1
         // give two entries, Sheet1 holding both of its locations. An empty list gives no entries
         // and so no grid rows.
         Dictionary<string, string> sheetLocToDisplay = new Dictionary<string, string>();
         StringBuilder tempBuilder;
         string locStr;
         foreach (Location loc in locationlist)
         {
            if (sheetLocToDisplay.TryGetValue(loc.SheetName, out locStr))
            {
               tempBuilder = new StringBuilder(locStr);
               tempBuilder.Append(" , ");
               tempBuilder.Append(loc.LocationToString());
               sheetLocToDisplay[loc.SheetName] = tempBuilder.ToString();
            }
            else
            {
               sheetLocToDisplay.Add(loc.SheetName, loc.LocationToString());
            }
         }
         return sheetLocToDisplay;
      }

      private void dataGridViewPhysicalSets_CellContentClick(object sender, DataGridViewCellEventArgs e)
      {
         // Column 5 is the SQL button column; header clicks arrive with row index -1 and are
         // ignored. The row index is used directly on allDataSetsToServer.
         if (e.ColumnIndex == 5 && e.RowIndex >= 0)
         {
            IDataSetDefinitionGeneric def = this.allDataSetsToServer[e.RowIndex];
            if (this.sqlWindow == null)
            {
               this.sqlWindow = new SqlWindow(def.DatasetToSqlString());
            }
            else
            {
               this.sqlWindow.SetSql(def.DatasetToSqlString());
            }
            // Modal, so the same window can be reused safely for the next click.
            this.sqlWindow.ShowDialog();
         }
      }

      private void dataGridViewReferenceSets_CellContentClick(object sender, DataGridViewCellEventArgs e)
      {
         // Header clicks have row index -1, which would fail the lookup below.
         if (e.RowIndex < 0)
         {
            return;
         }
         int column = e.ColumnIndex;
         // Relies on logicalDataSets being in lower grid row order.
         IDataSetDefinition def = (IDataSetDefinition)this.logicalDataSets[e.RowIndex];

         // SQL Column
         if (column == 3)
         {
            if (this.sqlWindow == null)
            {
               this.sqlWindow = new SqlWindow(def.DatasetToSqlString());
            }
            else
            {
               this.sqlWindow.SetSql(def.DatasetToSqlString());
            }
            this.sqlWindow.ShowDialog();
         }

         // Cell Reference Column
         if (column == 2)
         {
            // In View mode the application is switched to design before focusing; a failure is
            // reported and focusing still goes ahead.
            if (BrSystemTemplate.Instance.Mode == ReportMode.View)
            {
               try
               {
                  ReportController.MainCtrl.ShowDesignerPane();
                  BrSystemTemplate.Instance.ExcelApplication.ChangeToDesignMode();
                  ReportController.MainCtrl.ChangeToDesign();
               }
               catch (Exception ex)
               {
                  ErrorManager.Report(ex);
               }
            }
            // Keeps only the definition's locations on this row's sheet, matching the sheet name
            // stored in cell 1.
            List<Location> locations = new List<Location>();
            foreach (Location loc in def.CellReferences)
            {
               if (loc.SheetName.Equals(this.dataGridViewReferenceSets.Rows[e.RowIndex].Cells[1].Value))
               {
                  locations.Add(loc);
               }
            }
            ReportController.SetFocus(locations, true);
         }
      }

      /// <summary>
      /// Takes over the enabled flags chosen in the grid, keeps the sets for the run
      /// (SavedPhysicalDataSets) and runs the report again (as Run does), which now goes on with them.
      /// </summary>
      private void buttonContinue_Click(object sender, EventArgs e)
      {
         // EndEdit commits a checkbox still being edited, otherwise its last click would not be in
         // Value. The loop stops at the shorter of the grid and the list; a null value counts as
         // disabled, and the "True"/"False" strings convert through Convert.ToBoolean.
         this.dataGridViewPhysicalSets.EndEdit();
         for (int i = 0; i < this.dataGridViewPhysicalSets.Rows.Count && i < this.allDataSetsToServer.Count; i++)
         {
            object value = this.dataGridViewPhysicalSets.Rows[i].Cells[this.ColumnEnabled.Index].Value;
            this.allDataSetsToServer[i].Enabled = value != null && Convert.ToBoolean(value);
         }
         // A new list holding the same definition objects.
         BrDesignTemplate.Instance.SavedPhysicalDataSets = new List<IDataSetDefinitionGeneric>(this.allDataSetsToServer);
         BrDesignTemplate.Instance.PhysicalDataSetsSaved = true;
         this.DialogResult = DialogResult.OK;
         // The form is closed before the report run starts.
         this.Close();
         ReportController.MainCtrl.ExecuteClick(this.cacheEnabled);
      }

      private void buttonCencel_Click(object sender, EventArgs e)
      {
         this.DialogResult = DialogResult.Cancel;
         // Saved sets are cleared only in Design mode.
         if (this.mode == ReportMode.Design)
         {
            BrDesignTemplate.Instance.ClearSavedPhysicalDataSets();
         }
         this.Close();
      }
      private void dataGridViewPhysicalSets_RowEnter(object sender, DataGridViewCellEventArgs e)
      {
         // Unlike the header click, a parse failure keeps -1 and still calls PopulateReferenceSet,
         // which then normally finds no set and clears the lower grid.
         int rowindex = e.RowIndex;
         int setid = -1;
         try
         {
            setid = int.Parse(this.dataGridViewPhysicalSets.Rows[rowindex].Cells[0].Value.ToString());
         }
         catch (Exception) { }
         this.PopulateReferenceSet(setid);
      }

      private void buttonClose_Click(object sender, EventArgs e)
      {
         this.Close();
      }

      private void DataSetInfo_FormClosed(object sender, FormClosedEventArgs e)
      {
         // Runs on every close path, undoing the visibility flag the constructor set.
         ReportController.MainCtrl.SetActionPaneExecuteButton(true);
         ReportController.MainCtrl.SetStartPaneExecuteButton(true);
         ReportController.DataSetInfoWindowVisible = false;
      }
      private void EnableAll(bool enabled)
      {
         int columnIndex = this.ColumnEnabled.Index;
         // Values are written as the column's TrueValue/FalseValue strings; RefreshEdit before and
         // after keeps an open cell editor in step with the new values.
         this.dataGridViewPhysicalSets.RefreshEdit();
         for (int i = 0; i < this.dataGridViewPhysicalSets.RowCount; i++)
         {
            this.dataGridViewPhysicalSets.Rows[i].Cells[columnIndex].Value = (enabled ? ColumnEnabled.TrueValue : ColumnEnabled.FalseValue);
         }
         this.dataGridViewPhysicalSets.RefreshEdit();
      }
      private void linkEnableAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         this.EnableAll(true);
      }
      private void linkDiableAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         this.EnableAll(false);
      }
   }
}
