/*
 * A Windows Forms user control for the report grid designer, with an information-source tree in
 * the top pane of splitContainer1 and a row, column or cell design editor below it. The toolbar
 * picks which editor is shown. Sheet changes, saving, validation and criteria replacement go to
 * all three editors in turn. The accordion buttons move splitContainer1's splitter between
 * collapsed positions and a remembered distance, and the autoResize flag keeps those moves from
 * overwriting that distance. While the tree is open in a separate dialog, the splitter is fixed at
 * zero and the option buttons ignore clicks until the dialog closes and restores the layout.
 */
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.ExcelReporter.CommonControls;
using Weltador.Application.ExcelReporter.MetaDataModel;
using Weltador.Application.ExcelReporter.Properties;
using Weltador.Application.ExcelReporter.ReportDesigner.Controls;
using Weltador.Application.ExcelReporter.UIControls;
using System;
using System.Windows.Forms;

namespace Weltador.Application.ExcelReporter.ReportDesigner
{
    public partial class ReportGridPane : UserControl
    {
        /// <summary>
        /// Whether the tree pane is expanded. The accordion handlers keep this flag themselves and
        /// never read it back from the splitter, so every handler that moves the splitter must also
        /// update it.
        /// </summary>
        private bool treeVisible = true;
        /// <summary>
        /// Expanded state of the cell options pane. Like the row and column flags below, it changes
        /// only through the accordion and dialog-close handlers.
        /// </summary>
        private bool cellOptionVisible = true;
        private bool rowOptionVisible = true;
        private bool colOptionVisible = true;
        /// <summary>
        /// Splitter position restored whenever a collapsed pane is expanded again. It is taken from
        /// user drags in splitContainer1_SplitterMoved, and from the current position when
        /// undocking while the tree is visible.
        /// </summary>
        private int originalSplitterDistance;
        /// <summary>
        /// True while the undocked information-source dialog is open. It blocks a second undock and
        /// makes the row, column and cell option buttons do nothing.
        /// </summary>
        private bool inforSourcePaneDetached = false;
        /// <summary>
        /// Raised around each programmatic splitter move so SplitterMoved does not take those
        /// positions as the new restore point. It starts true, and the handlers set it back to
        /// false after their moves.
        /// </summary>
        private bool autoResize = true;
        /// <summary>
        /// Last mode passed to UpdateControlVisibility. The tree handlers use it to choose which
        /// options button to mark expanded.
        /// </summary>
        private ReportGridMode currentMode;

        public ReportGridPane()
        {
            this.InitializeComponent();

            this.rowColumnDesignRow.LableText = Resources.MSGREPORTGRIDDESIGNROW + ":";
            this.rowColumnDesignColumn.LableText = Resources.MSGREPORTGRIDDESIGNCOLUMN + ":";

            // InitializeComponent gives both RowColumn controls DesignType.DesignRows and the label
            // "Design Column:". These assignments give each control its own type and a localized
            // label.
            this.rowColumnDesignRow.DesignType = DesignType.DesignRows;
            this.rowColumnDesignColumn.DesignType = DesignType.DesignColumns;

            // Start in row mode, setting the toolbar check state and the pane collapse state
            // together.
            UpdateButtonCheckedState(ReportGridMode.Row);
            UpdateControlVisibility(ReportGridMode.Row);

            // Dragging a tree node can start a formula drag (see ItemDrag).
            this.TreeViewDisplayFields.ItemDrag += ItemDrag;
            // The tree gets 65% of the control's height as laid out by InitializeComponent. For
            // example, a height of 400 gives 400 * 65 / 100 = 260 in integer math.
            this.splitContainer1.SplitterDistance = this.splitContainer1.Height * 65 / 100;
            // Keep this first position as the restore point for the accordion buttons.
            this.originalSplitterDistance = this.splitContainer1.SplitterDistance;
            this.buttonUndock.BackColor = ThemeManager.WELTADORPurpleLight;
            // The undock button only shows a fixed status, while the information-source and cell
            // buttons start expanded.
            this.buttonUndock.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.stable);
            this.buttonInformationSources.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
            this.buttonCellOptions.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
        }

