namespace Weltador.Application.ExcelReporter.CommonControls
{
    partial class HighlightColorSetting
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HighlightColorSetting));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.colorDialogSelector = new System.Windows.Forms.ColorDialog();
            this.comboBoxDesignRow = new System.Windows.Forms.ComboBox();
            this.comboBoxDesignCol = new System.Windows.Forms.ComboBox();
            this.comboBoxZoomInDrillDown = new System.Windows.Forms.ComboBox();
            this.comboBoxCellOptions = new System.Windows.Forms.ComboBox();
            this.comboBoxWriteback = new System.Windows.Forms.ComboBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.pictureBoxDesignRow = new System.Windows.Forms.PictureBox();
            this.pictureBoxDesignCol = new System.Windows.Forms.PictureBox();
            this.pictureBoxZoomInDrillDown = new System.Windows.Forms.PictureBox();
            this.pictureBoxCellOptions = new System.Windows.Forms.PictureBox();
            this.pictureBoxWriteback = new System.Windows.Forms.PictureBox();
            this.pictureBoxCellCritera = new System.Windows.Forms.PictureBox();
            this.comboBoxCellCritera = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonDefault = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDesignRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDesignCol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxZoomInDrillDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCellOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWriteback)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCellCritera)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // comboBoxDesignRow
            // 
            this.comboBoxDesignRow.BackColor = System.Drawing.Color.White;
            this.comboBoxDesignRow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDesignRow.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxDesignRow, "comboBoxDesignRow");
            this.comboBoxDesignRow.Name = "comboBoxDesignRow";
            this.comboBoxDesignRow.Click += new System.EventHandler(this.comboBox_Click);
            // 
            // comboBoxDesignCol
            // 
            this.comboBoxDesignCol.BackColor = System.Drawing.Color.White;
            this.comboBoxDesignCol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDesignCol.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxDesignCol, "comboBoxDesignCol");
            this.comboBoxDesignCol.Name = "comboBoxDesignCol";
            this.comboBoxDesignCol.Click += new System.EventHandler(this.comboBox_Click);
            // 
            // comboBoxZoomInDrillDown
            // 
            this.comboBoxZoomInDrillDown.BackColor = System.Drawing.Color.White;
            this.comboBoxZoomInDrillDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxZoomInDrillDown.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxZoomInDrillDown, "comboBoxZoomInDrillDown");
            this.comboBoxZoomInDrillDown.Name = "comboBoxZoomInDrillDown";
            this.comboBoxZoomInDrillDown.Click += new System.EventHandler(this.comboBox_Click);
            // 
            // comboBoxCellOptions
            // 
            this.comboBoxCellOptions.BackColor = System.Drawing.Color.White;
            this.comboBoxCellOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCellOptions.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxCellOptions, "comboBoxCellOptions");
            this.comboBoxCellOptions.Name = "comboBoxCellOptions";
            this.comboBoxCellOptions.Click += new System.EventHandler(this.comboBox_Click);
            // 
            // comboBoxWriteback
            // 
            this.comboBoxWriteback.BackColor = System.Drawing.Color.White;
            this.comboBoxWriteback.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWriteback.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxWriteback, "comboBoxWriteback");
            this.comboBoxWriteback.Name = "comboBoxWriteback";
            this.comboBoxWriteback.Click += new System.EventHandler(this.comboBox_Click);
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // pictureBoxDesignRow
            // 
            resources.ApplyResources(this.pictureBoxDesignRow, "pictureBoxDesignRow");
            this.pictureBoxDesignRow.Name = "pictureBoxDesignRow";
            this.pictureBoxDesignRow.TabStop = false;
            this.pictureBoxDesignRow.MouseHover += new System.EventHandler(this.pictureBox_MouseHover);
            // 
            // pictureBoxDesignCol
            // 
            resources.ApplyResources(this.pictureBoxDesignCol, "pictureBoxDesignCol");
            this.pictureBoxDesignCol.Name = "pictureBoxDesignCol";
            this.pictureBoxDesignCol.TabStop = false;
            this.pictureBoxDesignCol.MouseHover += new System.EventHandler(this.pictureBox_MouseHover);
            // 
            // pictureBoxZoomInDrillDown
            // 
            resources.ApplyResources(this.pictureBoxZoomInDrillDown, "pictureBoxZoomInDrillDown");
            this.pictureBoxZoomInDrillDown.Name = "pictureBoxZoomInDrillDown";
            this.pictureBoxZoomInDrillDown.TabStop = false;
            this.pictureBoxZoomInDrillDown.MouseHover += new System.EventHandler(this.pictureBox_MouseHover);
            // 
            // pictureBoxCellOptions
            // 
            resources.ApplyResources(this.pictureBoxCellOptions, "pictureBoxCellOptions");
            this.pictureBoxCellOptions.Name = "pictureBoxCellOptions";
            this.pictureBoxCellOptions.TabStop = false;
            this.pictureBoxCellOptions.MouseHover += new System.EventHandler(this.pictureBox_MouseHover);
            // 
            // pictureBoxWriteback
            // 
            resources.ApplyResources(this.pictureBoxWriteback, "pictureBoxWriteback");
            this.pictureBoxWriteback.Name = "pictureBoxWriteback";
            this.pictureBoxWriteback.TabStop = false;
            this.pictureBoxWriteback.MouseHover += new System.EventHandler(this.pictureBox_MouseHover);
            // 
            // pictureBoxCellCritera
            // 
            resources.ApplyResources(this.pictureBoxCellCritera, "pictureBoxCellCritera");
            this.pictureBoxCellCritera.Name = "pictureBoxCellCritera";
            this.pictureBoxCellCritera.TabStop = false;
            this.pictureBoxCellCritera.MouseHover += new System.EventHandler(this.pictureBox_MouseHover);
            // 
            // comboBoxCellCritera
            // 
            this.comboBoxCellCritera.BackColor = System.Drawing.Color.White;
            this.comboBoxCellCritera.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCellCritera.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxCellCritera, "comboBoxCellCritera");
            this.comboBoxCellCritera.Name = "comboBoxCellCritera";
            this.comboBoxCellCritera.Click += new System.EventHandler(this.comboBox_Click);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // buttonSave
            // 
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonDefault
            // 
            resources.ApplyResources(this.buttonDefault, "buttonDefault");
            this.buttonDefault.Name = "buttonDefault";
            this.buttonDefault.UseVisualStyleBackColor = true;
            this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
            // 
            // HighlightColorSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonDefault);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.pictureBoxCellCritera);
            this.Controls.Add(this.comboBoxCellCritera);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.pictureBoxWriteback);
            this.Controls.Add(this.pictureBoxCellOptions);
            this.Controls.Add(this.pictureBoxZoomInDrillDown);
            this.Controls.Add(this.pictureBoxDesignCol);
            this.Controls.Add(this.pictureBoxDesignRow);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.comboBoxWriteback);
            this.Controls.Add(this.comboBoxCellOptions);
            this.Controls.Add(this.comboBoxZoomInDrillDown);
            this.Controls.Add(this.comboBoxDesignCol);
            this.Controls.Add(this.comboBoxDesignRow);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "HighlightColorSetting";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDesignRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDesignCol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxZoomInDrillDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCellOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWriteback)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCellCritera)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ColorDialog colorDialogSelector;
        private System.Windows.Forms.ComboBox comboBoxDesignRow;
        private System.Windows.Forms.ComboBox comboBoxDesignCol;
        private System.Windows.Forms.ComboBox comboBoxZoomInDrillDown;
        private System.Windows.Forms.ComboBox comboBoxCellOptions;
        private System.Windows.Forms.ComboBox comboBoxWriteback;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.PictureBox pictureBoxDesignRow;
        private System.Windows.Forms.PictureBox pictureBoxDesignCol;
        private System.Windows.Forms.PictureBox pictureBoxZoomInDrillDown;
        private System.Windows.Forms.PictureBox pictureBoxCellOptions;
        private System.Windows.Forms.PictureBox pictureBoxWriteback;
        private System.Windows.Forms.PictureBox pictureBoxCellCritera;
        private System.Windows.Forms.ComboBox comboBoxCellCritera;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonDefault;
    }
}
