namespace Weltador.Application.ExcelReporter
{
    partial class OptionTabControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionTabControl));
            this.buttonOption = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonOption
            // 
            this.buttonOption.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.buttonOption, "buttonOption");
            this.buttonOption.FlatAppearance.BorderSize = 0;
            this.buttonOption.FlatAppearance.MouseDownBackColor = System.Drawing.Color.YellowGreen;
            this.buttonOption.FlatAppearance.MouseOverBackColor = System.Drawing.Color.YellowGreen;
            this.buttonOption.Name = "buttonOption";
            this.buttonOption.UseVisualStyleBackColor = false;
            this.buttonOption.Click += new System.EventHandler(this.buttonOption_Click);
            // 
            // OptionTabControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonOption);
            this.Name = "OptionTabControl";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button buttonOption;
    }
}
