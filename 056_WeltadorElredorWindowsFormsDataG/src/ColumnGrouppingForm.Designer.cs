namespace Weltador.Elredor.Windows.Forms.DataGrid
{
	internal class ColumnGrouppingForm : ElredorDialog
	{
        ElredorButton btnOk;
        internal ColumnGroupping elredorGroupping;
		
		#region Private constructor
		

		/// <summary>
		/// When you have these kind of windows, its important that 
		/// the creator access the simple constructor and 
		/// after that it decides witch container to give as an ownership
		/// </summary>
		/// <remarks>
		/// Private Constructor, cannot be used if created from outside
		/// this class ...
		/// </remarks>
		private ColumnGrouppingForm():this(null)
		{
			

		}
		#endregion

		/// <summary>
		/// These are the types of constructors that is allowed to be accessed.
		/// It creates the <see cref="Weltador.Elredor.Windows.Forms.DataGrid.ColumnGrouppingForm"/> Dialog
		/// in the correct way.
		/// </summary>
		public ColumnGrouppingForm(Weltador.Elredor.Explorer.Interfaces.IElredorExplorer explorer):base(explorer)
		{

			InitializeComponent ();
        }

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnGrouppingForm));
            this.elredorGroupping = new ColumnGroupping();
            this.btnOk = new Weltador.Elredor.Windows.Forms.ElredorButton();
            this.panelBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBase
            // 
            this.panelBase.Controls.Add(this.btnOk);
            this.panelBase.Controls.Add(this.elredorGroupping);
            resources.ApplyResources(this.panelBase, "panelBase");
            // 
            // dialogButtonsPanel
            // 
            resources.ApplyResources(this.dialogButtonsPanel, "dialogButtonsPanel");
            // 
            // elredorDialogCommandManager
            // 
            this.elredorDialogCommandManager.Components.Add(this.btnOk);
            // 
            // elredorGroupping
            // 
            resources.ApplyResources(this.elredorGroupping, "elredorGroupping");
            this.elredorGroupping.Name = "elredorGroupping";
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // ColumnGrouppingForm
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.ButtonStyle = Weltador.Elredor.Windows.Forms.ElredorButtonStyle.OKOnly;
            this.Name = "ColumnGrouppingForm";
            this.ShowButtonPanel = false;
            this.panelBase.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		#endregion

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            base.Close();        
        }
    }
}
