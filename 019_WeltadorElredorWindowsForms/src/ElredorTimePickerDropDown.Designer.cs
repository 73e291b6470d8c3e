namespace Weltador.Elredor.Windows.Forms
{
    
    partial class ElredorTimePickerDropDown
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.listBoxTimeInterval = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // listBoxTimeInterval
            // 
            this.listBoxTimeInterval.Location = new System.Drawing.Point(0, 0);
            this.listBoxTimeInterval.Name = "listBoxTimeInterval";
            this.listBoxTimeInterval.ScrollAlwaysVisible = true;
            this.listBoxTimeInterval.Size = new System.Drawing.Size(70, 147);
            this.listBoxTimeInterval.TabIndex = 0;
            this.listBoxTimeInterval.SelectedIndexChanged += new System.EventHandler(this.listBoxTimeInterval_SelectedIndexChanged);
            // 
            // ElredorTimePickerDropDown
            // 
            this.Padding = new System.Windows.Forms.Padding(0);
            this.Size = new System.Drawing.Size(0, 0);
            this.Text = "TimePickerDropDown";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
