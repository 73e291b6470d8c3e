/*
 * Edits the technical-class filter of an export job: two free-text boxes hold the class list and
 * its description, and a list-of-values dialog can insert a chosen class. Values are always stored
 * under the fixed "EXPORT" / "TechnicalClass" keys. Typed changes are written through as they
 * happen, but only while the save flag is set. InitializePropertyValues sets that flag, and
 * JobDriver must be assigned before it or the button is used.
 */
using System;
using System.Windows.Forms;
using Weltador.Application.PlantDesign.CommonControls.Help;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Application.PlantDesign.Migration.BusinessObjectConfiguration;
using System.Collections;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Application.PlantDesignManagement;

namespace Weltador.Application.PlantDesign.Migration
{
	public class ExportTechnicalClassConfiguration : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.TextBox txtTechnicalClass;
		private System.Windows.Forms.TextBox txtDescription;
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Button btnLOV;
		private JobDriver jobDriver;
		private LocalizeEngine translator;
		Hashtable techClassParameters = null;
		private Weltador.Application.PlantDesign.CommonControls.Help.HelpLinkLabel helpLinkLabel1;
		/// <summary>
		/// Guards the TextChanged handlers. Assigning Text in code also raises TextChanged, so the
		/// flag is lowered while values are loaded, which keeps loading (or blanking) from writing
		/// back. It stays false until InitializePropertyValues first runs.
		/// </summary>
		private bool save = false;
        private Label lblInvisible;
        private Label labelTechClass;
        private Label labelDesc;

