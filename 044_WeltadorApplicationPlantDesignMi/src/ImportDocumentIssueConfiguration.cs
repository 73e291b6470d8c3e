/*
 * Binds the import job's document issue and document file settings to radio buttons and check
 * boxes, reading and writing them through the job driver under the "IMPORT" section.
 * InitializePropertyValues must run after JobDriver is set. It clears the save flag, loads each
 * stored value into its control, writes a default back for any value stored as empty, then sets
 * save again. Once save is set, each CheckedChanged handler writes the user's choice at once, so
 * there is no separate apply step. With editable false the three outer groups are disabled and
 * nothing is read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.CommonControls.Help;

namespace Weltador.Application.PlantDesign.Migration
{
	public class ImportDocumentIssueConfiguration : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox groupBoxDocRevs;
		private System.Windows.Forms.RadioButton rbUseBasicData;
		private System.Windows.Forms.RadioButton rbUseIntePkg;
		private System.Windows.Forms.RadioButton rbGenerateRev;
		private System.Windows.Forms.RadioButton rbUseRevIntePkg;

		/// <summary>
		/// Gates every handler. It is false by default until InitializePropertyValues finishes, so
		/// control changes made while loading are not written back as if the user had made them.
		/// </summary>
		private bool save;

		private JobDriver				 jobDriver;

		private LocalizeEngine			 translator;
		private System.ComponentModel.Container components = null;
		private Weltador.Application.PlantDesign.CommonControls.Help.HelpLinkLabel helpLinkLabel1;
		private System.Windows.Forms.GroupBox groupBoxCreDocT;
		private System.Windows.Forms.GroupBox groupBoxCreateRev;
		private System.Windows.Forms.GroupBox groupBoxPreRev;
		private System.Windows.Forms.CheckBox chkDocStructure;
		private System.Windows.Forms.CheckBox chkAppPro;
		private System.Windows.Forms.CheckBox chkDocAcc;
		private System.Windows.Forms.CheckBox chkRecData;
		private System.Windows.Forms.GroupBox groupBoxDocFiles;
		private System.Windows.Forms.RadioButton rbCreateCheckIn;
		private System.Windows.Forms.RadioButton rbCheckIn;

		public ImportDocumentIssueConfiguration()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary> 
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBoxDocRevs = new System.Windows.Forms.GroupBox();
			this.groupBoxCreDocT = new System.Windows.Forms.GroupBox();
			this.rbUseIntePkg = new System.Windows.Forms.RadioButton();
			this.rbUseBasicData = new System.Windows.Forms.RadioButton();
			this.groupBoxCreateRev = new System.Windows.Forms.GroupBox();
			this.rbGenerateRev = new System.Windows.Forms.RadioButton();
			this.rbUseRevIntePkg = new System.Windows.Forms.RadioButton();
			this.groupBoxPreRev = new System.Windows.Forms.GroupBox();
			this.chkRecData = new System.Windows.Forms.CheckBox();
			this.chkDocAcc = new System.Windows.Forms.CheckBox();
			this.chkAppPro = new System.Windows.Forms.CheckBox();
			this.chkDocStructure = new System.Windows.Forms.CheckBox();
			this.groupBoxDocFiles = new System.Windows.Forms.GroupBox();
			this.rbCheckIn = new System.Windows.Forms.RadioButton();
			this.rbCreateCheckIn = new System.Windows.Forms.RadioButton();
			this.groupBoxDocRevs.SuspendLayout();
			this.groupBoxCreDocT.SuspendLayout();
			this.groupBoxCreateRev.SuspendLayout();
			this.groupBoxPreRev.SuspendLayout();
			this.groupBoxDocFiles.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxDocRevs
			// 
			this.groupBoxDocRevs.Controls.Add(this.groupBoxCreDocT);
			this.groupBoxDocRevs.Controls.Add(this.groupBoxCreateRev);
			this.groupBoxDocRevs.Location = new System.Drawing.Point(16, 16);
			this.groupBoxDocRevs.Name = "groupBoxDocRevs";
			this.groupBoxDocRevs.Size = new System.Drawing.Size(416, 240);
			this.groupBoxDocRevs.TabIndex = 0;
			this.groupBoxDocRevs.TabStop = false;
			this.groupBoxDocRevs.Text = "Document Revisions/Sheets";
			// 
			// groupBoxCreDocT
			// 
			this.groupBoxCreDocT.Controls.Add(this.rbUseIntePkg);
			this.groupBoxCreDocT.Controls.Add(this.rbUseBasicData);
			this.groupBoxCreDocT.Location = new System.Drawing.Point(16, 32);
			this.groupBoxCreDocT.Name = "groupBoxCreDocT";
			this.groupBoxCreDocT.Size = new System.Drawing.Size(368, 80);
			this.groupBoxCreDocT.TabIndex = 6;
			this.groupBoxCreDocT.TabStop = false;
			this.groupBoxCreDocT.Text = "When creating a new document title or a new sheet:";
			// 
			// rbUseIntePkg
			// 
			this.rbUseIntePkg.Location = new System.Drawing.Point(16, 48);
			this.rbUseIntePkg.Name = "rbUseIntePkg";
			this.rbUseIntePkg.Size = new System.Drawing.Size(344, 24);
			this.rbUseIntePkg.TabIndex = 2;
			this.rbUseIntePkg.Text = "Use revision number/sheet number in Integration Package";
			this.rbUseIntePkg.CheckedChanged += new System.EventHandler(this.rbUseIntePkg_CheckedChanged);
			// 
			// rbUseBasicData
			// 
			this.rbUseBasicData.Location = new System.Drawing.Point(16, 24);
			this.rbUseBasicData.Name = "rbUseBasicData";
			this.rbUseBasicData.Size = new System.Drawing.Size(344, 24);
			this.rbUseBasicData.TabIndex = 1;
			this.rbUseBasicData.Text = "Use first revision/sheet number defined in basic data";
			this.rbUseBasicData.CheckedChanged += new System.EventHandler(this.rbUseBasicData_CheckedChanged);
			// 
			// groupBoxCreateRev
			// 
			this.groupBoxCreateRev.Controls.Add(this.rbGenerateRev);
			this.groupBoxCreateRev.Controls.Add(this.rbUseRevIntePkg);
			this.groupBoxCreateRev.Location = new System.Drawing.Point(16, 136);
			this.groupBoxCreateRev.Name = "groupBoxCreateRev";
			this.groupBoxCreateRev.Size = new System.Drawing.Size(368, 80);
			this.groupBoxCreateRev.TabIndex = 7;
			this.groupBoxCreateRev.TabStop = false;
			this.groupBoxCreateRev.Text = "When creating a new revision of an existing issue:";
			// 
			// rbGenerateRev
			// 
			this.rbGenerateRev.Location = new System.Drawing.Point(16, 24);
			this.rbGenerateRev.Name = "rbGenerateRev";
			this.rbGenerateRev.Size = new System.Drawing.Size(344, 24);
			this.rbGenerateRev.TabIndex = 4;
			this.rbGenerateRev.Text = "Generate revision number automatically";
			this.rbGenerateRev.CheckedChanged += new System.EventHandler(this.rbGenerateRev_CheckedChanged);
			// 
			// rbUseRevIntePkg
			// 
			this.rbUseRevIntePkg.Location = new System.Drawing.Point(16, 48);
			this.rbUseRevIntePkg.Name = "rbUseRevIntePkg";
			this.rbUseRevIntePkg.Size = new System.Drawing.Size(344, 24);
			this.rbUseRevIntePkg.TabIndex = 5;
			this.rbUseRevIntePkg.Text = "Use revision number in Integration Package";
			this.rbUseRevIntePkg.CheckedChanged += new System.EventHandler(this.rbUseRevIntePkg_CheckedChanged);
			// 
			// groupBoxPreRev
			// 
			this.groupBoxPreRev.Controls.Add(this.chkRecData);
			this.groupBoxPreRev.Controls.Add(this.chkDocAcc);
			this.groupBoxPreRev.Controls.Add(this.chkAppPro);
			this.groupBoxPreRev.Controls.Add(this.chkDocStructure);
			this.groupBoxPreRev.Location = new System.Drawing.Point(16, 280);
			this.groupBoxPreRev.Name = "groupBoxPreRev";
			this.groupBoxPreRev.Size = new System.Drawing.Size(416, 104);
			this.groupBoxPreRev.TabIndex = 1;
			this.groupBoxPreRev.TabStop = false;
			this.groupBoxPreRev.Text = "Copy the following from previous revisions:";
			// 
			// chkRecData
			// 
			this.chkRecData.Location = new System.Drawing.Point(216, 64);
			this.chkRecData.Name = "chkRecData";
			this.chkRecData.Size = new System.Drawing.Size(184, 24);
			this.chkRecData.TabIndex = 3;
			this.chkRecData.Text = "Record Data";
			this.chkRecData.CheckedChanged += new System.EventHandler(this.chkRecData_CheckedChanged);
			// 
			// chkDocAcc
			// 
			this.chkDocAcc.Location = new System.Drawing.Point(216, 32);
			this.chkDocAcc.Name = "chkDocAcc";
			this.chkDocAcc.Size = new System.Drawing.Size(184, 24);
			this.chkDocAcc.TabIndex = 2;
			this.chkDocAcc.Text = "Document Access";
			this.chkDocAcc.CheckedChanged += new System.EventHandler(this.chkDocAcc_CheckedChanged);
			// 
			// chkAppPro
			// 
			this.chkAppPro.Location = new System.Drawing.Point(32, 64);
			this.chkAppPro.Name = "chkAppPro";
			this.chkAppPro.Size = new System.Drawing.Size(176, 24);
			this.chkAppPro.TabIndex = 1;
			this.chkAppPro.Text = "Approval Process";
			this.chkAppPro.CheckedChanged += new System.EventHandler(this.chkAppPro_CheckedChanged);
			// 
			// chkDocStructure
			// 
			this.chkDocStructure.Location = new System.Drawing.Point(32, 32);
			this.chkDocStructure.Name = "chkDocStructure";
			this.chkDocStructure.Size = new System.Drawing.Size(176, 24);
			this.chkDocStructure.TabIndex = 0;
			this.chkDocStructure.Text = "Document Structure";
			this.chkDocStructure.CheckedChanged += new System.EventHandler(this.chkDocStructure_CheckedChanged);
			// 
			// groupBoxDocFiles
			// 
			this.groupBoxDocFiles.Controls.Add(this.rbCheckIn);
			this.groupBoxDocFiles.Controls.Add(this.rbCreateCheckIn);
			this.groupBoxDocFiles.Location = new System.Drawing.Point(16, 408);
			this.groupBoxDocFiles.Name = "groupBoxDocFiles";
			this.groupBoxDocFiles.Size = new System.Drawing.Size(416, 80);
			this.groupBoxDocFiles.TabIndex = 2;
			this.groupBoxDocFiles.TabStop = false;
			this.groupBoxDocFiles.Text = "For existing preliminary documents with files:";
			// 
			// rbCheckIn
			// 
			this.rbCheckIn.Location = new System.Drawing.Point(16, 48);
			this.rbCheckIn.Name = "rbCheckIn";
			this.rbCheckIn.Size = new System.Drawing.Size(392, 24);
			this.rbCheckIn.TabIndex = 1;
			this.rbCheckIn.Text = "Check in file(s)";
			this.rbCheckIn.CheckedChanged += new System.EventHandler(this.rbCheckIn_CheckedChanged);
			// 
			// rbCreateCheckIn
			// 
			this.rbCreateCheckIn.Location = new System.Drawing.Point(16, 24);
			this.rbCreateCheckIn.Name = "rbCreateCheckIn";
			this.rbCreateCheckIn.Size = new System.Drawing.Size(392, 24);
			this.rbCreateCheckIn.TabIndex = 0;
			this.rbCreateCheckIn.Text = "Create new revision and check in file(s)";
			this.rbCreateCheckIn.CheckedChanged += new System.EventHandler(this.rbCreateCheckIn_CheckedChanged);
			// 
			// ImportDocumentIssueConfiguration
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.groupBoxDocFiles);
			this.Controls.Add(this.groupBoxPreRev);
			this.Controls.Add(this.groupBoxDocRevs);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ImportDocumentIssueConfiguration";
			this.Size = new System.Drawing.Size(472, 504);
			this.groupBoxDocRevs.ResumeLayout(false);
			this.groupBoxCreDocT.ResumeLayout(false);
			this.groupBoxCreateRev.ResumeLayout(false);
			this.groupBoxPreRev.ResumeLayout(false);
			this.groupBoxDocFiles.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// When a paired choice switches, CheckedChanged fires for both buttons: once for the
		/// button being cleared and once for the one being set. Testing Checked lets only the newly
		/// selected option write its value.
		/// </summary>
		private void rbUseBasicData_CheckedChanged(object sender, System.EventArgs e)
		{
			if (save && rbUseBasicData.Checked)
			{
				jobDriver.SetJobPropertyValue("IMPORT", "DocumentIssue", "CreatingDocTitleorSheet", "BasicData");
			}
		}

		private void rbUseIntePkg_CheckedChanged(object sender, System.EventArgs e)
		{
			if (save && rbUseIntePkg.Checked)
			{
				jobDriver.SetJobPropertyValue("IMPORT", "DocumentIssue", "CreatingDocTitleorSheet", "IntegrationPackage");
			}
		}

		private void rbGenerateRev_CheckedChanged(object sender, System.EventArgs e)
		{
			if (save && rbGenerateRev.Checked)
			{
				jobDriver.SetJobPropertyValue("IMPORT", "DocumentIssue", "CreatingNewRevision", "Generate");
			}
		}

		private void rbUseRevIntePkg_CheckedChanged(object sender, System.EventArgs e)
		{
			if (save && rbUseRevIntePkg.Checked)
			{
				jobDriver.SetJobPropertyValue("IMPORT", "DocumentIssue", "CreatingNewRevision", "IntegrationPackage");
			}
		}

		private void rbCreateCheckIn_CheckedChanged(object sender, System.EventArgs e)
		{
			if (save && rbCreateCheckIn.Checked)
			{
				jobDriver.SetJobPropertyValue("IMPORT", "DocumentFile", "CheckInCondition", "CreateNew&CheckIn");
			}
		}

		private void rbCheckIn_CheckedChanged(object sender, System.EventArgs e)
		{
			if (save && rbCheckIn.Checked)
			{
				jobDriver.SetJobPropertyValue("IMPORT", "DocumentFile", "CheckInCondition", "CheckIn");
			}
		}

		/// <summary>
		/// Check boxes store the bool's ToString form, "True" or "False". InitializePropertyValues
		/// compares the stored value against "True" when loading.
		/// </summary>
		private void chkDocStructure_CheckedChanged(object sender, System.EventArgs e)
		{
			if (save)
			{
				jobDriver.SetJobPropertyValue("IMPORT", "DocumentIssue", "DocumentStructure", chkDocStructure.Checked.ToString());
			}
		}

		private void chkAppPro_CheckedChanged(object sender, System.EventArgs e)
		{
			if (save)
			{
				jobDriver.SetJobPropertyValue("IMPORT", "DocumentIssue", "ApprovalProcess", chkAppPro.Checked.ToString());
			}
		}

		private void chkDocAcc_CheckedChanged(object sender, System.EventArgs e)
		{			
			if (save)
			{
				jobDriver.SetJobPropertyValue("IMPORT", "DocumentIssue", "DocumentAccess", chkDocAcc.Checked.ToString());
			}
		}

		private void chkRecData_CheckedChanged(object sender, System.EventArgs e)
		{
			if (save)
			{
				jobDriver.SetJobPropertyValue("IMPORT", "DocumentIssue", "RecordData", chkRecData.Checked.ToString());
			}
		}

		public void InitializePropertyValues(bool editable)
		{
			// The loading below fires the handlers, which must not write back, so save stays false
			// until the end.
			save = false;

			if(editable)
			{
				groupBoxDocRevs.Enabled = true;
				groupBoxPreRev.Enabled = true;
				groupBoxDocFiles.Enabled = true;


				string docTitleorSheet = jobDriver.GetJobPropertyValue("IMPORT", "DocumentIssue", "CreatingDocTitleorSheet");
				string newRev = jobDriver.GetJobPropertyValue("IMPORT", "DocumentIssue", "CreatingNewRevision");
				string checkIn = jobDriver.GetJobPropertyValue("IMPORT", "DocumentFile", "CheckInCondition");

				// An empty stored value means unset: the default is checked and also written to
				// the job explicitly, because the handler stays silent while save is false. Any
				// non-empty value other than "BasicData" selects the Integration Package option;
				// for example "Foo" checks rbUseIntePkg.
				if (!docTitleorSheet.Equals(""))
				{
					if(docTitleorSheet.Equals("BasicData")) {
						rbUseBasicData.Checked = true;
					} else {
						rbUseIntePkg.Checked = true;			
					}
				}
				else 
				{
					rbUseBasicData.Checked = true;
					jobDriver.SetJobPropertyValue("IMPORT", "DocumentIssue", "CreatingDocTitleorSheet", "BasicData");
				}

				// Same rule here: an empty value defaults to "Generate" and stores it, and any
				// other non-empty value selects rbUseRevIntePkg.
				if (!newRev.Equals(""))
				{
					if(newRev.Equals("Generate")) {
						rbGenerateRev.Checked = true;
					} else {
						rbUseRevIntePkg.Checked = true;			
					}
				}
				else 
				{
					rbGenerateRev.Checked = true;
					jobDriver.SetJobPropertyValue("IMPORT", "DocumentIssue", "CreatingNewRevision", "Generate");
				}

				// An empty value defaults to "CreateNew&CheckIn" and stores it. Any other
				// non-empty value, not only "CheckIn", checks rbCheckIn.
				if (!checkIn.Equals(""))
				{
					if(checkIn.Equals("CreateNew&CheckIn")) {
						rbCreateCheckIn.Checked = true;
					} else {
						rbCheckIn.Checked = true;			
					}
				}
				else 
				{
					rbCreateCheckIn.Checked = true;
					jobDriver.SetJobPropertyValue("IMPORT", "DocumentFile", "CheckInCondition", "CreateNew&CheckIn");
				}


				string docStructure = jobDriver.GetJobPropertyValue("IMPORT", "DocumentIssue", "DocumentStructure");
				string approvalProcess = jobDriver.GetJobPropertyValue("IMPORT", "DocumentIssue", "ApprovalProcess");
				string docAccess = jobDriver.GetJobPropertyValue("IMPORT", "DocumentIssue", "DocumentAccess");
				string recData = jobDriver.GetJobPropertyValue("IMPORT", "DocumentIssue", "RecordData");

				// Each check box defaults to checked and stores "True" when its value is empty. A
				// non-empty value checks the box only when it is exactly "True" (case-sensitive),
				// so "true" and "False" both leave it unchecked.
				if(!docStructure.Equals("")) 
				{
					chkDocStructure.Checked = (docStructure.Equals("True")) ? true : false;
				} 
				else 
				{
					chkDocStructure.Checked = true;
					jobDriver.SetJobPropertyValue("IMPORT", "DocumentIssue", "DocumentStructure", "True");
				}
				
				if(!approvalProcess.Equals("")) 
				{
					chkAppPro.Checked = (approvalProcess.Equals("True")) ? true : false;
				} 
				else 
				{
					chkAppPro.Checked = true;
					jobDriver.SetJobPropertyValue("IMPORT", "DocumentIssue", "ApprovalProcess", "True");
				}

				if(!docAccess.Equals("")) 
				{
					chkDocAcc.Checked = (docAccess.Equals("True")) ? true : false;
				} 
				else 
				{
					chkDocAcc.Checked = true;
					jobDriver.SetJobPropertyValue("IMPORT", "DocumentIssue", "DocumentAccess", "True");
				}

				if(!recData.Equals("")) 
				{
					chkRecData.Checked = (recData.Equals("True")) ? true : false;
				} 
				else 
				{
					chkRecData.Checked = true;
					jobDriver.SetJobPropertyValue("IMPORT", "DocumentIssue", "RecordData", "True");
				}
			}
			else
			{
				// This disables all the groups. The values are not read in this
				// case.
				groupBoxDocRevs.Enabled = false;
				groupBoxPreRev.Enabled = false;
				groupBoxDocFiles.Enabled = false;
			}
			
            // Set again in both branches, so changes the user makes from here on are saved
            // immediately.
            save = true;
		}

		#region Propreties

		/// <summary>
		/// Must be set before InitializePropertyValues runs or any handler runs with save true,
		/// since both dereference it.
		/// </summary>
		public JobDriver JobDriver 
		{ 
			get  
			{ 
				return jobDriver; 
			} 
			set 
			{ 
				jobDriver = value;
			} 
		}

		/// <summary>
		/// Setting the translator translates this control's texts at once under the key
		/// "ImportDocumentIssueConfiguration", so the value must not be null.
		/// </summary>
		public LocalizeEngine Translator
		{
			set
			{				
				translator = value;
				translator.TranslateForm("ImportDocumentIssueConfiguration", this);
			}
			get
			{
				return translator;
			}
		}
		#endregion
	}
}