        public void LoadFactMaps()
        {
            this.displayFieldsGrid.LoadFactMaps();
        }

        public void RefreshTreeView()
        {
            // The shared change flag is consumed. It is passed to the redraw and then cleared, so
            // a later refresh sees it only if something sets it again.
            this.displayFieldsGrid.ReDrawFactMap(ReportController.SourceTypeChangedGrid);
            ReportController.SourceTypeChangedGrid = false;
        }

        private TreeView TreeViewDisplayFields { get { return this.displayFieldsGrid.TreeViewDisplayFields; } }

        public RowColumn RowColumnDesignRow { get { return this.rowColumnDesignRow; } }

        public RowColumn RowColumnDesignColumn { get { return this.rowColumnDesignColumn; } }

        /// <summary>
        /// Each editor gets the new sheet, in the order column, row, cell.
        /// </summary>
        public void ActiveSheetChanged(IReportSheet reportSheet)
        {
            this.rowColumnDesignColumn.ActiveSheetChanged(reportSheet);
            this.rowColumnDesignRow.ActiveSheetChanged(reportSheet);
            this.cell1.ActiveSheetChanged(reportSheet);
        }
        /// <summary>
        /// Same as ActiveSheetChanged, except the cell editor also gets the location to select on
        /// the new sheet.
        /// </summary>
        public void ActiveSheetChangedToNewSheetLocation(IReportSheet reportSheet, Location loc)
        {
            this.rowColumnDesignColumn.ActiveSheetChanged(reportSheet);
            this.rowColumnDesignRow.ActiveSheetChanged(reportSheet);
            this.cell1.ActiveSheetChangedToNewSheetLocation(reportSheet, loc);
        }
        /// <summary>
        /// Saves the row editor, then the column editor, then the cell editor.
        /// </summary>
        public void SaveGui()
        {
            this.rowColumnDesignRow.SaveGui();
            this.rowColumnDesignColumn.SaveGui();
            this.cell1.SaveGui();
        }

        private void toolStripButtonSelectRow_Click(object sender, EventArgs e)
        {
            this.UpdateButtonCheckedState(ReportGridMode.Row);
            this.UpdateControlVisibility(ReportGridMode.Row);
        }

        private void toolStripButtonSelectColumn_Click(object sender, EventArgs e)
        {
            this.UpdateButtonCheckedState(ReportGridMode.Column);
            this.UpdateControlVisibility(ReportGridMode.Column);
        }

        private void toolStripButtonSelectCell_Click(object sender, EventArgs e)
        {
            this.UpdateButtonCheckedState(ReportGridMode.Cell);
            this.UpdateControlVisibility(ReportGridMode.Cell);
        }

        /// <summary>
        /// Checks row, column and cell in that order and stops at the first that fails, so editors
        /// after a failure are not validated at all.
        /// </summary>
        public bool ValidateForms()
        {
            if (!this.rowColumnDesignRow.ValidateForms())
            {
                return false;
            }

            if (!this.rowColumnDesignColumn.ValidateForms())
            {
                return false;
            }

            if (!this.cell1.ValidateForms())
            {
                return false;
            }

            return true;
        }

        internal void SetSelectedFactMap(string factMapId)
        {
            this.displayFieldsGrid.SetSelectedFactMap(factMapId);
        }

        public void LoadDisplayFields(IDataSourceFilter filter)
        {
            this.displayFieldsGrid.LoadDisplayFields(filter);
        }

        /// <summary>
        /// Switches to row mode before selecting, so the row editor is the visible pane when Select
        /// runs.
        /// </summary>
        public void SetRowSelection(Location location)
        {
            this.UpdateButtonCheckedState(ReportGridMode.Row);
            this.UpdateControlVisibility(ReportGridMode.Row);
            this.rowColumnDesignRow.Select(location);
        }

