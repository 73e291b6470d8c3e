/*
 * Edits the Class section of an export job: a semicolon-separated class list and six three-state
 * filters, two for class type and four for discipline. Each text edit or check change is written
 * straight to the job through JobDriver while the save flag is on. The text is stored under
 * "CLASS"; each check box is stored under its name without the "chk" prefix.
 * InitializePropertyValues loads the stored values, or blanks and disables everything when not
 * editable. The "..." button builds a PlantClass query from the export standard and the filter
 * states, shows a list dialog, and merges the chosen class into the text box. JobDriver and
 * Translator must be set before any of this runs.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Weltador.Elredor.Data;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Application.PlantDesignManagement;

namespace Weltador.Application.PlantDesign.Migration
{
	public class ExportClassConfiguration : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.TextBox txtClass;
		private System.Windows.Forms.Button btnLov;
		private System.Windows.Forms.CheckBox chkElectrical;
		private System.Windows.Forms.CheckBox chkInstrumentation;
		private System.Windows.Forms.CheckBox chkMechanical;
		private System.Windows.Forms.CheckBox chkProcess;
		private System.Windows.Forms.CheckBox chkObject;
		private System.Windows.Forms.CheckBox chkDesignPart;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private	System.ComponentModel.Container components;

		private JobDriver jobDriver;

		/// <summary>
		/// Starts true, so edits made before InitializePropertyValues already write to the job. It
		/// is cleared only while values are being loaded into the controls.
		/// </summary>
		bool save = true;
		private LocalizeEngine translator;
		/// <summary>
		/// Parameters returned by the last OK from the list dialog; only the "CLASS" entry is read.
		/// </summary>
		private System.Collections.Hashtable classParameters;
		private Weltador.Application.PlantDesign.CommonControls.Help.HelpLinkLabel helpLinkLabel1;
		private System.Windows.Forms.Label lblInvisible;
        private Label labelClass;
        private GroupBox groupBoxClassType;
        private GroupBox groupBoxDiscipline;
		
		public ExportClassConfiguration()
		{
			InitializeComponent();

			helpLinkLabel1.Portlet = "Class";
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
            this.labelClass = new System.Windows.Forms.Label();
            this.txtClass = new System.Windows.Forms.TextBox();
            this.btnLov = new System.Windows.Forms.Button();
            this.groupBoxClassType = new System.Windows.Forms.GroupBox();
            this.chkDesignPart = new System.Windows.Forms.CheckBox();
            this.chkObject = new System.Windows.Forms.CheckBox();
            this.groupBoxDiscipline = new System.Windows.Forms.GroupBox();
            this.chkProcess = new System.Windows.Forms.CheckBox();
            this.chkMechanical = new System.Windows.Forms.CheckBox();
            this.chkInstrumentation = new System.Windows.Forms.CheckBox();
            this.chkElectrical = new System.Windows.Forms.CheckBox();
            this.helpLinkLabel1 = new Weltador.Application.PlantDesign.CommonControls.Help.HelpLinkLabel();
            this.lblInvisible = new System.Windows.Forms.Label();
            this.groupBoxClassType.SuspendLayout();
            this.groupBoxDiscipline.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelClass
            // 
            this.labelClass.Location = new System.Drawing.Point(8, 8);
            this.labelClass.Name = "labelClass";
            this.labelClass.Size = new System.Drawing.Size(168, 24);
            this.labelClass.TabIndex = 0;
            this.labelClass.Text = "Class";
            // 
            // txtClass
            // 
            this.txtClass.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtClass.Location = new System.Drawing.Point(8, 24);
            this.txtClass.Name = "txtClass";
            this.txtClass.Size = new System.Drawing.Size(200, 21);
            this.txtClass.TabIndex = 1;
            this.txtClass.TextChanged += new System.EventHandler(this.txtClass_TextChanged);
            // 
            // btnLov
            // 
            this.btnLov.Location = new System.Drawing.Point(214, 24);
            this.btnLov.Name = "btnLov";
            this.btnLov.Size = new System.Drawing.Size(24, 21);
            this.btnLov.TabIndex = 2;
            this.btnLov.Text = "...";
            this.btnLov.Click += new System.EventHandler(this.btnLov_Click);
            // 
            // groupBoxClassType
            // 
            this.groupBoxClassType.Controls.Add(this.chkDesignPart);
            this.groupBoxClassType.Controls.Add(this.chkObject);
            this.groupBoxClassType.Location = new System.Drawing.Point(8, 64);
            this.groupBoxClassType.Name = "groupBoxClassType";
            this.groupBoxClassType.Size = new System.Drawing.Size(160, 96);
            this.groupBoxClassType.TabIndex = 3;
            this.groupBoxClassType.TabStop = false;
            this.groupBoxClassType.Text = "Class Type";
            // 
            // chkDesignPart
            // 
            this.chkDesignPart.Checked = true;
            this.chkDesignPart.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.chkDesignPart.Location = new System.Drawing.Point(16, 56);
            this.chkDesignPart.Name = "chkDesignPart";
            this.chkDesignPart.Size = new System.Drawing.Size(136, 32);
            this.chkDesignPart.TabIndex = 1;
            this.chkDesignPart.Text = "Design Part";
            this.chkDesignPart.ThreeState = true;
            this.chkDesignPart.CheckStateChanged += new System.EventHandler(this.chkBox_CheckStateChanged);
            // 
            // chkObject
            // 
            this.chkObject.Checked = true;
            this.chkObject.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.chkObject.Location = new System.Drawing.Point(16, 24);
            this.chkObject.Name = "chkObject";
            this.chkObject.Size = new System.Drawing.Size(136, 24);
            this.chkObject.TabIndex = 0;
            this.chkObject.Text = "Object";
            this.chkObject.ThreeState = true;
            this.chkObject.CheckStateChanged += new System.EventHandler(this.chkBox_CheckStateChanged);
            // 
            // groupBoxDiscipline
            // 
            this.groupBoxDiscipline.Controls.Add(this.chkProcess);
            this.groupBoxDiscipline.Controls.Add(this.chkMechanical);
            this.groupBoxDiscipline.Controls.Add(this.chkInstrumentation);
            this.groupBoxDiscipline.Controls.Add(this.chkElectrical);
            this.groupBoxDiscipline.Location = new System.Drawing.Point(176, 64);
            this.groupBoxDiscipline.Name = "groupBoxDiscipline";
            this.groupBoxDiscipline.Size = new System.Drawing.Size(168, 152);
            this.groupBoxDiscipline.TabIndex = 4;
            this.groupBoxDiscipline.TabStop = false;
            this.groupBoxDiscipline.Text = "Discipline";
            // 
            // chkProcess
            // 
            this.chkProcess.Checked = true;
            this.chkProcess.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.chkProcess.Location = new System.Drawing.Point(24, 120);
            this.chkProcess.Name = "chkProcess";
            this.chkProcess.Size = new System.Drawing.Size(136, 24);
            this.chkProcess.TabIndex = 3;
            this.chkProcess.Text = "Process";
            this.chkProcess.ThreeState = true;
            this.chkProcess.CheckStateChanged += new System.EventHandler(this.chkBox_CheckStateChanged);
            // 
            // chkMechanical
            // 
            this.chkMechanical.Checked = true;
            this.chkMechanical.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.chkMechanical.Location = new System.Drawing.Point(24, 24);
            this.chkMechanical.Name = "chkMechanical";
            this.chkMechanical.Size = new System.Drawing.Size(136, 24);
            this.chkMechanical.TabIndex = 2;
            this.chkMechanical.Text = "Mechanical";
            this.chkMechanical.ThreeState = true;
            this.chkMechanical.CheckStateChanged += new System.EventHandler(this.chkBox_CheckStateChanged);
            // 
            // chkInstrumentation
            // 
            this.chkInstrumentation.Checked = true;
            this.chkInstrumentation.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.chkInstrumentation.Location = new System.Drawing.Point(24, 88);
            this.chkInstrumentation.Name = "chkInstrumentation";
            this.chkInstrumentation.Size = new System.Drawing.Size(136, 24);
            this.chkInstrumentation.TabIndex = 1;
            this.chkInstrumentation.Text = "Instrumentation";
            this.chkInstrumentation.ThreeState = true;
            this.chkInstrumentation.CheckStateChanged += new System.EventHandler(this.chkBox_CheckStateChanged);
            // 
            // chkElectrical
            // 
            this.chkElectrical.Checked = true;
            this.chkElectrical.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.chkElectrical.Location = new System.Drawing.Point(24, 56);
            this.chkElectrical.Name = "chkElectrical";
            this.chkElectrical.Size = new System.Drawing.Size(136, 24);
            this.chkElectrical.TabIndex = 0;
            this.chkElectrical.Text = "Electrical";
            this.chkElectrical.ThreeState = true;
            this.chkElectrical.CheckStateChanged += new System.EventHandler(this.chkBox_CheckStateChanged);
            // 
            // helpLinkLabel1
            // 
            this.helpLinkLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpLinkLabel1.Location = new System.Drawing.Point(330, 219);
            this.helpLinkLabel1.Name = "helpLinkLabel1";
            this.helpLinkLabel1.Size = new System.Drawing.Size(40, 16);
            this.helpLinkLabel1.TabIndex = 5;
            this.helpLinkLabel1.Visible = false;
            // 
            // lblInvisible
            // 
            this.lblInvisible.Location = new System.Drawing.Point(384, 216);
            this.lblInvisible.Name = "lblInvisible";
            this.lblInvisible.Size = new System.Drawing.Size(8, 16);
            this.lblInvisible.TabIndex = 6;
            // 
            // ExportClassConfiguration
            // 
            this.Controls.Add(this.lblInvisible);
            this.Controls.Add(this.helpLinkLabel1);
            this.Controls.Add(this.groupBoxDiscipline);
            this.Controls.Add(this.groupBoxClassType);
            this.Controls.Add(this.btnLov);
            this.Controls.Add(this.txtClass);
            this.Controls.Add(this.labelClass);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ExportClassConfiguration";
            this.Size = new System.Drawing.Size(400, 240);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ExportClassConfiguration_HelpRequested);
            this.groupBoxClassType.ResumeLayout(false);
            this.groupBoxDiscipline.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		#region change event handlers
		private void btnLov_Click(object sender, System.EventArgs e)
		{
			// The lookup needs a non-empty EXPORT/STANDARD/STANDARD value; otherwise an
			// information message is shown instead.
			if(!this.jobDriver.GetJobPropertyValue("EXPORT", "STANDARD", "STANDARD").Equals(""))
			{
				MigrationDriver migrationDriver = new MigrationDriver(jobDriver.Connection);
				// ConstructCondition parses the standard with double.Parse, so a non-numeric
				// stored value throws here.
				PlantClassTable table = migrationDriver.ClassDriver.QueryClass(ConstructCondition());
				BusinessObjectConfiguration.LOVDialog findDlg = 
					new BusinessObjectConfiguration.LOVDialog(table, BusinessObjectType.Class);
				findDlg.Translator = this.translator;
				if(findDlg.ShowDialog() == DialogResult.OK)
				{
					this.classParameters = findDlg.BusinessObjectParameters;
					// Merges the choice into the text. Empty text is replaced by the class, and a
					// selection is replaced by it; otherwise it is appended after ";". For
					// example, "A;B" with nothing selected plus "C" gives "A;B;C". "A;B" with "B"
					// selected (start 2, length 1) gives "A;C".
					if(this.txtClass.Text.Length == 0)
					{
						this.txtClass.Text = classParameters["CLASS"].ToString();
					}
					else if(this.txtClass.Text.Length != 0)
					{
						if(this.txtClass.SelectedText.Length != 0)
						{
							int selectionStart = this.txtClass.SelectionStart;
							this.txtClass.Text = this.txtClass.Text.Remove(selectionStart, this.txtClass.SelectionLength).Insert(selectionStart, classParameters["CLASS"].ToString());
						}
						else
						{
							this.txtClass.Text = this.txtClass.Text + ";" + classParameters["CLASS"].ToString();
						}
					}
					this.jobDriver.SetJobPropertyValue("EXPORT", "Class", "CLASS", this.txtClass.Text);
				}
			}
			else
			{
				MessageBox.Show(translator.LoadString("TEXT_INFO_INVALID_STD"), translator.LoadString("TEXT_INFO_SELECT_STD"), MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void chkBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			if(save)
			{
				CheckBox chk = (CheckBox)sender;
				// The property key is the control name minus its first three characters, so
				// "chkDesignPart" becomes "DesignPart", matching the keys read in
				// SetCheckedStates. Renaming a check box changes the stored key. The value is
				// CheckState.ToString(), i.e. "Checked", "Unchecked" or "Indeterminate", which
				// ConvertStrToCheckState parses back.
				string groupName = chk.Name.Substring(3);
				this.jobDriver.SetJobPropertyValue("EXPORT", "Class", groupName, chk.CheckState.ToString());
			}
		}
		
		private void txtClass_TextChanged(object sender, System.EventArgs e)
		{
			if(save)
			{
				jobDriver.SetJobPropertyValue("EXPORT", "Class", "CLASS", txtClass.Text);
			}
		}
		#endregion

		#region public properties/methods
		/// <summary>
		/// Job driver which is used to communicate with db
		/// </summary>
		public JobDriver JobDriver
		{
			set
			{
				this.jobDriver = value;

				this.helpLinkLabel1.BaseURL = this.jobDriver.URL_HELP_BASE;
			}
			get
			{
				return jobDriver;
			}
		}

		/// <summary>
		/// LocalizeEngine object to load text
		/// </summary>
		public LocalizeEngine Translator
		{
			set
			{
				this.translator = value;
				this.translator.TranslateForm("ExportClassConfiguration", this);

				this.helpLinkLabel1.Translator = this.translator;
			}
			get
			{
				return translator;
			}
		}

		/// <summary>
		/// Initializes the property values
		/// </summary>
		/// <param name="editable">Is attribute editable</param>
		public void InitializePropertyValues(bool editable)
		{
			// Stops the text and check-box handlers from writing the loaded values back to the
			// job.
			save = false;

			if(editable)
			{
				this.txtClass.Text = this.jobDriver.GetJobPropertyValue("EXPORT", "Class", "CLASS");
				// SetCheckedStates turns save back on when it returns, so the Enabled assignments
				// after it run with save true. They change neither text nor check state, so
				// nothing is written.
				SetCheckedStates(editable);

				this.txtClass.Enabled = true;
				this.btnLov.Enabled = true;
				this.chkObject.Enabled = true;
				this.chkDesignPart.Enabled = true;
				this.chkElectrical.Enabled = true;
				this.chkInstrumentation.Enabled = true;
				this.chkMechanical.Enabled = true;
				this.chkProcess.Enabled = true;
			}
			else
			{
                // Clearing the text happens with save off, so the stored CLASS value is not
                // overwritten.
                this.txtClass.Text = "";
				SetCheckedStates(editable);

                this.txtClass.Enabled = false;
				this.btnLov.Enabled = false;
				this.chkObject.Enabled = false;
				this.chkDesignPart.Enabled = false;
				this.chkElectrical.Enabled = false;
				this.chkInstrumentation.Enabled = false;
				this.chkMechanical.Enabled = false;
				this.chkProcess.Enabled = false;
			}

			save = true;
		}
		#endregion

		#region private methods
		/// <summary>
		/// Construct the condition
		/// </summary>
		/// <returns>Condition</returns>
		private PlantClass ConstructCondition()
		{
			// Builds the query filter. Checked maps to "1" and Unchecked to "0", while
			// Indeterminate leaves that field unset. For example, Object Checked with DesignPart
			// Indeterminate sets Obj to "1" and leaves Art untouched.
			PlantClass condition = new PlantClass();
			condition.StdSq.SetValue(
				double.Parse(this.jobDriver.GetJobPropertyValue("EXPORT","STANDARD","STANDARD")));

			if(this.chkObject.CheckState == CheckState.Checked)
			{
				condition.Obj.SetValue("1");
			}
			else if(this.chkObject.CheckState == CheckState.Unchecked)
			{
				condition.Obj.SetValue("0");
			}

			if(this.chkDesignPart.CheckState == CheckState.Checked)
			{
				condition.Art.SetValue("1");
			}
			else if(this.chkDesignPart.CheckState == CheckState.Unchecked)
			{
				condition.Art.SetValue("0");
			}

			if(this.chkElectrical.CheckState == CheckState.Checked)
			{
				condition.Electrical.SetValue("1");
			}
			else if(this.chkElectrical.CheckState == CheckState.Unchecked)
			{
				condition.Electrical.SetValue("0");
			}

			if(this.chkInstrumentation.CheckState == CheckState.Checked)
			{
				condition.Instrument.SetValue("1");
			}
			else if(this.chkInstrumentation.CheckState == CheckState.Unchecked)
			{
				condition.Instrument.SetValue("0");
			}

			if(this.chkMechanical.CheckState == CheckState.Checked)
			{
				condition.Mechanical.SetValue("1");
			}
			else if(this.chkMechanical.CheckState == CheckState.Unchecked)
			{
				condition.Mechanical.SetValue("0");
			}

			if(this.chkProcess.CheckState == CheckState.Checked)
			{
				condition.Process.SetValue("1");
			}
			else if(this.chkProcess.CheckState == CheckState.Unchecked)
			{
				condition.Process.SetValue("0");
			}

			return condition;
		}

		/// <summary>
		/// Sets the check states
		/// </summary>
		/// <param name="editable">Is attribute editable</param>
		private void SetCheckedStates(bool editable)
		{
			// Keeps the CheckState assignments below from triggering chkBox_CheckStateChanged
			// writes.
			this.save = false;

			if(editable)
			{
				// An unrecognised or empty stored value shows as Indeterminate.
				// ConvertStrToCheckState also writes "Indeterminate" back for that key.
				this.chkObject.CheckState = ConvertStrToCheckState(jobDriver.GetJobPropertyValue("EXPORT", "Class", "Object"), "Object");
				this.chkDesignPart.CheckState = ConvertStrToCheckState(jobDriver.GetJobPropertyValue("EXPORT", "Class", "DesignPart"), "DesignPart");
				this.chkElectrical.CheckState = ConvertStrToCheckState(jobDriver.GetJobPropertyValue("EXPORT", "Class", "Electrical"), "Electrical");
				this.chkInstrumentation.CheckState = ConvertStrToCheckState(jobDriver.GetJobPropertyValue("EXPORT", "Class", "Instrumentation"), "Instrumentation");
				this.chkMechanical.CheckState = ConvertStrToCheckState(jobDriver.GetJobPropertyValue("EXPORT", "Class", "Mechanical"), "Mechanical");
				this.chkProcess.CheckState = ConvertStrToCheckState(jobDriver.GetJobPropertyValue("EXPORT", "Class", "Process"), "Process");
			}
			else
			{
				// Non-editable mode shows every filter as Indeterminate without writing anything
				// to the job.
				this.chkObject.CheckState = CheckState.Indeterminate;
				this.chkDesignPart.CheckState = CheckState.Indeterminate;
				this.chkElectrical.CheckState = CheckState.Indeterminate;
				this.chkInstrumentation.CheckState = CheckState.Indeterminate;
				this.chkMechanical.CheckState = CheckState.Indeterminate;
				this.chkProcess.CheckState = CheckState.Indeterminate;
			}

			this.save = true;
		}

		/// <summary>
		/// Converts a string to a CheckState element
		/// </summary>
		/// <param name="state">Given state</param>
		/// <param name="type">Type of check box</param>
		/// <returns>Converted state</returns>
		private CheckState ConvertStrToCheckState(string state, string type)
		{
			// Matching is exact and case-sensitive, so "checked" falls through to the
			// Indeterminate default and is rewritten.
			if(state.Equals("Checked"))
				return CheckState.Checked;
			else if(state.Equals("Unchecked"))
				return CheckState.Unchecked;
			else if(state.Equals("Indeterminate"))
				return CheckState.Indeterminate;
			else
				jobDriver.SetJobPropertyValue("EXPORT", "Class", type, "Indeterminate");
			return CheckState.Indeterminate;
		}

		#endregion
		
		private void ExportClassConfiguration_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			// Opens the help page for this control and marks the request handled.
			this.helpLinkLabel1.LoadHelpPage(this);
			hlpevent.Handled = true;
		}
	}
}
