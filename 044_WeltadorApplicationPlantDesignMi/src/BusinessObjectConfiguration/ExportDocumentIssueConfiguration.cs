/*
 * Edits the document issue settings of an export job by binding text boxes to job properties under
 * "EXPORT" / "DOCUMENT_ISSUE". InitializePropertyValues loads these values and locks or unlocks
 * the boxes. After that, every edit is written straight back to the job through TextValueChanged.
 * The class box can also be filled from a list of document classes picked in a dialog. JobDriver
 * must be set before InitializePropertyValues is called with true, and before the class button is
 * clicked, because those paths read jobDriver without a null check.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.DocumentManagement;
using Weltador.Application.PlantDesign.CommonControls.Help;
namespace Weltador.Application.PlantDesign.Migration.BusinessObjectConfiguration
{
    /// <summary>
    /// Summary description for ExportDocumentIssueConfiguration.
    /// </summary>
    public class ExportDocumentIssueConfiguration : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Button btnQueryClass;
        private System.Windows.Forms.TextBox txtClass;
        private System.Windows.Forms.TextBox txtNote;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.TextBox txtDescription1;
        private System.Windows.Forms.TextBox txtDescription6;
        private System.Windows.Forms.TextBox txtDescription5;
        private System.Windows.Forms.TextBox txtDescription4;
        private System.Windows.Forms.TextBox txtDescription3;
        private System.Windows.Forms.TextBox txtDescription2;
        private System.Windows.Forms.TextBox txtDocumentNumber;
        /// <summary>
        /// A new instance is built on each class-query click, using the job's current connection,
        /// so it never outlives one query.
        /// </summary>
        private MigrationDriver migrationDriver;
        private JobDriver jobDriver;
        private Weltador.Application.PlantDesign.XmlLocalization.LocalizeEngine translator;
        /// <summary>
        /// Holds the parameters of the last document class picked in the dialog; only its "CLASS"
        /// entry is read here.
        /// </summary>
        private Hashtable DocClassParameters;
        /// <summary>
        /// Gates TextValueChanged: while false, changes to the boxes' Text are not written to the
        /// job.
        /// </summary>
        private Boolean save;
        private HelpLinkLabel helpLinkLabel1;
        private System.Windows.Forms.Label lblInvisible;
        private System.Windows.Forms.Label labelClass;
        private System.Windows.Forms.Label labelDesc1;
        private System.Windows.Forms.Label labelDesc2;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelDesc3;
        private System.Windows.Forms.Label labelDesc4;
        private System.Windows.Forms.Label labelDesc5;
        private System.Windows.Forms.Label labelDesc6;
        private System.Windows.Forms.Label labelDocNo;
        private System.Windows.Forms.Label labelLongDesc;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public ExportDocumentIssueConfiguration()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Set after InitializeComponent because helpLinkLabel1 only exists once the designer
            // code has created it.
            helpLinkLabel1.Portlet = "DocIssue";
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from the finalizer
            // path.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnQueryClass = new System.Windows.Forms.Button();
            this.txtClass = new System.Windows.Forms.TextBox();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.txtDescription1 = new System.Windows.Forms.TextBox();
            this.txtDescription6 = new System.Windows.Forms.TextBox();
            this.txtDescription5 = new System.Windows.Forms.TextBox();
            this.txtDescription4 = new System.Windows.Forms.TextBox();
            this.txtDescription3 = new System.Windows.Forms.TextBox();
            this.txtDescription2 = new System.Windows.Forms.TextBox();
            this.txtDocumentNumber = new System.Windows.Forms.TextBox();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelDesc1 = new System.Windows.Forms.Label();
            this.labelDesc2 = new System.Windows.Forms.Label();
            this.labelDesc3 = new System.Windows.Forms.Label();
            this.labelDesc4 = new System.Windows.Forms.Label();
            this.labelDesc5 = new System.Windows.Forms.Label();
            this.labelDesc6 = new System.Windows.Forms.Label();
            this.labelClass = new System.Windows.Forms.Label();
            this.labelDocNo = new System.Windows.Forms.Label();
            this.txtNote = new System.Windows.Forms.TextBox();
            this.helpLinkLabel1 = new Weltador.Application.PlantDesign.CommonControls.Help.HelpLinkLabel();
            this.lblInvisible = new System.Windows.Forms.Label();
            this.labelLongDesc = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnQueryClass
            // 
            this.btnQueryClass.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.btnQueryClass.Location = new System.Drawing.Point(208, 64);
            this.btnQueryClass.Name = "btnQueryClass";
            this.btnQueryClass.Size = new System.Drawing.Size(24, 20);
            this.btnQueryClass.TabIndex = 28;
            this.btnQueryClass.Text = "...";
            this.btnQueryClass.Click += new System.EventHandler(this.btnQueryClass_Click);
            // 
            // txtClass
            // 
            this.txtClass.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtClass.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.txtClass.Location = new System.Drawing.Point(8, 64);
            this.txtClass.MaxLength = 40;
            this.txtClass.Name = "txtClass";
            this.txtClass.Size = new System.Drawing.Size(200, 21);
            this.txtClass.TabIndex = 25;
            this.txtClass.TextChanged += new System.EventHandler(this.TextValueChanged);
            // 
            // txtTitle
            // 
            this.txtTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.txtTitle.Location = new System.Drawing.Point(8, 104);
            this.txtTitle.MaxLength = 35;
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(200, 21);
            this.txtTitle.TabIndex = 30;
            this.txtTitle.TextChanged += new System.EventHandler(this.TextValueChanged);
            // 
            // txtDescription1
            // 
            this.txtDescription1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDescription1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.txtDescription1.Location = new System.Drawing.Point(8, 144);
            this.txtDescription1.MaxLength = 40;
            this.txtDescription1.Name = "txtDescription1";
            this.txtDescription1.Size = new System.Drawing.Size(200, 21);
            this.txtDescription1.TabIndex = 32;
            this.txtDescription1.TextChanged += new System.EventHandler(this.TextValueChanged);
            // 
            // txtDescription6
            // 
            this.txtDescription6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDescription6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.txtDescription6.Location = new System.Drawing.Point(264, 104);
            this.txtDescription6.MaxLength = 5;
            this.txtDescription6.Name = "txtDescription6";
            this.txtDescription6.Size = new System.Drawing.Size(200, 21);
            this.txtDescription6.TabIndex = 41;
            this.txtDescription6.TextChanged += new System.EventHandler(this.TextValueChanged);
            // 
            // txtDescription5
            // 
            this.txtDescription5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDescription5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.txtDescription5.Location = new System.Drawing.Point(264, 64);
            this.txtDescription5.MaxLength = 20;
            this.txtDescription5.Name = "txtDescription5";
            this.txtDescription5.Size = new System.Drawing.Size(200, 21);
            this.txtDescription5.TabIndex = 40;
            this.txtDescription5.TextChanged += new System.EventHandler(this.TextValueChanged);
            // 
            // txtDescription4
            // 
            this.txtDescription4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDescription4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.txtDescription4.Location = new System.Drawing.Point(264, 24);
            this.txtDescription4.MaxLength = 20;
            this.txtDescription4.Name = "txtDescription4";
            this.txtDescription4.Size = new System.Drawing.Size(200, 21);
            this.txtDescription4.TabIndex = 37;
            this.txtDescription4.TextChanged += new System.EventHandler(this.TextValueChanged);
            // 
            // txtDescription3
            // 
            this.txtDescription3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDescription3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.txtDescription3.Location = new System.Drawing.Point(8, 224);
            this.txtDescription3.MaxLength = 25;
            this.txtDescription3.Name = "txtDescription3";
            this.txtDescription3.Size = new System.Drawing.Size(200, 21);
            this.txtDescription3.TabIndex = 36;
            this.txtDescription3.TextChanged += new System.EventHandler(this.TextValueChanged);
            // 
            // txtDescription2
            // 
            this.txtDescription2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDescription2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.txtDescription2.Location = new System.Drawing.Point(8, 184);
            this.txtDescription2.MaxLength = 40;
            this.txtDescription2.Name = "txtDescription2";
            this.txtDescription2.Size = new System.Drawing.Size(200, 21);
            this.txtDescription2.TabIndex = 33;
            this.txtDescription2.TextChanged += new System.EventHandler(this.TextValueChanged);
            // 
            // txtDocumentNumber
            // 
            this.txtDocumentNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDocumentNumber.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.txtDocumentNumber.Location = new System.Drawing.Point(8, 24);
            this.txtDocumentNumber.MaxLength = 120;
            this.txtDocumentNumber.Name = "txtDocumentNumber";
            this.txtDocumentNumber.Size = new System.Drawing.Size(200, 21);
            this.txtDocumentNumber.TabIndex = 23;
            this.txtDocumentNumber.TextChanged += new System.EventHandler(this.TextValueChanged);
            // 
            // labelTitle
            // 
            this.labelTitle.Location = new System.Drawing.Point(8, 88);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(200, 16);
            this.labelTitle.TabIndex = 38;
            this.labelTitle.Text = "Title ";
            // 
            // labelDesc1
            // 
            this.labelDesc1.Location = new System.Drawing.Point(8, 128);
            this.labelDesc1.Name = "labelDesc1";
            this.labelDesc1.Size = new System.Drawing.Size(200, 16);
            this.labelDesc1.TabIndex = 35;
            this.labelDesc1.Text = "Description 1 ";
            // 
            // labelDesc2
            // 
            this.labelDesc2.Location = new System.Drawing.Point(8, 168);
            this.labelDesc2.Name = "labelDesc2";
            this.labelDesc2.Size = new System.Drawing.Size(200, 16);
            this.labelDesc2.TabIndex = 34;
            this.labelDesc2.Text = "Description 2 ";
            // 
            // labelDesc3
            // 
            this.labelDesc3.Location = new System.Drawing.Point(8, 208);
            this.labelDesc3.Name = "labelDesc3";
            this.labelDesc3.Size = new System.Drawing.Size(200, 16);
            this.labelDesc3.TabIndex = 31;
            this.labelDesc3.Text = "Description 3 ";
            // 
            // labelDesc4
            // 
            this.labelDesc4.Location = new System.Drawing.Point(264, 8);
            this.labelDesc4.Name = "labelDesc4";
            this.labelDesc4.Size = new System.Drawing.Size(200, 16);
            this.labelDesc4.TabIndex = 29;
            this.labelDesc4.Text = "Description 4 ";
            // 
            // labelDesc5
            // 
            this.labelDesc5.Location = new System.Drawing.Point(264, 48);
            this.labelDesc5.Name = "labelDesc5";
            this.labelDesc5.Size = new System.Drawing.Size(200, 16);
            this.labelDesc5.TabIndex = 27;
            this.labelDesc5.Text = "Description 5 ";
            // 
            // labelDesc6
            // 
            this.labelDesc6.Location = new System.Drawing.Point(264, 88);
            this.labelDesc6.Name = "labelDesc6";
            this.labelDesc6.Size = new System.Drawing.Size(200, 16);
            this.labelDesc6.TabIndex = 26;
            this.labelDesc6.Text = "Description 6 ";
            // 
            // labelClass
            // 
            this.labelClass.Location = new System.Drawing.Point(8, 48);
            this.labelClass.Name = "labelClass";
            this.labelClass.Size = new System.Drawing.Size(200, 16);
            this.labelClass.TabIndex = 24;
            this.labelClass.Text = "Class ";
            // 
            // labelDocNo
            // 
            this.labelDocNo.Location = new System.Drawing.Point(8, 8);
            this.labelDocNo.Name = "labelDocNo";
            this.labelDocNo.Size = new System.Drawing.Size(200, 14);
            this.labelDocNo.TabIndex = 22;
            this.labelDocNo.Text = "Document Number ";
            // 
            // txtNote
            // 
            this.txtNote.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNote.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.txtNote.Location = new System.Drawing.Point(264, 144);
            this.txtNote.MaxLength = 2000;
            this.txtNote.Multiline = true;
            this.txtNote.Name = "txtNote";
            this.txtNote.Size = new System.Drawing.Size(200, 100);
            this.txtNote.TabIndex = 45;
            this.txtNote.TextChanged += new System.EventHandler(this.TextValueChanged);
            // 
            // helpLinkLabel1
            // 
            this.helpLinkLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.helpLinkLabel1.Location = new System.Drawing.Point(472, 224);
            this.helpLinkLabel1.Name = "helpLinkLabel1";
            this.helpLinkLabel1.Size = new System.Drawing.Size(8, 16);
            this.helpLinkLabel1.TabIndex = 46;
            this.helpLinkLabel1.Visible = false;
            // 
            // lblInvisible
            // 
            this.lblInvisible.Location = new System.Drawing.Point(104, 48);
            this.lblInvisible.Name = "lblInvisible";
            this.lblInvisible.Size = new System.Drawing.Size(8, 16);
            this.lblInvisible.TabIndex = 47;
            // 
            // labelLongDesc
            // 
            this.labelLongDesc.Location = new System.Drawing.Point(264, 128);
            this.labelLongDesc.Name = "labelLongDesc";
            this.labelLongDesc.Size = new System.Drawing.Size(200, 16);
            this.labelLongDesc.TabIndex = 44;
            this.labelLongDesc.Text = "Note ";
            // 
            // ExportDocumentIssueConfiguration
            // 
            this.Controls.Add(this.lblInvisible);
            this.Controls.Add(this.helpLinkLabel1);
            this.Controls.Add(this.txtNote);
            this.Controls.Add(this.labelLongDesc);
            this.Controls.Add(this.btnQueryClass);
            this.Controls.Add(this.txtClass);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.txtDescription1);
            this.Controls.Add(this.txtDescription6);
            this.Controls.Add(this.txtDescription5);
            this.Controls.Add(this.txtDescription4);
            this.Controls.Add(this.txtDescription3);
            this.Controls.Add(this.txtDescription2);
            this.Controls.Add(this.txtDocumentNumber);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.labelDesc1);
            this.Controls.Add(this.labelDesc2);
            this.Controls.Add(this.labelDesc3);
            this.Controls.Add(this.labelDesc4);
            this.Controls.Add(this.labelDesc5);
            this.Controls.Add(this.labelDesc6);
            this.Controls.Add(this.labelClass);
            this.Controls.Add(this.labelDocNo);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.Name = "ExportDocumentIssueConfiguration";
            this.Size = new System.Drawing.Size(496, 256);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ExportDocumentIssueConfiguration_HelpRequested);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Passing true fills each box from its job property and makes it editable. Passing false
        /// blanks and locks every box and disables the class button.
        /// </summary>
        public void InitializePropertyValues(Boolean editable)
        {
            // Each Text assignment below raises TextChanged. Without turning save off first,
            // loading would write every value back, and the false branch would overwrite all the
            // job properties with empty strings.
            save = false;
            if (editable)
            {
                txtDocumentNumber.Text = jobDriver.GetJobPropertyValue("EXPORT", "DOCUMENT_ISSUE", "DOCUMENT_NUMBER");
                txtDocumentNumber.ReadOnly = false;
                txtClass.Text = jobDriver.GetJobPropertyValue("EXPORT", "DOCUMENT_ISSUE", "CLASS");
                txtClass.ReadOnly = false;
                txtTitle.Text = jobDriver.GetJobPropertyValue("EXPORT", "DOCUMENT_ISSUE", "TITLE");
                txtTitle.ReadOnly = false;
                txtDescription1.Text = jobDriver.GetJobPropertyValue("EXPORT", "DOCUMENT_ISSUE", "DESCRIPTION1");
                txtDescription1.ReadOnly = false;
                txtDescription2.Text = jobDriver.GetJobPropertyValue("EXPORT", "DOCUMENT_ISSUE", "DESCRIPTION2");
                txtDescription2.ReadOnly = false;
                txtDescription3.Text = jobDriver.GetJobPropertyValue("EXPORT", "DOCUMENT_ISSUE", "DESCRIPTION3");
                txtDescription3.ReadOnly = false;
                txtDescription4.Text = jobDriver.GetJobPropertyValue("EXPORT", "DOCUMENT_ISSUE", "DESCRIPTION4");
                txtDescription4.ReadOnly = false;
                txtDescription5.Text = jobDriver.GetJobPropertyValue("EXPORT", "DOCUMENT_ISSUE", "DESCRIPTION5");
                txtDescription5.ReadOnly = false;
                txtDescription6.Text = jobDriver.GetJobPropertyValue("EXPORT", "DOCUMENT_ISSUE", "DESCRIPTION6");
                txtDescription6.ReadOnly = false;
                txtNote.Text = jobDriver.GetJobPropertyValue("EXPORT", "DOCUMENT_ISSUE", "NOTE");
                txtNote.ReadOnly = false;               
                btnQueryClass.Enabled = true;
            }
            else
            {
                txtDocumentNumber.Text = "";
                txtDocumentNumber.ReadOnly = true;
                txtClass.Text = "";
                txtClass.ReadOnly = true;
                txtTitle.Text = "";
                txtTitle.ReadOnly = true;
                txtDescription1.Text = "";
                txtDescription1.ReadOnly = true;
                txtDescription2.Text = "";
                txtDescription2.ReadOnly = true;
                txtDescription3.Text = "";
                txtDescription3.ReadOnly = true;
                txtDescription4.Text = "";
                txtDescription4.ReadOnly = true;
                txtDescription5.Text = "";
                txtDescription5.ReadOnly = true;
                txtDescription6.Text = "";
                txtDescription6.ReadOnly = true;
                txtNote.Text = "";
                txtNote.ReadOnly = true;               
                btnQueryClass.Enabled = false;
            }
            // From here on, user edits are persisted again.
            save = true;
        }

        /// <summary>
        /// Refreshes only the document number after the job is saved. While save is true, this
        /// assignment raises TextValueChanged, which stores the value back in upper case.
        /// </summary>
        private void jobDriver_CurrentJobSaved(object sender, EventArgs e)
        {
            txtDocumentNumber.Text = jobDriver.GetJobPropertyValue("EXPORT", "DOCUMENT_ISSUE", "DOCUMENT_NUMBER");
        }

        /// <summary>
        /// Queries document classes over the job's connection and shows them in a list dialog
        /// translated with the current translator. Nothing changes unless the dialog returns OK.
        /// </summary>
        private void btnQueryClass_Click(object sender, System.EventArgs e)
        {
            migrationDriver = new MigrationDriver(jobDriver.Connection);
            DocumentClassTable docClassTable = migrationDriver.DocClassDriver.QueryDocClass();
            LOVDialog LOVDialogDocClass = new LOVDialog(docClassTable, BusinessObjectType.DocumentClass);
            LOVDialogDocClass.Translator = translator;
            if (LOVDialogDocClass.ShowDialog() == DialogResult.OK)
            {
                DocClassParameters = LOVDialogDocClass.BusinessObjectParameters;


                // The picked class is merged into the existing text. If the box is empty, it
                // becomes the class. If text is selected, the selection is replaced. Otherwise the
                // class is appended after a semicolon. Example: "A;C" with "A" selected and "B"
                // picked gives "B;C"; "A" with no selection gives "A;B".
                if (!txtClass.Text.Length.Equals(0))
                {
                    if (txtClass.SelectionLength != 0)
                    {
                        int index = txtClass.SelectionStart;
                        // Removal and insertion both start at the old SelectionStart, so the new
                        // class lands exactly where the selection was.
                        txtClass.Text = txtClass.Text.Remove(index, txtClass.SelectionLength).
                            Insert(index, DocClassParameters["CLASS"].ToString());
                    }
                    else
                    {
                        txtClass.AppendText(";" + DocClassParameters["CLASS"].ToString());
                    }
                }
                else
                {
                    txtClass.Text = DocClassParameters["CLASS"].ToString();
                }
                // The text changes above already trigger TextValueChanged. This explicit call also
                // stores the value when save is false.
                jobDriver.SetJobPropertyValue("EXPORT", "DOCUMENT_ISSUE", "CLASS", txtClass.Text);
            }

        }

        /// <summary>
        /// Shared TextChanged handler for all the boxes. It picks the job property from the
        /// sender's Name, so these case labels must match the Name strings set in
        /// InitializeComponent. Any other name is ignored.
        /// </summary>
        private void TextValueChanged(object sender, System.EventArgs e)
        {
            TextBox textBox = (TextBox)sender;

            if (save)
            {
                switch (textBox.Name)
                {
                    case "txtDocumentNumber":
                        // Only the document number is stored upper-cased; the box itself keeps
                        // whatever case was typed.
                        jobDriver.SetJobPropertyValue("EXPORT", "DOCUMENT_ISSUE", "DOCUMENT_NUMBER", txtDocumentNumber.Text.ToUpper());
                        break;
                    case "txtClass":
                        jobDriver.SetJobPropertyValue("EXPORT", "DOCUMENT_ISSUE", "CLASS", txtClass.Text);
                        break;
                    case "txtTitle":
                        jobDriver.SetJobPropertyValue("EXPORT", "DOCUMENT_ISSUE", "TITLE", txtTitle.Text);
                        break;
                    case "txtDescription1":
                        jobDriver.SetJobPropertyValue("EXPORT", "DOCUMENT_ISSUE", "DESCRIPTION1", txtDescription1.Text);
                        break;
                    case "txtDescription2":
                        jobDriver.SetJobPropertyValue("EXPORT", "DOCUMENT_ISSUE", "DESCRIPTION2", txtDescription2.Text);
                        break;
                    case "txtDescription3":
                        jobDriver.SetJobPropertyValue("EXPORT", "DOCUMENT_ISSUE", "DESCRIPTION3", txtDescription3.Text);
                        break;
                    case "txtDescription4":
                        jobDriver.SetJobPropertyValue("EXPORT", "DOCUMENT_ISSUE", "DESCRIPTION4", txtDescription4.Text);
                        break;
                    case "txtDescription5":
                        jobDriver.SetJobPropertyValue("EXPORT", "DOCUMENT_ISSUE", "DESCRIPTION5", txtDescription5.Text);
                        break;
                    case "txtDescription6":
                        jobDriver.SetJobPropertyValue("EXPORT", "DOCUMENT_ISSUE", "DESCRIPTION6", txtDescription6.Text);
                        break;
                    case "txtNote":
                        jobDriver.SetJobPropertyValue("EXPORT", "DOCUMENT_ISSUE", "NOTE", txtNote.Text);
                        break;
                }
            }
        }
       
        /// <summary>
        /// Setting the driver subscribes to its CurrentJobSaved event and hands its help base URL
        /// to the help link.
        /// </summary>
        public JobDriver JobDriver
        {
            set
            {
                this.jobDriver = value;
                this.jobDriver.CurrentJobSaved += new EventHandler(jobDriver_CurrentJobSaved);
                helpLinkLabel1.BaseURL = jobDriver.URL_HELP_BASE;
            }
            get
            {
                return this.jobDriver;
            }
        }

        public LocalizeEngine Translator
        {
            get
            {
                return translator;
            }
            set
            {
                translator = value;
                // Translates this control's captions under the key
                // "ExportDocumentIssueConfiguration". The same translator is also passed to the
                // help link and to the class dialog.
                translator.TranslateForm("ExportDocumentIssueConfiguration", this);
                helpLinkLabel1.Translator = translator;
            }
        }

        /// <summary>
        /// Opens the help page for this control when help is requested, such as with F1. Marking
        /// the event handled stops it from going further up the parent controls.
        /// </summary>
        private void ExportDocumentIssueConfiguration_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            helpLinkLabel1.LoadHelpPage( this);
            hlpevent.Handled = true;
        }
    }
}
