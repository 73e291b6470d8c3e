/*
 * Shows a modal dialog where the user picks one function parameter from a detailed list. The
 * constructor stores the item id and the advanced-only flag, builds the controls, adds six columns
 * and then fills the list in two groups: the sorted system simple functions, unless advanced-only
 * is set, and the sorted functions of the given fact or dimension item. The Select button or a
 * double-click stores the selected row's tagged FunctionParameter and closes with OK. Callers read
 * SelectedFunction after the dialog returns.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Weltador.Application.ExcelReporter.Properties;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.ContainerObjects;

namespace Weltador.Application.ExcelReporter.CommonControls
{
	/// <summary>
	///  Implements a form that lists all defined FunctionParameters, used when we want to add a formula for a 
	/// cell.
	/// </summary>
	public class ListParameterFunctions : Form
	{
		/// <summary>
		/// Stays null on Cancel, and also on OK when no row was selected.
		/// </summary>
		private FunctionParameter selectedFunction;
		private string metaDataItemId;
        /// <summary>
        /// When true, the simple-functions group is still created but left empty.
        /// </summary>
        private bool showAdvancedOnly;
		private IContainer components;
		private Panel panel1;
		private ListView listViewFunctionParameters;
		private Panel panelBottom;
		private Button buttonSelect;
		private Button buttonCancel;

		
		/// <summary>
		/// May be null even after an OK result, because PrepareSelection only assigns when a row is
		/// selected.
		/// </summary>
		internal FunctionParameter SelectedFunction
		{
			get { return selectedFunction; }
		}

        /// <summary>
        /// Constructor of the class.
        /// </summary>
        /// <param name="metaDataItemId">Item ID</param>
        /// <param name="showAdvancedOnly">If true shows the avanced functions.</param>
		public ListParameterFunctions( string metaDataItemId, bool showAdvancedOnly )
		{
			// Both fields must be set before PopulateList reads them, and InitializeComponent must
			// run before AddColumns because it creates the ListView.
			this.metaDataItemId = metaDataItemId;
            this.showAdvancedOnly = showAdvancedOnly;
			InitializeComponent();
			AddColumns();
			PopulateList();
		}
		
		/// <summary>
		/// Adds columns to the list.
		/// </summary>
		private void AddColumns()
		{
			// Width -2 makes each column size itself to its header text. The six columns match the
			// six sub-item strings built in AddParameterToList.
			listViewFunctionParameters.Columns.Add(Resources.MSGFNCTIONTYPE, -2, HorizontalAlignment.Left);
			listViewFunctionParameters.Columns.Add(Resources.MSGFUNCTIONID, -2, HorizontalAlignment.Left);
			listViewFunctionParameters.Columns.Add(Resources.MSGLOVCOLUMN2HEADING, -2, HorizontalAlignment.Left);
			listViewFunctionParameters.Columns.Add(Resources.MSGDATATYPE, -2, HorizontalAlignment.Left);
			listViewFunctionParameters.Columns.Add(Resources.MSGSYNTAX, -2, HorizontalAlignment.Left);
			listViewFunctionParameters.Columns.Add(Resources.MSGDATAITEM, -2, HorizontalAlignment.Left);
		}
		
		/// <summary>
		/// Populates the list.
		/// </summary>
		private void PopulateList()
		{
			listViewFunctionParameters.Items.Clear();
			
			// add the system level parameter functions

			ListViewGroup generalFunctionsGroup = new ListViewGroup(Resources.MGSSIMPLEFNCTIONS, HorizontalAlignment.Left);
			// Added unconditionally, so the group header exists even when the advanced-only flag
			// keeps it empty.
			listViewFunctionParameters.Groups.Add(generalFunctionsGroup);

            if (!showAdvancedOnly)
            {
                // add the system level parameter functions

                ArrayList generalFunctionsList = new ArrayList(BrSystemTemplate.Instance.AllSimpleFunctions);
                // Sorting a copy orders the rows by the elements' own comparison without
                // reordering the template's collection.
                generalFunctionsList.Sort();

                foreach (FunctionParameter fn in generalFunctionsList)
                {
                    AddParameterToList(fn, generalFunctionsGroup);
                }
            }
            
			// add the function list defined for the item
			
			if (metaDataItemId != null)
			{
                ListViewGroup advancedFunctionsGroup = new ListViewGroup(Resources.MSGADVANCEDFUNCTIONS, HorizontalAlignment.Left);
				listViewFunctionParameters.Groups.Add(advancedFunctionsGroup);	
						
				// An unknown id, or an item that is neither a fact nor a dimension, leaves the
				// advanced group empty.
				MetaDataItem item = BrSystemTemplate.Instance.GetMetaDataItem(metaDataItemId);
				if (item != null)
				{
					if (item is FactItem)
					{
						ArrayList advancedFunctionsList = new ArrayList(((FactItem)item).ParameterFunctions);
						advancedFunctionsList.Sort();
								
						foreach (FunctionParameter fn in advancedFunctionsList)
						{
							AddParameterToList(fn, advancedFunctionsGroup);
						}
					}
					else if (item is DimensionItem)
					{
						ArrayList advancedFunctionsList = new ArrayList(((DimensionItem)item).ParameterFunctions);
						advancedFunctionsList.Sort();
								
						foreach (FunctionParameter fn in advancedFunctionsList)
						{
							AddParameterToList(fn, advancedFunctionsGroup);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Adds a <c>FunctionParameter</c> to the <c>ListView</c>.
		/// </summary>
		private void AddParameterToList(FunctionParameter fn, ListViewGroup group)
		{
            // The trailing empty string fills the last column, so every row has one entry per
            // column.
            ListViewItem item = new ListViewItem(
                new string[]{FunctionParameter.GetFunctionParamTypeToString(fn.FunctionType),
									fn.FunctionId, fn.Description,
									fn.DataType, fn.Syntax, ""});
			item.Group = group;
			// The Tag carries the FunctionParameter itself, so a selection can be returned without
			// looking it up again.
			item.Tag = fn;
			
			listViewFunctionParameters.Items.Add(item);
		}
		
		/// <summary>
		/// Prepares the selected <c>FunctionParameter</c> for return value
		/// </summary>
		private void PrepareSelection()
		{
			if (listViewFunctionParameters.SelectedItems.Count > 0)
			{
				// MultiSelect is off in InitializeComponent, so index 0 is the only possible
				// selection.
				selectedFunction = (FunctionParameter) listViewFunctionParameters.SelectedItems[0].Tag;
			}
		}
		
        /// <summary>
        /// Executes the click event for select button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void buttonSelect_Click(object sender, EventArgs e)
		{
			PrepareSelection();
			// Assigning DialogResult on a modal form ends ShowDialog, and the caller receives OK.
			DialogResult = DialogResult.OK;
			Close();
		}
		
		/// <summary>
		/// Executes the dubbleclick event for the List view.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void listViewFunctionParameters_DoubleClick(object sender, EventArgs e)
		{
			// A double-click on empty space leaves no selected row, so the dialog can still close
			// with OK and a null selection.
			PrepareSelection();
			DialogResult = DialogResult.OK;
			Close();
		}
		
		/// <summary>
		/// Executes the click event for the cancel button.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			// The designer also sets this button's DialogResult to Cancel, so the dialog closes as
			// cancelled. selectedFunction keeps whatever value it held before.
			DialogResult = DialogResult.Cancel;
		}
		
		/// <summary>
		/// Clean resources used.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					// Releases the designer's component container only on an explicit dispose, not
					// during finalization.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Initialize the controls for the form.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListParameterFunctions));
            this.panel1 = new System.Windows.Forms.Panel();
            this.listViewFunctionParameters = new System.Windows.Forms.ListView();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSelect = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listViewFunctionParameters);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // listViewFunctionParameters
            // 
            resources.ApplyResources(this.listViewFunctionParameters, "listViewFunctionParameters");
            this.listViewFunctionParameters.FullRowSelect = true;
            this.listViewFunctionParameters.MultiSelect = false;
            this.listViewFunctionParameters.Name = "listViewFunctionParameters";
            this.listViewFunctionParameters.UseCompatibleStateImageBehavior = false;
            this.listViewFunctionParameters.View = System.Windows.Forms.View.Details;
            this.listViewFunctionParameters.DoubleClick += new System.EventHandler(this.listViewFunctionParameters_DoubleClick);
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.buttonCancel);
            this.panelBottom.Controls.Add(this.buttonSelect);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSelect
            // 
            resources.ApplyResources(this.buttonSelect, "buttonSelect");
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.UseVisualStyleBackColor = true;
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // ListParameterFunctions
            // 
            this.AcceptButton = this.buttonSelect;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelBottom);
            this.Name = "ListParameterFunctions";
            this.ShowIcon = false;
            this.panel1.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		
	}
}
