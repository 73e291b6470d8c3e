/*
 * Edits the import job's site handling: either use the integration package's site, or ignore it
 * and substitute no site, the user's default site, or a site picked from a list. Each choice is
 * stored at once through the job driver under "IMPORT"/"Site" while the save flag is set. Loading
 * code clears the flag so that restoring the controls does not write back. The constructor and
 * InitializePropertyValues both restore stored values via SetRadioButtons. Both also ask a
 * MigrationDriver built on the job driver's connection for the default site, which decides whether
 * the default-site option is enabled. The site picker fetches the allowed sites through the same
 * migration driver.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Weltador.Elredor.Data;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.Migration.BusinessObjectConfiguration;
using Weltador.Application.PlantDesign.CommonControls.Help;

namespace Weltador.Application.PlantDesign.Migration
{
	public class ImportSiteConfiguration : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.RadioButton rbUseSite;
		private System.Windows.Forms.RadioButton rbIgnoreSite;
		private System.Windows.Forms.RadioButton rbNoSite;
		private System.Windows.Forms.RadioButton rbDefaultSite;
		private System.Windows.Forms.RadioButton rbSite;
		private System.Windows.Forms.TextBox txtSite;
		private System.Windows.Forms.Button btnSite;
		private System.Windows.Forms.Label lbDefaultSite;
        
		/// <summary>
		/// Starts true, but the constructor and InitializePropertyValues clear it while loading, so
		/// restoring controls does not store values.
		/// </summary>
		private bool						save = true;

		private JobDriver					jobDriver;

		private LocalizeEngine				translator;

		private Hashtable					siteParameters;

		private MigrationDriver				migrationDriver;

		private System.Windows.Forms.GroupBox groupBoxSiteHandling;
		private System.Windows.Forms.Panel panelIgnoreSite;
		private Weltador.Application.PlantDesign.CommonControls.Help.HelpLinkLabel helpLinkLabel1;
		private System.ComponentModel.Container components = null;
        
		/// <summary>
		/// jobDriver must be non-null, because its Connection is used immediately and
		/// InitializeConfiguration reads stored values from it.
		/// </summary>
		public ImportSiteConfiguration(JobDriver jobDriver)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            
			this.jobDriver = jobDriver;
			migrationDriver = new MigrationDriver(this.jobDriver.Connection);

			InitializeConfiguration();
			helpLinkLabel1.Portlet = "Site";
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
			this.groupBoxSiteHandling = new System.Windows.Forms.GroupBox();
			this.helpLinkLabel1 = new Weltador.Application.PlantDesign.CommonControls.Help.HelpLinkLabel();
			this.panelIgnoreSite = new System.Windows.Forms.Panel();
			this.lbDefaultSite = new System.Windows.Forms.Label();
			this.rbNoSite = new System.Windows.Forms.RadioButton();
			this.rbDefaultSite = new System.Windows.Forms.RadioButton();
			this.rbSite = new System.Windows.Forms.RadioButton();
			this.txtSite = new System.Windows.Forms.TextBox();
			this.btnSite = new System.Windows.Forms.Button();
			this.rbIgnoreSite = new System.Windows.Forms.RadioButton();
			this.rbUseSite = new System.Windows.Forms.RadioButton();
			this.groupBoxSiteHandling.SuspendLayout();
			this.panelIgnoreSite.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxSiteHandling
			// 
			this.groupBoxSiteHandling.Controls.Add(this.helpLinkLabel1);
			this.groupBoxSiteHandling.Controls.Add(this.panelIgnoreSite);
			this.groupBoxSiteHandling.Controls.Add(this.rbIgnoreSite);
			this.groupBoxSiteHandling.Controls.Add(this.rbUseSite);
			this.groupBoxSiteHandling.Location = new System.Drawing.Point(8, 8);
			this.groupBoxSiteHandling.Name = "groupBoxSiteHandling";
			this.groupBoxSiteHandling.Size = new System.Drawing.Size(456, 216);
			this.groupBoxSiteHandling.TabIndex = 0;
			this.groupBoxSiteHandling.TabStop = false;
			this.groupBoxSiteHandling.Text = "Site handling for Objects and Design Parts";
			// 
			// helpLinkLabel1
			// 
			this.helpLinkLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.helpLinkLabel1.Location = new System.Drawing.Point(360, 224);
			this.helpLinkLabel1.Name = "helpLinkLabel1";
			this.helpLinkLabel1.Size = new System.Drawing.Size(40, 16);
			this.helpLinkLabel1.TabIndex = 8;
			this.helpLinkLabel1.Visible = false;
			// 
			// panelIgnoreSite
			// 
			this.panelIgnoreSite.Controls.Add(this.lbDefaultSite);
			this.panelIgnoreSite.Controls.Add(this.rbNoSite);
			this.panelIgnoreSite.Controls.Add(this.rbDefaultSite);
			this.panelIgnoreSite.Controls.Add(this.rbSite);
			this.panelIgnoreSite.Controls.Add(this.txtSite);
			this.panelIgnoreSite.Controls.Add(this.btnSite);
			this.panelIgnoreSite.Location = new System.Drawing.Point(16, 80);
			this.panelIgnoreSite.Name = "panelIgnoreSite";
			this.panelIgnoreSite.Size = new System.Drawing.Size(376, 88);
			this.panelIgnoreSite.TabIndex = 7;
			// 
			// lbDefaultSite
			// 
			this.lbDefaultSite.ForeColor = System.Drawing.Color.DarkGray;
			this.lbDefaultSite.Location = new System.Drawing.Point(168, 32);
			this.lbDefaultSite.Name = "lbDefaultSite";
			this.lbDefaultSite.Size = new System.Drawing.Size(48, 24);
			this.lbDefaultSite.TabIndex = 7;
			this.lbDefaultSite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// rbNoSite
			// 
			this.rbNoSite.Location = new System.Drawing.Point(8, 8);
			this.rbNoSite.Name = "rbNoSite";
			this.rbNoSite.Size = new System.Drawing.Size(296, 24);
			this.rbNoSite.TabIndex = 2;
			this.rbNoSite.Text = "No site";
			this.rbNoSite.CheckedChanged += new System.EventHandler(this.rbNoSite_CheckedChanged);
			// 
			// rbDefaultSite
			// 
			this.rbDefaultSite.Location = new System.Drawing.Point(8, 32);
			this.rbDefaultSite.Name = "rbDefaultSite";
			this.rbDefaultSite.Size = new System.Drawing.Size(160, 24);
			this.rbDefaultSite.TabIndex = 3;
			this.rbDefaultSite.Text = "User\'s default site:";
			this.rbDefaultSite.CheckedChanged += new System.EventHandler(this.rbDefaultSite_CheckedChanged);
			// 
			// rbSite
			// 
			this.rbSite.Location = new System.Drawing.Point(8, 56);
			this.rbSite.Name = "rbSite";
			this.rbSite.Size = new System.Drawing.Size(120, 24);
			this.rbSite.TabIndex = 4;
			this.rbSite.Text = "Site";
			this.rbSite.CheckedChanged += new System.EventHandler(this.rbSite_CheckedChanged);
			// 
			// txtSite
			// 
			this.txtSite.Location = new System.Drawing.Point(128, 56);
			this.txtSite.Name = "txtSite";
			this.txtSite.ReadOnly = true;
			this.txtSite.Size = new System.Drawing.Size(200, 21);
			this.txtSite.TabIndex = 5;
			// 
			// btnSite
			// 
			this.btnSite.Location = new System.Drawing.Point(328, 56);
			this.btnSite.Name = "btnSite";
			this.btnSite.Size = new System.Drawing.Size(24, 21);
			this.btnSite.TabIndex = 6;
			this.btnSite.Text = "...";
			this.btnSite.Click += new System.EventHandler(this.btnSite_Click);
			// 
			// rbIgnoreSite
			// 
			this.rbIgnoreSite.Location = new System.Drawing.Point(8, 48);
			this.rbIgnoreSite.Name = "rbIgnoreSite";
			this.rbIgnoreSite.Size = new System.Drawing.Size(440, 24);
			this.rbIgnoreSite.TabIndex = 1;
			this.rbIgnoreSite.Text = "Ignore site in integration package and set site to:";
			// 
			// rbUseSite
			// 
			this.rbUseSite.Location = new System.Drawing.Point(8, 24);
			this.rbUseSite.Name = "rbUseSite";
			this.rbUseSite.Size = new System.Drawing.Size(440, 24);
			this.rbUseSite.TabIndex = 0;
			this.rbUseSite.Text = "Use site in integration package";
			this.rbUseSite.CheckedChanged += new System.EventHandler(this.rbUseSite_CheckedChanged);
			// 
			// ImportSiteConfiguration
			// 
			this.Controls.Add(this.groupBoxSiteHandling);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ImportSiteConfiguration";
			this.Size = new System.Drawing.Size(480, 232);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ImportSiteConfiguration_HelpRequested);
			this.groupBoxSiteHandling.ResumeLayout(false);
			this.panelIgnoreSite.ResumeLayout(false);
			this.panelIgnoreSite.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region Event handling

		/// <summary>
		/// rbIgnoreSite has no handler of its own. Selecting it unchecks rbUseSite, whose handler
		/// then enables the ignore panel and stores "Ignore". If none of the three inner options is
		/// checked, "No site" is selected, and that change also stores "NoSite" when save is set.
		/// </summary>
		private void rbUseSite_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rbUseSite.Checked)
			{
				panelIgnoreSite.Enabled = false;
				if(save)
				{
					jobDriver.SetJobPropertyValue("IMPORT", "Site", "IntegrationPackage", "Use");
				}
			}
			else
			{
				panelIgnoreSite.Enabled = true;
				if(save)
				{
					jobDriver.SetJobPropertyValue("IMPORT", "Site", "IntegrationPackage", "Ignore");
				}	
				if(!rbNoSite.Checked && !rbDefaultSite.Checked && !rbSite.Checked)
					rbNoSite.Checked = true;
			}

		}

		private void rbNoSite_CheckedChanged(object sender, System.EventArgs e)
		{
			if(save)
			{
				jobDriver.SetJobPropertyValue("IMPORT", "Site", "IgnorePackage", "NoSite");
			}
		}

		private void rbDefaultSite_CheckedChanged(object sender, System.EventArgs e)
		{
			if(save)
			{
				jobDriver.SetJobPropertyValue("IMPORT", "Site", "IgnorePackage", "DefaultSite");
			}
		}

		/// <summary>
		/// Besides storing "Site", this handler enables the picker button only while this option is
		/// checked.
		/// </summary>
		private void rbSite_CheckedChanged(object sender, System.EventArgs e)
		{
			if(save)
			{
				jobDriver.SetJobPropertyValue("IMPORT", "Site", "IgnorePackage", "Site");
			}
			if(rbSite.Checked) 
			{
				btnSite.Enabled = true;
			} 
			else 
			{
				btnSite.Enabled = false;
			}
		}

		private void btnSite_Click(object sender, System.EventArgs e)
		{
			// The list dialog receives the translator so its texts match this control's language.
			ElredorDataTable ct = migrationDriver.ObjectDriver.GetUserAllowedSites();

			LOVDialog ld = new LOVDialog(ct, BusinessObjectType.UserAllowedSites);
			ld.Translator = translator;

			if(ld.ShowDialog() == DialogResult.OK)
			{
				siteParameters = ld.BusinessObjectParameters;
				
				// Picking the site that equals the default-site label is refused with a message.
				// In that case neither the text box nor the stored "SelectedSite" changes, and the
				// default-site option is meant for that choice.
				if(siteParameters["USER_ALLOWED_SITE"].ToString().Equals(lbDefaultSite.Text))
				{
					MessageBox.Show(translator.LoadString("TEXT_INFO_DEFAULT_SITE_USED"),
						translator.LoadString("TEXT_INFO_DEFAULT_SITE_SELECTED"),
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
					return;
				}

				txtSite.Text = siteParameters["USER_ALLOWED_SITE"].ToString();
				
				// Stored without checking save, because this runs only from a user click.
				jobDriver.SetJobPropertyValue("IMPORT", "Site", "SelectedSite", txtSite.Text);
			}
		}
		#endregion
		
		/// <summary>
		/// Help request event is handled.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="hlpevent"></param>
		private void ImportSiteConfiguration_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			// Marking the event handled stops it from passing on to parent controls.
			helpLinkLabel1.LoadHelpPage(this);
			hlpevent.Handled = true;
		}

		public void InitializePropertyValues(bool editable)
		{
			save = false;

			// Rebuilt from the current job driver's connection before the default site is fetched.
			migrationDriver = new MigrationDriver(this.jobDriver.Connection);

			GetDefaultSite();

			// Cleared first; SetRadioButtons enables it again only when the stored ignore option
			// is "Site".
			btnSite.Enabled = false;
			
			SetRadioButtons();
			
			// The stored selected site is shown whatever mode is stored, not only in "Site" mode.
			txtSite.Text = jobDriver.GetJobPropertyValue("IMPORT", "Site", "SelectedSite");

			if(editable)
			{
				groupBoxSiteHandling.Enabled = true;
			}
			else
			{
				groupBoxSiteHandling.Enabled = false;
			}
			save = true;
		}

		/// <summary>
		/// Initializing all the default values.
		/// </summary>
		private void InitializeConfiguration()
		{
			save = false;
						
			SetRadioButtons();

			GetDefaultSite();
			
			txtSite.Text = jobDriver.GetJobPropertyValue("IMPORT", "Site", "SelectedSite");

			save = true;
		}

		private void SetRadioButtons()
		{
			// Unknown values leave the buttons untouched, and an "Ignore" with an unknown
			// sub-option leaves the inner options unset. An empty value defaults to "Use" and
			// stores it directly, since save is false during loading and the handler would not
			// write it.
			string site = jobDriver.GetJobPropertyValue("IMPORT", "Site", "IntegrationPackage");
			
			if(site.Equals("Use")) 
			{
				rbUseSite.Checked = true;
			} 
			else if(site.Equals("Ignore")) 
			{
				rbIgnoreSite.Checked = true;

				string ignore = jobDriver.GetJobPropertyValue("IMPORT", "Site", "IgnorePackage");

				if(ignore.Equals("NoSite")) 
				{
					rbNoSite.Checked = true;
				} 
				else if(ignore.Equals("DefaultSite")) 
				{
					rbDefaultSite.Checked = true;
				} 
				else if(ignore.Equals("Site")) 
				{
					rbSite.Checked = true;

					btnSite.Enabled = true;
					txtSite.Text = jobDriver.GetJobPropertyValue("IMPORT", "Site", "SelectedSite");
				}
			} 
			else if(site.Equals(""))
			{
				rbUseSite.Checked = true;
				jobDriver.SetJobPropertyValue("IMPORT", "Site", "IntegrationPackage", "Use");
				btnSite.Enabled = false;
				panelIgnoreSite.Enabled = false;
			}
		}

		/// <summary>
		/// Gets the default site using datadriver
		/// </summary>
		private void GetDefaultSite() 
		{
			// An empty default site (null when the server's answer failed) shows "none" and disables the default-site option.
			migrationDriver.Translator = jobDriver.Translator;
			string defaultSite = migrationDriver.ObjectDriver.GetDefaultSite();

			if(string.IsNullOrEmpty(defaultSite)) 
			{
				lbDefaultSite.Text = "none";
				rbDefaultSite.Enabled = false;
			} 
			else 
			{
				lbDefaultSite.Text = defaultSite;
				rbDefaultSite.Enabled = true;
			}
		}

		#region Properties
		/// <summary>
		/// Setting the job driver also points the help link at its help base URL and replaces the
		/// migration driver with one on its connection, so the value must be non-null.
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
				helpLinkLabel1.BaseURL = jobDriver.URL_HELP_BASE;
				migrationDriver = new MigrationDriver(jobDriver.Connection);
			}
		}

		/// <summary>
		/// Translates this control's texts under "ImportSiteConfiguration". It also shares the
		/// translator with the help link and with later site-picker dialogs.
		/// </summary>
		public LocalizeEngine Translator
		{
			set
			{				
				translator = value;
				translator.TranslateForm("ImportSiteConfiguration", this);

				helpLinkLabel1.Translator = translator;
			}
			get
			{
				return translator;
			}			
		}		
		#endregion
	}
}
