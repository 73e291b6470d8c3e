namespace Weltador.Elredor.Windows.Forms.DataGrid
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Windows.Forms;

	using Weltador.Elredor.Windows.Forms;

    public partial class RangeConditionDialog : ElredorDialog
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RangeConditionDialog));
            this.elredorDialogCommandManager = new Weltador.Elredor.Windows.Forms.ElredorCommandManager(this.components);
            this.panelInner = new System.Windows.Forms.Panel();
            this.panelUtility = new System.Windows.Forms.Panel();
            this.elredorButtonDelete = new Weltador.Elredor.Windows.Forms.ElredorButton();
            this.elredorButtonReset = new Weltador.Elredor.Windows.Forms.ElredorButton();
            this.cbCaseSensitive = new Weltador.Elredor.Windows.Forms.ElredorCheckBox();
            this.lblColumn = new Weltador.Elredor.Windows.Forms.ElredorLabel();
            this.elredorButtonNew = new Weltador.Elredor.Windows.Forms.ElredorButton();
            this.elredorComboBox1 = new Weltador.Elredor.Windows.Forms.ElredorComboBox();
            this.lblTitle = new Weltador.Elredor.Windows.Forms.ElredorLabel();
            this.panelOuter = new System.Windows.Forms.Panel();
            this.elredorDataGrid1 = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid();
            this.elredorDataGrid1_Condition = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridColumn();
            this.elredorDataGrid1_Condition_DropDown = new RangeConditionDialog.ElredorDropDownListEx();
            this.elredorDataGrid1_Condition_DropDown_ListBox = new System.Windows.Forms.ListBox();
            this.elredorDataGrid1_Value = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridColumn();
            this.elredorDataGrid1_TextStyle = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridColumn();
            this.elredorDataGrid1_TextStyle_DropDown = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDropDownList();
            this.elredorDataGrid1_TextStyle_DropDown_ListBox = new System.Windows.Forms.ListBox();
            this.elredorDataGrid1_TextColor = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridColumn();
            this.elredorDataGrid1_TextColor_DropDown = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDropDownList();
            this.elredorDataGrid1_TextColor_DropDown_ListBox = new Weltador.Elredor.Windows.Forms.DataGrid.ColorsListBox();
            this.elredorDataGrid1_BackgroundColor = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridColumn();
            this.elredorDataGrid1_BackgroundColor_DropDown = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDropDownList();
            this.elredorDataGrid1_BackgroundColor_DropDown_ListBox = new Weltador.Elredor.Windows.Forms.DataGrid.ColorsListBox();
            this.elredorDataGrid1_UsedAsRowBackground = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridColumn();
            this.elredorDataGrid1_UsedAsRowBackground_CheckBox = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorGridCheckBox();
            this.panelBase.SuspendLayout();
            this.panelInner.SuspendLayout();
            this.panelUtility.SuspendLayout();
            this.panelOuter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.elredorDataGrid1)).BeginInit();
            this.elredorDataGrid1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBase
            // 
            resources.ApplyResources(this.panelBase, "panelBase");
            this.panelBase.Controls.Add(this.panelOuter);
            // 
            // dialogButtonsPanel
            // 
            resources.ApplyResources(this.dialogButtonsPanel, "dialogButtonsPanel");
            // 
            // elredorDialogCommandManager
            // 
            this.elredorDialogCommandManager.Commands.Add(this.commandOk);
            this.elredorDialogCommandManager.Commands.Add(this.commandContinue);
            this.elredorDialogCommandManager.Commands.Add(this.commandCancel);
            this.elredorDialogCommandManager.Commands.Add(this.commandAbort);
            this.elredorDialogCommandManager.Commands.Add(this.commandNo);
            this.elredorDialogCommandManager.Commands.Add(this.commandNoToAll);
            this.elredorDialogCommandManager.Commands.Add(this.commandYes);
            this.elredorDialogCommandManager.Commands.Add(this.commandYesToAll);
            this.elredorDialogCommandManager.Components.Add(this.elredorButtonDelete);
            this.elredorDialogCommandManager.Components.Add(this.elredorButtonReset);
            this.elredorDialogCommandManager.Components.Add(this.elredorButtonNew);
            this.elredorDialogCommandManager.ImageList = null;
            this.elredorDialogCommandManager.Parent = this;
            // 
            // panelInner
            // 
            resources.ApplyResources(this.panelInner, "panelInner");
            this.panelInner.Controls.Add(this.panelUtility);
            this.panelInner.Controls.Add(this.lblTitle);
            this.panelInner.Name = "panelInner";
            // 
            // panelUtility
            // 
            resources.ApplyResources(this.panelUtility, "panelUtility");
            this.panelUtility.Controls.Add(this.elredorButtonDelete);
            this.panelUtility.Controls.Add(this.elredorButtonReset);
            this.panelUtility.Controls.Add(this.cbCaseSensitive);
            this.panelUtility.Controls.Add(this.lblColumn);
            this.panelUtility.Controls.Add(this.elredorButtonNew);
            this.panelUtility.Controls.Add(this.elredorComboBox1);
            this.panelUtility.Name = "panelUtility";
            // 
            // elredorButtonDelete
            // 
            resources.ApplyResources(this.elredorButtonDelete, "elredorButtonDelete");
            this.elredorButtonDelete.Name = "elredorButtonDelete";
            this.elredorButtonDelete.UseVisualStyleBackColor = true;
            this.elredorButtonDelete.Click += new System.EventHandler(this.elredorButtonDelete_Click);
            // 
            // elredorButtonReset
            // 
            resources.ApplyResources(this.elredorButtonReset, "elredorButtonReset");
            this.elredorButtonReset.Name = "elredorButtonReset";
            this.elredorButtonReset.UseVisualStyleBackColor = true;
            this.elredorButtonReset.Click += new System.EventHandler(this.elredorButtonReset_Click);
            // 
            // cbCaseSensitive
            // 
            resources.ApplyResources(this.cbCaseSensitive, "cbCaseSensitive");
            this.cbCaseSensitive.Checked = true;
            this.cbCaseSensitive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbCaseSensitive.Name = "cbCaseSensitive";
            // 
            // lblColumn
            // 
            this.lblColumn.AutoHandleUpdatable = true;
            resources.ApplyResources(this.lblColumn, "lblColumn");
            this.lblColumn.Name = "lblColumn";
            this.lblColumn.Updatable = false;
            // 
            // elredorButtonNew
            // 
            resources.ApplyResources(this.elredorButtonNew, "elredorButtonNew");
            this.elredorButtonNew.Name = "elredorButtonNew";
            this.elredorButtonNew.UseVisualStyleBackColor = true;
            this.elredorButtonNew.Click += new System.EventHandler(this.elredorButtonNewCondition_Click);
            // 
            // elredorComboBox1
            // 
            resources.ApplyResources(this.elredorComboBox1, "elredorComboBox1");
            this.elredorComboBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.elredorComboBox1.DropDownHeight = 199;
            this.elredorComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.elredorComboBox1.FormattingEnabled = true;
            this.elredorComboBox1.Name = "elredorComboBox1";
            this.elredorComboBox1.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.elredorComboBox1_DrawItem);
            this.elredorComboBox1.SelectedIndexChanged += new System.EventHandler(this.elredorComboBox1_SelectedIndexChanged);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoHandleUpdatable = true;
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Updatable = false;
            // 
            // panelOuter
            // 
            resources.ApplyResources(this.panelOuter, "panelOuter");
            this.panelOuter.Controls.Add(this.elredorDataGrid1);
            this.panelOuter.Controls.Add(this.panelInner);
            this.panelOuter.Name = "panelOuter";
            // 
            // elredorDataGrid1
            // 
            resources.ApplyResources(this.elredorDataGrid1, "elredorDataGrid1");
            this.elredorDataGrid1.AutoFillColumns = false;
            this.elredorDataGrid1.BackColor = System.Drawing.Color.White;
            this.elredorDataGrid1.BorderStyle = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridBorderStyle.System3D;
            this.elredorDataGrid1.CaptionFont = new System.Drawing.Font("Tahoma", 8.25F);
            this.elredorDataGrid1.CaptionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(68)))), ((int)(((byte)(139)))));
            this.elredorDataGrid1.ColumnHidingEnable = false;
            this.elredorDataGrid1.ColumnOrderingEnable = true;
            this.elredorDataGrid1.ColumnRepositionEnable = false;
            this.elredorDataGrid1.ColumnWordWrapping = true;
            this.elredorDataGrid1.Cursor = System.Windows.Forms.Cursors.VSplit;
            this.elredorDataGrid1.DataExportEnable = false;
            this.elredorDataGrid1.DataModel.Columns.AddRange(new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridColumn[] {
            this.elredorDataGrid1_Condition,
            this.elredorDataGrid1_Value,
            this.elredorDataGrid1_TextStyle,
            this.elredorDataGrid1_TextColor,
            this.elredorDataGrid1_BackgroundColor,
            this.elredorDataGrid1_UsedAsRowBackground});
            this.elredorDataGrid1.DataModel.DisplayingFields = "1,2,3,4,5";
            this.elredorDataGrid1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.elredorDataGrid1.FreezingEnable = false;
            this.elredorDataGrid1.GraphicMode = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridGraphicMode.Flat;
            this.elredorDataGrid1.GridContextMenuVisible = false;
            this.elredorDataGrid1.GridLineColor = System.Drawing.SystemColors.ControlDark;
            this.elredorDataGrid1.HeaderBackColorGradientBegin = System.Drawing.SystemColors.ControlLightLight;
            this.elredorDataGrid1.HeaderBackColorGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.elredorDataGrid1.HeaderFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.elredorDataGrid1.HorizontalScrollBar = true;
            this.elredorDataGrid1.Name = "elredorDataGrid1";
            this.elredorDataGrid1.SaveInProfile = false;
            this.elredorDataGrid1.CurrentRowIndexChanging += new Weltador.Elredor.Windows.Forms.DataGrid.ElredorSelectionChangeEventHandler(this.elredorDataGrid1_CurrentRowIndexChanging);
            this.elredorDataGrid1.CellDirty += new Weltador.Elredor.Windows.Forms.DataGrid.ElredorCellDataEventHandler(this.elredorDataGrid1_CellDirty);
            this.elredorDataGrid1.RowAdded += new Weltador.Elredor.Windows.Forms.DataGrid.ElredorRowAddEventHandler(this.elredorDataGrid1_RowAdded);
            // 
            // elredorDataGrid1_Condition
            // 
            this.elredorDataGrid1_Condition.DefaultVisible = false;
            this.elredorDataGrid1_Condition.DropDownStyle = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridDropDownStyle.ShowImageOnMouseMove;
            this.elredorDataGrid1_Condition.Editor.CustomControl = this.elredorDataGrid1_Condition_DropDown;
            this.elredorDataGrid1_Condition.Editor.EditorProperties.CharacterCasingProperty = "CharacterCasing";
            this.elredorDataGrid1_Condition.Editor.EditorProperties.CharacterMode = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridEditCharacterModes.NextValue;
            this.elredorDataGrid1_Condition.Editor.EditorType = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridEditorType.DropDownList;
            this.elredorDataGrid1_Condition.Key = "Condition";
            this.elredorDataGrid1_Condition.Range.Type = typeof(string);
            resources.ApplyResources(this.elredorDataGrid1_Condition, "elredorDataGrid1_Condition");
            // 
            // elredorDataGrid1_Condition_DropDown
            // 
            this.elredorDataGrid1_Condition_DropDown.BackColor = System.Drawing.Color.White;
            this.elredorDataGrid1_Condition_DropDown.CustomList = this.elredorDataGrid1_Condition_DropDown_ListBox;
            this.elredorDataGrid1_Condition_DropDown.ListName = "elredorDataGrid1_Condition_DropDown";
            this.elredorDataGrid1_Condition_DropDown.Name = "elredorDataGrid1_Condition_DropDown";
            resources.ApplyResources(this.elredorDataGrid1_Condition_DropDown, "elredorDataGrid1_Condition_DropDown");
            // 
            // elredorDataGrid1_Condition_DropDown_ListBox
            // 
            resources.ApplyResources(this.elredorDataGrid1_Condition_DropDown_ListBox, "elredorDataGrid1_Condition_DropDown_ListBox");
            this.elredorDataGrid1_Condition_DropDown_ListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.elredorDataGrid1_Condition_DropDown_ListBox.Name = "elredorDataGrid1_Condition_DropDown_ListBox";
            // 
            // elredorDataGrid1_Value
            // 
            this.elredorDataGrid1_Value.Editor.EditorProperties.CharacterMode = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridEditCharacterModes.NextValue;
            this.elredorDataGrid1_Value.Key = "Value";
            this.elredorDataGrid1_Value.Mandatory = true;
            this.elredorDataGrid1_Value.Range.Type = typeof(string);
            resources.ApplyResources(this.elredorDataGrid1_Value, "elredorDataGrid1_Value");
            this.elredorDataGrid1_Value.Width = 236;
            // 
            // elredorDataGrid1_TextStyle
            // 
            this.elredorDataGrid1_TextStyle.DropDownStyle = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridDropDownStyle.ShowImageOnMouseMove;
            this.elredorDataGrid1_TextStyle.Editor.CustomControl = this.elredorDataGrid1_TextStyle_DropDown;
            this.elredorDataGrid1_TextStyle.Editor.EditorProperties.CharacterCasingProperty = "CharacterCasing";
            this.elredorDataGrid1_TextStyle.Editor.EditorProperties.CharacterMode = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridEditCharacterModes.None;
            this.elredorDataGrid1_TextStyle.Editor.EditorType = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridEditorType.DropDownList;
            this.elredorDataGrid1_TextStyle.Key = "Text Style";
            this.elredorDataGrid1_TextStyle.Range.Type = typeof(string);
            resources.ApplyResources(this.elredorDataGrid1_TextStyle, "elredorDataGrid1_TextStyle");
            this.elredorDataGrid1_TextStyle.Width = 85;
            // 
            // elredorDataGrid1_TextStyle_DropDown
            // 
            this.elredorDataGrid1_TextStyle_DropDown.BackColor = System.Drawing.Color.White;
            this.elredorDataGrid1_TextStyle_DropDown.CustomList = this.elredorDataGrid1_TextStyle_DropDown_ListBox;
            this.elredorDataGrid1_TextStyle_DropDown.ListName = "elredorDataGrid1_TextStyle_DropDown";
            this.elredorDataGrid1_TextStyle_DropDown.Name = "elredorDataGrid1_TextStyle_DropDown";
            resources.ApplyResources(this.elredorDataGrid1_TextStyle_DropDown, "elredorDataGrid1_TextStyle_DropDown");
            // 
            // elredorDataGrid1_TextStyle_DropDown_ListBox
            // 
            resources.ApplyResources(this.elredorDataGrid1_TextStyle_DropDown_ListBox, "elredorDataGrid1_TextStyle_DropDown_ListBox");
            this.elredorDataGrid1_TextStyle_DropDown_ListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.elredorDataGrid1_TextStyle_DropDown_ListBox.Name = "elredorDataGrid1_TextStyle_DropDown_ListBox";
            // 
            // elredorDataGrid1_TextColor
            // 
            this.elredorDataGrid1_TextColor.DataType = System.TypeCode.Int32;
            this.elredorDataGrid1_TextColor.DropDownStyle = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridDropDownStyle.ShowImageOnMouseMove;
            this.elredorDataGrid1_TextColor.Editor.CustomControl = this.elredorDataGrid1_TextColor_DropDown;
            this.elredorDataGrid1_TextColor.Editor.EditorProperties.CharacterCasingProperty = "CharacterCasing";
            this.elredorDataGrid1_TextColor.Editor.EditorProperties.CharacterMode = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridEditCharacterModes.None;
            this.elredorDataGrid1_TextColor.Editor.EditorType = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridEditorType.DropDownList;
            this.elredorDataGrid1_TextColor.Key = "Text Color";
            this.elredorDataGrid1_TextColor.Range.Type = typeof(int);
            resources.ApplyResources(this.elredorDataGrid1_TextColor, "elredorDataGrid1_TextColor");
            this.elredorDataGrid1_TextColor.Width = 78;
            // 
            // elredorDataGrid1_TextColor_DropDown
            // 
            this.elredorDataGrid1_TextColor_DropDown.BackColor = System.Drawing.Color.White;
            this.elredorDataGrid1_TextColor_DropDown.CustomList = this.elredorDataGrid1_TextColor_DropDown_ListBox;
            this.elredorDataGrid1_TextColor_DropDown.ListName = "elredorDataGrid1_TextColor_DropDown";
            this.elredorDataGrid1_TextColor_DropDown.Name = "elredorDataGrid1_TextColor_DropDown";
            this.elredorDataGrid1_TextColor_DropDown.ShowDropDownResizer = false;
            resources.ApplyResources(this.elredorDataGrid1_TextColor_DropDown, "elredorDataGrid1_TextColor_DropDown");
            // 
            // elredorDataGrid1_TextColor_DropDown_ListBox
            // 
            resources.ApplyResources(this.elredorDataGrid1_TextColor_DropDown_ListBox, "elredorDataGrid1_TextColor_DropDown_ListBox");
            this.elredorDataGrid1_TextColor_DropDown_ListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.elredorDataGrid1_TextColor_DropDown_ListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.elredorDataGrid1_TextColor_DropDown_ListBox.Name = "elredorDataGrid1_TextColor_DropDown_ListBox";
            this.elredorDataGrid1_TextColor_DropDown_ListBox.ColorSelected += new Weltador.Elredor.Windows.Forms.DataGrid.ColorSelectedEventHandler(this.elredorDataGrid1_TextColor_DropDown_ListBox_ColorSelected);
            // 
            // elredorDataGrid1_BackgroundColor
            // 
            this.elredorDataGrid1_BackgroundColor.DataType = System.TypeCode.Int32;
            this.elredorDataGrid1_BackgroundColor.DropDownStyle = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridDropDownStyle.ShowImageOnMouseMove;
            this.elredorDataGrid1_BackgroundColor.Editor.CustomControl = this.elredorDataGrid1_BackgroundColor_DropDown;
            this.elredorDataGrid1_BackgroundColor.Editor.EditorProperties.CharacterCasingProperty = "CharacterCasing";
            this.elredorDataGrid1_BackgroundColor.Editor.EditorProperties.CharacterMode = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridEditCharacterModes.None;
            this.elredorDataGrid1_BackgroundColor.Editor.EditorType = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridEditorType.DropDownList;
            this.elredorDataGrid1_BackgroundColor.Key = "Background Color";
            this.elredorDataGrid1_BackgroundColor.Range.Type = typeof(int);
            resources.ApplyResources(this.elredorDataGrid1_BackgroundColor, "elredorDataGrid1_BackgroundColor");
            this.elredorDataGrid1_BackgroundColor.Width = 128;
            // 
            // elredorDataGrid1_BackgroundColor_DropDown
            // 
            this.elredorDataGrid1_BackgroundColor_DropDown.BackColor = System.Drawing.Color.White;
            this.elredorDataGrid1_BackgroundColor_DropDown.CustomList = this.elredorDataGrid1_BackgroundColor_DropDown_ListBox;
            this.elredorDataGrid1_BackgroundColor_DropDown.ListName = "elredorDataGrid1_BackgroundColor_DropDown";
            this.elredorDataGrid1_BackgroundColor_DropDown.Name = "elredorDataGrid1_BackgroundColor_DropDown";
            this.elredorDataGrid1_BackgroundColor_DropDown.ShowDropDownResizer = false;
            resources.ApplyResources(this.elredorDataGrid1_BackgroundColor_DropDown, "elredorDataGrid1_BackgroundColor_DropDown");
            // 
            // elredorDataGrid1_BackgroundColor_DropDown_ListBox
            // 
            resources.ApplyResources(this.elredorDataGrid1_BackgroundColor_DropDown_ListBox, "elredorDataGrid1_BackgroundColor_DropDown_ListBox");
            this.elredorDataGrid1_BackgroundColor_DropDown_ListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.elredorDataGrid1_BackgroundColor_DropDown_ListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.elredorDataGrid1_BackgroundColor_DropDown_ListBox.Name = "elredorDataGrid1_BackgroundColor_DropDown_ListBox";
            this.elredorDataGrid1_BackgroundColor_DropDown_ListBox.ColorSelected += new Weltador.Elredor.Windows.Forms.DataGrid.ColorSelectedEventHandler(this.elredorDataGrid1_BackgroundColor_DropDown_ListBox_ColorSelected);
            // 
            // elredorDataGrid1_UsedAsRowBackground
            // 
            this.elredorDataGrid1_UsedAsRowBackground.DataType = System.TypeCode.Boolean;
            this.elredorDataGrid1_UsedAsRowBackground.DefaultCellValue = "False";
            this.elredorDataGrid1_UsedAsRowBackground.Editor.CustomControl = this.elredorDataGrid1_UsedAsRowBackground_CheckBox;
            this.elredorDataGrid1_UsedAsRowBackground.Editor.EditorProperties.CharacterMode = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridEditCharacterModes.NextValue;
            this.elredorDataGrid1_UsedAsRowBackground.Editor.EditorType = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridEditorType.CheckBox;
            this.elredorDataGrid1_UsedAsRowBackground.Key = "Apply to Entire Row";
            this.elredorDataGrid1_UsedAsRowBackground.Range.Type = typeof(bool);
            resources.ApplyResources(this.elredorDataGrid1_UsedAsRowBackground, "elredorDataGrid1_UsedAsRowBackground");
            this.elredorDataGrid1_UsedAsRowBackground.Width = 125;
            // 
            // elredorDataGrid1_UsedAsRowBackground_CheckBox
            // 
            resources.ApplyResources(this.elredorDataGrid1_UsedAsRowBackground_CheckBox, "elredorDataGrid1_UsedAsRowBackground_CheckBox");
            this.elredorDataGrid1_UsedAsRowBackground_CheckBox.Name = "elredorDataGrid1_UsedAsRowBackground_CheckBox";
            // 
            // RangeConditionDialog
            // 
            resources.ApplyResources(this, "$this");
            this.ButtonStyle = Weltador.Elredor.Windows.Forms.ElredorButtonStyle.OKCancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.IsResizable = true;
            this.Name = "RangeConditionDialog";
            this.panelBase.ResumeLayout(false);
            this.panelInner.ResumeLayout(false);
            this.panelUtility.ResumeLayout(false);
            this.panelUtility.PerformLayout();
            this.panelOuter.ResumeLayout(false);
            this.panelOuter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.elredorDataGrid1)).EndInit();
            this.elredorDataGrid1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private ElredorDataGrid elredorDataGrid1;
        private System.Windows.Forms.ListBox elredorDataGrid1_Condition_DropDown_ListBox;
        private ElredorDataGridColumn elredorDataGrid1_Condition;
        private ElredorDataGridColumn elredorDataGrid1_Value;
        private ElredorDataGridColumn elredorDataGrid1_TextStyle;
        private ElredorDropDownList elredorDataGrid1_TextStyle_DropDown;
        private System.Windows.Forms.ListBox elredorDataGrid1_TextStyle_DropDown_ListBox;
        private ElredorDataGridColumn elredorDataGrid1_TextColor;
        private ElredorDropDownList elredorDataGrid1_TextColor_DropDown;
        private ColorsListBox elredorDataGrid1_TextColor_DropDown_ListBox;
        private ElredorDataGridColumn elredorDataGrid1_BackgroundColor;
        private ElredorDropDownList elredorDataGrid1_BackgroundColor_DropDown;
        private ColorsListBox elredorDataGrid1_BackgroundColor_DropDown_ListBox;
        private ElredorDataGridColumn elredorDataGrid1_UsedAsRowBackground;
        private ElredorGridCheckBox elredorDataGrid1_UsedAsRowBackground_CheckBox;
        private ElredorDropDownListEx elredorDataGrid1_Condition_DropDown;
        private Panel panelInner;
        private Panel panelUtility;
        private ElredorLabel lblTitle;
        private ElredorComboBox elredorComboBox1;
        private ElredorButton elredorButtonNew;
        private Panel panelOuter;
        private ElredorLabel lblColumn;
        private ElredorCheckBox cbCaseSensitive;
        private ElredorButton elredorButtonReset;
        private ElredorButton elredorButtonDelete;
    }
}
