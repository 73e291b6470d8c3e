/*
 * Edits the DESIGN_PART settings of an EXPORT job: nine text boxes each mirror one job property,
 * read and written through a JobDriver. Callers set JobDriver and Translator, then call
 * InitializePropertyValues, which fills or clears the boxes and then switches on the save flag so
 * later TextChanged events write each edit back. Four "..." buttons open a LOVDialog over rows
 * queried through a MigrationDriver on the job's connection. The chosen value either replaces the
 * selected text, is appended after a semicolon, or fills an empty box, and is then stored. When
 * the job driver reports a saved job, the design part box is reloaded, and F1 opens the help page
 * for the DesignPart portlet.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Weltador.Elredor.Data;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesignManagement;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Application.PlantDesign.CommonControls.Help;

namespace Weltador.Application.PlantDesign.Migration.BusinessObjectConfiguration
{
	public class ExportDesignPartConfiguration : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.TextBox txtDesignPart;
		private System.Windows.Forms.TextBox txtDescription3;
		private System.Windows.Forms.TextBox txtPartNo;
		private System.Windows.Forms.TextBox txtManufacturer;
		private System.Windows.Forms.TextBox txtSupplier;
		private System.Windows.Forms.TextBox txtSite;
		private System.Windows.Forms.TextBox txtDescription2;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.TextBox txtClass;

		private System.Windows.Forms.Button   btnQueryClass;
		private System.Windows.Forms.Button   btnQueryManufacturer;
		private System.Windows.Forms.Button   txtQuerySupplier;
		private System.Windows.Forms.Button   txtQuerySite;

		/// <summary>
		/// Null until the JobDriver property is set, so that setter must run before
		/// InitializePropertyValues, any button click or any saving text change.
		/// </summary>
		private JobDriver				jobDriver      = null;
		private LocalizeEngine			translator     = null;
		/// <summary>
		/// Each holds the BusinessObjectParameters of the last accepted LOVDialog for its field and
		/// is read only inside the click handler that assigns it.
		/// </summary>
		private Hashtable				classParameters, 
										manufacturerParameters, 
										supplierParameters,
										siteParameters;
		/// <summary>
		/// Gates TextValueChanged: while false, programmatic Text assignments raise TextChanged
		/// without writing anything to the job.
		/// </summary>
		private bool					save		   = false;
		private Weltador.Application.PlantDesign.CommonControls.Help.HelpLinkLabel helpLinkLabel1;
		private System.Windows.Forms.Label lblInvisible;
		private System.Windows.Forms.Label labelDesignPart;
		private System.Windows.Forms.Label labelClass;
		private System.Windows.Forms.Label labelSite;
		private System.Windows.Forms.Label labelSupplier;
		private System.Windows.Forms.Label labelManufacturer;
		private System.Windows.Forms.Label labelPartNo;
		private System.Windows.Forms.Label labelDescription3;
		private System.Windows.Forms.Label labelDescription2;
		private System.Windows.Forms.Label labelDescription;
		private System.ComponentModel.Container components = null;

		public ExportDesignPartConfiguration()
		{
			InitializeComponent();
			// Names the help topic that LoadHelpPage opens when the user presses F1 on this
			// control.
			this.helpLinkLabel1.Portlet = "DesignPart";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed disposal releases the designer's component container; the child
			// controls are disposed by the base class.
			if( disposing )
			{
				if(components != null )
					components.Dispose();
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
			this.labelDesignPart = new System.Windows.Forms.Label();
			this.labelClass = new System.Windows.Forms.Label();
			this.labelSite = new System.Windows.Forms.Label();
			this.labelSupplier = new System.Windows.Forms.Label();
			this.labelManufacturer = new System.Windows.Forms.Label();
			this.labelPartNo = new System.Windows.Forms.Label();
			this.labelDescription3 = new System.Windows.Forms.Label();
			this.labelDescription2 = new System.Windows.Forms.Label();
			this.labelDescription = new System.Windows.Forms.Label();
			this.txtDesignPart = new System.Windows.Forms.TextBox();
			this.txtDescription3 = new System.Windows.Forms.TextBox();
			this.txtPartNo = new System.Windows.Forms.TextBox();
			this.txtManufacturer = new System.Windows.Forms.TextBox();
			this.txtSupplier = new System.Windows.Forms.TextBox();
			this.txtSite = new System.Windows.Forms.TextBox();
			this.txtDescription2 = new System.Windows.Forms.TextBox();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.txtClass = new System.Windows.Forms.TextBox();
			this.btnQueryClass = new System.Windows.Forms.Button();
			this.btnQueryManufacturer = new System.Windows.Forms.Button();
			this.txtQuerySupplier = new System.Windows.Forms.Button();
			this.txtQuerySite = new System.Windows.Forms.Button();
			this.helpLinkLabel1 = new HelpLinkLabel();
			this.lblInvisible = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelDesignPart
			// 
			this.labelDesignPart.Location = new System.Drawing.Point(8, 8);
			this.labelDesignPart.Name = "labelDesignPart";
			this.labelDesignPart.Size = new System.Drawing.Size(224, 14);
			this.labelDesignPart.TabIndex = 0;
			this.labelDesignPart.Text = "Design Part ID ";
			// 
			// labelClass
			// 
			this.labelClass.Location = new System.Drawing.Point(8, 48);
			this.labelClass.Name = "labelClass";
			this.labelClass.Size = new System.Drawing.Size(224, 16);
			this.labelClass.TabIndex = 1;
			this.labelClass.Text = "Class ";
			// 
			// labelSite
			// 
			this.labelSite.Location = new System.Drawing.Point(256, 88);
			this.labelSite.Name = "labelSite";
			this.labelSite.Size = new System.Drawing.Size(224, 16);
			this.labelSite.TabIndex = 2;
			this.labelSite.Text = "Site ";
			// 
			// labelSupplier
			// 
			this.labelSupplier.Location = new System.Drawing.Point(256, 128);
			this.labelSupplier.Name = "labelSupplier";
			this.labelSupplier.Size = new System.Drawing.Size(224, 16);
			this.labelSupplier.TabIndex = 3;
			this.labelSupplier.Text = "Supplier ID ";
			// 
			// labelManufacturer
			// 
			this.labelManufacturer.Location = new System.Drawing.Point(256, 8);
			this.labelManufacturer.Name = "labelManufacturer";
			this.labelManufacturer.Size = new System.Drawing.Size(224, 16);
			this.labelManufacturer.TabIndex = 4;
			this.labelManufacturer.Text = "Manufacturer ID ";
			// 
			// labelPartNo
			// 
			this.labelPartNo.Location = new System.Drawing.Point(256, 48);
			this.labelPartNo.Name = "labelPartNo";
			this.labelPartNo.Size = new System.Drawing.Size(224, 16);
			this.labelPartNo.TabIndex = 5;
			this.labelPartNo.Text = "Part No ";
			// 
			// labelDescription3
			// 
			this.labelDescription3.Location = new System.Drawing.Point(8, 168);
			this.labelDescription3.Name = "labelDescription3";
			this.labelDescription3.Size = new System.Drawing.Size(224, 16);
			this.labelDescription3.TabIndex = 6;
			this.labelDescription3.Text = "Description 3 ";
			// 
			// labelDescription2
			// 
			this.labelDescription2.Location = new System.Drawing.Point(8, 128);
			this.labelDescription2.Name = "labelDescription2";
			this.labelDescription2.Size = new System.Drawing.Size(224, 16);
			this.labelDescription2.TabIndex = 7;
			this.labelDescription2.Text = "Description 2 ";
			// 
			// labelDescription
			// 
			this.labelDescription.Location = new System.Drawing.Point(8, 88);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new System.Drawing.Size(224, 16);
			this.labelDescription.TabIndex = 8;
			this.labelDescription.Text = "Description ";
			// 
			// txtDesignPart
			// 
			this.txtDesignPart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDesignPart.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtDesignPart.Location = new System.Drawing.Point(8, 24);
			this.txtDesignPart.MaxLength = 260;
			this.txtDesignPart.Name = "txtDesignPart";
			this.txtDesignPart.Size = new System.Drawing.Size(200, 21);
			this.txtDesignPart.TabIndex = 1;
			this.txtDesignPart.TextChanged += new System.EventHandler(this.TextValueChanged);
			// 
			// txtDescription3
			// 
			this.txtDescription3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDescription3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtDescription3.Location = new System.Drawing.Point(8, 184);
			this.txtDescription3.MaxLength = 40;
			this.txtDescription3.Name = "txtDescription3";
			this.txtDescription3.Size = new System.Drawing.Size(200, 21);
			this.txtDescription3.TabIndex = 6;
			this.txtDescription3.TextChanged += new System.EventHandler(this.TextValueChanged);
			// 
			// txtPartNo
			// 
			this.txtPartNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPartNo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtPartNo.Location = new System.Drawing.Point(256, 64);
			this.txtPartNo.MaxLength = 25;
			this.txtPartNo.Name = "txtPartNo";
			this.txtPartNo.Size = new System.Drawing.Size(200, 21);
			this.txtPartNo.TabIndex = 7;
			this.txtPartNo.TextChanged += new System.EventHandler(this.TextValueChanged);
			// 
			// txtManufacturer
			// 
			this.txtManufacturer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtManufacturer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtManufacturer.Location = new System.Drawing.Point(256, 24);
			this.txtManufacturer.MaxLength = 20;
			this.txtManufacturer.Name = "txtManufacturer";
			this.txtManufacturer.Size = new System.Drawing.Size(200, 21);
			this.txtManufacturer.TabIndex = 8;
			this.txtManufacturer.TextChanged += new System.EventHandler(this.TextValueChanged);
			// 
			// txtSupplier
			// 
			this.txtSupplier.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtSupplier.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtSupplier.Location = new System.Drawing.Point(256, 144);
			this.txtSupplier.MaxLength = 20;
			this.txtSupplier.Name = "txtSupplier";
			this.txtSupplier.Size = new System.Drawing.Size(200, 21);
			this.txtSupplier.TabIndex = 13;
			this.txtSupplier.TextChanged += new System.EventHandler(this.TextValueChanged);
			// 
			// txtSite
			// 
			this.txtSite.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtSite.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtSite.Location = new System.Drawing.Point(256, 104);
			this.txtSite.MaxLength = 5;
			this.txtSite.Name = "txtSite";
			this.txtSite.Size = new System.Drawing.Size(200, 21);
			this.txtSite.TabIndex = 14;
			this.txtSite.TextChanged += new System.EventHandler(this.TextValueChanged);
			// 
			// txtDescription2
			// 
			this.txtDescription2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDescription2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtDescription2.Location = new System.Drawing.Point(8, 144);
			this.txtDescription2.MaxLength = 40;
			this.txtDescription2.Name = "txtDescription2";
			this.txtDescription2.Size = new System.Drawing.Size(200, 21);
			this.txtDescription2.TabIndex = 5;
			this.txtDescription2.TextChanged += new System.EventHandler(this.TextValueChanged);
			// 
			// txtDescription
			// 
			this.txtDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtDescription.Location = new System.Drawing.Point(8, 104);
			this.txtDescription.MaxLength = 35;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(200, 21);
			this.txtDescription.TabIndex = 4;
			this.txtDescription.TextChanged += new System.EventHandler(this.TextValueChanged);
			// 
			// txtClass
			// 
			this.txtClass.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtClass.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtClass.Location = new System.Drawing.Point(8, 64);
			this.txtClass.MaxLength = 40;
			this.txtClass.Name = "txtClass";
			this.txtClass.Size = new System.Drawing.Size(200, 21);
			this.txtClass.TabIndex = 2;
			this.txtClass.TextChanged += new System.EventHandler(this.TextValueChanged);
			// 
			// btnQueryClass
			// 
			this.btnQueryClass.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnQueryClass.Location = new System.Drawing.Point(208, 64);
			this.btnQueryClass.Name = "btnQueryClass";
			this.btnQueryClass.Size = new System.Drawing.Size(24, 21);
			this.btnQueryClass.TabIndex = 3;
			this.btnQueryClass.Text = "...";
			this.btnQueryClass.Click += new System.EventHandler(this.btnQueryClass_Click);
			// 
			// btnQueryManufacturer
			// 
			this.btnQueryManufacturer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnQueryManufacturer.Location = new System.Drawing.Point(456, 24);
			this.btnQueryManufacturer.Name = "btnQueryManufacturer";
			this.btnQueryManufacturer.Size = new System.Drawing.Size(24, 21);
			this.btnQueryManufacturer.TabIndex = 9;
			this.btnQueryManufacturer.Text = "...";
			this.btnQueryManufacturer.Click += new System.EventHandler(this.btnQueryManufacturer_Click);
			// 
			// txtQuerySupplier
			// 
			this.txtQuerySupplier.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtQuerySupplier.Location = new System.Drawing.Point(456, 144);
			this.txtQuerySupplier.Name = "txtQuerySupplier";
			this.txtQuerySupplier.Size = new System.Drawing.Size(24, 21);
			this.txtQuerySupplier.TabIndex = 20;
			this.txtQuerySupplier.Text = "...";
			this.txtQuerySupplier.Click += new System.EventHandler(this.txtQuerySupplier_Click);
			// 
			// txtQuerySite
			// 
			this.txtQuerySite.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtQuerySite.Location = new System.Drawing.Point(456, 104);
			this.txtQuerySite.Name = "txtQuerySite";
			this.txtQuerySite.Size = new System.Drawing.Size(24, 21);
			this.txtQuerySite.TabIndex = 21;
			this.txtQuerySite.Text = "...";
			this.txtQuerySite.Click += new System.EventHandler(this.txtQuerySite_Click);
			// 
			// helpLinkLabel1
			// 
			this.helpLinkLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.helpLinkLabel1.Location = new System.Drawing.Point(448, 208);
			this.helpLinkLabel1.Name = "helpLinkLabel1";
			this.helpLinkLabel1.Size = new System.Drawing.Size(40, 16);
			this.helpLinkLabel1.TabIndex = 22;
			this.helpLinkLabel1.Visible = false;
			// 
			// lblInvisible
			// 
			this.lblInvisible.Location = new System.Drawing.Point(96, 8);
			this.lblInvisible.Name = "lblInvisible";
			this.lblInvisible.Size = new System.Drawing.Size(8, 16);
			this.lblInvisible.TabIndex = 23;
			// 
			// ExportDesignPartConfiguration
			// 
			this.Controls.Add(this.lblInvisible);
			this.Controls.Add(this.helpLinkLabel1);
			this.Controls.Add(this.txtQuerySite);
			this.Controls.Add(this.txtQuerySupplier);
			this.Controls.Add(this.btnQueryManufacturer);
			this.Controls.Add(this.btnQueryClass);
			this.Controls.Add(this.txtClass);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.txtDescription2);
			this.Controls.Add(this.txtSite);
			this.Controls.Add(this.txtSupplier);
			this.Controls.Add(this.txtManufacturer);
			this.Controls.Add(this.txtPartNo);
			this.Controls.Add(this.txtDescription3);
			this.Controls.Add(this.txtDesignPart);
			this.Controls.Add(this.labelDescription);
			this.Controls.Add(this.labelDescription2);
			this.Controls.Add(this.labelDescription3);
			this.Controls.Add(this.labelPartNo);
			this.Controls.Add(this.labelManufacturer);
			this.Controls.Add(this.labelSupplier);
			this.Controls.Add(this.labelSite);
			this.Controls.Add(this.labelClass);
			this.Controls.Add(this.labelDesignPart);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ExportDesignPartConfiguration";
			this.Size = new System.Drawing.Size(504, 232);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ExportDesignPartConfiguration_HelpRequested);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// With editable true, loads each box from its EXPORT/DESIGN_PART property and unlocks it;
		/// otherwise blanks and locks every box.
		/// </summary>
		public void InitializePropertyValues(bool editable)
		{
			// Assigning Text below raises TextChanged, and with save still true each loaded or
			// cleared value would be written straight back to the job.
			save					= false;

			if(editable == true) 
			{
				txtDesignPart.Text		= jobDriver.GetJobPropertyValue("EXPORT", "DESIGN_PART", "DESIGN_PART");
				this.txtDesignPart.ReadOnly	= false;
				txtClass.Text			= jobDriver.GetJobPropertyValue("EXPORT", "DESIGN_PART", "CLASS");
				this.txtClass.ReadOnly	= false;
				txtDescription.Text		= jobDriver.GetJobPropertyValue("EXPORT", "DESIGN_PART", "DESCRIPTION");
				this.txtDescription.ReadOnly	= false;
				txtDescription2.Text	= jobDriver.GetJobPropertyValue("EXPORT", "DESIGN_PART", "DESCRIPTION2");
				this.txtDescription2.ReadOnly	= false;
				txtDescription3.Text	= jobDriver.GetJobPropertyValue("EXPORT", "DESIGN_PART", "DESCRIPTION3");
				this.txtDescription3.ReadOnly	= false;
				txtPartNo.Text			= jobDriver.GetJobPropertyValue("EXPORT", "DESIGN_PART", "PART");
				this.txtPartNo.ReadOnly	= false;
				txtManufacturer.Text	= jobDriver.GetJobPropertyValue("EXPORT", "DESIGN_PART", "MANUFACTURER");
				this.txtManufacturer.ReadOnly	= false;
				txtSupplier.Text		= jobDriver.GetJobPropertyValue("EXPORT", "DESIGN_PART", "SUPPLIER");
				this.txtSupplier.ReadOnly	= false;
				txtSite.Text			= jobDriver.GetJobPropertyValue("EXPORT", "DESIGN_PART", "SITE");
				this.txtSite.ReadOnly	= false;
			}
			else
			{
				// Read-only mode shows empty boxes; because save is false, these blanks are not
				// stored over the job's existing values.
				this.txtDesignPart.Text	= "";
				this.txtDesignPart.ReadOnly	= true;
				this.txtClass.Text	= "";
				this.txtClass.ReadOnly	= true;
				this.txtDescription.Text	= "";
				this.txtDescription.ReadOnly	= true;
				this.txtDescription2.Text	= "";
				this.txtDescription2.ReadOnly	= true;
				this.txtDescription3.Text	= "";
				this.txtDescription3.ReadOnly	= true;
				this.txtPartNo.Text	= "";
				this.txtPartNo.ReadOnly	= true;
				this.txtManufacturer.Text	= "";
				this.txtManufacturer.ReadOnly	= true;
				this.txtSupplier.Text	= "";
				this.txtSupplier.ReadOnly	= true;
				this.txtSite.Text	= "";
				this.txtSite.ReadOnly	= true;

			}

			// From here on, every edit of a box is persisted immediately by TextValueChanged.
			save = true;
		}

		private void jobDriver_CurrentJobSaved(object sender, System.EventArgs e)
		{
			// When save is true, this assignment itself raises TextChanged, which writes the value
			// back upper-cased.
			txtDesignPart.Text = jobDriver.GetJobPropertyValue("EXPORT", "DESIGN_PART", "DESIGN_PART");
		}

		#region Button functions 

		private void btnQueryClass_Click(object sender, System.EventArgs e)
		{
			MigrationDriver migrationDriver = new MigrationDriver(jobDriver.Connection);
			try
			{
				PlantClassTable plantClassTable        = null;
				PlantClass      plantClass             = new PlantClass();
				
				// A non-numeric STANDARD value makes Double.Parse throw FormatException, which is
				// caught below and shown as a warning instead of a class list.
				double std = Double.Parse(jobDriver.GetJobPropertyValue("EXPORT", "STANDARD", "STANDARD"));
				plantClass.StdSq.SetValue(std);
				// Together with the standard, this sets the filter values on the template object
				// that QueryClass receives.
				plantClass.Art.SetValue("1");
	
				plantClassTable = migrationDriver.ClassDriver.QueryClass(plantClass);
	       
				LOVDialog LOV = new LOVDialog(plantClassTable, BusinessObjectType.Class);
				LOV.Translator = translator;
	      
				if ( LOV.ShowDialog() == DialogResult.OK )
				{
					classParameters = LOV.BusinessObjectParameters;
					// Merge rule shared by all four buttons. With text "A;B", "B" selected and "C"
					// chosen, the result is "A;C". With no selection the result is "A;B;C", and
					// with an empty box it is just "C".
					int pos;
					if (!txtClass.Text.Length.Equals(0))
					{
						if (txtClass.SelectionLength != 0)
						{
							pos = txtClass.SelectionStart;
							txtClass.Text = txtClass.Text.Remove(pos, txtClass.SelectionLength).Insert(pos, classParameters["CLASS"].ToString());
						}
						else
							txtClass.AppendText( ";" + classParameters["CLASS"].ToString());
					}
					else
						txtClass.Text = (String) classParameters["CLASS"].ToString();

					// Also stored explicitly, although the Text change above has already gone
					// through TextValueChanged when save is true.
					jobDriver.SetJobPropertyValue("EXPORT", "DESIGN_PART", "CLASS", this.txtClass.Text);
				}
			} 
			catch(FormatException )
			{
				// Both the message and the caption are looked up through the translator, so
				// Translator must be set before this button is used.
				MessageBox.Show(this, translator.LoadString("TEXT_INFO_INVALID_STD"), translator.LoadString("TEXT_INFO_SELECT_STD"), MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}

		private void btnQueryManufacturer_Click(object sender, System.EventArgs e)
		{
			MigrationDriver migrationDriver = new MigrationDriver(jobDriver.Connection);
			string strPartnoSupplierNo;
			// A filled part number limits the list to manufacturers linked to that part. Doubling
			// single quotes keeps a value such as O'B a single SQL literal ('O''B').
			if (!txtPartNo.Text.Length.Equals(0))
				strPartnoSupplierNo = "select mi.MANUFACTURER_ID, mi.NAME, mi.ASSOCIATION_NO FROM manufacturer_info mi, part_manufacturer mp where mi.MANUFACTURER_ID = mp.MANUFACTURER_NO and mp.PART_NO = '"+txtPartNo.Text.Replace("'", "''")+"'";
			else
				strPartnoSupplierNo = "select mi.MANUFACTURER_ID, mi.NAME, mi.ASSOCIATION_NO FROM manufacturer_info mi";
			// The manufacturer list comes from the raw SQL text built above rather than from a
			// template object.
			ElredorDataTable f840Table = migrationDriver.DesignPartDriver.GetManufacturers(strPartnoSupplierNo);
			LOVDialog LOV = new LOVDialog(f840Table, BusinessObjectType.ManufacturerInfo);
			LOV.Translator = translator;

			if (LOV.ShowDialog() == DialogResult.OK)
			{
				// The selected manufacturer is read from the MANUFACTURER_INFO key and merged
				// using the same rule as the class field.
				manufacturerParameters = LOV.BusinessObjectParameters;

				if (!txtManufacturer.Text.Length.Equals(0))
				{
					if (txtManufacturer.SelectionLength != 0)
					{
						int pos = txtManufacturer.SelectionStart;
						txtManufacturer.Text = txtManufacturer.Text.Remove(pos, txtManufacturer.SelectionLength).Insert(pos, manufacturerParameters["MANUFACTURER_INFO"].ToString());
					}
					else
						txtManufacturer.AppendText( ";" + manufacturerParameters["MANUFACTURER_INFO"].ToString());
				}
				else
					txtManufacturer.Text = (String) manufacturerParameters["MANUFACTURER_INFO"].ToString();

				jobDriver.SetJobPropertyValue("EXPORT", "DESIGN_PART", "MANUFACTURER", txtManufacturer.Text);
			}
		}

		private void txtQuerySupplier_Click(object sender, System.EventArgs e)
		{
			MigrationDriver migrationDriver = new MigrationDriver(jobDriver.Connection);
			// An empty SupplierInfo is passed as the query template for GetSuppliers.
			SupplierInfo supplierInfo = new SupplierInfo();
			SupplierInfoTable supplierInfoTable = migrationDriver.DesignPartDriver.GetSuppliers(supplierInfo);
			LOVDialog LOV = new LOVDialog(supplierInfoTable, BusinessObjectType.SupplierInfo);
			LOV.Translator = translator;

			if (LOV.ShowDialog() == DialogResult.OK)
			{
				supplierParameters = LOV.BusinessObjectParameters;

				if (!txtSupplier.Text.Length.Equals(0))
				{
					if (txtSupplier.SelectionLength != 0)
					{
						int pos = txtSupplier.SelectionStart;
						txtSupplier.Text = txtSupplier.Text.Remove(pos, txtSupplier.SelectionLength).Insert(pos, supplierParameters["SUPPLIER_INFO"].ToString());
					}
					else
						txtSupplier.AppendText( ";" + supplierParameters["SUPPLIER_INFO"].ToString());
				}
				else
					txtSupplier.Text = (String) supplierParameters["SUPPLIER_INFO"].ToString();

				jobDriver.SetJobPropertyValue("EXPORT", "DESIGN_PART", "SUPPLIER", txtSupplier.Text);
			}
		}

		private void txtQuerySite_Click(object sender, System.EventArgs e)
		{
			MigrationDriver migrationDriver = new MigrationDriver(jobDriver.Connection);
			// Only the sites the connected user is allowed are offered.
			ElredorDataTable siteTable = migrationDriver.ObjectDriver.GetUserAllowedSites();
			LOVDialog LOV = new LOVDialog(siteTable, BusinessObjectType.UserAllowedSites);
			LOV.Translator = translator;

			if (LOV.ShowDialog() == DialogResult.OK)
			{
				siteParameters = LOV.BusinessObjectParameters;

				if (!txtSite.Text.Length.Equals(0))
				{
					if (txtSite.SelectionLength != 0)
					{
						int pos = txtSite.SelectionStart;
						txtSite.Text = txtSite.Text.Remove(pos, txtSite.SelectionLength).Insert(pos, siteParameters["USER_ALLOWED_SITE"].ToString());
					}
					else
						txtSite.AppendText( ";" + siteParameters["USER_ALLOWED_SITE"].ToString());
				}
				else
					txtSite.Text = (String) siteParameters["USER_ALLOWED_SITE"].ToString();

				jobDriver.SetJobPropertyValue("EXPORT", "DESIGN_PART", "SITE", txtSite.Text);
			}
		}

		#endregion	// Button functions 

		/// <summary>
		/// Routes by the sender's Name string, so renaming a text box makes its edits silently stop
		/// being saved. A name matching no case is ignored.
		/// </summary>
		private void TextValueChanged(object sender, System.EventArgs e)
		{
			TextBox textBox = (TextBox) sender;

			if (save == true)
				switch (textBox.Name)
				{
					case "txtDesignPart":
						// Only the design part is upper-cased when stored: typing "ab-1" stores
						// "AB-1" while the box still shows "ab-1".
						jobDriver.SetJobPropertyValue("EXPORT", "DESIGN_PART", "DESIGN_PART", txtDesignPart.Text.ToUpper());
						break;
					case "txtClass":
						jobDriver.SetJobPropertyValue("EXPORT", "DESIGN_PART", "CLASS", txtClass.Text);
						break;
					case "txtDescription":
						jobDriver.SetJobPropertyValue("EXPORT", "DESIGN_PART", "DESCRIPTION", txtDescription.Text);
						break;
					case "txtDescription2":
						jobDriver.SetJobPropertyValue("EXPORT", "DESIGN_PART", "DESCRIPTION2", txtDescription2.Text);
						break;
					case "txtDescription3":
						jobDriver.SetJobPropertyValue("EXPORT", "DESIGN_PART", "DESCRIPTION3", txtDescription3.Text);
						break;
					case "txtPartNo":
						jobDriver.SetJobPropertyValue("EXPORT", "DESIGN_PART", "PART", txtPartNo.Text);
						break;
					case "txtManufacturer":
						jobDriver.SetJobPropertyValue("EXPORT", "DESIGN_PART", "MANUFACTURER", txtManufacturer.Text);
						break;
					case "txtSupplier":
						jobDriver.SetJobPropertyValue("EXPORT", "DESIGN_PART", "SUPPLIER", txtSupplier.Text);
						break;
					case "txtSite":
						jobDriver.SetJobPropertyValue("EXPORT", "DESIGN_PART", "SITE", txtSite.Text);
						break;
				}
		}

		/// <summary>
		/// Besides storing the driver, the setter subscribes to CurrentJobSaved and copies the help
		/// base URL into the help link.
		/// </summary>
		public JobDriver JobDriver
		{
			set
			{
				this.jobDriver = value;
				jobDriver.CurrentJobSaved += new EventHandler(jobDriver_CurrentJobSaved);
				helpLinkLabel1.BaseURL = jobDriver.URL_HELP_BASE;
			}
			get
			{
				return jobDriver;
			}
		}

		/// <summary>
		/// Setting the translator translates this control's texts under the key
		/// "ExportDesignPartConfiguration" and passes the translator on to the help link.
		/// </summary>
		public LocalizeEngine Translator
		{
			set
			{
				this.translator	= value;
				translator.TranslateForm("ExportDesignPartConfiguration", this);
				helpLinkLabel1.Translator = translator;
			}
			get
			{
				return translator;
			}
		}

		/// <summary>
		/// Opens the help page for this control. Marking the event handled stops it from bubbling
		/// up to parent controls.
		/// </summary>
		private void ExportDesignPartConfiguration_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			helpLinkLabel1.LoadHelpPage((Control) this);
			hlpevent.Handled = true; 

		}
	}
};
