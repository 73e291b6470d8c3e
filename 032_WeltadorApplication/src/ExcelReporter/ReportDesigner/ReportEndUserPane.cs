using System.Windows.Forms;

namespace Weltador.Application.ExcelReporter.ReportDesigner 
{	
	public class ReportEndUserPane : UserControl
	{		

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;		
		private WriteBackForm writeBackForm1;
		public ReportEndUserPane()
		{			
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// InitializeComponent never assigns components, so it stays null here; the check
			// avoids a NullReferenceException.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			// The base call disposes child controls, including writeBackForm1, which is held in
			// Controls rather than components.
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportEndUserPane));
            this.writeBackForm1 = new Weltador.Application.ExcelReporter.ReportDesigner.WriteBackForm();
            this.SuspendLayout();
            // 
            // writeBackForm1
            // 
            resources.ApplyResources(this.writeBackForm1, "writeBackForm1");
            this.writeBackForm1.MinimumSize = new System.Drawing.Size(250, 250);
            this.writeBackForm1.Name = "writeBackForm1";
            // 
            // ReportEndUserPane
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.writeBackForm1);
            this.Name = "ReportEndUserPane";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
