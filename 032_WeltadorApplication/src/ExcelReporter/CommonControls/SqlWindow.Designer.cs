namespace Weltador.Application.ExcelReporter.CommonControls
{
  partial class SqlWindow
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.TextBox textBoxSql;
    private System.Windows.Forms.Panel panelBottom;
    private System.Windows.Forms.Button buttonCopy;
    private System.Windows.Forms.Button buttonClose;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.textBoxSql = new System.Windows.Forms.TextBox();
      this.panelBottom = new System.Windows.Forms.Panel();
      this.buttonCopy = new System.Windows.Forms.Button();
      this.buttonClose = new System.Windows.Forms.Button();
      this.panelBottom.SuspendLayout();
      this.SuspendLayout();
      // 
      // textBoxSql
      // 
      this.textBoxSql.Dock = System.Windows.Forms.DockStyle.Fill;
      this.textBoxSql.Font = new System.Drawing.Font("Courier New", 9F);
      this.textBoxSql.Multiline = true;
      this.textBoxSql.Name = "textBoxSql";
      this.textBoxSql.ReadOnly = true;
      this.textBoxSql.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      this.textBoxSql.WordWrap = false;
      this.textBoxSql.TabIndex = 0;
      // 
      // panelBottom
      // 
      this.panelBottom.Controls.Add(this.buttonCopy);
      this.panelBottom.Controls.Add(this.buttonClose);
      this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panelBottom.Height = 36;
      this.panelBottom.Name = "panelBottom";
      // 
      // buttonCopy
      // 
      this.buttonCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonCopy.Location = new System.Drawing.Point(432, 6);
      this.buttonCopy.Name = "buttonCopy";
      this.buttonCopy.Size = new System.Drawing.Size(75, 23);
      this.buttonCopy.TabIndex = 1;
      this.buttonCopy.Text = "Copy";
      this.buttonCopy.UseVisualStyleBackColor = true;
      this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
      // 
      // buttonClose
      // 
      this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonClose.Location = new System.Drawing.Point(513, 6);
      this.buttonClose.Name = "buttonClose";
      this.buttonClose.Size = new System.Drawing.Size(75, 23);
      this.buttonClose.TabIndex = 2;
      this.buttonClose.Text = "Close";
      this.buttonClose.UseVisualStyleBackColor = true;
      // 
      // SqlWindow
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.buttonClose;
      this.ClientSize = new System.Drawing.Size(600, 400);
      this.Controls.Add(this.textBoxSql);
      this.Controls.Add(this.panelBottom);
      this.MinimizeBox = false;
      this.Name = "SqlWindow";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "SQL";
      this.panelBottom.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}
