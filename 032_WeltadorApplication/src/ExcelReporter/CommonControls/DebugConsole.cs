/*
 * Shows report diagnostics in a tabbed user control with three tabs: an activity list of per-phase
 * durations, request and response text, and data set text. SetReportLogs regroups the activity
 * entries so all entries of each phase are together, writes one bold summary row per phase, and
 * then fills the text tabs when the BrSystemTemplate flags allow it. The list's context menu
 * expands the selected summary rows into detail rows read from ReportController.ReportTimer, or
 * removes detail rows again. The fourth column of each row holds "TRUE" on summary rows and
 * "FALSE" on detail rows, and the menu handlers rely on that flag.
 */
namespace Weltador.Application.ExcelReporter.CommonControls
{
   using System;
   using System.Collections;
   using System.Collections.Generic;
   using System.Windows.Forms;
   using Weltador.Application.Br.Core.ContainerObjects;
   using Weltador.Application.ExcelReporter.ReportDesigner;
   using Properties;

   /// <summary>
   /// Console showing report activity timings, request/response and data sets
   /// </summary>
   public class DebugConsole : System.Windows.Forms.UserControl
   {
      public DebugConsole()
      {
         this.InitializeComponent();
      }
      /// <summary>
      /// Clears all the text inside the text Boxes
      /// </summary>
      public void Clear()
      {
         this.richTextBoxDataSets.Text = "";
         this.richTextBoxDSRD.Text = "";
         this.richTextBoxDSOD.Text = "";
         this.listViewActivity.Items.Clear();
      }

      /// <summary>
      /// Each activity is read as [0] text, [1] duration as a numeric string or "", and [2] phase.
      /// Example: Prepare 10, Prepare 5, Data 20, Render 7, then a final entry of another type.
      /// This gives a LogPrepare row of 15 and a LogData row of 20. A LogRender row of 7 is written
      /// only because the final entry's type differs from LogRender.
      /// </summary>
      public void SetReportLogs(List<string[]> activities, string request, string response, string dataSetInfo )
      {
         string durationType = null;
         double tempDuration = 0;

         if (activities != null)
         {
            foreach (string[] activity in GetSequencedActivityArrayList(activities))
            {
               // A row for the previous phase is written only when the phase changes between two
               // non-null values, so the first entry never writes a row.
               if ((durationType != activity[2]) && (activity[2] != null) && (durationType != null))
               {
                  ListViewItem iv;
                  if (durationType == "LogPrepare")
                  {
                     iv = listViewActivity.Items.Add(Resources.MSGPROGRESS1START);
                     iv.SubItems.Add(tempDuration.ToString());
                     iv.SubItems.Add("LogPrepare");
                     iv.SubItems.Add("TRUE");
                     iv.Font = new System.Drawing.Font(iv.Font, iv.Font.Style | System.Drawing.FontStyle.Bold);
                  }
                  else if (durationType == "LogData")
                  {
                     iv = listViewActivity.Items.Add(Resources.MSGPROGRESS2START);
                     iv.SubItems.Add(tempDuration.ToString());
                     iv.SubItems.Add("LogData");
                     iv.SubItems.Add("TRUE");
                     iv.Font = new System.Drawing.Font(iv.Font, iv.Font.Style | System.Drawing.FontStyle.Bold);
                  }
                  else if (durationType == "LogRender")
                  {
                     iv = listViewActivity.Items.Add(Resources.MSGPROGRESS3START);
                     iv.SubItems.Add(tempDuration.ToString());
                     iv.SubItems.Add("LogRender");
                     iv.SubItems.Add("TRUE");
                     iv.Font = new System.Drawing.Font(iv.Font, iv.Font.Style | System.Drawing.FontStyle.Bold);
                  }
                  // The sum restarts here, before the current entry's duration is added, so that
                  // entry counts toward the new phase.
                  tempDuration = 0;
               }


               if (activity[1] != "")
               {
                  // The value is parsed with the current culture, and a non-numeric value throws.
                  tempDuration += Convert.ToDouble(activity[1]);
               }

               durationType = activity[2];
            }
         }

         // The tabs are checked before the text is set, so that the tabs shown match the flags
         // tested below.
         this.CheckConsoleTabs();

         if (BrSystemTemplate.Instance.ShowDsrd)
         {
            this.richTextBoxDSOD.Text = request;
            try
            {
               this.richTextBoxDSRD.Text = response;
            }
            catch (Exception ex)
            {
               // If assigning the response text throws, the box shows the localized error message
               // followed by the exception text instead.
               this.richTextBoxDSRD.Text = string.Format(Resources.MSGRESPONSELOGERROR + "\n" + ex.Message);
            }
            
         }

         if (BrSystemTemplate.Instance.ShowDataSet)
         {
            this.richTextBoxDataSets.Text = dataSetInfo;
         }
      }

