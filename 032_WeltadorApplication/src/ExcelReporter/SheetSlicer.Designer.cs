namespace Weltador.Application.ExcelReporter
{
    partial class SheetSlicer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.CheckBox checkBoxEnableSlicer;
        private System.Windows.Forms.CheckedListBox checkedListBoxItems;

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
            this.panelTop = new System.Windows.Forms.Panel();
            this.checkBoxEnableSlicer = new System.Windows.Forms.CheckBox();
            this.checkedListBoxItems = new System.Windows.Forms.CheckedListBox();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.checkBoxEnableSlicer);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(300, 28);
            this.panelTop.TabIndex = 0;
            // 
            // checkBoxEnableSlicer
            // 
            this.checkBoxEnableSlicer.AutoSize = true;
            this.checkBoxEnableSlicer.Location = new System.Drawing.Point(6, 6);
            this.checkBoxEnableSlicer.Name = "checkBoxEnableSlicer";
            this.checkBoxEnableSlicer.Size = new System.Drawing.Size(92, 17);
            this.checkBoxEnableSlicer.TabIndex = 0;
            this.checkBoxEnableSlicer.Text = "Enable slicer";
            this.checkBoxEnableSlicer.UseVisualStyleBackColor = true;
            this.checkBoxEnableSlicer.CheckedChanged += new System.EventHandler(this.checkBoxEnableSlicer_CheckedChanged);
            // 
            // checkedListBoxItems
            // 
            this.checkedListBoxItems.CheckOnClick = true;
            this.checkedListBoxItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBoxItems.FormattingEnabled = true;
            this.checkedListBoxItems.IntegralHeight = false;
            this.checkedListBoxItems.Location = new System.Drawing.Point(0, 28);
            this.checkedListBoxItems.Name = "checkedListBoxItems";
            this.checkedListBoxItems.Size = new System.Drawing.Size(300, 222);
            this.checkedListBoxItems.TabIndex = 1;
            // 
            // SheetSlicer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkedListBoxItems);
            this.Controls.Add(this.panelTop);
            this.Name = "SheetSlicer";
            this.Size = new System.Drawing.Size(300, 250);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
