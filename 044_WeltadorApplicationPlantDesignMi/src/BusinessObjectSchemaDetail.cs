/*
 * Shows one business object schema entry: its localized name and description, its format string as
 * stored, and a properties list with one row per property. The Translator property receives the
 * localization engine and translates the control's captions and column headers when it is
 * assigned. Initialize uses the same engine to turn term keys into display text, so Translator
 * must be set first. Each Initialize call clears the list, so the control can be refilled for
 * another business object.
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
	public class BusinessObjectSchemaDetail : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblFormatString;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colType;
		private System.Windows.Forms.ColumnHeader colLength;
		private System.Windows.Forms.ColumnHeader colKey;
		private System.Windows.Forms.ColumnHeader colNillable;
		private System.Windows.Forms.ColumnHeader colActualType;
        private System.Windows.Forms.ColumnHeader colIsReadOnly;
		private System.Windows.Forms.ColumnHeader colIsArray;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Label labelDesc;
		private System.Windows.Forms.Label labelProperties;
		private System.Windows.Forms.Label labelFormatStr;
        private System.Windows.Forms.ListView listViewBODetails;

		private LocalizeEngine translator;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public BusinessObjectSchemaDetail()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
        }

        protected override void Dispose(bool disposing)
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
            this.listViewBODetails = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.colLength = new System.Windows.Forms.ColumnHeader();
            this.colKey = new System.Windows.Forms.ColumnHeader();
            this.colNillable = new System.Windows.Forms.ColumnHeader();
            this.colActualType = new System.Windows.Forms.ColumnHeader();
            this.colIsArray = new System.Windows.Forms.ColumnHeader();
            this.colIsReadOnly = new System.Windows.Forms.ColumnHeader();
            this.labelProperties = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.labelDesc = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.lblFormatString = new System.Windows.Forms.Label();
            this.labelFormatStr = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // listViewBODetails
            // 
            this.listViewBODetails.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.listViewBODetails.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                                 this.colName,
                                                                                                 this.colType,
                                                                                                 this.colLength,
                                                                                                 this.colKey,
                                                                                                 this.colNillable,
                                                                                                 this.colActualType,
                                                                                                 this.colIsArray,
                                                                                                 this.colIsReadOnly});
            this.listViewBODetails.FullRowSelect = true;
            this.listViewBODetails.Location = new System.Drawing.Point(0, 96);
            this.listViewBODetails.Name = "listViewBODetails";
            this.listViewBODetails.Size = new System.Drawing.Size(696, 216);
            this.listViewBODetails.TabIndex = 3;
            this.listViewBODetails.UseCompatibleStateImageBehavior = false;
            this.listViewBODetails.View = System.Windows.Forms.View.Details;
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 145;
            // 
            // colType
            // 
            this.colType.Text = "Type";
            this.colType.Width = 164;
            // 
            // colLength
            // 
            this.colLength.Text = "Length";
            this.colLength.Width = 38;
            // 
            // colKey
            // 
            this.colKey.Text = "Key";
            this.colKey.Width = 33;
            // 
            // colNillable
            // 
            this.colNillable.Text = "Nillable";
            this.colNillable.Width = 38;
            // 
            // colActualType
            // 
            this.colActualType.Text = "ActualType";
            this.colActualType.Width = 69;
            // 
            // colIsArray
            // 
            this.colIsArray.Text = "IsArray";
            this.colIsArray.Width = 44;
            // 
            // colIsReadOnly
            // 
            this.colIsReadOnly.Text = "IsReadOnly";
            // 
            // labelProperties
            // 
            this.labelProperties.Location = new System.Drawing.Point(0, 80);
            this.labelProperties.Name = "labelProperties";
            this.labelProperties.Size = new System.Drawing.Size(280, 16);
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
            this.lblDescription.Size = new System.Drawing.Size(440, 16);
            this.lblDescription.TabIndex = 15;
            // 
            // labelDesc
            // 
            this.labelDesc.Location = new System.Drawing.Point(248, 8);
            this.labelDesc.Name = "labelDesc";
            this.labelDesc.Size = new System.Drawing.Size(440, 16);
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
            // lblFormatString
            // 
            this.lblFormatString.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.lblFormatString.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblFormatString.Location = new System.Drawing.Point(8, 56);
            this.lblFormatString.Name = "lblFormatString";
            this.lblFormatString.Size = new System.Drawing.Size(680, 16);
            this.lblFormatString.TabIndex = 17;
            // 
            // labelFormatStr
            // 
            this.labelFormatStr.Location = new System.Drawing.Point(0, 40);
            this.labelFormatStr.Name = "labelFormatStr";
            this.labelFormatStr.Size = new System.Drawing.Size(288, 16);
            this.labelFormatStr.TabIndex = 16;
            this.labelFormatStr.Text = "Format string";
            // 
            // BusinessObjectSchemaDetail
            // 
            this.Controls.Add(this.lblFormatString);
            this.Controls.Add(this.labelFormatStr);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.labelDesc);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelProperties);
            this.Controls.Add(this.listViewBODetails);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "BusinessObjectSchemaDetail";
            this.Size = new System.Drawing.Size(696, 312);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Builds each row's cells in the designer's column order, ending with IsReadOnly. Adding
        /// or moving a column in InitializeComponent therefore needs the matching sub-item moved
        /// here, and the matching index moved in the Translator setter.
        /// </summary>
        public void Initialize( Schema.AIBusinessObject businessObject )
        {
            //show the main columns
            lblName.Text = translator.GetTermValue("AIBOType." + businessObject.Name);
            lblDescription.Text = translator.GetTermValue("AIBOType." + businessObject.Name + "D");
            // The format string is shown without translation.
            lblFormatString.Text = businessObject.FormatString;

            listViewBODetails.Items.Clear();

            ListViewItem li;
            string sTermCode;
            //show its properties
            foreach (Schema.AIProperty property in businessObject.Properties)
            {
                // Property term keys have no prefix; they are the object name and property name
                // joined by a dot, cut to 50 characters. For example, a 30-character name plus the
                // dot plus a 25-character property gives 56 characters, and the last 6 are
                // dropped.
                sTermCode = businessObject.Name + "." + property.Name;
                if (sTermCode.Length > 50)
                {
                    sTermCode = sTermCode.Substring(0, 50);
                }
                li = listViewBODetails.Items.Add(translator.GetTermValue(sTermCode));
                li.SubItems.Add(translator.GetTermValue("Type." + property.Type));
                li.SubItems.Add(property.Length.ToString());
                li.SubItems.Add(property.IsKey.ToString());
                li.SubItems.Add(property.IsNillable.ToString());
                // ActualType is looked up as a Type term, and ConvertToString turns a null lookup
                // result into an empty cell.
                li.SubItems.Add(ConvertToString(translator.GetTermValue("Type." + property.ActualType)));
                li.SubItems.Add(property.IsArray.ToString());
                li.SubItems.Add(property.IsReadOnly.ToString());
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
                translator.TranslateForm("BusinessObjectSchemaDetails", this);
                // Headers are replaced only when the engine returns exactly eight texts, one per
                // column, which keeps indexes 0 to 7 in range; otherwise the designer texts
                // remain.
                ArrayList arrCols = translator.TransformColumnHeaders("BOSchemaDetails.listViewBODetails", listViewBODetails.Columns.Count);
                if ( arrCols != null )
                {
                    if (arrCols.Count.Equals(listViewBODetails.Columns.Count))
                    {
                        colName.Text = arrCols[0].ToString();
                        colType.Text = arrCols[1].ToString();
                        colLength.Text = arrCols[2].ToString();
                        colKey.Text = arrCols[3].ToString();
                        colNillable.Text = arrCols[4].ToString();
                        colActualType.Text = arrCols[5].ToString();
                        colIsArray.Text = arrCols[6].ToString();
                        colIsReadOnly.Text = arrCols[7].ToString();
                    }
                }
			}
		}
	}
}
