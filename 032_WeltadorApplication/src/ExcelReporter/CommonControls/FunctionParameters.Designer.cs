namespace Weltador.Application.ExcelReporter.CommonControls
{
  partial class FunctionParameters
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
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FunctionParameters));
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
      this.splitContainer1 = new System.Windows.Forms.SplitContainer();
      this.panel2 = new System.Windows.Forms.Panel();
      this.panelHelp = new System.Windows.Forms.Panel();
      this.textBoxHelp = new System.Windows.Forms.TextBox();
      this.labelHelp = new System.Windows.Forms.Label();
      this.panelArgs = new System.Windows.Forms.Panel();
      this.groupBoxArgs = new System.Windows.Forms.GroupBox();
      this.panelMain = new System.Windows.Forms.Panel();
      this.textBoxDesc = new System.Windows.Forms.TextBox();
      this.labelDescription = new System.Windows.Forms.Label();
      this.textBoxFunctionId = new System.Windows.Forms.TextBox();
      this.buttonListFunctions = new System.Windows.Forms.Button();
      this.labelDataType = new System.Windows.Forms.Label();
      this.textBoxDataType = new System.Windows.Forms.TextBox();
      this.labelFunctionId = new System.Windows.Forms.Label();
      this.panelAdvance = new System.Windows.Forms.Panel();
      this.buttonSelectItem = new System.Windows.Forms.Button();
      this.textBoxDisplayItem = new System.Windows.Forms.TextBox();
      this.labelDisplayItem = new System.Windows.Forms.Label();
      this.panelTop = new System.Windows.Forms.Panel();
      this.panelTopButtons = new System.Windows.Forms.Panel();
      this.buttonRemove = new System.Windows.Forms.Button();
      this.comboBoxParameterList = new System.Windows.Forms.ComboBox();
      this.buttonCreate = new System.Windows.Forms.Button();
      this.buttonSave = new System.Windows.Forms.Button();
      this.checkBoxAdv = new System.Windows.Forms.CheckBox();
      this.textBoxParameterName = new System.Windows.Forms.TextBox();
      this.labelParamName = new System.Windows.Forms.Label();
      this.titleButtonParameterDefinition = new Weltador.Application.ExcelReporter.UIControls.TitleButton(this.components);
      this.panelCreatedFunctions = new System.Windows.Forms.Panel();
      this.panel1 = new System.Windows.Forms.Panel();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.buttonEval = new System.Windows.Forms.Button();
      this.dataGridViewCreatedParam = new System.Windows.Forms.DataGridView();
      this.ColumnLocation = new System.Windows.Forms.DataGridViewLinkColumn();
      this.ColumnSyntax = new System.Windows.Forms.DataGridViewLinkColumn();
      this.ColumnVal = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.buttonCreatedParameters = new Weltador.Application.ExcelReporter.UIControls.TitleButton(this.components);
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.dataGridViewLinkColumn1 = new System.Windows.Forms.DataGridViewLinkColumn();
      this.dataGridViewLinkColumn2 = new System.Windows.Forms.DataGridViewLinkColumn();
      this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      this.panel2.SuspendLayout();
      this.panelHelp.SuspendLayout();
      this.panelArgs.SuspendLayout();
      this.panelMain.SuspendLayout();
      this.panelAdvance.SuspendLayout();
      this.panelTop.SuspendLayout();
      this.panelTopButtons.SuspendLayout();
      this.panelCreatedFunctions.SuspendLayout();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCreatedParam)).BeginInit();
      this.SuspendLayout();
      // 
      // splitContainer1
      // 
      resources.ApplyResources(this.splitContainer1, "splitContainer1");
      this.splitContainer1.Name = "splitContainer1";
      // 
      // splitContainer1.Panel1
      // 
      resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
      this.splitContainer1.Panel1.Controls.Add(this.panel2);
      this.splitContainer1.Panel1.Controls.Add(this.titleButtonParameterDefinition);
      // 
      // splitContainer1.Panel2
      // 
      this.splitContainer1.Panel2.Controls.Add(this.panelCreatedFunctions);
      this.splitContainer1.Panel2.Controls.Add(this.buttonCreatedParameters);
      this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
      // 
      // panel2
      // 
      resources.ApplyResources(this.panel2, "panel2");
      this.panel2.Controls.Add(this.panelHelp);
      this.panel2.Controls.Add(this.panelArgs);
      this.panel2.Controls.Add(this.panelMain);
      this.panel2.Controls.Add(this.panelAdvance);
      this.panel2.Controls.Add(this.panelTop);
      this.panel2.Name = "panel2";
      // 
      // panelHelp
      // 
      this.panelHelp.Controls.Add(this.textBoxHelp);
      this.panelHelp.Controls.Add(this.labelHelp);
      resources.ApplyResources(this.panelHelp, "panelHelp");
      this.panelHelp.Name = "panelHelp";
      // 
      // textBoxHelp
      // 
      resources.ApplyResources(this.textBoxHelp, "textBoxHelp");
      this.textBoxHelp.BackColor = System.Drawing.SystemColors.Control;
      this.textBoxHelp.Name = "textBoxHelp";
      // 
      // labelHelp
      // 
      resources.ApplyResources(this.labelHelp, "labelHelp");
      this.labelHelp.Name = "labelHelp";
      // 
      // panelArgs
      // 
      resources.ApplyResources(this.panelArgs, "panelArgs");
      this.panelArgs.Controls.Add(this.groupBoxArgs);
      this.panelArgs.Name = "panelArgs";
      // 
      // groupBoxArgs
      // 
      resources.ApplyResources(this.groupBoxArgs, "groupBoxArgs");
      this.groupBoxArgs.Name = "groupBoxArgs";
      this.groupBoxArgs.TabStop = false;
      // 
      // panelMain
      // 
      this.panelMain.Controls.Add(this.textBoxDesc);
      this.panelMain.Controls.Add(this.labelDescription);
      this.panelMain.Controls.Add(this.textBoxFunctionId);
      this.panelMain.Controls.Add(this.buttonListFunctions);
      this.panelMain.Controls.Add(this.labelDataType);
      this.panelMain.Controls.Add(this.textBoxDataType);
      this.panelMain.Controls.Add(this.labelFunctionId);
      resources.ApplyResources(this.panelMain, "panelMain");
      this.panelMain.Name = "panelMain";
      this.panelMain.Click += new System.EventHandler(this.panelMain_Click);
      this.panelMain.Resize += new System.EventHandler(this.panelMain_Resize);
      // 
      // textBoxDesc
      // 
      resources.ApplyResources(this.textBoxDesc, "textBoxDesc");
      this.textBoxDesc.BackColor = System.Drawing.SystemColors.Control;
      this.textBoxDesc.Name = "textBoxDesc";
      this.textBoxDesc.Click += new System.EventHandler(this.textBoxDesc_Click);
      // 
      // labelDescription
      // 
      resources.ApplyResources(this.labelDescription, "labelDescription");
      this.labelDescription.Name = "labelDescription";
      this.labelDescription.Click += new System.EventHandler(this.labelDescription_Click);
      // 
      // textBoxFunctionId
      // 
      resources.ApplyResources(this.textBoxFunctionId, "textBoxFunctionId");
      this.textBoxFunctionId.Name = "textBoxFunctionId";
      this.textBoxFunctionId.Click += new System.EventHandler(this.textBoxFunctionId_Click);
      this.textBoxFunctionId.TextChanged += new System.EventHandler(this.textBoxFunctionId_TextChanged);
      this.textBoxFunctionId.Enter += new System.EventHandler(this.textBoxFunctionId_Enter);
      // 
      // buttonListFunctions
      // 
      resources.ApplyResources(this.buttonListFunctions, "buttonListFunctions");
      this.buttonListFunctions.Name = "buttonListFunctions";
      this.buttonListFunctions.UseVisualStyleBackColor = true;
      this.buttonListFunctions.Click += new System.EventHandler(this.buttonListFunctions_Click);
      // 
      // labelDataType
      // 
      resources.ApplyResources(this.labelDataType, "labelDataType");
      this.labelDataType.Name = "labelDataType";
      this.labelDataType.Click += new System.EventHandler(this.labelDataType_Click);
      // 
      // textBoxDataType
      // 
      resources.ApplyResources(this.textBoxDataType, "textBoxDataType");
      this.textBoxDataType.Name = "textBoxDataType";
      this.textBoxDataType.Click += new System.EventHandler(this.textBoxDataType_Click);
      this.textBoxDataType.TextChanged += new System.EventHandler(this.textBoxDataType_TextChanged);
      this.textBoxDataType.Enter += new System.EventHandler(this.textBoxDataType_Enter);
      // 
      // labelFunctionId
      // 
      resources.ApplyResources(this.labelFunctionId, "labelFunctionId");
      this.labelFunctionId.Name = "labelFunctionId";
      this.labelFunctionId.Click += new System.EventHandler(this.labelFunctionId_Click);
      // 
      // panelAdvance
      // 
      this.panelAdvance.Controls.Add(this.buttonSelectItem);
      this.panelAdvance.Controls.Add(this.textBoxDisplayItem);
      this.panelAdvance.Controls.Add(this.labelDisplayItem);
      resources.ApplyResources(this.panelAdvance, "panelAdvance");
      this.panelAdvance.Name = "panelAdvance";
      // 
      // buttonSelectItem
      // 
      resources.ApplyResources(this.buttonSelectItem, "buttonSelectItem");
      this.buttonSelectItem.Name = "buttonSelectItem";
      this.buttonSelectItem.UseVisualStyleBackColor = true;
      this.buttonSelectItem.Click += new System.EventHandler(this.buttonSelectItem_Click);
      // 
      // textBoxDisplayItem
      // 
      resources.ApplyResources(this.textBoxDisplayItem, "textBoxDisplayItem");
      this.textBoxDisplayItem.Name = "textBoxDisplayItem";
      this.textBoxDisplayItem.Click += new System.EventHandler(this.textBoxDisplayItem_Click);
      this.textBoxDisplayItem.TextChanged += new System.EventHandler(this.textBoxDisplayItem_TextChanged);
      this.textBoxDisplayItem.Enter += new System.EventHandler(this.textBoxDisplayItem_Enter);
      // 
      // labelDisplayItem
      // 
      resources.ApplyResources(this.labelDisplayItem, "labelDisplayItem");
      this.labelDisplayItem.Name = "labelDisplayItem";
      this.labelDisplayItem.Click += new System.EventHandler(this.labelDisplayItem_Click);
      // 
      // panelTop
      // 
      this.panelTop.Controls.Add(this.panelTopButtons);
      this.panelTop.Controls.Add(this.checkBoxAdv);
      this.panelTop.Controls.Add(this.textBoxParameterName);
      this.panelTop.Controls.Add(this.labelParamName);
      resources.ApplyResources(this.panelTop, "panelTop");
      this.panelTop.Name = "panelTop";
      this.panelTop.Click += new System.EventHandler(this.panelTop_Click);
      // 
      // panelTopButtons
      // 
      this.panelTopButtons.Controls.Add(this.buttonRemove);
      this.panelTopButtons.Controls.Add(this.comboBoxParameterList);
      this.panelTopButtons.Controls.Add(this.buttonCreate);
      this.panelTopButtons.Controls.Add(this.buttonSave);
      resources.ApplyResources(this.panelTopButtons, "panelTopButtons");
      this.panelTopButtons.Name = "panelTopButtons";
      // 
      // buttonRemove
      // 
      resources.ApplyResources(this.buttonRemove, "buttonRemove");
      this.buttonRemove.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.RemoveParameter;
      this.buttonRemove.Name = "buttonRemove";
      this.toolTip.SetToolTip(this.buttonRemove, resources.GetString("buttonRemove.ToolTip"));
      this.buttonRemove.UseVisualStyleBackColor = true;
      this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
      // 
      // comboBoxParameterList
      // 
      resources.ApplyResources(this.comboBoxParameterList, "comboBoxParameterList");
      this.comboBoxParameterList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxParameterList.DropDownWidth = 223;
      this.comboBoxParameterList.FormattingEnabled = true;
      this.comboBoxParameterList.Name = "comboBoxParameterList";
      this.comboBoxParameterList.SelectedIndexChanged += new System.EventHandler(this.comboBoxParameterList_SelectedIndexChanged);
      // 
      // buttonCreate
      // 
      resources.ApplyResources(this.buttonCreate, "buttonCreate");
      this.buttonCreate.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.AddParameter;
      this.buttonCreate.Name = "buttonCreate";
      this.toolTip.SetToolTip(this.buttonCreate, resources.GetString("buttonCreate.ToolTip"));
      this.buttonCreate.UseVisualStyleBackColor = true;
      this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
      // 
      // buttonSave
      // 
      resources.ApplyResources(this.buttonSave, "buttonSave");
      this.buttonSave.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.SaveParameter;
      this.buttonSave.Name = "buttonSave";
      this.toolTip.SetToolTip(this.buttonSave, resources.GetString("buttonSave.ToolTip"));
      this.buttonSave.UseVisualStyleBackColor = true;
      this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
      // 
      // checkBoxAdv
      // 
      resources.ApplyResources(this.checkBoxAdv, "checkBoxAdv");
      this.checkBoxAdv.Name = "checkBoxAdv";
      this.checkBoxAdv.UseVisualStyleBackColor = true;
      this.checkBoxAdv.CheckedChanged += new System.EventHandler(this.checkBoxAdv_CheckedChanged);
      // 
      // textBoxParameterName
      // 
      resources.ApplyResources(this.textBoxParameterName, "textBoxParameterName");
      this.textBoxParameterName.Name = "textBoxParameterName";
      this.textBoxParameterName.Click += new System.EventHandler(this.textBoxParameterName_Click);
      this.textBoxParameterName.TextChanged += new System.EventHandler(this.textBoxParameterName_TextChanged);
      this.textBoxParameterName.Enter += new System.EventHandler(this.textBoxParameterName_Enter);
      // 
      // labelParamName
      // 
      resources.ApplyResources(this.labelParamName, "labelParamName");
      this.labelParamName.Name = "labelParamName";
      this.labelParamName.Click += new System.EventHandler(this.labelParamName_Click);
      // 
      // titleButtonParameterDefinition
      // 
      resources.ApplyResources(this.titleButtonParameterDefinition, "titleButtonParameterDefinition");
      this.titleButtonParameterDefinition.Name = "titleButtonParameterDefinition";
      this.titleButtonParameterDefinition.UseVisualStyleBackColor = false;
      this.titleButtonParameterDefinition.Click += new System.EventHandler(this.titleButtonParameterDefinition_Click);
      // 
      // panelCreatedFunctions
      // 
      resources.ApplyResources(this.panelCreatedFunctions, "panelCreatedFunctions");
      this.panelCreatedFunctions.BackColor = System.Drawing.SystemColors.ControlLight;
      this.panelCreatedFunctions.Controls.Add(this.panel1);
      this.panelCreatedFunctions.Controls.Add(this.buttonEval);
      this.panelCreatedFunctions.Controls.Add(this.dataGridViewCreatedParam);
      this.panelCreatedFunctions.Name = "panelCreatedFunctions";
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.groupBox1);
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Name = "panel1";
      // 
      // groupBox1
      // 
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.TabStop = false;
      // 
      // buttonEval
      // 
      resources.ApplyResources(this.buttonEval, "buttonEval");
      this.buttonEval.Name = "buttonEval";
      this.buttonEval.UseVisualStyleBackColor = true;
      this.buttonEval.Click += new System.EventHandler(this.buttonEval_Click);
      // 
      // dataGridViewCreatedParam
      // 
      this.dataGridViewCreatedParam.AllowUserToAddRows = false;
      this.dataGridViewCreatedParam.AllowUserToDeleteRows = false;
      resources.ApplyResources(this.dataGridViewCreatedParam, "dataGridViewCreatedParam");
      this.dataGridViewCreatedParam.BackgroundColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridViewCreatedParam.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
      this.dataGridViewCreatedParam.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridViewCreatedParam.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnLocation,
            this.ColumnSyntax,
            this.ColumnVal});
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dataGridViewCreatedParam.DefaultCellStyle = dataGridViewCellStyle2;
      this.dataGridViewCreatedParam.GridColor = System.Drawing.SystemColors.Control;
      this.dataGridViewCreatedParam.Name = "dataGridViewCreatedParam";
      dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridViewCreatedParam.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
      this.dataGridViewCreatedParam.RowHeadersVisible = false;
      this.dataGridViewCreatedParam.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.dataGridViewCreatedParam.RowTemplate.Height = 20;
      this.dataGridViewCreatedParam.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewCreatedParam_CellContentClick);
      // 
      // ColumnLocation
      // 
      resources.ApplyResources(this.ColumnLocation, "ColumnLocation");
      this.ColumnLocation.Name = "ColumnLocation";
      this.ColumnLocation.ReadOnly = true;
      this.ColumnLocation.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.ColumnLocation.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      // 
      // ColumnSyntax
      // 
      this.ColumnSyntax.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      resources.ApplyResources(this.ColumnSyntax, "ColumnSyntax");
      this.ColumnSyntax.Name = "ColumnSyntax";
      // 
      // ColumnVal
      // 
      this.ColumnVal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.ColumnVal.FillWeight = 80F;
      resources.ApplyResources(this.ColumnVal, "ColumnVal");
      this.ColumnVal.Name = "ColumnVal";
      // 
      // buttonCreatedParameters
      // 
      resources.ApplyResources(this.buttonCreatedParameters, "buttonCreatedParameters");
      this.buttonCreatedParameters.Name = "buttonCreatedParameters";
      this.buttonCreatedParameters.UseVisualStyleBackColor = false;
      this.buttonCreatedParameters.Click += new System.EventHandler(this.buttonCreatedParameters_Click);
      // 
      // dataGridViewLinkColumn1
      // 
      resources.ApplyResources(this.dataGridViewLinkColumn1, "dataGridViewLinkColumn1");
      this.dataGridViewLinkColumn1.Name = "dataGridViewLinkColumn1";
      this.dataGridViewLinkColumn1.ReadOnly = true;
      this.dataGridViewLinkColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridViewLinkColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      // 
      // dataGridViewLinkColumn2
      // 
      this.dataGridViewLinkColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      resources.ApplyResources(this.dataGridViewLinkColumn2, "dataGridViewLinkColumn2");
      this.dataGridViewLinkColumn2.Name = "dataGridViewLinkColumn2";
      // 
      // dataGridViewTextBoxColumn1
      // 
      this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.dataGridViewTextBoxColumn1.FillWeight = 80F;
      resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
      this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
      // 
      // FunctionParameters
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.splitContainer1);
      this.Name = "FunctionParameters";
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
      this.splitContainer1.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.panel2.PerformLayout();
      this.panelHelp.ResumeLayout(false);
      this.panelHelp.PerformLayout();
      this.panelArgs.ResumeLayout(false);
      this.panelMain.ResumeLayout(false);
      this.panelMain.PerformLayout();
      this.panelAdvance.ResumeLayout(false);
      this.panelAdvance.PerformLayout();
      this.panelTop.ResumeLayout(false);
      this.panelTop.PerformLayout();
      this.panelTopButtons.ResumeLayout(false);
      this.panelCreatedFunctions.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCreatedParam)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.SplitContainer splitContainer1;
    private System.Windows.Forms.Panel panelArgs;
    private System.Windows.Forms.GroupBox groupBoxArgs;
    private System.Windows.Forms.Panel panelHelp;
    private System.Windows.Forms.TextBox textBoxHelp;
    private System.Windows.Forms.Label labelHelp;
    private System.Windows.Forms.Panel panelMain;
    private System.Windows.Forms.TextBox textBoxDesc;
    private System.Windows.Forms.Label labelDescription;
    private System.Windows.Forms.TextBox textBoxFunctionId;
    private System.Windows.Forms.Button buttonListFunctions;
    private System.Windows.Forms.Label labelDataType;
    private System.Windows.Forms.TextBox textBoxDataType;
    private System.Windows.Forms.Label labelFunctionId;
    private System.Windows.Forms.Panel panelAdvance;
    private System.Windows.Forms.Button buttonSelectItem;
    private System.Windows.Forms.TextBox textBoxDisplayItem;
    private System.Windows.Forms.Label labelDisplayItem;
    private System.Windows.Forms.Panel panelTop;
    private System.Windows.Forms.CheckBox checkBoxAdv;
    private System.Windows.Forms.TextBox textBoxParameterName;
    private System.Windows.Forms.Label labelParamName;
    private System.Windows.Forms.Panel panelCreatedFunctions;
    private System.Windows.Forms.DataGridView dataGridViewCreatedParam;
    private System.Windows.Forms.DataGridViewLinkColumn dataGridViewLinkColumn1;
    private System.Windows.Forms.DataGridViewLinkColumn dataGridViewLinkColumn2;
    private System.Windows.Forms.Button buttonEval;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Panel panelTopButtons;
    private System.Windows.Forms.Button buttonRemove;
    private System.Windows.Forms.ComboBox comboBoxParameterList;
    private System.Windows.Forms.Button buttonCreate;
    private System.Windows.Forms.Button buttonSave;
    private System.Windows.Forms.DataGridViewLinkColumn ColumnLocation;
    private System.Windows.Forms.DataGridViewLinkColumn ColumnSyntax;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnVal;
    private Weltador.Application.ExcelReporter.UIControls.TitleButton buttonCreatedParameters;
    private System.Windows.Forms.Panel panel2;
    private Weltador.Application.ExcelReporter.UIControls.TitleButton titleButtonParameterDefinition;
  }
}
