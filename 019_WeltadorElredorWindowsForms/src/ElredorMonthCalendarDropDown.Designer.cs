namespace Weltador.Elredor.Windows.Forms
{
    partial class ElredorMonthCalendarDropDown
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElredorMonthCalendarDropDown));
            this.SuspendLayout();
            // 
            // ElredorMonthCalendarDropDown
            // 
            resources.ApplyResources(this, "$this");
            this.Opened += new System.EventHandler(this.ElredorMonthCalendarDropDown_Opened);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