        public void SetColSelection(Location location)
        {
            this.UpdateButtonCheckedState(ReportGridMode.Column);
            this.UpdateControlVisibility(ReportGridMode.Column);
            this.rowColumnDesignColumn.Select(location);
        }

        /// <summary>
        /// A location with -1 in either index leaves the current mode and toolbar unchanged, but it
        /// is still passed to SelectCell.
        /// </summary>
        public void SetCellSelection(Location location)
        {
            if (location.RowIndex != -1 && location.ColIndex != -1)
            {
                this.UpdateButtonCheckedState(ReportGridMode.Cell);
                this.UpdateControlVisibility(ReportGridMode.Cell);
            }
            this.cell1.SelectCell(location);
        }

        public void SetSheetName(string name)
        {
            // The resource string is used as a format string, with the sheet name as its only
            // argument.
            this.toolStripLabelTitle.Text = string.Format(Properties.Resources.MSGREPORTGRID, name);
        }

        /// <summary>
        /// For each of the three modes, exactly one toolbar button ends up checked.
        /// </summary>
        private void UpdateButtonCheckedState(ReportGridMode mode)
        {
            this.toolStripButtonSelectRow.Checked = mode == ReportGridMode.Row;
            this.toolStripButtonSelectColumn.Checked = mode == ReportGridMode.Column;
            this.toolStripButtonSelectCell.Checked = mode == ReportGridMode.Cell;
        }

