namespace Weltador.Elredor.Windows.Forms
{
    internal class YearScroller : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        internal System.Windows.Forms.NumericUpDown numericUpDownYear;

		#region Windows Forms UI

        public YearScroller()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) 
			{
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        internal void ResizeYearScroller(System.Drawing.Font titleFont)
        {
            this.numericUpDownYear.Font = titleFont;
        }

		#region Auto-generated UI code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.numericUpDownYear = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownYear)).BeginInit();
            this.SuspendLayout();
            // 
            // numericUpDownYear
            // 
            this.numericUpDownYear.AutoSize = true;
            this.numericUpDownYear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numericUpDownYear.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownYear.Location = new System.Drawing.Point(0, 0);
            this.numericUpDownYear.Margin = new System.Windows.Forms.Padding(0);
            this.numericUpDownYear.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownYear.Minimum = new decimal(new int[] {
            1700,
            0,
            0,
            0});
            this.numericUpDownYear.Name = "numericUpDownYear";
            this.numericUpDownYear.Size = new System.Drawing.Size(41, 17);
            this.numericUpDownYear.TabIndex = 0;
            this.numericUpDownYear.Value = new decimal(new int[] {
            1700,
            0,
            0,
            0});
            // 
            // YearScroller
            // 
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.numericUpDownYear);
            this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "YearScroller";
            this.Size = new System.Drawing.Size(41, 17);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownYear)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion 

        #endregion
    }
}
