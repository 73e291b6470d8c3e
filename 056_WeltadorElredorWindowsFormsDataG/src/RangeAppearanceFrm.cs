/*
 * Dialog with three pickers (foreground colour, background colour and font) that ShowDialogEx
 * fills from one cell before showing the form. The form writes nothing back to the cell; the
 * picked values stay in its internal picker fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
	internal class RangeAppearanceFrm : ElredorDialog
	{
        internal ColorFontPicker foreColorPicker;
        internal ColorFontPicker backColorPicker;
		internal ColorFontPicker fontPicker;
		private ElredorLabelEx label2;
		private ElredorLabelEx label4;
		private ElredorLabelEx label3;

		private Container components = null;


		private RangeAppearanceFrm() : this(null)
		{
		}

		public RangeAppearanceFrm(IElredorExplorer explorer)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RangeAppearanceFrm));
			this.foreColorPicker = new ColorFontPicker();
			this.backColorPicker = new ColorFontPicker();
			this.fontPicker = new ColorFontPicker();
			this.label2 = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorLabelEx();
			this.label4 = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorLabelEx();
			this.label3 = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorLabelEx();
			this.panelBase.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBase
			// 
			this.panelBase.Controls.Add(this.foreColorPicker);
			this.panelBase.Controls.Add(this.backColorPicker);
			this.panelBase.Controls.Add(this.fontPicker);
			this.panelBase.Controls.Add(this.label2);
			this.panelBase.Controls.Add(this.label4);
			this.panelBase.Controls.Add(this.label3);
			resources.ApplyResources(this.panelBase, "panelBase");
			// 
			// dialogButtonsPanel
			// 
			resources.ApplyResources(this.dialogButtonsPanel, "dialogButtonsPanel");
			// 
			// foreColorPicker
			// 
			resources.ApplyResources(this.foreColorPicker, "foreColorPicker");
			this.foreColorPicker.IsColorPicker = true;
			this.foreColorPicker.Name = "foreColorPicker";
			// 
			// backColorPicker
			// 
			resources.ApplyResources(this.backColorPicker, "backColorPicker");
			this.backColorPicker.Color = Color.LightSkyBlue;
			this.backColorPicker.IsColorPicker = true;
			this.backColorPicker.Name = "backColorPicker";
			// 
			// fontPicker
			// 
			resources.ApplyResources(this.fontPicker, "fontPicker");
			this.fontPicker.IsColorPicker = false;
			this.fontPicker.Name = "fontPicker";
			// 
			// label2
			// 
			this.label2.AutoHandleUpdatable = true;
			resources.ApplyResources(this.label2, "label2");
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Name = "label2";
			this.label2.OwnerControl = this.foreColorPicker;
			this.label2.Updatable = false;
			// 
			// label4
			// 
			this.label4.AutoHandleUpdatable = true;
			resources.ApplyResources(this.label4, "label4");
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Name = "label4";
			this.label4.OwnerControl = this.backColorPicker;
			this.label4.Updatable = false;
			// 
			// label3
			// 
			this.label3.AutoHandleUpdatable = true;
			resources.ApplyResources(this.label3, "label3");
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Name = "label3";
			this.label3.OwnerControl = this.fontPicker;
			this.label3.Updatable = false;
			// 
			// RangeAppearanceFrm
			// 
			resources.ApplyResources(this, "$this");
			this.ButtonStyle = Weltador.Elredor.Windows.Forms.ElredorButtonStyle.OKCancel;
			this.HelpButton = false;
			this.Name = "RangeAppearanceFrm";
			this.panelBase.ResumeLayout(false);
			this.panelBase.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		public ElredorDialogResult ShowDialogEx(ElredorDataGrid ctrl, ElredorDataGridCell cell)
		{
            // The font is derived from the cell's formatted text through FontEx.ToFont.
            this.fontPicker.RangeFont = FontEx.ToFont(cell.FormattedText);
            this.foreColorPicker.Color = cell.ForeColor;
            // This replaces the LightSkyBlue default set in InitializeComponent.
            this.backColorPicker.Color = cell.BackColor;

            return this.ShowDialog(Utilities.FindElredorExplorer(ctrl.FindForm()));
		}

		private void Ok_Click(object sender, System.EventArgs e)
		{
            this.Close();
		}
	}
}
