/*
 * Hosts a time clock panel as a single-document page and declares the "TimeClockUtil" activity as
 * its security requirement. The constructor builds the docked panel through InitializeComponent.
 * Each activation clears the panel's button list, then initializes it with the activity context,
 * the current user's id and the help service. The page title is read from the panel, while
 * LongTitle keeps the base title.
 */
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.Feature;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Weltador.Application.TimeClockServices
{
    [ElredorFeatureInfo("Time Clock", ElredorPageEditType.Edit)]
    [ElredorSecurityRequirements(ElredorSecurityRequirementType.Activity, "TimeClockUtil")]
    public class TimeClockFeature : ElredorSingleDocumentFeatureBase
    {
        /// <summary>
        /// The panel fills the whole page; it is created in InitializeComponent, so it is set
        /// before FeatureActivated or Title can use it.
        /// </summary>
        private TimeClockControl timeClockUC;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public TimeClockFeature()
        {
            InitializeComponent();
        }

        public override void FeatureActivated()
        {
            base.FeatureActivated();
            string userId = Explorer.Application.User.Id;
            // The button list is cleared before Init on every activation, so Init starts from an
            // empty list each time.
            timeClockUC.ClearButtonList();
            IElredorHelpService helpService = Explorer.Services.GetServiceProvider<IElredorHelpService>();
            timeClockUC.Init(ActivityContext, userId,helpService);
        }

        #region properties
        public override string Title
        {
            get
            {
                // The page title comes from the panel, so it can differ from the name given in
                // ElredorFeatureInfo.
                return timeClockUC.getWindowTitle(false);
            }
        }

        public override string LongTitle
        {
            get
            {
                // This returns the base class's Title, bypassing the override above that reads
                // from the panel.
                return base.Title;
            }
        }
        #endregion

        #region Feature Override

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, but base.Dispose runs in
            // both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.timeClockUC = new TimeClockControl();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // timeClockUC
            // 
            this.timeClockUC.BackgroundImageLayout = ImageLayout.Center;
            this.timeClockUC.Dock = DockStyle.Fill;
            this.timeClockUC.Location = new Point(0, 0);
            this.timeClockUC.Name = "timeClockUC";
            this.timeClockUC.Size = new Size(827, 549);
            this.timeClockUC.TabIndex = 1;
            // 
            // TimeClockFeature
            // 
            this.Controls.Add(this.timeClockUC);
            this.Name = "TimeClockFeature";
            this.Size = new System.Drawing.Size(827, 549);
            this.StandardToolBarVisible = false;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
