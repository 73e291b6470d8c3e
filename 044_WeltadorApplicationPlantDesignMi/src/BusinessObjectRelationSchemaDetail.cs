/*
 * Shows one business object relation schema entry as a read-only panel with a name and
 * description, a relation points list and a properties list. A LocalizeEngine comes in through the
 * Translator property, which translates the control's own captions and column headers as soon as
 * it is assigned. Initialize then fills the labels and rows, turning term keys built from each
 * item's name into display text through that same engine. Translator has to be set before
 * Initialize, because Initialize calls the engine without a null check.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Weltador.Application.PlantDesign.XmlLocalization;
using Schema = Weltador.Application.PlantDesign.Schema;


namespace Weltador.Application.PlantDesign.Migration
{
	public class BusinessObjectRelationSchemaDetail : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.ListView listViewRelationPoints;
		private System.Windows.Forms.ColumnHeader colRelationPointsName;
		private System.Windows.Forms.ColumnHeader colRelationPointsType;
		private System.Windows.Forms.ColumnHeader colCardinality;
		private System.Windows.Forms.ColumnHeader colRoleLabel;
		private System.Windows.Forms.ListView listViewProperties;
		private System.Windows.Forms.ColumnHeader colPropertiesName;
		private System.Windows.Forms.ColumnHeader colPropertiesType;
		private System.Windows.Forms.ColumnHeader colLength;
		private System.Windows.Forms.ColumnHeader colKey;
		private System.Windows.Forms.ColumnHeader colNillable;
		private System.Windows.Forms.ColumnHeader colActualType;
		private System.Windows.Forms.ColumnHeader colIsArray;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Label labelRelPts;
        private System.Windows.Forms.Label labelDesc;
        private System.Windows.Forms.Label labelProps;

		/// <summary>
		/// Holds the engine given to Translator and stays null until then, so Initialize cannot run
		/// before that assignment.
		/// </summary>
		private LocalizeEngine translator;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public BusinessObjectRelationSchemaDetail()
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
            this.listViewProperties = new System.Windows.Forms.ListView();
            this.colPropertiesName = new System.Windows.Forms.ColumnHeader();
            this.colPropertiesType = new System.Windows.Forms.ColumnHeader();
            this.colLength = new System.Windows.Forms.ColumnHeader();
            this.colKey = new System.Windows.Forms.ColumnHeader();
            this.colNillable = new System.Windows.Forms.ColumnHeader();
            this.colActualType = new System.Windows.Forms.ColumnHeader();
            this.colIsArray = new System.Windows.Forms.ColumnHeader();
            this.labelName = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.labelDesc = new System.Windows.Forms.Label();
            this.labelRelPts = new System.Windows.Forms.Label();
            this.listViewRelationPoints = new System.Windows.Forms.ListView();
            this.colRelationPointsName = new System.Windows.Forms.ColumnHeader();
            this.colRelationPointsType = new System.Windows.Forms.ColumnHeader();
            this.colCardinality = new System.Windows.Forms.ColumnHeader();
            this.colRoleLabel = new System.Windows.Forms.ColumnHeader();
            this.labelProps = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // listViewProperties
            // 
            this.listViewProperties.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.listViewProperties.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                                  this.colPropertiesName,
                                                                                                  this.colPropertiesType,
                                                                                                  this.colLength,
                                                                                                  this.colKey,
                                                                                                  this.colNillable,
                                                                                                  this.colActualType,
                                                                                                  this.colIsArray});
            this.listViewProperties.FullRowSelect = true;
            this.listViewProperties.Location = new System.Drawing.Point(0, 152);
            this.listViewProperties.Name = "listViewProperties";
            this.listViewProperties.Size = new System.Drawing.Size(624, 160);
            this.listViewProperties.TabIndex = 3;
            this.listViewProperties.UseCompatibleStateImageBehavior = false;
            this.listViewProperties.View = System.Windows.Forms.View.Details;
            // 
            // colPropertiesName
            // 
            this.colPropertiesName.Text = "Name";
            this.colPropertiesName.Width = 145;
            // 
            // colPropertiesType
            // 
            this.colPropertiesType.Text = "Type";
            this.colPropertiesType.Width = 189;
            // 
            // colLength
            // 
            this.colLength.Text = "Length";
            this.colLength.Width = 47;
            // 
            // colKey
            // 
            this.colKey.Text = "Key";
            this.colKey.Width = 53;
            // 
            // colNillable
            // 
            this.colNillable.Text = "Nillable";
            this.colNillable.Width = 52;
            // 
            // colActualType
            // 
            this.colActualType.Text = "ActualType";
            this.colActualType.Width = 74;
            // 
            // colIsArray
            // 
            this.colIsArray.Text = "IsArray";
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(0, 8);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(200, 16);
            this.labelName.TabIndex = 4;
            this.labelName.Text = "Name";
            // 
            // lblName
            // 
            this.lblName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblName.Location = new System.Drawing.Point(8, 24);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(192, 16);
            this.lblName.TabIndex = 5;
            // 
            // lblDescription
            // 
            this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblDescription.Location = new System.Drawing.Point(208, 24);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(408, 16);
            this.lblDescription.TabIndex = 7;
            // 
            // labelDesc
            // 
            this.labelDesc.Location = new System.Drawing.Point(208, 8);
            this.labelDesc.Name = "labelDesc";
            this.labelDesc.Size = new System.Drawing.Size(408, 16);
            this.labelDesc.TabIndex = 6;
            this.labelDesc.Text = "Description";
            // 
            // labelRelPts
            // 
            this.labelRelPts.Location = new System.Drawing.Point(0, 48);
            this.labelRelPts.Name = "labelRelPts";
            this.labelRelPts.Size = new System.Drawing.Size(120, 16);
            this.labelRelPts.TabIndex = 9;
            this.labelRelPts.Text = "Relation Points";
            // 
            // listViewRelationPoints
            // 
            this.listViewRelationPoints.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.listViewRelationPoints.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                                      this.colRelationPointsName,
                                                                                                      this.colRelationPointsType,
                                                                                                      this.colCardinality,
                                                                                                      this.colRoleLabel});
            this.listViewRelationPoints.FullRowSelect = true;
            this.listViewRelationPoints.Location = new System.Drawing.Point(0, 64);
            this.listViewRelationPoints.Name = "listViewRelationPoints";
            this.listViewRelationPoints.Size = new System.Drawing.Size(624, 64);
            this.listViewRelationPoints.TabIndex = 8;
            this.listViewRelationPoints.UseCompatibleStateImageBehavior = false;
            this.listViewRelationPoints.View = System.Windows.Forms.View.Details;
            // 
            // colRelationPointsName
            // 
            this.colRelationPointsName.Text = "Name";
            this.colRelationPointsName.Width = 145;
            // 
            // colRelationPointsType
            // 
            this.colRelationPointsType.Text = "Type";
            this.colRelationPointsType.Width = 189;
            // 
            // colCardinality
            // 
            this.colCardinality.Text = "Cardinality";
            this.colCardinality.Width = 95;
            // 
            // colRoleLabel
            // 
            this.colRoleLabel.Text = "Role Label";
            this.colRoleLabel.Width = 94;
            // 
            // labelProps
            // 
            this.labelProps.Location = new System.Drawing.Point(0, 136);
            this.labelProps.Name = "labelProps";
            this.labelProps.Size = new System.Drawing.Size(120, 16);
            this.labelProps.TabIndex = 10;
            this.labelProps.Text = "Properties";
            // 
            // BusinessObjectRelationSchemaDetail
            // 
            this.Controls.Add(this.labelProps);
            this.Controls.Add(this.labelRelPts);
            this.Controls.Add(this.listViewRelationPoints);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.labelDesc);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.listViewProperties);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "BusinessObjectRelationSchemaDetail";
            this.Size = new System.Drawing.Size(624, 312);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Fills the panel from one relation: one properties row per property, then one relation
        /// points row per relation point. Sub-items are added in the same order as the designer
        /// columns, so each value lands under its own header.
        /// </summary>
        public void Initialize( Schema.AIBusinessObjectRelation businessObjectRelation )
        {
            //show the main columns
            lblName.Text = translator.GetTermValue("AIBORType." + businessObjectRelation.Name);
            // The description key is the name key with a trailing D, so a relation named X gives
            // the keys AIBORType.X and AIBORType.XD.
            lblDescription.Text = translator.GetTermValue("AIBORType." + businessObjectRelation.Name + "D");

            // Clearing both lists first makes a repeated call replace the previous relation's rows
            // instead of appending to them.
            listViewProperties.Items.Clear();
            listViewRelationPoints.Items.Clear();

            ListViewItem li;

            //show its properties
            foreach ( Schema.AIProperty property in businessObjectRelation.Properties )
            {
                li = listViewProperties.Items.Add(translator.GetTermValue("AIBORType.Property." + property.Name));
                li.SubItems.Add(translator.GetTermValue("Type." + property.Type));
                li.SubItems.Add(property.Length.ToString());
                li.SubItems.Add(property.IsKey.ToString());
                li.SubItems.Add(property.IsNillable.ToString());
                // ActualType is shown untranslated, and ConvertToString turns a null value into an
                // empty cell.
                li.SubItems.Add(ConvertToString(property.ActualType));
                li.SubItems.Add(property.IsArray.ToString());
            }

            //show its relation points
            foreach ( Schema.AIBusinessObjectRelationPoint relPt in businessObjectRelation.RelationPoints )
            {
                li = listViewRelationPoints.Items.Add(translator.GetTermValue("AIBORType." + relPt.Name));
                li.SubItems.Add(translator.GetTermValue("Type." + relPt.Type));
                // Only the exact, case-sensitive value unbound is swapped for a localized term,
                // and any other cardinality is shown as stored.
                if(relPt.Cardinality.Equals("unbound"))
                {
                    li.SubItems.Add(translator.GetTermValue("AIBORType.Cardinality.unbound"));
                }
                else
                {
                    li.SubItems.Add(relPt.Cardinality);
                }

                li.SubItems.Add(translator.GetTermValue("AIBORType.RoleLabel." + relPt.RoleLabel));
            }
        }

        /// <summary>
        /// Returns an empty string for null and the input unchanged otherwise.
        /// </summary>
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
                // Captions are translated first and then the column headers of both lists, so the
                // texts shown follow the most recently assigned engine.
                translator = value;
                translator.TranslateForm("BusinessObjectRelationSchemaDetails", this);
                ArrayList arrCols = translator.TransformColumnHeaders("BORSchemaDetails.listViewRelPoints", listViewRelationPoints.Columns.Count);
                // A header list is applied only when it exists and holds exactly one text per
                // column; otherwise the designer texts stay. With four relation point columns, a
                // list of three entries is ignored, which also keeps indexes 0 to 3 in range.
                if ( arrCols != null)
                {
                    if (arrCols.Count.Equals(listViewRelationPoints.Columns.Count))
                    {
                        // Indexes follow the column order set in InitializeComponent.
                        colRelationPointsName.Text = arrCols[0].ToString();
                        colRelationPointsType.Text = arrCols[1].ToString();
                        colCardinality.Text = arrCols[2].ToString();
                        colRoleLabel.Text = arrCols[3].ToString();
                    }
                }

                arrCols = translator.TransformColumnHeaders("BORSchemaDetails.listViewProperties", listViewProperties.Columns.Count);
                if ( arrCols != null)
                {
                    // The seven property columns need exactly seven texts before any header is
                    // replaced.
                    if (arrCols.Count.Equals(listViewProperties.Columns.Count))
                    {
                        colPropertiesName.Text = arrCols[0].ToString();
                        colPropertiesType.Text = arrCols[1].ToString();
                        colLength.Text = arrCols[2].ToString();
                        colKey.Text = arrCols[3].ToString();
                        colNillable.Text = arrCols[4].ToString();
                        colActualType.Text = arrCols[5].ToString();
                        colIsArray.Text = arrCols[6].ToString();
                    }
                }
            }
        }
	}
}
