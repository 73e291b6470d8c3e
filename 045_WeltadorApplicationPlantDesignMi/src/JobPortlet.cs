/*
 * Shows the default job of a JobDriver and two links that raise OverviewClicked and DetailClicked
 * so the host can switch views. Assigning JobDriver subscribes to its DefaultJobChanged event,
 * which rewrites the job label. The host keeps the links in step with the shown view through
 * SetLinks, SetBothLinks and ChangeLink. Every link click, and a click on the control itself,
 * first raises HelpKeyWordSetter with a help keyword and only then the navigation event.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.XmlLocalization;

namespace Weltador.Application.PlantDesign.Migration.Manager
{
    /// <summary>
    /// The job portlet above the task pane: shows the user's default job, and two
    /// links that open the job overview and the job detail view.
    /// </summary>
    public class JobPortlet : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Carries a help keyword, "JobOverview" or "ManageJob", to whoever sets the context help.
        /// </summary>
        public delegate void ActiveHelpHandler(object sender, string name);
        public event ActiveHelpHandler HelpKeyWordSetter;
        public event EventHandler OverviewClicked;
        public event EventHandler DetailClicked;

        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.Label labelJob;
        private System.Windows.Forms.LinkLabel linkOverview;
        private System.Windows.Forms.LinkLabel linkDetail;

        private JobDriver jobDriver;
        private Weltador.Application.PlantDesign.PluginManager.PluginManager pluginManager;
        private LocalizeEngine translator;
        private string urlHelpBase = "";
        /// <summary>
        /// Starts true; only the parameterless SetLinks reads it, while SetLinks(bool) and
        /// SetBothLinks ignore it.
        /// </summary>
        private bool changeLink = true;

        public JobPortlet()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelHeader = new System.Windows.Forms.Label();
            this.labelJob = new System.Windows.Forms.Label();
            this.linkOverview = new System.Windows.Forms.LinkLabel();
            this.linkDetail = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            this.labelHeader.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.labelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Height = 18;
            this.labelHeader.Text = "Job";
            this.labelJob.Location = new System.Drawing.Point(8, 26);
            this.labelJob.Name = "labelJob";
            this.labelJob.Size = new System.Drawing.Size(248, 16);
            this.linkOverview.Location = new System.Drawing.Point(8, 72);
            this.linkOverview.Name = "linkOverview";
            this.linkOverview.Size = new System.Drawing.Size(248, 16);
            this.linkOverview.Text = "Job overview";
            this.linkOverview.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkOverview_LinkClicked);
            this.linkDetail.Location = new System.Drawing.Point(8, 94);
            this.linkDetail.Name = "linkDetail";
            this.linkDetail.Size = new System.Drawing.Size(248, 16);
            this.linkDetail.Text = "Job detail";
            this.linkDetail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDetail_LinkClicked);
            this.Controls.Add(this.linkDetail);
            this.Controls.Add(this.linkOverview);
            this.Controls.Add(this.labelJob);
            this.Controls.Add(this.labelHeader);
            this.Name = "JobPortlet";
            this.Size = new System.Drawing.Size(264, 128);
            this.Click += new System.EventHandler(this.JobPortlet_Click);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Both links active (a task view is shown).
        /// </summary>
        public void SetLinks()
        {
            if (changeLink)
            {
                linkOverview.Enabled = true;
                linkDetail.Enabled = true;
            }
        }

        /// <summary>
        /// The link of the view that is shown is inactive: true = job detail shown, false = overview shown.
        /// </summary>
        public void SetLinks(bool detailShown)
        {
            // Exactly one link is active afterwards: true leaves only Job overview clickable,
            // false leaves only Job detail.
            linkDetail.Enabled = !detailShown;
            linkOverview.Enabled = detailShown;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SetBothLinks
        {
            set
            {
                linkOverview.Enabled = value;
                linkDetail.Enabled = value;
            }
        }

        /// <summary>
        /// False while a view could not be left (its save failed): SetLinks() then keeps the links as they are.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ChangeLink
        {
            set { changeLink = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public JobDriver JobDriver
        {
            get { return jobDriver; }
            set
            {
                jobDriver = value;
                // The label updates only on events raised after this assignment, so it stays empty
                // until the default job next changes; each assignment adds one more subscription.
                jobDriver.DefaultJobChanged += new EventHandler(jobDriver_DefaultJobChanged);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Weltador.Application.PlantDesign.PluginManager.PluginManager PluginManager
        {
            get { return pluginManager; }
            set { pluginManager = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LocalizeEngine Translator
        {
            get { return translator; }
            set
            {
                translator = value;
                translator.TranslateForm("JobPortlet", this);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string URL_Help_Base
        {
            get { return urlHelpBase; }
            set { urlHelpBase = value; }
        }

        private void jobDriver_DefaultJobChanged(object sender, EventArgs e)
        {
            // The job id is written first so it stays shown if reading the description throws; a
            // null or empty id skips the lookup and leaves the label blank.
            string job = jobDriver.DefaultJob;
            labelJob.Text = job;
            try
            {
                // Without a connection no description is read, so the label keeps the bare id.
                if (!string.IsNullOrEmpty(job) && jobDriver.Connection != null)
                {
                    labelJob.Text = job + " - " + jobDriver.GetJobDescription(job);
                }
            }
            catch (Exception)
            {
                // The job id alone is shown when its description can't be read.
            }
        }

        private void linkOverview_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The help keyword goes out before the navigation event, so the context help already
            // points at the target view while the host switches.
            OnActiveHelpChange("JobOverview");
            if (OverviewClicked != null)
            {
                OverviewClicked(this, EventArgs.Empty);
            }
        }

        private void linkDetail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnActiveHelpChange("ManageJob");
            if (DetailClicked != null)
            {
                DetailClicked(this, EventArgs.Empty);
            }
        }

        private void JobPortlet_Click(object sender, EventArgs e)
        {
            // A click on the portlet's background selects the job detail help topic without
            // navigating.
            OnActiveHelpChange("ManageJob");
        }

        private void OnActiveHelpChange(string name)
        {
            if (HelpKeyWordSetter != null)
            {
                HelpKeyWordSetter(this, name);
            }
        }
    }
}
