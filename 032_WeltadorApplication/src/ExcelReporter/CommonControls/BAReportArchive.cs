/*
 * Shows, inside Excel, a form listing the server's archived reports in a grid. The user can edit
 * each entry's expiry date and notes, grant or revoke access for users and user groups, delete
 * entries, and download or open the stored workbook. FillTable loads the grid once through a CRUD
 * container kept in the grid's Tag, which saving and deleting reuse; each row's Tag holds its
 * XlrBaClientArchive object. Entering a row fills the access boxes and records their baseline.
 * Leaving a row, switching tabs or closing the form runs PromptAndSaveIfDirty, which either calls
 * Save or puts the cells back. The initializing flags keep change detection off while code, not
 * the user, rewrites the access boxes.
 */
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Server.Interfaces;
using Weltador.Application.Br.Server.BrClientReportArchiveHandler;
using Weltador.Application.ExcelReporter.CommonControls;
using Weltador.Application.ExcelReporter.Properties;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Weltador.Application.ExcelReporter.ServerAccess;
using Microsoft.OData.Client;
using Microsoft.OData.Edm;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace Weltador.Application.ExcelReporter.CommonControls
{
   /// <summary>
   /// Pending work has two sources: the dirty flag, set by grid cell edits, and the new and removed
   /// values each access selection control reports. IsDirty combines both, and that result drives
   /// the prompts and the button states.
   /// </summary>
   public class BAReportArchive : Form
   {
      /// <summary>
      /// Separator used to join entries in the access text boxes and to split them again in
      /// DetectModifications and SetOriginalValues. With ";" two users read "ANNA;BOB;", so every
      /// entry ends with a separator.
      /// </summary>
      private string textSeparator = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
      /// <summary>
      /// Cached result of whether all four export columns are visible. It is refreshed each time
      /// the context menu opens, and menuShowHide_Click reads it to decide which way to toggle.
      /// </summary>
      private bool columnVisibilty = true;
      /// <summary>
      /// Covers grid cell edits only, not access changes. RowEntered, a successful grid save in
      /// Save, and the discard branch of PromptAndSaveIfDirty clear it.
      /// </summary>
      private bool dirty;
      /// <summary>
      /// While true, the user box's TextChanged handler skips change detection and button updates,
      /// because code is filling the box rather than the user.
      /// </summary>
      private bool userSelectionInitializing;
      /// <summary>
      /// Same as userSelectionInitializing, but for the user group box.
      /// </summary>
      private bool userGroupSelectionInitializing;
      /// <summary>
      /// True only inside the constructor, so that neither TextChanged handler treats setup as a
      /// user edit.
      /// </summary>
      private bool formInitializing;

      private System.ComponentModel.IContainer components;
      private TabControl tabControlArchive;
      private TabPage tabPageReportSelection;
      private TabPage tabPageReportAccess;
      private Label labelReportName;
      private TextBox textBoxReportName;
      /// <summary>
      /// The grid's Tag holds the CRUD container created in FillTable, and each row's Tag holds the
      /// archive object the row shows. Save, delete and the prompts all read the object back
      /// through the row's Tag.
      /// </summary>
      private CustomDataGridView dataGridViewArchive;
      private Button buttonCancel;
      private Button btnOpen;
      private Button buttonDelete;
      private Button btnDownlad;
      /// <summary>
      /// Text shows group names, while richTextBoxSelectedValues.Tag holds the matching group ids
      /// in the same separated form. Change detection compares the ids, not the names.
      /// </summary>
      private BAReportArchiveAccessSelection userGroupSelection;
      /// <summary>
      /// Holds user identities as separated text; change detection compares the Text itself.
      /// </summary>
      private BAReportArchiveAccessSelection userSelection;
      private Button btnSave;
      private ContextMenuStrip menuStripShowHide;
      private ToolStripMenuItem menuShowHide;
      private DataGridViewTextBoxColumn colInstanceId;
      private DataGridViewTextBoxColumn colReportName;
      private DataGridViewTextBoxColumn colCreatedDate;
      private DataGridViewTextBoxColumn colOwner;
      private DataGridViewTextBoxColumn colExpireDate;
      private DataGridViewTextBoxColumn colNotes;
      private DataGridViewTextBoxColumn colTemplateId;
      private DataGridViewTextBoxColumn colExportedFileName;
      private DataGridViewTextBoxColumn colExportPath;
      private DataGridViewTextBoxColumn colExportedMachineId;
                  
      /// <summary>
      /// Data is loaded before the LOV and TextChanged handlers are attached. Selecting the first
      /// row during FillTable therefore fills the access boxes without running change detection. An
      /// exception from FillTable leaves the constructor after the cursor has been restored.
      /// </summary>
      public BAReportArchive()
      {
         // Falls back to a semicolon when the culture gives an empty list separator. An empty
         // separator would make every "ends with separator" check and every split meaningless.
         if (string.IsNullOrEmpty(textSeparator))
         {
            textSeparator = ";";
         }
         formInitializing = true;
         InitializeComponent();

         // Saves Excel's cursor and shows the wait cursor while the server query runs. The finally
         // block restores the cursor even when the query throws.
         Excel.XlMousePointer initCursor = ReportController.Application.Cursor;
         try
         {
            ReportController.Application.Cursor = Excel.XlMousePointer.xlWait;
            FillTable();
         }
         finally
         {
            ReportController.Application.Cursor = initCursor;
         }

         // Attach to LOV opening and closing events
         userGroupSelection.LovOpening     += new BAReportArchiveAccessSelection.LovOpeningHandler(userGroupSelection_LovOpening);
         userSelection.LovClosing          += new BAReportArchiveAccessSelection.LovClosingHandler(userSelection_LovClosing);
         userSelection.LovOpening          += new BAReportArchiveAccessSelection.LovOpeningHandler(userSelection_LovOpening);
         userSelection.richTextBoxSelectedValues.TextChanged += new EventHandler(userSelection_richTextBoxSelectedValues_TextChanged);
         userGroupSelection.LovClosing     += new BAReportArchiveAccessSelection.LovClosingHandler(userGroupSelection_LovClosing);
         userGroupSelection.richTextBoxSelectedValues.TextChanged += new EventHandler(userGroupSelection_richTextBoxSelectedValues_TextChanged);

         // The expiry column displays its DateTime values with the culture's short date pattern.
         // NullValue is null, so a cell without a date stays blank.
         DataGridViewCellStyle dateCellStyle = new DataGridViewCellStyle();
         dateCellStyle.Format = System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
         dateCellStyle.NullValue = null;
         colExpireDate.DefaultCellStyle = dateCellStyle;

         // Cleared only after setup, so that events raised while the first row was loaded don't
         // count as user edits.
         formInitializing = false;
         dirty = false;

         userSelection.Title = Resources.MSGUSERS;
         userGroupSelection.Title = Resources.MSGUSERGROUPS;

         // Lays out the two selection boxes for the designer size. The form's size at this point
         // then becomes the smallest size the user can shrink it to.
         DrawControls(tabControlArchive.Width, tabControlArchive.Height, 8, 8);
         MinimumSize = Size;

         // Group names can't be typed. They only change through the LOV dialog, which keeps the
         // names in Text and the ids in Tag in step. The white background keeps the box from
         // looking disabled.
         userGroupSelection.richTextBoxSelectedValues.ReadOnly = true;
         userGroupSelection.richTextBoxSelectedValues.BackColor = Color.White;

         dataGridViewArchive.SetDefaultHeaderStyle();
      }
            
      /// <summary>
      /// Detection runs on Tag (the group ids) rather than Text, because Text holds display names
      /// that the baseline does not use.
      /// </summary>
      private void userGroupSelection_richTextBoxSelectedValues_TextChanged(object sender, EventArgs e)
      {
         if (!userGroupSelectionInitializing && !formInitializing)
         {
            userGroupSelection.DetectModifications(userGroupSelection.richTextBoxSelectedValues.Tag, textSeparator);
            UpdateButtonStates();
         }
      }

      /// <summary>
      /// Upper-cases the user list on every change, including during initialization. It saves the
      /// caret position first and puts it back afterwards, because replacing Text moves the caret.
      /// </summary>
      private void userSelection_richTextBoxSelectedValues_TextChanged(object sender, EventArgs e)
      {
         // Forcing everything to upper case in richTextBoxSelectedValues
         int curPos = userSelection.richTextBoxSelectedValues.SelectionStart;
         userSelection.richTextBoxSelectedValues.Text = userSelection.richTextBoxSelectedValues.Text.ToUpper();
         userSelection.richTextBoxSelectedValues.SelectionStart = curPos;

         if (!userSelectionInitializing && !formInitializing)
         {
            userSelection.DetectModifications(userSelection.richTextBoxSelectedValues.Text, textSeparator);
            UpdateButtonStates();
         }
      }
      #region Control events

      /// <summary>
      /// Runs when the group LOV dialog closes, passing one dictionary per picked row. The method
      /// appends each row's UserGroupId value to Tag and its name-column value to Text, each
      /// followed by the separator. Example with ";": Text "Sales", Tag "3", picking Finance with
      /// id 7 gives Text "Sales;Finance;" and Tag "3;7;". Entries with a null value are skipped.
      /// </summary>
      private void userGroupSelection_LovClosing(System.Collections.ArrayList selectionObject)
      {
         if (!string.IsNullOrEmpty(userGroupSelection.richTextBoxSelectedValues.Text))
         {
            // Reads the last separator-length characters of the text. For "Sales" with ";" this
            // gives "s", which is not the separator, so one separator is added to both Text and
            // Tag to keep them aligned.
            string lastChar = userGroupSelection.richTextBoxSelectedValues.Text.Substring(userGroupSelection.richTextBoxSelectedValues.Text.Length - textSeparator.Length, textSeparator.Length);
            if (string.IsNullOrEmpty(lastChar) || !lastChar.Equals(textSeparator))
            {
               userGroupSelection.richTextBoxSelectedValues.Tag = userGroupSelection.richTextBoxSelectedValues.Tag + textSeparator;
               userGroupSelection.richTextBoxSelectedValues.Text = userGroupSelection.richTextBoxSelectedValues.Text + textSeparator;
            }
         }

         foreach (object obj in selectionObject)
         {
            Dictionary<String, object> dictionaryObject = obj as Dictionary<String, object>;
            foreach (KeyValuePair<string, object> rowItem in dictionaryObject)
            {
               if (rowItem.Value != null)
               {
                  if (rowItem.Key == "UserGroupId")
                  {
                     userGroupSelection.richTextBoxSelectedValues.Tag = userGroupSelection.richTextBoxSelectedValues.Tag + rowItem.Value + textSeparator;
                  }
                  else if (rowItem.Key == Resources.MSGLOVCOLUMNTITLENAME)
                  {
                     userGroupSelection.richTextBoxSelectedValues.Text = userGroupSelection.richTextBoxSelectedValues.Text + rowItem.Value + textSeparator;
                  }
               }
            }
         }
      }
     
      /// <summary>
      /// Same pattern for users, but only the user column is taken from each picked row. The break
      /// stops at that column, so other keys in the same row are ignored. Nothing is written to Tag
      /// here, because user detection compares Text.
      /// </summary>
      private void userSelection_LovClosing(System.Collections.ArrayList selectionObject)
      {
         if (!string.IsNullOrEmpty(userSelection.richTextBoxSelectedValues.Text))
         {
            string lastChar = userSelection.richTextBoxSelectedValues.Text.Substring(userSelection.richTextBoxSelectedValues.Text.Length - textSeparator.Length, textSeparator.Length);
            if (string.IsNullOrEmpty(lastChar) || !lastChar.Equals(textSeparator))
            {
               userSelection.richTextBoxSelectedValues.Text = userSelection.richTextBoxSelectedValues.Text + textSeparator;
            }
         }

         foreach (object obj in selectionObject)
         {
            Dictionary<String, object> dictionaryObject = obj as Dictionary<String, object>;
            foreach (KeyValuePair<string, object> rowItem in dictionaryObject)
            {
               if (rowItem.Value != null)
               {
                  if (rowItem.Key == Resources.MSGLOVCOLUMNTITLEUSER)
                  {
                     userSelection.richTextBoxSelectedValues.Text = userSelection.richTextBoxSelectedValues.Text + rowItem.Value + textSeparator;
                     break;
                  }
               }
            }
         }
      }

      /// <summary>
      /// Runs before the user LOV dialog opens. It queries all users from the server and builds one
      /// row per user, keyed by the localized column titles, then hands the rows to the control. A
      /// failed query is reported, and the method returns before the column names, sort column and
      /// title are set.
      /// </summary>
      private void userSelection_LovOpening(BAReportArchiveAccessSelection selectionObject)
      {
         try
         {
            DataServiceCollection<User> users = ServerAccessor.Instance.QueryUser();
            List<Dictionary<string, object>> all = new List<Dictionary<string, object>>();
            foreach (User user in users)
            {
               Dictionary<string, object> dictRow = new Dictionary<string, object>();
               dictRow.Add(Resources.MSGLOVCOLUMNTITLEUSER, user.Identity);
               dictRow.Add(Resources.MSGLOVCOLUMN2HEADING, user.Description);
               all.Add(dictRow);
            }
            userSelection.LovDataTable = all;
         }
         catch (Exception ex)
         {
            ErrorManager.Report(ex);
            return;
         }

         userSelection.LovColumnDisplayNames = new string[] 
               { 
                  Resources.MSGLOVCOLUMNTITLEUSER,
                  Resources.MSGLOVCOLUMN2HEADING
               };
         userSelection.SortColumn = "Identity";
         userSelection.LovTitle = Resources.MSGSELECTUSER;
      }

      /// <summary>
      /// Same as the user version, but each row also carries the group's id under the key
      /// "UserGroupId". LovClosing reads that key to fill Tag.
      /// </summary>
      private void userGroupSelection_LovOpening(BAReportArchiveAccessSelection obj)
      {
         try
         {
            DataServiceCollection<UserGroup> userGroups = ServerAccessor.Instance.QueryUserGroup();
            List<Dictionary<string, object>> all = new List<Dictionary<string, object>>();
            foreach (UserGroup userGroup in userGroups)
            {
               Dictionary<string, object> dictRow = new Dictionary<string, object>();
               dictRow.Add("UserGroupId", userGroup.UserGroupId);
               dictRow.Add(Resources.MSGLOVCOLUMNTITLENAME, userGroup.Name);
               dictRow.Add(Resources.MSGLOVCOLUMNTITLECREATEDBY, userGroup.CreatedBy);
               dictRow.Add(Resources.MSGLOVCOLUMNTITLECREATEDDATE, userGroup.CreatedDate);
               all.Add(dictRow);
            }
            userGroupSelection.LovDataTable = all;
         }
         catch (Exception ex)
         {
            ErrorManager.Report(ex);
            return;
         }

         userGroupSelection.LovColumnDisplayNames = new string[] 
            { 
               Resources.MSGLOVCOLUMNTITLENAME,
               Resources.MSGLOVCOLUMNTITLECREATEDBY,
               Resources.MSGLOVCOLUMNTITLECREATEDDATE
            };

         // The id key stays in the row data but is hidden, so the dialog shows only the name,
         // creator and creation date.
         userGroupSelection.HiddenColums.Add("UserGroupId");
         userGroupSelection.SortColumn     = Resources.MSGLOVCOLUMNTITLENAME;
         userGroupSelection.LovTitle       = Resources.MSGSELECTUSERGROUP;
      }

      private void buttonCancel_Click(object sender, EventArgs e)
      {
         Close();
      }

      /// <summary>
      /// Deletion errors are reported here instead of leaving the handler. The cursor is restored
      /// in every case.
      /// </summary>
      private void buttonDelete_Click(object sender, EventArgs e)
      {
         Excel.XlMousePointer initCursor = ReportController.Application.Cursor;
         try
         {
            ReportController.Application.Cursor = Excel.XlMousePointer.xlWait;
            DeleteSelectedRows();
         }
         catch (Exception ex)
         {
            ErrorManager.Report(ex);
         }
         finally
         {
            ReportController.Application.Cursor = initCursor;
         }
      }

      /// <summary>
      /// Saves the first selected row and ignores the result. A failed save has already been
      /// reported inside Save.
      /// </summary>
      private void btnSave_Click(object sender, EventArgs e)
      {
         if (dataGridViewArchive.SelectedRows.Count > 0)
         {
            Save(dataGridViewArchive.SelectedRows[0].Index);
         }
      }

      /// <summary>
      /// The false argument selects download mode: the user picks a folder, a file already there
      /// needs confirmation before it is replaced, and a success message is shown.
      /// </summary>
      private void btnDownlad_Click(object sender, EventArgs e)
      {
         Excel.XlMousePointer initCursor = ReportController.Application.Cursor;
         try
         {
            ReportController.Application.Cursor = Excel.XlMousePointer.xlWait;
            bool exception = false;
            HandleFileOperation(false, ref exception, true);
         }
         finally
         {
            ReportController.Application.Cursor = initCursor;
         }
      }

      /// <summary>
      /// The true argument selects open mode: the file goes to the temp folder and opens in Excel,
      /// and the form closes afterwards. No success message is shown.
      /// </summary>
      private void btnOpen_Click(object sender, EventArgs e)
      {
         Excel.XlMousePointer InitCursor = ReportController.Application.Cursor;
         try
         {
            ReportController.Application.Cursor = Excel.XlMousePointer.xlWait;            
            bool exception = false, ret = HandleFileOperation(true, ref exception, false);
         }
         finally
         {
            ReportController.Application.Cursor = InitCursor;
         }
      }

      /// <summary>
      /// WinForms raises RowLeave before RowValidating, so the prompt in RowLeave has already saved
      /// or reverted by the time this runs. The row change is cancelled whenever IsDirty still
      /// reports pending work, for example after a failed save. Cancel and Save are exempt so that
      /// those buttons can act while changes are pending.
      /// </summary>
      private void dataGridViewArchive_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
      {
         if (buttonCancel.Focused || btnSave.Focused)
         {
            return;
         }
         if (IsDirty())
         {
            e.Cancel = true;
         }
      }

      /// <summary>
      /// Reloads the access boxes only when nothing is pending. Otherwise the boxes keep the values
      /// of the row that could not be left.
      /// </summary>
      private void dataGridViewArchive_RowEnter(object sender, DataGridViewCellEventArgs e)
      {
         if (!IsDirty())
         {
            RowEntered(e.RowIndex);
         }
      }

      /// <summary>
      /// The prompt is skipped when Cancel or Save has focus. Cancel closes the form, where
      /// FormClosing prompts again, and Save saves directly.
      /// </summary>
      private void dataGridViewArchive_RowLeave(object sender, DataGridViewCellEventArgs e)
      {
         if (!buttonCancel.Focused && !btnSave.Focused)
         {
            PromptAndSaveIfDirty(e.RowIndex);
         }
      }

      private void dataGridViewArchive_SelectionChanged(object sender, EventArgs e)
      {
         UpdateButtonStates();
         UpdateControlsState();
      }

      /// <summary>
      /// The event fires when the current cell's dirty state changes in either direction. The flag
      /// is set every time and is only cleared by RowEntered, Save or the discard path. Only the
      /// expiry and notes columns are editable.
      /// </summary>
      private void dataGridViewArchive_CurrentCellDirtyStateChanged(object sender, EventArgs e)
      {
         dirty = true;
         UpdateButtonStates();
      }

      /// <summary>
      /// Keeps both selection boxes sized to the tab control, with 8-pixel margins.
      /// </summary>
      private void tabControlArchive_Resize(object sender, EventArgs e)
      {
         DrawControls(tabControlArchive.Width, tabControlArchive.Height, 8, 8);
      }

      /// <summary>
      /// Before any tab switch, pending changes for the current row are offered for saving. The
      /// switch is cancelled when the save fails. Otherwise the access boxes are refilled from the
      /// row, so they match what was saved.
      /// </summary>
      private void tabControlArchive_Selecting(object sender, TabControlCancelEventArgs e)
      {
         if (buttonCancel.Focused || btnSave.Focused)
         {
            return;
         }

         if (dataGridViewArchive.SelectedRows.Count > 0)
         {
            if (!PromptAndSaveIfDirty(dataGridViewArchive.CurrentRow.Index))
            {
               e.Cancel = true;
               return;
            }
            RowEntered(dataGridViewArchive.CurrentRow.Index);
         }

         UpdateButtonStates();
         UpdateControlsState();
      }

      /// <summary>
      /// The check mark is shown only when all four export columns are visible. If even one is
      /// hidden, the box is unchecked and the next click shows all four.
      /// </summary>
      private void menuStripShowHide_Opening(object sender, CancelEventArgs e)
      {
         columnVisibilty = colTemplateId.Visible && colExportedFileName.Visible && colExportPath.Visible && colExportedMachineId.Visible;
         menuShowHide.Checked = columnVisibilty;
      }
      
      /// <summary>
      /// Sets all four columns to the opposite of the cached state. Example: three visible and one
      /// hidden gives a cached false, so the click makes all four visible and checks the item.
      /// </summary>
      private void menuShowHide_Click(object sender, EventArgs e)
      {
         colTemplateId.Visible = !columnVisibilty;
         colExportedFileName.Visible = !columnVisibilty;
         colExportPath.Visible = !columnVisibilty;
         colExportedMachineId.Visible = !columnVisibilty;
         menuShowHide.Checked = !columnVisibilty;
      }

      /// <summary>
      /// Unlike the row and tab handlers, this one does not exempt the Cancel button. Closing
      /// always offers to save, and stays open when that save fails.
      /// </summary>
      private void BAReportArchive_FormClosing(object sender, FormClosingEventArgs e)
      {
         if (dataGridViewArchive.SelectedRows.Count > 0)
         {
            if (!PromptAndSaveIfDirty(dataGridViewArchive.SelectedRows[0].Index))
            {
               e.Cancel = true;
               return;
            }
         }
      }
      #endregion
      #region Miscellaneous methods

      /// <summary>
      /// Opens one CRUD operation covering archive and distribution objects and keeps it in the
      /// grid's Tag, so later edits and deletions are tracked in the same context. Each archive
      /// becomes a row whose Tag is the object itself. The rows are then sorted by instance id,
      /// highest first. Selecting the first cell raises RowEnter, which fills the access boxes.
      /// </summary>
      private void FillTable()
      {
         ICrudContainer<IBrClientReportArchiveService> crudContainer = ServerAccessor.Instance.SessionContext.GetService<IBrClientReportArchiveService>().StartCrudOperation(new Type[] { typeof(XlrBaClientArchive), typeof(XlrBaClientArchiveDist) });
         var xlrClientArchives = ServerAccessor.Instance.QueryXlrBaClientArchive(crudContainer);

         int rowNo = 0;
         // Captured once, so every missing created or expiry date in this load shows the same
         // moment.
         DateTime defaultDateTime = DateTime.Now;

         dataGridViewArchive.Rows.Clear();
         dataGridViewArchive.Tag = crudContainer;
         foreach (XlrBaClientArchive dbItem in xlrClientArchives)
         {
            dataGridViewArchive.Rows.Add();
            dataGridViewArchive.Rows[rowNo].Tag = dbItem;
            dataGridViewArchive.Rows[rowNo].Cells[colInstanceId.Name].Value = dbItem.InstanceId;
            dataGridViewArchive.Rows[rowNo].Cells[colReportName.Name].Value = dbItem.FileName;
            // Shown as the culture's short date followed by its short time, as plain text in a
            // read-only column.
            dataGridViewArchive.Rows[rowNo].Cells[colCreatedDate.Name].Value = dbItem.CreatedDate.GetValueOrDefault(defaultDateTime).Date.ToShortDateString() + " " + dbItem.CreatedDate.GetValueOrDefault(defaultDateTime).DateTime.ToShortTimeString();
            dataGridViewArchive.Rows[rowNo].Cells[colOwner.Name].Value = dbItem.Owner;
            // Stored as a DateTime so the column's short-date cell style applies. Save converts
            // the cell back through ToString and Convert.ToDateTime.
            dataGridViewArchive.Rows[rowNo].Cells[colExpireDate.Name].Value = DateTime.Parse(dbItem.ExpireDate.GetValueOrDefault(defaultDateTime).ToString());
            dataGridViewArchive.Rows[rowNo].Cells[colNotes.Name].Value = dbItem.Description;
            dataGridViewArchive.Rows[rowNo].Cells[colTemplateId.Name].Value = dbItem.TemplateId;
            dataGridViewArchive.Rows[rowNo].Cells[colExportedFileName.Name].Value = dbItem.OfflineExportFileName;
            dataGridViewArchive.Rows[rowNo].Cells[colExportPath.Name].Value = dbItem.OfflineExportPath;
            dataGridViewArchive.Rows[rowNo].Cells[colExportedMachineId.Name].Value = dbItem.OfflineExportMachineId;
            rowNo++;
         }
         // Each row's Tag moves with the row during sorting, so row indexes read later still map
         // to the right object.
         dataGridViewArchive.Sort(colInstanceId, ListSortDirection.Descending);
         if (dataGridViewArchive.Rows.Count > 0)
         {
            dataGridViewArchive.CurrentCell = dataGridViewArchive.Rows[0].Cells[0];
         }
         UpdateButtonStates();
      }

      /// <summary>
      /// Stacks the two selection boxes with equal sizes. Example: w=600, h=400 and offsets of 8
      /// give a width of 584 and a height of 400/2-24=176; the first box starts at top 8 and the
      /// second at 8+176+8=192.
      /// </summary>
      private void DrawControls(int w, int h, int offsetLeft, int offsetTop)
      {
         int left = offsetLeft;
         int top = offsetTop;
         int width = w - (2 * offsetLeft);
         int height = h / 2 - (3 * offsetTop);
         int secondref = top + height + offsetTop;

         userSelection.Location = new Point(left, top);
         userSelection.Size = new Size(width, height);
         userGroupSelection.Location = new Point(left, secondref);
         userGroupSelection.Size = new Size(width, height);
      }
      
      /// <summary>
      /// Returns false only when the user chose to save and Save failed; callers then cancel the
      /// row change, tab change or close. It returns true when nothing is pending, when the user
      /// declines, or when the index is past the last row. Detection is run first, so text typed
      /// since the last TextChanged event also counts.
      /// </summary>
      private bool PromptAndSaveIfDirty(int rowIndex)
      {
         if (rowIndex >= dataGridViewArchive.RowCount)
         {
            return true;
         }

         userGroupSelection.DetectModifications(userGroupSelection.richTextBoxSelectedValues.Tag, textSeparator);
         userSelection.DetectModifications(userSelection.richTextBoxSelectedValues.Text, textSeparator);

         XlrBaClientArchive dbRow = (XlrBaClientArchive)dataGridViewArchive.Rows[rowIndex].Tag;
         if (IsDirty() || userGroupSelection.NewValues.Count > 0 || userSelection.NewValues.Count > 0 || userGroupSelection.RemovedValues.Count > 0 || userSelection.RemovedValues.Count > 0)
         {
            if (MessageBox.Show(Resources.MSGPARAMSAVECHANGES, ReportController.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes)
            {
               if (!Save(rowIndex))
               {
                 return false;
               }
            }
            else
            {
               // Declining puts the row object's expiry and notes back into the cells. The current
               // cell is first moved to the read-only owner column, so neither editable cell is in
               // edit mode when its value is replaced, and is then restored. The access boxes are
               // not reset on this path.
               userSelectionInitializing = true;
               DataGridViewCell derestoreCurCell = dataGridViewArchive.CurrentCell;
               dataGridViewArchive.CurrentCell = dataGridViewArchive.Rows[rowIndex].Cells[colOwner.Name];
               dataGridViewArchive.Rows[rowIndex].Cells[colExpireDate.Name].Value = dbRow.ExpireDate;
               dataGridViewArchive.Rows[rowIndex].Cells[colNotes.Name].Value = dbRow.Description;
               dataGridViewArchive.CurrentCell = derestoreCurCell;
               dirty = false;
               UpdateButtonStates();
               userSelectionInitializing = false;
            }
         }
         return true;
      }

      /// <summary>
      /// Rebuilds the user box from the row's distribution list, each username followed by the
      /// separator. Example: ANNA and BOB with ";" give "ANNA;BOB;". The group box is not rebuilt
      /// from the row; its current content becomes the baseline. The SetOriginalValues calls set
      /// that baseline, so later detection reports only edits made after this point.
      /// </summary>
      private void RowEntered(int rowIndex)
      {
         userSelectionInitializing = true;
         userGroupSelectionInitializing = true;

         XlrBaClientArchive dbRow = (XlrBaClientArchive)dataGridViewArchive.Rows[rowIndex].Tag;
         if (dbRow != null)
         {
            textBoxReportName.Text = dbRow.FileName;
            userSelection.richTextBoxSelectedValues.Text = "";
            foreach (XlrBaClientArchiveDist dbDist in dbRow.Distribution)
            {
               // Each append below already ends with the separator, so this adds one only when the
               // text does not end with it.
               if (!string.IsNullOrEmpty(userSelection.richTextBoxSelectedValues.Text))
               {
                  string last = userSelection.richTextBoxSelectedValues.Text.Substring(userSelection.richTextBoxSelectedValues.Text.Length - textSeparator.Length, textSeparator.Length);
                  if (string.IsNullOrEmpty(last) || !last.Equals(textSeparator))
                  {
                     userSelection.richTextBoxSelectedValues.Text = userSelection.richTextBoxSelectedValues.Text + textSeparator;
                  }
               }
               userSelection.richTextBoxSelectedValues.Text = userSelection.richTextBoxSelectedValues.Text + dbDist.Username + textSeparator;
            }
         }
         userSelection.SetOriginalValues(userSelection.richTextBoxSelectedValues.Text, textSeparator);
         userGroupSelection.SetOriginalValues(userGroupSelection.richTextBoxSelectedValues.Text, textSeparator);

         userSelectionInitializing     = false;
         userGroupSelectionInitializing = false;
         dirty = false;
      }

      /// <summary>
      /// Returns true when no row is selected or when every step succeeds. It returns false after
      /// reporting a failure. The first phase writes grid edits into the row's object and saves
      /// them through the container from FillTable. The second phase sends access changes in a
      /// separate CRUD operation. A failure in the second phase returns false after the first phase
      /// has already been saved.
      /// </summary>
      private bool Save(int rowIndex)
      {
         // A snapshot holding only the expiry date and description, used to roll the row object
         // back if conversion or saving fails.
         XlrBaClientArchive dbBase = new XlrBaClientArchive();
         if (dataGridViewArchive.SelectedRows.Count > 0)
         {
            userGroupSelection.DetectModifications(userGroupSelection.richTextBoxSelectedValues.Tag, textSeparator);
            userSelection.DetectModifications(userSelection.richTextBoxSelectedValues.Text, textSeparator);
            XlrBaClientArchive dbrowItem = (XlrBaClientArchive)dataGridViewArchive.Rows[rowIndex].Tag;
            dbBase.ExpireDate = dbrowItem.ExpireDate;
            dbBase.Description = dbrowItem.Description;
            if (dirty)
            {
               // Moving the current cell to the read-only owner column ends any edit in progress,
               // so the cells hold the user's latest values before they are read.
               DataGridViewCell derestoreCurCell = dataGridViewArchive.CurrentCell;
               dataGridViewArchive.CurrentCell = dataGridViewArchive.Rows[rowIndex].Cells[colOwner.Name];
               // Notes are copied only when the cell has a value. An emptied cell leaves the
               // existing description unchanged.
               if (dataGridViewArchive.Rows[rowIndex].Cells[colNotes.Name].Value != null)
               {
                  if (dbrowItem.Description == null)
                  {
                     dbrowItem.Description = dataGridViewArchive.Rows[rowIndex].Cells[colNotes.Name].Value.ToString();
                  }
                  else if (dataGridViewArchive.Rows[rowIndex].Cells[colNotes.Name].Value != null && !dbrowItem.Description.Equals(dataGridViewArchive.Rows[rowIndex].Cells[colNotes.Name].Value.ToString()))
                  {
                     dbrowItem.Description = dataGridViewArchive.Rows[rowIndex].Cells[colNotes.Name].Value.ToString();
                  }
               }

               try
               {
                  // The expiry is overwritten when the object has none or the converted cell date
                  // differs. A cell that can't be converted, including an empty one, lands in the
                  // catch below, which rolls back and returns false.
                  if (dbrowItem.ExpireDate == null || (Date)Convert.ToDateTime(dataGridViewArchive.Rows[rowIndex].Cells[colExpireDate.Name].Value.ToString()) != dbrowItem.ExpireDate)
                  {
                     dbrowItem.ExpireDate = Convert.ToDateTime(dataGridViewArchive.Rows[rowIndex].Cells[colExpireDate.Name].Value.ToString());
                  }
               }
               catch (Exception exp)
               {
                  dbrowItem.ExpireDate = dbBase.ExpireDate;
                  dbrowItem.Description = dbBase.Description;
                  ErrorManager.Report(exp);
                  return false;
               }
               try
               {
                  // Sends the pending changes tracked by the container from FillTable, which has
                  // followed this object since it was loaded. The cells are then rewritten from
                  // the saved object.
                  ServerAccessor.Instance.SaveXlrBaClientArchive(dataGridViewArchive.Tag as ICrudContainer<IBrClientReportArchiveService>);
                  dataGridViewArchive.Rows[rowIndex].Tag = dbrowItem;
                  userSelectionInitializing = true;
                  dataGridViewArchive.Rows[rowIndex].Cells[colExpireDate.Name].Value = DateTime.Parse((dbrowItem.ExpireDate ?? dbBase.ExpireDate).ToString());
                  dataGridViewArchive.Rows[rowIndex].Cells[colNotes.Name].Value = dbrowItem.Description;
                  userSelectionInitializing = false;
                  dirty = false;
               }
               catch (Exception exp)
               {
                  dbrowItem.ExpireDate = dbBase.ExpireDate;
                  dbrowItem.Description = dbBase.Description;
                  ErrorManager.Report(exp);
                  return false;
               }
            }

            IBrClientReportArchiveService service = ServerAccessor.Instance.SessionContext.GetService<IBrClientReportArchiveService>();
            // A separate CRUD operation for access objects, not the one kept in the grid's Tag.
            ICrudContainer<IBrClientReportArchiveService> crudContainer = service.StartCrudOperation(new Type[] { typeof(ReportAccess), typeof(ReportAccessMember) });

            int count = 0;
            // GetReportAccess returns the parent object. Every member created below points at it
            // through ParentObjkey.
            ReportAccess dbreportAccess = service.GetReportAccess(crudContainer);
            // One member row per change, marked ADD or REMOVE. For groups the values are the ids
            // taken from Tag; for users they are the upper-cased identities. count records whether
            // anything needs to be sent.
            foreach (String newSelection in userGroupSelection.NewValues)
            {
               ReportAccessMember dbreportAccessMember = new ReportAccessMember();
               service.AddReportAccessMember(crudContainer, dbreportAccessMember);
               dbreportAccessMember.Member = newSelection;
               dbreportAccessMember.ParentObjkey = dbreportAccess.Objkey;
               dbreportAccessMember.Action = "ADD";
               count++;
            }
            foreach (String removedSelection in userGroupSelection.RemovedValues)
            {
               ReportAccessMember dbreportAccessMember = new ReportAccessMember();
               service.AddReportAccessMember(crudContainer, dbreportAccessMember);
               dbreportAccessMember.Member = removedSelection;
               dbreportAccessMember.ParentObjkey = dbreportAccess.Objkey;
               dbreportAccessMember.Action = "REMOVE";
               count++;
            }
            foreach (String newSelection in userSelection.NewValues)
            {
               ReportAccessMember dbreportAccessMember = new ReportAccessMember();
               service.AddReportAccessMember(crudContainer, dbreportAccessMember);
               dbreportAccessMember.Member = newSelection;
               dbreportAccessMember.ParentObjkey = dbreportAccess.Objkey;
               dbreportAccessMember.Action = "ADD";
               count++;
            }
            foreach (String removedSelection in userSelection.RemovedValues)
            {
               ReportAccessMember dbreportAccessMember = new ReportAccessMember();
               service.AddReportAccessMember(crudContainer, dbreportAccessMember);
               dbreportAccessMember.Member = removedSelection;
               dbreportAccessMember.ParentObjkey = dbreportAccess.Objkey;
               dbreportAccessMember.Action = "REMOVE";
               count++;
            }

            // Without access changes, nothing is sent and the access boxes keep their content and
            // baseline.
            if (count > 0)
            {
               DataServiceCollection<XlrBaClientArchiveDist> newDbXlrBaClientArchiveDist = new DataServiceCollection<XlrBaClientArchiveDist>();
               try
               {
                  service.SaveContexts(crudContainer);
                  service.PerformPermissionModification(crudContainer, dbreportAccess, int.Parse(dbrowItem.InstanceId.ToString()));
                  // Re-reads the archive by instance id to get the distribution as the server now
                  // sees it, since it can differ from what was requested.
                  newDbXlrBaClientArchiveDist = service.QueryBaClientArchive(crudContainer, new Dictionary<string, object>() { { "InstanceID", dbrowItem.InstanceId } }, true).FirstOrDefault()?.Distribution;
               }
               catch (Exception exp)
               {
                  ErrorManager.Report(exp);
                  return false;
               }
               // The user box is refilled from the server's distribution and becomes the new
               // baseline, so new and removed values are empty again afterwards.
               userSelectionInitializing = true;
               userSelection.richTextBoxSelectedValues.Text = string.Empty;
               dbrowItem.Distribution.Clear();
               foreach (var dbreportAccessMember in newDbXlrBaClientArchiveDist)
               {
                  dbrowItem.Distribution.Add(dbreportAccessMember);
                  userSelection.richTextBoxSelectedValues.Text = userSelection.richTextBoxSelectedValues.Text + dbreportAccessMember.Username + textSeparator;
               }
               dataGridViewArchive.Rows[rowIndex].Tag = dbrowItem;
               userSelection.SetOriginalValues(userSelection.richTextBoxSelectedValues.Text, textSeparator);
               userSelectionInitializing = false;

               userGroupSelectionInitializing = true;
               // The group box is emptied, with Tag cleared too, and becomes an empty baseline.
               userGroupSelection.richTextBoxSelectedValues.Tag = null;
               userGroupSelection.richTextBoxSelectedValues.Text = string.Empty;
               userGroupSelection.SetOriginalValues(userGroupSelection.richTextBoxSelectedValues.Text, textSeparator);
               userGroupSelectionInitializing = false;
            }
            UpdateButtonStates();
         }
         return true;
      }

      /// <summary>
      /// Returns null when the dialog is cancelled; the caller treats null as "stop without error".
      /// </summary>
      private string GetFolderName()
      {
         string filePath = null;
         FolderBrowserDialog fileDialog = new FolderBrowserDialog();

         if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
         {
            filePath = fileDialog.SelectedPath;
         }
         return filePath;
      }

      /// <summary>
      /// Re-queries the selected archive by instance id with its own container and gets the file
      /// stream. It then picks the temp folder for opening or a user-chosen folder for download.
      /// The file name gets the extension that matches ExcelVersion. It returns false when no row
      /// is selected, the archive is not found, the folder dialog is cancelled or the version is
      /// not one of the three handled.
      /// </summary>
      private bool HandleFileOperation(bool openFile, ref bool exception, bool showSuccessMessage)
      {
         if (dataGridViewArchive.SelectedRows.Count > 0)
         {
            XlrBaClientArchive dbSelRow = (XlrBaClientArchive)dataGridViewArchive.SelectedRows[0].Tag;

            XlrBaClientArchive dbArchive = new XlrBaClientArchive();
            dbArchive.InstanceId = dbSelRow.InstanceId;
            ICrudContainer<IBrClientReportArchiveService> crudContainer;
            DataServiceCollection<XlrBaClientArchive> xlrClientArchives = ServerAccessor.Instance.QueryXlrBaClientArchive(out crudContainer, dbArchive.InstanceId ?? 0, false);
            if (xlrClientArchives.Count > 0)
            {
               dbArchive = xlrClientArchives[0];
               Stream streamData = ServerAccessor.Instance.GetReportFileStream(crudContainer, dbArchive);
               string folderName = null;
               if (!openFile)
               {
                  folderName = GetFolderName();
               }
               else
               {
                  folderName = Path.GetTempPath();
               }
               if (folderName == null)
               {
                  return false;
               }

               var tempFileName = dbArchive.FileName;
               // Takes everything from the last dot to the end. "Sales.Q1.xlsx" gives ".xlsx", and
               // "Report" gives an empty string.
               var fileExtension = tempFileName.LastIndexOf(".") >= 0 ? tempFileName.Substring(tempFileName.LastIndexOf("."), (tempFileName.Length - (tempFileName.LastIndexOf(".") ))) : string.Empty;

               // The extension is appended only when it is missing, ignoring case. For XLSX2007,
               // "Sales" becomes "Sales.xlsx", "Sales.XLSX" stays as it is, and "Sales.xls"
               // becomes "Sales.xls.xlsx".
               if (dbSelRow.ExcelVersion == "XLS2003")
               {
                  if(!".xls".Equals(fileExtension, StringComparison.InvariantCultureIgnoreCase))
                     tempFileName = dbArchive.FileName + ".xls";
               }
               else if (dbSelRow.ExcelVersion == "XLSX2007")
               {
                  if (!".xlsx".Equals(fileExtension, StringComparison.InvariantCultureIgnoreCase))
                     tempFileName = dbArchive.FileName + ".xlsx";
               }
               else if (dbSelRow.ExcelVersion == "XLSM2007")
               {
                  if (!".xlsm".Equals(fileExtension, StringComparison.InvariantCultureIgnoreCase))
                     tempFileName = dbArchive.FileName + ".xlsm";
               }
               else
               {
                  return false;
               }

               bool ret = HandleFileOperation(tempFileName, folderName, streamData, openFile, ref exception);

               if (ret && showSuccessMessage)
               {
                  MessageBox.Show(string.Format(Resources.MSGDOWNLOADSUCCESS, dbSelRow.FileName), ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
               }
               return ret;
            }
         }
         return false;
      }

      /// <summary>
      /// Writes the stream to the file and, in open mode, opens the file in Excel. It returns true
      /// on success. It returns false when the user declines to replace an existing file or when
      /// anything throws; in the throw case exception is also set to true.
      /// </summary>
      private bool HandleFileOperation(String tempFileName, string folderName, Stream streamData, bool openFile, ref bool exception)
      {
         try
         {
            string filePath;
            // A null folder falls back to the temp folder. The other overload returns before
            // calling this when the folder is null.
            if (folderName == null)
            {
               filePath = Path.Combine(Path.GetTempPath(), tempFileName);
            }
            else
            {
               filePath = Path.Combine(folderName, tempFileName);
               // Only download mode asks before overwriting. In open mode an existing temp file is
               // replaced silently, because FileMode.Create truncates it.
               if (!openFile)
               {
                  if (File.Exists(filePath))
                  {
                     if (MessageBox.Show(string.Format(Resources.MSGCOFIRMTOREPLACEFILE, filePath), ReportController.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                     {
                        return false;
                     }
                  }
               }
            }

            using (Stream file = new FileStream(filePath, FileMode.Create))
            {
               streamData.CopyTo(file);
            }
            if (openFile)
            {
               object missing = System.Type.Missing;
               bool initCursor = UseWaitCursor;
               try
               {
                  UseWaitCursor = true;
                  tabControlArchive.Focus();
                  // Excel's interop Open takes fifteen positional arguments. Type.Missing leaves
                  // every optional one at Excel's default.
                  ReportController.Application.Workbooks.Open(filePath, missing,
                  missing, missing, missing,
                  missing, missing, missing,
                  missing, missing, missing,
                  missing, missing, missing, missing);
               }
               finally
               {
                  // Close runs in finally, so the form also closes when Open throws. The exception
                  // still reaches the catch below.
                  UseWaitCursor = initCursor;
                  Close();
               }

            }
            return true;
         }
         catch (Exception ex)
         {
            exception = true;
            // When a workbook with the same file name is already open in Excel, the user gets a
            // specific message instead of the general error report.
            foreach (Excel.Workbook wb in ReportController.Application.Workbooks)
            {
               if (wb.Name == tempFileName)
               {
                  MessageBox.Show(string.Format(Resources.MSGPREVENTOPENREPORTSWITHSAMENAME, tempFileName), ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                  return false;
               }
            }
            ErrorManager.Report(ex);
            return false;
         }
      }

      /// <summary>
      /// The local dirty shadows the field and includes access changes. Save is enabled only with
      /// pending work. Open and download need exactly one selected row, and delete needs at least
      /// one; all three are disabled while work is pending and whenever the access tab is showing.
      /// </summary>
      private void UpdateButtonStates()
      {
         bool dirty = IsDirty();
         btnSave.Enabled = dirty;         
         btnOpen.Enabled = (dataGridViewArchive.SelectedRows.Count == 1) && !dirty;
         btnDownlad.Enabled = (dataGridViewArchive.SelectedRows.Count == 1) && !dirty;
         buttonDelete.Enabled = dataGridViewArchive.SelectedRows.Count >= 1 && !dirty;
         if (tabControlArchive.SelectedTab == tabPageReportAccess)
         {
            btnDownlad.Enabled = false;
            buttonDelete.Enabled = false;
            btnOpen.Enabled = false;
         }
      }
      
      /// <summary>
      /// The access boxes and the name box are usable only with exactly one selected row, because
      /// they show that single row's data.
      /// </summary>
      private void UpdateControlsState()
      {
         if (dataGridViewArchive.SelectedRows.Count == 1)
         {
            userGroupSelection.Enabled = true;
            userSelection.Enabled = true;
            textBoxReportName.Enabled = true;
         }
         else
         {
            userGroupSelection.Enabled = false;
            userSelection.Enabled = false;
            textBoxReportName.Enabled = false;
         }
      }

      /// <summary>
      /// With one selected row, the method confirms using the file name, removes the object through
      /// the grid's container and saves at once. It reports errors itself and removes the grid row
      /// only after a successful save. With several rows, one confirmation covers all of them and a
      /// single SaveContexts sends every removal. Errors there reach buttonDelete_Click, and no
      /// grid row is removed.
      /// </summary>
      private void DeleteSelectedRows()
      {
         if (dataGridViewArchive.SelectedRows.Count == 1)
         {
            XlrBaClientArchive dbItemSelected = (XlrBaClientArchive)dataGridViewArchive.SelectedRows[0].Tag;
            if (MessageBox.Show(string.Format(Resources.MSGPUBLISHREPORTDELETECONFIRM, dbItemSelected.FileName), ReportController.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) != System.Windows.Forms.DialogResult.Yes)
            {
               return;
            }
            try
            {
               IBrClientReportArchiveService service = ServerAccessor.Instance.SessionContext.GetService<IBrClientReportArchiveService>();
               ICrudContainer<IBrClientReportArchiveService> crudContainer = dataGridViewArchive.Tag as ICrudContainer<IBrClientReportArchiveService>;
               service.RemoveBaClientArchive(crudContainer, dbItemSelected);
               service.SaveContexts(crudContainer);
            }
            catch (Exception ex)
            {
               ErrorManager.Report(ex);
               return;
            }
            dataGridViewArchive.Rows.Remove(dataGridViewArchive.SelectedRows[0]);
         }
         else if (dataGridViewArchive.SelectedRows.Count > 1)
         {
            if (MessageBox.Show(Resources.MSGPUBLISHREPORTSDELETECONFIRM, ReportController.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) != System.Windows.Forms.DialogResult.Yes)
            {
               return;
            }

            IBrClientReportArchiveService service = ServerAccessor.Instance.SessionContext.GetService<IBrClientReportArchiveService>();
            ICrudContainer<IBrClientReportArchiveService> crudContainer = dataGridViewArchive.Tag as ICrudContainer<IBrClientReportArchiveService>;

            foreach (DataGridViewRow row in dataGridViewArchive.SelectedRows)
            {
               XlrBaClientArchive dbItemSelected = (XlrBaClientArchive)row.Tag;
               service.RemoveBaClientArchive(crudContainer, dbItemSelected);
            }
            service.SaveContexts(crudContainer);
            // Grid rows are removed only after the server save has succeeded.
            foreach (DataGridViewRow row in dataGridViewArchive.SelectedRows)
            {
               dataGridViewArchive.Rows.Remove(row);
            }
         }
      }

      /// <summary>
      /// Recomputes the access differences only while nothing is pending. Once any count is
      /// non-zero, it returns true from the stored counts. The TextChanged handlers,
      /// PromptAndSaveIfDirty and Save refresh those counts. Example: typing "ANNA;" into an empty
      /// user box gives a NewValues count of 1, so IsDirty returns true.
      /// </summary>
      private bool IsDirty()
      {
         if (!dirty && userGroupSelection.NewValues.Count < 1 && userSelection.NewValues.Count < 1 && userGroupSelection.RemovedValues.Count < 1 && userSelection.RemovedValues.Count < 1)
         {
            userGroupSelection.DetectModifications(userGroupSelection.richTextBoxSelectedValues.Tag, textSeparator);
            userSelection.DetectModifications(userSelection.richTextBoxSelectedValues.Text, textSeparator);
         }

         return dirty || userGroupSelection.NewValues.Count > 0 || userSelection.NewValues.Count > 0 || userGroupSelection.RemovedValues.Count > 0 || userSelection.RemovedValues.Count > 0;

      }
      #endregion
      #region Designer

      /// <summary>
      /// Disposes the designer's component container, which owns the grid and the context menu,
      /// before the base form disposes its controls.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Builds the designer layout and wires the grid, tab, menu, button and FormClosing events.
      /// Only the expiry and notes columns are left editable, and EditOnEnter starts editing as
      /// soon as one is entered. Full-row selection gives SelectedRows one entry per picked row.
      /// buttonCancel is the form's CancelButton, so Escape triggers it.
      /// </summary>
      private void InitializeComponent()
      {
         components = new System.ComponentModel.Container();
         ComponentResourceManager resources = new ComponentResourceManager(typeof(BAReportArchive));
         DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
         DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
         DataGridViewCellStyle rowHeaderStyle = new DataGridViewCellStyle();
         tabControlArchive = new TabControl();
         tabPageReportSelection = new TabPage();
         dataGridViewArchive = new CustomDataGridView(components);
         colInstanceId = new DataGridViewTextBoxColumn();
         colReportName = new DataGridViewTextBoxColumn();
         colCreatedDate = new DataGridViewTextBoxColumn();
         colOwner = new DataGridViewTextBoxColumn();
         colExpireDate = new DataGridViewTextBoxColumn();
         colNotes = new DataGridViewTextBoxColumn();
         colTemplateId = new DataGridViewTextBoxColumn();
         colExportedFileName = new DataGridViewTextBoxColumn();
         colExportPath = new DataGridViewTextBoxColumn();
         colExportedMachineId = new DataGridViewTextBoxColumn();
         menuStripShowHide = new ContextMenuStrip(components);
         menuShowHide = new ToolStripMenuItem();
         tabPageReportAccess = new TabPage();
         userGroupSelection = new BAReportArchiveAccessSelection();
         userSelection = new BAReportArchiveAccessSelection();
         labelReportName = new Label();
         textBoxReportName = new TextBox();
         buttonCancel = new Button();
         btnOpen = new Button();
         buttonDelete = new Button();
         btnDownlad = new Button();
         btnSave = new Button();
         tabControlArchive.SuspendLayout();
         tabPageReportSelection.SuspendLayout();
         ((ISupportInitialize)dataGridViewArchive).BeginInit();
         menuStripShowHide.SuspendLayout();
         tabPageReportAccess.SuspendLayout();
         SuspendLayout();
         // 
         // tabControlArchive
         // 
         resources.ApplyResources(tabControlArchive, "tabControlArchive");
         tabControlArchive.Controls.Add(tabPageReportSelection);
         tabControlArchive.Controls.Add(tabPageReportAccess);
         tabControlArchive.Name = "tabControlArchive";
         tabControlArchive.SelectedIndex = 0;
         tabControlArchive.Selecting += new TabControlCancelEventHandler(tabControlArchive_Selecting);
         tabControlArchive.Resize += new EventHandler(tabControlArchive_Resize);
         // 
         // tabPageReportSelection
         // 
         tabPageReportSelection.Controls.Add(dataGridViewArchive);
         resources.ApplyResources(tabPageReportSelection, "tabPageReportSelection");
         tabPageReportSelection.Name = "tabPageReportSelection";
         tabPageReportSelection.UseVisualStyleBackColor = true;
         // 
         // dataGridViewArchive
         // 
         dataGridViewArchive.AllowUserToAddRows = false;
         dataGridViewArchive.AllowUserToDeleteRows = false;
         dataGridViewArchive.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
         dataGridViewArchive.BorderStyle = BorderStyle.Fixed3D;
         columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
         columnHeaderStyle.BackColor = Color.FromArgb(0, 135, 193);
         columnHeaderStyle.Font = new Font("Microsoft Sans Serif", 8.25F);
         columnHeaderStyle.ForeColor = Color.FromArgb(255, 255, 255);
         columnHeaderStyle.SelectionBackColor = Color.FromArgb(0, 135, 193);
         columnHeaderStyle.SelectionForeColor = Color.FromArgb(255, 255, 255);
         columnHeaderStyle.WrapMode = DataGridViewTriState.True;
         dataGridViewArchive.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
         dataGridViewArchive.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         dataGridViewArchive.Columns.AddRange(new DataGridViewColumn[] {
            colInstanceId,
            colReportName,
            colCreatedDate,
            colOwner,
            colExpireDate,
            colNotes,
            colTemplateId,
            colExportedFileName,
            colExportPath,
            colExportedMachineId});
         dataGridViewArchive.ContextMenuStrip = menuStripShowHide;
         defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
         defaultCellStyle.BackColor = SystemColors.Window;
         defaultCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F);
         defaultCellStyle.ForeColor = SystemColors.ControlText;
         defaultCellStyle.SelectionBackColor = SystemColors.MenuBar;
         defaultCellStyle.SelectionForeColor = SystemColors.ControlText;
         defaultCellStyle.WrapMode = DataGridViewTriState.True;
         dataGridViewArchive.DefaultCellStyle = defaultCellStyle;
         resources.ApplyResources(dataGridViewArchive, "dataGridViewArchive");
         dataGridViewArchive.EditMode = DataGridViewEditMode.EditOnEnter;
         dataGridViewArchive.EnableHeadersVisualStyles = false;
         dataGridViewArchive.GridColor = Color.Gainsboro;
         dataGridViewArchive.Name = "dataGridViewArchive";
         dataGridViewArchive.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
         rowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
         rowHeaderStyle.BackColor = Color.WhiteSmoke;
         rowHeaderStyle.Font = new Font("Microsoft Sans Serif", 8.25F);
         rowHeaderStyle.ForeColor = SystemColors.ControlText;
         rowHeaderStyle.SelectionBackColor = SystemColors.MenuBar;
         rowHeaderStyle.SelectionForeColor = SystemColors.ControlText;
         rowHeaderStyle.WrapMode = DataGridViewTriState.True;
         dataGridViewArchive.RowHeadersDefaultCellStyle = rowHeaderStyle;
         dataGridViewArchive.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
         dataGridViewArchive.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
         dataGridViewArchive.ShowEditingIcon = false;
         dataGridViewArchive.ShowRowErrors = false;
         dataGridViewArchive.CurrentCellDirtyStateChanged += new EventHandler(dataGridViewArchive_CurrentCellDirtyStateChanged);
         dataGridViewArchive.RowEnter += new DataGridViewCellEventHandler(dataGridViewArchive_RowEnter);
         dataGridViewArchive.RowLeave += new DataGridViewCellEventHandler(dataGridViewArchive_RowLeave);
         dataGridViewArchive.RowValidating += new DataGridViewCellCancelEventHandler(dataGridViewArchive_RowValidating);
         dataGridViewArchive.SelectionChanged += new EventHandler(dataGridViewArchive_SelectionChanged);
         // 
         // colInstanceId
         // 
         resources.ApplyResources(colInstanceId, "colInstanceId");
         colInstanceId.Name = "colInstanceId";
         colInstanceId.ReadOnly = true;
         // 
         // colReportName
         // 
         resources.ApplyResources(colReportName, "colReportName");
         colReportName.Name = "colReportName";
         colReportName.ReadOnly = true;
         // 
         // colCreatedDate
         // 
         resources.ApplyResources(colCreatedDate, "colCreatedDate");
         colCreatedDate.Name = "colCreatedDate";
         colCreatedDate.ReadOnly = true;
         // 
         // colOwner
         // 
         resources.ApplyResources(colOwner, "colOwner");
         colOwner.Name = "colOwner";
         colOwner.ReadOnly = true;
         // 
         // colExpireDate
         // 
         resources.ApplyResources(colExpireDate, "colExpireDate");
         colExpireDate.Name = "colExpireDate";
         // 
         // colNotes
         // 
         colNotes.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
         resources.ApplyResources(colNotes, "colNotes");
         colNotes.Name = "colNotes";
         // 
         // colTemplateId
         // 
         resources.ApplyResources(colTemplateId, "colTemplateId");
         colTemplateId.Name = "colTemplateId";
         colTemplateId.ReadOnly = true;
         // 
         // colExportedFileName
         // 
         resources.ApplyResources(colExportedFileName, "colExportedFileName");
         colExportedFileName.Name = "colExportedFileName";
         colExportedFileName.ReadOnly = true;
         // 
         // colExportPath
         // 
         resources.ApplyResources(colExportPath, "colExportPath");
         colExportPath.Name = "colExportPath";
         colExportPath.ReadOnly = true;
         // 
         // colExportedMachineId
         // 
         resources.ApplyResources(colExportedMachineId, "colExportedMachineId");
         colExportedMachineId.Name = "colExportedMachineId";
         colExportedMachineId.ReadOnly = true;
         // 
         // menuStripShowHide
         // 
         menuStripShowHide.Items.AddRange(new ToolStripItem[] {
            menuShowHide});
         menuStripShowHide.Name = "menuStripShowHide";
         resources.ApplyResources(menuStripShowHide, "menuStripShowHide");
         menuStripShowHide.Opening += new CancelEventHandler(menuStripShowHide_Opening);
         // 
         // menuShowHide
         // 
         menuShowHide.Name = "menuShowHide";
         resources.ApplyResources(menuShowHide, "menuShowHide");
         menuShowHide.Click += new EventHandler(menuShowHide_Click);
         // 
         // tabPageReportAccess
         // 
         tabPageReportAccess.Controls.Add(userGroupSelection);
         tabPageReportAccess.Controls.Add(userSelection);
         resources.ApplyResources(tabPageReportAccess, "tabPageReportAccess");
         tabPageReportAccess.Name = "tabPageReportAccess";
         tabPageReportAccess.UseVisualStyleBackColor = true;
         // 
         // userGroupSelection
         // 
         userGroupSelection.HiddenColums = (ArrayList)resources.GetObject("userGroupSelection.HiddenColums");
         resources.ApplyResources(userGroupSelection, "userGroupSelection");
         userGroupSelection.LovColumnDisplayNames = new string[0];
         userGroupSelection.LovDataTable = null;
         userGroupSelection.LovTitle = "";
         userGroupSelection.Name = "userGroupSelection";
         userGroupSelection.SortColumn = "";
         // 
         // userSelection
         // 
         userSelection.HiddenColums = (ArrayList)resources.GetObject("userSelection.HiddenColums");
         resources.ApplyResources(userSelection, "userSelection");
         userSelection.LovColumnDisplayNames = new string[0];
         userSelection.LovDataTable = null;
         userSelection.LovTitle = "";
         userSelection.Name = "userSelection";
         userSelection.SortColumn = "";
         // 
         // labelReportName
         // 
         resources.ApplyResources(labelReportName, "labelReportName");
         labelReportName.Name = "labelReportName";
         // 
         // textBoxReportName
         // 
         resources.ApplyResources(textBoxReportName, "textBoxReportName");
         textBoxReportName.Name = "textBoxReportName";
         // 
         // buttonCancel
         // 
         resources.ApplyResources(buttonCancel, "buttonCancel");
         buttonCancel.DialogResult = DialogResult.Cancel;
         buttonCancel.Name = "buttonCancel";
         buttonCancel.UseVisualStyleBackColor = true;
         buttonCancel.Click += new EventHandler(buttonCancel_Click);
         // 
         // btnOpen
         // 
         resources.ApplyResources(btnOpen, "btnOpen");
         btnOpen.Name = "btnOpen";
         btnOpen.UseVisualStyleBackColor = true;
         btnOpen.Click += new EventHandler(btnOpen_Click);
         // 
         // buttonDelete
         // 
         resources.ApplyResources(buttonDelete, "buttonDelete");
         buttonDelete.Name = "buttonDelete";
         buttonDelete.UseVisualStyleBackColor = true;
         buttonDelete.Click += new EventHandler(buttonDelete_Click);
         // 
         // btnDownlad
         // 
         resources.ApplyResources(btnDownlad, "btnDownlad");
         btnDownlad.Name = "btnDownlad";
         btnDownlad.UseVisualStyleBackColor = true;
         btnDownlad.Click += new EventHandler(btnDownlad_Click);
         // 
         // btnSave
         // 
         resources.ApplyResources(btnSave, "btnSave");
         btnSave.Name = "btnSave";
         btnSave.UseVisualStyleBackColor = true;
         btnSave.Click += new EventHandler(btnSave_Click);
         // 
         // BAReportArchive
         // 
         resources.ApplyResources(this, "$this");
         AutoScaleMode = AutoScaleMode.Font;
         CancelButton = buttonCancel;
         Controls.Add(btnSave);
         Controls.Add(btnOpen);
         Controls.Add(buttonCancel);
         Controls.Add(buttonDelete);
         Controls.Add(textBoxReportName);
         Controls.Add(btnDownlad);
         Controls.Add(tabControlArchive);
         Controls.Add(labelReportName);
         Name = "BAReportArchive";
         FormClosing += new FormClosingEventHandler(BAReportArchive_FormClosing);
         tabControlArchive.ResumeLayout(false);
         tabPageReportSelection.ResumeLayout(false);
         ((ISupportInitialize)dataGridViewArchive).EndInit();
         menuStripShowHide.ResumeLayout(false);
         tabPageReportAccess.ResumeLayout(false);
         ResumeLayout(false);
         PerformLayout();
      }
      #endregion
   }
}
