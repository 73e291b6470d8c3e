// Example host of the workbook customization: the window Excel would show — the customization's ribbon, its
// document actions pane, the active sheet with its tabs, and the context menus (command bars) — raising the
// workbook events Excel raises. Only the host's part; all behaviour is the customization's own.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Office = Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;
using Weltador.Application.ExcelReporter;

namespace Weltador.Stubs.ExcelHost
{
    internal sealed class HostWindow : Form
    {
        private const int MaxShownRows = 200;
        private const int MaxShownColumns = 52;

        private readonly Excel.Application excel;
        private MainWorkbook customization;
        private readonly Panel actionsPaneHost = new Panel { Dock = DockStyle.Right, Width = 360 };
        private readonly TabControl ribbonTabs = new TabControl { Dock = DockStyle.Top, Height = 150 };
        private readonly DataGridView sheetGrid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersWidth = 60 };
        private readonly ToolStrip sheetTabs = new ToolStrip { Dock = DockStyle.Bottom, GripStyle = ToolStripGripStyle.Hidden };
        private readonly List<KeyValuePair<RibbonControl, Control>> ribbonBindings = new List<KeyValuePair<RibbonControl, Control>>();
        private readonly Timer stateTimer = new Timer { Interval = 500 };
        private bool filling;
        private Excel.Worksheet shownSheet;
        private bool shown;

        public HostWindow(Excel.Application excel, MainWorkbook customization)
        {
            this.excel = excel;
            Size = new Size(1280, 860);
            Controls.Add(sheetGrid);
            Controls.Add(new Splitter { Dock = DockStyle.Right });
            Controls.Add(actionsPaneHost);
            // Excel's task pane closes while the document has no actions pane attached (ActionsPane.Clear).
            actionsPaneHost.ControlAdded += (s, e) => actionsPaneHost.Visible = true;
            actionsPaneHost.ControlRemoved += (s, e) => actionsPaneHost.Visible = actionsPaneHost.Controls.Count > 0;
            Controls.Add(sheetTabs);
            Controls.Add(ribbonTabs);
            ShowCustomization(customization);
            // As in Excel, a formula cell is edited as its formula (its shown value would replace it).
            sheetGrid.CellBeginEdit += (s, e) =>
            {
                Excel.Range cell = filling || ActiveWorksheet == null ? null : CellOf(e.RowIndex, e.ColumnIndex);
                if (cell != null && cell.HasFormula == true)
                    sheetGrid[e.ColumnIndex, e.RowIndex].Value = Convert.ToString(cell.Formula);
            };
            sheetGrid.CellEndEdit += SheetGrid_CellEndEdit;
            sheetGrid.CurrentCellChanged += SheetGrid_CurrentCellChanged;
            // A click on a cell takes the keys, as in Excel: Mono focuses a clicked control only while its window holds
            // the focus, which it lost when a dialog or progress window of a command closed.
            sheetGrid.MouseDown += (s, e) => { if (!sheetGrid.ContainsFocus) sheetGrid.Focus(); };
            // Mono's grid raises no cell mouse events for its headers; the hit test finds the row or column.
            sheetGrid.MouseClick += (s, e) =>
            {
                DataGridView.HitTestInfo hit = sheetGrid.HitTest(e.X, e.Y);
                SheetGrid_CellMouseClick(s, new DataGridViewCellMouseEventArgs(hit.ColumnIndex, hit.RowIndex, e.X, e.Y, e));
            };
            sheetGrid.AllowDrop = true;
            sheetGrid.DragEnter += (s, e) => e.Effect = e.Data.GetDataPresent(DataFormats.Text) ? DragDropEffects.Copy : DragDropEffects.None;
            sheetGrid.DragDrop += SheetGrid_DragDrop;
            stateTimer.Tick += (s, e) =>
            {
                SyncRibbon();
                // As Excel repaints once a run of the customization's own dialogs (not started from this window) ends.
                if (excel.ScreenUpdating && ActiveWorksheet != shownSheet && !sheetGrid.IsCurrentCellInEditMode)
                    ShowActiveSheet();
                else if (excel.ScreenUpdating && ActiveWorksheet != null && !sheetGrid.IsCurrentCellInEditMode)
                    RedrawChangedCells();
            };
            stateTimer.Start();
            ShowActiveSheet();
            Shown += (s, e) => shown = true;
            // This window is Excel's main window (the owner of the customization's dialogs).
            excel.Hwnd = Handle.ToInt32();
        }

