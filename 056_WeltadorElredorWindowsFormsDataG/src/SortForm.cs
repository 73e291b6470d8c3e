/*
 * Dialog for choosing how group nodes are sorted. ShowDialogEx fills the combo box with every
 * ElredorDataGridGroupNodeSorting value, preselects the grid's current groupCalculationSorting by
 * name, and shows the form. The form applies nothing itself; the choice stays in the public
 * comboBox1.
 */
using System;
using System.Windows.Forms;
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
	internal class SortForm : ElredorDialog
	{
		private ElredorLabelEx label1;

		private System.ComponentModel.Container components = null;

        public ElredorComboBox comboBox1;

		private SortForm() : this(null)
		{
		}

		public SortForm(IElredorExplorer explorer)
			: base(explorer)
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				if (components != null)
					components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SortForm));
            this.label1 = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorLabelEx();
            this.comboBox1 = new Weltador.Elredor.Windows.Forms.ElredorComboBox();
            this.panelBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBase
            // 
            this.panelBase.Controls.Add(this.comboBox1);
            this.panelBase.Controls.Add(this.label1);
            resources.ApplyResources(this.panelBase, "panelBase");
            // 
            // dialogButtonsPanel
            // 
            resources.ApplyResources(this.dialogButtonsPanel, "dialogButtonsPanel");
            // 
            // label1
            // 
            this.label1.AutoHandleUpdatable = true;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.label1.OwnerControl = this.comboBox1;
            this.label1.Updatable = false;
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            // 
            // SortForm
            // 
            resources.ApplyResources(this, "$this");
            this.ButtonStyle = Weltador.Elredor.Windows.Forms.ElredorButtonStyle.OKCancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = false;
            this.Name = "SortForm";
            this.Activated += new System.EventHandler(this.SortForm_Activated);
            this.panelBase.ResumeLayout(false);
            this.panelBase.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

        public ElredorDialogResult ShowDialogEx(ElredorDataGrid ctrl)
		{
			comboBox1.DataSource = Enum.GetValues(typeof(ElredorDataGridGroupNodeSorting));
			// The current value is selected by matching its enum name as text, after DataSource
			// has filled the items.
			comboBox1.Text = ctrl.groupCalculationSorting.ToString();

            return this.ShowDialog(Utilities.FindElredorExplorer(ctrl.FindForm()));
		}

		private void SortForm_Activated(object sender, System.EventArgs e)
		{
			// Focus moves to the combo box each time the form becomes active.
			this.comboBox1.Focus();
		}
	}
}
