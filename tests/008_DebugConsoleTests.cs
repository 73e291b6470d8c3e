/*
 * Drives three Elredor client windows against an application server started locally for each test:
 * the record editor, the debug console, and a feature page shown in an explorer window. xUnit
 * builds a new instance of a test class for every test, so each test gets its own server with one
 * user, and Dispose stops it. Console tests start the console, find its form in
 * Application.OpenForms, and do all work on the form's thread through OnMonitor. ClickAndAnswer
 * closes the modal dialogs that a command opens. Explorer tests run the window on their own STA
 * thread, call it through Invoke, and poll with DebugConsoleTests.WaitFor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Weltador.Elredor;
using Weltador.Elredor.Buffer;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.AccessProvider.PLSQL;
using Weltador.Elredor.Data;
using Weltador.Elredor.Diagnostics;
using Weltador.Elredor.Feature;
using Weltador.Elredor.Windows.Forms;
using Weltador.Elredor.Windows.Forms.DataGrid;
using Weltador.Stubs.AppServer;
using Weltador.Stubs.ExplorerHost;
using Xunit;

namespace Weltador.Tests.Part008
{
    /// <summary>
    /// The record editor (054) against the application server stand-in on 127.0.0.1.
    /// </summary>
    public class RecordEditorTests : IDisposable
    {
        /// <summary>
        /// The initializer runs once per test instance and pairs with the Stop call in Dispose.
        /// </summary>
        private readonly AppServer server = AppServer.Start(0);

        public RecordEditorTests()
        {
            // Every connection in this class logs in with these credentials.
            server.AddUser("alice", "secret");
        }

        public void Dispose()
        {
            server.Stop();
        }

        /// <summary>
        /// Builds a new connection and context on each call, so a test can hold several that share
        /// nothing but the server.
        /// </summary>
        private ElredorActivityContext Context()
        {
            ElredorConnection connection = new ElredorConnection(server.Url, "alice", "secret");
            connection.CatchExceptions = false;
            connection.InteractiveMode = false;
            return new ElredorActivityContext(connection, server.Url);
        }

        /// <summary>
        /// A null name still adds the NAME attribute, holding null, which is how the key row for
        /// GetPerson is built.
        /// </summary>
        private static ElredorDataRow Person(string objid, string name)
        {
            ElredorDataRow row = new ElredorDataRow("PERSON");
            row.Add("OBJID", new ElredorTextAttribute(objid));
            row.Add("NAME", new ElredorTextAttribute(name));
            return row;
        }

        /// <summary>
        /// Depth-first: a child that is itself a T is returned before its descendants are searched,
        /// and the search goes into it before its next sibling; null when nothing in the tree
        /// matches.
        /// </summary>
        private static T Find<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                T found = c as T ?? Find<T>(c);
                if (found != null)
                    return found;
            }
            return null;
        }

        private string[] QueryNames(ElredorActivityContext context)
        {
            // The condition row declares both columns but sets no values, so the query is not
            // narrowed by either column.
            ElredorDataRow condition = new ElredorDataRow("PERSON");
            condition.Columns.Add("OBJID", ElredorAttributeType.Text);
            condition.Columns.Add("NAME", ElredorAttributeType.Text);
            ElredorDataTable result = new ElredorDataTable("PERSON");
            new ElredorActivityCommand(context, "PersonHandling.QueryPerson")
                .ExecuteReader(new ElredorActivityQueryRow(condition, new ElredorQueryOptions(0, 0), result));
            // The result table is filled by ExecuteReader; the Cast gives LINQ a typed sequence of
            // rows, and only each row's NAME text is returned.
            return result.Rows.Cast<ElredorDataRow>().Select(r => r["NAME"].ToString()).ToArray();
        }

        [Fact]
        public void RowEditedInTheRecordEditorIsSavedToTheServer()
        {
            ElredorActivityContext context = Context();
            new ElredorActivityCommand(context, "PersonHandling.SavePerson").ExecuteNonQuery(Person("P1", "Ann"));
            // The key carries only OBJID with a value, and it is marked clean before GetPerson
            // reads it into the empty row.
            ElredorDataRow key = Person("P1", null);
            key.ClearDirty();
            ElredorDataRow row = new ElredorDataRow();
            new ElredorActivityCommand(context, "PersonHandling.GetPerson").ExecuteNonQuery(key, row);

            using (Form form = new Form())
            {
                ElredorRecordEditor editor = new ElredorRecordEditor();
                editor.Dock = DockStyle.Fill;
                form.Controls.Add(editor);
                form.Show();
                // The row is assigned after the form is shown, so the editor fills its tree and
                // property grid while its window already exists.
                editor.DataRow = row;

                // The root node takes the row's table name.
                Assert.Equal("PERSON", editor.TreeView.Nodes[0].Text);
                PropertyGrid grid = Find<PropertyGrid>(editor);
                // The grid's SelectedObject exposes the row's columns as properties, so reading
                // NAME through its descriptor gives the value the grid displays.
                PropertyDescriptor name = TypeDescriptor.GetProperties(grid.SelectedObject)["NAME"];
                Assert.Equal("Ann", name.GetValue(grid.SelectedObject));
                // Writing through the descriptor works as an edit typed into the grid, and the row
                // must then report itself dirty.
                name.SetValue(grid.SelectedObject, "Bea");
                Assert.True(editor.DataRow.Dirty);

                // The save sends the editor's row while the form is still open.
                new ElredorActivityCommand(context, "PersonHandling.SavePerson").ExecuteNonQuery(editor.DataRow);
            }

            // Exactly one name comes back, the edited one, so the save replaced record P1 and did
            // not add a second record.
            Assert.Equal(new[] { "Bea" }, QueryNames(context));
        }
    }

    /// <summary>
    /// The Debug Console (054) watching the server calls of a run against the application server stand-in.
    /// </summary>
    public class DebugConsoleTests : IDisposable
    {
        private readonly AppServer server = AppServer.Start(0);
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so the folder name is unique per
        /// test; Dispose deletes it with its contents.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "Part008-" + Guid.NewGuid().ToString("N"));

        public DebugConsoleTests()
        {
            server.AddUser("alice", "secret");
            Directory.CreateDirectory(folder);
            // Mono's file dialog opens in the desktop folder and refuses Save, in a message box, while that folder
            // is missing, as on a bare CI machine
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
        }

        public void Dispose()
        {
            // The console is stopped first, so no console form is left open for the next test's
            // OpenForms search to find.
            ElredorDebugMonitor.StopDebugMonitor();
            server.Stop();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Polls once at once, then every 100 ms, until done holds or 20 seconds pass. It returns
        /// the last value even when done never held, so callers assert on it. For example, a probe
        /// that returns null for 3 s is called about 31 times.
        /// </summary>
        internal static T WaitFor<T>(Func<T> probe, Func<T, bool> done)
        {
            DateTime until = DateTime.Now.AddSeconds(20);
            T value = probe();
            while (!done(value) && DateTime.Now < until)
            {
                Thread.Sleep(100);
                value = probe();
            }
            return value;
        }

        private static T OnMonitor<T>(Form monitor, Func<T> work)
        {
            // the console may make its window again while it loads its settings: wait for the new handle. Mono's Invoke
            // runs the work on the caller's thread while the form has no handle; BeginInvoke always queues it to the form's
            for (int i = 0; ; i++)
            {
                // BeginInvoke queues the work to the form's thread, and EndInvoke waits for it and
                // rethrows what it threw. A call made while the form has no handle fails in
                // FindControlToInvokeOn and is retried every 100 ms. After 300 tries, about 30 s,
                // the filter no longer matches and the exception escapes.
                try { return (T)monitor.EndInvoke(monitor.BeginInvoke(work)); }
                catch (InvalidOperationException e) when (e.TargetSite != null && e.TargetSite.Name == "FindControlToInvokeOn" && i < 300) { Thread.Sleep(100); }
            }
        }

        private static Control Named(Form monitor, string name)
        {
            // Searches all nested controls; the indexer throws if no control has the name.
            return monitor.Controls.Find(name, true)[0];
        }

        private static ToolStripItem Tool(Form monitor, string strip, string name)
        {
            // The main menu is reached through MainMenuStrip, every other strip by its control
            // name.
            ToolStrip tools = strip == "menuStripMainMenu" ? monitor.MainMenuStrip : (ToolStrip)Named(monitor, strip);
            return Find(tools.Items, name);
        }

        private static ToolStripItem Find(ToolStripItemCollection items, string name)
        {
            foreach (ToolStripItem item in items)
            {
                ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
                // An item matches by name; otherwise only drop-down items are searched,
                // depth-first through their DropDownItems.
                ToolStripItem found = item.Name == name ? item : dropDown == null ? null : Find(dropDown.DropDownItems, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Clicks a console command on the console's thread and answers the file dialog it opens with
        /// the given file; returns the captions of the message boxes it showed (answered with OK).
        /// </summary>
        private static List<string> ClickAndAnswer(Form monitor, ToolStripItem item, string file)
        {
            List<string> messages = new List<string>();
            OnMonitor(monitor, () =>
            {
                // The timer is made on the console's thread, so its Tick keeps firing inside the
                // modal loop of any dialog the clicked command opens, while PerformClick below has
                // not yet returned.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 200;
                timer.Tick += delegate
                {
                    // The modal forms are copied to an array first, because answering them closes
                    // forms and so changes OpenForms.
                    foreach (Form dialog in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                    {
                        // A file dialog is recognised by a plain ComboBox with the DropDown style,
                        // the file-name box. The exact type check leaves out derived combo boxes,
                        // and every other modal form is treated as a message box.
                        ComboBox name = dialog.Controls.OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                        if (name != null)
                        {
                            name.Text = file;
                            // Submits with whichever button the dialog has, Save or Open; First
                            // throws if it has neither.
                            dialog.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                        }
                        else
                        {
                            messages.Add(dialog.Text);
                            // Setting DialogResult on a modal form closes it; its caption was
                            // recorded first.
                            dialog.DialogResult = DialogResult.OK;
                        }
                    }
                };
                timer.Start();
                item.PerformClick();
                // PerformClick returns only after the command and its dialogs are done, so
                // disposing the timer here ends the answering. The list is complete once EndInvoke
                // in OnMonitor returns.
                timer.Dispose();
                return true;
            });
            return messages;
        }

        private static string[] Column(Form monitor, string header)
        {
            // The read runs on the console's thread, since the list view belongs to it.
            return OnMonitor(monitor, () =>
            {
                // the trace list is made once the console has loaded its mode: until then there is nothing shown
                ListView list = (ListView)monitor.Controls.Find("listViewDebugItems", true).FirstOrDefault();
                if (list == null)
                    return new string[0];
                // First throws if no column has this header.
                int column = list.Columns.Cast<ColumnHeader>().First(c => c.Text == header).Index;
                // An item with fewer sub-items than the column index yields an empty string for
                // that column.
                return list.Items.Cast<ListViewItem>().Select(i => column < i.SubItems.Count ? i.SubItems[column].Text : "").ToArray();
            });
        }

        [Fact]
        public void ConsoleListsFiltersAndExportsTheServerCallsOfARun()
        {
            // Each statement is answered with one row holding NAME.
            server.SetPlsqlRows("SELECT name FROM person", new Dictionary<string, object> { { "NAME", "Ann" } });
            server.SetPlsqlRows("SELECT name FROM company", new Dictionary<string, object> { { "NAME", "Acme" } });
            ElredorConnection connection = new ElredorConnection(server.Url, "alice", "secret");
            connection.CatchExceptions = false;
            connection.InteractiveMode = false;

            // The second argument is null here and in every other test in this class.
            ElredorDebugMonitor.StartDebugMonitor(connection, null);
            // shown once its Load is through (StartDebugMonitor waits for that 2 s at most): until then its window may be made again
            Form monitor = WaitFor(() => System.Windows.Forms.Application.OpenForms.OfType<ElredorDebugMonitor>().FirstOrDefault(), f => f != null && f.IsHandleCreated && f.Visible);
            // Starting the console has switched on the connection's debug mode.
            Assert.True(connection.DebugSettings.DebugMode);
            // The "Framework" mode lists every server call.
            OnMonitor(monitor, () => ((ToolStripComboBox)Tool(monitor, "toolStripDebugConsole", "toolStripComboBoxDebugModes")).SelectedIndex = 1);

            new ElredorPLSQLSelectCommand(connection, "SELECT name FROM person").ExecuteReader("PERSON");
            new ElredorPLSQLSelectCommand(connection, "SELECT name FROM company").ExecuteReader("COMPANY");
            new ElredorActivityCommand(new ElredorActivityContext(connection, server.Url), "PersonHandling.SavePerson")
                .ExecuteNonQuery(new ElredorDataRow("PERSON"));

            // Waits until the last two calls show up, then checks all three; calls appear in the
            // order they ran.
            string[] infos = WaitFor(() => Column(monitor, "Info"), i => i.Contains("SELECT name FROM company") && i.Contains("PersonHandling.SavePerson"));
            Assert.Contains("SELECT name FROM person", infos);
            Assert.Contains("SELECT name FROM company", infos);
            Assert.Contains("PersonHandling.SavePerson", infos);
            // Each call is one row: its end is paired with its start by the call's request id.
            foreach (string call in new[] { "SELECT name FROM person", "SELECT name FROM company", "PersonHandling.SavePerson" })
                Assert.Single(Column(monitor, "Info"), call);

            // Filter on one statement.
            OnMonitor(monitor, () =>
            {
                // The filter box is named after the Info column's index: if Info were column 2,
                // its box would be comboBoxFilter2.
                ListView list = (ListView)Named(monitor, "listViewDebugItems");
                int column = list.Columns.Cast<ColumnHeader>().First(c => c.Text == "Info").Index;
                ComboBox filter = (ComboBox)Named(monitor, "comboBoxFilter" + column);
                filter.SelectedItem = "SELECT name FROM company";
                return true;
            });
            // The column is read again after the filter, and only matching rows must remain.
            string[] shown = Column(monitor, "Info");
            Assert.NotEmpty(shown);
            Assert.All(shown, info => Assert.Equal("SELECT name FROM company", info));
            Assert.All(Column(monitor, "Category"), category => Assert.Contains("[PL/SQL Command]", category));

            // Export what is shown as XML.
            string export = Path.Combine(folder, "trace.xml");
            // The export dialog gets the full path typed into its name box. The file must hold one
            // Entry per row still shown after filtering.
            ClickAndAnswer(monitor, Tool(monitor, "toolStripDebugConsole", "toolStripButtonExport"), export);
            XmlDocument xml = new XmlDocument();
            xml.Load(export);
            XmlNodeList entries = xml.SelectNodes("/TraceItems/Entry");
            Assert.Equal(shown.Length, entries.Count);
            Assert.Contains("Category : PLSQLServerInvoke", entries[0]["HeaderInfo"].InnerText);

            // The console's settings go out to XML and come back in.
            string settings = Path.Combine(folder, "console.dcs");
            // The export shows exactly one message box, captioned Confirmation, once the dialog
            // has taken the path.
            Assert.Equal(new[] { "Confirmation" }, ClickAndAnswer(monitor, Tool(monitor, "menuStripMainMenu", "exportSettingsToolStripMenuItem"), settings));
            xml.Load(settings);
            // local-name() matches DisplayName whatever namespace the settings file uses; the
            // first two give the mode order.
            Assert.Equal(new[] { "Application", "Framework" }, xml.SelectNodes("//*[local-name()='DisplayName']").Cast<XmlNode>().Take(2).Select(n => n.InnerText).ToArray());
            Assert.Equal(new[] { "Confirmation" }, ClickAndAnswer(monitor, Tool(monitor, "menuStripMainMenu", "importSettingsToolStripMenuItem"), settings));
            // Reads back the mode at index 1 after the import, on the console's thread.
            Assert.Equal("Framework", OnMonitor(monitor, () => ((ElredorDebugMonitor)monitor).DebugModesDatasource[1].DisplayName));

            // The menu bar and the toolbar lie wholly inside what holds them, and Tools > System Information opens.
            Assert.True(OnMonitor(monitor, () => new[] { monitor.MainMenuStrip, (ToolStrip)Named(monitor, "toolStripDebugConsole") }
                .All(s => s.Top >= 0 && s.Bottom <= s.Parent.ClientSize.Height)));
            Assert.Equal(new[] { "System Information - WELTADOR Applications" },
                ClickAndAnswer(monitor, Tool(monitor, "menuStripMainMenu", "toolStripMenuItemToolsSystemInfo"), null));
        }

        [Fact]
        public void ImportOfAFileHoldingNoSettingsIsRefused()
        {
            // This connection keeps its flags unchanged, unlike the one in the test above.
            ElredorConnection connection = new ElredorConnection(server.Url, "alice", "secret");
            ElredorDebugMonitor.StartDebugMonitor(connection, null);
            Form monitor = WaitFor(() => System.Windows.Forms.Application.OpenForms.OfType<ElredorDebugMonitor>().FirstOrDefault(), f => f != null && f.IsHandleCreated && f.Visible);
            string notes = Path.Combine(folder, "notes.dcs");
            // The file holds plain text, not XML, so the import gets no settings from it.
            File.WriteAllText(notes, "notes");
            Assert.Equal(new[] { "Error occured" }, ClickAndAnswer(monitor, Tool(monitor, "menuStripMainMenu", "importSettingsToolStripMenuItem"), notes));
        }

        [Fact]
        public void RequestWhoseBodyIsNoRecordStillShowsItsBufferErrorsAndCallStack()
        {
            ElredorDebugMonitor.StartDebugMonitor(new ElredorConnection(server.Url, "alice", "secret"), null);
            ElredorDebugMonitor monitor = WaitFor(() => System.Windows.Forms.Application.OpenForms.OfType<ElredorDebugMonitor>().FirstOrDefault(), f => f != null && f.IsHandleCreated && f.Visible);
            // The request body is a buffer with one named item, saved to bytes, not a record.
            ElredorBuffer body = new ElredorBuffer();
            body.Add(new ElredorItem("NAME", null, null, "Ann"));
            ElredorLastServerOutput output = new ElredorLastServerOutput();
            // The output is cleared before its request body and error text are set.
            output.Clear();
            output.RequestBodyBytes = body.SaveBytes();
            output.ServerErrorMessages = "Customer is blocked";
            // The list item's Tag carries the trace event, with the Request category and the
            // current call stack, for the panel to show.
            ListViewItem item = new ListViewItem { Tag = new ElredorTraceEventArgs(ElredorCategoryType.Request, "", output, "", new System.Diagnostics.StackTrace()) };
            // The panel is made on the console's thread with the console as its View.
            DebugItemViewPanel panel = OnMonitor(monitor, () => new DebugItemViewPanel { View = monitor });
            ToolStripButton show = new ToolStripButton();
            // The button belongs to no form. Its click runs ShowItemInfo, so ClickAndAnswer calls
            // it on the console's thread and answers the single modal window it opens.
            show.Click += delegate { panel.ShowItemInfo(item); };

            Assert.Single(ClickAndAnswer(monitor, show, null));
            // Reads a named pane's text on the console's thread each time it is called.
            Func<string, string> pane = name => OnMonitor(monitor, () => panel.Controls.Find(name, true)[0].Text);
            Assert.Contains("Ann", pane("richTextBoxBodyBufferRequest"));
            Assert.Equal("Customer is blocked", pane("richTextBoxCollectedErrorMessages").Trim());
            Assert.NotEmpty(pane("textBoxCallStack"));
        }

        [Fact]
        public void PresetModeShowsWhenItDiffersFromItsDefaults()
        {
            DebugConsoleMode application = new DebugConsoleMode("Application", TraceMode.Application, DebugConsoleModeSettings.DefaultApplicationSettings);
            // A preset mode still on its defaults shows its plain name.
            Assert.Equal("Application", application.DisplayNameWithEditState);

            application.Settings.ServerCalls = true;
            // Changing one setting away from the defaults adds " *".
            Assert.Equal("Application *", application.DisplayNameWithEditState);

            // Assigning DefaultSettings() restores the defaults, so the star goes and ServerCalls
            // is false again.
            application.Settings = application.DefaultSettings();
            Assert.Equal("Application", application.DisplayNameWithEditState);
            Assert.False(application.Settings.ServerCalls);

            DebugConsoleMode custom = DebugConsoleMode.CreateCustomMode("*Mine");
            // After this change the custom mode's name shows no added star.
            custom.Settings.ServerCalls = false;
            Assert.Equal("*Mine", custom.DisplayNameWithEditState);
        }
    }

    /// <summary>
    /// A feature page (025) in the Explorer stand-in, querying the application server stand-in.
    /// </summary>
    public class FeaturePageTests : IDisposable
    {
        private readonly AppServer server = AppServer.Start(0);

        public FeaturePageTests()
        {
            server.AddUser("alice", "secret");
        }

        public void Dispose()
        {
            server.Stop();
        }

        /// <summary>
        /// The example data page's record commands, pressed in the host's File menu: New and Save
        /// twice (the grid's cells typed into; New leaves the editor on the new row), Find by name through the host's search dialog, Populate,
        /// Delete of the row made current in the grid and Save, an edit of the other row and Save (the removal not sent again), Populate; the rows
        /// the page's cursor walks and the server keeps follow. Save as Template needs a presentation object the server does not grant: a standard item, greyed out.
        /// The grid's header menu: City hidden, then Reset default shows it again.
        /// </summary>
        [Fact]
        public void RecordCommandsFromTheHostsMenuRunAgainstTheServer()
        {
            HostApplication application = new HostApplication(new ElredorConnection(server.Url, "alice", "secret"));
            HostExplorer explorer = null;
            ExampleFeature page = null;
            ManualResetEvent shown = new ManualResetEvent(false);
            // WinForms needs an STA thread with its own message loop, and Application.Run keeps
            // this thread busy until the explorer closes. The explorer and the page are assigned
            // here and read by the test thread only after the Shown signal.
            Thread ui = new Thread(delegate()
            {
                explorer = application.CreateExplorer();
                page = new ExampleFeature();
                // The page opens once the explorer is shown; the event then releases the test
                // thread.
                explorer.Shown += delegate { explorer.Open(page); shown.Set(); };
                System.Windows.Forms.Application.Run(explorer);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            try
            {
                Assert.True(shown.WaitOne(20000));
                // Looks up a command by its text in the drop-down of the first top-level menu;
                // First throws if none matches.
                Func<string, ToolStripItem> item = text => explorer.MainMenuStrip.Items.Cast<ToolStripMenuItem>().First().DropDownItems
                    .Cast<ToolStripItem>().First(i => i.Text == text);
                // Invoke waits until the click has finished on the UI thread.
                Action<string> click = text => explorer.Invoke((MethodInvoker)delegate { item(text).PerformClick(); });
                // Moves to the cell, sets the editor's text, then moves to the other column so the
                // edit is committed. For CITY, col is 1 and the commit move goes to column 0.
                Action<int, string, string> type = (row, column, text) => explorer.Invoke((MethodInvoker)delegate
                {
                    Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid grid = page.Controls.OfType<Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid>().Single();
                    int col = column == "NAME" ? 0 : 1;
                    grid.MoveTo(row, col, true, true, true, false);
                    grid.CurrentGrid.Columns[col].Editor.Control.Text = text;
                    grid.MoveTo(row, 1 - col, true, true, true, false);
                });
                // Walks the page's cursor over every row and gives "NAME/CITY" for each; it leaves
                // the cursor on the last row.
                Func<string[]> walk = () => (string[])explorer.Invoke((Func<string[]>)delegate
                {
                    List<string> names = new List<string>();
                    for (int i = 0; i < page.Rows.Count; i++)
                    {
                        page.Rows.Position = i;
                        names.Add(page.Rows.Current["NAME"] + "/" + page.Rows.Current["CITY"]);
                    }
                    return names.ToArray();
                });

                click("New");
                type(0, "NAME", "Ann");
                type(0, "CITY", "Oslo");
                click("Save");
                click("New");
                // The grid's editor waits on the new row's Name for the user's keys, its row made current.
                Assert.True(DebugConsoleTests.WaitFor(() => (bool)explorer.Invoke((Func<bool>)delegate
                {
                    return page.Controls.OfType<Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid>().Single().CurrentGrid.Columns[0].Editor.Control.Visible && page.Rows.Position == 1;
                }), shown => shown));
                type(1, "NAME", "Bob");
                type(1, "CITY", "Rome");
                click("Save");
                // Each of the two saves keeps one row, so the server logs two KEEP lines.
                Assert.Equal(2, server.Log.Count(l => l.StartsWith("  KEEP ExamplePersons")));
                // The template item stays listed but disabled.
                Assert.True((bool)explorer.Invoke((Func<bool>)delegate { return item("Save as Template...").Available && !item("Save as Template...").Enabled; }));

                // BeginInvoke does not wait, because Find opens a modal dialog that would block an
                // Invoke until closed.
                explorer.BeginInvoke((MethodInvoker)delegate { item("Find").PerformClick(); });
                Form dialog = DebugConsoleTests.WaitFor(() => (Form)explorer.Invoke((Func<Form>)delegate
                {
                    return System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text.StartsWith("Find"));
                }), f => f != null);
                Assert.NotNull(dialog);
                // The search text goes into the dialog's NAME control, and AcceptButton submits
                // it.
                explorer.Invoke((MethodInvoker)delegate { dialog.Controls["NAME"].Text = "Bob"; dialog.AcceptButton.PerformClick(); });
                // The search must leave only the matching row.
                Assert.Equal(new[] { "Bob/Rome" }, DebugConsoleTests.WaitFor(walk, rows => rows.Length == 1));

                // Delete takes the row the grid's click made current, the second of the two.
                click("Populate");
                Assert.Equal(new[] { "Ann/Oslo", "Bob/Rome" }, DebugConsoleTests.WaitFor(walk, rows => rows.Length == 2));
                // The cursor is set to row 0, then the grid's move to row 1 must carry it to 1,
                // which the wait below checks.
                explorer.Invoke((MethodInvoker)delegate
                {
                    page.Rows.Position = 0;
                    page.Controls.OfType<Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid>().Single().MoveTo(1, 0, true, true, true, false);
                });
                DebugConsoleTests.WaitFor(() => (int)explorer.Invoke((Func<int>)delegate { return page.Rows.Position; }), position => position == 1);
                // Delete removes the current row; Save sends that removal.
                click("Delete");
                click("Save");
                // The next Save sends the edited row alone, the removal not again, and leaves Save greyed (read before
                // Populate, which the asserts follow, so that a failing one leaves no changes for the closing page to ask about).
                type(0, "CITY", "Bergen");
                click("Save");
                // The Save state is taken before Populate, so the asserts look at what the last
                // Save left.
                bool saveEnabled = (bool)explorer.Invoke((Func<bool>)delegate { return item("Save").Enabled; });
                click("Populate");
                // One REMOVE line in total shows the second save did not send the deletion again.
                Assert.Equal(1, server.Log.Count(l => l.StartsWith("  REMOVE ExamplePersons")));
                Assert.False(saveEnabled);
                Assert.Equal(new[] { "Ann/Bergen" }, walk());
                // The server logs the Find query with its condition and row count.
                Assert.Contains(server.Log, l => l == "  QUERY ExamplePersons NAME=Bob -> 1 row(s)");

                // City hidden from its header's menu, then Reset default: City shows again.
                ElredorDataGrid grid = (ElredorDataGrid)explorer.Invoke((Func<ElredorDataGrid>)delegate { return page.Controls.OfType<ElredorDataGrid>().Single(); });
                // Gives the header texts of the columns the grid currently displays, in display
                // order.
                Func<string[]> shownColumns = () => (string[])explorer.Invoke((Func<string[]>)delegate
                {
                    return Enumerable.Range(0, grid.CurrentGrid.DisplayingColumns.Count).Select(i => grid.CurrentGrid.DisplayingColumns[i].Text).ToArray();
                });
                Action<string, int> header = (name, column) => explorer.Invoke((MethodInvoker)delegate
                {
                    System.Reflection.BindingFlags inside = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                    // Reflection writes the private column index a header right-click sets, then
                    // clicks the named private menu item as that click's menu would.
                    typeof(ElredorDataGrid).GetField("colOnEdit", inside).SetValue(grid, column);   // the header right-clicked
                    ((ToolStripItem)typeof(ElredorDataGrid).GetField(name, inside).GetValue(grid)).PerformClick();
                });
                Assert.Equal(new[] { "Name", "City" }, shownColumns());
                // Hides column 1, City.
                header("tsMenuItemHideCol", 1);
                Assert.Equal(new[] { "Name" }, shownColumns());
                header("menuItemResetDefault", 0);
                Assert.Equal(new[] { "Name", "City" }, shownColumns());
            }
            finally
            {
                // Closing through Invoke ends Application.Run, and the UI thread is given 10 s to
                // finish.
                if (explorer != null)
                    explorer.Invoke((MethodInvoker)delegate { explorer.Close(); });
                ui.Join(10000);
            }
        }

        [Fact]
        public void QueryThatFailsReachesThePagesErrorCallback()
        {
            // Port 1 on the loopback address is expected to have no listener, so the query cannot
            // connect.
            ElredorConnection unreachable = new ElredorConnection("http://127.0.0.1:1/", "alice", "secret");
            unreachable.InteractiveMode = false;
            HostApplication application = new HostApplication(unreachable);
            Exception failure = null;
            bool answered = false;
            ManualResetEvent done = new ManualResetEvent(false);
            Thread ui = new Thread(delegate()
            {
                using (HostExplorer page = application.CreateExplorer())
                using (ElredorQueuedBackgroundWorker worker = new ElredorQueuedBackgroundWorker(page, 1))
                {
                    page.Shown += delegate
                    {
                        // The error callback records the exception, signals, and closes the
                        // window, which ends the loop; it returns true.
                        worker.InvokeSQLSelectCommand("SELECT name FROM person",
                            delegate(ElredorDataTable table) { answered = true; done.Set(); },
                            exceptionCallback: delegate(Exception ex) { failure = ex; done.Set(); page.Close(); return true; });
                    };
                    System.Windows.Forms.Application.Run(page);
                }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // The wait is 30 s, longer than in the other tests, so the failed connection attempt
            // has time to be reported.
            Assert.True(done.WaitOne(30000));
            ui.Join(10000);
            // Only the error callback may have run; the success callback never does.
            Assert.False(answered);
            Assert.IsType<ElredorConnectionFailedException>(failure);
        }
    }
}
