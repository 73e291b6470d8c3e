/*
 * Shows a report's id, name and revision in read-only labels and offers one checkbox whose state
 * callers read through PublishForBA after the modal dialog closes. The checkbox's CheckedChanged
 * handler copies its state into publishForBA, and OK sets DialogResult.OK and closes. Cancel needs
 * no handler, because the designer gives it DialogResult.Cancel and makes it the form's
 * CancelButton.
 */
namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls.ReportAdmin
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;

    /// <summary>
    /// Summary description for PublishSettingsDialog.
    /// </summary>
    public class PublishSettingsDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// required field for publish or not
        /// </summary>
        private bool publishForBA;
        /// <summary>
        /// components required for designer support.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// to check whether the publish should be for BA only
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxBAOnly;
        /// <summary>
        /// To save the publish settings
        /// </summary>
        private System.Windows.Forms.Button buttonOk;
        /// <summary>
        /// To cancel the publish settings
        /// </summary>
        private System.Windows.Forms.Button buttonCancel;
        /// <summary>
        /// Report Id label
        /// </summary>
        private System.Windows.Forms.Label labelReportIdConst;
        /// <summary>
        /// Report name label
        /// </summary>
        private System.Windows.Forms.Label labelReportNameConst;
        /// <summary>
        /// Report Name
        /// </summary>
        private System.Windows.Forms.Label labelReportName;
        /// <summary>
        /// Report Id 
        /// </summary>
        private System.Windows.Forms.Label labelReportId;
        /// <summary>
        /// Label revision constant
        /// </summary>
        private System.Windows.Forms.Label labelRevisionConst;
        /// <summary>
        /// Label revision
        /// </summary>
        private System.Windows.Forms.Label labelRevision;
        /// <summary>
        /// Get and set boolean flag for publish
        /// </summary>
        public bool PublishForBA
        {
            get
            {
                // Holds the checkbox state as of its last change, or false if the dialog was built
                // without arguments and the box was never ticked.
                return publishForBA;
            }
            set
            {
                // Setting this changes only the field and leaves the checkbox as it is; a later
                // click on the checkbox overwrites the value.
                publishForBA = value;
            }
        }

        /// <summary>
        /// PublishSettingsDialog
        /// </summary>
        public PublishSettingsDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// PublishSettingsDialog
        /// </summary>
        /// <param name="reportId">reportId</param>
        /// <param name="reportName">reportName</param>
        /// <param name="reportVersion">reportVersion</param>
        public PublishSettingsDialog(string reportId, string reportName, string reportVersion)
        {
            // Must come first, because the labels and the checkbox below are created inside
            // InitializeComponent.
            InitializeComponent();
            labelReportId.Text = reportId;
            labelReportName.Text = reportName;
            labelRevision.Text = reportVersion;
            // If the flag is true, the checkbox changes from its default false, which raises
            // CheckedChanged and sets publishForBA to true; if it is false, nothing changes, so
            // the field and checkbox match either way.
            checkBoxBAOnly.Checked = ReportAdmin.PublishForBROnly;
        }

        /// <summary>
        ///  On checkedchanged for check BOX
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
        {
            // Keeps the field in step with every toggle, so PublishForBA stays readable after the
            // form is closed.
            publishForBA = checkBoxBAOnly.Checked;
        }
        /// <summary>
        ///  On OK button
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void buttonOk_Click(object sender, System.EventArgs e)
        {
            // The OK button has no DialogResult of its own, so the click handler sets the result
            // the caller sees.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Disposes the designer's container only on an explicit dispose, then lets the base form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PublishSettingsDialog));
            this.checkBoxBAOnly = new System.Windows.Forms.CheckBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelReportIdConst = new System.Windows.Forms.Label();
            this.labelReportNameConst = new System.Windows.Forms.Label();
            this.labelReportName = new System.Windows.Forms.Label();
            this.labelReportId = new System.Windows.Forms.Label();
            this.labelRevisionConst = new System.Windows.Forms.Label();
            this.labelRevision = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // checkBoxBAOnly
            // 
            resources.ApplyResources(this.checkBoxBAOnly, "checkBoxBAOnly");
            this.checkBoxBAOnly.Name = "checkBoxBAOnly";
            this.checkBoxBAOnly.UseVisualStyleBackColor = true;
            this.checkBoxBAOnly.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // labelReportIdConst
            // 
            resources.ApplyResources(this.labelReportIdConst, "labelReportIdConst");
            this.labelReportIdConst.Name = "labelReportIdConst";
            // 
            // labelReportNameConst
            // 
            resources.ApplyResources(this.labelReportNameConst, "labelReportNameConst");
            this.labelReportNameConst.Name = "labelReportNameConst";
            // 
            // labelReportName
            // 
            resources.ApplyResources(this.labelReportName, "labelReportName");
            this.labelReportName.Name = "labelReportName";
            // 
            // labelReportId
            // 
            resources.ApplyResources(this.labelReportId, "labelReportId");
            this.labelReportId.Name = "labelReportId";
            // 
            // labelRevisionConst
            // 
            resources.ApplyResources(this.labelRevisionConst, "labelRevisionConst");
            this.labelRevisionConst.Name = "labelRevisionConst";
            // 
            // labelRevision
            // 
            resources.ApplyResources(this.labelRevision, "labelRevision");
            this.labelRevision.Name = "labelRevision";
            // 
            // PublishSettingsDialog
            // 
            this.AcceptButton = this.buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.labelRevision);
            this.Controls.Add(this.labelRevisionConst);
            this.Controls.Add(this.labelReportId);
            this.Controls.Add(this.labelReportName);
            this.Controls.Add(this.labelReportNameConst);
            this.Controls.Add(this.labelReportIdConst);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.checkBoxBAOnly);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PublishSettingsDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }        
    }
}
