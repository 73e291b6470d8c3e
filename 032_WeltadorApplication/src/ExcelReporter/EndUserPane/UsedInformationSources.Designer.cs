namespace Weltador.Application.ExcelReporter.EndUserPane
{
    partial class UsedInformationSources
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.listViewSources = new System.Windows.Forms.ListView();
            this.columnHeaderSource = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSourceType = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // listViewSources
            // 
            this.listViewSources.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderSource,
            this.columnHeaderSourceType});
            this.listViewSources.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewSources.FullRowSelect = true;
            this.listViewSources.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewSources.Name = "listViewSources";
            this.listViewSources.UseCompatibleStateImageBehavior = false;
            this.listViewSources.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderSource
            // 
            this.columnHeaderSource.Text = "Information Source";
            this.columnHeaderSource.Width = 150;
            // 
            // columnHeaderSourceType
            // 
            this.columnHeaderSourceType.Text = "Source Type";
            this.columnHeaderSourceType.Width = 100;
            // 
            // UsedInformationSources
            // 
            this.Controls.Add(this.listViewSources);
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Name = "UsedInformationSources";
            this.Size = new System.Drawing.Size(250, 300);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView listViewSources;
        private System.Windows.Forms.ColumnHeader columnHeaderSource;
        private System.Windows.Forms.ColumnHeader columnHeaderSourceType;
    }
}