      /// <summary>
      /// Method called for checking which tabs should be active on the report console. The check
      /// is determined by inspection of BrSystemTemplate.Instance.ShowDsrd and
      /// BrSystemTemplate.Instance.ShowDataSet.
      /// </summary>
      public void CheckConsoleTabs()
      {
         if( BrSystemTemplate.Instance.ShowDsrd )
         {

            if (!tabControl.TabPages.Contains(tabPageRequestResponse))
            {
               tabControl.TabPages.Add(tabPageRequestResponse);
            }
         }
         else
         {
            this.tabControl.TabPages.Remove(this.tabPageRequestResponse);
         }

         if (BrSystemTemplate.Instance.ShowDataSet)
         {
            if (!tabControl.TabPages.Contains(tabPageOptimizedDataSets))
            {
               tabControl.TabPages.Add(tabPageOptimizedDataSets);
            }
         }
         else
         {
            this.tabControl.TabPages.Remove(this.tabPageOptimizedDataSets);
         }
      }

      /// <summary>
      /// Entries are copied in phase order LogPrepare, LogData, LogRender, keeping their order
      /// within each phase, and entries of any other phase are dropped. The last input entry is
      /// then appended once more, as a closing element that can trigger the final phase change in
      /// SetReportLogs. The list must hold at least one entry, because that last entry is read
      /// directly.
      /// </summary>
      private ArrayList GetSequencedActivityArrayList(List<string[]> activities)
      {
         ArrayList resultArrayList = new ArrayList();
         ArrayList prepareArray= new ArrayList();
         ArrayList dataArray = new ArrayList();
         ArrayList renderArray = new ArrayList();

         foreach (String[] activity in activities)
         {
            if (String.Equals(activity[2], "LogPrepare")) { prepareArray.Add(activity); }

            if (String.Equals(activity[2], "LogData")) { dataArray.Add(activity); }

            if (String.Equals(activity[2], "LogRender")) { renderArray.Add(activity); }
         }

         resultArrayList.AddRange(prepareArray);
         resultArrayList.AddRange(dataArray);
         resultArrayList.AddRange(renderArray);
         resultArrayList.Add(activities[activities.Count - 1]);
         return resultArrayList;
      }

      /// <summary>
      /// Expands or collapses detail rows in the activity list. The Opening handler disables the
      /// menu when nothing is selected, and SelectedIndices[0] here relies on that.
      /// </summary>
      private void contextMenuStripConsole_Click(object sender, EventArgs e)
      {
	      
         bool isAnyItemSelected = false;
	      ArrayList foundItem;
	      List<string[]> timerList;
	      int totalTime = 0;
	      

	      foundItem = new ArrayList();
         timerList = ReportController.ReportTimer.List();
         if (timerList != null)
	      {
            // This is the insertion position for new detail rows, just below the first selected
            // row, not a time value.
            totalTime = listViewActivity.SelectedIndices[0] + 1;

	         foreach (int idx in listViewActivity.SelectedIndices)
	         {
	            // Only summary rows contribute their phase name to foundItem, and only they count
	            // as a selection.
	            if (listViewActivity.Items[idx].SubItems[3].Text == "TRUE")
	            {
	               foundItem.Add(listViewActivity.Items[idx].SubItems[2].Text);
                  isAnyItemSelected = true;
	            }
	         }
		
		      foreach (ListViewItem item in listViewActivity.Items)
		      {
		         // Existing detail rows of the selected phases are removed before being inserted
		         // again. When only detail rows are selected, every detail row is removed, which
		         // collapses the list back to the summaries.
		         if ((item.SubItems[3].Text == "FALSE") && foundItem.Contains(item.SubItems[2].Text))
		         {
		            item.Remove();
		         }
		         else if ((item.SubItems[3].Text == "FALSE") && !isAnyItemSelected)
		         {
		            item.Remove();
		         }
		      }
		
		      foreach (String[] item in timerList)
		      {
		         // Timer entries of a selected phase are inserted one after another in timer
		         // order, each marked "FALSE" as a detail row.
		         if (isAnyItemSelected && foundItem.Contains(item[2]))
		         {
		            ListViewItem iv = listViewActivity.Items.Insert(totalTime, item[0]);
		            iv.SubItems.Add(item[1]);
		            iv.SubItems.Add(item[2]);
		            iv.SubItems.Add("FALSE");
		            totalTime += 1;
		         }
		      }
	      }
      }
     
