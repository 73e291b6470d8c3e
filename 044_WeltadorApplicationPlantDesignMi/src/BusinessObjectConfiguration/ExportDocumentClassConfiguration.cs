/*
 * A settings panel that lets an export job name one or more document classes as a
 * semicolon-separated text stored under the EXPORT / DOCUMENT_CLASS / CLASS job property. The host
 * must assign JobDriver, and Translator if it is used, before calling InitializePropertyValues.
 * That method loads the stored value while the save flag is off, so loading does not write it
 * straight back. After that, each typed edit and each pick from the lookup dialog writes the box's
 * full text back to the same job property.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Weltador.Elredor.Data;
using Weltador.Elredor.AccessProvider;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Application.PlantDesign.Instance.Serialization;

namespace Weltador.Application.PlantDesign.Migration.BusinessObjectConfiguration
{
    /// <summary>
    /// Export configuration. 
    /// </summary>
    public class ExportDocumentClassConfiguration : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Button btnQueryClass;
        private System.Windows.Forms.TextBox txtClass;
        /// <summary>
        /// Created again on every lookup click from the job's current connection, so it is not kept
        /// valid between clicks.
        /// </summary>
        private MigrationDriver migrationDriver;
        private JobDriver jobDriver;
        private LocalizeEngine translator;
        /// <summary>
        /// Class parameters query
        /// </summary>
        private Hashtable DocClassParameters;
        /// <summary>
        /// Gates TextValueChanged. It is false while InitializePropertyValues sets the box from
        /// code, so those programmatic text changes are not written to the job.
        /// </summary>
        private bool save;
        private Weltador.Application.PlantDesign.CommonControls.Help.HelpLinkLabel helpLinkLabel1;
        private System.Windows.Forms.Label lblInvisible;
        private System.Windows.Forms.Label labelClass;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Creates a new instance of ExportDocumentClassConfiguration 
        /// </summary>
        public ExportDocumentClassConfiguration()
        {
            InitializeComponent();
            // Sets the help topic key that LoadHelpPage uses when help is requested on this panel.
            helpLinkLabel1.Portlet = "DocumentClass";
        }

        /// <summary>
        /// Clean up resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.btnQueryClass = new System.Windows.Forms.Button();
            this.txtClass = new System.Windows.Forms.TextBox();
            this.helpLinkLabel1 = new Weltador.Application.PlantDesign.CommonControls.Help.HelpLinkLabel();
            this.lblInvisible = new System.Windows.Forms.Label();
            this.labelClass = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnQueryClass
            // 
            this.btnQueryClass.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnQueryClass.Location = new System.Drawing.Point(208, 24);
            this.btnQueryClass.Name = "btnQueryClass";
            this.btnQueryClass.Size = new System.Drawing.Size(24, 21);
            this.btnQueryClass.TabIndex = 31;
            this.btnQueryClass.Text = "...";
            this.btnQueryClass.Click += new System.EventHandler(this.btnQueryClass_Click);
            // 
            // txtClass
            // 
            this.txtClass.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtClass.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtClass.Location = new System.Drawing.Point(8, 24);
            this.txtClass.MaxLength = 40;
            this.txtClass.Name = "txtClass";
            this.txtClass.Size = new System.Drawing.Size(200, 21);
            this.txtClass.TabIndex = 30;
            this.txtClass.TextChanged += new System.EventHandler(this.TextValueChanged);
            // 
            // helpLinkLabel1
            // 
            this.helpLinkLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.helpLinkLabel1.Location = new System.Drawing.Point(400, 48);
            this.helpLinkLabel1.Name = "helpLinkLabel1";
            this.helpLinkLabel1.Size = new System.Drawing.Size(40, 16);
            this.helpLinkLabel1.TabIndex = 32;
            this.helpLinkLabel1.Visible = false;
            // 
            // lblInvisible
            // 
            this.lblInvisible.Location = new System.Drawing.Point(104, 8);
            this.lblInvisible.Name = "lblInvisible";
            this.lblInvisible.Size = new System.Drawing.Size(8, 16);
            this.lblInvisible.TabIndex = 33;
            // 
            // labelClass
            // 
            this.labelClass.Location = new System.Drawing.Point(8, 8);
            this.labelClass.Name = "labelClass";
            this.labelClass.Size = new System.Drawing.Size(224, 16);
            this.labelClass.TabIndex = 29;
            this.labelClass.Text = "Class ";
            // 
            // ExportDocumentClassConfiguration
            // 
			this.Controls.Add(this.lblInvisible);
			this.Controls.Add(this.helpLinkLabel1);
			this.Controls.Add(this.btnQueryClass);
			this.Controls.Add(this.txtClass);
			this.Controls.Add(this.labelClass);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "ExportDocumentClassConfiguration";
            this.Size = new System.Drawing.Size(448, 72);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ExportDocumentClassConfiguration_HelpRequested);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region - Initialize page -

        //
        // Initializes configuration parameters
        //
        public void InitializePropertyValues(bool editable)
        {
            // Setting txtClass.Text below raises TextChanged, and clearing the flag keeps that
            // event from storing the value it was just read from.
            save = false;
            if (editable)
            {
                txtClass.Text = jobDriver.GetJobPropertyValue("EXPORT", "DOCUMENT_CLASS", "CLASS");
                txtClass.ReadOnly = false;
                btnQueryClass.Enabled = true;
            }
            else
            {
                // In read-only mode the box is only cleared and locked. Because save is false
                // here, the stored class list is left unchanged.
                txtClass.Text = "";
                txtClass.ReadOnly = true;
                btnQueryClass.Enabled = false;
            }
            save = true;
        }
        #endregion

        #region - Queries -

        private void btnQueryClass_Click(object sender, System.EventArgs e)
        {
            // Requires JobDriver to be set first, because its connection is dereferenced here.
            migrationDriver = new MigrationDriver(jobDriver.Connection);
            Weltador.Application.DocumentManagement.DocumentClassTable docClassTable = migrationDriver.DocClassDriver.QueryDocClass();
            LOVDialog f = new LOVDialog((ElredorDataTable)docClassTable, BusinessObjectType.DocumentClass);
            f.Translator = Translator;
            if (DialogResult.OK == f.ShowDialog())
            {
                DocClassParameters = f.BusinessObjectParameters;
                // Three cases. An empty box takes the picked class. A selection is replaced in
                // place, so "A;B" with "B" selected and "C" picked gives "A;C". Otherwise the
                // class is appended after a semicolon, so "A" plus "B" gives "A;B".
                if (!txtClass.Text.Length.Equals(0))
                {
                    if (txtClass.SelectionLength != 0)
                    {
                        // Replace selection with the new values
                        int selectionStart = txtClass.SelectionStart;
                        txtClass.Text = txtClass.Text.Remove(selectionStart, txtClass.SelectionLength).Insert(selectionStart, DocClassParameters["CLASS"].ToString());
                    }
                    else
                    {
                        // Add to the end
                        txtClass.AppendText(";" + DocClassParameters["CLASS"].ToString());
                    }
                }
                else
                {
                    txtClass.Text = DocClassParameters["CLASS"].ToString();
                }
                // Writes the combined text directly, without the save flag. The Text changes above
                // may already have raised TextValueChanged with the same string.
                jobDriver.SetJobPropertyValue("EXPORT", "DOCUMENT_CLASS", "CLASS", txtClass.Text);
            }
        }

        #endregion

        #region - Event handling -

        private void TextValueChanged(object sender, System.EventArgs e)
        {
            // Once loading has finished, every keystroke stores the whole box content, including
            // partial or empty text.
            if (save) jobDriver.SetJobPropertyValue("EXPORT", "DOCUMENT_CLASS", "CLASS", txtClass.Text);
        }

        private void ExportDocumentClassConfiguration_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            helpLinkLabel1.LoadHelpPage(this);
            // Marks the help request as handled so it is not passed on to the parent controls.
            hlpevent.Handled = true;
        }
        #endregion

        public JobDriver JobDriver
        {
            set
            {
                jobDriver = value;
                // Dereferences the new driver at once, so assigning null throws here instead of
                // later.
                helpLinkLabel1.BaseURL = jobDriver.URL_HELP_BASE;
            }
            get { return jobDriver; }
        }

        public LocalizeEngine Translator
        {
            set
            {
                translator = value;
                // Applies the localized texts registered under this control's name to its child
                // controls. The help link then receives the same engine.
                translator.TranslateForm("ExportDocumentClassConfiguration", this);
                helpLinkLabel1.Translator = translator;

            }
            get { return translator; }
        }
    }
}
