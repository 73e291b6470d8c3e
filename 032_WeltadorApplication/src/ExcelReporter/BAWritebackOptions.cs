/*
 * A user control that shows the writeback settings of the current report book as six check boxes
 * and lets the user edit them. LoadData copies the values from the report book and from
 * ReportController.AutoAddNewTransaction into private fields and check boxes. Each click updates
 * only its own field. Nothing is written back until SaveData is called. Outside design mode the
 * first five boxes are disabled, but the auto-add box stays editable.
 */
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.ExcelReporter.ReportDesigner;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Weltador.Application.ExcelReporter
{
    public class BAWritebackOptions : UserControl
    {
        /// <summary>
        /// These six fields hold the pending values that SaveData writes back, so they can differ
        /// from the stored settings until then.
        /// </summary>
        private bool allowAllWriteback;
        private bool allowModifiedWriteback;
        private bool writebackZero;
        private bool writebackNull;
        private bool allowWritebackComparison;
        private bool autoAddNewTransaction;
        /// <summary>
        /// The report book is taken once from the design template singleton in the constructor, and
        /// both LoadData and SaveData use this same instance.
        /// </summary>
        private BrReportBook ReportBook;
        private IContainer components;
        private TextBox textBoxWBSettings;
        private CheckBox checkBoxAllowModifiedWb;
        private CheckBox checkBoxAllowAllWb;
        private PictureBox pictureBox1;
        private Label lblIntro;
        private TextBox textBoxWBOptions;
        private CheckBox checkBoxWbNull;
        private CheckBox checkBoxWbZero;
        private CheckBox checkBoxAllowWbComparison;
        private CheckBox checkBoxAutoAddNewRow;

        public BAWritebackOptions()
        {
            // InitializeComponent must run first, because LoadData sets Checked on the check boxes
            // that it creates.
            this.InitializeComponent();
            this.ReportBook = BrDesignTemplate.Instance.ReportBook;
            this.LoadData();
            this.DisableCheckBoxes();
        }

        public void LoadData()
        {
            this.allowAllWriteback = ReportBook.AllowAllWriteback;
            this.allowModifiedWriteback = ReportBook.AllowModifiedWb;
            this.writebackZero = ReportBook.WritebackZero;
            this.writebackNull = ReportBook.WritebackNull;
            this.allowWritebackComparison = ReportBook.AllowDbWritebackComparison;
            this.autoAddNewTransaction = ReportController.AutoAddNewTransaction;
            // Setting Checked in code does not raise Click, so the fields and the boxes are each
            // assigned here explicitly.
            this.checkBoxAllowAllWb.Checked = this.allowAllWriteback;
            this.checkBoxAllowModifiedWb.Checked = this.allowModifiedWriteback;
            this.checkBoxWbZero.Checked = this.writebackZero;
            this.checkBoxWbNull.Checked = this.writebackNull;
            this.checkBoxAllowWbComparison.Checked = this.allowWritebackComparison;
            this.checkBoxAutoAddNewRow.Checked = this.autoAddNewTransaction;
        }

        /// <summary>
        /// Writes every pending field. If nothing was clicked, it writes back the values LoadData
        /// read.
        /// </summary>
        public void SaveData()
        {
            ReportBook.AllowAllWriteback = this.allowAllWriteback;
            ReportBook.AllowModifiedWb = this.allowModifiedWriteback;
            ReportBook.WritebackZero = this.writebackZero;
            ReportBook.WritebackNull = this.writebackNull;
            ReportBook.AllowDbWritebackComparison = this.allowWritebackComparison;
            ReportController.AutoAddNewTransaction = this.autoAddNewTransaction;
        }

        public void DisableCheckBoxes()
        {
            // In any mode other than Design, the report book options are locked.
            // checkBoxAutoAddNewRow is not disabled, so that setting can still change and be
            // saved.
            if (BrSystemTemplate.Instance.Mode != ReportMode.Design)
            {
                checkBoxAllowAllWb.Enabled = false;
                checkBoxAllowModifiedWb.Enabled = false;
                checkBoxWbZero.Enabled = false;
                checkBoxWbNull.Enabled = false;
                checkBoxAllowWbComparison.Enabled = false;
            }
        }

        /// <summary>
        /// Click fires after the box toggles, so reading Checked here stores the new state.
        /// </summary>
        private void checkBoxAllowAllWb_Click(object sender, System.EventArgs e)
        {
            this.allowAllWriteback = this.checkBoxAllowAllWb.Checked;
        }

        private void checkBoxAllowModifiedWb_Click(object sender, System.EventArgs e)
        {
            this.allowModifiedWriteback = this.checkBoxAllowModifiedWb.Checked;
        }

        private void checkBoxWbZero_Click(object sender, System.EventArgs e)
        {
            this.writebackZero = this.checkBoxWbZero.Checked;
        }

        private void checkBoxWbNull_Click(object sender, System.EventArgs e)
        {
            this.writebackNull = this.checkBoxWbNull.Checked;
        }

        private void checkBoxAllowWbComparison_Click(object sender, System.EventArgs e)
        {
            this.allowWritebackComparison = this.checkBoxAllowWbComparison.Checked;
        }

        private void checkBoxAutoAddNewRow_Click(object sender, System.EventArgs e)
        {
            this.autoAddNewTransaction = this.checkBoxAutoAddNewRow.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so the null check prevents a
            // dispose on null.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Text, positions and sizes come from the resource file through ApplyResources, and the
        /// picture comes from the project resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Weltador.Application.ExcelReporter.BAWritebackOptions));
            this.textBoxWBSettings = new System.Windows.Forms.TextBox();
            this.checkBoxAllowModifiedWb = new System.Windows.Forms.CheckBox();
            this.checkBoxAllowAllWb = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblIntro = new System.Windows.Forms.Label();
            this.textBoxWBOptions = new System.Windows.Forms.TextBox();
            this.checkBoxWbNull = new System.Windows.Forms.CheckBox();
            this.checkBoxWbZero = new System.Windows.Forms.CheckBox();
            this.checkBoxAllowWbComparison = new System.Windows.Forms.CheckBox();
            this.checkBoxAutoAddNewRow = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // textBoxWBSettings
            resources.ApplyResources(this.textBoxWBSettings, "textBoxWBSettings");
            this.textBoxWBSettings.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.textBoxWBSettings.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxWBSettings.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.textBoxWBSettings.Name = "textBoxWBSettings";
            // checkBoxAllowModifiedWb
            resources.ApplyResources(this.checkBoxAllowModifiedWb, "checkBoxAllowModifiedWb");
            this.checkBoxAllowModifiedWb.Name = "checkBoxAllowModifiedWb";
            this.checkBoxAllowModifiedWb.UseVisualStyleBackColor = true;
            this.checkBoxAllowModifiedWb.Click += new System.EventHandler(this.checkBoxAllowModifiedWb_Click);
            // checkBoxAllowAllWb
            resources.ApplyResources(this.checkBoxAllowAllWb, "checkBoxAllowAllWb");
            this.checkBoxAllowAllWb.Name = "checkBoxAllowAllWb";
            this.checkBoxAllowAllWb.UseVisualStyleBackColor = true;
            this.checkBoxAllowAllWb.Click += new System.EventHandler(this.checkBoxAllowAllWb_Click);
            // pictureBox1
            this.pictureBox1.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.writeback1;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // lblIntro
            resources.ApplyResources(this.lblIntro, "lblIntro");
            this.lblIntro.Name = "lblIntro";
            // textBoxWBOptions
            resources.ApplyResources(this.textBoxWBOptions, "textBoxWBOptions");
            this.textBoxWBOptions.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.textBoxWBOptions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxWBOptions.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.textBoxWBOptions.Name = "textBoxWBOptions";
            // checkBoxWbNull
            resources.ApplyResources(this.checkBoxWbNull, "checkBoxWbNull");
            this.checkBoxWbNull.Name = "checkBoxWbNull";
            this.checkBoxWbNull.UseVisualStyleBackColor = true;
            this.checkBoxWbNull.Click += new System.EventHandler(this.checkBoxWbNull_Click);
            // checkBoxWbZero
            resources.ApplyResources(this.checkBoxWbZero, "checkBoxWbZero");
            this.checkBoxWbZero.Name = "checkBoxWbZero";
            this.checkBoxWbZero.UseVisualStyleBackColor = true;
            this.checkBoxWbZero.Click += new System.EventHandler(this.checkBoxWbZero_Click);
            // checkBoxAllowWbComparison
            resources.ApplyResources(this.checkBoxAllowWbComparison, "checkBoxAllowWbComparison");
            this.checkBoxAllowWbComparison.Name = "checkBoxAllowWbComparison";
            this.checkBoxAllowWbComparison.UseVisualStyleBackColor = true;
            this.checkBoxAllowWbComparison.Click += new System.EventHandler(this.checkBoxAllowWbComparison_Click);
            // checkBoxAutoAddNewRow
            resources.ApplyResources(this.checkBoxAutoAddNewRow, "checkBoxAutoAddNewRow");
            this.checkBoxAutoAddNewRow.Name = "checkBoxAutoAddNewRow";
            this.checkBoxAutoAddNewRow.UseVisualStyleBackColor = true;
            this.checkBoxAutoAddNewRow.Click += new System.EventHandler(this.checkBoxAutoAddNewRow_Click);
            // BAWritebackOptions
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.checkBoxAutoAddNewRow);
            this.Controls.Add(this.checkBoxAllowWbComparison);
            this.Controls.Add(this.textBoxWBOptions);
            this.Controls.Add(this.checkBoxWbNull);
            this.Controls.Add(this.checkBoxWbZero);
            this.Controls.Add(this.textBoxWBSettings);
            this.Controls.Add(this.checkBoxAllowModifiedWb);
            this.Controls.Add(this.checkBoxAllowAllWb);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblIntro);
            this.Name = "BAWritebackOptions";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
