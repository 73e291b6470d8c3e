namespace Weltador.Application.ExcelReporter.CommonControls
{
    partial class DefineParameters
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
            this.buttonNew = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.labelParameter = new System.Windows.Forms.Label();
            this.comboBoxParameters = new System.Windows.Forms.ComboBox();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelPrompt = new System.Windows.Forms.Label();
            this.textBoxPrompt = new System.Windows.Forms.TextBox();
            this.labelDescription = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.labelType = new System.Windows.Forms.Label();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.labelDataItem = new System.Windows.Forms.Label();
            this.textBoxDataItem = new System.Windows.Forms.TextBox();
            this.buttonSelectItem = new System.Windows.Forms.Button();
            this.labelDefault = new System.Windows.Forms.Label();
            this.textBoxDefault = new System.Windows.Forms.TextBox();
            this.checkBoxVisible = new System.Windows.Forms.CheckBox();
            this.checkBoxEditable = new System.Windows.Forms.CheckBox();
            this.checkBoxMandatory = new System.Windows.Forms.CheckBox();
            this.checkBoxMultiValue = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // buttonNew
            // 
            this.buttonNew.Location = new System.Drawing.Point(4, 4);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(75, 23);
            this.buttonNew.Text = "New";
            this.buttonNew.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.NewParameter16x16;
            this.buttonNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNew.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(83, 4);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.Text = "Save";
            this.buttonSave.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.SaveParameter16x16;
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Location = new System.Drawing.Point(162, 4);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(75, 23);
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.DeleteParameter16x16;
            this.buttonRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRemove.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // labelParameter
            // 
            this.labelParameter.Location = new System.Drawing.Point(4, 35);
            this.labelParameter.Name = "labelParameter";
            this.labelParameter.Size = new System.Drawing.Size(84, 16);
            this.labelParameter.Text = "Parameter:";
            // 
            // comboBoxParameters
            // 
            this.comboBoxParameters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxParameters.Location = new System.Drawing.Point(90, 32);
            this.comboBoxParameters.Name = "comboBoxParameters";
            this.comboBoxParameters.Size = new System.Drawing.Size(166, 21);
            this.comboBoxParameters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxParameters.SelectedIndexChanged += new System.EventHandler(this.comboBoxParameters_SelectedIndexChanged);
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(4, 61);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(84, 16);
            this.labelName.Text = "Name:";
            // 
            // textBoxName
            // 
            this.textBoxName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxName.Location = new System.Drawing.Point(90, 58);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(166, 21);
            this.textBoxName.TextChanged += new System.EventHandler(this.field_Changed);
            // 
            // labelPrompt
            // 
            this.labelPrompt.Location = new System.Drawing.Point(4, 87);
            this.labelPrompt.Name = "labelPrompt";
            this.labelPrompt.Size = new System.Drawing.Size(84, 16);
            this.labelPrompt.Text = "Prompt text:";
            // 
            // textBoxPrompt
            // 
            this.textBoxPrompt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPrompt.Location = new System.Drawing.Point(90, 84);
            this.textBoxPrompt.Name = "textBoxPrompt";
            this.textBoxPrompt.Size = new System.Drawing.Size(166, 21);
            this.textBoxPrompt.TextChanged += new System.EventHandler(this.field_Changed);
            // 
            // labelDescription
            // 
            this.labelDescription.Location = new System.Drawing.Point(4, 113);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(84, 16);
            this.labelDescription.Text = "Description:";
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDescription.Location = new System.Drawing.Point(90, 110);
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(166, 21);
            this.textBoxDescription.TextChanged += new System.EventHandler(this.field_Changed);
            // 
            // labelType
            // 
            this.labelType.Location = new System.Drawing.Point(4, 139);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(84, 16);
            this.labelType.Text = "Type:";
            // 
            // comboBoxType
            // 
            this.comboBoxType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxType.Location = new System.Drawing.Point(90, 136);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(166, 21);
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxType_SelectedIndexChanged);
            // 
            // labelDataItem
            // 
            this.labelDataItem.Location = new System.Drawing.Point(4, 165);
            this.labelDataItem.Name = "labelDataItem";
            this.labelDataItem.Size = new System.Drawing.Size(84, 16);
            this.labelDataItem.Text = "Data item:";
            // 
            // textBoxDataItem
            // 
            this.textBoxDataItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDataItem.Location = new System.Drawing.Point(90, 162);
            this.textBoxDataItem.Name = "textBoxDataItem";
            this.textBoxDataItem.Size = new System.Drawing.Size(138, 21);
            this.textBoxDataItem.TextChanged += new System.EventHandler(this.field_Changed);
            this.textBoxDataItem.ReadOnly = true;
            // 
            // buttonSelectItem
            // 
            this.buttonSelectItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectItem.Location = new System.Drawing.Point(230, 161);
            this.buttonSelectItem.Name = "buttonSelectItem";
            this.buttonSelectItem.Size = new System.Drawing.Size(26, 23);
            this.buttonSelectItem.Text = "...";
            this.buttonSelectItem.UseVisualStyleBackColor = true;
            this.buttonSelectItem.Click += new System.EventHandler(this.buttonSelectItem_Click);
            // 
            // labelDefault
            // 
            this.labelDefault.Location = new System.Drawing.Point(4, 191);
            this.labelDefault.Name = "labelDefault";
            this.labelDefault.Size = new System.Drawing.Size(84, 16);
            this.labelDefault.Text = "Default value:";
            // 
            // textBoxDefault
            // 
            this.textBoxDefault.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDefault.Location = new System.Drawing.Point(90, 188);
            this.textBoxDefault.Name = "textBoxDefault";
            this.textBoxDefault.Size = new System.Drawing.Size(166, 21);
            this.textBoxDefault.TextChanged += new System.EventHandler(this.field_Changed);
            // 
            // checkBoxVisible
            // 
            this.checkBoxVisible.Location = new System.Drawing.Point(4, 214);
            this.checkBoxVisible.Name = "checkBoxVisible";
            this.checkBoxVisible.Size = new System.Drawing.Size(120, 20);
            this.checkBoxVisible.Text = "Visible";
            this.checkBoxVisible.UseVisualStyleBackColor = true;
            this.checkBoxVisible.CheckedChanged += new System.EventHandler(this.field_Changed);
            // 
            // checkBoxEditable
            // 
            this.checkBoxEditable.Location = new System.Drawing.Point(130, 214);
            this.checkBoxEditable.Name = "checkBoxEditable";
            this.checkBoxEditable.Size = new System.Drawing.Size(120, 20);
            this.checkBoxEditable.Text = "Editable";
            this.checkBoxEditable.UseVisualStyleBackColor = true;
            this.checkBoxEditable.CheckedChanged += new System.EventHandler(this.field_Changed);
            // 
            // checkBoxMandatory
            // 
            this.checkBoxMandatory.Location = new System.Drawing.Point(4, 236);
            this.checkBoxMandatory.Name = "checkBoxMandatory";
            this.checkBoxMandatory.Size = new System.Drawing.Size(120, 20);
            this.checkBoxMandatory.Text = "Mandatory";
            this.checkBoxMandatory.UseVisualStyleBackColor = true;
            this.checkBoxMandatory.CheckedChanged += new System.EventHandler(this.field_Changed);
            // 
            // checkBoxMultiValue
            // 
            this.checkBoxMultiValue.Location = new System.Drawing.Point(130, 236);
            this.checkBoxMultiValue.Name = "checkBoxMultiValue";
            this.checkBoxMultiValue.Size = new System.Drawing.Size(120, 20);
            this.checkBoxMultiValue.Text = "Multiple values";
            this.checkBoxMultiValue.UseVisualStyleBackColor = true;
            this.checkBoxMultiValue.CheckedChanged += new System.EventHandler(this.field_Changed);
            // 
            // DefineParameters
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.labelParameter);
            this.Controls.Add(this.comboBoxParameters);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelPrompt);
            this.Controls.Add(this.textBoxPrompt);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.labelType);
            this.Controls.Add(this.comboBoxType);
            this.Controls.Add(this.labelDataItem);
            this.Controls.Add(this.textBoxDataItem);
            this.Controls.Add(this.buttonSelectItem);
            this.Controls.Add(this.labelDefault);
            this.Controls.Add(this.textBoxDefault);
            this.Controls.Add(this.checkBoxVisible);
            this.Controls.Add(this.checkBoxEditable);
            this.Controls.Add(this.checkBoxMandatory);
            this.Controls.Add(this.checkBoxMultiValue);
            this.Name = "DefineParameters";
            this.Size = new System.Drawing.Size(260, 262);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.Label labelParameter;
        private System.Windows.Forms.ComboBox comboBoxParameters;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelPrompt;
        private System.Windows.Forms.TextBox textBoxPrompt;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.ComboBox comboBoxType;
        private System.Windows.Forms.Label labelDataItem;
        private System.Windows.Forms.TextBox textBoxDataItem;
        private System.Windows.Forms.Button buttonSelectItem;
        private System.Windows.Forms.Label labelDefault;
        private System.Windows.Forms.TextBox textBoxDefault;
        private System.Windows.Forms.CheckBox checkBoxVisible;
        private System.Windows.Forms.CheckBox checkBoxEditable;
        private System.Windows.Forms.CheckBox checkBoxMandatory;
        private System.Windows.Forms.CheckBox checkBoxMultiValue;
    }
}
