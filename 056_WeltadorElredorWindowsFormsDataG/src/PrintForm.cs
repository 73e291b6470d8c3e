/*
 * Dialog where the user edits the grid's print appearance in a property grid and then prints or
 * previews it. Print and Preview both take a print document from ctrl.printing. Any edited
 * property calls DisposePages, which discards pages built under the earlier settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    internal class PrintForm : ElredorDialog
	{
        private ElredorDataGrid ctrl;
		private IContainer components = null;
		private PropertyGrid propertyGrid1;
		private ElredorButton btnPrint;
		private ElredorButton btnCancel;
		private ElredorButton btnPreview;
		
        public PrintForm(IElredorExplorer explorer, ElredorDataGrid ctrl)
            : base(explorer)
		{
			InitializeComponent();
            this.ctrl = ctrl;
            // The property grid edits the appearance object directly, so changes apply at once,
            // with no OK step.
            propertyGrid1.SelectedObject = ctrl.printing.appearence;
			propertyGrid1.CollapseAllGridItems();
		}

		private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
            ctrl.printing.DisposePages();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btnPrint_Click(object sender, EventArgs e)
		{
			PrintDialog printDialog = new PrintDialog();
			printDialog.AllowSomePages = true;
			// AllowSomePages lets the user choose a page range in the dialog.
			printDialog.Document = ctrl.printing.GetPrintDocument();
			if (printDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				printDialog.Document.Print();
				// The form closes only after printing; cancelling the print dialog leaves it open.
				Close();
			}
		}

		private void btnPreview_Click(object sender, EventArgs e)
		{
			PrintPreviewDialog printPreTo = new PrintPreviewDialog();
			printPreTo.Icon = this.Icon;
			printPreTo.StartPosition = FormStartPosition.CenterParent;
			printPreTo.Document = ctrl.printing.GetPrintDocument();
			// The preview is modal, and this form stays open after it closes.
			printPreTo.ShowDialog();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintForm));
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.btnPrint = new Weltador.Elredor.Windows.Forms.ElredorButton();
            this.btnCancel = new Weltador.Elredor.Windows.Forms.ElredorButton();
            this.btnPreview = new Weltador.Elredor.Windows.Forms.ElredorButton();
            this.panelBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBase
            // 
            this.panelBase.Controls.Add(this.btnPreview);
            this.panelBase.Controls.Add(this.btnCancel);
            this.panelBase.Controls.Add(this.btnPrint);
            this.panelBase.Controls.Add(this.propertyGrid1);
            resources.ApplyResources(this.panelBase, "panelBase");
            // 
            // dialogButtonsPanel
            // 
            resources.ApplyResources(this.dialogButtonsPanel, "dialogButtonsPanel");
            // 
            // elredorDialogCommandManager
            // 
            this.elredorDialogCommandManager.Components.Add(this.btnPreview);
            this.elredorDialogCommandManager.Components.Add(this.btnCancel);
            this.elredorDialogCommandManager.Components.Add(this.btnPrint);
            // 
            // propertyGrid1
            // 
            resources.ApplyResources(this.propertyGrid1, "propertyGrid1");
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.ToolbarVisible = false;
            this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
            // 
            // btnPrint
            // 
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnPreview
            // 
            resources.ApplyResources(this.btnPreview, "btnPreview");
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // PrintForm
            // 
            this.AcceptButton = this.btnPrint;
            resources.ApplyResources(this, "$this");
            this.ButtonStyle = Weltador.Elredor.Windows.Forms.ElredorButtonStyle.OKOnly;
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.IsResizable = true;
            this.Name = "PrintForm";
            this.ShowButtonPanel = false;
            this.panelBase.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

	}
}
