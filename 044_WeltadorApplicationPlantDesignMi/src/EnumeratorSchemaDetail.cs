/*
 * Shows one enumerator schema entry: its localized name and description, plus a two-column list of
 * its values with their descriptions. The localization engine arrives through the Translator
 * property, which translates the control's captions and column headers when it is assigned.
 * Initialize relies on that engine for every text it shows, so Translator has to be set first.
 * Each Initialize call clears the list and then adds one row per enumeration.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Weltador.Application.PlantDesign.XmlLocalization;
using Schema=Weltador.Application.PlantDesign.Schema;


namespace Weltador.Application.PlantDesign.Migration
{
	public class EnumeratorSchemaDetail : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.ColumnHeader colValue;
		private System.Windows.Forms.ColumnHeader colDesc;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Label labelDesc;
		private System.Windows.Forms.Label labelProperties;
		private System.Windows.Forms.ListView listViewEnumerator;

		/// <summary>
		/// Stays null until Translator is assigned, and Initialize uses it without checking.
		/// </summary>
		private LocalizeEngine translator;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public EnumeratorSchemaDetail()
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
				if(components != null)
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
            this.listViewEnumerator = new System.Windows.Forms.ListView();
            this.colValue = new System.Windows.Forms.ColumnHeader();
            this.colDesc = new System.Windows.Forms.ColumnHeader();
            this.labelProperties = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.labelDesc = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // listViewEnumerator
            // 
            this.listViewEnumerator.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.listViewEnumerator.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                                 this.colValue,
                                                                                                 this.colDesc});
            this.listViewEnumerator.FullRowSelect = true;
            this.listViewEnumerator.Location = new System.Drawing.Point(0, 72);
            this.listViewEnumerator.Name = "listViewEnumerator";
            this.listViewEnumerator.Size = new System.Drawing.Size(624, 240);
            this.listViewEnumerator.TabIndex = 3;
            this.listViewEnumerator.UseCompatibleStateImageBehavior = false;
            this.listViewEnumerator.View = System.Windows.Forms.View.Details;
            // 
            // colValue
            // 
            this.colValue.Text = "Value";
            this.colValue.Width = 145;
            // 
            // colDesc
            // 
            this.colDesc.Text = "Description";
            this.colDesc.Width = 368;
            // 
            // labelProperties
            // 
            this.labelProperties.Location = new System.Drawing.Point(0, 56);
            this.labelProperties.Name = "labelProperties";
            this.labelProperties.Size = new System.Drawing.Size(216, 16);
            this.labelProperties.TabIndex = 11;
            this.labelProperties.Text = "Properties";
            // 
            // lblDescription
            // 
            this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblDescription.Location = new System.Drawing.Point(248, 24);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(368, 16);
            this.lblDescription.TabIndex = 15;
            // 
            // labelDesc
            // 
            this.labelDesc.Location = new System.Drawing.Point(248, 8);
            this.labelDesc.Name = "labelDesc";
            this.labelDesc.Size = new System.Drawing.Size(224, 16);
            this.labelDesc.TabIndex = 14;
            this.labelDesc.Text = "Description";
            // 
            // lblName
            // 
            this.lblName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblName.Location = new System.Drawing.Point(8, 24);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(232, 16);
            this.lblName.TabIndex = 13;
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(0, 8);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(240, 16);
            this.labelName.TabIndex = 12;
            this.labelName.Text = "Name";
            // 
            // EnumeratorSchemaDetail
            // 
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.labelDesc);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelProperties);
            this.Controls.Add(this.listViewEnumerator);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "EnumeratorSchemaDetail";
            this.Size = new System.Drawing.Size(624, 312);
            this.ResumeLayout(false);

        }
		#endregion


        public void Initialize( Schema.AIEnumerator enumerator )
        {
            //show the main columns
            lblName.Text = translator.GetTermValue("AIEnum." + enumerator.Name);
            // The description key appends .Desc to the name key, while the value rows append only
            // a D to theirs.
            lblDescription.Text = translator.GetTermValue("AIEnum." + enumerator.Name + ".Desc");

            // Clearing first stops rows of a previously shown enumerator from piling up.
            listViewEnumerator.Items.Clear();

            ListViewItem li;

            //show its properties
            foreach ( Schema.AIEnumeration enumeration in enumerator.Enumerations )
            {
                // This one enumerator is keyed by fixed numbers instead of by value: NUMERIC maps
                // to the terms numbered 1, and any other value, whatever it is, maps to the terms
                // numbered 2.
                if (enumerator.Name.Equals("TechnicalAttributeDefinitionType"))
                {
                    if (enumeration.Value.Equals("NUMERIC"))
                    {
                        li = listViewEnumerator.Items.Add(translator.GetTermValue("AIEnum." + enumerator.Name + ".1"));
                        li.SubItems.Add(translator.GetTermValue("AIEnum." + enumerator.Name + ".1D"));
                    }
                    else
                    {
                        li = listViewEnumerator.Items.Add(translator.GetTermValue("AIEnum." + enumerator.Name + ".2"));
                        li.SubItems.Add(translator.GetTermValue("AIEnum." + enumerator.Name + ".2D"));                        
                    }

                }
                else
                {
                    // Spaces are stripped from the value to form the key, so the value Not Set in
                    // enumerator X yields AIEnum.X.NotSet for the text and AIEnum.X.NotSetD for
                    // its description.
                    li = listViewEnumerator.Items.Add(translator.GetTermValue("AIEnum." + enumerator.Name + "." + enumeration.Value.Replace(" ", "")));
                    li.SubItems.Add(translator.GetTermValue("AIEnum." + enumerator.Name + "." + enumeration.Value.Replace(" ", "") + "D"));
                }
            }
        }

        private string ConvertToString(string sSource)
        {
            if (sSource == null)
            {
                return "";
            }
            else
            {
                return sSource;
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
                translator.TranslateForm("EnumeratorSchemaDetails", this);
                // Headers change only if the engine returns exactly two texts, one per column;
                // otherwise the designer's header texts stay.
                ArrayList arrCols = translator.TransformColumnHeaders("EnumSchemaDetails.listViewEnum", listViewEnumerator.Columns.Count);
                if ( arrCols != null )
                {
                    if (arrCols.Count.Equals(listViewEnumerator.Columns.Count))
                    {
                        colValue.Text = arrCols[0].ToString();
                        colDesc.Text = arrCols[1].ToString();
                    }
                }
			}
		}
	}
}
