/*
 * Modal dialog that lets the user filter stored jobs by eight fields and hands the matching table
 * back to the caller. The constructor builds the designer controls, sets up the help button and
 * translates the form. It then builds an editable two-column grid in code, with one row per
 * searchable field. On OK, each non-empty value becomes either an exact value on an AiimJob or,
 * when it ends in "%", a LIKE condition; the job goes to JobDriver.QueryAIIMJobs and the result is
 * exposed through Jobs. Row positions 0 to 7 are shared by MakeQueryTable, btnOK_Click and
 * ClearFields, so they must stay in step.
 */
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.AiimJobManagement;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Elredor.Data;
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Weltador.Application.PlantDesign.Migration
{
	public class QueryJob : System.Windows.Forms.Form
	{
		/// <summary>
		/// Built in MakeQueryTable rather than in InitializeComponent; row i, column 1 holds the
		/// user's filter text for field i.
		/// </summary>
		private System.Windows.Forms.DataGrid myDataGrid;
		private System.Data.DataSet myDataSet;
		private System.Data.DataTable myTable;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private JobDriver jobDriver;
		private LocalizeEngine translator;
		private Hashtable terms;
		/// <summary>
		/// Result of the last successful query; stays null until OK succeeds, and Cancel does not
		/// touch it.
		/// </summary>
		private AiimJobTable jobs;
		private Weltador.Application.PlantDesign.CommonControls.Help.HelpButton helpButton;
		private System.Windows.Forms.Label lblInvisible;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
	
		public QueryJob(JobDriver jobDriver, LocalizeEngine translator)
		{
			this.jobDriver = jobDriver;
			this.translator = translator;		
			InitializeComponent();
			// helpButton only exists once InitializeComponent has run, so its setup has to follow
			// that call.
			helpButton.Translator = translator;
			helpButton.Portlet = "JobQuery";
			helpButton.BaseURL = jobDriver.URL_HELP_BASE;
			TranslateForm();

			// Runs after TranslateForm; the grid reads its own labels and headers from the
			// translator with GetTermValue.
			MakeQueryTable();
			// Gives the OK button the initial focus rather than the grid.
			btnOK.Select();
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueryJob));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.helpButton = new Weltador.Application.PlantDesign.CommonControls.Help.HelpButton();
			this.lblInvisible = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(224, 16);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 28);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(224, 56);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 28);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// helpButton
			// 
			this.helpButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.helpButton.Location = new System.Drawing.Point(224, 96);
			this.helpButton.Name = "helpButton";
			this.helpButton.Size = new System.Drawing.Size(80, 32);
			this.helpButton.TabIndex = 2;
			// 
			// lblInvisible
			// 
			this.lblInvisible.Location = new System.Drawing.Point(256, 136);
			this.lblInvisible.Name = "lblInvisible";
			this.lblInvisible.Size = new System.Drawing.Size(8, 16);
			this.lblInvisible.TabIndex = 0;
			// 
			// QueryJob
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(320, 174);
			this.Controls.Add(this.lblInvisible);
			this.Controls.Add(this.helpButton);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "QueryJob";
			this.Text = "WELTADOR Applications - Query";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.QueryJob_HelpRequested);
			this.ResumeLayout(false);

		}
		#endregion

		private void QueryJob_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			helpButton.LoadHelpPage(this);
			// Handled is set so the F1 request is not passed on to a parent once the help page has
			// opened.
			hlpevent.Handled = true;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// The button's DialogResult of Cancel already becomes the form's result; Close ends
			// the dialog with jobs left as it was.
			this.Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Filled field by field: values set with SetValue carry an exact value, while
			// conditions added with AddCondition carry a LIKE pattern.
			AiimJob query = new AiimJob();
			ElredorSimpleCondition condition;
			try
			{
				// myDataGrid[row, 1] reads the Value column of one row; an untouched cell holds
				// DBNull, whose ToString is empty, so that field is skipped. Example: "JOB1%"
				// becomes a LIKE condition on JOB_ID, while "JOB1" is set as the exact JobId; a
				// "%" anywhere but at the end counts as part of an exact value.
				if(!myDataGrid[0,1].ToString().Equals(""))
				{
					if(myDataGrid[0,1].ToString().EndsWith("%"))
					{
						condition = new ElredorSimpleCondition(query.Columns["JOB_ID"],Weltador.Elredor.Data.ElredorConditionOperatorType.Like,myDataGrid[0,1].ToString());
						query.AddCondition(condition);
					}
					else
						query.JobId.SetValue(myDataGrid[0,1].ToString());
				}
				if(!myDataGrid[1,1].ToString().Equals(""))
				{
					if(myDataGrid[1,1].ToString().EndsWith("%"))
					{
						condition = new ElredorSimpleCondition(query.Columns["DESCRIPTION"],Weltador.Elredor.Data.ElredorConditionOperatorType.Like,myDataGrid[1,1].ToString());
						query.AddCondition(condition);
					}
					else
						query.Description.SetValue(myDataGrid[1,1].ToString());
				}
				if(!myDataGrid[2,1].ToString().Equals(""))
				{
					if(myDataGrid[2,1].ToString().EndsWith("%"))
					{
						condition = new ElredorSimpleCondition(query.Columns["DESCRIPTION_LONG"],Weltador.Elredor.Data.ElredorConditionOperatorType.Like,myDataGrid[2,1].ToString());
						query.AddCondition(condition);
					}
					else
						query.DescriptionLong.SetValue(myDataGrid[2,1].ToString());
				}
				if(!myDataGrid[3,1].ToString().Equals(""))
				{
					if(myDataGrid[3,1].ToString().EndsWith("%"))
					{
						condition = new ElredorSimpleCondition(query.Columns["CREATED_BY"],Weltador.Elredor.Data.ElredorConditionOperatorType.Like,myDataGrid[3,1].ToString());
						query.AddCondition(condition);
					}
					else
						query.CreatedBy.SetValue(myDataGrid[3,1].ToString());
				}
				if(!myDataGrid[4,1].ToString().Equals(""))
				{
					if(myDataGrid[4,1].ToString().EndsWith("%"))
					{
						condition = new ElredorSimpleCondition(query.Columns["CREATED_DAY"],Weltador.Elredor.Data.ElredorConditionOperatorType.Like,myDataGrid[4,1].ToString());
						query.AddCondition(condition);
					}
					else
						query.CreatedDay.SetValue(System.DateTime.Parse(myDataGrid[4,1].ToString()));
				}
				if(!myDataGrid[5,1].ToString().Equals(""))
				{
					if(myDataGrid[5,1].ToString().EndsWith("%"))
					{
						condition = new ElredorSimpleCondition(query.Columns["COMPANY"],Weltador.Elredor.Data.ElredorConditionOperatorType.Like,myDataGrid[5,1].ToString());
						query.AddCondition(condition);
					}
					else
						query.Company.SetValue(myDataGrid[5,1].ToString());
				}
				// Row 6 is labelled Contact; its pattern targets column CONTACT and its exact
				// value goes to query.Contract.
				if(!myDataGrid[6,1].ToString().Equals(""))
				{
					if(myDataGrid[6,1].ToString().EndsWith("%"))
					{
						condition = new ElredorSimpleCondition(query.Columns["CONTACT"],Weltador.Elredor.Data.ElredorConditionOperatorType.Like,myDataGrid[6,1].ToString());
						query.AddCondition(condition);
					}
					else
						query.Contract.SetValue(myDataGrid[6,1].ToString());
				}
				if (!myDataGrid[7,1].ToString().Equals(""))
				{
					if (myDataGrid[7,1].ToString().EndsWith("%"))
					{
						condition = new ElredorSimpleCondition(query.Columns["PLUGIN_NAME"],Weltador.Elredor.Data.ElredorConditionOperatorType.Like, myDataGrid[7,1].ToString());
						query.AddCondition(condition);
					}
					else
					{
						query.PluginName.SetValue(myDataGrid[7,1].ToString());
					}
				}
				// Only reached when every field was accepted; an exception here or above skips the
				// assignment and leaves jobs at its previous value.
				jobs = jobDriver.QueryAIIMJobs(query);

				this.Close();
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message, translator.LoadString("TEXT_ERROR_MSG"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				ClearFields();
				// The OK button has already set the form's result to OK before this handler runs;
				// resetting it to None keeps the dialog open for another try. ClearFields has just
				// emptied all eight values, not only the bad one.
				this.DialogResult = System.Windows.Forms.DialogResult.None;
			}
		}

		private void MakeQueryTable()
		{
			// Created here instead of in the designer code, so it is added to Controls at run
			// time.
			myDataGrid = new System.Windows.Forms.DataGrid();
			myDataGrid.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			myDataGrid.Location = new System.Drawing.Point(10, 10);
			myDataGrid.Size = new System.Drawing.Size(200, 160);
			myDataGrid.CaptionVisible = false;

			// Collapses the grid's first child control so it takes no space in the fixed-size
			// grid (Mono's grid keeps its scroll bars out of Controls).
			if (myDataGrid.Controls.Count > 0) myDataGrid.Controls[0].Height = 0;

			this.Controls.Add(myDataGrid);

			myDataSet = new System.Data.DataSet("QuerySet");
			myTable = new System.Data.DataTable("Items");
			DataColumn column1 = new DataColumn("Item");
			DataColumn column2 = new DataColumn("Value");
			myTable.Columns.Add(column1);
			myTable.Columns.Add(column2);

			int i;
			DataRow myRow;
			// Exactly eight rows, one per searchable field; the indices in btnOK_Click and
			// ClearFields depend on this count and order.
			for(i = 0;i < 8;i++)
			{
				myRow = myTable.NewRow();
				myTable.Rows.Add(myRow);
			}

			// Each label falls back to fixed English text when the translator returns null for its
			// key.
			myTable.Rows[0]["Item"] = (translator.GetTermValue("QueryJob.Job") != null) ? translator.GetTermValue("QueryJob.Job") : "Job";
			myTable.Rows[1]["Item"] = (translator.GetTermValue("QueryJob.Description") != null) ? translator.GetTermValue("QueryJob.Description") : "Description";
			myTable.Rows[2]["Item"] = (translator.GetTermValue("QueryJob.LongDescription") != null) ? translator.GetTermValue("QueryJob.LongDescription") : "Long Description";
			myTable.Rows[3]["Item"] = (translator.GetTermValue("QueryJob.CreatedBy") != null) ? translator.GetTermValue("QueryJob.CreatedBy") : "CreatedBy";
			myTable.Rows[4]["Item"] = (translator.GetTermValue("QueryJob.Created") != null) ? translator.GetTermValue("QueryJob.Created") : "Created";
			myTable.Rows[5]["Item"] = (translator.GetTermValue("QueryJob.Company") != null) ? translator.GetTermValue("QueryJob.Company") : "Company";
			myTable.Rows[6]["Item"] = (translator.GetTermValue("QueryJob.Contact") != null) ? translator.GetTermValue("QueryJob.Contact") : "Contact";
			myTable.Rows[7]["Item"] = (translator.GetTermValue("QueryJob.PlugIn") != null) ? translator.GetTermValue("QueryJob.PlugIn") : "Plug-in";

			myDataSet.Tables.Add(myTable);

			DataGridTableStyle myDataGridTableStyle = new DataGridTableStyle();
			// MappingName must equal the table name "Items" for the grid to apply this style.
			myDataGridTableStyle.MappingName = "Items";

			// Hide rowheaders
			myDataGridTableStyle.RowHeadersVisible = false;

			DataGridColumnStyle myTextColumn = new DataGridTextBoxColumn();
			myTextColumn.MappingName = "Item";
			myTextColumn.HeaderText = translator.GetTermValue("QueryJob.Item") != null ? translator.GetTermValue("QueryJob.Item") : "Item";
			// With the 200-pixel grid each column is (200/2)-3 = 97 pixels wide.
			myTextColumn.Width = (myDataGrid.Width/2)-3;
			myTextColumn.ReadOnly = true;
			// Shows empty cells as blank instead of the grid's null placeholder text.
			myTextColumn.NullText = "";
			myDataGridTableStyle.GridColumnStyles.Add(myTextColumn);

			DataGridColumnStyle myEditTextColumn = new DataGridTextBoxColumn();
			myEditTextColumn.MappingName = "Value";
			myEditTextColumn.HeaderText = translator.GetTermValue("QueryJob.Value") != null ? translator.GetTermValue("QueryJob.Value") : "Value";
			myEditTextColumn.Width = (myDataGrid.Width/2) -3;
			myEditTextColumn.NullText = "";
			myDataGridTableStyle.GridColumnStyles.Add(myEditTextColumn);
		
			myDataGrid.TableStyles.Add(myDataGridTableStyle);

			myDataGrid.DataSource = myDataSet;
			// DataTable.ToString returns the table name here, so the member is "Items".
			myDataGrid.DataMember = myDataSet.Tables[0].ToString();

			// Turning off AllowNew on the bound DataView stops the grid from offering a new-row
			// line, so the grid keeps exactly eight rows.
			CurrencyManager myCurrencyManager = (CurrencyManager)this.BindingContext[myDataGrid.DataSource, myDataGrid.DataMember];
			DataView myDataView = (DataView)myCurrencyManager.List;
			myDataView.AllowNew = false;
			
		}

		private void ClearFields()
		{
			// Writes an empty string into the Value cell of each of the eight rows; btnOK_Click
			// skips an empty string just as it skips an untouched cell.
			for(int i =0; i<8; i++)
			{
				myDataGrid[i,1] = "";
			}
		}

		/// <summary>
		/// Translates this form according to the languageversion that is loaded in the system.
		/// </summary>
		private void TranslateForm()
		{
			terms = translator.GetTermValuesForForm("QueryJob");
			// Works on the designer controls only; the grid is added afterwards and takes its
			// labels from GetTermValue in MakeQueryTable.
			translator.TranslateForm("QueryJob", this);
		}

		/// <summary>
		/// Read by the caller after the dialog closes; null when no query has succeeded.
		/// </summary>
		public AiimJobTable Jobs
		{
			get
			{
				return jobs;
			}
		}
	}
}
