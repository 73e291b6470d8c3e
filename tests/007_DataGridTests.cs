/*
 * Drives an ElredorDataGrid inside a form created by the host application and checks it from its
 * cell texts, column state, profile strings and by calling its non-public members through
 * reflection. xUnit builds a fresh instance for each test, so the constructor and Dispose set up
 * and tear down one explorer form per test. Parts builds a two-column table from "part:qty"
 * strings, Show binds it to a new grid filling the explorer, and Column reads back one stored
 * column in the grid's row order. Dialogs opened from inside a call are handled by callbacks given
 * to WhenShown beforehand, or by a polling timer. Exceptions raised on the UI thread go into
 * uiErrors, which many tests assert is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Data;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.Windows.Forms.DataGrid;
using Weltador.Stubs.ExplorerHost;
using Xunit;

namespace Weltador.Tests.Part007
{
    /// <summary>
    /// The data grid of 056 on a page of the Explorer stand-in under Xvfb, bound to an Elredor data
    /// table, with the stand-in's application object and explorer window.
    /// </summary>
    public class DataGridTests : IDisposable
    {
        /// <summary>
        /// Only used to create the explorer form; the tables the tests show are built locally by
        /// Parts, not read through this connection.
        /// </summary>
        readonly HostApplication application;
        readonly Form explorer;
        /// <summary>
        /// Filled by the ThreadException handler; a test that calls into dialogs checks it is still
        /// empty, because an exception inside an event handler would otherwise not fail the test
        /// directly.
        /// </summary>
        readonly List<Exception> uiErrors = new List<Exception>();
        /// <summary>
        /// Kept so Dispose can detach the handler from the static event.
        /// </summary>
        readonly ThreadExceptionEventHandlerHolder handler;

        public DataGridTests()
        {
            application = new HostApplication(new ElredorConnection("http://127.0.0.1:9/", "alice", "secret"));
            explorer = application.CreateExplorer();
            // Location is only honoured with a manual start position, giving every test the same
            // 400 by 300 form for docked grids to fill.
            explorer.StartPosition = FormStartPosition.Manual;
            explorer.Location = new System.Drawing.Point(0, 0);
            explorer.Size = new System.Drawing.Size(400, 300);
            // Attached before Show, so exceptions raised while the form first shows are collected
            // as well.
            handler = new ThreadExceptionEventHandlerHolder(uiErrors);
            // Showing the form creates the window handles that the key messages, focus changes and
            // DoEvents calls in the tests need.
            explorer.Show();
        }

        public void Dispose()
        {
            // Application.ThreadException is static: without detaching, each test instance would
            // leave a handler behind that keeps adding later tests' errors to an old list.
            handler.Dispose();
            // Disposing the form also disposes the grids the tests added to its Controls.
            explorer.Dispose();
        }

        /// <summary>
        /// Collects the exceptions of the UI thread (Mono would otherwise end the message loop).
        /// </summary>
        sealed class ThreadExceptionEventHandlerHolder : IDisposable
        {
            /// <summary>
            /// The same delegate instance must be passed to the remove in Dispose; a second
            /// anonymous delegate would not match it and would stay attached.
            /// </summary>
            readonly System.Threading.ThreadExceptionEventHandler handler;
            public ThreadExceptionEventHandlerHolder(List<Exception> errors)
            {
                // The closure captures the test's list, so errors land in the list of the instance
                // that created this holder.
                handler = delegate(object sender, System.Threading.ThreadExceptionEventArgs e) { errors.Add(e.Exception); };
                System.Windows.Forms.Application.ThreadException += handler;
            }
            public void Dispose()
            {
                System.Windows.Forms.Application.ThreadException -= handler;
            }
        }

        /// <summary>
        /// Each argument is "part:qty"; "P-2:5" becomes a row with PART_NO "P-2" and QTY 5. Text
        /// after a second colon is ignored, and a string without a colon fails on f[1].
        /// double.Parse uses the thread's current culture, which is why the comma-culture test
        /// builds its table before switching cultures.
        /// </summary>
        static ElredorDataTable Parts(params string[] rows)
        {
            // Columns are added in this order, so PART_NO is stored column 0 and QTY column 1 in
            // every grid built from this table.
            ElredorDataColumnCollection meta = new ElredorDataColumnCollection("PART");
            meta.Add("PART_NO", ElredorAttributeType.Alpha);
            meta.Add("QTY", ElredorAttributeType.Number);
            ElredorDataTable table = new ElredorDataTable(meta);
            foreach (string r in rows)
            {
                string[] f = r.Split(':');
                ElredorDataRow row = table.NewRow();
                ((ElredorAlphaAttribute)row["PART_NO"]).SetValue(f[0]);
                ((ElredorNumberAttribute)row["QTY"]).SetValue(double.Parse(f[1]));
                table.Rows.Add(row);
            }
            // Clears pending changes so every row starts unmodified; the editing test relies on
            // this to see RowState turn Modified only through its own edit.
            table.ClearDirty();
            return table;
        }

        /// <summary>
        /// Each call adds another docked grid to the same form; BringToFront puts the newest one on
        /// top, which matters when a test calls Show twice.
        /// </summary>
        ElredorDataGrid Show(ElredorDataTable table)
        {
            ElredorDataGrid grid = new ElredorDataGrid();
            grid.Dock = DockStyle.Fill;
            explorer.Controls.Add(grid);
            grid.BringToFront();
            // Bound after the grid is in the form, so the binding happens on a control that
            // already has a parent and handle.
            grid.DataSource = new ElredorStandaloneBindingList(table);
            // Lets pending layout and paint messages run before the test reads the grid.
            System.Windows.Forms.Application.DoEvents();
            return grid;
        }

        /// <summary>
        /// column is the index into each row's Cells, which stays the stored index: with PART_NO
        /// hidden, column 1 still reads QTY. Rows come in the grid's current order, and rows
        /// removed by a filter are not returned.
        /// </summary>
        static string[] Column(ElredorDataGrid grid, int column)
        {
            ElredorDataGridRowCollection rows = grid.CurrentGrid.Rows;
            return Enumerable.Range(0, rows.Count).Select(i => rows[i].Cells[column].Text).ToArray();
        }

        [Fact]
        public void ShowsTheRowsOfADataTable()
        {
            // Column attribute names follow the order the table's columns were added, and QTY
            // values print without decimals, 3 as "3".
            ElredorDataGrid grid = Show(Parts("P-1:3", "P-2:5"));
            Assert.Equal(new[] { "PART_NO", "QTY" }, grid.CurrentGrid.Columns.Cast<ElredorDataGridColumn>().Select(c => c.AttributeName).ToArray());
            Assert.Equal(new[] { "P-1", "P-2" }, Column(grid, 0));
            Assert.Equal(new[] { "3", "5" }, Column(grid, 1));
        }

        [Fact]
        public void AfterTheListIsFilteredRemovingColumnFiltersShowsOnlyItsRows()
        {
            // Of the four rows only P-2 has a QTY above 4, so the list's own condition leaves that
            // single row.
            ElredorDataGrid grid = Show(Parts("P-1:3", "P-2:5", "P-3:1", "P-4:2"));
            ElredorBindingListBase list = (ElredorBindingListBase)grid.DataSource;
            list.ApplyWhere(new ElredorSimpleCondition(list.AllColumns["QTY"], ElredorConditionOperatorType.GreaterThan, 4.0));
            // Removing the grid column's filters must not bring back rows the list's condition
            // excluded.
            grid.CurrentGrid.Columns[1].RemoveFilters();
            Assert.Equal(new[] { "P-2" }, Column(grid, 0));
        }

        [Fact]
        public void AQtyClearedWithNullFailsValidationWhenMandatory()
        {
            ElredorDataGrid grid = Show(Parts("P-1:3"));
            ElredorDataGridCell qty = grid.CurrentGrid.Rows[0].Cells[1];
            // Value is cleared before Mandatory is set, so Validate must catch an empty mandatory
            // cell that was already empty when the rule was added.
            qty.Value = null;
            qty.Mandatory = true;
            Assert.Equal("", qty.Text);
            Assert.False(grid.CurrentGrid.Validate());
        }

        [Fact]
        public void SortsByAColumnBothWays()
        {
            // QTY values are 3, 5, 1 in that row order.
            ElredorDataGrid grid = Show(Parts("P-2:3", "P-1:5", "P-3:1"));
            // With true the rows come out by ascending QTY: 1, 3, 5, which gives P-3, P-2, P-1.
            grid.CurrentGrid.Rows.Sort(1, true);
            Assert.Equal(new[] { "P-3", "P-2", "P-1" }, Column(grid, 0));
            // The one-argument call, made right after the ascending sort, gives descending QTY: 5,
            // 3, 1.
            grid.CurrentGrid.Rows.Sort(1);
            Assert.Equal(new[] { "P-1", "P-2", "P-3" }, Column(grid, 0));
        }

        /// <summary>
        /// A local sort (the grid's own rows) puts pictures, values without an order, first
        /// descending and last ascending.
        /// </summary>
        [Fact]
        public void ALocalSortPutsPicturesFirstDescendingAndLastAscending()
        {
            // Built without a data source; the single Object column has an empty attribute name
            // and takes rows directly from AddNewRow.
            ElredorDataGrid grid = new ElredorDataGrid();
            grid.CurrentGrid.Columns.Add("", "Picture", 90, TypeCode.Object);
            explorer.Controls.Add(grid);
            ElredorDataGridRowCollection rows = grid.CurrentGrid.Rows;
            foreach (object value in new object[] { new System.Drawing.Bitmap(1, 1), "b", new System.Drawing.Bitmap(1, 1), "a", "c" })
                rows.AddNewRow(new[] { value });
            // Strings are shown as they are and any other value, here each bitmap, reads as
            // "picture", so the two bitmaps can be compared by position only.
            Func<string[]> shown = () => Enumerable.Range(0, rows.Count).Select(i => rows[i].Cells[0].Value as string ?? "picture").ToArray();

            rows.Sort(0, false);
            Assert.Equal(new[] { "picture", "picture", "c", "b", "a" }, shown());
            rows.Sort(0, true);
            Assert.Equal(new[] { "a", "b", "c", "picture", "picture" }, shown());
        }

        /// <summary>
        /// A binary search among the visible rows finds each row at its place there.
        /// </summary>
        [Fact]
        public void BinarySearchAmongTheVisibleRowsFindsEachRow()
        {
            // Rows stay in table order P-1, P-2, P-3; each row searched for must come back at the
            // index it holds among the visible rows.
            ElredorDataGrid grid = Show(Parts("P-1:3", "P-2:5", "P-3:1"));
            ElredorDataGridRowCollection rows = grid.CurrentGrid.Rows;
            Assert.Equal(new[] { 0, 1, 2 }, Enumerable.Range(0, 3).Select(i => rows.BinarySearch(rows[i], true)).ToArray());
        }

        [Fact]
        public void FiltersOnAColumnValueAndRemovesTheFilter()
        {
            ElredorDataGrid grid = Show(Parts("P-1:3", "P-2:5", "P-3:3"));
            // Filters QTY on the value "3", leaving P-1 and P-3, the two rows with quantity 3.
            grid.CurrentGrid.Columns[1].Filter("3");
            Assert.Equal(new[] { "P-1", "P-3" }, Column(grid, 0));
            grid.CurrentGrid.Columns[1].RemoveFilters();
            // Sorted before comparing, since only which rows return is checked, not their order
            // after the filter is removed.
            Assert.Equal(new[] { "P-1", "P-2", "P-3" }, Column(grid, 0).OrderBy(p => p).ToArray());
        }

        [Fact]
        public void EditsACellThroughItsColumnEditorAndTheRowChanges()
        {
            ElredorDataTable table = Parts("P-1:3", "P-2:5");
            ElredorDataGrid grid = Show(table);
            // Puts the grid on row 0, column 0; DoEvents then lets the column editor appear with
            // the cell's text.
            grid.MoveTo(0, 0, true, true, true, false);
            System.Windows.Forms.Application.DoEvents();
            Control editor = grid.CurrentGrid.Columns[0].Editor.Control;
            Assert.True(editor.Visible);
            Assert.Equal("P-1", editor.Text);
            // Only the editor's text changes here; the cell and table see the value once the grid
            // moves off the row.
            editor.Text = "P-9";
            // Leaving row 0 commits the edit to the table row, which turns Modified since Parts
            // cleared all pending changes.
            grid.MoveTo(1, 0, true, true, true, false);
            System.Windows.Forms.Application.DoEvents();

            ElredorDataRow changed = table.Rows.Cast<ElredorDataRow>().First();
            Assert.Equal("P-9", changed["PART_NO"].ToString());
            Assert.Equal(ElredorDataRowState.Modified, changed.RowState);
            Assert.Equal(new[] { "P-9", "P-2" }, Column(grid, 0));
        }

        /// <summary>
        /// With Part hidden and shown again Qty stands first: Copy on a row gives its cells in the order shown.
        /// </summary>
        [Fact]
        public void CopiesARowsCellsInTheShownOrderAfterTheColumnsAreReordered()
        {
            ElredorDataGrid grid = Show(Parts("P-1:3", "P-2:5"));
            // Hiding and reshowing PART_NO moves it behind QTY among the displayed columns while
            // its stored index stays 0.
            grid.CurrentGrid.Columns[0].DefaultVisible = false;
            grid.CurrentGrid.Columns[0].DefaultVisible = true;
            Assert.Equal("QTY", grid.CurrentGrid.DisplayingColumns[0].AttributeName);
            grid.MoveTo(1, 0, false, true, false, false);
            System.Windows.Forms.Application.DoEvents();
            // The private copy command is called with a null sender and null arguments; it copies
            // the current row, P-2 with quantity 5.
            typeof(ElredorDataGrid).GetMethod("commandCopy_Execute", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(grid, new object[] { null, null });
            // Cells are separated by a tab and follow the displayed order, QTY first, not the
            // stored order.
            Assert.Equal("5\tP-2", Clipboard.GetText());
        }

        /// <summary>
        /// A row removed from the list while the editor is open on a row below it: the editor's row
        /// index no longer points at its row, so the editor goes, and the next key does not look it up.
        /// </summary>
        [Fact]
        public void ARowRemovedAboveTheEditorTakesTheEditorAlongAndKeysStillWork()
        {
            ElredorDataTable table = Parts("P-1:3", "P-2:5");
            ElredorDataGrid grid = Show(table);
            // Opens the editor on row 1, P-2.
            grid.MoveTo(1, 0, true, true, true, false);
            System.Windows.Forms.Application.DoEvents();
            Assert.True(grid.CurrentGrid.Columns[0].Editor.Control.Visible);

            // Removing P-1 from the table moves P-2 up to row 0 while the editor still belongs to
            // the old row index 1.
            table.Rows.Remove(table.Rows.Cast<ElredorDataRow>().First());
            // Escape goes in wParam as the key code; the message targets the grid's own handle.
            Message keyUp = Message.Create(grid.Handle, 0x0101, (IntPtr)(int)Keys.Escape, IntPtr.Zero);   // WM_KEYUP
            // ProcessKeyPreview is called directly through reflection instead of through the
            // message loop, so any exception from the lookup surfaces in this call.
            typeof(ElredorDataGrid).GetMethod("ProcessKeyPreview", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(grid, new object[] { keyUp });

            Assert.False(grid.CurrentGrid.Columns[0].Editor.Control.Visible);
            Assert.Equal(new[] { "P-2" }, Column(grid, 0));
        }

        /// <summary>
        /// Merge-cell grouping by a column that is not the first in storage (Qty, with Part
        /// hidden once grouped): equal cells are drawn as one and a click on a row selects it; Clear all
        /// leaves the grouped column shown and Part hidden, also when the layout is applied again.
        /// </summary>
        [Fact]
        public void MergeCellGroupingByTheSecondColumnMergesEqualCellsAndClearingKeepsItShown()
        {
            ElredorDataGrid grid = Show(Parts("P-1:3", "P-2:5", "P-3:3"));
            // The grid type and grouping column are set before PART_NO is hidden and the groups
            // are rebuilt.
            grid.GridType = ElredorDataGridType.MergeCellGroupType;
            grid.GroupingColumns = "QTY";
            grid.CurrentGrid.Columns[0].DefaultVisible = false;
            // RefreshGroups rebuilds the groups from the grouping column; Refresh and DoEvents
            // then run the painting that sets the merge marks.
            grid.CurrentGrid.Rows.RefreshGroups(true);
            grid.Refresh();
            System.Windows.Forms.Application.DoEvents();

            // Grouping orders the rows by QTY, so the two rows with 3 come before the 5.
            Assert.Equal(new[] { "3", "3", "5" }, Column(grid, 1));
            System.Reflection.PropertyInfo bottom = typeof(ElredorDataGridCell).GetProperty("_GroupBottomMark", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            // The group end mark is a private property of the cell, read through reflection for
            // the QTY cell of a given row.
            Func<int, bool> groupEnds = row => (bool)bottom.GetValue(grid.CurrentGrid.Rows[row].Cells[1]);
            // Rows 0 and 1 share the value 3, so only row 1 ends that group; row 2, holding 5, is
            // a group of its own and ends it too.
            Assert.Equal(new[] { false, true, true }, new[] { groupEnds(0), groupEnds(1), groupEnds(2) });

            // Clicking into a merged cell must select the row itself and raise no UI exception.
            grid.MoveTo(1, 0, true, true, true, false);
            System.Windows.Forms.Application.DoEvents();
            Assert.Empty(uiErrors);
            Assert.True(grid.CurrentGrid.Rows[1].Cells[1].Selected);

            // An empty grouping string clears all grouping.
            grid.GroupingColumns = "";
            grid.CurrentGrid.Rows.RefreshGroups(true);
            Assert.True(grid.CurrentGrid.Columns[1].DefaultVisible);
            // The profile still lists PART_NO among the invisible columns after grouping is
            // cleared.
            Assert.Contains("<InvisibleColumns>Part_no\t", grid.UserProfileEditable);
            // Assigning the profile to itself applies the saved layout again, which must keep
            // PART_NO hidden and QTY as the only displayed column.
            grid.UserProfileEditable = grid.UserProfileEditable;
            ElredorDataGridDisplayingColumns shown = grid.CurrentGrid.DisplayingColumns;
            Assert.Equal(new[] { "QTY" }, Enumerable.Range(0, shown.Count).Select(i => shown[i].AttributeName).ToArray());
        }

        /// <summary>
        /// The Part column's filter list: a value, then (Custom)... twice: the first dialog's condition
        /// filters the rows, the second lists that condition, and Remove + OK takes the filter off (Qty's
        /// filter stays till its (All)), so a new row is added and shown; the list's own entries read once-bracketed.
        /// </summary>
        [Fact]
        public void CustomFilterDialogListsTheFilterInEffectAndRemoveTakesItOff()
        {
            ElredorDataTable table = Parts("P-1:3", "P-2:5", "P-3:3");
            ElredorDataGrid grid = Show(table);
            System.Reflection.BindingFlags inside = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            // colOnEdit is the private field naming the column a menu acts on; 0 picks PART_NO.
            typeof(ElredorDataGrid).GetField("colOnEdit", inside).SetValue(grid, 0);
            grid.CurrentGrid.Columns[0].Filterable = true;   // the header menu's Filter
            grid.CurrentGrid.Columns[1].Filterable = true;
            // Captured by pick, so changing it before a call decides which column's filter list
            // opens.
            int column = 1;
            List<string> listed = new List<string>();
            // Overwritten each time a filter list opens; the final assert reads the entries of the
            // last list shown.
            string[] entries = null;
            Action<string> pick = text =>
            {
                // The callback is handed over before ShowFilterWindow opens the list; inside it,
                // the entry with the given text is selected and the grid's private click handler
                // runs as if it were clicked.
                Part018.TimeClockTests.WhenShown("FilterDropDown", list =>
                {
                    ListView items = (ListView)list.GetType().GetMethod("GetListView", inside).Invoke(list, null);
                    entries = items.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                    items.Items.Cast<ListViewItem>().First(i => i.Text == text).Selected = true;
                    typeof(ElredorDataGrid).GetMethod("filterDropDown_Click", inside).Invoke(grid, new object[] { items, EventArgs.Empty });
                });
                typeof(ElredorDataGrid).GetMethod("ShowFilterWindow", inside).Invoke(grid, new object[] { column, 0, 0 });
            };
            // Opens the custom filter dialog by picking "(Custom)..." from the list, after handing
            // WhenShown a callback that works in the dialog and its private grid, then presses its
            // accept button.
            Action<Action<Form, ElredorDataGrid>> custom = inDialog =>
            {
                Part018.TimeClockTests.WhenShown("ValueRangeEditorFrm", dialog =>
                {
                    inDialog(dialog, (ElredorDataGrid)dialog.GetType().GetField("grid", inside).GetValue(dialog));
                    dialog.AcceptButton.PerformClick();
                });
                pick("(Custom)...");
            };

            // QTY filtered on 3 leaves P-1 and P-3; PART_NO filtered on P-1 then narrows the grid
            // to P-1.
            pick("3");
            column = 0;
            pick("P-1");
            Assert.Equal(new[] { "P-1" }, Column(grid, 0));
            // The condition is set as the dialog's XmlCondition string; with it in effect the grid
            // shows only P-2.
            custom((dialog, conditions) => dialog.GetType().GetProperty("XmlCondition").SetValue(dialog,
                "<T CS=\"false\"><R><D>Contains</D><D>P-2</D><D>False</D><D>True</D><D></D></R></T>"));
            Assert.Equal(new[] { "P-2" }, Column(grid, 0));

            custom((dialog, conditions) =>
            {
                // Records the conditions listed in the dialog's grid before the first one is
                // selected and removed.
                listed.AddRange(Column(conditions, 1));
                conditions.CurrentGrid.Rows[0].Selected = true;
                ((Button)dialog.GetType().GetField("btnRemove", inside).GetValue(dialog)).PerformClick();
            });
            Assert.Empty(uiErrors);
            Assert.Equal(new[] { "P-2" }, listed);
            // After Remove the grid shows P-1 and P-3, the rows whose QTY is 3.
            Assert.Equal(new[] { "P-1", "P-3" }, Column(grid, 0).OrderBy(p => p).ToArray());

            column = 1;
            // "(All)" on QTY clears that column's filter, so the empty row added next is counted
            // among the four rows shown.
            pick("(All)");
            column = 0;
            table.Rows.Add(table.NewRow());
            Assert.Equal(4, grid.CurrentGrid.Rows.Count);
            pick("(All)");
            // Entries come from the PART_NO list opened by the last pick.
            Assert.Equal(new[] { "(All)", "(Custom)...", "(Blanks)", "(Non Blanks)" }, entries.Take(4).ToArray());
            Assert.Empty(uiErrors);
        }

        /// <summary>
        /// A Top% custom filter of 50 on Qty keeps the rows holding the top half of its values.
        /// </summary>
        [Fact]
        public void ATopPercentFilterKeepsThatShareOfTheRows()
        {
            ElredorDataGrid grid = Show(Parts("P-1:3", "P-2:5", "P-3:1", "P-4:2"));
            System.Reflection.BindingFlags inside = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            // Points the menu column at QTY, the column the custom Top% condition applies to.
            typeof(ElredorDataGrid).GetField("colOnEdit", inside).SetValue(grid, 1);
            grid.CurrentGrid.Columns[1].Filterable = true;
            Part018.TimeClockTests.WhenShown("ValueRangeEditorFrm", dialog =>
            {
                // Top% with 50 on values 3, 5, 1, 2 keeps half of the four rows, the two largest:
                // 5 and 3, that is P-2 and P-1.
                dialog.GetType().GetProperty("XmlCondition").SetValue(dialog, "<T CS=\"false\"><R><D>Top%</D><D>50</D><D>False</D><D>True</D><D></D></R></T>");
                dialog.AcceptButton.PerformClick();
            });
            // Both callbacks are handed over before ShowFilterWindow opens the drop-down list on
            // column 1, since the dialog opens from the click inside the list.
            Part018.TimeClockTests.WhenShown("FilterDropDown", list =>
            {
                ListView items = (ListView)list.GetType().GetMethod("GetListView", inside).Invoke(list, null);
                items.Items.Cast<ListViewItem>().First(i => i.Text == "(Custom)...").Selected = true;
                typeof(ElredorDataGrid).GetMethod("filterDropDown_Click", inside).Invoke(grid, new object[] { items, EventArgs.Empty });
            });
            typeof(ElredorDataGrid).GetMethod("ShowFilterWindow", inside).Invoke(grid, new object[] { 1, 0, 0 });

            Assert.Empty(uiErrors);
            Assert.Equal(new[] { "P-1", "P-2" }, Column(grid, 0).OrderBy(p => p).ToArray());
        }

        [Fact]
        public void SavesItsLayoutAsAProfileAndAnotherGridReloadsIt()
        {
            ElredorDataGrid first = Show(Parts("P-2:3", "P-1:5", "P-3:1"));
            // false sorts QTY descending, which the saved profile records as a sorted column
            // entry.
            first.CurrentGrid.Rows.Sort(1, false);
            string saved = first.UserProfileEditable;
            Assert.Contains("<SortedColumn>Qty:Descending", saved);

            ElredorDataGrid second = Show(Parts("P-2:3", "P-1:5", "P-3:1"));
            // A fresh grid on the same rows starts unsorted, so the descending order after loading
            // can only come from the profile.
            Assert.Equal(ElredorDataGridSortOrder.None, second.CurrentGrid.Columns[1].SortOrder);
            second.UserProfileEditable = saved;

            Assert.Equal(ElredorDataGridSortOrder.Descending, second.CurrentGrid.Columns[1].SortOrder);
            // Reading the profile back after loading gives the exact saved string, so a load and
            // save round trip changes nothing.
            Assert.Equal(saved, second.UserProfileEditable);
        }

        [Fact]
        public void RangeConditionsFromTheColumnMenuOpenOnThatColumn()
        {
            ElredorDataGrid grid = Show(Parts("P-1:3", "P-2:5"));
            System.Reflection.BindingFlags inside = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            // Set directly, since no mouse click on a header happens in the test.
            typeof(ElredorDataGrid).GetField("colOnEdit", inside).SetValue(grid, 1);   // the column header right-clicked

            // The dialog the menu command opens is read while it is shown, then cancelled.
            string column = null;
            // A Windows Forms timer ticks on the UI thread, so it can run while the menu command
            // below is still inside the dialog it opened.
            Timer timer = new Timer { Interval = 100 };
            int ticks = 0;
            timer.Tick += delegate
            {
                Form dialog = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "RangeConditionDialog" && f.Visible);
                // Polls every 100 ms for up to 50 ticks, about five seconds; if no visible dialog
                // appears, column stays null and the final assert fails.
                if (dialog == null && ++ticks < 50)
                    return;
                timer.Stop();
                if (dialog == null)
                    return;
                // Reads the column shown in the dialog's private combo box, then cancels so the
                // menu command can return.
                column = ((Control)dialog.GetType().GetField("elredorComboBox1", inside).GetValue(dialog)).Text;
                dialog.CancelButton.PerformClick();
            };
            timer.Start();
            ((ToolStripItem)typeof(ElredorDataGrid).GetField("menuItemRangeConditions", inside).GetValue(grid)).PerformClick();
            // Stops the timer even when the dialog was never found, so it does not tick into later
            // tests.
            timer.Stop();

            Assert.Empty(uiErrors);
            // The dialog shows "Qty", which differs in case from the attribute name QTY.
            Assert.Equal("Qty", column);
        }

        [Fact]
        public void RangeConditionsNewRowTakesAValueAndOkSetsTheColumnsCondition()
        {
            ElredorDataGrid grid = Show(Parts("P-1:3", "P-2:5"));
            System.Reflection.BindingFlags inside = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            typeof(ElredorDataGrid).GetField("colOnEdit", inside).SetValue(grid, 1);

            // In the shown dialog (whose first column, the condition, is hidden): New, the value typed, OK.
            Part018.TimeClockTests.WhenShown("RangeConditionDialog", dialog =>
            {
                // The dialog's condition grid, whose column 1 takes the value.
                ElredorDataGrid conditions = (ElredorDataGrid)dialog.GetType().GetField("elredorDataGrid1", inside).GetValue(dialog);
                ((Button)dialog.GetType().GetField("elredorButtonNew", inside).GetValue(dialog)).PerformClick();
                // Typing goes into the column editor; MoveTo then commits it to the new row before
                // OK.
                conditions.CurrentGrid.Columns[1].Editor.Control.Text = "5";
                conditions.MoveTo(0, 1, true, true, true, false);
                dialog.AcceptButton.PerformClick();
            });
            ((ToolStripItem)typeof(ElredorDataGrid).GetField("menuItemRangeConditions", inside).GetValue(grid)).PerformClick();

            Assert.Empty(uiErrors);
            // The grid column's range condition string must now hold the typed value 5 as an
            // element's text.
            Assert.Contains(">5<", grid.CurrentGrid.Columns[1].Range.RangeCondition);
        }

        [Fact]
        public void EvaluatesAFunctionColumnAndFollowsTheCellItReads()
        {
            ElredorDataGrid grid = new ElredorDataGrid();
            grid.Dock = DockStyle.Fill;
            ElredorDataGridColumnCollection columns = grid.CurrentGrid.Columns;
            columns.Add("PART_NO", "Part", 90, TypeCode.String);
            columns.Add("QTY", "Qty", 90, TypeCode.Double);
            columns.Add("", "Twice", 90, TypeCode.String);
            // ":1" is one parameter with no row before the colon, read from column 1 of the same
            // row as v0.
            columns[2].ColumnFunction.FunctionParameters = ":1";
            // With QTY 3 in row 0, v0 * 2 gives "6".
            columns[2].ColumnFunction.FunctionBody = "returnValue = (v0 * 2).ToString();";
            explorer.Controls.Add(grid);
            grid.DataSource = new ElredorStandaloneBindingList(Parts("P-1:3", "P-2:5"));
            ElredorDataGridRowCollection rows = grid.CurrentGrid.Rows;

            // Setting the function cell's text makes the grid evaluate it; DisplayingText then
            // holds the function's result, not the empty text.
            rows[0].Cells[2].Text = "";
            Assert.Equal("6", rows[0].Cells[2].DisplayingText);
            // Changing row 1's QTY to 7 must update the function cell that reads it: 7 * 2 gives
            // "14".
            rows[1].Cells[1].Text = "7";
            Assert.Equal("14", rows[1].Cells[2].DisplayingText);
        }

        /// <summary>
        /// An entry naming a row and a column (the function builder's "row:column") is one
        /// parameter: the variables after it read their own columns.
        /// </summary>
        [Fact]
        public void AFunctionParameterWithARowReadsTheColumnsOfTheEntriesAfterIt()
        {
            ElredorDataGrid grid = new ElredorDataGrid();
            ElredorDataGridColumnCollection columns = grid.CurrentGrid.Columns;
            columns.Add("PART_NO", "Part", 90, TypeCode.String);
            columns.Add("QTY", "Qty", 90, TypeCode.Double);
            columns.Add("", "Label", 90, TypeCode.String);
            // "0:1" names row 0, column 1, the QTY 3, and becomes v0; ":0" reads column 0 of the
            // same row, P-1, as v1.
            columns[2].ColumnFunction.FunctionParameters = "0:1,:0";
            // v1 + "/" + v0 gives "P-1/3".
            columns[2].ColumnFunction.FunctionBody = "returnValue = v1 + \"/\" + v0;";
            explorer.Controls.Add(grid);
            grid.DataSource = new ElredorStandaloneBindingList(Parts("P-1:3"));

            Assert.Equal("P-1/3", grid.CurrentGrid.Rows[0].Cells[2].DisplayingText);
        }

        /// <summary>
        /// Text typed in a cell's edit window (F4) is written to the cell.
        /// </summary>
        [Fact]
        public void TextTypedInTheEditWindowGoesToTheCell()
        {
            ElredorDataTable table = Parts("P-1:3");
            ElredorDataGrid grid = Show(table);
            grid.CurrentGrid.Columns[0].SupportsEditWindow = true;
            // The callback writes into the window's private text control and closes the window
            // instead of pressing a button.
            Part018.TimeClockTests.WhenShown("MultilineEditWindow", window =>
            {
                ((Control)window.GetType().GetField("ctrlText", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(window)).Text = "P-9";
                window.Close();
            });
            // Opens the edit window for PART_NO of row 0; the typed text must reach the bound
            // table row.
            grid.CurrentGrid.Rows[0].Cells[0].ShowEditDialog();

            Assert.Equal("P-9", table.Rows.Cast<ElredorDataRow>().First()["PART_NO"].ToString());
        }

        /// <summary>
        /// The rich and plain text boxes of the editable LOV editor forward their events to a parent
        /// only when they have one: without it, losing the focus or taking a text raises no error.
        /// </summary>
        [Fact]
        public void EditorTextBoxesWithoutAParentLoseTheFocusAndTakeText()
        {
            System.Reflection.Assembly grids = typeof(ElredorDataGrid).Assembly;
            // Both types are looked up by full name in the grid's assembly; true lets Activator
            // use a non-public constructor. Neither control gets a parent.
            using (Control rich = (Control)Activator.CreateInstance(grids.GetType("Weltador.Elredor.Windows.Forms.DataGrid.ElredorRichTextBoxEx"), true))
            using (Control plain = (Control)Activator.CreateInstance(grids.GetType("Weltador.Elredor.Windows.Forms.DataGrid.TextBoxEx"), true))
            {
                // Creates the handle so the control can take the focus.
                rich.CreateControl();
                rich.Focus();
                // Activating the explorer takes the focus from the rich text box, raising its
                // focus loss without a parent to forward to.
                explorer.Activate();
                System.Windows.Forms.Application.DoEvents();
                // Setting text raises the plain box's text change, again with no parent.
                plain.Text = "P-1";
            }

            Assert.Empty(uiErrors);
        }

        /// <summary>
        /// Under a culture whose decimal mark is a comma, a range condition compares a fraction as
        /// it is: 1,5 is below 2.
        /// </summary>
        [Fact]
        public void RangeConditionsCompareFractionsUnderACommaCulture()
        {
            // The table is built before the switch to de-DE, so "1.5" is parsed under the thread's
            // previous culture.
            ElredorDataGrid grid = Show(Parts("P-1:3", "P-2:1.5"));
            System.Reflection.BindingFlags inside = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            typeof(ElredorDataGrid).GetField("colOnEdit", inside).SetValue(grid, 1);
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // CurrentCulture is per thread, so it is put back in the finally block even if the
            // dialog steps throw, keeping later tests on the same thread unaffected.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Part018.TimeClockTests.WhenShown("RangeConditionDialog", dialog =>
                {
                    ElredorDataGrid conditions = (ElredorDataGrid)dialog.GetType().GetField("elredorDataGrid1", inside).GetValue(dialog);
                    ((Button)dialog.GetType().GetField("elredorButtonNew", inside).GetValue(dialog)).PerformClick();
                    // "<2" is typed as a condition; under de-DE, 1.5 must still compare below 2
                    // while 3 does not.
                    conditions.CurrentGrid.Columns[1].Editor.Control.Text = "<2";
                    conditions.MoveTo(0, 1, true, true, true, false);
                    dialog.AcceptButton.PerformClick();
                });
                ((ToolStripItem)typeof(ElredorDataGrid).GetField("menuItemRangeConditions", inside).GetValue(grid)).PerformClick();
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }

            ElredorDataGridRowCollection rows = grid.CurrentGrid.Rows;
            // Row 0 holds 3 and row 1 holds 1.5, so only row 1 is in range.
            Assert.Equal(new[] { false, true }, new[] { rows[0].Cells[1].IsInRange, rows[1].Cells[1].IsInRange });
        }

        /// <summary>
        /// A range condition "<=" on a text column marks the texts up to its value.
        /// </summary>
        [Fact]
        public void RangeConditionsOnTextTakeLessOrEqualAsWritten()
        {
            ElredorDataGrid grid = Show(Parts("A:1", "B:2", "C:3"));
            System.Reflection.BindingFlags inside = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            typeof(ElredorDataGrid).GetField("colOnEdit", inside).SetValue(grid, 0);
            Part018.TimeClockTests.WhenShown("RangeConditionDialog", dialog =>
            {
                ElredorDataGrid conditions = (ElredorDataGrid)dialog.GetType().GetField("elredorDataGrid1", inside).GetValue(dialog);
                ((Button)dialog.GetType().GetField("elredorButtonNew", inside).GetValue(dialog)).PerformClick();
                // On text, "<=B" keeps A and B and drops C.
                conditions.CurrentGrid.Columns[1].Editor.Control.Text = "<=B";
                conditions.MoveTo(0, 1, true, true, true, false);
                dialog.AcceptButton.PerformClick();
            });
            ((ToolStripItem)typeof(ElredorDataGrid).GetField("menuItemRangeConditions", inside).GetValue(grid)).PerformClick();

            ElredorDataGridRowCollection rows = grid.CurrentGrid.Rows;
            Assert.Equal(new[] { true, true, false }, Enumerable.Range(0, 3).Select(i => rows[i].Cells[0].IsInRange).ToArray());
        }

        /// <summary>
        /// The start and end of this week are those of the week holding today also when today comes
        /// before the culture's first day of the week in the weekday numbering (Sunday with Monday
        /// first): with the week starting tomorrow, it began six days ago and ends today. (On a
        /// Saturday no first day follows today in the numbering.)
        /// </summary>
        [Fact]
        public void RangeConditionsStartAndEndOfThisWeekHoldToday()
        {
            DateTime today = DateTime.Today;
            System.Globalization.CultureInfo saved = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Cloned because the thread's culture may be read-only; the clone can take a new first
            // day of the week.
            System.Globalization.CultureInfo culture = (System.Globalization.CultureInfo)saved.Clone();
            // The week starts on tomorrow's weekday: with today a Sunday (0) this is Monday (1),
            // and with today a Saturday (6) it wraps to Sunday (0).
            culture.DateTimeFormat.FirstDayOfWeek = (DayOfWeek)(((int)today.DayOfWeek + 1) % 7);
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            ElredorDataGrid grid = new ElredorDataGrid();
            ElredorDataGridColumnCollection columns = grid.CurrentGrid.Columns;
            try
            {
                // Both columns have empty attribute names and are filled through AddNewRow.
                columns.Add("", "Start", 90, TypeCode.DateTime);
                columns.Add("", "End", 90, TypeCode.DateTime);
                columns[0].Range.RangeCondition = "<T CS=\"False\"><R><D></D><D>#START_OF_THIS_WEEK#</D><D></D><D></D><D></D><D>False</D></R></T>";
                columns[1].Range.RangeCondition = "<T CS=\"False\"><R><D></D><D>#END_OF_THIS_WEEK#</D><D></D><D></D><D></D><D>False</D></R></T>";
                explorer.Controls.Add(grid);
                // Six days ago is the first day of the week holding today, today its last,
                // tomorrow and a week on fall outside.
                foreach (DateTime day in new[] { today.AddDays(-6), today, today.AddDays(1), today.AddDays(7) })
                    grid.CurrentGrid.Rows.AddNewRow(new object[] { day, day });
            }
            finally
            {
                // Rows are added while the changed culture is current; IsInRange is read only
                // after the thread's culture is restored.
                System.Threading.Thread.CurrentThread.CurrentCulture = saved;
            }

            ElredorDataGridRowCollection rows = grid.CurrentGrid.Rows;
            // Only six days ago matches the start of this week.
            Assert.Equal(new[] { true, false, false, false }, Enumerable.Range(0, 4).Select(i => rows[i].Cells[0].IsInRange).ToArray());
            // Only today matches the end of this week.
            Assert.Equal(new[] { false, true, false, false }, Enumerable.Range(0, 4).Select(i => rows[i].Cells[1].IsInRange).ToArray());
        }

        [Fact]
        public void RtfOfTheRowsTakesBackslashesAndBracesAsText()
        {
            // The verbatim part number holds a backslash and both braces: C\{x}.
            ElredorDataGrid grid = Show(Parts(@"C\{x}:1"));
            // RTF escapes a backslash as \\ and braces as \{ and \}, and the cell ends with the
            // \cell control word.
            Assert.Contains(@" C\\\{x\}\cell", grid.CurrentGrid.Rows.Rtf);
        }
    }
}
