/*
 * A user control for choosing a plant and storing that choice in a job's properties, under an
 * "EXPORT" or "IMPORT" section picked from the plugin type passed to the constructor. The host
 * must assign JobDriver and Translator before the panel is used, because the button handler and
 * InitializePropertyValues read the job through jobDriver and show messages through translator.
 * The button queries plants, filtered by the job's standard when a standard option is checked, and
 * shows them in a list dialog. The chosen plant is written back as PLANT properties, and the
 * plant's own standard may be written as well.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Data.OleDb;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.XmlLocalization;

namespace Weltador.Application.PlantDesign.Migration
{
	/// <summary>
	/// Summary description for PlantConfiguration.
	/// </summary>
	public class PlantConfiguration : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.TextBox txtPlantIdentity;
		private System.Windows.Forms.TextBox txtPlantDesc;
		private System.Windows.Forms.Button btnPlant;
        /// <summary>
        /// Supplies the database connection and the job property store, and is read and written on
        /// every click; it is null until the JobDriver property is set.
        /// </summary>
        private Weltador.Application.PlantDesign.Driver.JobDriver jobDriver;
        private Weltador.Application.PlantDesign.XmlLocalization.LocalizeEngine translator;
        /// <summary>
        /// Holds the row picked in the list dialog; it is replaced on each OK selection and keeps
        /// the previous pick if the dialog is cancelled.
        /// </summary>
        private Hashtable plantParameters;
        private ActivePluginType activePluginType;
        /// <summary>
        /// The section name used for every job property read and write here; it stays null if the
        /// plugin type is neither Export nor Import.
        /// </summary>
        private String process;
        private Weltador.Application.PlantDesign.CommonControls.Help.HelpLinkLabel helpLinkLabel1;
        private System.Windows.Forms.Label lblInvisible;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.Windows.Forms.Label labelPlantID;
		private System.Windows.Forms.Label labelDesc;
		private System.ComponentModel.Container components = null;

		public PlantConfiguration(ActivePluginType activePluginType)  
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            // This must be set before SetProcessType, which reads it to choose the process
            // section.
            this.activePluginType = activePluginType;

            SetProcessType();

            //Setting the help portlet name
            this.helpLinkLabel1.Portlet = "Plant";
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
            this.labelPlantID = new System.Windows.Forms.Label();
            this.labelDesc = new System.Windows.Forms.Label();
            this.txtPlantIdentity = new System.Windows.Forms.TextBox();
            this.txtPlantDesc = new System.Windows.Forms.TextBox();
            this.btnPlant = new System.Windows.Forms.Button();
            this.helpLinkLabel1 = new Weltador.Application.PlantDesign.CommonControls.Help.HelpLinkLabel();
            this.lblInvisible = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelPlantID
            // 
            this.labelPlantID.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPlantID.Location = new System.Drawing.Point(8, 8);
            this.labelPlantID.Name = "labelPlantID";
            this.labelPlantID.Size = new System.Drawing.Size(200, 16);
            this.labelPlantID.TabIndex = 3;
            this.labelPlantID.Text = "Plant Identity";
            // 
            // labelDesc
            // 
            this.labelDesc.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDesc.Location = new System.Drawing.Point(8, 48);
            this.labelDesc.Name = "labelDesc";
            this.labelDesc.Size = new System.Drawing.Size(200, 16);
            this.labelDesc.TabIndex = 1;
            this.labelDesc.Text = "Plant Description";
            // 
            // txtPlantIdentity
            // 
            this.txtPlantIdentity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPlantIdentity.Enabled = false;
            this.txtPlantIdentity.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPlantIdentity.Location = new System.Drawing.Point(8, 24);
            this.txtPlantIdentity.MaxLength = 20;
            this.txtPlantIdentity.Name = "txtPlantIdentity";
            this.txtPlantIdentity.ReadOnly = true;
            this.txtPlantIdentity.Size = new System.Drawing.Size(200, 21);
            this.txtPlantIdentity.TabIndex = 0;
            this.txtPlantIdentity.WordWrap = false;
            // 
            // txtPlantDesc
            // 
            this.txtPlantDesc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPlantDesc.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPlantDesc.Location = new System.Drawing.Point(8, 64);
            this.txtPlantDesc.Name = "txtPlantDesc";
            this.txtPlantDesc.ReadOnly = true;
            this.txtPlantDesc.Size = new System.Drawing.Size(200, 21);
            this.txtPlantDesc.TabIndex = 3;
            // 
            // btnPlant
            // 
            this.btnPlant.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPlant.Location = new System.Drawing.Point(214, 24);
            this.btnPlant.Name = "btnPlant";
            this.btnPlant.Size = new System.Drawing.Size(24, 20);
            this.btnPlant.TabIndex = 4;
            this.btnPlant.Text = "...";
            this.btnPlant.Click += new System.EventHandler(this.btnPlant_Click);
            // 
            // helpLinkLabel1
            // 
            this.helpLinkLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpLinkLabel1.Location = new System.Drawing.Point(400, 192);
            this.helpLinkLabel1.Name = "helpLinkLabel1";
            this.helpLinkLabel1.Size = new System.Drawing.Size(8, 16);
            this.helpLinkLabel1.TabIndex = 5;
            this.helpLinkLabel1.Visible = false;
            // 
            // lblInvisible
            // 
            this.lblInvisible.Location = new System.Drawing.Point(376, 192);
            this.lblInvisible.Name = "lblInvisible";
            this.lblInvisible.Size = new System.Drawing.Size(8, 16);
            this.lblInvisible.TabIndex = 6;
            // 
            // PlantConfiguration
            // 
            this.Controls.Add(this.lblInvisible);
            this.Controls.Add(this.helpLinkLabel1);
            this.Controls.Add(this.btnPlant);
            this.Controls.Add(this.txtPlantIdentity);
            this.Controls.Add(this.txtPlantDesc);
            this.Controls.Add(this.labelDesc);
            this.Controls.Add(this.labelPlantID);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "PlantConfiguration";
            this.Size = new System.Drawing.Size(432, 216);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PlantConfiguration_HelpRequested);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        private void btnPlant_Click(object sender, EventArgs e)
        {
            MigrationDriver migrDriver = new MigrationDriver(jobDriver.Connection);

            try
            {
                Weltador.Application.PlantDesignManagement.PlantPlantTable plantData;
                // An empty CHECKED value counts as "False". Any other text goes to bool.Parse,
                // which accepts "True" or "False" in any case and throws FormatException for
                // anything else, for example "yes".
                if (bool.Parse((jobDriver.GetJobPropertyValue(process, "ConfigStandard", "CHECKED")!="")?jobDriver.GetJobPropertyValue(process, "ConfigStandard", "CHECKED"):"False") || 
                    bool.Parse((jobDriver.GetJobPropertyValue(process, "PartStandard", "CHECKED")!="")?jobDriver.GetJobPropertyValue(process, "PartStandard", "CHECKED"):"False"))
                {
                    // This runs only when a standard option is checked; an empty or non-numeric
                    // STANDARD value throws FormatException, which the catch below reports as an
                    // invalid standard.
                    double stdValue = double.Parse((jobDriver.GetJobPropertyValue(process, "STANDARD", "STANDARD")));
                    // A null result from the filtered query becomes an empty table, so on this
                    // path the list dialog opens even with no matches.
                    plantData = (migrDriver.PlantDriver.QueryPlants(stdValue) == null ? new Weltador.Application.PlantDesignManagement.PlantPlantTable() : migrDriver.PlantDriver.QueryPlants(stdValue));
                }
                else
                {
                    // With neither standard option checked, all plants are queried; a null result
                    // here leads to the "no records" message.
                    plantData = migrDriver.PlantDriver.QueryPlants();
                }

                if (plantData != null)
                {
                    BusinessObjectConfiguration.LOVDialog plantLOV = new BusinessObjectConfiguration.LOVDialog(plantData, BusinessObjectType.Plant);
                    plantLOV.Translator = this.translator;

                    if (plantLOV.ShowDialog() == DialogResult.OK)
                    {
                        this.plantParameters = plantLOV.BusinessObjectParameters;

                        // The dialog's parameters must contain PLANT_NAME, PLANT_DESCRIPTION,
                        // PLANT and STANDARD keys; a missing key makes ToString throw a
                        // NullReferenceException, which is not caught.
                        this.txtPlantIdentity.Text = plantParameters["PLANT_NAME"].ToString();
                        this.txtPlantDesc.Text = plantParameters["PLANT_DESCRIPTION"].ToString();

                        this.jobDriver.SetJobPropertyValue(process, "PLANT", "PLANT", plantParameters["PLANT"].ToString());
                        this.jobDriver.SetJobPropertyValue(process, "PLANT", "PLANT_NAME", txtPlantIdentity.Text);
                        this.jobDriver.SetJobPropertyValue(process, "PLANT", "PLANT_DESCRIPTION", txtPlantDesc.Text);

                        // The standard is copied from the plant only when it did not drive the
                        // filter. For example, ConfigStandard "True" with STANDARD "12" skips this
                        // block, while both options unchecked runs it. These checks compare
                        // against "True" case-sensitively, unlike bool.Parse above.
                        if (!((jobDriver.GetJobPropertyValue(process, "ConfigStandard", "CHECKED").Equals("True") || jobDriver.GetJobPropertyValue(process, "PartStandard", "CHECKED").Equals("True")) && (!jobDriver.GetJobPropertyValue(process, "STANDARD", "STANDARD").Equals(""))))
                        {
                            // This looks up the selected plant's own standard so that the job's
                            // STANDARD section matches the plant that was picked.
                            Weltador.Application.PlantDesignManagement.PlantStandard stdData = migrDriver.StandardDriver.QueryStandard(plantParameters["STANDARD"].ToString());
                            jobDriver.SetJobPropertyValue(process, "STANDARD", "STANDARD", stdData.StdSq.GetValue(0.0).ToString());                            
                            this.jobDriver.SetJobPropertyValue(process, "STANDARD", "STANDARD_NAME", ((Weltador.Elredor.Data.ElredorAlphaAttribute)stdData.StdName).GetValue());
                            this.jobDriver.SetJobPropertyValue(process, "STANDARD", "STANDARD_DESCRIPTION", ((Weltador.Elredor.Data.ElredorAlphaAttribute)stdData.Denom1).GetValue());
                        }
                    }
                }
                else
                {
                    MessageBox.Show(this.translator.LoadString("TEXT_INFO_NO_RECORDS"), translator.LoadString("TEXT_INFO_CAPTION_NO_RECORDS"),
                                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                } 
            }
            catch (FormatException)
            {
                // Only format errors from bool.Parse or double.Parse are caught here; other
                // exception types propagate to the caller.
                MessageBox.Show(this, this.translator.LoadString("TEXT_INFO_INVALID_STD"), this.translator.LoadString("TEXT_INFO_SELECT_STD"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Setproceestype sets the process of object configuration depending upon the process type 
        /// i.e. Export or Import process
        /// </summary>
        private void SetProcessType()
        {
            // Any other plugin type falls to the default case, so process keeps its previous
            // value, which is null when called from the constructor.
            switch (this.activePluginType)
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
                default :
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Sets the values of controls of this Configuration Panel depending upon the 
        /// enabled or disabled state of the same for the current plant configuration.
        /// </summary>
        /// <param name="editable">True if enabled , else False</param>
        public void InitializePropertyValues(bool editable)
        {
            // When editable, the fields are reloaded from the job so the panel shows what was last
            // saved. Otherwise they are cleared and locked without changing the job properties.
            if (editable)
            {
                this.txtPlantIdentity.Text = this.jobDriver.GetJobPropertyValue(process, "PLANT", "PLANT_NAME");
                this.txtPlantIdentity.Enabled = true;
                this.txtPlantDesc.Text = this.jobDriver.GetJobPropertyValue(process, "PLANT", "PLANT_DESCRIPTION");
                this.btnPlant.Enabled = true;
            }
            else
            {
                this.txtPlantIdentity.Text = "";
                this.txtPlantIdentity.Enabled = false;
                this.txtPlantDesc.Text = "";
                this.btnPlant.Enabled = false;
            }
        }

        #region Properties

        /// <summary>
        /// JobDriver property
        /// </summary>
        public Weltador.Application.PlantDesign.Driver.JobDriver JobDriver
        {
            get
            {
                return jobDriver;
            }
            set
            {
                // The help base URL comes from the driver, so assigning null here throws before
                // the help label is configured.
                jobDriver = value;

                //Setting the help portlet url
                helpLinkLabel1.BaseURL = jobDriver.URL_HELP_BASE;
            }
        }

        /// <summary>
        /// Translator property
        /// </summary>
        public Weltador.Application.PlantDesign.XmlLocalization.LocalizeEngine Translator
        {
            get
            {
                return translator;
            }
            set
            {
                // Translating the control under the "PlantConfiguration" key relabels its child
                // controls, so it is repeated whenever a new translator is assigned.
                translator = value;
                translator.TranslateForm("PlantConfiguration", this);

                //Setting the translator for help label control
                helpLinkLabel1.Translator = translator;
            }
        }
        #endregion

        #region Help Event Handler

        /// <summary>
        /// Event handler for help request 
        /// </summary>
        private void PlantConfiguration_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            helpLinkLabel1.LoadHelpPage(this);
            // Marking the request handled stops it from bubbling up to parent controls after the
            // help page is loaded.
            hlpevent.Handled = true;
        }

        #endregion
	}
}
