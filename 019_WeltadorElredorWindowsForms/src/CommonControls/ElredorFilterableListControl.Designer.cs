namespace Weltador.Elredor.Windows.Forms.CommonControls
{
    partial class ElredorFilterableListControl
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElredorFilterableListControl));
            this.txtFilter = new System.Windows.Forms.TextBox();
            this.lblCount = new System.Windows.Forms.Label();
            this.pictureBoxCancelFilter = new System.Windows.Forms.PictureBox();
            this.listBox = new Weltador.Elredor.Windows.Forms.CommonControls.ElredorFilterableListBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCancelFilter)).BeginInit();
            this.SuspendLayout();
            // 
            // txtFilter
            // 
            this.txtFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFilter.Location = new System.Drawing.Point(2, 2);
            this.txtFilter.Margin = new System.Windows.Forms.Padding(2);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(192, 20);
            this.txtFilter.TabIndex = 1;
            this.txtFilter.Click += new System.EventHandler(this.txtFilter_Click);
            this.txtFilter.Enter += new System.EventHandler(this.txtFilter_Enter);
            this.txtFilter.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtFilter_KeyUp);
            this.txtFilter.Leave += new System.EventHandler(this.txtFilter_Leave);
            // 
            // lblCount
            // 
            this.lblCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(152, 5);
            this.lblCount.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(0, 13);
            this.lblCount.TabIndex = 5;
            this.lblCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pictureBoxCancelFilter
            // 
            this.pictureBoxCancelFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxCancelFilter.ErrorImage = null;
            this.pictureBoxCancelFilter.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxCancelFilter.Image")));
            this.pictureBoxCancelFilter.Location = new System.Drawing.Point(176, 5);
            this.pictureBoxCancelFilter.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBoxCancelFilter.Name = "pictureBoxCancelFilter";
            this.pictureBoxCancelFilter.Size = new System.Drawing.Size(15, 16);
            this.pictureBoxCancelFilter.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxCancelFilter.TabIndex = 6;
            this.pictureBoxCancelFilter.TabStop = false;
            this.pictureBoxCancelFilter.Click += new System.EventHandler(this.pictureBoxCancelFilter_Click);
            // 
            // listBox
            // 
            this.listBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBox.FormattingEnabled = true;
            this.listBox.Location = new System.Drawing.Point(2, 24);
            this.listBox.Margin = new System.Windows.Forms.Padding(2);
            this.listBox.Name = "listBox";
            this.listBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBox.Size = new System.Drawing.Size(192, 212);
            this.listBox.TabIndex = 3;
            this.listBox.DoubleClick += new System.EventHandler(this.listBox_DoubleClick);
            // 
            // ElredorFilterableListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBoxCancelFilter);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.listBox);
            this.Controls.Add(this.txtFilter);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ElredorFilterableListControl";
            this.Size = new System.Drawing.Size(195, 253);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCancelFilter)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        private System.Windows.Forms.TextBox txtFilter;
        private ElredorFilterableListBox listBox;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.PictureBox pictureBoxCancelFilter;

    }
}
