namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    using Weltador.Elredor.Windows.Forms;
    using Weltador.Elredor.Windows.Forms.CommandUIProvider;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    [ToolboxBitmap(typeof(ElredorDataGrid), "Images.ElredorDataGrid.bmp"), System.ComponentModel.ToolboxItem(true), System.ComponentModel.Designer("Weltador.Elredor.Windows.Forms.DataGrid.Design.ElredorDataGridDesigner, Weltador.Elredor.Windows.Forms.DataGrid.Design")]
    public partial class ElredorDataGrid : ElredorLocalizedUserControl, System.ComponentModel.ISupportInitialize, Weltador.Elredor.Windows.Forms.Interfaces.IElredorDataSourceAccessor, Weltador.Elredor.Windows.Forms.Interfaces.IElredorThemeable, Weltador.Elredor.Windows.Forms.Interfaces.IElredorWhatsThisContainerControl, System.ComponentModel.ICustomTypeDescriptor, Weltador.Elredor.Explorer.Interfaces.IElredorUISecurity, Weltador.Elredor.Windows.Forms.Interfaces.IElredorListCommand, Weltador.Elredor.Explorer.Interfaces.IElredorFrameworkControlContainer
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElredorDataGrid));

            this.commandManagerDataGrid = new Weltador.Elredor.Windows.Forms.ElredorCommandManager(this.components);
            this.commandColumns = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid.ElredorGridCommand(this.components);
            this.commandFilter = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid.ElredorGridCommand(this.components);
            this.commandRemoveFilter = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid.ElredorGridCommand(this.components);
            this.commandGrouppingColumns = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid.ElredorGridCommand(this.components);
            this.commandFilterSettings = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid.ElredorGridCommand(this.components);
            this.commandRangeConditions = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid.ElredorGridCommand(this.components);
            this.commandAutoFill = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid.ElredorGridCommand(this.components);
            this.commandTextEdit = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid.ElredorGridCommand(this.components);
            this.commandInsertNewRow = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid.ElredorGridCommand(this.components);
            this.commandInsertRows = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid.ElredorGridCommand(this.components);
            this.commandDelete = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid.ElredorGridCommand(this.components);
            this.commandPrint = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid.ElredorGridCommand(this.components);
            this.commandCopy = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid.ElredorGridCommand(this.components);
            this.commandPaste = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid.ElredorGridCommand(this.components);
            this.commandFind = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid.ElredorGridCommand(this.components);
            this.commandSelectAll = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid.ElredorGridCommand(this.components);
            this.commandClearError = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid.ElredorGridCommand(this.components);
            this.commandColumnHide = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid.ElredorGridCommand(this.components);
            this.commandColumnGroupping = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid.ElredorGridCommand(this.components);
            this.commandShowAllColumns = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid.ElredorGridCommand(this.components);
            this.commandOptimize = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid.ElredorGridCommand(this.components);
            this.commandOptimizeAll = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid.ElredorGridCommand(this.components);
            this.commandFreezePanes = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid.ElredorGridCommand(this.components);
            this.commandColumnEditor = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid.ElredorGridCommand(this.components);
            this.commandResetDefault = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid.ElredorGridCommand(this.components);
            this.commandOutput = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid.ElredorGridCommand(this.components);
            this.commandSaveAs = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid.ElredorGridCommand(this.components);
            this.commandQuickChart = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid.ElredorGridCommand(this.components);
            this.commandEdit = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid.ElredorGridCommand(this.components);
            this.commandUndo = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid.ElredorGridCommand(this.components);
            this.commandNew = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid.ElredorGridCommand(this.components);
            this.commandUnfreezePanes = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid.ElredorGridCommand(this.components);
            this.commandDissableDesignMode = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid.ElredorGridCommand(this.components);
            this.contextMenuElredorDataGrid = new Weltador.Elredor.Windows.Forms.ElredorContextMenuStrip(this.components);
            this.tsMenuItemSeparator1 = new Weltador.Elredor.Windows.Forms.ElredorToolStripSeparator(this.components);
            this.menuItemRangeConditions = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemFilter = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemRemoveFilter = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemFilterSettings = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.tsMenuItemSeparator4 = new Weltador.Elredor.Windows.Forms.ElredorToolStripSeparator(this.components);
            this.tsMenuItemFreezeColumn = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.tsMenuItemUnfreezeColumns = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemGrouppingColumns = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemColumnGroupping = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.tsMenuItemSeparator3 = new Weltador.Elredor.Windows.Forms.ElredorToolStripSeparator(this.components);
            this.tsMenuItemHideCol = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.tsMenuItemColChooser = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.tsMenuItemSeparator2 = new Weltador.Elredor.Windows.Forms.ElredorToolStripSeparator(this.components);
            this.tsMenuItemOptimizeThisCol = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.tsMenuItemOptimizeAllCol = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.tsMenuItemAutoSize = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemSeperator1 = new Weltador.Elredor.Windows.Forms.ElredorToolStripSeparator(this.components);
            this.menuItemResetDefault = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.tsMenuItemSeparator5 = new Weltador.Elredor.Windows.Forms.ElredorToolStripSeparator(this.components);
            this.menuItemSeperator2 = new Weltador.Elredor.Windows.Forms.ElredorToolStripSeparator(this.components);
            this.menuItemTextEdit = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemSeperator3 = new Weltador.Elredor.Windows.Forms.ElredorToolStripSeparator(this.components);
            this.menuItemPrint = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.tsMenuItemSeparator8 = new Weltador.Elredor.Windows.Forms.ElredorToolStripSeparator(this.components);
            this.tsMenuItemEdit = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.tsMenuItemNew = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.tsMenuItemDelete = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.tsMenuItemSeparator6 = new Weltador.Elredor.Windows.Forms.ElredorToolStripSeparator(this.components);
            this.tsMenuItemCopy = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.tsMenuItemPaste = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.tsMenuItemUndo = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.tsMenuItemSeparator7 = new Weltador.Elredor.Windows.Forms.ElredorToolStripSeparator(this.components);
            this.tsMenuItemFindReplace = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.tsMenuItemSeparator9 = new Weltador.Elredor.Windows.Forms.ElredorToolStripSeparator(this.components);
            this.menuItemOutput = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemSeperator4 = new Weltador.Elredor.Windows.Forms.ElredorToolStripSeparator(this.components);
            this.menuItemSelectAll = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemSeperator5 = new Weltador.Elredor.Windows.Forms.ElredorToolStripSeparator(this.components);
            this.menuItemClearError = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.menuItemDissableDesignMode = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.massUpdateDropDown = new Weltador.Elredor.Windows.Forms.DataGrid.MassUpdateDropDown();
            this.tsMenuItemSeparator10 = new Weltador.Elredor.Windows.Forms.ElredorToolStripSeparator(this.components);
            this.tsMenuItemQuickChart = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.contextMenuElredorDataGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // commandManagerDataGrid
            // 
            this.commandManagerDataGrid.Commands.Add(this.commandColumns);
            this.commandManagerDataGrid.Commands.Add(this.commandFilter);
            this.commandManagerDataGrid.Commands.Add(this.commandRemoveFilter);
            this.commandManagerDataGrid.Commands.Add(this.commandGrouppingColumns);
            this.commandManagerDataGrid.Commands.Add(this.commandFilterSettings);
            this.commandManagerDataGrid.Commands.Add(this.commandRangeConditions);
            this.commandManagerDataGrid.Commands.Add(this.commandAutoFill);
            this.commandManagerDataGrid.Commands.Add(this.commandTextEdit);
            this.commandManagerDataGrid.Commands.Add(this.commandInsertNewRow);
            this.commandManagerDataGrid.Commands.Add(this.commandInsertRows);
            this.commandManagerDataGrid.Commands.Add(this.commandDelete);
            this.commandManagerDataGrid.Commands.Add(this.commandPrint);
            this.commandManagerDataGrid.Commands.Add(this.commandCopy);
            this.commandManagerDataGrid.Commands.Add(this.commandPaste);
            this.commandManagerDataGrid.Commands.Add(this.commandFind);
            this.commandManagerDataGrid.Commands.Add(this.commandSelectAll);
            this.commandManagerDataGrid.Commands.Add(this.commandClearError);
            this.commandManagerDataGrid.Commands.Add(this.commandColumnHide);
            this.commandManagerDataGrid.Commands.Add(this.commandColumnGroupping);
            this.commandManagerDataGrid.Commands.Add(this.commandShowAllColumns);
            this.commandManagerDataGrid.Commands.Add(this.commandOptimize);
            this.commandManagerDataGrid.Commands.Add(this.commandOptimizeAll);
            this.commandManagerDataGrid.Commands.Add(this.commandFreezePanes);
            this.commandManagerDataGrid.Commands.Add(this.commandColumnEditor);
            this.commandManagerDataGrid.Commands.Add(this.commandResetDefault);
            this.commandManagerDataGrid.Commands.Add(this.commandOutput);
            this.commandManagerDataGrid.Commands.Add(this.commandSaveAs);
            this.commandManagerDataGrid.Commands.Add(this.commandQuickChart);
            this.commandManagerDataGrid.Commands.Add(this.commandEdit);
            this.commandManagerDataGrid.Commands.Add(this.commandUndo);
            this.commandManagerDataGrid.Commands.Add(this.commandNew);
            this.commandManagerDataGrid.Commands.Add(this.commandUnfreezePanes);
            this.commandManagerDataGrid.Commands.Add(this.commandDissableDesignMode);
            this.commandManagerDataGrid.ContextMenus.Add(this.contextMenuElredorDataGrid);
            this.commandManagerDataGrid.ImageList = null;
            this.commandManagerDataGrid.Parent = this;
            // 
            // commandColumns
            // 
            resources.ApplyResources(this.commandColumns, "commandColumns");
            this.commandColumns.Name = "commandColumns";
            this.commandColumns.RuntimeVisible = true;
            // 
            // commandFilter
            // 
            resources.ApplyResources(this.commandFilter, "commandFilter");
            this.commandFilter.Name = "commandFilter";
            this.commandFilter.RuntimeVisible = true;
            this.commandFilter.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandFilter_Execute);
            // 
            // commandRemoveFilter
            // 
            resources.ApplyResources(this.commandRemoveFilter, "commandRemoveFilter");
            this.commandRemoveFilter.Name = "commandRemoveFilter";
            this.commandRemoveFilter.RuntimeVisible = true;
            this.commandRemoveFilter.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandRemoveFilter_Execute);
            // 
            // commandGrouppingColumns
            // 
            resources.ApplyResources(this.commandGrouppingColumns, "commandGrouppingColumns");
            this.commandGrouppingColumns.Name = "commandGrouppingColumns";
            this.commandGrouppingColumns.POName = "EE_PAGELAYOUT_CONFIG";
            this.commandGrouppingColumns.RuntimeVisible = true;
            this.commandGrouppingColumns.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandGrouppingColumns_Execute);
            // 
            // commandFilterSettings
            // 
            resources.ApplyResources(this.commandFilterSettings, "commandFilterSettings");
            this.commandFilterSettings.Name = "commandFilterSettings";
            this.commandFilterSettings.RuntimeVisible = true;
            this.commandFilterSettings.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandFilterSettings_Execute);
            // 
            // commandRangeConditions
            // 
            resources.ApplyResources(this.commandRangeConditions, "commandRangeConditions");
            this.commandRangeConditions.Name = "commandRangeConditions";
            this.commandRangeConditions.RuntimeVisible = true;
            this.commandRangeConditions.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandRangeConditions_Execute);
            // 
            // commandAutoFill
            // 
            resources.ApplyResources(this.commandAutoFill, "commandAutoFill");
            this.commandAutoFill.Name = "commandAutoFill";
            this.commandAutoFill.POName = "EE_PAGELAYOUT_CONFIG";
            this.commandAutoFill.RuntimeVisible = true;
            this.commandAutoFill.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandAutoFill_Execute);
            // 
            // commandTextEdit
            // 
            resources.ApplyResources(this.commandTextEdit, "commandTextEdit");
            this.commandTextEdit.Name = "commandTextEdit";
            this.commandTextEdit.RuntimeVisible = true;
            this.commandTextEdit.Visible = false;
            this.commandTextEdit.VisibleInternal = false;
            this.commandTextEdit.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandTextEdit_Execute);
            // 
            // commandInsertNewRow
            // 
            resources.ApplyResources(this.commandInsertNewRow, "commandInsertNewRow");
            this.commandInsertNewRow.Name = "commandInsertNewRow";
            this.commandInsertNewRow.RuntimeVisible = true;
            this.commandInsertNewRow.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandInsertNewRow_Execute);
            // 
            // commandInsertRows
            // 
            resources.ApplyResources(this.commandInsertRows, "commandInsertRows");
            this.commandInsertRows.Name = "commandInsertRows";
            this.commandInsertRows.RuntimeVisible = true;
            this.commandInsertRows.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandInsertRows_Execute);
            // 
            // commandDelete
            // 
            resources.ApplyResources(this.commandDelete, "commandDelete");
            this.commandDelete.Enabled = false;
            this.commandDelete.Name = "commandDelete";
            this.commandDelete.RuntimeVisible = true;
            this.commandDelete.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandDelete_Execute);
            // 
            // commandPrint
            // 
            resources.ApplyResources(this.commandPrint, "commandPrint");
            this.commandPrint.Name = "commandPrint";
            this.commandPrint.RuntimeVisible = true;
            this.commandPrint.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandPrint_Execute);
            // 
            // commandCopy
            // 
            resources.ApplyResources(this.commandCopy, "commandCopy");
            this.commandCopy.Name = "commandCopy";
            this.commandCopy.RuntimeVisible = true;
            this.commandCopy.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandCopy_Execute);
            // 
            // commandPaste
            // 
            resources.ApplyResources(this.commandPaste, "commandPaste");
            this.commandPaste.Name = "commandPaste";
            this.commandPaste.RuntimeVisible = true;
            this.commandPaste.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandPaste_Execute);
            // 
            // commandFind
            // 
            resources.ApplyResources(this.commandFind, "commandFind");
            this.commandFind.Name = "commandFind";
            this.commandFind.RuntimeVisible = true;
            this.commandFind.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandFind_Execute);
            // 
            // commandSelectAll
            // 
            resources.ApplyResources(this.commandSelectAll, "commandSelectAll");
            this.commandSelectAll.Name = "commandSelectAll";
            this.commandSelectAll.RuntimeVisible = true;
            this.commandSelectAll.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandSelectAll_Execute);
            // 
            // commandClearError
            // 
            resources.ApplyResources(this.commandClearError, "commandClearError");
            this.commandClearError.Name = "commandClearError";
            this.commandClearError.RuntimeVisible = true;
            this.commandClearError.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandClearError_Execute);
            // 
            // commandColumnHide
            // 
            resources.ApplyResources(this.commandColumnHide, "commandColumnHide");
            this.commandColumnHide.Name = "commandColumnHide";
            this.commandColumnHide.POName = "EE_PAGELAYOUT_CONFIG";
            this.commandColumnHide.RuntimeVisible = true;
            this.commandColumnHide.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandColumnHide_Execute);
            // 
            // commandColumnGroupping
            // 
            resources.ApplyResources(this.commandColumnGroupping, "commandColumnGroupping");
            this.commandColumnGroupping.Name = "commandColumnGroupping";
            this.commandColumnGroupping.POName = "EE_PAGELAYOUT_CONFIG";
            this.commandColumnGroupping.RuntimeVisible = true;
            this.commandColumnGroupping.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandColumnGroupping_Execute);
            // 
            // commandShowAllColumns
            // 
            resources.ApplyResources(this.commandShowAllColumns, "commandShowAllColumns");
            this.commandShowAllColumns.Name = "commandShowAllColumns";
            this.commandShowAllColumns.RuntimeVisible = true;
            this.commandShowAllColumns.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandShowAllColumns_Execute);
            // 
            // commandOptimize
            // 
            resources.ApplyResources(this.commandOptimize, "commandOptimize");
            this.commandOptimize.Name = "commandOptimize";
            this.commandOptimize.POName = "EE_PAGELAYOUT_CONFIG";
            this.commandOptimize.RuntimeVisible = true;
            this.commandOptimize.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandOptimize_Execute);
            // 
            // commandOptimizeAll
            // 
            resources.ApplyResources(this.commandOptimizeAll, "commandOptimizeAll");
            this.commandOptimizeAll.Name = "commandOptimizeAll";
            this.commandOptimizeAll.POName = "EE_PAGELAYOUT_CONFIG";
            this.commandOptimizeAll.RuntimeVisible = true;
            this.commandOptimizeAll.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandOptimizeAll_Execute);
            // 
            // commandFreezePanes
            // 
            resources.ApplyResources(this.commandFreezePanes, "commandFreezePanes");
            this.commandFreezePanes.Name = "commandFreezePanes";
            this.commandFreezePanes.POName = "EE_PAGELAYOUT_CONFIG";
            this.commandFreezePanes.RuntimeVisible = true;
            this.commandFreezePanes.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandFreezePanes_Execute);
            // 
            // commandColumnEditor
            // 
            resources.ApplyResources(this.commandColumnEditor, "commandColumnEditor");
            this.commandColumnEditor.Name = "commandColumnEditor";
            this.commandColumnEditor.POName = "EE_PAGELAYOUT_CONFIG";
            this.commandColumnEditor.RuntimeVisible = true;
            this.commandColumnEditor.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandColumnEditor_Execute);
            // 
            // commandResetDefault
            // 
            resources.ApplyResources(this.commandResetDefault, "commandResetDefault");
            this.commandResetDefault.Name = "commandResetDefault";
            this.commandResetDefault.POName = "EE_PAGELAYOUT_CONFIG";
            this.commandResetDefault.RuntimeVisible = true;
            this.commandResetDefault.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandResetDefault_Execute);
            // 
            // commandOutput
            // 
            resources.ApplyResources(this.commandOutput, "commandOutput");
            this.commandOutput.Name = "commandOutput";
            this.commandOutput.RuntimeVisible = true;
            this.commandOutput.Inquire += new Weltador.Elredor.Windows.Forms.ElredorCommandInquireHandler(this.commandOutput_Inquire);
            // 
            // commandSaveAs
            // 
            resources.ApplyResources(this.commandSaveAs, "commandSaveAs");
            this.commandSaveAs.Name = "commandSaveAs";
            this.commandSaveAs.RuntimeVisible = true;
            this.commandSaveAs.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandSaveAs_Execute);
            this.commandSaveAs.Inquire += new Weltador.Elredor.Windows.Forms.ElredorCommandInquireHandler(this.commandSaveAs_Inquire);
            // 
            // commandQuickChart
            // 
            resources.ApplyResources(this.commandQuickChart, "commandQuickChart");
            this.commandQuickChart.Name = "commandQuickChart";
            this.commandQuickChart.POName = Weltador.Elredor.Explorer.Interfaces.UISecurityPresentationObjects.EE_QUICKCHART_DIALOG;
            this.commandQuickChart.RuntimeVisible = true;
            this.commandQuickChart.Inquire += new Weltador.Elredor.Windows.Forms.ElredorCommandInquireHandler(this.commandQuickChart_Inquire);
            this.commandQuickChart.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandQuickChart_Execute);
            // 
            // commandEdit
            // 
            resources.ApplyResources(this.commandEdit, "commandEdit");
            this.commandEdit.Name = "commandEdit";
            this.commandEdit.RuntimeVisible = true;
            // 
            // commandUndo
            // 
            resources.ApplyResources(this.commandUndo, "commandUndo");
            this.commandUndo.Enabled = false;
            this.commandUndo.Name = "commandUndo";
            this.commandUndo.RuntimeVisible = true;
            // 
            // commandNew
            // 
            resources.ApplyResources(this.commandNew, "commandNew");
            this.commandNew.Name = "commandNew";
            this.commandNew.RuntimeVisible = true;
            this.commandNew.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandNew_Execute);
            this.commandNew.Inquire += new Weltador.Elredor.Windows.Forms.ElredorCommandInquireHandler(this.commandNew_Inquire);
            // 
            // commandUnfreezePanes
            // 
            resources.ApplyResources(this.commandUnfreezePanes, "commandUnfreezePanes");
            this.commandUnfreezePanes.Name = "commandUnfreezePanes";
            this.commandUnfreezePanes.POName = "EE_PAGELAYOUT_CONFIG";
            this.commandUnfreezePanes.RuntimeVisible = true;
            this.commandUnfreezePanes.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandUnfreezePanes_Execute);
            // 
            // commandDissableDesignMode
            // 
            resources.ApplyResources(this.commandDissableDesignMode, "commandDissableDesignMode");
            this.commandDissableDesignMode.Name = "commandDissableDesignMode";
            this.commandDissableDesignMode.RuntimeVisible = true;
            // 
            // contextMenuElredorDataGrid
            // 
            this.contextMenuElredorDataGrid.Items.AddRange(new ToolStripItem[] { this.tsMenuItemSeparator1, this.menuItemRangeConditions, this.menuItemFilter, this.menuItemRemoveFilter, this.menuItemFilterSettings, this.tsMenuItemSeparator4, this.tsMenuItemFreezeColumn, this.tsMenuItemUnfreezeColumns, this.menuItemGrouppingColumns, this.menuItemColumnGroupping, this.tsMenuItemSeparator3, this.tsMenuItemHideCol, this.tsMenuItemColChooser, this.tsMenuItemSeparator2, this.tsMenuItemOptimizeThisCol, this.tsMenuItemOptimizeAllCol, this.tsMenuItemAutoSize, this.menuItemSeperator1, this.menuItemResetDefault, this.tsMenuItemSeparator5, this.menuItemSeperator2, this.menuItemTextEdit, this.menuItemSeperator3, this.menuItemPrint, this.tsMenuItemSeparator8, this.tsMenuItemEdit, this.tsMenuItemSeparator9, this.menuItemOutput, this.tsMenuItemSeparator10, this.tsMenuItemQuickChart, this.menuItemSeperator4, this.menuItemSelectAll, this.menuItemSeperator5, this.menuItemClearError, this.menuItemDissableDesignMode });
            this.contextMenuElredorDataGrid.Name = "contextMenuElredorDataGrid";
            resources.ApplyResources(this.contextMenuElredorDataGrid, "contextMenuElredorDataGrid");
            // 
            // tsMenuItemSeparator1
            // 
            this.tsMenuItemSeparator1.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.tsMenuItemSeparator1.Name = "tsMenuItemSeparator1";
            resources.ApplyResources(this.tsMenuItemSeparator1, "tsMenuItemSeparator1");
            // 
            // menuItemRangeConditions
            // 
            this.menuItemRangeConditions.Command = this.commandRangeConditions;
            this.menuItemRangeConditions.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.menuItemRangeConditions.Name = "menuItemRangeConditions";
            resources.ApplyResources(this.menuItemRangeConditions, "menuItemRangeConditions");
            this.menuItemRangeConditions.Text = "&Conditional Formatting...";
            // 
            // menuItemFilter
            // 
            this.menuItemFilter.Command = this.commandFilter;
            this.menuItemFilter.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.menuItemFilter.Name = "menuItemFilter";
            resources.ApplyResources(this.menuItemFilter, "menuItemFilter");
            this.menuItemFilter.Text = "Filter";
            // 
            // menuItemRemoveFilter
            // 
            this.menuItemRemoveFilter.Command = this.commandRemoveFilter;
            this.menuItemRemoveFilter.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.menuItemRemoveFilter.Name = "menuItemRemoveFilter";
            resources.ApplyResources(this.menuItemRemoveFilter, "menuItemRemoveFilter");
            this.menuItemRemoveFilter.Text = "Remove Filter";
            // 
            // menuItemFilterSettings
            // 
            this.menuItemFilterSettings.Command = this.commandFilterSettings;
            this.menuItemFilterSettings.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.menuItemFilterSettings.Name = "menuItemFilterSettings";
            resources.ApplyResources(this.menuItemFilterSettings, "menuItemFilterSettings");
            this.menuItemFilterSettings.Text = "Filter Settings...";
            // 
            // tsMenuItemSeparator4
            // 
            this.tsMenuItemSeparator4.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.tsMenuItemSeparator4.Name = "tsMenuItemSeparator4";
            resources.ApplyResources(this.tsMenuItemSeparator4, "tsMenuItemSeparator4");
            // 
            // tsMenuItemFreezeColumn
            // 
            this.tsMenuItemFreezeColumn.Command = this.commandFreezePanes;
            this.tsMenuItemFreezeColumn.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.tsMenuItemFreezeColumn.Name = "tsMenuItemFreezeColumn";
            resources.ApplyResources(this.tsMenuItemFreezeColumn, "tsMenuItemFreezeColumn");
            this.tsMenuItemFreezeColumn.Text = "Freeze Column";
            // 
            // tsMenuItemUnfreezeColumns
            // 
            this.tsMenuItemUnfreezeColumns.Command = this.commandUnfreezePanes;
            this.tsMenuItemUnfreezeColumns.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.tsMenuItemUnfreezeColumns.Name = "tsMenuItemUnfreezeColumns";
            resources.ApplyResources(this.tsMenuItemUnfreezeColumns, "tsMenuItemUnfreezeColumns");
            this.tsMenuItemUnfreezeColumns.Text = "Unfreeze Columns";
            // 
            // menuItemGrouppingColumns
            // 
            this.menuItemGrouppingColumns.Command = this.commandGrouppingColumns;
            this.menuItemGrouppingColumns.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.menuItemGrouppingColumns.Name = "menuItemGrouppingColumns";
            resources.ApplyResources(this.menuItemGrouppingColumns, "menuItemGrouppingColumns");
            this.menuItemGrouppingColumns.Text = "Group By This Column...";
            // 
            // menuItemColumnGroupping
            // 
            this.menuItemColumnGroupping.Command = this.commandColumnGroupping;
            this.menuItemColumnGroupping.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.menuItemColumnGroupping.Name = "menuItemColumnGroupping";
            resources.ApplyResources(this.menuItemColumnGroupping, "menuItemColumnGroupping");
            this.menuItemColumnGroupping.Text = "Column Grouping";
            // 
            // tsMenuItemSeparator3
            // 
            this.tsMenuItemSeparator3.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.tsMenuItemSeparator3.Name = "tsMenuItemSeparator3";
            resources.ApplyResources(this.tsMenuItemSeparator3, "tsMenuItemSeparator3");
            // 
            // tsMenuItemHideCol
            // 
            this.tsMenuItemHideCol.Command = this.commandColumnHide;
            this.tsMenuItemHideCol.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.tsMenuItemHideCol.Name = "tsMenuItemHideCol";
            resources.ApplyResources(this.tsMenuItemHideCol, "tsMenuItemHideCol");
            this.tsMenuItemHideCol.Text = "&Hide This Column";
            // 
            // tsMenuItemColChooser
            // 
            this.tsMenuItemColChooser.Command = this.commandColumnEditor;
            this.tsMenuItemColChooser.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.tsMenuItemColChooser.Name = "tsMenuItemColChooser";
            resources.ApplyResources(this.tsMenuItemColChooser, "tsMenuItemColChooser");
            this.tsMenuItemColChooser.Text = "Column &Chooser...";
            // 
            // tsMenuItemSeparator2
            // 
            this.tsMenuItemSeparator2.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.tsMenuItemSeparator2.Name = "tsMenuItemSeparator2";
            resources.ApplyResources(this.tsMenuItemSeparator2, "tsMenuItemSeparator2");
            // 
            // tsMenuItemOptimizeThisCol
            // 
            this.tsMenuItemOptimizeThisCol.Command = this.commandOptimize;
            this.tsMenuItemOptimizeThisCol.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.tsMenuItemOptimizeThisCol.Name = "tsMenuItemOptimizeThisCol";
            resources.ApplyResources(this.tsMenuItemOptimizeThisCol, "tsMenuItemOptimizeThisCol");
            this.tsMenuItemOptimizeThisCol.Text = "&Optimize This Column Width";
            // 
            // tsMenuItemOptimizeAllCol
            // 
            this.tsMenuItemOptimizeAllCol.Command = this.commandOptimizeAll;
            this.tsMenuItemOptimizeAllCol.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.tsMenuItemOptimizeAllCol.Name = "tsMenuItemOptimizeAllCol";
            resources.ApplyResources(this.tsMenuItemOptimizeAllCol, "tsMenuItemOptimizeAllCol");
            this.tsMenuItemOptimizeAllCol.Text = "Optimi&ze All Column Widths";
            // 
            // tsMenuItemAutoSize
            // 
            this.tsMenuItemAutoSize.Command = this.commandAutoFill;
            this.tsMenuItemAutoSize.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.tsMenuItemAutoSize.Name = "tsMenuItemAutoSize";
            resources.ApplyResources(this.tsMenuItemAutoSize, "tsMenuItemAutoSize");
            this.tsMenuItemAutoSize.Text = "&Auto Size";
            // 
            // menuItemSeperator1
            // 
            this.menuItemSeperator1.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.menuItemSeperator1.Name = "menuItemSeperator1";
            resources.ApplyResources(this.menuItemSeperator1, "menuItemSeperator1");
            // 
            // menuItemResetDefault
            // 
            this.menuItemResetDefault.Command = this.commandResetDefault;
            this.menuItemResetDefault.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.menuItemResetDefault.Name = "menuItemResetDefault";
            resources.ApplyResources(this.menuItemResetDefault, "menuItemResetDefault");
            this.menuItemResetDefault.Text = "&Reset Current View";
            // 
            // tsMenuItemSeparator5
            // 
            this.tsMenuItemSeparator5.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.tsMenuItemSeparator5.Name = "tsMenuItemSeparator5";
            resources.ApplyResources(this.tsMenuItemSeparator5, "tsMenuItemSeparator5");
            // 
            // menuItemSeperator2
            // 
            this.menuItemSeperator2.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.menuItemSeperator2.Name = "menuItemSeperator2";
            resources.ApplyResources(this.menuItemSeperator2, "menuItemSeperator2");
            // 
            // menuItemTextEdit
            // 
            this.menuItemTextEdit.Command = this.commandTextEdit;
            this.menuItemTextEdit.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.menuItemTextEdit.Name = "menuItemTextEdit";
            resources.ApplyResources(this.menuItemTextEdit, "menuItemTextEdit");
            this.menuItemTextEdit.Text = "Text Editor...";
            // 
            // menuItemSeperator3
            // 
            this.menuItemSeperator3.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.menuItemSeperator3.Name = "menuItemSeperator3";
            resources.ApplyResources(this.menuItemSeperator3, "menuItemSeperator3");
            // 
            // menuItemPrint
            // 
            this.menuItemPrint.Command = this.commandPrint;
            this.menuItemPrint.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.menuItemPrint.Name = "menuItemPrint";
            resources.ApplyResources(this.menuItemPrint, "menuItemPrint");
            this.menuItemPrint.Text = "Print";
            // 
            // tsMenuItemSeparator8
            // 
            this.tsMenuItemSeparator8.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.tsMenuItemSeparator8.Name = "tsMenuItemSeparator8";
            resources.ApplyResources(this.tsMenuItemSeparator8, "tsMenuItemSeparator8");
            // 
            // tsMenuItemEdit
            // 
            this.tsMenuItemEdit.Command = this.commandEdit;
            this.tsMenuItemEdit.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.tsMenuItemEdit.DropDownItems.AddRange(new ToolStripItem[] { this.tsMenuItemNew, this.tsMenuItemDelete, this.tsMenuItemSeparator6, this.tsMenuItemCopy, this.tsMenuItemPaste, this.tsMenuItemUndo, this.tsMenuItemSeparator7, this.tsMenuItemFindReplace });
            this.tsMenuItemEdit.Name = "tsMenuItemEdit";
            resources.ApplyResources(this.tsMenuItemEdit, "tsMenuItemEdit");
            this.tsMenuItemEdit.Text = "&Edit";
            // 
            // tsMenuItemNew
            // 
            this.tsMenuItemNew.Command = this.commandNew;
            this.tsMenuItemNew.Name = "tsMenuItemNew";
            resources.ApplyResources(this.tsMenuItemNew, "tsMenuItemNew");
            this.tsMenuItemNew.Text = "New";
            // 
            // tsMenuItemDelete
            // 
            this.tsMenuItemDelete.Command = this.commandDelete;
            this.tsMenuItemDelete.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            resources.ApplyResources(this.tsMenuItemDelete, "tsMenuItemDelete");
            this.tsMenuItemDelete.Name = "tsMenuItemDelete";
            this.tsMenuItemDelete.Text = "&Delete";
            // 
            // tsMenuItemSeparator6
            // 
            this.tsMenuItemSeparator6.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.tsMenuItemSeparator6.Name = "tsMenuItemSeparator6";
            resources.ApplyResources(this.tsMenuItemSeparator6, "tsMenuItemSeparator6");
            // 
            // tsMenuItemCopy
            // 
            this.tsMenuItemCopy.Command = this.commandCopy;
            this.tsMenuItemCopy.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.tsMenuItemCopy.Name = "tsMenuItemCopy";
            resources.ApplyResources(this.tsMenuItemCopy, "tsMenuItemCopy");
            this.tsMenuItemCopy.Text = "&Copy Object";
            // 
            // tsMenuItemPaste
            // 
            this.tsMenuItemPaste.Command = this.commandPaste;
            this.tsMenuItemPaste.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.tsMenuItemPaste.Name = "tsMenuItemPaste";
            resources.ApplyResources(this.tsMenuItemPaste, "tsMenuItemPaste");
            this.tsMenuItemPaste.Text = "&Paste Object";
            // 
            // tsMenuItemUndo
            // 
            this.tsMenuItemUndo.Command = this.commandUndo;
            this.tsMenuItemUndo.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            resources.ApplyResources(this.tsMenuItemUndo, "tsMenuItemUndo");
            this.tsMenuItemUndo.Name = "tsMenuItemUndo";
            this.tsMenuItemUndo.Text = "&Undo Object Edits";
            // 
            // tsMenuItemSeparator7
            // 
            this.tsMenuItemSeparator7.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.tsMenuItemSeparator7.Name = "tsMenuItemSeparator7";
            resources.ApplyResources(this.tsMenuItemSeparator7, "tsMenuItemSeparator7");
            // 
            // tsMenuItemFindReplace
            // 
            this.tsMenuItemFindReplace.Command = this.commandFind;
            this.tsMenuItemFindReplace.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.tsMenuItemFindReplace.Name = "tsMenuItemFindReplace";
            resources.ApplyResources(this.tsMenuItemFindReplace, "tsMenuItemFindReplace");
            this.tsMenuItemFindReplace.Text = "&Find and Replace...";
            // 
            // tsMenuItemSeparator9
            // 
            this.tsMenuItemSeparator9.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.tsMenuItemSeparator9.Name = "tsMenuItemSeparator9";
            resources.ApplyResources(this.tsMenuItemSeparator9, "tsMenuItemSeparator9");
            // 
            // menuItemOutput
            // 
            this.menuItemOutput.Command = this.commandOutput;
            this.menuItemOutput.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.menuItemOutput.Name = "menuItemOutput";
            resources.ApplyResources(this.menuItemOutput, "menuItemOutput");
            this.menuItemOutput.Text = "&Output";
            // 
            // menuItemSeperator4
            // 
            this.menuItemSeperator4.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.menuItemSeperator4.Name = "menuItemSeperator4";
            resources.ApplyResources(this.menuItemSeperator4, "menuItemSeperator4");
            // 
            // menuItemSelectAll
            // 
            this.menuItemSelectAll.Command = this.commandSelectAll;
            this.menuItemSelectAll.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.menuItemSelectAll.Name = "menuItemSelectAll";
            resources.ApplyResources(this.menuItemSelectAll, "menuItemSelectAll");
            this.menuItemSelectAll.Text = "Select All";
            // 
            // menuItemSeperator5
            // 
            this.menuItemSeperator5.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.menuItemSeperator5.Name = "menuItemSeperator5";
            resources.ApplyResources(this.menuItemSeperator5, "menuItemSeperator5");
            // 
            // menuItemClearError
            // 
            this.menuItemClearError.Command = this.commandClearError;
            this.menuItemClearError.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            this.menuItemClearError.Name = "menuItemClearError";
            resources.ApplyResources(this.menuItemClearError, "menuItemClearError");
            this.menuItemClearError.Text = "Clear Error";
            // 
            // menuItemDissableDesignMode
            // 
            this.menuItemDissableDesignMode.Command = this.commandDissableDesignMode;
            this.menuItemDissableDesignMode.Name = "menuItemDissableDesignMode";
            resources.ApplyResources(this.menuItemDissableDesignMode, "menuItemDissableDesignMode");
            this.menuItemDissableDesignMode.Text = "Exit from design mode.";
            // 
            // massUpdateDropDown
            // 
            resources.ApplyResources(this.massUpdateDropDown, "massUpdateDropDown");
            this.massUpdateDropDown.Name = "massUpdateDropDown";
            this.massUpdateDropDown.TabStop = false;
            // 
            // tsMenuItemSeparator10
            // 
            this.tsMenuItemSeparator10.Name = "tsMenuItemSeparator10";
            this.tsMenuItemSeparator10.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            resources.ApplyResources(this.tsMenuItemSeparator10, "tsMenuItemSeparator10");
            // 
            // tsMenuItemQuickChart
            // 
            this.tsMenuItemQuickChart.Command = this.commandQuickChart;
            this.tsMenuItemQuickChart.Name = "tsMenuItemQuickChart";
            this.tsMenuItemQuickChart.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
            resources.ApplyResources(this.tsMenuItemQuickChart, "tsMenuItemQuickChart");
            this.tsMenuItemQuickChart.Text = "Quick Chart...";
            // 
            // ElredorDataGrid
            // 
            this.Controls.Add(this.massUpdateDropDown);
            this.Name = "ElredorDataGrid";
            resources.ApplyResources(this, "$this");
            this.MouseDown += new ElredorMouseEventHandler(this.ElredorDataGrid_MouseDown);
            this.contextMenuElredorDataGrid.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
