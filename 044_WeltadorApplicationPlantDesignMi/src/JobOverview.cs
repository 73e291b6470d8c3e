/*
 * A Windows Forms control that lists jobs in a sortable details view and lets the user mark jobs
 * for deletion, commit those deletions, query for jobs and open a job's detail. The host sets
 * JobDriver, which hooks connection and default-job changes, and sets Translator, which QueryJob
 * and SaveOnExit read. Each row keeps a ListViewItemData in its Tag, and its Deleted flag plus
 * whether its id equals the driver's default job choose one of four fonts. Deleting only marks
 * rows and enables Save; SaveJob sends marked jobs to the driver and drops their rows. Events ask
 * the host to open a job detail, open a new job, or change the help keyword.
 */
namespace Weltador.Application.PlantDesign.Migration
{
   using System;
   using System.Drawing;
   using System.ComponentModel;
   using System.Windows.Forms;
   using System.Collections;
   using Weltador.Elredor.Data;
   using Weltador.Application.PlantDesign.CommonControls.Help;
   using Weltador.Application.PlantDesign.Driver;
   using Weltador.Application.AiimJobManagement;
   using Weltador.Application.PlantDesign.XmlLocalization;

   public class JobOverview : UserControl
   {
      private System.Windows.Forms.ImageList imageList1;
      private JobDriver jobDriver;
      private LocalizeEngine translator;
      private System.Windows.Forms.ToolBar toolBar1;
      private System.Windows.Forms.ToolBarButton toolBarButton5;
      private System.Windows.Forms.ToolBarButton tbbNew;
      private System.Windows.Forms.ToolBarButton tbbSave;
      private System.Windows.Forms.ToolBarButton tbbQuery;
      private System.Windows.Forms.ToolBarButton tbbDelete;
      private System.Windows.Forms.ListView listViewJobs;
      private System.Windows.Forms.ColumnHeader columnHeader1;
      private System.Windows.Forms.ColumnHeader columnHeader2;
      private System.Windows.Forms.ColumnHeader columnHeader3;
      private System.Windows.Forms.ColumnHeader columnHeader4;
      private System.Windows.Forms.ColumnHeader columnHeader5;
      private System.Windows.Forms.ColumnHeader columnHeader6;
      private System.Windows.Forms.ColumnHeader columnHeader7;
      private System.ComponentModel.IContainer components;
      /// <summary>
      /// Row of the driver's default job, kept so a double-click can restyle both the previous and
      /// the new default row.
      /// </summary>
      private ListViewItem currentJob = null;
      /// <summary>
      /// Its Order decides the direction of the next column-click sort; it is created by
      /// InitializeSortingListView when a connection arrives.
      /// </summary>
      private ListViewColumnSorter lvwSorter;
      /// <summary>
      /// These four fonts are built once in the constructor and chosen per row by
      /// UpdateListViewItem.
      /// </summary>
      private Font fontRegular;
      private Font fontCurrent;
      private Font fontDeleted;
      private Label lblInvisible;
      private Font fontCurrentDeleted;
      private HelpFile helpFile;

      #region Event implementation

      public event EventHandler OpenJobDetail;
      public event EventHandler OpenNewJobDetail;

      /// <summary>
      /// name is the help keyword; this control only ever passes "JobOverview".
      /// </summary>
      public delegate void ActiveHelpHandler(  object sender, string name );

      public event ActiveHelpHandler HelpKeyWordSetter;

