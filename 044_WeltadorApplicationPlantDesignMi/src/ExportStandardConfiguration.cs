/*
 * Shows the standard selected for an export or import job and lets the user pick another from a
 * list-of-values dialog, storing the choice as job properties under the current process key. The
 * constructor maps the plugin type to that key, and the Process setter can replace it. JobDriver
 * must be assigned before InitializePropertyValues runs or the button is clicked, since both read
 * it without a null check. Picking a different standard also blanks the job's plant properties.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Weltador.Application.PlantDesign.CommonControls.Help;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.PluginManager;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Application.PlantDesign.Migration.BusinessObjectConfiguration;
using Weltador.Elredor.Data;
using Weltador.Application.PlantDesignManagement;

namespace Weltador.Application.PlantDesign.Migration
{
	public class ExportStandardConfiguration : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button buttonStandardLOV;
		private System.Windows.Forms.TextBox textBox2;
		private System.ComponentModel.Container components;
		private JobDriver jobDriver;
		private LocalizeEngine translator;
		private Hashtable standardParameters = null;
		private ActivePluginType activePluginType;
		/// <summary>
		/// Process key for every job property read or written here; "EXPORT" or "IMPORT" from
		/// SetProcessType, or whatever the Process setter assigned.
		/// </summary>
		private string process;
        private Weltador.Application.PlantDesign.CommonControls.Help.HelpLinkLabel helpLinkLabel;
        private Label lblInvisible;
        private Label labelStandard;
        private Label labelDesc;

		public ExportStandardConfiguration(ActivePluginType activePluginType)
		{

			InitializeComponent();
			this.activePluginType = activePluginType;
			// Must follow the field assignment above, because SetProcessType switches on
			// activePluginType.
			this.SetProcessType();
            this.helpLinkLabel.Portlet = "Standard";
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            this.labelStandard = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.buttonStandardLOV = new System.Windows.Forms.Button();
            this.labelDesc = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.helpLinkLabel = new Weltador.Application.PlantDesign.CommonControls.Help.HelpLinkLabel();
            this.lblInvisible = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelStandard
            // 
            this.labelStandard.Location = new System.Drawing.Point(8, 8);
            this.labelStandard.Name = "labelStandard";
            this.labelStandard.Size = new System.Drawing.Size(216, 16);
            this.labelStandard.TabIndex = 0;
            this.labelStandard.Text = "Standard";
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox1.Enabled = false;
            this.textBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(8, 24);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(200, 21);
            this.textBox1.TabIndex = 1;
            // 
            // buttonStandardLOV
            // 
            this.buttonStandardLOV.Enabled = false;
            this.buttonStandardLOV.Location = new System.Drawing.Point(208, 24);
            this.buttonStandardLOV.Name = "buttonStandardLOV";
            this.buttonStandardLOV.Size = new System.Drawing.Size(24, 20);
            this.buttonStandardLOV.TabIndex = 2;
            this.buttonStandardLOV.Text = "...";
            this.buttonStandardLOV.Click += new System.EventHandler(this.buttonStandardLOV_Click);
            // 
            // labelDesc
            // 
            this.labelDesc.Location = new System.Drawing.Point(8, 48);
            this.labelDesc.Name = "labelDesc";
            this.labelDesc.Size = new System.Drawing.Size(224, 16);
            this.labelDesc.TabIndex = 3;
            this.labelDesc.Text = "Standard Description";
            // 
            // textBox2
            // 
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox2.Location = new System.Drawing.Point(8, 64);
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(200, 21);
            this.textBox2.TabIndex = 4;
            // 
            // helpLinkLabel
            // 
            this.helpLinkLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpLinkLabel.Location = new System.Drawing.Point(384, 192);
            this.helpLinkLabel.Name = "helpLinkLabel";
            this.helpLinkLabel.Size = new System.Drawing.Size(32, 16);
            this.helpLinkLabel.TabIndex = 5;
            this.helpLinkLabel.Visible = false;
            // 
            // lblInvisible
            // 
            this.lblInvisible.Location = new System.Drawing.Point(432, 184);
            this.lblInvisible.Name = "lblInvisible";
            this.lblInvisible.Size = new System.Drawing.Size(8, 23);
            this.lblInvisible.TabIndex = 0;
            // 
            // ExportStandardConfiguration
            // 
            this.Controls.Add(this.lblInvisible);
            this.Controls.Add(this.helpLinkLabel);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.labelDesc);
            this.Controls.Add(this.buttonStandardLOV);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.labelStandard);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ExportStandardConfiguration";
            this.Size = new System.Drawing.Size(448, 216);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ExportStandardConfiguration_HelpRequested);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		private void buttonStandardLOV_Click(object sender, System.EventArgs e)
		{
			MigrationDriver migrationDriver = new MigrationDriver(jobDriver.Connection);

			// Load data from database
            PlantStandardTable standardTable = migrationDriver.StandardDriver.QueryStandards();

			// Display the dialog
            LOVDialog lovDialog = new LOVDialog(standardTable, BusinessObjectType.ConfigStandard);
			lovDialog.Translator = translator;
			if (lovDialog.ShowDialog() == DialogResult.OK)
			{
				// Get the attribute values
				standardParameters = lovDialog.BusinessObjectParameters;
				string origStandard;
				// A missing property is treated as "", so the comparison further down also works
				// the first time a standard is chosen.
				if (jobDriver.GetJobPropertyValue(process, "STANDARD", "STANDARD") != null)
					origStandard = jobDriver.GetJobPropertyValue(process, "STANDARD", "STANDARD");
				else
					origStandard = "";

				// The dialog's parameters must hold STANDARD_NAME, STANDARD_DESCRIPTION and
				// STANDARD; a missing key yields null from the Hashtable and ToString then throws.
				textBox1.Text = standardParameters["STANDARD_NAME"].ToString();
				textBox2.Text = standardParameters["STANDARD_DESCRIPTION"].ToString();
            		
				// Save standard information
				jobDriver.SetJobPropertyValue(process, "STANDARD", "STANDARD", standardParameters["STANDARD"].ToString());
				// Save standard name and description
				jobDriver.SetJobPropertyValue(process, "STANDARD", "STANDARD_NAME", textBox1.Text);
				jobDriver.SetJobPropertyValue(process, "STANDARD", "STANDARD_DESCRIPTION", textBox2.Text);
            		
				// Compares the stored code, not the name. For example, an original "A" and a pick
				// of "B" blanks the three plant values, but choosing "A" again leaves them
				// untouched.
				if (!origStandard.Equals(standardParameters["STANDARD"].ToString()))
				{
					// Must clear the parent plant selection
					jobDriver.SetJobPropertyValue(process, "PLANT", "PLANT", "");
					jobDriver.SetJobPropertyValue(process, "PLANT", "PLANT_NAME", "");
					jobDriver.SetJobPropertyValue(process, "PLANT", "PLANT_DESCRIPTION", "");
				} //if
			}
		}

		private void ExportStandardConfiguration_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			this.helpLinkLabel.LoadHelpPage(this);
			hlpevent.Handled = true;
		}

		private void SetProcessType()
		{
			// Plugin types other than Export and Import leave process unchanged, so it stays null
			// unless the Process setter assigns it.
			switch(this.activePluginType)
			{
				case ActivePluginType.Export:
				{
					this.process = "EXPORT";
					break;
				}
				case ActivePluginType.Import:
				{
					this.process = "IMPORT";
					break;
				}
			}
		}

		/// <summary>
		/// When editable, shows the saved name and description and enables the picker. Otherwise it
		/// blanks both boxes and disables the picker. textBox1 stays ReadOnly either way, so it can
		/// only change through the dialog.
		/// </summary>
		public void InitializePropertyValues(bool editable)
		{
			if (editable)
			{
				this.textBox1.Text = this.jobDriver.GetJobPropertyValue(this.process, "STANDARD", "STANDARD_NAME");
				this.textBox1.Enabled = true;
				this.textBox2.Text = this.jobDriver.GetJobPropertyValue(this.process, "STANDARD", "STANDARD_DESCRIPTION");
				this.buttonStandardLOV.Enabled = true;
			}
			else
			{
				this.textBox1.Text = "";
				this.textBox1.Enabled = false;
				this.textBox2.Text = "";
				this.buttonStandardLOV.Enabled = false;
			}
		}

		public JobDriver JobDriver
		{
			get { return jobDriver; }
			set
			{
				jobDriver = value;
                // Reads from the value immediately, so assigning null throws here.
                this.helpLinkLabel.BaseURL = jobDriver.URL_HELP_BASE;
			}
		}

		public LocalizeEngine Translator
		{
			get { return translator; }
			set { 
				translator = value;
				// Translates the control's texts at the moment of assignment, so text set
				// afterwards is not translated.
				translator.TranslateForm("ExportStandardConfiguration", this);
                helpLinkLabel.Translator = translator; 
			}
		}

		/// <summary>
		/// The process ExportStandardConfiguration is used for. Can be used when the dialog
		/// does not represent a customization but for instance is shown as Standard Details.
		/// </summary>
		public string Process
		{
			set { process = value; }
		}

	}
}
