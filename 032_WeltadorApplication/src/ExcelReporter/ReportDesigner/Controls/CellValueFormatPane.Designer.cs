namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls {
    partial class CellValueFormatPane {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::Weltador.Application.ExcelReporter.ReportDesigner.Controls.CellValueFormatPane));
            this.checkBoxTrueValue = new System.Windows.Forms.CheckBox();
            this.labelDesc = new System.Windows.Forms.Label();
            this.checkBoxSwapNumericSign = new System.Windows.Forms.CheckBox();
            this.groupBoxNumericSign = new System.Windows.Forms.GroupBox();
            this.checkBoxSwapNumericSignWriteback = new System.Windows.Forms.CheckBox();
            this.groupBoxNumericSign.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxTrueValue
            // 
            resources.ApplyResources(this.checkBoxTrueValue, "checkBoxTrueValue");
            this.checkBoxTrueValue.Name = "checkBoxTrueValue";
            this.checkBoxTrueValue.UseVisualStyleBackColor = true;
            this.checkBoxTrueValue.CheckedChanged += new System.EventHandler(this.checkBoxTrueValue_CheckedChanged);
            // 
            // labelDesc
            // 
            resources.ApplyResources(this.labelDesc, "labelDesc");
            this.labelDesc.Name = "labelDesc";
            // 
            // checkBoxSwapNumericSign
            // 
            resources.ApplyResources(this.checkBoxSwapNumericSign, "checkBoxSwapNumericSign");
            this.checkBoxSwapNumericSign.Name = "checkBoxSwapNumericSign";
            this.checkBoxSwapNumericSign.UseVisualStyleBackColor = true;
            this.checkBoxSwapNumericSign.CheckedChanged += new System.EventHandler(this.checkBoxSwapNumericSign_CheckedChanged);
            // 
            // groupBoxNumericSign
            // 
            resources.ApplyResources(this.groupBoxNumericSign, "groupBoxNumericSign");
            this.groupBoxNumericSign.Controls.Add(this.checkBoxSwapNumericSignWriteback);
            this.groupBoxNumericSign.Controls.Add(this.checkBoxSwapNumericSign);
            this.groupBoxNumericSign.Name = "groupBoxNumericSign";
            this.groupBoxNumericSign.TabStop = false;
            // 
            // checkBoxSwapNumericSignWriteback
            // 
            resources.ApplyResources(this.checkBoxSwapNumericSignWriteback, "checkBoxSwapNumericSignWriteback");
            this.checkBoxSwapNumericSignWriteback.Name = "checkBoxSwapNumericSignWriteback";
            this.checkBoxSwapNumericSignWriteback.UseVisualStyleBackColor = true;
            // 
            // CellValueFormatPane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxNumericSign);
            this.Controls.Add(this.labelDesc);
            this.Controls.Add(this.checkBoxTrueValue);
            this.Name = "CellValueFormatPane";
            this.groupBoxNumericSign.ResumeLayout(false);
            this.groupBoxNumericSign.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private global::System.Windows.Forms.CheckBox checkBoxTrueValue;
        private global::System.Windows.Forms.Label labelDesc;
        private global::System.Windows.Forms.CheckBox checkBoxSwapNumericSign;
        private global::System.Windows.Forms.GroupBox groupBoxNumericSign;
        private global::System.Windows.Forms.CheckBox checkBoxSwapNumericSignWriteback;
    }
}
