/*
 * Shows the report's validation messages in a grid and lets the user jump to or fix each one. The
 * constructor subscribes UpdateErrorList to ReportController.ErrorListUpdate, which fills the rows
 * and stores the list; each row's Tag holds its list index, so the click and menu handlers can map
 * a row back to its ErrorMessage. The Fix column and the Replace and Remove menu items open a
 * FindDialog in error fixing mode and revalidate the template when it returns OK. On close the
 * form unsubscribes and passes any remaining errors to the error pane.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.UiHelpers;
using ExcelReporter = Weltador.Application.ExcelReporter;

using Weltador.Application.ExcelReporter.ReportDesigner.Controls;

using Weltador.Application.ExcelReporter.Properties;
using DesignModel = Weltador.Application.Br.Core.DesignModel;
namespace Weltador.Application.ExcelReporter.ReportDesigner
{
   /// <summary>
   /// <see cref="Form"/>  for validation of the built report.
   /// </summary>
   public partial class ReportValidation : Form
   {
      /// <summary>
      /// Last list received through ErrorListUpdate; stays null until the first update, which the
      /// click handler and the close handler both check for.
      /// </summary>
      private List<ErrorMessage> mErrorList;
      /// <summary>
      /// Message of the most recently clicked row, kept so the context menu handlers, which run
      /// after the click handler returns, know which error to act on.
      /// </summary>
      private ErrorMessage mErrormessage;
      /// <summary>
      /// Constructor ReportValidation
      /// </summary>

      public ReportValidation()
      {
         InitializeComponent();
         // Removed again in ReportValidator_FormClosed, so the grid is only refreshed while this
         // form is open.
         ReportController.ErrorListUpdate += UpdateErrorList;
      }

      /// <summary>
      /// Updates the error list either by clearing all rows or refreshing the rows
      /// </summary>
      /// <param name="listOfErrors">List of Errors used to update the UI Grid</param>
      private void UpdateErrorList(List<ErrorMessage> listOfErrors)
      {
         mErrorList = listOfErrors;
         // Rows are rebuilt from scratch, so the counter i below equals both the new row's index
         // and the message's index in the list.
         dataGridViewError.Rows.Clear();         
         
         int i = 0;
         foreach (ErrorMessage errorMessage in listOfErrors)
         {            
            dataGridViewError.Rows.Add();
            if (errorMessage.IsWarning)
            {
               // Image 3 carries the key "warning" and image 0 the key "error" in the designer's
               // image list.
               dataGridViewError.Rows[i].Cells[0].Value = imageListStatus.Images[3];
            }
            else
            {
               dataGridViewError.Rows[i].Cells[0].Value = imageListStatus.Images[0];
            }
            // Cells 0 to 4 are the status, category, description, fix and actions columns, in the
            // order the designer adds them.
            dataGridViewError.Rows[i].Cells[1].Value = errorMessage.Location.TranslateLocationType();
            dataGridViewError.Rows[i].Cells[2].Value = errorMessage.Message;
            dataGridViewError.Rows[i].Cells[2].ToolTipText = errorMessage.Message;
            dataGridViewError.Rows[i].Cells[4].ToolTipText = Resources.MSGSELECTACTION;
            // The click handler reads this Tag as the index into mErrorList.
            dataGridViewError.Rows[i].Tag = i;
            i++;
         }            
         foreach (DataGridViewRow row in dataGridViewError.SelectedRows)
         {
            row.Selected = false;
         }
         // An empty list shows the success text in green; any message, even only warnings, shows
         // the error text in red.
         if (listOfErrors.Count == 0)
         {
            lblValidateStatus.ForeColor = System.Drawing.Color.Green;
            lblValidateStatus.Text = Resources.VALIDATEREPORTOK;
         }
         else
         {
            lblValidateStatus.ForeColor = System.Drawing.Color.Red;
            lblValidateStatus.Text = Resources.VALIDATEREPORTERROR;
         }         
      }
      /// <summary>
      /// Method to be called on ReportValidation Load event
      /// </summary>      
      private void ReportValidation_Load(object sender, EventArgs e)
      {
      }

      /// <summary>
      /// Method to be called when the main container panel is closed
      /// </summary>
      private void ReportValidator_FormClosed(object sender, FormClosedEventArgs e)
      {
         // Dropping the subscription stops updates from reaching a closed form.
         ReportController.ErrorListUpdate -= UpdateErrorList;
         ReportController.ReportValidator = null;
         if ((mErrorList != null) && mErrorList.Count > 0)
         {
            // Only a non-empty list is handed on; a list that was never received or has no entries
            // shows no pane.
            ReportController.MainCtrl.ActionPaneControl.ShowErrorPane(mErrorList);      
         }                    
      }
      /// <summary>
      /// Method to be called upon click of a cell content
      /// </summary>
      /// <param name="sender">Object which sends the notification</param>
      /// <param name="e">Event data received</param>

      private void dataGridViewError_CellContentClick(object sender, DataGridViewCellEventArgs e)
      {
         // Cleared first so a click on a header cell leaves the menu handlers with no message to
         // act on.
         mErrormessage = null;
         ReportController.LastTabIndex = -1;
         int currRow = e.RowIndex;
         int currCol = e.ColumnIndex;
         int errorIndex = -1;
         bool isTabPageLoaded = false;
         //Prevent callbacks firing after clicking on GoTo/Remove popup window

         ReportController.DisableAllCallbacks(ref isTabPageLoaded);

         // Header clicks report an index of -1 and skip all actions, but callbacks are still
         // re-enabled below.
         if (mErrorList != null && currRow >= 0 && currCol >= 0)
         {
            errorIndex = (int)dataGridViewError.Rows[currRow].Tag;
            mErrormessage = mErrorList[errorIndex];

            // Column 3 is the fix button column; an error without a DataItemId has nothing to
            // search for, so the click does nothing.
            if (currCol == 3)
            {
               if (!string.IsNullOrEmpty(mErrormessage.Location.DataItemId))
               {
                  FindDialog frmFind = new FindDialog();
                  frmFind.FindItem = mErrormessage.Location.DataItemId;
                  frmFind.ErrorFixingModeEnabled = true;
                  // Fills ReportController.SearchResultItems before the dialog is put into error
                  // fixing mode.
                  ConstructResultItems();
                  frmFind.EnableReplace();
                  frmFind.FindInErrorFixingMode();
                  if (frmFind.ShowDialog(this) == DialogResult.OK)
                  {
                     frmFind.Close();
                     // Revalidating after a successful fix lets the error list reflect the change.
                     BrDesignTemplate.Instance.Validate(new UiCallback());
                  }
               }
            }
            else if (currCol == 4)
            {
               // The menu is sized to the actions cell and shown directly under it.
               System.Drawing.Rectangle r = this.dataGridViewError.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
               this.contextMenuStripAction.Width = r.Width;
               //set remove and replace enability
               if (string.IsNullOrEmpty(mErrormessage.Location.DataItemId))
               {
                  this.replaceToolStripMenuItem.Enabled = false;
                  this.removeToolStripMenuItem.Enabled = false;
               }
               else
               {
                  this.replaceToolStripMenuItem.Enabled = true;
                  // Errors found in advanced criteria can be replaced but not removed.
                  if (mErrormessage.Location.AdvancedCriteria)
                  {
                     this.removeToolStripMenuItem.Enabled = false;
                  }
                  else
                  {
                     this.removeToolStripMenuItem.Enabled = true;
                  }
               }
               //Show the context menu below the Cell.
               this.contextMenuStripAction.Show(this.dataGridViewError, new System.Drawing.Point(r.Location.X, r.Location.Y + r.Height));
            }
            else
            {
               // Clicks on the status, category or description columns move focus to the error's
               // location.
               ReportController.SetFocus(mErrormessage.Location);
            }           
         }
         //re-enable Callbacks
         ReportController.ReenableCallbacks(isTabPageLoaded);

      }
      /// <summary>
      /// Method to construct @ErrorFixingResult items
      /// </summary>
      private void ConstructResultItems()
      {
         // Rebuilds the result list from every error that shares the clicked error's DataItemId,
         // numbered from 1; for ids A, B, A with A clicked, the first and third errors become
         // items 1 and 2.
         ReportController.SearchResultItems.Clear();
         int index = 1;
         foreach (ErrorMessage errMessage in mErrorList)
         {
            string dataItemName = errMessage.Location.DataItemId;
            if (mErrormessage.Location.DataItemId == dataItemName)
            {
               DesignModel.ResultItem item = new DesignModel.ResultItem(index++, errMessage.Location, errMessage.Location.Type);
               ReportController.SearchResultItems.Add(item);
            }
         }
      }

      /// <summary>
      /// The designer also makes this button the form's CancelButton, so Escape closes the form as
      /// well.
      /// </summary>
      private void buttonClose_Click(object sender, EventArgs e)
      {
         this.Close();
      }

      /// <summary>
      /// Same flow as the fix column, but the dialog is opened in remove mode.
      /// </summary>
      private void removeToolStripMenuItem_Click(object sender, EventArgs e)
      {
         if (mErrormessage != null && !string.IsNullOrEmpty(mErrormessage.Location.DataItemId))
         {
            FindDialog frmFind = new FindDialog();
            frmFind.FindItem = mErrormessage.Location.DataItemId;
            frmFind.ErrorFixingModeEnabled = true;
            ConstructResultItems();
            frmFind.EnableRemove();
            frmFind.FindInErrorFixingMode();
            if (frmFind.ShowDialog(this) == DialogResult.OK)
            {
               frmFind.Close();
               BrDesignTemplate.Instance.Validate(new UiCallback());
            }
         }
      }

      /// <summary>
      /// Same flow as the fix column click, opening the dialog in replace mode.
      /// </summary>
      private void replaceToolStripMenuItem_Click(object sender, EventArgs e)
      {
         if (mErrormessage != null && !string.IsNullOrEmpty(mErrormessage.Location.DataItemId))
         {
            FindDialog frmFind = new FindDialog();
            frmFind.FindItem = mErrormessage.Location.DataItemId;
            frmFind.ErrorFixingModeEnabled = true;
            ConstructResultItems();
            frmFind.EnableReplace();
            frmFind.FindInErrorFixingMode();
            if (frmFind.ShowDialog(this) == DialogResult.OK)
            {
               frmFind.Close();
               BrDesignTemplate.Instance.Validate(new UiCallback());
            }
         }
      }

   }

}
