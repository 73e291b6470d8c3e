/*
 * Edits the attribute part of a job's export settings. Two radio buttons choose between exporting
 * only the attributes used in templates and exporting by an attribute/description filter. Each
 * change is written straight into the job through SetJobPropertyValue under "EXPORT"/"Attribute",
 * but only while save is true. InitializePropertyValues loads the stored values with save off, so
 * filling the controls does not write them back, and then turns save on. JobDriver must be set
 * before InitializePropertyValues or any edit handler runs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Weltador.Application.PlantDesign;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Application.PlantDesign.CommonControls.Help;

namespace Weltador.Application.PlantDesign.Migration
{
	public class ExportAttributeConfiguration : System.Windows.Forms.UserControl
	{
        private JobDriver jobDriver;
		private System.Windows.Forms.TextBox txtAttribute;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.RadioButton rbTemplates;
		private System.Windows.Forms.RadioButton rbFilter;
		private LocalizeEngine translator;
        private System.Windows.Forms.Label labelAttribute;
        private System.Windows.Forms.Label labelDesc;
        private HelpLinkLabel helpLinkLabel1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lblInvisible;
		/// <summary>
		/// False while InitializePropertyValues fills the controls; the change handlers write to
		/// the job only when it is true.
		/// </summary>
		private bool save = false;
		public ExportAttributeConfiguration()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			helpLinkLabel1.Portlet = "Attribute";
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
            this.rbTemplates = new System.Windows.Forms.RadioButton();
            this.rbFilter = new System.Windows.Forms.RadioButton();
            this.labelAttribute = new System.Windows.Forms.Label();
            this.labelDesc = new System.Windows.Forms.Label();
            this.txtAttribute = new System.Windows.Forms.TextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.helpLinkLabel1 = new Weltador.Application.PlantDesign.CommonControls.Help.HelpLinkLabel();
            this.lblInvisible = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // rbTemplates
            // 
            this.rbTemplates.Location = new System.Drawing.Point(8, 8);
            this.rbTemplates.Name = "rbTemplates";
            this.rbTemplates.Size = new System.Drawing.Size(392, 32);
            this.rbTemplates.TabIndex = 0;
            this.rbTemplates.Text = "Export only attributes used in exported templates";
            // 
            // rbFilter
            // 
            this.rbFilter.Checked = true;
            this.rbFilter.Location = new System.Drawing.Point(8, 40);
            this.rbFilter.Name = "rbFilter";
            this.rbFilter.Size = new System.Drawing.Size(392, 32);
            this.rbFilter.TabIndex = 1;
            this.rbFilter.TabStop = true;
            this.rbFilter.Text = "Export attributes according to filter";
            this.rbFilter.CheckedChanged += new System.EventHandler(this.rbFilter_CheckedChanged);
            // 
            // labelAttribute
            // 
            this.labelAttribute.Location = new System.Drawing.Point(8, 80);
            this.labelAttribute.Name = "labelAttribute";
            this.labelAttribute.Size = new System.Drawing.Size(248, 24);
            this.labelAttribute.TabIndex = 2;
            this.labelAttribute.Text = "Attribute";
            // 
            // labelDesc
            // 
            this.labelDesc.Location = new System.Drawing.Point(8, 120);
            this.labelDesc.Name = "labelDesc";
            this.labelDesc.Size = new System.Drawing.Size(248, 24);
            this.labelDesc.TabIndex = 3;
            this.labelDesc.Text = "Description";
            // 
            // txtAttribute
            // 
            this.txtAttribute.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAttribute.Location = new System.Drawing.Point(8, 96);
            this.txtAttribute.Name = "txtAttribute";
            this.txtAttribute.Size = new System.Drawing.Size(200, 21);
            this.txtAttribute.TabIndex = 4;
            this.txtAttribute.TextChanged += new System.EventHandler(this.txtAttribute_TextChanged);
            // 
            // txtDescription
            // 
            this.txtDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDescription.Location = new System.Drawing.Point(8, 136);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(200, 21);
            this.txtDescription.TabIndex = 5;
            this.txtDescription.TextChanged += new System.EventHandler(this.txtDescription_TextChanged);
            // 
            // helpLinkLabel1
            // 
            this.helpLinkLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpLinkLabel1.Location = new System.Drawing.Point(352, 192);
            this.helpLinkLabel1.Name = "helpLinkLabel1";
            this.helpLinkLabel1.Size = new System.Drawing.Size(40, 16);
            this.helpLinkLabel1.TabIndex = 6;
            this.helpLinkLabel1.Visible = false;
            // 
            // lblInvisible
            // 
            this.lblInvisible.Location = new System.Drawing.Point(336, 40);
            this.lblInvisible.Name = "lblInvisible";
            this.lblInvisible.Size = new System.Drawing.Size(8, 23);
            this.lblInvisible.TabIndex = 0;
            // 
            // ExportAttributeConfiguration
            // 
            this.Controls.Add(this.lblInvisible);
            this.Controls.Add(this.helpLinkLabel1);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.txtAttribute);
            this.Controls.Add(this.labelDesc);
            this.Controls.Add(this.labelAttribute);
            this.Controls.Add(this.rbFilter);
            this.Controls.Add(this.rbTemplates);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ExportAttributeConfiguration";
            this.Size = new System.Drawing.Size(400, 216);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ExportAttributeConfiguration_HelpRequested);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
		#region properties
		public JobDriver JobDriver
		{
            set 
			{
				jobDriver = value;
				// Reads URL_HELP_BASE at once, so the assigned value must not be null.
				helpLinkLabel1.BaseURL = jobDriver.URL_HELP_BASE;
			}
			get
			{
				return jobDriver;
			}
		}		
		public LocalizeEngine Translator
		{
			set
			{
				translator = value;
                translator.TranslateForm("ExportAttributeConfiguration",this);
				helpLinkLabel1.Translator = translator;
			}
            get
            {
                return translator;
            }
		}
		#endregion
		#region event handling
		private void rbFilter_CheckedChanged(object sender, System.EventArgs e)
		{
			// Fires on either change, because checking Templates unchecks Filter. The filter boxes
			// are usable only under Filter, and the stored option is "Filter" or "Template".
			if (rbFilter.Checked)
			{
				txtAttribute.Enabled = true;						
				txtDescription.Enabled = true;
				if (save)
				{
					jobDriver.SetJobPropertyValue("EXPORT", "Attribute", "Option", "Filter");
				}
			}
			else
			{
				txtAttribute.Enabled = false;			
				txtDescription.Enabled = false;			
				if (save)
				{				
					jobDriver.SetJobPropertyValue("EXPORT", "Attribute", "Option",  "Template");
				}
			}
		}

		private void txtAttribute_TextChanged(object sender, System.EventArgs e)
		{
			if (save)
			{				
				// Each keystroke stores the whole current text.
				jobDriver.SetJobPropertyValue("EXPORT","Attribute","ATTRIBUTE" , txtAttribute.Text);
			}
		}

		private void txtDescription_TextChanged(object sender, System.EventArgs e)
		{
			if (save)
			{				
				jobDriver.SetJobPropertyValue("EXPORT","Attribute","ATTRIBUTE_DESC" , txtDescription.Text);
			}
		}
		public void InitializePropertyValues(bool editable, bool bTemplate)
		{
			save = false;			
			if (editable)
			{			
				string option = jobDriver.GetJobPropertyValue("EXPORT", "Attribute", "Option");
				// A stored empty option defaults to Filter and is written at once, even though
				// save is off. Any other value selects Templates.
				if (option.Equals("Filter"))
				{
					rbFilter.Checked = true;					
				}
				else if(option.Equals(""))
				{
					rbFilter.Checked = true;
					jobDriver.SetJobPropertyValue("EXPORT", "Attribute", "Option", "Filter");
				}
				else{
					rbTemplates.Checked = true;
				}
				rbFilter.Enabled = true;
				txtAttribute.Text = jobDriver.GetJobPropertyValue("EXPORT","Attribute","ATTRIBUTE");
				txtDescription.Text = jobDriver.GetJobPropertyValue("EXPORT","Attribute","ATTRIBUTE_DESC");
				// bTemplate decides whether Templates can be chosen; an already stored Template
				// option stays checked even when its button is disabled.
				if (bTemplate)
				{
					rbTemplates.Enabled = true;
				}
				else
				{
					rbTemplates.Enabled = false;
				}
			}
			else
			{
				// When not editable, both options are cleared and disabled and the boxes are
				// emptied. Save is still off, so the TextChanged handlers store nothing.
				rbTemplates.Checked = false;
				rbTemplates.Enabled = false;
				rbFilter.Checked = false;
				rbFilter.Enabled = false;
				txtAttribute.Text="";
				txtDescription.Text="";
			}
			// Only from here on do user edits reach the job.
			save = true;
		}
		#endregion
		#region helpers

		/**
		* HelpRequested event handler for the user control. Loads the current help page
		* and states that the event is handled.
		*
		* @param sender Not used.
		* @param hlpevent See .NET documentation.
		*/
		private void ExportAttributeConfiguration_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			helpLinkLabel1.LoadHelpPage(this);
			hlpevent.Handled = true;
		}
		#endregion
	}
}
