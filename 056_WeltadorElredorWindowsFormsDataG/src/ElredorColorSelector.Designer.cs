using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms; 
using Weltador.Elredor.Windows.Forms.CommonControls;
using Weltador.Elredor.ApplicationForms;
using Weltador.Elredor.Windows.Forms.DataGrid;
using Weltador.Elredor.ThemeManager;
namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    partial class ElredorColorSelector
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
            this.panelMain = new System.Windows.Forms.Panel();
            this.elredorColorControl = new Weltador.Elredor.Windows.Forms.CommonControls.ElredorColorControl();
            this.panelFoot = new System.Windows.Forms.Panel();
            this.elredorButtonPnl = new System.Windows.Forms.TableLayoutPanel();
            this.elredorCancelButton = new System.Windows.Forms.Button();
            this.elredorOKButton = new System.Windows.Forms.Button();
            this.panelMain.SuspendLayout();
            this.panelFoot.SuspendLayout();
            this.elredorButtonPnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.elredorColorControl);
            this.panelMain.Controls.Add(this.panelFoot);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(1015, 531);
            this.panelMain.TabIndex = 0;
            // 
            // elredorColorControl
            // 
            this.elredorColorControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(231)))), ((int)(((byte)(255)))));
            this.elredorColorControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elredorColorControl.EventId = "ElredorColorSelectorEvent";
            this.elredorColorControl.Location = new System.Drawing.Point(0, 0);
            this.elredorColorControl.Margin = new System.Windows.Forms.Padding(4);
            this.elredorColorControl.Name = "elredorColorControl";
            this.elredorColorControl.Size = new System.Drawing.Size(1015, 493);
            this.elredorColorControl.TabIndex = 0;
            this.elredorColorControl.ViewAlias = null;
            this.elredorColorControl.ColorSelected += new Weltador.Elredor.Windows.Forms.DataGrid.ColorSelectedEventHandler(this.elredorColorControl_ColorSelected);
            this.elredorColorControl.ColorConfirmed += new System.EventHandler<Weltador.Elredor.Windows.Forms.DataGrid.ColorSelectedEventArgs>(this.elredorColorControl_ColorConfirmed);
            // 
            // panelFoot
            // 
            this.panelFoot.Controls.Add(this.elredorButtonPnl);
            this.panelFoot.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFoot.Location = new System.Drawing.Point(0, 493);
            this.panelFoot.Name = "panelFoot";
            this.panelFoot.Size = new System.Drawing.Size(1015, 38);
            this.panelFoot.TabIndex = 1;
            // 
            // elredorButtonPnl
            // 
            this.elredorButtonPnl.ColumnCount = 3;
            this.elredorButtonPnl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.elredorButtonPnl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.elredorButtonPnl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.elredorButtonPnl.Controls.Add(this.elredorCancelButton, 1, 0);
            this.elredorButtonPnl.Controls.Add(this.elredorOKButton, 0, 0);
            this.elredorButtonPnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elredorButtonPnl.Location = new System.Drawing.Point(0, 0);
            this.elredorButtonPnl.Name = "elredorButtonPnl";
            this.elredorButtonPnl.Padding = new System.Windows.Forms.Padding(2);
            this.elredorButtonPnl.RowCount = 1;
            this.elredorButtonPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.elredorButtonPnl.Size = new System.Drawing.Size(1015, 38);
            this.elredorButtonPnl.TabIndex = 0;
            // 
            // elredorCancelButton
            // 
            this.elredorCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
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
            this.elredorCancelButton.Location = new System.Drawing.Point(97, 5);
            this.elredorCancelButton.Margin = new System.Windows.Forms.Padding(0);
            this.elredorCancelButton.Name = "elredorCancelButton";
            this.elredorCancelButton.TabIndex = 2;
            this.elredorCancelButton.Text = "$Clear";
            this.elredorCancelButton.UseVisualStyleBackColor = false;
            this.elredorCancelButton.Click += new System.EventHandler(this.elredorCancelButton_Click);
            // 
            // elredorOKButton
            // 
            this.elredorOKButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.elredorOKButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(231)))), ((int)(((byte)(255)))));
            this.elredorOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.elredorOKButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elredorOKButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(95)))), ((int)(((byte)(185)))));
            this.elredorOKButton.FlatAppearance.BorderSize = 0;
            this.elredorOKButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(231)))), ((int)(((byte)(255)))));
            this.elredorOKButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(231)))), ((int)(((byte)(255)))));
            this.elredorOKButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(231)))), ((int)(((byte)(255)))));
            this.elredorOKButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.elredorOKButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.elredorOKButton.Location = new System.Drawing.Point(5, 5);
            this.elredorOKButton.Margin = new System.Windows.Forms.Padding(3, 2, 0, 2);
            this.elredorOKButton.Name = "elredorOKButton";
            this.elredorOKButton.TabIndex = 1;
            this.elredorOKButton.Text = "$OK";
            this.elredorOKButton.UseVisualStyleBackColor = false;
            // 
            // ElredorColorSelector
            // 
            this.AcceptButton = this.elredorOKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.elredorCancelButton;
            this.ClientSize = new System.Drawing.Size(1015, 531);
            this.Controls.Add(this.panelMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximumSize = new System.Drawing.Size(1065, 1000);
            this.MinimumSize = new System.Drawing.Size(894, 431);
            this.Name = "ElredorColorSelector";
            this.Text = "$Select Color";
            this.SizeChanged += new System.EventHandler(this.ElredorColorSelector_SizeChanged);
            this.panelMain.ResumeLayout(false);
            this.panelFoot.ResumeLayout(false);
            this.elredorButtonPnl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Panel panelMain;
        internal ElredorColorControl elredorColorControl;
        private Panel panelFoot;
        private Button elredorOKButton;
        private Button elredorCancelButton;
        private TableLayoutPanel elredorButtonPnl;

    }
}