      /// <summary>
      /// The menu text follows the selected rows. Because each selected row overwrites it, the last
      /// selected row decides between the detail and summary captions.
      /// </summary>
      private void contextMenuStripConsole_Opening(object sender, System.ComponentModel.CancelEventArgs e)
      {
         
         ListView.SelectedIndexCollection idxCol = listViewActivity.SelectedIndices;
         if (idxCol.Count == 0)
         {
            contextMenuStripConsole.Enabled = false;
            return;
         }
         contextMenuStripConsole.Enabled = true;

         foreach (int idx in idxCol)
         {
            if (listViewActivity.Items[idx].SubItems[3].Text == "TRUE")
            {
               this.viewDetailsToolStripMenuItem.Text = Weltador.Application.ExcelReporter.Properties.Resources.MENUITEMSHOWDETAIL;
            }
            else
            {
               this.viewDetailsToolStripMenuItem.Text = Weltador.Application.ExcelReporter.Properties.Resources.MENUITEMSHOWSUMMARY;
            }
         }						
	

      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DebugConsole));
         this.tabControl = new System.Windows.Forms.TabControl();
         this.tabPageActivity = new System.Windows.Forms.TabPage();
         this.listViewActivity = new System.Windows.Forms.ListView();
         this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
         this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
         this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
         this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
         this.contextMenuStripConsole = new System.Windows.Forms.ContextMenuStrip(this.components);
         this.viewDetailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.tabPageRequestResponse = new System.Windows.Forms.TabPage();
         this.splitContainer1 = new System.Windows.Forms.SplitContainer();
         this.richTextBoxDSOD = new System.Windows.Forms.RichTextBox();
         this.labelRequest = new System.Windows.Forms.Label();
         this.richTextBoxDSRD = new System.Windows.Forms.RichTextBox();
         this.labelResponse = new System.Windows.Forms.Label();
         this.tabPageOptimizedDataSets = new System.Windows.Forms.TabPage();
         this.richTextBoxDataSets = new System.Windows.Forms.RichTextBox();
         this.tabControl.SuspendLayout();
         this.tabPageActivity.SuspendLayout();
         this.contextMenuStripConsole.SuspendLayout();
         this.tabPageRequestResponse.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
         this.splitContainer1.Panel1.SuspendLayout();
         this.splitContainer1.Panel2.SuspendLayout();
         this.splitContainer1.SuspendLayout();
         this.tabPageOptimizedDataSets.SuspendLayout();
         this.SuspendLayout();
         // 
         // tabControl
         // 
         this.tabControl.Controls.Add(this.tabPageActivity);
         this.tabControl.Controls.Add(this.tabPageRequestResponse);
         this.tabControl.Controls.Add(this.tabPageOptimizedDataSets);
         resources.ApplyResources(this.tabControl, "tabControl");
         this.tabControl.Name = "tabControl";
         this.tabControl.SelectedIndex = 0;
         // 
         // tabPageActivity
         // 
         this.tabPageActivity.Controls.Add(this.listViewActivity);
         resources.ApplyResources(this.tabPageActivity, "tabPageActivity");
         this.tabPageActivity.Name = "tabPageActivity";
         this.tabPageActivity.UseVisualStyleBackColor = true;
         // 
         // listViewActivity
         // 
         this.listViewActivity.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
         this.listViewActivity.ContextMenuStrip = this.contextMenuStripConsole;
         resources.ApplyResources(this.listViewActivity, "listViewActivity");
         this.listViewActivity.GridLines = true;
         this.listViewActivity.Name = "listViewActivity";
         this.listViewActivity.UseCompatibleStateImageBehavior = false;
         this.listViewActivity.View = System.Windows.Forms.View.Details;
         // 
         // columnHeader1
         // 
         resources.ApplyResources(this.columnHeader1, "columnHeader1");
         // 
         // columnHeader2
         // 
         resources.ApplyResources(this.columnHeader2, "columnHeader2");
         // 
         // columnHeader3
         // 
         resources.ApplyResources(this.columnHeader3, "columnHeader3");
         resources.ApplyResources(this.columnHeader4, "columnHeader4");
         // 
         // contextMenuStripConsole
         // 
         this.contextMenuStripConsole.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewDetailsToolStripMenuItem});
         this.contextMenuStripConsole.Name = "contextMenuStripConsole";
         resources.ApplyResources(this.contextMenuStripConsole, "contextMenuStripConsole");
         this.contextMenuStripConsole.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripConsole_Opening);
         this.contextMenuStripConsole.Click += new System.EventHandler(this.contextMenuStripConsole_Click);
         // 
         // viewDetailsToolStripMenuItem
         // 
         this.viewDetailsToolStripMenuItem.Name = "viewDetailsToolStripMenuItem";
         resources.ApplyResources(this.viewDetailsToolStripMenuItem, "viewDetailsToolStripMenuItem");
         // 
         // tabPageRequestResponse
         //         
         this.tabPageRequestResponse.Controls.Add(this.splitContainer1);
         resources.ApplyResources(this.tabPageRequestResponse, "tabPageRequestResponse");
         this.tabPageRequestResponse.Name = "tabPageRequestResponse";
         this.tabPageRequestResponse.UseVisualStyleBackColor = true;
         // 
         // splitContainer1
         // 
         resources.ApplyResources(this.splitContainer1, "splitContainer1");
         this.splitContainer1.Name = "splitContainer1";
         this.splitContainer1.Panel1.Controls.Add(this.richTextBoxDSOD);
         this.splitContainer1.Panel1.Controls.Add(this.labelRequest);
         this.splitContainer1.Panel2.Controls.Add(this.richTextBoxDSRD);
         this.splitContainer1.Panel2.Controls.Add(this.labelResponse);
         // 
         // richTextBoxDSOD
         // 
         resources.ApplyResources(this.richTextBoxDSOD, "richTextBoxDSOD");
         this.richTextBoxDSOD.Name = "richTextBoxDSOD";
         this.richTextBoxDSOD.ReadOnly = true;
         // 
         // labelRequest
         // 
         resources.ApplyResources(this.labelRequest, "labelRequest");
         this.labelRequest.Name = "labelRequest";
         // 
         // richTextBoxDSRD
         // 
         resources.ApplyResources(this.richTextBoxDSRD, "richTextBoxDSRD");
         this.richTextBoxDSRD.Name = "richTextBoxDSRD";
         this.richTextBoxDSRD.ReadOnly = true;
         // 
         // labelResponse
         // 
         resources.ApplyResources(this.labelResponse, "labelResponse");
         this.labelResponse.Name = "labelResponse";
         // 
         // tabPageOptimizedDataSets
         // 
         this.tabPageOptimizedDataSets.Controls.Add(this.richTextBoxDataSets);
         resources.ApplyResources(this.tabPageOptimizedDataSets, "tabPageOptimizedDataSets");
         this.tabPageOptimizedDataSets.Name = "tabPageOptimizedDataSets";
         this.tabPageOptimizedDataSets.UseVisualStyleBackColor = true;
         // 
         // richTextBoxDataSets
         // 
         resources.ApplyResources(this.richTextBoxDataSets, "richTextBoxDataSets");
         this.richTextBoxDataSets.Name = "richTextBoxDataSets";
         this.richTextBoxDataSets.ReadOnly = true;
         // 
         // DebugConsole
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.tabControl);
         this.Name = "DebugConsole";
         this.tabControl.ResumeLayout(false);
         this.tabPageActivity.ResumeLayout(false);
         this.contextMenuStripConsole.ResumeLayout(false);
         this.tabPageRequestResponse.ResumeLayout(false);
         this.splitContainer1.Panel1.ResumeLayout(false);
         this.splitContainer1.Panel2.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
         this.splitContainer1.ResumeLayout(false);
         this.tabPageOptimizedDataSets.ResumeLayout(false);
         this.ResumeLayout(false);

      }

		/// <summary>
		/// Owns the context menu, so Dispose releases it together with the control.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPageActivity;
		private System.Windows.Forms.TabPage tabPageRequestResponse;
		private System.Windows.Forms.TabPage tabPageOptimizedDataSets; 
		private System.Windows.Forms.SplitContainer splitContainer1;
		/// <summary>
		/// Its columns hold, in order, the activity text, the duration, the phase name, and the
		/// "TRUE"/"FALSE" summary flag.
		/// </summary>
		private System.Windows.Forms.ListView listViewActivity;
		private System.Windows.Forms.RichTextBox richTextBoxDataSets;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		/// <summary>
		/// Shows the request text, placed in the first split panel with labelRequest.
		/// </summary>
		private System.Windows.Forms.RichTextBox richTextBoxDSOD;
		private System.Windows.Forms.Label labelRequest;
		/// <summary>
		/// Shows the response text, placed in the second split panel with labelResponse.
		/// </summary>
		private System.Windows.Forms.RichTextBox richTextBoxDSRD;
		private System.Windows.Forms.Label labelResponse;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private ColumnHeader columnHeader4;
		private ContextMenuStrip contextMenuStripConsole;
		private ToolStripMenuItem viewDetailsToolStripMenuItem; 
	}
}