        /// <summary>
        /// Shows one editor by collapsing panes. The tree and the editor area are visible in every
        /// mode. Row mode keeps only splitContainer3's first pane, column mode only its second, and
        /// cell mode hides splitContainer2's first pane and shows the cell editor instead. A mode
        /// not listed changes only currentMode.
        /// </summary>
        private void UpdateControlVisibility(ReportGridMode mode)
        {
            // Six collapse changes are batched so layout runs once at the end and not after each
            // change.
            SuspendLayout();
            currentMode = mode;
            switch (mode)
            {
                case ReportGridMode.Row:
                    this.splitContainer1.Panel1Collapsed = false;
                    this.splitContainer1.Panel2Collapsed = false;
                    this.splitContainer2.Panel1Collapsed = false;
                    this.splitContainer2.Panel2Collapsed = true;
                    this.splitContainer3.Panel1Collapsed = false;
                    this.splitContainer3.Panel2Collapsed = true;
                    break;
                case ReportGridMode.Column:
                    this.splitContainer1.Panel1Collapsed = false;
                    this.splitContainer1.Panel2Collapsed = false;
                    this.splitContainer2.Panel1Collapsed = false;
                    this.splitContainer2.Panel2Collapsed = true;
                    this.splitContainer3.Panel1Collapsed = true;
                    this.splitContainer3.Panel2Collapsed = false;
                    break;
                case ReportGridMode.Cell:
                    this.splitContainer1.Panel1Collapsed = false;
                    this.splitContainer1.Panel2Collapsed = false;
                    this.splitContainer2.Panel1Collapsed = true;
                    this.splitContainer2.Panel2Collapsed = false;
                    this.splitContainer3.Panel1Collapsed = true;
                    this.splitContainer3.Panel2Collapsed = true;
                    break;
            }
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Only dimension and fact nodes start a drag. The payload is formula text built from the
        /// item's Id and copied to the drop target; for an Id of A1 the text is =IFSREPITEM("A1").
        /// </summary>
        private void ItemDrag(object sender, ItemDragEventArgs e)
        {
            if ((e.Item is DimensionItemTreeNode) || (e.Item is FactItemTreeNode))
            {
                string formula = "=IFSREPITEM(\"" + ((MetaDataItemTreeNode)e.Item).MetaItem.Id + "\")";
                ((TreeView)sender).DoDragDrop(formula, DragDropEffects.Copy);
            }
        }

        /// <summary>
        /// The same replacement goes to all three editors, whichever one is visible.
        /// </summary>
        public void ReplaceCriteriaItem(string item, bool isParameter)
        {
            this.rowColumnDesignRow.ReplaceCriteriaItem(item, isParameter);
            this.rowColumnDesignColumn.ReplaceCriteriaItem(item, isParameter);
            this.cell1.ReplaceCriteriaItem(item, isParameter);
        }

        /// <summary>
        /// Toggles the tree pane. It is not blocked while the tree is undocked.
        /// </summary>
        private void buttonShowItems_Click(object sender, EventArgs e)
        {
            autoResize = true;
            if (treeVisible)
            {
                // A distance of 25 leaves a 25-pixel top pane. If the current mode's options pane
                // was collapsed it is marked expanded, since the editor now fills the space.
                this.splitContainer1.SplitterDistance = 25;
                this.buttonInformationSources.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.collapsed);
                this.treeVisible = false;
                switch (currentMode)
                {
                    case ReportGridMode.Row:
                        if (!rowOptionVisible)
                        {
                            this.buttonRowOptions.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
                            this.rowOptionVisible = true;
                        }
                        break;
                    case ReportGridMode.Cell:
                        if (!cellOptionVisible)
                        {
                            this.buttonCellOptions.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
                            this.cellOptionVisible = true;
                        }
                        break;
                    case ReportGridMode.Column:
                        if (!colOptionVisible)
                        {
                            this.buttonColOptions.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
                            this.colOptionVisible = true;
                        }
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Going back to the remembered distance also leaves any collapsed options pane
                // partly visible again.
                this.splitContainer1.SplitterDistance = originalSplitterDistance;
                this.buttonInformationSources.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
                this.treeVisible = true;
            }
            // Redraw now, then lower autoResize so later user drags are recorded again.
            this.Refresh();
            autoResize = false;
        }

        /// <summary>
        /// Collapses or expands the cell editor by moving the same splitter as the tree button, so
        /// the tree and the options can't both be collapsed.
        /// </summary>
        private void buttonCellOptions_Click(object sender, EventArgs e)
        {
            if (inforSourcePaneDetached)
            {
                return;
            }
            autoResize = true;
            if (cellOptionVisible)
            {
                // Leaves 25 pixels for the editor pane. For a height of 600 the splitter goes to
                // 575, so the tree is fully shown and its flag is set to expanded to match.
                this.splitContainer1.SplitterDistance = splitContainer1.Height - 25;
                this.buttonCellOptions.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.collapsed);
                this.cellOptionVisible = false;
                if (!treeVisible)
                {
                    this.buttonInformationSources.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
                    this.treeVisible = true;
                }
            }
            else
            {
                this.splitContainer1.SplitterDistance = originalSplitterDistance;
                this.buttonCellOptions.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
                this.cellOptionVisible = true;
            }
            this.Refresh();
            autoResize = false;
        }

        private void buttonUndoc_Click(object sender, EventArgs e)
        {
            // Opens the tree in its own dialog.
            UndocInfoSourceTree();
        }

        private void UndocInfoSourceTree()
        {
            // Returns at once if the dialog is already open, so there is at most one undocked
            // view.
            if (inforSourcePaneDetached)
            {
                return;
            }
            autoResize = true;
            InforSourceViewDialog selectionView = new InforSourceViewDialog();
            selectionView.FormClosed += selectionView_FormClosed;
            // The position is saved only while the tree is expanded. A collapsed tree sits at 25,
            // which would be a poor restore point.
            if (treeVisible)
            {
                this.originalSplitterDistance = this.splitContainer1.SplitterDistance;
            }
            // The tree pane shrinks to zero and the splitter is locked until
            // selectionView_FormClosed unlocks it.
            this.splitContainer1.SplitterDistance = 0;
            this.splitContainer1.IsSplitterFixed = true;
            selectionView.TopLevel = true;
            selectionView.StartPosition = FormStartPosition.CenterScreen;
            // Shown modeless with this control as owner, so the designer stays usable while the
            // dialog is open.
            selectionView.Show(this);
            inforSourcePaneDetached = true;
            // Only the button image for the current mode is set to expanded. The visibility flags
            // are not changed here.
            switch (currentMode)
            {
                case ReportGridMode.Row:
                    buttonRowOptions.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
                    break;
                case ReportGridMode.Cell:
                    buttonCellOptions.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
                    break;
                case ReportGridMode.Column:
                    buttonColOptions.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
                    break;
                default:
                    break;
            }
            autoResize = false;
        }