      #endregion
      public JobOverview()
      {
         InitializeComponent();
         helpFile = new HelpFile();
         helpFile.Portlet = "JobOverview";
         fontRegular = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
         fontCurrent = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(0)));
         fontDeleted = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Strikeout, GraphicsUnit.Point, ((System.Byte)(0)));
         fontCurrentDeleted = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold|FontStyle.Strikeout, GraphicsUnit.Point, ((System.Byte)(0)));

      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if( components != null )
            {
               components.Dispose();
            }
         }

         base.Dispose( disposing );
      }

      #region Component Designer generated code

      /// <summary>
      /// The button Tag strings set here are the keys toolBar1_ButtonClick switches on; Save and
      /// Delete start disabled until there is a marked or selected row.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobOverview));
         this.imageList1 = new System.Windows.Forms.ImageList(this.components);
         this.toolBar1 = new System.Windows.Forms.ToolBar();
         this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
         this.tbbNew = new System.Windows.Forms.ToolBarButton();
         this.tbbSave = new System.Windows.Forms.ToolBarButton();
         this.tbbQuery = new System.Windows.Forms.ToolBarButton();
         this.tbbDelete = new System.Windows.Forms.ToolBarButton();
         this.listViewJobs = new System.Windows.Forms.ListView();
         this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
         this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
         this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
         this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
         this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
         this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
         this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
         this.lblInvisible = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // imageList1
         // 
         this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
         this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
         this.imageList1.Images.SetKeyName(0, "");
         this.imageList1.Images.SetKeyName(1, "");
         this.imageList1.Images.SetKeyName(2, "");
         this.imageList1.Images.SetKeyName(3, "");
         this.imageList1.Images.SetKeyName(4, "");
         // 
         // toolBar1
         // 
         this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
                                                                                    this.toolBarButton5,
                                                                                    this.tbbNew,
                                                                                    this.tbbSave,
                                                                                    this.tbbQuery,
                                                                                    this.tbbDelete});
         this.toolBar1.Divider = false;
         this.toolBar1.DropDownArrows = true;
         this.toolBar1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.toolBar1.ImageList = this.imageList1;
         this.toolBar1.Location = new System.Drawing.Point(0, 0);
         this.toolBar1.Name = "toolBar1";
         this.toolBar1.ShowToolTips = true;
         this.toolBar1.Size = new System.Drawing.Size(560, 26);
         this.toolBar1.TabIndex = 10;
         this.toolBar1.Click += new System.EventHandler(this.Form_Click);
         this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
         // 
         // toolBarButton5
         // 
         this.toolBarButton5.Name = "toolBarButton5";
         this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
         // 
         // tbbNew
         // 
         this.tbbNew.ImageIndex = 0;
         this.tbbNew.Name = "tbbNew";
         this.tbbNew.Tag = "NEW";
         // 
         // tbbSave
         // 
         this.tbbSave.Enabled = false;
         this.tbbSave.ImageIndex = 1;
         this.tbbSave.Name = "tbbSave";
         this.tbbSave.Tag = "SAVE";
         // 
         // tbbQuery
         // 
         this.tbbQuery.ImageIndex = 2;
         this.tbbQuery.Name = "tbbQuery";
         this.tbbQuery.Tag = "QUERY";
         // 
         // tbbDelete
         // 
         this.tbbDelete.Enabled = false;
         this.tbbDelete.ImageIndex = 3;
         this.tbbDelete.Name = "tbbDelete";
         this.tbbDelete.Tag = "DELETE";
         // 
         // listViewJobs
         // 
         this.listViewJobs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.listViewJobs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                       this.columnHeader1,
                                                                                       this.columnHeader2,
                                                                                       this.columnHeader3,
                                                                                       this.columnHeader4,
                                                                                       this.columnHeader5,
                                                                                       this.columnHeader6,
                                                                                       this.columnHeader7});
         this.listViewJobs.Dock = System.Windows.Forms.DockStyle.Fill;
         this.listViewJobs.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.listViewJobs.FullRowSelect = true;
         this.listViewJobs.HideSelection = false;
         this.listViewJobs.Location = new System.Drawing.Point(0, 26);
         this.listViewJobs.Name = "listViewJobs";
         this.listViewJobs.Size = new System.Drawing.Size(560, 198);
         this.listViewJobs.Sorting = System.Windows.Forms.SortOrder.Ascending;
         this.listViewJobs.TabIndex = 11;
         this.listViewJobs.UseCompatibleStateImageBehavior = false;
         this.listViewJobs.View = System.Windows.Forms.View.Details;
         this.listViewJobs.DoubleClick += new System.EventHandler(this.listViewJobs_DoubleClick);
         this.listViewJobs.SelectedIndexChanged += new System.EventHandler(this.listViewJobs_SelectedIndexChanged);
         this.listViewJobs.Click += new System.EventHandler(this.Form_Click);
         this.listViewJobs.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewJobs_ColumnClick);
         // 
         // columnHeader1
         // 
         this.columnHeader1.Text = "Job";
         this.columnHeader1.Width = 104;
         // 
         // columnHeader2
         // 
         this.columnHeader2.Text = "Description";
         this.columnHeader2.Width = 160;
         // 
         // columnHeader3
         // 
         this.columnHeader3.Text = "Created by";
         this.columnHeader3.Width = 85;
         // 
         // columnHeader4
         // 
         this.columnHeader4.Text = "Created";
         this.columnHeader4.Width = 151;
         // 
         // columnHeader5
         // 
         this.columnHeader5.Text = "Company";
         this.columnHeader5.Width = 70;
         // 
         // columnHeader6
         // 
         this.columnHeader6.Text = "Contact";
         this.columnHeader6.Width = 108;
         // 
         // columnHeader7
         // 
         this.columnHeader7.Text = "Plug-in";
         this.columnHeader7.Width = 71;
         // 
         // lblInvisible
         // 
         this.lblInvisible.Location = new System.Drawing.Point(128, 40);
         this.lblInvisible.Name = "lblInvisible";
         this.lblInvisible.Size = new System.Drawing.Size(8, 16);
         this.lblInvisible.TabIndex = 0;
         // 
         // JobOverview
         // 
         this.Controls.Add(this.listViewJobs);
         this.Controls.Add(this.toolBar1);
         this.Controls.Add(this.lblInvisible);
         this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.Name = "JobOverview";
         this.Size = new System.Drawing.Size(560, 224);
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion

      #region Event implementation methods

      /// <summary>
      /// Reacts only to a new non-null connection: old rows are cleared, sorting resets to column 0
      /// and help points at the driver's base URL.
      /// </summary>
      private void jobDriver_ConnectionChanged( object sender, EventArgs e )
      {
         if ( jobDriver.Connection != null )
         {
            listViewJobs.Items.Clear();
            InitializeSortingListView();
            helpFile.BaseURL = jobDriver.URL_HELP_BASE;
         }
      }

      /// <summary>
      /// Restyles every row so the bold font follows the new default job.
      /// </summary>
      private void jobDriver_DefaultJobChanged( object sender, EventArgs e )
      {
         UpdateListView();
      }

      /// <summary>
      /// Tags other than the four listed fall through and do nothing.
      /// </summary>
      private void toolBar1_ButtonClick( object sender, ToolBarButtonClickEventArgs e )
      {
         switch ( e.Button.Tag.ToString() )
         {
            case "NEW":
               CreateNewJob();
               break;
            case "SAVE":
               SaveJob();
               break;
            case "QUERY":
               this.QueryJob();
               break;
            case "DELETE":
               DeleteJob();
               break;
         }
      }

      /// <summary>
      /// Makes the selected row the user's default job and asks the host to open its detail.
      /// </summary>
      private void listViewJobs_DoubleClick( object sender, EventArgs e )
      {
         // Saved before the change so the former default row can lose its bold font below; it may
         // be null, which UpdateListViewItem skips.
         ListViewItem oldJob = currentJob;
         try
         {
            jobDriver.SetDefaultJobForUser(listViewJobs.SelectedItems[0].SubItems[0].Text);
         }
         catch (Exception ex)
         {
            // With an inner exception, its message is the text and the outer message becomes the
            // caption.
            if ( ex.InnerException == null )
            {
               System.Windows.Forms.MessageBox.Show(ex.Message, "AIIM Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            else
            {
               System.Windows.Forms.MessageBox.Show(ex.InnerException.Message, ex.Message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
         }
         // Reached even when setting the default failed, so the row is still treated as current
         // and the detail still opens.
         currentJob = listViewJobs.SelectedItems[0];

         UpdateListViewItem( currentJob );
         UpdateListViewItem( oldJob );
         OnOpenJobDetail();
      }

      /// <summary>
      /// Delete is available only while at least one row is selected.
      /// </summary>
      private void listViewJobs_SelectedIndexChanged( object sender, EventArgs e )
      {
         if ( listViewJobs.SelectedItems.Count > 0 )
         {
            tbbDelete.Enabled = true;
         }
         else
         {
            tbbDelete.Enabled = false;
         }
      }

      /// <summary>
      /// The direction flips on every click whatever the column: after an ascending sort on column
      /// 0, clicking column 2 sorts column 2 descending.
      /// </summary>
      private void listViewJobs_ColumnClick( object sender, ColumnClickEventArgs e )
      {
         if ( lvwSorter.Order == SortOrder.Ascending )
         {
            lvwSorter = new ListViewColumnSorter( e.Column, SortOrder.Descending );
         }
         else
         {
            lvwSorter = new ListViewColumnSorter( e.Column, SortOrder.Ascending );
         }
         listViewJobs.ListViewItemSorter = lvwSorter;
         listViewJobs.Sort();
      }


      private void Form_Click( object sender, EventArgs e )
      {
        this.OnActiveHelpChange("JobOverview");
      }

      #endregion event

      #region Event triggering methods

      /// <summary>
      /// These raisers skip the call when no handler is subscribed.
      /// </summary>
      private void OnActiveHelpChange( string name )
      {
        if (HelpKeyWordSetter != null)
        {
          HelpKeyWordSetter( this, name );
        }
      }
      private void OnOpenJobDetail()
      {
         if ( OpenJobDetail != null )
         {
            OpenJobDetail( this, new EventArgs() );
         }
      }

      private void OnOpenNewJobDetail()
      {
         if ( OpenNewJobDetail != null )
         {
            OpenNewJobDetail( this, new EventArgs() );
         }
      }

      #endregion

      #region

      /// <summary>
      /// Builds one row from seven job fields in column order, with image index -1 so no icon is
      /// shown.
      /// </summary>
      private ListViewItem CreateJobOverviewRec( AiimJob job )
      {
         String[] items = new String[] {     job.JobId.ToString(),
                                             job.Description.ToString(), 
                                             job.CreatedBy.ToString(), 
                                             job.CreatedDay.ToString(), 
                                             job.Company.ToString(), 
                                             job.Contract.ToString(), 
                                             job.PluginName.ToString()
                                       };

         ListViewItem item = new ListViewItem( items, -1 );
         listViewJobs.Items.Add( item );

         // The default job's row is shown bold and remembered as currentJob.
         if ( CheckCurrentJob( job.JobId.ToString() ) )
         {
            item.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(0)));
            currentJob = item;
         }

         // Every row needs this Tag, because UpdateListViewItem, SaveJob and DeleteJob all cast it
         // to ListViewItemData.
         item.Tag = new ListViewItemData(job);

         return item;
      }

      #endregion

      #region Global methods

      private void UpdateListView()
      {
         foreach ( ListViewItem item in listViewJobs.Items )
         {
            UpdateListViewItem( item );
         }
      }

      /// <summary>
      /// A null item is ignored. Otherwise the checks run in order: current and deleted gives bold
      /// strikeout, current alone bold, deleted alone strikeout, else regular.
      /// </summary>
      private void UpdateListViewItem( ListViewItem item )
      {
         if ( item == null )
         {
            return;
         }

         ListViewItemData itemData = (ListViewItemData)item.Tag;
         if ( CheckCurrentJob( itemData.Job.JobId.GetValue() ) && itemData.Deleted )
         {
            item.Font = fontCurrentDeleted;
         }
         else if ( CheckCurrentJob( itemData.Job.JobId.GetValue() ) )
         {
            item.Font = fontCurrent;
         }
         else if ( itemData.Deleted )
         {
            item.Font = fontDeleted;
         }
         else
         {
            item.Font = fontRegular;
         }
      }

      #endregion

      #region Methods allowed for toolbar button

      private void CreateNewJob()
      {
         OnOpenNewJobDetail();
      }

      /// <summary>
      /// Commits the marks that DeleteJob made.
      /// </summary>
      private void SaveJob()
      {
         ArrayList markedToDelete = new ArrayList();
         // Collects rows first and removes them in a second pass, because removing from Items
         // while enumerating it would break the loop.
         foreach ( ListViewItem item in listViewJobs.Items )
         {
            ListViewItemData itemData = (ListViewItemData)item.Tag;
            if ( itemData.Deleted )
            {
               // If the driver throws here, no row is removed and Save stays enabled.
               this.jobDriver.DeleteJob( itemData.Job );
               markedToDelete.Add( item );
            }
         }

         foreach ( object item in markedToDelete )
         {
            listViewJobs.Items.Remove( (ListViewItem)item );
         }

         this.tbbSave.Enabled = false;
      }

      /// <summary>
      /// Only marks and restyles the selected rows; nothing is sent to the driver until Save. With
      /// no selection, Save is left as it was.
      /// </summary>
      private void DeleteJob()
      {
         foreach ( ListViewItem item in listViewJobs.SelectedItems )
         {
            ListViewItemData itemData = (ListViewItemData)item.Tag;
            itemData.Deleted = true;
            UpdateListViewItem( item );
            this.tbbSave.Enabled = true;
         }
      }

      /// <summary>
      /// Opens the query dialog and shows its result.
      /// </summary>
      private void QueryJob()
      {
         QueryJob queryJob = new QueryJob( this.jobDriver, this.translator );

         if ( queryJob.ShowDialog() == System.Windows.Forms.DialogResult.OK )
         {
            // Only an OK result disables Save; the result table is read whichever way the dialog
            // closes.
            this.tbbSave.Enabled = false;
         }
         
         Weltador.Application.AiimJobManagement.AiimJobTable jobs = queryJob.Jobs;
         // A null table leaves the current rows untouched; otherwise they are all replaced.
         if(jobs != null)
         {
            listViewJobs.Items.Clear();

            // A single hit becomes the default job and its detail opens at once, leaving the list
            // empty; any other count, zero included, fills the list instead.
            if(jobs.Count == 1)
            {
               try
               {
                  jobDriver.SetDefaultJobForUser(jobs[0].JobId.GetValue());
               }
               catch (Exception ex)
               {
                  if ( ex.InnerException == null )
                  {
                     System.Windows.Forms.MessageBox.Show(ex.Message, "AIIM Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                  }
                  else
                  {
                     System.Windows.Forms.MessageBox.Show(ex.InnerException.Message, ex.Message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                  }
               }
               OnOpenJobDetail();
            }
            else
            {
               foreach(AiimJob job in jobs.Rows)
               {
                  CreateJobOverviewRec( job );
               }
            }
         }
      }

      #endregion

      #region Global methods for checking

      /// <summary>
      /// A plain string comparison of the row's job id with the driver's default job id.
      /// </summary>
      private bool CheckCurrentJob( String curJobId )
      {
         if ( curJobId.Equals( jobDriver.DefaultJob ) )
         {
            return true;
         }
         else
         {
            return false;
         }
      }

      /// <summary>
      /// Sorts ascending by the first column, the job id, with a new sorter.
      /// </summary>
      private void InitializeSortingListView()
      {
         this.lvwSorter = new ListViewColumnSorter( 0 );
         this.listViewJobs.ListViewItemSorter = lvwSorter;
         this.listViewJobs.Sort();
      }

      #endregion

      #region Global methods for interface AiimForm

      /// <summary>
      /// Replaces all rows with the given table; the Save state is left as it was.
      /// </summary>
      public void ShowQueryResult( AiimJobTable jobs )
      {
         listViewJobs.Items.Clear();
         foreach(AiimJob job in jobs.Rows)
         {
            CreateJobOverviewRec( job );
         }
      }

      /// <summary>
      /// Returns false only when the user cancels; Yes saves first, No drops the marks, and with
      /// nothing pending it returns true without asking.
      /// </summary>
      public bool SaveOnExit()
      {
         if ( tbbSave.Enabled )
         {
            DialogResult md = MessageBox.Show( translator.LoadString( "TEXT_INFO_SAVE_CHANGES" ), translator.LoadString("TEXT_INFO_SAVE_CHANGES_TITLE"), System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Asterisk );

            if ( md.Equals( System.Windows.Forms.DialogResult.Yes ) )
            {
               SaveJob();
            }
            else if ( md.Equals( System.Windows.Forms.DialogResult.Cancel ) )
            {
               return false;
            }
         }
         return true;
      }

      #endregion Global methods for interface AiimForm

      #region Properties

      /// <summary>
      /// Setting the driver subscribes this control to its connection and default-job events, so it
      /// must not be null.
      /// </summary>
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public JobDriver JobDriver
      {
         get
         {
            return jobDriver;
         }
         set
         {
            jobDriver = value;
            jobDriver.ConnectionChanged += new System.EventHandler( this.jobDriver_ConnectionChanged );
            jobDriver.DefaultJobChanged += new System.EventHandler( this.jobDriver_DefaultJobChanged );
         }
      }

      /// <summary>
      /// Setting the translator localizes the form, the column headers, the tooltips and the help
      /// file.
      /// </summary>
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public LocalizeEngine Translator
      {
         get
         {
            return translator;
         }
         set
         {
            translator = value;
            translator.TranslateForm( "JobOverview", this );
            // The headers are replaced only when exactly one text comes back per column, so here
            // seven; otherwise the designer texts stay.
            ArrayList columnHeaders = translator.TransformColumnHeaders( "JobOverview.listViewJobs", this.listViewJobs.Columns.Count );
            if ( columnHeaders != null )
            {
               if ( columnHeaders.Count.Equals( this.listViewJobs.Columns.Count ) )
               {
                  columnHeader1.Text = columnHeaders[0].ToString();
                  columnHeader2.Text = columnHeaders[1].ToString();
                  columnHeader3.Text = columnHeaders[2].ToString();
                  columnHeader4.Text = columnHeaders[3].ToString();
                  columnHeader5.Text = columnHeaders[4].ToString();
                  columnHeader6.Text = columnHeaders[5].ToString();
                  columnHeader7.Text = columnHeaders[6].ToString();
               }
            }

            tbbNew.ToolTipText = translator.GetToolTip("New");
            tbbSave.ToolTipText = translator.GetToolTip("Save");
            tbbQuery.ToolTipText = translator.GetToolTip("Query");
            tbbDelete.ToolTipText = translator.GetToolTip("Delete");
            
            helpFile.Translator = translator;
         }
      }

      #endregion  properties

   }
}