		public ExportTechnicalClassConfiguration()
		{
			InitializeComponent();
            this.helpLinkLabel1.Portlet = "TechnicalClass";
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
            this.labelTechClass = new System.Windows.Forms.Label();
            this.labelDesc = new System.Windows.Forms.Label();
            this.txtTechnicalClass = new System.Windows.Forms.TextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.btnLOV = new System.Windows.Forms.Button();
            this.helpLinkLabel1 = new Weltador.Application.PlantDesign.CommonControls.Help.HelpLinkLabel();
            this.lblInvisible = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelTechClass
            // 
            this.labelTechClass.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTechClass.Location = new System.Drawing.Point(8, 8);
            this.labelTechClass.Name = "labelTechClass";
            this.labelTechClass.Size = new System.Drawing.Size(192, 28);
            this.labelTechClass.TabIndex = 0;
            this.labelTechClass.Text = "Technical Class";
            // 
            // labelDesc
            // 
            this.labelDesc.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDesc.Location = new System.Drawing.Point(8, 48);
            this.labelDesc.Name = "labelDesc";
            this.labelDesc.Size = new System.Drawing.Size(192, 21);
            this.labelDesc.TabIndex = 1;
            this.labelDesc.Text = "Description";
            // 
            // txtTechnicalClass
            // 
            this.txtTechnicalClass.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTechnicalClass.Location = new System.Drawing.Point(8, 23);
            this.txtTechnicalClass.Name = "txtTechnicalClass";
            this.txtTechnicalClass.Size = new System.Drawing.Size(200, 21);
            this.txtTechnicalClass.TabIndex = 2;
            this.txtTechnicalClass.TextChanged += new System.EventHandler(this.txtTechnicalClass_TextChanged);
            // 
            // txtDescription
            // 
            this.txtDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDescription.Location = new System.Drawing.Point(8, 64);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(200, 21);
            this.txtDescription.TabIndex = 3;
            this.txtDescription.TextChanged += new System.EventHandler(this.txtDescription_TextChanged);
            // 
            // btnLOV
            // 
            this.btnLOV.Location = new System.Drawing.Point(208, 24);
            this.btnLOV.Name = "btnLOV";
            this.btnLOV.Size = new System.Drawing.Size(24, 21);
            this.btnLOV.TabIndex = 4;
            this.btnLOV.Text = "...";
            this.btnLOV.Click += new System.EventHandler(this.btnLOV_Click);
            // 
            // helpLinkLabel1
            // 
            this.helpLinkLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpLinkLabel1.Location = new System.Drawing.Point(352, 184);
            this.helpLinkLabel1.Name = "helpLinkLabel1";
            this.helpLinkLabel1.Size = new System.Drawing.Size(40, 16);
            this.helpLinkLabel1.TabIndex = 5;
            this.helpLinkLabel1.Visible = false;
            // 
            // lblInvisible
            // 
            this.lblInvisible.Location = new System.Drawing.Point(408, 192);
            this.lblInvisible.Name = "lblInvisible";
            this.lblInvisible.Size = new System.Drawing.Size(8, 16);
            this.lblInvisible.TabIndex = 6;
            // 
            // ExportTechnicalClassConfiguration
            // 
            this.Controls.Add(this.lblInvisible);
            this.Controls.Add(this.helpLinkLabel1);
            this.Controls.Add(this.btnLOV);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.txtTechnicalClass);
            this.Controls.Add(this.labelDesc);
            this.Controls.Add(this.labelTechClass);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ExportTechnicalClassConfiguration";
            this.Size = new System.Drawing.Size(424, 216);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ExportTechnicalClassConfiguration_HelpRequested);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		private void btnLOV_Click(object sender, System.EventArgs e)
		{
			MigrationDriver migrationDriver = new MigrationDriver(jobDriver.Connection);

			// Load data from database
            PlantTechnicalClassTable techClassTable = migrationDriver.TechnicalClassDefinitionDriver.QueryTechnicalClasses();

			// Display the dialog
			LOVDialog lovDialog = new LOVDialog(techClassTable, BusinessObjectType.TechnicalClass);
			lovDialog.Translator = translator;
			if (lovDialog.ShowDialog() == DialogResult.OK)
			{
				// Get the attribute values
				techClassParameters = lovDialog.BusinessObjectParameters;

				// Three cases. An empty box gets the chosen class. A selection is replaced by it.
				// Otherwise the class is appended after a ";". For example, "A" with nothing
				// selected becomes "A;B". "A;C" with "C" selected (start 2, length 1) becomes
				// "A;B".
				int txtTechnicalCalssTxtLength = txtTechnicalClass.Text.Length;
				if (txtTechnicalCalssTxtLength.Equals(0))
				{
					txtTechnicalClass.Text = techClassParameters["TECHNICAL_CLASS"].ToString();
				} //if
				else 
				{					
					int techcalssLen = txtTechnicalClass.SelectedText.Length;
					if (!techcalssLen.Equals(0))
					{
						int selectPos = txtTechnicalClass.SelectionStart;
						
						txtTechnicalClass.Text = txtTechnicalClass.Text.Remove(selectPos,txtTechnicalClass.SelectionLength).Insert(selectPos,techClassParameters["TECHNICAL_CLASS"].ToString());

					} //if
					else 
					{
						txtTechnicalClass.Text = txtTechnicalClass.Text + ";" + techClassParameters["TECHNICAL_CLASS"].ToString(); 
					} //else
				} //else
						

                // Stores both values directly, so the description is saved with the class list
                // even when it was not edited.
                this.jobDriver.SetJobPropertyValue("EXPORT", "TechnicalClass", "TECHNICAL CLASS", txtTechnicalClass.Text);
				this.jobDriver.SetJobPropertyValue("EXPORT", "TechnicalClass", "TECH CLASS DESC", txtDescription.Text);
			}
		}

		private void txtTechnicalClass_TextChanged(object sender, System.EventArgs e)
		{
			// Writes on every keystroke once save is true, so the stored value always tracks the
			// box.
			if (save)
				jobDriver.SetJobPropertyValue("EXPORT", "TechnicalClass", "TECHNICAL CLASS", txtTechnicalClass.Text);
		}

		private void txtDescription_TextChanged(object sender, System.EventArgs e)
		{
			if (save)
				jobDriver.SetJobPropertyValue("EXPORT", "TechnicalClass", "TECH CLASS DESC", txtDescription.Text);
		}

		private void ExportTechnicalClassConfiguration_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			this.helpLinkLabel1.LoadHelpPage(this);
			hlpevent.Handled = true;
		}


		public void InitializePropertyValues(bool editable)
		{
			// Lowered first and raised only at the end, so the Text assignments in between are not
			// written back.
			save = false;
			if (editable)
			{
				this.txtTechnicalClass.Text = this.jobDriver.GetJobPropertyValue("EXPORT", "TechnicalClass", "TECHNICAL CLASS");
				this.txtDescription.Text = this.jobDriver.GetJobPropertyValue("EXPORT", "TechnicalClass", "TECH CLASS DESC");
				this.txtTechnicalClass.Enabled = true;
				this.txtDescription.Enabled = true;
				this.btnLOV.Enabled = true;
			}
			else
			{
				this.txtTechnicalClass.Text = "";
				this.txtDescription.Text = "";
				this.txtTechnicalClass.Enabled = false;
				this.txtDescription.Enabled = false;
				this.btnLOV.Enabled = false;
			}
			save = true;
		}

		public JobDriver JobDriver
		{
			get { return jobDriver; }
			set 
			{
				jobDriver = value;
                // Dereferences the value immediately, so a null JobDriver throws here.
                this.helpLinkLabel1.BaseURL = jobDriver.URL_HELP_BASE;
			}
		}

		public LocalizeEngine Translator
		{
			get { return translator; }
			set
			{
				translator = value;
                // The form is translated on assignment, and the help label gets the same engine.
                translator.TranslateForm("ExportTechnicalClassConfiguration", this);                
                helpLinkLabel1.Translator = translator;
				
			}
		}
	}
}
