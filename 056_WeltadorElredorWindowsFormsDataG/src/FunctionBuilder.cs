/*
 * Dialog that edits the C# expression behind a computed grid column. Init copies the column
 * evaluator's using text, body, references and parameter list into a private working evaluator,
 * fills the editors, and rebuilds the variable grid from the parameter string. Every later edit
 * regenerates and recompiles that working copy, and OK is enabled only when it compiles. Text in
 * the simple box is wrapped into a returnValue assignment in the advanced body, so both modes
 * compile the same way. OK copies the working state back to the column's evaluator, recompiles it
 * and repaints the grid. The isInternal and isInternalEx flags keep handlers from reacting to text
 * and cells that the code itself sets.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

using Weltador.Elredor.Explorer.Interfaces;


namespace Weltador.Elredor.Windows.Forms.DataGrid
{
	internal class FunctionBuilder : ElredorDialog
	{
        /// <summary>
        /// isInternal suppresses the recompiling TextChanged and CellDirty handlers while code
        /// fills controls. isInternalEx only stops txtBodySimple_TextChanged from rewriting txtBody
        /// when the simple box is cleared from txtBody_TextChanged.
        /// </summary>
        private bool isInternal, isInternalEx;
		/// <summary>
		/// Working copy created in Init and disposed with the dialog; the column's own evaluator is
		/// changed only in commandOk_Execute.
		/// </summary>
		private ElredorDataGridFunctionEvaluator evaluator;
		/// <summary>
		/// The grid that owns the edited column; its columns resolve parameter indexes and supply
		/// the drop-down choices.
		/// </summary>
		private ElredorDataGrid dataGrid;
        private ElredorDataGridColumn parentColumn;
        /// <summary>
        /// Simple-mode expression to store on OK; it is empty whenever the current body did not
        /// come from a simple expression that compiled.
        /// </summary>
        private string bodySimple = "";
        /// <summary>
        /// The rich text box that last had focus at a key-up; menuItem_Click inserts operator text
        /// into it.
        /// </summary>
        private RichTextBox focusedCtrl;
        /// <summary>
        /// Holds the compiler's error text so that its Lines can be counted and the text shown in
        /// the error tooltip.
        /// </summary>
        private TextBox errors = new TextBox();
        private ElredorButton btnAdd;
        private ElredorButton btnRemove;
        /// <summary>
        /// Editor control for the Column cells of the variable grid; its list is refilled from the
        /// target grid each time it drops down.
        /// </summary>
        private ElredorDropDownList GridDropDownList_Value_23528640;
        private ElredorDataGrid elredorGridValues;
        private ListBox GridDropDownList_Value_23528640_ListBox;
        private Panel panel2;
        private ElredorSplitter elredorSplitter1;
        private Panel panel1;
        private ElredorButton btnRemoveColumn;
        private ElredorRadioButton rbAdvanced;
        private ElredorRadioButton rbSimple;
        private ElredorLabelEx label4;
        private Label lblErrors;
        private Panel pnlSimple;
        private RichTextBox txtBodySimple;
        private ElredorLabelEx label3;
        private ElredorLabelEx label1;
        private ElredorTabControl tcComplex;
        private ElredorTabPage tpMacro;
        private TextBox txtBottomPart;
        private RichTextBox txtBody;
        private TextBox txtTopPart;
        private ElredorTabPage tpUsing;
        private ElredorTextBox txtUsing;
        private ElredorTabPage tpReferences;
        private ElredorTextBox txtReferences;
        private ElredorLabelEx elredorLabelEx1;
        private PanelEx panel3;
        private PanelEx panel4;
        private ElredorContextMenuStrip contextMenuOperators;
        private ElredorToolStripMenuItem menuItemUnaryOperators;
        private ElredorToolStripMenuItem menuItemBinaryOperators;
        private ElredorToolStripMenuItem menuItemComparisonOperators;
        private ElredorToolStripMenuItem menuItemLogicalOperators;
        private ElredorToolStripMenuItem menuItemPlus;
        private ElredorToolStripMenuItem menuItemMinus;
        private ElredorToolStripMenuItem menuItemNegation;
        private ElredorToolStripMenuItem menuItemBitwiseComplement;
        private ElredorToolStripMenuItem menuItemIncrement;
        private ElredorToolStripMenuItem menuItemDecrement;
        private ElredorToolStripMenuItem menuItemTrue;
        private ElredorToolStripMenuItem menuItemFalse;
        private ElredorCommand commandUnaryOperators;
        private ElredorCommand commandBinaryOperators;
        private ElredorToolStripMenuItem menuItemBPlus;
        private ElredorToolStripMenuItem menuItemBMinus;
        private ElredorToolStripMenuItem menuItemMultiplication;
        private ElredorToolStripMenuItem menuItemDivision;
        private ElredorToolStripMenuItem menuItemModulus;
        private ElredorToolStripMenuItem menuItemBAnd;
        private ElredorToolStripMenuItem menuItemBOr;
        private ElredorToolStripMenuItem menuItemBExclusive;
        private ElredorToolStripMenuItem menuItemLeftShift;
        private ElredorToolStripMenuItem menuItemRightShift;
        private ElredorCommand commandComparisonOperators;
        private ElredorToolStripMenuItem menuItemEquality;
        private ElredorToolStripMenuItem menuItemInequality;
        private ElredorToolStripMenuItem menuItemLessThan;
        private ElredorToolStripMenuItem menuItemGreaterThan;
        private ElredorToolStripMenuItem menuItemLessEqual;
        private ElredorToolStripMenuItem menuItemGreaterEqual;
        private ElredorCommand commandLogicalOperators;
        private ElredorToolStripMenuItem menuItemConditionalAND;
        private ElredorToolStripMenuItem menuItemConditionalOR;
        private ElredorToolStripMenuItem menuItemAssignmentOperators;
        private ElredorToolStripMenuItem menuItemOtherOperators;
        private ElredorCommand commandAssignmentOperators;
        private ElredorToolStripMenuItem menuItemAddition;
        private ElredorToolStripMenuItem menuItemSubtraction;
        private ElredorToolStripMenuItem menuItemAMultiplication;
        private ElredorToolStripMenuItem menuItemADivision;
        private ElredorToolStripMenuItem menuItemAModulus;
        private ElredorToolStripMenuItem menuItemAssignmentAND;
        private ElredorToolStripMenuItem menuItemAssignmentOR;
        private ElredorToolStripMenuItem menuItemExclusiveOR;
        private ElredorToolStripMenuItem menuItemAssignmentLeftShift;
        private ElredorToolStripMenuItem menuItemAssignmentRightShift;
        private ElredorCommand commandOtherOperators;
        private ElredorToolStripMenuItem menuItemSquarebrackets;
        private ElredorToolStripMenuItem menuItemParentheses;
        private ElredorToolStripMenuItem menuItemDot;
        private ElredorToolStripMenuItem menuItemConditional;
        private ElredorToolStripMenuItem menuItemNew;
        private ElredorToolStripMenuItem menuItemIs;
        private ElredorToolStripMenuItem menuItemSizeof;
        private ElredorToolStripMenuItem menuItemTypeof;
        private ElredorToolStripMenuItem menuItemAssignment;
        private ElredorTextBox txtColumnName;
        private System.ComponentModel.IContainer components;
        private ElredorDataGridColumn elredorGridValues_VariableName;
        private ElredorDataGridColumn elredorGridValues_Column;
        private ElredorDataGridColumn elredorGridValues_RowIndex;
        private ElredorDataGridColumn elredorGridValues_Type;
        private ElredorToolTip elredorToolTip1;

        /// <summary>
        /// Chains to the public constructor with a null explorer.
        /// </summary>
        private FunctionBuilder() : this(null)
        {
        }
		/// <summary>
		/// After the designer setup, the Column drop-down is made read-only and refilled on every
		/// opening. The Variable Name cells are formatted for display.
		/// </summary>
		public FunctionBuilder(IElredorExplorer explorer) : base(explorer)
		{
            InitializeComponent();
            errors.Multiline = true;
            this.GridDropDownList_Value_23528640.AlwaysReadOnly = true;
            this.GridDropDownList_Value_23528640.ShowDropDownWindow += new EventHandler(GridDropDownList_Value_23528640_ShowDropDownWindow);
            this.elredorGridValues.DataModel.Columns["Variable Name",false].FormattedText += new ElredorFormattedTextEventHandler(FunctionBuilder_FormattedText);
            ElredorSystemBorder.SetBorder(this.txtBodySimple, ElredorSystemBorder.ElredorBorderStyle.FixedSingle);
		}
        /// <summary>
        /// Disposes the container and the working evaluator. Any exception from disposal is
        /// swallowed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                    if (evaluator != null)
                    {
                        evaluator.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
            catch { }
        }
        /// <summary>
        /// Disposes the component container before the base closing logic runs.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            this.components.Dispose();
            base.OnClosing(e);
        }
		/// <summary>
		/// panelBase stacks panel1 (expression editors), a splitter and panel2 (column name and
		/// variable grid). pnlSimple and tcComplex overlap inside panel3, and the radio buttons
		/// bring one of them to the front. Every operator menu item shares menuItem_Click. Variable
		/// Name and Type are read-only grid columns, Row Index takes integers, and Column edits
		/// through the drop-down list.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FunctionBuilder));
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnRemoveColumn = new Weltador.Elredor.Windows.Forms.ElredorButton();
            this.txtColumnName = new Weltador.Elredor.Windows.Forms.ElredorTextBox();
            this.label4 = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorLabelEx();
            this.panel4 = new Weltador.Elredor.Windows.Forms.DataGrid.PanelEx();
            this.btnRemove = new Weltador.Elredor.Windows.Forms.ElredorButton();
            this.elredorGridValues = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid();
            this.elredorGridValues_VariableName = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridColumn();
            this.elredorGridValues_Column = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridColumn();
            this.GridDropDownList_Value_23528640 = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDropDownList();
            this.GridDropDownList_Value_23528640_ListBox = new System.Windows.Forms.ListBox();
            this.elredorGridValues_RowIndex = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridColumn();
            this.elredorGridValues_Type = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridColumn();
            this.btnAdd = new Weltador.Elredor.Windows.Forms.ElredorButton();
            this.elredorLabelEx1 = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorLabelEx();
            this.elredorSplitter1 = new Weltador.Elredor.Windows.Forms.ElredorSplitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new Weltador.Elredor.Windows.Forms.DataGrid.PanelEx();
            this.rbAdvanced = new Weltador.Elredor.Windows.Forms.ElredorRadioButton();
            this.rbSimple = new Weltador.Elredor.Windows.Forms.ElredorRadioButton();
            this.lblErrors = new System.Windows.Forms.Label();
            this.pnlSimple = new System.Windows.Forms.Panel();
            this.txtBodySimple = new System.Windows.Forms.RichTextBox();
            this.label3 = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorLabelEx();
            this.label1 = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorLabelEx();
            this.tcComplex = new Weltador.Elredor.Windows.Forms.ElredorTabControl();
            this.tpMacro = new Weltador.Elredor.Windows.Forms.ElredorTabPage();
            this.txtBottomPart = new System.Windows.Forms.TextBox();
            this.txtBody = new System.Windows.Forms.RichTextBox();
            this.txtTopPart = new System.Windows.Forms.TextBox();
            this.tpUsing = new Weltador.Elredor.Windows.Forms.ElredorTabPage();
            this.txtUsing = new Weltador.Elredor.Windows.Forms.ElredorTextBox();
            this.tpReferences = new Weltador.Elredor.Windows.Forms.ElredorTabPage();
            this.txtReferences = new Weltador.Elredor.Windows.Forms.ElredorTextBox();
            this.elredorToolTip1 = new Weltador.Elredor.Windows.Forms.ElredorToolTip(this.components);
            this.contextMenuOperators = new Weltador.Elredor.Windows.Forms.ElredorContextMenuStrip(this.components);
            this.menuItemUnaryOperators = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.commandUnaryOperators = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
            this.menuItemPlus = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemMinus = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemNegation = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemBitwiseComplement = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemIncrement = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemDecrement = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemTrue = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemFalse = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemBinaryOperators = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.commandBinaryOperators = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
            this.menuItemBPlus = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemBMinus = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemMultiplication = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemDivision = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemModulus = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemBAnd = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemBOr = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemBExclusive = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemLeftShift = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemRightShift = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemComparisonOperators = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.commandComparisonOperators = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
            this.menuItemEquality = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemInequality = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemLessThan = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemGreaterThan = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemLessEqual = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemGreaterEqual = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemLogicalOperators = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.commandLogicalOperators = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
            this.menuItemConditionalAND = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemConditionalOR = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemAssignmentOperators = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.commandAssignmentOperators = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
            this.menuItemAddition = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemSubtraction = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemAMultiplication = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemADivision = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemAModulus = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemAssignmentAND = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemAssignmentOR = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemExclusiveOR = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemAssignmentLeftShift = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemAssignmentRightShift = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemOtherOperators = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.commandOtherOperators = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
            this.menuItemSquarebrackets = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemParentheses = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemDot = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemConditional = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemNew = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemIs = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemSizeof = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemTypeof = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemAssignment = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.panelBase.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.elredorGridValues)).BeginInit();
            this.elredorGridValues.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.pnlSimple.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcComplex)).BeginInit();
            this.tcComplex.SuspendLayout();
            this.tpMacro.SuspendLayout();
            this.tpUsing.SuspendLayout();
            this.tpReferences.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.elredorToolTip1)).BeginInit();
            this.contextMenuOperators.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBase
            // 
            this.panelBase.Controls.Add(this.panel1);
            this.panelBase.Controls.Add(this.elredorSplitter1);
            this.panelBase.Controls.Add(this.panel2);
            resources.ApplyResources(this.panelBase, "panelBase");
            // 
            // dialogButtonsPanel
            // 
            resources.ApplyResources(this.dialogButtonsPanel, "dialogButtonsPanel");
            // 
            // elredorDialogCommandManager
            // 
            this.elredorDialogCommandManager.Commands.Add(this.commandUnaryOperators);
            this.elredorDialogCommandManager.Commands.Add(this.commandBinaryOperators);
            this.elredorDialogCommandManager.Commands.Add(this.commandComparisonOperators);
            this.elredorDialogCommandManager.Commands.Add(this.commandLogicalOperators);
            this.elredorDialogCommandManager.Commands.Add(this.commandAssignmentOperators);
            this.elredorDialogCommandManager.Commands.Add(this.commandOtherOperators);
            this.elredorDialogCommandManager.Components.Add(this.btnRemoveColumn);
            this.elredorDialogCommandManager.Components.Add(this.btnRemove);
            this.elredorDialogCommandManager.Components.Add(this.btnAdd);
            this.elredorDialogCommandManager.ContextMenus.Add(this.contextMenuOperators);
            // 
            // commandOk
            // 
            this.commandOk.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandOk_Execute);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnRemoveColumn);
            this.panel2.Controls.Add(this.txtColumnName);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.panel4);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // btnRemoveColumn
            // 
            resources.ApplyResources(this.btnRemoveColumn, "btnRemoveColumn");
            this.btnRemoveColumn.Name = "btnRemoveColumn";
            this.btnRemoveColumn.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.btnRemoveColumn_HelpRequested);
            this.btnRemoveColumn.Click += new System.EventHandler(this.btnRemoveColumn_Click);
            // 
            // txtColumnName
            // 
            resources.ApplyResources(this.txtColumnName, "txtColumnName");
            this.txtColumnName.Name = "txtColumnName";
            this.txtColumnName.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.txtColumnName_HelpRequested);
            // 
            // label4
            // 
            this.label4.AutoHandleUpdatable = true;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.label4.OwnerControl = this.txtColumnName;
            this.label4.Updatable = false;
            this.label4.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.txtColumnName_HelpRequested);
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Controls.Add(this.btnRemove);
            this.panel4.Controls.Add(this.elredorGridValues);
            this.panel4.Controls.Add(this.btnAdd);
            this.panel4.Controls.Add(this.elredorLabelEx1);
            this.panel4.Name = "panel4";
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.btnRemove_HelpRequested);
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // elredorGridValues
            // 
            resources.ApplyResources(this.elredorGridValues, "elredorGridValues");
            this.elredorGridValues.AutoFillColumns = false;
            this.elredorGridValues.BorderStyle = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridBorderStyle.SystemFlat;
            this.elredorGridValues.CaptionFont = new System.Drawing.Font("Tahoma", 8.25F);
            this.elredorGridValues.ColumnHidingEnable = false;
            this.elredorGridValues.ColumnOrderingEnable = true;
            this.elredorGridValues.ColumnRepositionEnable = false;
            this.elredorGridValues.DataModel.Columns.AddRange(new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridColumn[] {
            this.elredorGridValues_VariableName,
            this.elredorGridValues_Column,
            this.elredorGridValues_RowIndex,
            this.elredorGridValues_Type});
            this.elredorGridValues.DataModel.DisplayingFields = "0,1,2,3";
            this.elredorGridValues.FreezingEnable = false;
            this.elredorGridValues.GraphicMode = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridGraphicMode.Flat;
            this.elredorGridValues.GridContextMenuVisible = false;
            this.elredorGridValues.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.elredorGridValues.HeaderBackColorGradientBegin = System.Drawing.SystemColors.ControlLightLight;
            this.elredorGridValues.HeaderBackColorGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(198)))), ((int)(((byte)(198)))));
            this.elredorGridValues.HeaderForeColor = System.Drawing.Color.Black;
            this.elredorGridValues.HorizontalScrollBar = true;
            this.elredorGridValues.KeyboardDeleteEnable = false;
            this.elredorGridValues.KeyboardInsertEnable = false;
            this.elredorGridValues.Name = "elredorGridValues";
            this.elredorGridValues.SelectionChanged += new Weltador.Elredor.Windows.Forms.DataGrid.ElredorSelectionChangeEventHandler(this.elredorGridValues_SelectionChange);
            this.elredorGridValues.CellDirty += new Weltador.Elredor.Windows.Forms.DataGrid.ElredorCellDataEventHandler(this.elredorGridValues_CellDirty);
            this.elredorGridValues.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.elredorGridValues_HelpRequested);
            // 
            // elredorGridValues_VariableName
            // 
            this.elredorGridValues_VariableName.EditMode = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridEditMode.ReadOnly;
            this.elredorGridValues_VariableName.Editor.EditorProperties.CharacterMode = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridEditCharacterModes.NextValue;
            this.elredorGridValues_VariableName.Editor.EditorType = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridEditorType.None;
            this.elredorGridValues_VariableName.Key = "Variable Name";
            this.elredorGridValues_VariableName.Range.Type = typeof(string);
            this.elredorGridValues_VariableName.RuntimeColumnFunctionVisible = true;
            resources.ApplyResources(this.elredorGridValues_VariableName, "elredorGridValues_VariableName");
            this.elredorGridValues_VariableName.Width = 96;
            // 
            // elredorGridValues_Column
            // 
            this.elredorGridValues_Column.DropDownStyle = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridDropDownStyle.ShowImageOnMouseMove;
            this.elredorGridValues_Column.Editor.CustomControl = this.GridDropDownList_Value_23528640;
            this.elredorGridValues_Column.Editor.EditorProperties.CharacterMode = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridEditCharacterModes.NextValue;
            this.elredorGridValues_Column.Editor.EditorType = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridEditorType.DropDownList;
            this.elredorGridValues_Column.Key = "Column";
            this.elredorGridValues_Column.Range.Type = typeof(string);
            this.elredorGridValues_Column.RuntimeColumnFunctionVisible = true;
            resources.ApplyResources(this.elredorGridValues_Column, "elredorGridValues_Column");
            this.elredorGridValues_Column.Width = 159;
            // 
            // GridDropDownList_Value_23528640
            // 
            this.GridDropDownList_Value_23528640.CustomList = this.GridDropDownList_Value_23528640_ListBox;
            this.GridDropDownList_Value_23528640.ListName = "GridDropDownList_Value_23528640";
            this.GridDropDownList_Value_23528640.Name = "GridDropDownList_Value_23528640";
            resources.ApplyResources(this.GridDropDownList_Value_23528640, "GridDropDownList_Value_23528640");
            // 
            // GridDropDownList_Value_23528640_ListBox
            // 
            resources.ApplyResources(this.GridDropDownList_Value_23528640_ListBox, "GridDropDownList_Value_23528640_ListBox");
            this.GridDropDownList_Value_23528640_ListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GridDropDownList_Value_23528640_ListBox.Name = "GridDropDownList_Value_23528640_ListBox";
            // 
            // elredorGridValues_RowIndex
            // 
            this.elredorGridValues_RowIndex.DataType = System.TypeCode.Int32;
            this.elredorGridValues_RowIndex.Editor.EditorProperties.CharacterMode = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridEditCharacterModes.Integer;
            this.elredorGridValues_RowIndex.Key = "Row Index";
            this.elredorGridValues_RowIndex.Range.Type = typeof(int);
            this.elredorGridValues_RowIndex.RuntimeColumnFunctionVisible = true;
            resources.ApplyResources(this.elredorGridValues_RowIndex, "elredorGridValues_RowIndex");
            // 
            // elredorGridValues_Type
            // 
            this.elredorGridValues_Type.EditMode = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridEditMode.ReadOnly;
            this.elredorGridValues_Type.Editor.EditorType = Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridEditorType.None;
            this.elredorGridValues_Type.Key = "Type";
            this.elredorGridValues_Type.Range.Type = typeof(string);
            resources.ApplyResources(this.elredorGridValues_Type, "elredorGridValues_Type");
            this.elredorGridValues_Type.Width = 56;
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.btnAdd_HelpRequested);
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // elredorLabelEx1
            // 
            this.elredorLabelEx1.AutoHandleUpdatable = true;
            resources.ApplyResources(this.elredorLabelEx1, "elredorLabelEx1");
            this.elredorLabelEx1.BackColor = System.Drawing.Color.Transparent;
            this.elredorLabelEx1.Name = "elredorLabelEx1";
            this.elredorLabelEx1.Updatable = false;
            this.elredorLabelEx1.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.elredorGridValues_HelpRequested);
            // 
            // elredorSplitter1
            // 
            this.elredorSplitter1.BackColor = System.Drawing.SystemColors.ActiveBorder;
            resources.ApplyResources(this.elredorSplitter1, "elredorSplitter1");
            this.elredorSplitter1.Name = "elredorSplitter1";
            this.elredorSplitter1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel3);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.rbAdvanced);
            this.panel3.Controls.Add(this.rbSimple);
            this.panel3.Controls.Add(this.lblErrors);
            this.panel3.Controls.Add(this.pnlSimple);
            this.panel3.Controls.Add(this.tcComplex);
            this.panel3.Name = "panel3";
            // 
            // rbAdvanced
            // 
            resources.ApplyResources(this.rbAdvanced, "rbAdvanced");
            this.rbAdvanced.Name = "rbAdvanced";
            this.rbAdvanced.CheckedChanged += new System.EventHandler(this.rbAdvanced_CheckedChanged);
            // 
            // rbSimple
            // 
            resources.ApplyResources(this.rbSimple, "rbSimple");
            this.rbSimple.Checked = true;
            this.rbSimple.Name = "rbSimple";
            this.rbSimple.TabStop = true;
            this.rbSimple.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.txtBodySimple_HelpRequested);
            this.rbSimple.CheckedChanged += new System.EventHandler(this.rbSimple_CheckedChanged);
            // 
            // lblErrors
            // 
            resources.ApplyResources(this.lblErrors, "lblErrors");
            this.lblErrors.BackColor = System.Drawing.SystemColors.Info;
            this.lblErrors.Name = "lblErrors";
            this.lblErrors.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.lblErrors_HelpRequested);
            this.lblErrors.Click += new System.EventHandler(this.lblErrors_Click);
            this.lblErrors.MouseEnter += new System.EventHandler(this.lblErrors_MouseEnter);
            // 
            // pnlSimple
            // 
            resources.ApplyResources(this.pnlSimple, "pnlSimple");
            this.pnlSimple.BackColor = System.Drawing.Color.Transparent;
            this.pnlSimple.Controls.Add(this.txtBodySimple);
            this.pnlSimple.Controls.Add(this.label3);
            this.pnlSimple.Controls.Add(this.label1);
            this.pnlSimple.Name = "pnlSimple";
            this.pnlSimple.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.txtBodySimple_HelpRequested);
            // 
            // txtBodySimple
            // 
            resources.ApplyResources(this.txtBodySimple, "txtBodySimple");
            this.txtBodySimple.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBodySimple.Name = "txtBodySimple";
            this.txtBodySimple.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.txtBodySimple_HelpRequested);
            this.txtBodySimple.TextChanged += new System.EventHandler(this.txtBodySimple_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoHandleUpdatable = true;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.label3.OwnerControl = this.txtBodySimple;
            this.label3.Updatable = false;
            this.label3.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.txtBodySimple_HelpRequested);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.AutoHandleUpdatable = true;
            this.label1.Name = "label1";
            this.label1.Updatable = false;
            // 
            // tcComplex
            // 
            resources.ApplyResources(this.tcComplex, "tcComplex");
            this.tcComplex.AutoHandleUpdatable = true;
            this.tcComplex.Controls.Add(this.tpMacro);
            this.tcComplex.Controls.Add(this.tpUsing);
            this.tcComplex.Controls.Add(this.tpReferences);
            this.tcComplex.CustomPainting = false;
            this.tcComplex.ErrorIcon = null;
            this.tcComplex.Name = "tcComplex";
            this.tcComplex.ReadOnly = false;
            this.tcComplex.SelectedIndex = 2;
            this.tcComplex.SelectedTab = this.tpReferences;
            this.tcComplex.AutoHandleUpdatable = true;
            this.tcComplex.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.txtReferences_HelpRequested);
            // 
            // tpMacro
            // 
            this.tpMacro.AutoHandleUpdatable = false;
            this.tpMacro.Controls.Add(this.txtBottomPart);
            this.tpMacro.Controls.Add(this.txtBody);
            this.tpMacro.Controls.Add(this.txtTopPart);
            resources.ApplyResources(this.tpMacro, "tpMacro");
            this.tpMacro.Name = "tpMacro";
            this.tpMacro.ReadOnly = false;
            this.tpMacro.Updatable = true;
            this.tpMacro.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.txtBody_HelpRequested);
            // 
            // txtBottomPart
            // 
            resources.ApplyResources(this.txtBottomPart, "txtBottomPart");
            this.txtBottomPart.BackColor = System.Drawing.SystemColors.Info;
            this.txtBottomPart.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBottomPart.Name = "txtBottomPart";
            this.txtBottomPart.ReadOnly = true;
            this.txtBottomPart.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.txtBody_HelpRequested);
            // 
            // txtBody
            // 
            resources.ApplyResources(this.txtBody, "txtBody");
            this.txtBody.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtBody.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBody.Name = "txtBody";
            this.txtBody.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.txtBody_HelpRequested);
            this.txtBody.TextChanged += new System.EventHandler(this.txtBody_TextChanged);
            // 
            // txtTopPart
            // 
            resources.ApplyResources(this.txtTopPart, "txtTopPart");
            this.txtTopPart.BackColor = System.Drawing.SystemColors.Info;
            this.txtTopPart.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTopPart.Name = "txtTopPart";
            this.txtTopPart.ReadOnly = true;
            this.txtTopPart.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.txtBody_HelpRequested);
            // 
            // tpUsing
            // 
            this.tpUsing.AutoHandleUpdatable = false;
            this.tpUsing.Controls.Add(this.txtUsing);
            resources.ApplyResources(this.tpUsing, "tpUsing");
            this.tpUsing.Name = "tpUsing";
            this.tpUsing.ReadOnly = false;
            this.tpUsing.Updatable = true;
            this.tpUsing.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.txtUsing_HelpRequested);
            // 
            // txtUsing
            // 
            resources.ApplyResources(this.txtUsing, "txtUsing");
            this.txtUsing.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtUsing.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtUsing.Name = "txtUsing";
            this.txtUsing.TextChanged += new System.EventHandler(this.txtUsing_TextChanged);
            this.txtUsing.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.txtUsing_HelpRequested);
            // 
            // tpReferences
            // 
            this.tpReferences.AutoHandleUpdatable = true;
            this.tpReferences.Controls.Add(this.txtReferences);
            resources.ApplyResources(this.tpReferences, "tpReferences");
            this.tpReferences.Name = "tpReferences";
            this.tpReferences.ReadOnly = false;
            this.tpReferences.Updatable = true;
            // 
            // txtReferences
            // 
            resources.ApplyResources(this.txtReferences, "txtReferences");
            this.txtReferences.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtReferences.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtReferences.Name = "txtReferences";
            this.txtReferences.TextChanged += new System.EventHandler(this.txtReferences_TextChanged);
            this.txtReferences.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.txtReferences_HelpRequested);
            // 
            // elredorToolTip1
            // 
            this.elredorToolTip1.AutoControl = false;
            this.elredorToolTip1.Font = null;
            this.elredorToolTip1.Selectable = true;
            this.elredorToolTip1.TextStyle = Weltador.Elredor.Windows.Forms.ToolTipTextStyle.Default;
            // 
            // contextMenuOperators
            // 
            this.contextMenuOperators.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemUnaryOperators,
            this.menuItemBinaryOperators,
            this.menuItemComparisonOperators,
            this.menuItemLogicalOperators,
            this.menuItemAssignmentOperators,
            this.menuItemOtherOperators});
            this.contextMenuOperators.Name = "contextMenuOperators";
            resources.ApplyResources(this.contextMenuOperators, "contextMenuOperators");
            // 
            // menuItemUnaryOperators
            // 
            this.menuItemUnaryOperators.Command = this.commandUnaryOperators;
            this.menuItemUnaryOperators.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemPlus,
            this.menuItemMinus,
            this.menuItemNegation,
            this.menuItemBitwiseComplement,
            this.menuItemIncrement,
            this.menuItemDecrement,
            this.menuItemTrue,
            this.menuItemFalse});
            this.menuItemUnaryOperators.Name = "menuItemUnaryOperators";
            resources.ApplyResources(this.menuItemUnaryOperators, "menuItemUnaryOperators");
            this.menuItemUnaryOperators.Text = "Unary Operators";
            // 
            // commandUnaryOperators
            // 
            resources.ApplyResources(this.commandUnaryOperators, "commandUnaryOperators");
            // 
            // menuItemPlus
            // 
            this.menuItemPlus.Name = "menuItemPlus";
            resources.ApplyResources(this.menuItemPlus, "menuItemPlus");
            this.menuItemPlus.Text = "+";
            this.menuItemPlus.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemMinus
            // 
            this.menuItemMinus.Name = "menuItemMinus";
            resources.ApplyResources(this.menuItemMinus, "menuItemMinus");
            this.menuItemMinus.Text = "\"-\"";
            this.menuItemMinus.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemNegation
            // 
            this.menuItemNegation.Name = "menuItemNegation";
            resources.ApplyResources(this.menuItemNegation, "menuItemNegation");
            this.menuItemNegation.Text = "!";
            this.menuItemNegation.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemBitwiseComplement
            // 
            this.menuItemBitwiseComplement.Name = "menuItemBitwiseComplement";
            resources.ApplyResources(this.menuItemBitwiseComplement, "menuItemBitwiseComplement");
            this.menuItemBitwiseComplement.Text = "~";
            this.menuItemBitwiseComplement.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemIncrement
            // 
            this.menuItemIncrement.Name = "menuItemIncrement";
            resources.ApplyResources(this.menuItemIncrement, "menuItemIncrement");
            this.menuItemIncrement.Text = "++";
            this.menuItemIncrement.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemDecrement
            // 
            this.menuItemDecrement.Name = "menuItemDecrement";
            resources.ApplyResources(this.menuItemDecrement, "menuItemDecrement");
            this.menuItemDecrement.Text = "--";
            this.menuItemDecrement.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemTrue
            // 
            this.menuItemTrue.Name = "menuItemTrue";
            resources.ApplyResources(this.menuItemTrue, "menuItemTrue");
            this.menuItemTrue.Text = "true";
            this.menuItemTrue.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemFalse
            // 
            this.menuItemFalse.Name = "menuItemFalse";
            resources.ApplyResources(this.menuItemFalse, "menuItemFalse");
            this.menuItemFalse.Text = "false";
            this.menuItemFalse.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemBinaryOperators
            // 
            this.menuItemBinaryOperators.Command = this.commandBinaryOperators;
            this.menuItemBinaryOperators.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemBPlus,
            this.menuItemBMinus,
            this.menuItemMultiplication,
            this.menuItemDivision,
            this.menuItemModulus,
            this.menuItemBAnd,
            this.menuItemBOr,
            this.menuItemBExclusive,
            this.menuItemLeftShift,
            this.menuItemRightShift});
            this.menuItemBinaryOperators.Name = "menuItemBinaryOperators";
            resources.ApplyResources(this.menuItemBinaryOperators, "menuItemBinaryOperators");
            this.menuItemBinaryOperators.Text = "Binary Operators";
            // 
            // commandBinaryOperators
            // 
            resources.ApplyResources(this.commandBinaryOperators, "commandBinaryOperators");
            // 
            // menuItemBPlus
            // 
            this.menuItemBPlus.Name = "menuItemBPlus";
            resources.ApplyResources(this.menuItemBPlus, "menuItemBPlus");
            this.menuItemBPlus.Text = "+";
            this.menuItemBPlus.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemBMinus
            // 
            this.menuItemBMinus.Name = "menuItemBMinus";
            resources.ApplyResources(this.menuItemBMinus, "menuItemBMinus");
            this.menuItemBMinus.Text = "\"-\"";
            this.menuItemBMinus.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemMultiplication
            // 
            this.menuItemMultiplication.Name = "menuItemMultiplication";
            resources.ApplyResources(this.menuItemMultiplication, "menuItemMultiplication");
            this.menuItemMultiplication.Text = "*";
            this.menuItemMultiplication.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemDivision
            // 
            this.menuItemDivision.Name = "menuItemDivision";
            resources.ApplyResources(this.menuItemDivision, "menuItemDivision");
            this.menuItemDivision.Text = "/";
            this.menuItemDivision.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemModulus
            // 
            this.menuItemModulus.Name = "menuItemModulus";
            resources.ApplyResources(this.menuItemModulus, "menuItemModulus");
            this.menuItemModulus.Text = "%";
            this.menuItemModulus.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemBAnd
            // 
            this.menuItemBAnd.Name = "menuItemBAnd";
            resources.ApplyResources(this.menuItemBAnd, "menuItemBAnd");
            this.menuItemBAnd.Text = "\"&\"";
            this.menuItemBAnd.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemBOr
            // 
            this.menuItemBOr.Name = "menuItemBOr";
            resources.ApplyResources(this.menuItemBOr, "menuItemBOr");
            this.menuItemBOr.Text = "|";
            this.menuItemBOr.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemBExclusive
            // 
            this.menuItemBExclusive.Name = "menuItemBExclusive";
            resources.ApplyResources(this.menuItemBExclusive, "menuItemBExclusive");
            this.menuItemBExclusive.Text = "^";
            this.menuItemBExclusive.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemLeftShift
            // 
            this.menuItemLeftShift.Name = "menuItemLeftShift";
            resources.ApplyResources(this.menuItemLeftShift, "menuItemLeftShift");
            this.menuItemLeftShift.Text = "<<";
            this.menuItemLeftShift.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemRightShift
            // 
            this.menuItemRightShift.Name = "menuItemRightShift";
            resources.ApplyResources(this.menuItemRightShift, "menuItemRightShift");
            this.menuItemRightShift.Text = ">>";
            this.menuItemRightShift.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemComparisonOperators
            // 
            this.menuItemComparisonOperators.Command = this.commandComparisonOperators;
            this.menuItemComparisonOperators.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemEquality,
            this.menuItemInequality,
            this.menuItemLessThan,
            this.menuItemGreaterThan,
            this.menuItemLessEqual,
            this.menuItemGreaterEqual});
            this.menuItemComparisonOperators.Name = "menuItemComparisonOperators";
            resources.ApplyResources(this.menuItemComparisonOperators, "menuItemComparisonOperators");
            this.menuItemComparisonOperators.Text = "Comparison Operators";
            // 
            // commandComparisonOperators
            // 
            resources.ApplyResources(this.commandComparisonOperators, "commandComparisonOperators");
            // 
            // menuItemEquality
            // 
            this.menuItemEquality.Name = "menuItemEquality";
            resources.ApplyResources(this.menuItemEquality, "menuItemEquality");
            this.menuItemEquality.Text = "==";
            this.menuItemEquality.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemInequality
            // 
            this.menuItemInequality.Name = "menuItemInequality";
            resources.ApplyResources(this.menuItemInequality, "menuItemInequality");
            this.menuItemInequality.Text = "<>";
            this.menuItemInequality.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemLessThan
            // 
            this.menuItemLessThan.Name = "menuItemLessThan";
            resources.ApplyResources(this.menuItemLessThan, "menuItemLessThan");
            this.menuItemLessThan.Text = "<";
            this.menuItemLessThan.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemGreaterThan
            // 
            this.menuItemGreaterThan.Name = "menuItemGreaterThan";
            resources.ApplyResources(this.menuItemGreaterThan, "menuItemGreaterThan");
            this.menuItemGreaterThan.Text = ">";
            this.menuItemGreaterThan.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemLessEqual
            // 
            this.menuItemLessEqual.Name = "menuItemLessEqual";
            resources.ApplyResources(this.menuItemLessEqual, "menuItemLessEqual");
            this.menuItemLessEqual.Text = "<=";
            this.menuItemLessEqual.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemGreaterEqual
            // 
            this.menuItemGreaterEqual.Name = "menuItemGreaterEqual";
            resources.ApplyResources(this.menuItemGreaterEqual, "menuItemGreaterEqual");
            this.menuItemGreaterEqual.Text = ">=";
            this.menuItemGreaterEqual.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemLogicalOperators
            // 
            this.menuItemLogicalOperators.Command = this.commandLogicalOperators;
            this.menuItemLogicalOperators.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemConditionalAND,
            this.menuItemConditionalOR});
            this.menuItemLogicalOperators.Name = "menuItemLogicalOperators";
            resources.ApplyResources(this.menuItemLogicalOperators, "menuItemLogicalOperators");
            this.menuItemLogicalOperators.Text = "Logical Operators";
            // 
            // commandLogicalOperators
            // 
            resources.ApplyResources(this.commandLogicalOperators, "commandLogicalOperators");
            // 
            // menuItemConditionalAND
            // 
            this.menuItemConditionalAND.Name = "menuItemConditionalAND";
            resources.ApplyResources(this.menuItemConditionalAND, "menuItemConditionalAND");
            this.menuItemConditionalAND.Text = "\"&&\"";
            this.menuItemConditionalAND.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemConditionalOR
            // 
            this.menuItemConditionalOR.Name = "menuItemConditionalOR";
            resources.ApplyResources(this.menuItemConditionalOR, "menuItemConditionalOR");
            this.menuItemConditionalOR.Text = "\"||\"";
            this.menuItemConditionalOR.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemAssignmentOperators
            // 
            this.menuItemAssignmentOperators.Command = this.commandAssignmentOperators;
            this.menuItemAssignmentOperators.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemAddition,
            this.menuItemSubtraction,
            this.menuItemAMultiplication,
            this.menuItemADivision,
            this.menuItemAModulus,
            this.menuItemAssignmentAND,
            this.menuItemAssignmentOR,
            this.menuItemExclusiveOR,
            this.menuItemAssignmentLeftShift,
            this.menuItemAssignmentRightShift});
            this.menuItemAssignmentOperators.Name = "menuItemAssignmentOperators";
            resources.ApplyResources(this.menuItemAssignmentOperators, "menuItemAssignmentOperators");
            this.menuItemAssignmentOperators.Text = "AssignmentOperators";
            // 
            // commandAssignmentOperators
            // 
            resources.ApplyResources(this.commandAssignmentOperators, "commandAssignmentOperators");
            // 
            // menuItemAddition
            // 
            this.menuItemAddition.Name = "menuItemAddition";
            resources.ApplyResources(this.menuItemAddition, "menuItemAddition");
            this.menuItemAddition.Text = "+=";
            this.menuItemAddition.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemSubtraction
            // 
            this.menuItemSubtraction.Name = "menuItemSubtraction";
            resources.ApplyResources(this.menuItemSubtraction, "menuItemSubtraction");
            this.menuItemSubtraction.Text = "-=";
            this.menuItemSubtraction.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemAMultiplication
            // 
            this.menuItemAMultiplication.Name = "menuItemAMultiplication";
            resources.ApplyResources(this.menuItemAMultiplication, "menuItemAMultiplication");
            this.menuItemAMultiplication.Text = "*=";
            this.menuItemAMultiplication.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemADivision
            // 
            this.menuItemADivision.Name = "menuItemADivision";
            resources.ApplyResources(this.menuItemADivision, "menuItemADivision");
            this.menuItemADivision.Text = "/=";
            this.menuItemADivision.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemAModulus
            // 
            this.menuItemAModulus.Name = "menuItemAModulus";
            resources.ApplyResources(this.menuItemAModulus, "menuItemAModulus");
            this.menuItemAModulus.Text = "%=";
            this.menuItemAModulus.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemAssignmentAND
            // 
            this.menuItemAssignmentAND.Name = "menuItemAssignmentAND";
            resources.ApplyResources(this.menuItemAssignmentAND, "menuItemAssignmentAND");
            this.menuItemAssignmentAND.Text = "\"&=\"";
            this.menuItemAssignmentAND.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemAssignmentOR
            // 
            this.menuItemAssignmentOR.Name = "menuItemAssignmentOR";
            resources.ApplyResources(this.menuItemAssignmentOR, "menuItemAssignmentOR");
            this.menuItemAssignmentOR.Text = "|=";
            this.menuItemAssignmentOR.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemExclusiveOR
            // 
            this.menuItemExclusiveOR.Name = "menuItemExclusiveOR";
            resources.ApplyResources(this.menuItemExclusiveOR, "menuItemExclusiveOR");
            this.menuItemExclusiveOR.Text = "^=";
            this.menuItemExclusiveOR.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemAssignmentLeftShift
            // 
            this.menuItemAssignmentLeftShift.Name = "menuItemAssignmentLeftShift";
            resources.ApplyResources(this.menuItemAssignmentLeftShift, "menuItemAssignmentLeftShift");
            this.menuItemAssignmentLeftShift.Text = "<<=";
            this.menuItemAssignmentLeftShift.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemAssignmentRightShift
            // 
            this.menuItemAssignmentRightShift.Name = "menuItemAssignmentRightShift";
            resources.ApplyResources(this.menuItemAssignmentRightShift, "menuItemAssignmentRightShift");
            this.menuItemAssignmentRightShift.Text = ">>=";
            this.menuItemAssignmentRightShift.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemOtherOperators
            // 
            this.menuItemOtherOperators.Command = this.commandOtherOperators;
            this.menuItemOtherOperators.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemSquarebrackets,
            this.menuItemParentheses,
            this.menuItemDot,
            this.menuItemConditional,
            this.menuItemNew,
            this.menuItemIs,
            this.menuItemSizeof,
            this.menuItemTypeof,
            this.menuItemAssignment});
            this.menuItemOtherOperators.Name = "menuItemOtherOperators";
            resources.ApplyResources(this.menuItemOtherOperators, "menuItemOtherOperators");
            this.menuItemOtherOperators.Text = "Other Operators";
            // 
            // commandOtherOperators
            // 
            resources.ApplyResources(this.commandOtherOperators, "commandOtherOperators");
            // 
            // menuItemSquarebrackets
            // 
            this.menuItemSquarebrackets.Name = "menuItemSquarebrackets";
            resources.ApplyResources(this.menuItemSquarebrackets, "menuItemSquarebrackets");
            this.menuItemSquarebrackets.Text = "[]";
            this.menuItemSquarebrackets.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemParentheses
            // 
            this.menuItemParentheses.Name = "menuItemParentheses";
            resources.ApplyResources(this.menuItemParentheses, "menuItemParentheses");
            this.menuItemParentheses.Text = "()";
            this.menuItemParentheses.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemDot
            // 
            this.menuItemDot.Name = "menuItemDot";
            resources.ApplyResources(this.menuItemDot, "menuItemDot");
            this.menuItemDot.Text = ".";
            this.menuItemDot.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemConditional
            // 
            this.menuItemConditional.Name = "menuItemConditional";
            resources.ApplyResources(this.menuItemConditional, "menuItemConditional");
            this.menuItemConditional.Text = "?:";
            this.menuItemConditional.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemNew
            // 
            this.menuItemNew.Name = "menuItemNew";
            resources.ApplyResources(this.menuItemNew, "menuItemNew");
            this.menuItemNew.Text = "new";
            this.menuItemNew.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemIs
            // 
            this.menuItemIs.Name = "menuItemIs";
            resources.ApplyResources(this.menuItemIs, "menuItemIs");
            this.menuItemIs.Text = "is";
            this.menuItemIs.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemSizeof
            // 
            this.menuItemSizeof.Name = "menuItemSizeof";
            resources.ApplyResources(this.menuItemSizeof, "menuItemSizeof");
            this.menuItemSizeof.Text = "sizeof";
            this.menuItemSizeof.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemTypeof
            // 
            this.menuItemTypeof.Name = "menuItemTypeof";
            resources.ApplyResources(this.menuItemTypeof, "menuItemTypeof");
            this.menuItemTypeof.Text = "typeof";
            this.menuItemTypeof.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItemAssignment
            // 
            this.menuItemAssignment.Name = "menuItemAssignment";
            resources.ApplyResources(this.menuItemAssignment, "menuItemAssignment");
            this.menuItemAssignment.Text = "=";
            this.menuItemAssignment.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // FunctionBuilder
            // 
            resources.ApplyResources(this, "$this");
            this.ButtonStyle = Weltador.Elredor.Windows.Forms.ElredorButtonStyle.None;
            this.Name = "FunctionBuilder";
            this.Controls.SetChildIndex(this.dialogButtonsPanel, 0);
            this.Controls.SetChildIndex(this.panelBase, 0);
            this.panelBase.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.elredorGridValues)).EndInit();
            this.elredorGridValues.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.pnlSimple.ResumeLayout(false);
            this.pnlSimple.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcComplex)).EndInit();
            this.tcComplex.ResumeLayout(false);
            this.tpMacro.ResumeLayout(false);
            this.tpMacro.PerformLayout();
            this.tpUsing.ResumeLayout(false);
            this.tpUsing.PerformLayout();
            this.tpReferences.ResumeLayout(false);
            this.tpReferences.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.elredorToolTip1)).EndInit();
            this.contextMenuOperators.ResumeLayout(false);
            this.ResumeLayout(false);

		}
        /// <summary>
        /// Shows the dialog modally, owned by the explorer window found from the form that contains
        /// the grid.
        /// </summary>
        public ElredorDialogResult ShowDialogEx(ElredorDataGrid ctrl)
        {
            return base.ShowDialog((IWin32Window)Utilities.FindElredorExplorer(ctrl.FindForm()));
        }
        /// <summary>
        /// Focus goes to the advanced body on every activation, even when simple mode is in front.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            this.txtBody.Focus();
        }


        /// <summary>
        /// Must run before the dialog is shown. The column name can be edited only for a new
        /// column. row is passed to both evaluators, and a value of -1 or less hides the Row Index
        /// column.
        /// </summary>
        public void Init(ElredorDataGrid dataGrid, int row, ElredorDataGridColumn column, bool isNewColumn)
        {
            this.txtColumnName.Enabled = isNewColumn;
            this.txtColumnName.Text = column.Key;
            this.dataGrid = dataGrid;
            this.parentColumn = column;
            // The column's own evaluator is initialised for the same row and column index as the
            // working copy.
            this.parentColumn.evaluator.Init(this.dataGrid.currentGrid.properties, row, column.index);
            this.evaluator = new ElredorDataGridFunctionEvaluator();
            this.evaluator.sUsing = this.parentColumn.evaluator.sUsing;
            this.evaluator.sBody = this.parentColumn.evaluator.sBody;
            this.evaluator.sReferences = this.parentColumn.evaluator.sReferences;
            // FunctionParameters is copied before Init, so the working evaluator starts from the
            // column's saved parameter list.
            this.evaluator.FunctionParameters = this.parentColumn.evaluator.FunctionParameters;
            this.evaluator.Init(this.dataGrid.currentGrid.properties, row, column.index);
            this.bodySimple = this.parentColumn.evaluator.sBodySimple;

            // While this flag is set, none of the assignments below recompile. Setting
            // txtBodySimple still rewrites txtBody through txtBodySimple_TextChanged, but that
            // change is not compiled here.
            this.isInternal = true;
            this.txtUsing.Text = this.evaluator.sUsing;
            this.txtTopPart.Text = this.evaluator.topPartCode.ToString();
            // A stored simple expression takes precedence: it fills the simple box, which in turn
            // regenerates the advanced body. Otherwise the stored body goes straight into txtBody.
            if (ElredorString.IsEmpty(bodySimple)) 
            {
                this.txtBody.Text = this.evaluator.sBody;
            }
            else
            {
                this.txtBodySimple.Text = bodySimple;
            }
            this.txtBottomPart.Text = this.evaluator.bottomPartCode.ToString();
            this.txtReferences.Text = this.evaluator.sReferences;
            this.isInternal = false;

            this.ResetParamGrid();

            elredorGridValues.DataModel.BeginUpdate();
            elredorGridValues.DataModel.properties.columns["Row Index",false].DefaultVisible = (row > -1);
            elredorGridValues.DataModel.EndUpdate();
        }
        /// <summary>
        /// Rebuilds the variable rows from FunctionParameters. An empty string leaves the grid
        /// unchanged.
        /// </summary>
        private void ResetParamGrid()
        {
            // Stays set while rows are added so elredorGridValues_CellDirty does not recompile once
            // for every cell filled in.
            this.isInternal = true;
            string p = this.evaluator.FunctionParameters;
            if (p != "")
            {
                // Entries are comma separated and expected as rowIndex:columnIndex, with either
                // side possibly empty. For example, "2:3,:4" yields a row whose Row Index is 2 and
                // Column is the display name of column 3, then a row with no Row Index and column
                // 4.
                string[] prms = p.Split(",".ToCharArray());
                string[] cp = null;
                ElredorDataGridColumnCollection cols = this.dataGrid.DataModel.Columns;
                ElredorDataGridRow r = null;
                IConvertible c = null;
                int iCol = -1;

                for (int i = 0; i < prms.Length; i++)
                {
                    cp = prms[i].Split(":".ToCharArray());
                    r = elredorGridValues.DataModel.Rows.AddNewRow(false);
                    if (cp[1] != "")
                    {
                        // Both parts are parsed with the current culture; the column index is
                        // looked up in the owning grid's column collection.
                        c = (IConvertible)cp[1];
                        if (c != null)
                        {
                            iCol = c.ToInt32(CultureInfo.CurrentCulture);
                            r["Column"].Text = cols[iCol].displayName;
                        }
                    }
                    if (cp[0] != "")
                    {
                        c = (IConvertible) cp[0];
                        if (c != null)
                        {
                            r["Row Index"].Value = ((IConvertible)cp[0]).ToInt32(CultureInfo.CurrentCulture);
                        }
                    }
                }
                // Regenerates names, types and the parameter string from the rows just added, and
                // refreshes the generated top part.
                this.ResetParams();
            }
            this.isInternal = false;
        }
		/// <summary>
		/// Writes the working using text, body, simple body, references and parameters back to the
		/// column, then reinitialises and recompiles the column's evaluator. The column name is
		/// renamed only when the name box was enabled, that is, for a new column.
		/// </summary>
		private void commandOk_Execute(object sender, ElredorCommandExecuteEventArgs e)
		{
            if (this.txtColumnName.Enabled)
            {
                parentColumn.Key = this.txtColumnName.Text;
            }
			parentColumn.evaluator.sUsing = evaluator.sUsing;
            parentColumn.evaluator.sBody = evaluator.sBody;
            parentColumn.evaluator.sBodySimple = this.bodySimple;
			parentColumn.evaluator.sReferences = evaluator.sReferences;
            parentColumn.evaluator.FunctionParameters = evaluator.FunctionParameters;
			parentColumn.evaluator.ReInit();
            parentColumn.evaluator.Compile();
			parentColumn.RefreshMacro();

			// Repaints the grid so that cells show values from the recompiled expression.
			dataGrid.Invalidate(false);
		}

        /// <summary>
        /// Each edit recompiles, and the compile result alone enables or disables OK.
        /// </summary>
        private void txtBody_TextChanged(object sender, EventArgs e)
        {
            if (!this.isInternal)
            {
                string temp = txtBody.Text.Replace(" ", "");
                this.evaluator.sBody = txtBody.Text;
                this.evaluator.GenerateClass();
                this.ButtonEnabled(ElredorDialogButton.ButtonOK, this.evaluator.Compile());

                // In simple mode a successful compile keeps the simple text for saving. Otherwise
                // the saved simple text is dropped, and in advanced mode the simple box is emptied
                // under isInternalEx so that clearing it does not overwrite this body.
                if (this.rbSimple.Checked && this.IsButtonEnabled(ElredorDialogButton.ButtonOK))
                {
                    this.bodySimple = this.txtBodySimple.Text;
                }
                else
                {
                    this.isInternalEx = true;
                    this.bodySimple = "";
                    if (!this.rbSimple.Checked)
                    {
                        this.txtBodySimple.Text = "";
                    }
                    this.isInternalEx = false;
                }
                this.SetErrors();
            }
        }

        /// <summary>
        /// Wraps the expression so that its result is assigned as a string. For example, (v0+v1)/2
        /// becomes returnValue=((v0+v1)/2).ToString(); and the assignment to txtBody then triggers
        /// the compile.
        /// </summary>
        private void txtBodySimple_TextChanged(object sender, EventArgs e)
        {
            if (!this.isInternalEx)
            {
                this.txtBody.Text = "returnValue=(" + this.txtBodySimple.Text + ").ToString();";
            }
        }

        /// <summary>
        /// OK stays disabled when the using text is empty after removing spaces; otherwise it
        /// follows the compile result. Line breaks are not removed, so text that contains only
        /// newlines still compiles.
        /// </summary>
        private void txtUsing_TextChanged(object sender, EventArgs e)
        {
            if (!this.isInternal)
            {
                string temp = this.txtUsing.Text.Replace(" ", "");
                this.evaluator.sUsing = this.txtUsing.Text;
                this.evaluator.GenerateClass();
                this.ButtonEnabled(ElredorDialogButton.ButtonOK, false);
                if (temp != "")
                {
                    this.ButtonEnabled(ElredorDialogButton.ButtonOK, this.evaluator.Compile());
                }
                this.SetErrors();
            }
        }

        /// <summary>
        /// An empty reference list, ignoring spaces, is not stored in the evaluator and leaves OK
        /// disabled. Otherwise the assemblies are regenerated from the new list before compiling.
        /// </summary>
        private void txtReferences_TextChanged(object sender, EventArgs e)
        {
            if (!this.isInternal)
            {
                string temp = this.txtReferences.Text.Replace(" ", "");
                this.ButtonEnabled(ElredorDialogButton.ButtonOK, false);
                if (temp != "")
                {
                    this.evaluator.sReferences = this.txtReferences.Text;
                    this.evaluator.GenerateAssemblies();
                    this.ButtonEnabled(ElredorDialogButton.ButtonOK, this.evaluator.Compile());
                    this.SetErrors();
                }
                this.SetErrors();
            }
        }
        /// <summary>
        /// The error label is visible exactly when OK is disabled. The count shown is one less than
        /// the number of lines in the error text, so a text whose last line ends with a line break
        /// counts only the lines before it.
        /// </summary>
        private void SetErrors()
        {
            this.lblErrors.Visible = !this.IsButtonEnabled(ElredorDialogButton.ButtonOK);
            if (this.lblErrors.Visible)
            {
                this.errors.Text = this.evaluator.errors;
                this.lblErrors.Text = string.Format(Properties.Resources.NumberOfErrorsDiscovered, (this.errors.Lines.Length -1).ToString());
            }
        }

        /// <summary>
        /// isInternal keeps CellDirty from rebuilding while the empty row is added. Parameters and
        /// the compile are then refreshed once, explicitly.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            this.elredorGridValues.DataModel.BeginUpdate();
            this.isInternal = true;
            this.elredorGridValues.DataModel.Rows.AddNewRow(false);
            this.elredorGridValues.DataModel.EndUpdate();
            this.ResetParams();
            this.Rebuild();
            this.elredorGridValues._Refresh();
            this.isInternal = false;
        }

        /// <summary>
        /// Acts only when exactly one row is selected, matching how the button is enabled. The
        /// later variables are renumbered by ResetParams.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (this.elredorGridValues.Selection.Rows.Count == 1)
            {
                this.elredorGridValues.DataModel.BeginUpdate();
                this.elredorGridValues.DataModel.Rows.Remove(this.elredorGridValues.Selection.Rows[0]);
                this.ResetParams();
                if (!isInternal)
                {
                    this.Rebuild();
                }
                this.elredorGridValues.DataModel.EndUpdate();
            }
        }
        /// <summary>
        /// Removes the edited column from the grid, if it is still there, and closes without
        /// running the OK command.
        /// </summary>
        private void btnRemoveColumn_Click(object sender, EventArgs e)
        {
            if (this.dataGrid.DataModel.Columns.Contains(this.parentColumn))
            {
                this.dataGrid.DataModel.BeginUpdate();
                this.dataGrid.DataModel.Columns.Remove(this.parentColumn);
                this.dataGrid.DataModel.EndUpdate();
            }
            this.Close();
        }

        /// <summary>
        /// The simple and advanced panels overlap, so switching mode only changes which one is on
        /// top.
        /// </summary>
        private void rbSimple_CheckedChanged(object sender, EventArgs e)
        {
            this.pnlSimple.BringToFront();
        }

        private void rbAdvanced_CheckedChanged(object sender, EventArgs e)
        {
            this.tcComplex.BringToFront();
        }

        /// <summary>
        /// A user edit of a variable cell regenerates the parameter string and recompiles. Cells
        /// set by code while isInternal is set are ignored.
        /// </summary>
        private void elredorGridValues_CellDirty(object sender, ElredorCellDataEventArgs e)
        {
            if (!isInternal)
            {
                this.ResetParams();
                this.Rebuild();
            }
        }

        /// <summary>
        /// Remove is allowed only when exactly one row is selected.
        /// </summary>
        private void elredorGridValues_SelectionChange(object sender, ElredorSelectionChangeEventArgs e)
        {
            this.btnRemove.Enabled = (this.elredorGridValues.Selection.Rows.Count == 1);
        }

        /// <summary>
        /// Display text for a variable cell: "v0" is shown as "variable0 (v0)". Every "v" in the
        /// value is replaced, not only the first one.
        /// </summary>
        private string FunctionBuilder_FormattedText(object sender, ElredorFormattedTextEventArgs e)
        {
            string temp = e.CellValue.ToString();
            temp = temp.Replace("v", "variable")+" (" +temp +")";
            return temp;
        }

        /// <summary>
        /// Rebuilt on every opening from the target grid's visible columns, leaving out display
        /// names that the Column column reports it already contains.
        /// </summary>
        private void GridDropDownList_Value_23528640_ShowDropDownWindow(object sender, EventArgs e)
        {
            this.GridDropDownList_Value_23528640_ListBox.Items.Clear();
            ElredorDataGridAllVisibleColumns cols = this.dataGrid.currentGrid.properties.visibleColumns;
            ElredorDataGridColumn c = this.elredorGridValues.DataModel.Columns["Column",false];
            for (int i=0; i< cols.Count; i++)
            {
                if (!c.Contains(cols[i].displayName))
                {
                    this.GridDropDownList_Value_23528640_ListBox.Items.Add(cols[i].displayName);
                }
            }
        }        

        /// <summary>
        /// Regenerates the class from the current working state, gates OK on the compile result,
        /// and updates the error label.
        /// </summary>
        private void Rebuild()
        {
            this.evaluator.GenerateClass();
            this.ButtonEnabled(ElredorDialogButton.ButtonOK, this.evaluator.Compile());
            this.SetErrors();
        }

        /// <summary>
        /// Names each variable row by position, v0, v1 and so on, and rebuilds FunctionParameters
        /// from the rows in order. A row with neither a column nor a row index adds no entry. For
        /// example, rows (Row Index 2, column index 3) and (no row index, column index 4) give
        /// "2:3,:4".
        /// </summary>
        private void ResetParams()
        {
            ElredorDataGridRowCollection rows = this.elredorGridValues.DataModel.Rows;
            ElredorDataGridColumnCollection cols = this.dataGrid.DataModel.Columns;
            ElredorDataGridColumn column = null;
            string columnName = "";
            string programParameters = "";
            object index = null;
            for (int i=0; i < rows.Count; i++)
            {                
                rows[i]["Variable Name"].Text = "v"+i.ToString();
                columnName = rows[i]["Column"].Text;
                index = rows[i]["Row Index"].Value;
                if (columnName != "")
                {
                    column = cols[columnName,false];
                    if (index != null)
                    {
                        programParameters += ((programParameters == "") ? "" : ",") + index + ":" + column.index;
                    }
                    else
                    {
                        programParameters += ((programParameters == "") ? "" : ",") + ":" + column.index;
                    }
                    // The Type cell is set only for rows that have a column; it shows that
                    // column's data type.
                    rows[i]["Type"].Text = column.DataType.ToString();
                }
                else if (index != null)
                {
                    programParameters += ((programParameters == "") ? "" : ",") + index + ":";
                }
            }
            this.evaluator.FunctionParameters = programParameters;
            // ReInit refreshes the generated top part, which is shown read-only above the body.
            this.evaluator.ReInit();
            this.txtTopPart.Text = this.evaluator.topPartCode.ToString();
        }
        /// <summary>
        /// On key-up, records which expression box has focus. Apps or a plain Space then opens the
        /// operator menu at the caret. Because the modifier keys are OR'ed into KeyData, Ctrl+Space
        /// does not match Keys.Space.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            KeyEventArgs ke = new KeyEventArgs((Keys)(((int)m.WParam)|(int)ModifierKeys));
            switch (m.Msg)
            {
                case (int)WindowsMessageEvents.WM_KEYUP :
                    this.focusedCtrl = null;
                    if (this.txtBodySimple.Focused)
                    {
                        this.focusedCtrl = this.txtBodySimple;
                    }
                    if (this.txtBody.Focused)
                    {
                        this.focusedCtrl =this.txtBody;
                    }
                    if ((ke.KeyData == Keys.Apps)||(ke.KeyData == Keys.Space))
                    {
                        if (this.focusedCtrl != null)
                        {
                            ShowContextMenu(this.focusedCtrl);
                        }
                    }
                break;
                case (int)WindowsMessageEvents.WM_KEYDOWN :
                break;
            }
            return base.ProcessKeyPreview(ref m);
        }
        /// <summary>
        /// Assignment operators are hidden for the simple box, because its text is wrapped inside a
        /// returnValue expression. The menu opens 18 pixels below the caret position.
        /// </summary>
        private void ShowContextMenu(RichTextBox ctrl)
        {
            if (ctrl == this.txtBodySimple)
            {
                this.commandAssignmentOperators.Visible = false;
            }
            else
            {
                this.commandAssignmentOperators.Visible = true;
            }
            Point p = ctrl.GetPositionFromCharIndex(ctrl.SelectionStart);
            p.Y += 18;
            this.contextMenuOperators.Show(ctrl, p);
        }
        /// <summary>
        /// Inserts the operator at the selection of the box recorded at the last key-up.
        /// Surrounding quotes are stripped first, so the item text "&amp;&amp;" in quotes inserts
        /// &amp;&amp;.
        /// </summary>
        private void menuItem_Click(object sender, EventArgs e)
        {
            ElredorToolStripMenuItem menu = sender as ElredorToolStripMenuItem;
            this.focusedCtrl.SelectedText = menu.Text.Replace("\"","");
        }

        /// <summary>
        /// Every HelpRequested handler marks the request handled and shows a tooltip at the mouse
        /// position, converted to the control's client coordinates.
        /// </summary>
        private void txtBodySimple_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            hlpevent.Handled = true;
            this.elredorToolTip1.SetToolTip(this.txtBodySimple, "Entered text should be single line expression."+Environment.NewLine +"And it's should be C#.NET compatible."+Environment.NewLine+ "Ex: (v0+v1)/2", this.txtBodySimple.PointToClient(Control.MousePosition), true);
        }

        private void txtBody_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            hlpevent.Handled = true;
            this.elredorToolTip1.SetToolTip(this.txtBody, "Entered text should be single or multi line expression." + Environment.NewLine + "And it's should be C#.NET compatible."+Environment.NewLine+ "Return value always should assign into variable \"returnValue\"."+Environment.NewLine+Environment.NewLine+ "Ex: int iVal=(int)((v0+v1)/2);"+Environment.NewLine+ "     string suffix=iVal<10?\"Small\":\"Large\";" + Environment.NewLine +"     returnValue=iVal.ToString()+\" (\"+suffix+\")\";", this.txtBody.PointToClient(Control.MousePosition), true);
        }

        private void txtUsing_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            hlpevent.Handled = true;
            this.elredorToolTip1.SetToolTip(this.txtUsing, "Creates an alias for a namespace or imports types defined in other namespaces." + Environment.NewLine + "And entered text should be C#.NET compatible." + Environment.NewLine + "Ex: using System.Text;" + Environment.NewLine + "    using System.Drawing;" + Environment.NewLine + "    using MySpace.MyLibrary;", this.txtUsing.PointToClient(Control.MousePosition), true);
        }

        private void txtReferences_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            hlpevent.Handled = true;
            this.elredorToolTip1.SetToolTip(this.txtReferences, "Define reference libraries." + Environment.NewLine +"Ex: System.Windows.Forms.dll" + Environment.NewLine + "    c:\\MyDir\\MyLibrary.dll", this.txtReferences.PointToClient(Control.MousePosition), true);
        }

        private void elredorGridValues_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            hlpevent.Handled = true;
            this.elredorToolTip1.SetToolTip(this.elredorGridValues, "Variable definitions." + Environment.NewLine+ "Add new row(s) and select source column(s).", this.elredorGridValues.PointToClient(Control.MousePosition), true);
        }

        private void btnAdd_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            hlpevent.Handled = true;
            this.elredorToolTip1.SetToolTip(this.btnAdd, "Add new row into grid which is using for variable definitions.", this.btnAdd.PointToClient(Control.MousePosition), true);
        }

        private void btnRemove_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            hlpevent.Handled = true;
            this.elredorToolTip1.SetToolTip(this.btnRemove, "Remove selected row from grid which is using for variable definitions.", this.btnRemove.PointToClient(Control.MousePosition), true);
        }

        private void txtColumnName_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            hlpevent.Handled = true;
            this.elredorToolTip1.SetToolTip(this.txtColumnName, "Name of column, which is using for expression.", this.txtColumnName.PointToClient(Control.MousePosition), true);
        }

        private void btnRemoveColumn_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            hlpevent.Handled = true;
            this.elredorToolTip1.SetToolTip(this.btnRemoveColumn, "Removes the expression column from grid.", this.btnRemoveColumn.PointToClient(Control.MousePosition), true);
        }

        /// <summary>
        /// F1 on the error label shows the same error tooltip as clicking it.
        /// </summary>
        private void lblErrors_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            hlpevent.Handled = true;
            this.lblErrors_Click(sender,null);
        }

        private void lblErrors_MouseEnter(object sender, EventArgs e)
        {
            this.lblErrors_Click(sender,e);
        }

        /// <summary>
        /// Shows the full compiler error text in a tooltip just below the label.
        /// </summary>
        private void lblErrors_Click(object sender, EventArgs e)
        {
            this.elredorToolTip1.SetToolTip(this.lblErrors, this.errors.Text, new Point(0,this.lblErrors.Height), true);
        }
	}
}