        /// <summary>
        /// Undoes the undock. It restores and unlocks the splitter, marks the tree expanded, and
        /// clears the detached flag so the option buttons work again.
        /// </summary>
        private void selectionView_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.splitContainer1.SplitterDistance = originalSplitterDistance;
            this.splitContainer1.IsSplitterFixed = false;
            this.buttonInformationSources.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
            this.treeVisible = true;
            inforSourcePaneDetached = false;
            // If the current mode's options pane was collapsed, it is marked expanded, as the
            // restored distance shows it again.
            switch (currentMode)
            {
                case ReportGridMode.Row:
                    if (!rowOptionVisible)
                    {
                        this.buttonRowOptions.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
                        this.rowOptionVisible = true;
                    }
                    break;
                case ReportGridMode.Cell:
                    if (!cellOptionVisible)
                    {
                        this.buttonCellOptions.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
                        this.cellOptionVisible = true;
                    }
                    break;
                case ReportGridMode.Column:
                    if (!colOptionVisible)
                    {
                        this.buttonColOptions.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
                        this.colOptionVisible = true;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Same accordion logic as buttonCellOptions_Click, applied to the row options button and
        /// its flag.
        /// </summary>
        private void buttonRowOptions_Click(object sender, EventArgs e)
        {
            if (inforSourcePaneDetached)
            {
                return;
            }
            autoResize = true;
            if (rowOptionVisible)
            {
                // The editor pane shrinks to 25 pixels, so the tree is fully shown and marked
                // expanded.
                this.splitContainer1.SplitterDistance = splitContainer1.Height - 25;
                this.buttonRowOptions.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.collapsed);
                this.rowOptionVisible = false;
                if (!treeVisible)
                {
                    this.buttonInformationSources.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
                    this.treeVisible = true;
                }
            }
            else
            {
                this.splitContainer1.SplitterDistance = originalSplitterDistance;
                this.buttonRowOptions.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
                this.rowOptionVisible = true;
            }
            this.Refresh();
            autoResize = false;
        }

        /// <summary>
        /// Same accordion logic as buttonCellOptions_Click, applied to the column options button
        /// and its flag.
        /// </summary>
        private void buttonColOptions_Click(object sender, EventArgs e)
        {
            if (inforSourcePaneDetached)
            {
                return;
            }
            autoResize = true;
            if (colOptionVisible)
            {
                // The editor pane shrinks to 25 pixels, so the tree is fully shown and marked
                // expanded.
                this.splitContainer1.SplitterDistance = splitContainer1.Height - 25;
                this.buttonColOptions.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.collapsed);
                this.colOptionVisible = false;
                if (!treeVisible)
                {
                    this.buttonInformationSources.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
                    this.treeVisible = true;
                }
            }
            else
            {
                this.splitContainer1.SplitterDistance = originalSplitterDistance;
                this.buttonColOptions.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
                this.colOptionVisible = true;
            }
            this.Refresh();
            autoResize = false;
        }

        /// <summary>
        /// Records a new restore point only when the move did not come from one of the accordion or
        /// undock handlers.
        /// </summary>
        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (!autoResize)
            {
                this.originalSplitterDistance = this.splitContainer1.SplitterDistance;
            }
        }
    }
}
