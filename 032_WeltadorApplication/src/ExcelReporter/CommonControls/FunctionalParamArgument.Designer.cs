namespace Weltador.Application.ExcelReporter.CommonControls
{
  partial class FunctionalParamArgument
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

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.labelArgName = new System.Windows.Forms.Label();
      this.textBoxValue = new System.Windows.Forms.TextBox();
      this.labelDataType = new System.Windows.Forms.Label();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.SuspendLayout();
      // 
      // labelArgName
      // 
      this.labelArgName.AutoEllipsis = true;
      this.labelArgName.Location = new System.Drawing.Point(0, 4);
      this.labelArgName.Name = "labelArgName";
      this.labelArgName.Size = new System.Drawing.Size(110, 16);
      this.labelArgName.TabIndex = 0;
      // 
      // textBoxValue
      // 
      this.textBoxValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxValue.Location = new System.Drawing.Point(112, 1);
      this.textBoxValue.Name = "textBoxValue";
      this.textBoxValue.Size = new System.Drawing.Size(118, 20);
      this.textBoxValue.TabIndex = 1;
      this.textBoxValue.TextChanged += new System.EventHandler(this.textBoxValue_TextChanged);
      this.textBoxValue.Enter += new System.EventHandler(this.textBoxValue_Enter);
      // 
      // labelDataType
      // 
      this.labelDataType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.labelDataType.Location = new System.Drawing.Point(234, 4);
      this.labelDataType.Name = "labelDataType";
      this.labelDataType.Size = new System.Drawing.Size(56, 16);
      this.labelDataType.TabIndex = 2;
      // 
      // FunctionalParamArgument
      // 
      this.Controls.Add(this.labelArgName);
      this.Controls.Add(this.textBoxValue);
      this.Controls.Add(this.labelDataType);
      this.Name = "FunctionalParamArgument";
      this.Size = new System.Drawing.Size(290, 24);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Label labelArgName;
    private System.Windows.Forms.TextBox textBoxValue;
    private System.Windows.Forms.Label labelDataType;
    private System.Windows.Forms.ToolTip toolTip;
  }
}