        /// <summary>The window goes on with the customization of a workbook opened later, once the one before has ended.</summary>
        public void Attach(Func<MainWorkbook> start)
        {
            customization.RaiseShutdown();
            actionsPaneHost.Controls.Clear();
            ribbonTabs.TabPages.Clear();
            ribbonBindings.Clear();
            ShowCustomization(start());
        }

        private void ShowCustomization(MainWorkbook customization)
        {
            this.customization = customization;
            Text = "Excel host - " + customization.Name;
            customization.ActionsPane.Dock = DockStyle.Fill;
            actionsPaneHost.Controls.Add(customization.ActionsPane);
            BuildRibbon();
        }

        private Excel.Worksheet ActiveWorksheet
        {
            get { return excel.ActiveSheet as Excel.Worksheet; }
        }

        #region Ribbon

        /// <summary>Office draws the ribbons of the customization after loading them.</summary>
        private void BuildRibbon()
        {
            foreach (RibbonBase ribbon in (customization.Ribbons ?? new object[0]).OfType<RibbonBase>())
            {
                try
                {
                    ribbon.PerformLoad();
                }
                catch (Exception ex)
                {
                    // As Office does, a failing ribbon callback is reported and the ribbon is drawn.
                    Console.Error.WriteLine("Ribbon load: " + ex);
                }
                foreach (RibbonTab tab in ribbon.Tabs)
                {
                    TabPage page = new TabPage(tab.Label ?? tab.Name) { Tag = tab };
                    FlowLayoutPanel groups = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };
                    foreach (RibbonGroup group in tab.Groups)
                    {
                        groups.Controls.Add(CreateGroup(group));
                    }
                    page.Controls.Add(groups);
                    ribbonTabs.TabPages.Add(page);
                }
            }
            SyncRibbon();
        }

        private Control CreateGroup(RibbonGroup group)
        {
            GroupBox box = new GroupBox { Text = group.Label ?? "", AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Padding = new Padding(4) };
            // The group is as wide as its controls' columns (not docked in it: Mono's group box sizes itself by a docked
            // child, which it sizes itself, so it kept its first width) and its label shows whole.
            box.MinimumSize = new Size(TextRenderer.MeasureText(box.Text, box.Font).Width + 16, 0);
            FlowLayoutPanel items = new GroupItemsPanel { Location = box.DisplayRectangle.Location, FlowDirection = FlowDirection.TopDown, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, MaximumSize = new Size(0, 100), WrapContents = true };
            foreach (RibbonControl item in group.Items)
            {
                Control control = CreateControl(item);
                if (control != null)
                {
                    items.Controls.Add(control);
                    ribbonBindings.Add(new KeyValuePair<RibbonControl, Control>(item, control));
                }
            }
            if (group.DialogLauncher != null)
            {
                Button launcher = new Button { Text = "...", Width = 28, Height = 22 };
                launcher.Click += (s, e) => Run(group.PerformDialogLauncherClick);
                items.Controls.Add(launcher);
            }
            box.Controls.Add(items);
            ribbonBindings.Add(new KeyValuePair<RibbonControl, Control>(group, box));
            return box;
        }

        /// <summary>
        /// A group's controls in columns as high as the group allows, as Office stacks them. Mono's flow panel is sized
        /// for one column, as it is asked for its size with no height: it is asked with its greatest height.
        /// </summary>
        private sealed class GroupItemsPanel : FlowLayoutPanel
        {
            public override Size GetPreferredSize(Size proposedSize)
            {
                return base.GetPreferredSize(new Size(0, MaximumSize.Height));
            }
        }

        private Control CreateControl(RibbonControl item)
        {
            if (item is RibbonSplitButton)
            {
                RibbonSplitButton split = (RibbonSplitButton)item;
                Button button = NewButton(item);
                button.Click += (s, e) => Run(split.PerformClick);
                button.ContextMenuStrip = new ContextMenuStrip();
                button.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right) ShowMenu(split.Items, button); };
                return button;
            }
            if (item is RibbonButton)
            {
                Button button = NewButton(item);
                button.Click += (s, e) => Run(((RibbonButton)item).PerformClick);
                return button;
            }
            if (item is RibbonToggleButton || item is RibbonCheckBox)
            {
                CheckBox check = new CheckBox { AutoCheck = false, AutoSize = true, Appearance = item is RibbonToggleButton ? Appearance.Button : Appearance.Normal };
                check.Click += (s, e) => Run(() => { if (item is RibbonToggleButton) ((RibbonToggleButton)item).PerformClick(); else ((RibbonCheckBox)item).PerformClick(); });
                return check;
            }
            if (item is RibbonMenu)
            {
                Button button = NewButton(item);
                button.Text += " \u25BE";
                button.Click += (s, e) => ShowMenu(((RibbonMenu)item).Items, button);
                return button;
            }
            if (item is RibbonComboBox)
            {
                RibbonComboBox ribbonCombo = (RibbonComboBox)item;
                ComboBox combo = new ComboBox { Width = 160 };
                combo.DropDown += (s, e) => { combo.Items.Clear(); combo.Items.AddRange(ribbonCombo.Items.Select(i => (object)(i.Label ?? i.Name ?? "")).ToArray()); };
                combo.SelectionChangeCommitted += (s, e) => Run(() => ribbonCombo.Text = Convert.ToString(combo.SelectedItem));
                combo.Leave += (s, e) => Run(() => ribbonCombo.Text = combo.Text);
                return combo;
            }
            return null;
        }

        private static Button NewButton(RibbonControl item)
        {
            return new Button { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Height = 24, Text = item.Label ?? "" };
        }

        /// <summary>Shows a ribbon menu's items (dynamic menus are read when opened).</summary>
        private void ShowMenu(IEnumerable<RibbonControl> items, Control owner)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            AddMenuItems(menu.Items, items);
            menu.Show(owner, new Point(0, owner.Height));
        }

        private void AddMenuItems(ToolStripItemCollection target, IEnumerable<RibbonControl> items)
        {
            foreach (RibbonControl item in items.Where(i => i.Visible))
            {
                if (item is RibbonSeparator)
                {
                    target.Add(new ToolStripSeparator());
                    continue;
                }
                ToolStripMenuItem menuItem = new ToolStripMenuItem(item.Label ?? "") { Enabled = item.Enabled };
                if (item is RibbonMenu)
                    AddMenuItems(menuItem.DropDownItems, ((RibbonMenu)item).Items);
                else if (item is RibbonButton)
                    menuItem.Click += (s, e) => Run(((RibbonButton)item).PerformClick);
                else if (item is RibbonToggleButton)
                {
                    menuItem.Checked = ((RibbonToggleButton)item).Checked;
                    menuItem.Click += (s, e) => Run(((RibbonToggleButton)item).PerformClick);
                }
                else if (item is RibbonCheckBox)
                {
                    menuItem.Checked = ((RibbonCheckBox)item).Checked;
                    menuItem.Click += (s, e) => Run(((RibbonCheckBox)item).PerformClick);
                }
                target.Add(menuItem);
            }
        }

        /// <summary>Office redraws the controls with their current label, state and visibility.</summary>
        private void SyncRibbon()
        {
            foreach (KeyValuePair<RibbonControl, Control> binding in ribbonBindings)
            {
                RibbonControl item = binding.Key;
                Control control = binding.Value;
                control.Visible = item.Visible;
                control.Enabled = item.Enabled;
                if (item is RibbonToggleButton)
                    ((CheckBox)control).Checked = ((RibbonToggleButton)item).Checked;
                if (item is RibbonCheckBox)
                    ((CheckBox)control).Checked = ((RibbonCheckBox)item).Checked;
                // A control without a label shows none, as a group does; a group's label follows its changes too.
                string label = item.Label ?? "";
                if (item is RibbonButton || item is RibbonToggleButton || item is RibbonCheckBox || item is RibbonGroup)
                    control.Text = label;
                if (item is RibbonComboBox && !control.Focused)
                    control.Text = ((RibbonComboBox)item).Text;
            }
            foreach (TabPage page in ribbonTabs.TabPages)
            {
                RibbonTab tab = (RibbonTab)page.Tag;
                page.Text = tab.Label ?? tab.Name;
            }
        }

        #endregion

        #region Sheet

        /// <summary>Runs a click of the customization, then shows what it changed.</summary>
        private void Run(Action click)
        {
            try
            {
                click();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.ToString(), "Excel host", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            SyncRibbon();
            ShowActiveSheet();
        }

        /// <summary>Draws the visible sheets' tabs and the active sheet's cells.</summary>
        private void ShowActiveSheet()
        {
            filling = true;
            try
            {
                sheetTabs.Items.Clear();
                Excel.Workbook workbook = customization.InnerObject;
                foreach (object sheet in workbook.Worksheets)
                {
                    Excel.Worksheet worksheet = sheet as Excel.Worksheet;
                    if (worksheet == null || worksheet.Visible != Excel.XlSheetVisibility.xlSheetVisible)
                        continue;
                    ToolStripButton tab = new ToolStripButton(worksheet.Name) { Checked = worksheet == ActiveWorksheet };
                    tab.Click += (s, e) => ActivateSheet(worksheet);
                    sheetTabs.Items.Add(tab);
                }

                Excel.Worksheet active = ActiveWorksheet;
                shownSheet = active;
                sheetGrid.Rows.Clear();
                sheetGrid.Columns.Clear();
                if (active == null)
                    return;
                Excel.Range used = active.UsedRange;
                int rows = Math.Min(MaxShownRows, Math.Max(20, used.Row + used.Rows.Count));
                int columns = Math.Min(MaxShownColumns, Math.Max(10, used.Column + used.Columns.Count));
                for (int column = 1; column <= columns; column++)
                {
                    sheetGrid.Columns.Add("C" + column, ColumnName(column));
                    sheetGrid.Columns[column - 1].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                sheetGrid.Rows.Add(rows);
                for (int row = 1; row <= rows; row++)
                {
                    sheetGrid.Rows[row - 1].HeaderCell.Value = row.ToString();
                    if (row < used.Row || row >= used.Row + used.Rows.Count)
                        continue;
                    for (int column = used.Column; column < used.Column + used.Columns.Count && column <= columns; column++)
                        sheetGrid.Rows[row - 1].Cells[column - 1].Value = CellText(active, row, column);
                }
                // The active cell stays where it is, as in Excel.
                Excel.Range activeCell = excel.ActiveCell;
                if (activeCell != null && activeCell.Worksheet == active && activeCell.Row <= rows && activeCell.Column <= columns)
                    sheetGrid.CurrentCell = sheetGrid.Rows[activeCell.Row - 1].Cells[activeCell.Column - 1];
            }
            finally
            {
                filling = false;
            }
        }

        private static string CellText(Excel.Worksheet sheet, int row, int column)
        {
            // A formula the stand-in has no value for (a function of an add-in) shows what was typed (Excel: its formula bar).
            Excel.Range cell = (Excel.Range)sheet.Cells[row, column];
            return cell.Value2 == null && cell.HasFormula == true ? Convert.ToString(cell.Formula) : Convert.ToString(cell.Text);
        }

        /// <summary>
        /// Excel shows a cell's new value at once, also when it is written outside a ribbon command (the customization's
        /// modeless dialogs): the cells shown are compared with the sheet's, and the changed ones drawn again.
        /// </summary>
        private void RedrawChangedCells()
        {
            Excel.Worksheet active = ActiveWorksheet;
            Excel.Range used = active.UsedRange;
            int lastRow = used.Row + used.Rows.Count - 1, lastColumn = used.Column + used.Columns.Count - 1;
            if (lastRow > sheetGrid.RowCount && sheetGrid.RowCount < MaxShownRows || lastColumn > sheetGrid.ColumnCount && sheetGrid.ColumnCount < MaxShownColumns)
            {
                ShowActiveSheet();
                return;
            }
            foreach (DataGridViewRow gridRow in sheetGrid.Rows)
            {
                foreach (DataGridViewCell gridCell in gridRow.Cells)
                {
                    bool inUsed = gridRow.Index + 1 >= used.Row && gridRow.Index < lastRow && gridCell.ColumnIndex + 1 >= used.Column && gridCell.ColumnIndex < lastColumn;
                    string text = inUsed ? CellText(active, gridRow.Index + 1, gridCell.ColumnIndex + 1) : "";
                    if (text != Convert.ToString(gridCell.Value))
                        gridCell.Value = text;
                }
            }
        }

        private static string ColumnName(int column)
        {
            string name = "";
            for (; column > 0; column = (column - 1) / 26)
                name = (char)('A' + (column - 1) % 26) + name;
            return name;
        }

        private void ActivateSheet(Excel.Worksheet worksheet)
        {
            Excel.Worksheet previous = ActiveWorksheet;
            if (previous == worksheet)
                return;
            worksheet.Activate();
            Run(() =>
            {
                if (previous != null)
                    customization.RaiseSheetDeactivate(previous);
                customization.RaiseSheetActivate(worksheet);
            });
        }

        private Excel.Range CellOf(int rowIndex, int columnIndex)
        {
            return (Excel.Range)ActiveWorksheet.Cells[rowIndex + 1, columnIndex + 1];
        }

        private void SheetGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            // Only the user's selections count (not the grid's own when it is drawn).
            if (filling || !shown || sheetGrid.CurrentCell == null || ActiveWorksheet == null)
                return;
            Excel.Range target = CellOf(sheetGrid.CurrentCell.RowIndex, sheetGrid.CurrentCell.ColumnIndex);
            target.Select();
            try
            {
                customization.RaiseSheetSelectionChange(ActiveWorksheet, target);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.ToString(), "Excel host", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void SheetGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (filling || ActiveWorksheet == null)
                return;
            Enter(e.RowIndex, e.ColumnIndex, Convert.ToString(sheetGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value));
        }

        /// <summary>Text dropped on a cell (such as an item dragged from the customization's pane) is entered there, as in Excel.</summary>
        private void SheetGrid_DragDrop(object sender, DragEventArgs e)
        {
            Point point = sheetGrid.PointToClient(new Point(e.X, e.Y));
            DataGridView.HitTestInfo hit = sheetGrid.HitTest(point.X, point.Y);
            if (hit.Type == DataGridViewHitTestType.Cell && ActiveWorksheet != null)
                Enter(hit.RowIndex, hit.ColumnIndex, (string)e.Data.GetData(DataFormats.Text));
        }

        private void Enter(int rowIndex, int columnIndex, string formula)
        {
            Excel.Range target = CellOf(rowIndex, columnIndex);
            target.Formula = formula;
            Excel.Worksheet worksheet = ActiveWorksheet;
            BeginInvoke(new Action(() => Run(() => customization.RaiseSheetChange(worksheet, target))));
        }

        /// <summary>A right click shows Excel's context menu of the cell, row or column.</summary>
        private void SheetGrid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right || ActiveWorksheet == null)
                return;
            Excel.Range target;
            string menuName;
            if (e.ColumnIndex < 0 && e.RowIndex >= 0)
            {
                target = CellOf(e.RowIndex, 0).EntireRow;
                menuName = "Row";
            }
            else if (e.RowIndex < 0 && e.ColumnIndex >= 0)
            {
                target = CellOf(0, e.ColumnIndex).EntireColumn;
                menuName = "Column";
            }
            else if (e.RowIndex >= 0)
            {
                target = CellOf(e.RowIndex, e.ColumnIndex);
                menuName = "Cell";
            }
            else
            {
                return;
            }
            // The right click selects what it is on first, as in Excel.
            target.Select();
            bool cancel = false;
            Run(() =>
            {
                customization.RaiseSheetSelectionChange(ActiveWorksheet, target);
                cancel = customization.RaiseSheetBeforeRightClick(ActiveWorksheet, target);
            });
            if (cancel)
                return;
            ContextMenuStrip menu = new ContextMenuStrip();
            AddCommandBarItems(menu.Items, excel.CommandBars[menuName].Controls);
            if (menu.Items.Count > 0)
                menu.Show(Cursor.Position);
        }

        private void AddCommandBarItems(ToolStripItemCollection target, Office.CommandBarControls controls)
        {
            foreach (Office.CommandBarControl control in controls)
            {
                if (!control.Visible)
                    continue;
                if (control.BeginGroup && target.Count > 0)
                    target.Add(new ToolStripSeparator());
                ToolStripMenuItem item = new ToolStripMenuItem(control.Caption ?? control.Tag ?? "") { Enabled = control.Enabled };
                if (control is Office.CommandBarPopup)
                    AddCommandBarItems(item.DropDownItems, ((Office.CommandBarPopup)control).Controls);
                else
                    item.Click += (s, e) => Run(() => ((Office.CommandBarButton)control).Execute());
                target.Add(item);
            }
        }

        #endregion

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (customization.RaiseBeforeClose())
            {
                e.Cancel = true;
                return;
            }
            stateTimer.Stop();
            customization.RaiseShutdown();
            base.OnFormClosing(e);
        }
    }
}
