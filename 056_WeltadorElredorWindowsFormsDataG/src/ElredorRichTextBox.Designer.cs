namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    partial class ElredorRichTextBox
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
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ElredorMainPanel = new System.Windows.Forms.Panel();
            this.elredorRichTextBox = new Weltador.Elredor.Windows.Forms.CommonControls.ElredorRichTextBox.ElredorRichTextBoxControl();
            this.elredorCancelButtonPanel = new System.Windows.Forms.Panel();
            this.elredorCancelButtonTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.elredorCancelButton = new System.Windows.Forms.Button();
            this.ElredorMainPanel.SuspendLayout();
            this.elredorCancelButtonPanel.SuspendLayout();
            this.elredorCancelButtonTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ElredorMainPanel
            // 
            this.ElredorMainPanel.Controls.Add(this.elredorRichTextBox);
            this.ElredorMainPanel.Controls.Add(this.elredorCancelButtonPanel);
            this.ElredorMainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ElredorMainPanel.Location = new System.Drawing.Point(0, 0);
            this.ElredorMainPanel.Name = "ElredorMainPanel";
            this.ElredorMainPanel.Size = new System.Drawing.Size(671, 322);
            this.ElredorMainPanel.TabIndex = 1;
            // 
            // elredorRichTextBox
            // 
            this.elredorRichTextBox.AcceptsTab = true;
            this.elredorRichTextBox.ContextMenu = null;
            this.elredorRichTextBox.DetectUrls = false;
            this.elredorRichTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elredorRichTextBox.EnableAutoDragDrop = false;
            this.elredorRichTextBox.HideSelection = false;
            this.elredorRichTextBox.Location = new System.Drawing.Point(0, 0);
            this.elredorRichTextBox.Name = "elredorRichTextBox";
            this.elredorRichTextBox.ShowSelectionMargin = true;
            this.elredorRichTextBox.Size = new System.Drawing.Size(671, 292);
            this.elredorRichTextBox.TabIndex = 1;
            // 
            // elredorCancelButtonPanel
            // 
            this.elredorCancelButtonPanel.Controls.Add(this.elredorCancelButtonTableLayoutPanel);
            this.elredorCancelButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.elredorCancelButtonPanel.Location = new System.Drawing.Point(0, 292);
            this.elredorCancelButtonPanel.Name = "elredorCancelButtonPanel";
            this.elredorCancelButtonPanel.Size = new System.Drawing.Size(671, 30);
            this.elredorCancelButtonPanel.TabIndex = 0;
            // 
            // elredorCancelButtonTableLayoutPanel
            // 
            this.elredorCancelButtonTableLayoutPanel.ColumnCount = 2;
            this.elredorCancelButtonTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.elredorCancelButtonTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.elredorCancelButtonTableLayoutPanel.Controls.Add(this.elredorCancelButton, 1, 0);
            this.elredorCancelButtonTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.elredorCancelButtonTableLayoutPanel.Location = new System.Drawing.Point(0, 3);
            this.elredorCancelButtonTableLayoutPanel.Name = "elredorCancelButtonTableLayoutPanel";
            this.elredorCancelButtonTableLayoutPanel.RowCount = 1;
            this.elredorCancelButtonTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.elredorCancelButtonTableLayoutPanel.Size = new System.Drawing.Size(674, 27);
            this.elredorCancelButtonTableLayoutPanel.TabIndex = 2;
            // 
            // elredorCancelButton
            // 
            this.elredorCancelButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(231)))), ((int)(((byte)(255)))));
            this.elredorCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.elredorCancelButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elredorCancelButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(95)))), ((int)(((byte)(185)))));
            this.elredorCancelButton.FlatAppearance.BorderSize = 0;
            this.elredorCancelButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(231)))), ((int)(((byte)(255)))));
            this.elredorCancelButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(231)))), ((int)(((byte)(255)))));
            this.elredorCancelButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(231)))), ((int)(((byte)(255)))));
            this.elredorCancelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.elredorCancelButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.elredorCancelButton.Location = new System.Drawing.Point(587, 1);
            this.elredorCancelButton.Margin = new System.Windows.Forms.Padding(0);
            this.elredorCancelButton.Name = "elredorCancelButton";
            this.elredorCancelButton.Size = new System.Drawing.Size(87, 25);
            this.elredorCancelButton.TabIndex = 0;
            this.elredorCancelButton.Text = "$Clear";
            this.elredorCancelButton.UseVisualStyleBackColor = false;
            this.elredorCancelButton.Click += new System.EventHandler(this.elredorCancelButton_Click);
            // 
            // ElredorRichTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(671, 322);
            this.Controls.Add(this.ElredorMainPanel);
            this.Name = "ElredorRichTextBox";
            this.Text = "$Edit Rich Text";
            this.ElredorMainPanel.ResumeLayout(false);
            this.elredorCancelButtonPanel.ResumeLayout(false);
            this.elredorCancelButtonTableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel ElredorMainPanel;
        private System.Windows.Forms.Panel elredorCancelButtonPanel;
        private CommonControls.ElredorRichTextBox.ElredorRichTextBoxControl elredorRichTextBox;
        private System.Windows.Forms.TableLayoutPanel elredorCancelButtonTableLayoutPanel;
        private System.Windows.Forms.Button elredorCancelButton;
    }
}
