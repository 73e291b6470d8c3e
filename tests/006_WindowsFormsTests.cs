/*
 * Drives the form controls and the command framework through real, shown windows, pumping the
 * message loop between steps so that layout, timers and deferred handlers run before each
 * assertion. Shared helpers build a part table and an index list over it, walk a control tree, and
 * read private fields by reflection; many tests also reach non-public handlers such as OnMouseDown
 * or OnClick this way, as the mouse would. Tests whose controls need an explorer attach one to the
 * thread first and clear it on disposal. Modal dialogs are handled by callbacks registered with
 * Part018.TimeClockTests.WhenShown before the call that opens them, because that call blocks until
 * the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Weltador.Elredor.Data;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.Windows.Forms;
using Xunit;

namespace Weltador.Tests.Part006
{
    /// <summary>
    /// The controls and the command framework of 019 (Weltador.Elredor.Windows.Forms), shown for real
    /// under Xvfb.
    /// </summary>
    public class WindowsFormsTests
    {
        /// <summary>
        /// Runs DoEvents every 10 ms until the wall-clock deadline passes; the do-while pumps at
        /// least once even for zero, and Pump(100) gives roughly ten rounds in which Show, timers
        /// and posted messages take effect.
        /// </summary>
        static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            } while (DateTime.Now < end);
        }

        /// <summary>
        /// Depth-first and pre-order: each child is yielded before its own descendants, and the
        /// parent itself is never yielded, so First() picks the outermost match in control order.
        /// </summary>
        static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control child in AllControls(c))
                    yield return child;
            }
        }

        /// <summary>
        /// Reads a private instance field declared on the runtime type. GetField does not return
        /// private fields declared on base classes, and an unknown name makes GetValue throw
        /// NullReferenceException; a wrong T throws InvalidCastException.
        /// </summary>
        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>An index list filling the form, one cell a row: the part number.</summary>
        static ElredorIndexList PartList(Form form)
        {
            ElredorIndexList list = new ElredorIndexList();
            list.Dock = DockStyle.Fill;
            // One column with one cell bound to PART_NO. Tests read items back through their
            // DataRow rather than from drawn text.
            ElredorIndexListColumn column = new ElredorIndexListColumn();
            ElredorIndexListCell cell = new ElredorIndexListCell();
            cell.DisplayMember = "PART_NO";
            column.Cells.Add(cell);
            list.Columns.Add(column);
            form.Controls.Add(list);
            return list;
        }

        static ElredorDataTable Parts(params string[] partsAndGroups)
        {
            ElredorDataColumnCollection meta = new ElredorDataColumnCollection("PART");
            meta.Add("PART_NO", ElredorAttributeType.Alpha);
            meta.Add("GROUP_ID", ElredorAttributeType.Alpha);
            ElredorDataTable table = new ElredorDataTable(meta);
            foreach (string entry in partsAndGroups)
            {
                string[] pair = entry.Split('/');
                ElredorDataRow row = table.NewRow();
                ((ElredorAlphaAttribute)row["PART_NO"]).SetValue(pair[0]);
                ((ElredorAlphaAttribute)row["GROUP_ID"]).SetValue(pair[1]);
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// Stand-in for the Explorer host (not in the code base): the explorer a page's thread runs in,
        /// its feature support and its service manager. Only what the controls reach is real.
        /// </summary>
        sealed class ExplorerStandIn : IElredorExplorer, IElredorExplorerFeatureService, IElredorServiceManager, IDisposable
        {
            /// <summary>
            /// Generic calls key the dictionary by the type's full name and string calls by the
            /// given name, so a provider added with AddServiceProvider&lt;T&gt; is also found by
            /// GetServiceProvider(typeof(T).FullName). Adding again under the same key replaces the
            /// earlier provider.
            /// </summary>
            readonly Dictionary<string, object> services = new Dictionary<string, object>();

            /// <summary>
            /// Registers the new explorer for the current thread before returning it; callers hold
            /// it in a using block, so Dispose clears the registration for later tests on that
            /// thread.
            /// </summary>
            public static ExplorerStandIn AttachToThread()
            {
                ExplorerStandIn explorer = new ExplorerStandIn();
                SetThreadExplorer(explorer);
                return explorer;
            }

            // What the host application does for each of its UI threads.
            static void SetThreadExplorer(IElredorExplorer explorer)
            {
                // Invokes the non-public static SetThreadExplorer declared on IElredorApplication;
                // Dispose calls this helper with null.
                typeof(IElredorApplication).GetMethod("SetThreadExplorer", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                    .Invoke(null, new object[] { explorer });
            }

            public void Dispose() { SetThreadExplorer(null); }

            /// <summary>
            /// Members the controls do not reach return null, empty or default values. Services and
            /// FeatureSupport return this object, so the service dictionary and the feature members
            /// below are what the controls get.
            /// </summary>
            public Form ExplorerForm { get { return null; } }
            public IElredorApplication Application { get { return null; } }
            public IElredorServiceManager Services { get { return this; } }
            public IElredorExplorerNavigationService Navigation { get { return null; } }
            public IElredorExplorerFeatureService FeatureSupport { get { return this; } }
            public IElredorInfoServicesService InfoServices { get { return null; } }
            public IElredorBroadcastMessagesService BroadcastMessagesService { get { return null; } }
            public IElredorExplorerNavigationNotificationService NavigationNotification { get { return null; } }
            public IElredorExplorerDataNotificationService DataNotification { get { return null; } }
            /// <summary>
            /// Plugins and WindowSettings build a new empty collection on each call, so anything
            /// added through them is not kept.
            /// </summary>
            public System.Collections.ArrayList Plugins { get { return new System.Collections.ArrayList(); } }
            public event EventHandler ExplorerStarted { add { } remove { } }
            public System.Net.NetworkCredential Credential { get { return null; } }
            public ElredorExplorerNavigationService.ExplorerPaneVisibility ExplorerPaneVisibility { get { return default(ElredorExplorerNavigationService.ExplorerPaneVisibility); } }
            public ElredorExplorerNavigationService.ContextPaneVisibility ContextPaneVisibility { get { return default(ElredorExplorerNavigationService.ContextPaneVisibility); } }
            public void ShowToolbarMenu() { }
            public Dictionary<string, string> WindowSettings { get { return new Dictionary<string, string>(); } }
            public void ShowRecentScreens() { }
            public bool IsRecordSelectorPinned { get { return false; } }
            public bool IsRecordSelectorVisible { get { return false; } }
            public void HidePinnedRecordSelector() { }
            public void ShowPinnedRecordSelector() { }
            /// <summary>
            /// InvokeRequired is always false and Invoke runs the delegate at once on the calling
            /// thread, while the asynchronous pair throws NotSupportedException.
            /// </summary>
            public bool InvokeRequired { get { return false; } }
            public IAsyncResult BeginInvoke(Delegate method, object[] args) { throw new NotSupportedException(); }
            public object EndInvoke(IAsyncResult result) { throw new NotSupportedException(); }
            public object Invoke(Delegate method, object[] args) { return method.DynamicInvoke(args); }

            public string ExplorerTitle { get; set; }
            public string BannerTitle { get; set; }
            public ElredorFeatureSettings FeatureSettings { get { return null; } }
            public IElredorFrameworkControl LastActiveFrameworkControl { get; set; }
            /// <summary>
            /// Transactions are never aborted: each begin hands out a fresh object, and end ignores
            /// it.
            /// </summary>
            public object BeginRequestTransaction() { return new object(); }
            public void EndRequestTransaction(object handle) { }
            public bool RequestTransactionAborted(object handle) { return false; }
            public void OnFeatureMainDataSourceChanged(string mainDataSourceName) { }
            public void OnFeatureDocumentCountChanged() { }
            public event EventHandler FeatureFocusChanged { add { } remove { } }
            public void OnFeatureFocusChanged() { }
            public event EventHandler RefreshContextPane { add { } remove { } }
            public void OnRefreshContextPane(EventArgs e) { }

            /// <summary>
            /// Ignores the callback and returns the registered provider, or default(T) when none is
            /// registered, straight away.
            /// </summary>
            public T RequestService<T>(ServiceAcquiredEventHandler<T> onServiceAquiredDelegate = null) { return GetServiceProvider<T>(); }
            public void AddServiceProvider<T>(T serviceProviderInstance, bool threadSafe = false) { services[typeof(T).FullName] = serviceProviderInstance; }
            public T GetServiceProvider<T>() { object o; return services.TryGetValue(typeof(T).FullName, out o) ? (T)o : default(T); }
            public void AddServiceProvider(string serviceName, object serviceProviderInstance, bool threadSafe = false) { services[serviceName] = serviceProviderInstance; }
            public object GetServiceProvider(string serviceName) { object o; return services.TryGetValue(serviceName, out o) ? o : null; }
        }

        class CommandForm : ElredorForm
        {
            /// <summary>
            /// The cast selects the constructor overload taking IElredorExplorer and passes null.
            /// </summary>
            public CommandForm() : base((IElredorExplorer)null) { }
        }

        [Fact]
        public void FormCommandBarFollowsInquireAndRunsOnClick()
        {
            using (CommandForm form = new CommandForm())
            {
                ToolStrip bar = new ToolStrip();
                form.Controls.Add(bar);
                ElredorCommand save = new ElredorCommand();
                save.Caption = "Save";
                bool dirty = false;
                int saved = 0;
                // The Inquire handler reads the captured dirty flag each time it runs and marks
                // the inquiry handled, so a change to dirty shows only at the next inquiry;
                // Execute counts runs.
                save.Inquire += delegate (object s, ElredorCommandInquireEventArgs e) { save.Enabled = dirty; e.Handled = true; };
                save.Execute += delegate (object s, ElredorCommandExecuteEventArgs e) { saved++; };
                form.CommandManager.Commands.Add(save);
                ElredorToolStripButton button = new ElredorToolStripButton();
                button.Command = save;
                bar.Items.Add(button);
                form.CommandManager.Components.Add(button);

                form.Show();
                Pump(100);
                // Showing the form inquires its commands: nothing to save yet.
                Assert.False(button.Enabled);
                Assert.Equal("Save", button.Text);

                dirty = true;
                // Setting dirty alone changes nothing on screen; this explicit Inquire reruns the
                // handler, so the button is enabled before the click.
                form.CommandManager.Inquire();
                Assert.True(button.Enabled);
                // PerformClick runs the command's Execute once, taking saved from 0 to 1.
                button.PerformClick();
                Assert.Equal(1, saved);
                form.Close();
            }
        }

        [Fact]
        public void IndexListGroupsRowsAndGivesBackTheSelectedRow()
        {
            using (Form form = new Form())
            {
                ElredorIndexList list = PartList(form);
                // Rows arrive in data order P-3, P-1, P-2. Sorting by PART_NO within GROUP_ID
                // groups gives header A, then P-1, then header B, then P-2 and P-3, and each
                // header takes an item slot of its own.
                ElredorStandaloneBindingList rows = new ElredorStandaloneBindingList(Parts("P-3/B", "P-1/A", "P-2/B"));
                list.DataSource = rows;
                list.SortBy = "PART_NO";
                list.GroupBy = "GROUP_ID";
                list.Group = true;
                form.Show();
                Pump(100);

                Assert.Equal(new[] { "[A]", "P-1", "[B]", "P-2", "P-3" },
                             list.Items.Cast<ElredorIndexListItem>().Select(i => i.IsGroup ? "[" + i.Group.Caption + "]" : i.DataRow["PART_NO"].ToString()));

                // A click on the fourth item ("P-2"), as the mouse gives it.
                System.Drawing.Rectangle bounds = (System.Drawing.Rectangle)typeof(ElredorListControlBase)
                    .GetMethod("GetItemRect", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new[] { typeof(int) }, null)
                    .Invoke(list, new object[] { 3 });
                List<int> clicked = new List<int>();
                list.ItemClicked += delegate (object s, ElredorIndexListItemClickedEventArgs e) { clicked.Add(e.Index); };
                // The point lies 5 pixels in from the item's left edge, at its vertical middle.
                // Item index 3 counts the headers ([A]=0, P-1=1, [B]=2, P-2=3), so the click lands
                // on P-2 whatever the row height.
                MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, bounds.X + 5, bounds.Y + bounds.Height / 2, 0);
                // Reflection looks up OnMouseDown on Control, but invoking it dispatches virtually
                // to the list's own override.
                typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(list, new object[] { click });
                Assert.Equal(new[] { 3 }, clicked);
                Assert.True(list.Items[3].Selected);
                // SelectedIndices on the binding list hold data indices, not item indices: item 3
                // maps back to data index 2, the row with PART_NO P-2.
                Assert.Equal("P-2", ((ElredorDataRow)rows[rows.SelectedIndices[0]])["PART_NO"].ToString());
                form.Close();
            }
        }

        [Fact]
        public void IndexListGroupByMenuGroupsAgainAtOnePickAfterUnGroup()
        {
            using (Form form = new Form())
            {
                ElredorIndexList list = PartList(form);
                ElredorIndexListColumn groupColumn = new ElredorIndexListColumn();
                // The second column's cell is marked as a group-by candidate; the pick below
                // expects the Group by submenu to hold an entry whose Tag is GROUP_ID.
                groupColumn.Cells.Add(new ElredorIndexListCell("Group", "GROUP_ID") { IsGroupByCandidate = true });
                list.Columns.Add(groupColumn);
                list.DataSource = new ElredorStandaloneBindingList(Parts("P-3/B", "P-1/A", "P-2/B"));
                list.SortBy = "PART_NO";
                list.GroupBy = "GROUP_ID";
                list.Group = true;
                form.Show();
                Pump(100);

                // Right-click ▸ Group by ▸ the entry picked, as the user opens and clicks the menu.
                Func<string> shown = () => string.Join(" ", list.Items.Cast<ElredorIndexListItem>().Select(i => i.IsGroup ? "[" + i.Group.Caption + "]" : i.DataRow["PART_NO"].ToString()));
                // Opens the context menu at (5,5) and pumps before reading the private Group by
                // submenu. It then clicks the first entry matching the predicate, closes the menu
                // and pumps again so the list rebuilds its items.
                Action<Func<ToolStripItem, bool>> pick = entry =>
                {
                    list.ContextMenuStrip.Show(list, new System.Drawing.Point(5, 5));
                    Pump(100);
                    ToolStripMenuItem groupBy = Field<ToolStripMenuItem>(list, "menuItemGroupBy");
                    groupBy.DropDownItems.Cast<ToolStripItem>().First(entry).PerformClick();
                    list.ContextMenuStrip.Close();
                    Pump(100);
                };
                // Ungrouping drops the headers but keeps the sort by PART_NO; a single pick of
                // GROUP_ID then brings the groups back with no further step.
                pick(i => i == Field<ToolStripMenuItem>(list, "menuItemUnGroup"));
                Assert.Equal("P-1 P-2 P-3", shown());
                pick(i => "GROUP_ID".Equals(i.Tag));
                Assert.Equal("[A] P-1 [B] P-2 P-3", shown());
                form.Close();
            }
        }

        [Fact]
        public void IndexListFindTextMarksTheItemFoundAndNamesTheTextItCannotFind()
        {
            using (Form form = new Form())
            {
                ElredorIndexList list = PartList(form);
                ElredorIndexListColumn groupColumn = new ElredorIndexListColumn();
                groupColumn.Cells.Add(new ElredorIndexListCell("Group", "GROUP_ID"));
                list.Columns.Add(groupColumn);
                // The groups are A, B and P. With the text "P", every part number matches and the
                // third row matches a second time in its group value, which the expected hit list
                // depends on.
                list.DataSource = new ElredorStandaloneBindingList(Parts("P-1/A", "P-2/B", "P-3/P"));
                form.Show();
                Pump(100);

                int marked = -1;
                string question = null, notFound = null;
                List<int> hits = new List<int>();
                // The callback drives the whole dialog. The values it captures are asserted only
                // after FindText, invoked below, returns.
                Part018.TimeClockTests.WhenShown("FindDialog", dialog =>
                {
                    FindDialog find = (FindDialog)dialog;
                    // Records FoundIndex on each successful search; a press that only asks a
                    // question or reports failure adds nothing to hits.
                    find.SearchSuccess += delegate { hits.Add(find.FoundIndex); };
                    Field<Control>(dialog, "tbxFindText").Text = "P-2";
                    Button findNext = Field<Button>(dialog, "btnFindNext");
                    findNext.PerformClick();
                    // the text found is drawn in the highlight colour
                    using (System.Drawing.Bitmap shot = new System.Drawing.Bitmap(list.Width, list.Height))
                    {
                        list.DrawToBitmap(shot, new System.Drawing.Rectangle(0, 0, list.Width, list.Height));
                        int highlight = System.Drawing.SystemColors.Highlight.ToArgb();
                        // Counts pixels exactly equal to the system highlight colour in a snapshot
                        // of the whole list, with index i mapped to x = i % width and y = i /
                        // width. Any count above zero means the found text is drawn as selected.
                        marked = Enumerable.Range(0, shot.Width * shot.Height).Count(i => shot.GetPixel(i % shot.Width, i / shot.Width).ToArgb() == highlight);
                    }
                    // no more hits after it; the next press asks whether to search from the top
                    Part018.TimeClockTests.WhenShown("ElredorMessageBoxForm", box =>
                    {
                        // Joins the texts of every control in the message box, so the assertion
                        // finds the message without knowing which label holds it.
                        question = string.Join(" ", AllControls(box).Select(c => c.Text));
                        // No declines the offer to search again from the top.
                        AllControls(box).OfType<Button>().First(b => b.Text == "No").PerformClick();
                    });
                    findNext.PerformClick();
                    // every hit is marked before the question, the last row's Group too; Yes starts at the top
                    Field<Control>(dialog, "tbxFindText").Text = "P";
                    Part018.TimeClockTests.WhenShown("ElredorMessageBoxForm", box => AllControls(box).OfType<Button>().First(b => b.Text == "Yes").PerformClick());
                    // The five presses give hits 0, 1, 2 and 2, because row 2 matches in P-3 and
                    // in group P, and then, after Yes, 0 again from the top.
                    for (int press = 0; press < 5; press++)
                        findNext.PerformClick();
                    // a new text that is not in the list is reported at once
                    Field<Control>(dialog, "tbxFindText").Text = "P-9";
                    Part018.TimeClockTests.WhenShown("ElredorMessageBoxForm", box =>
                    {
                        notFound = string.Join(" ", AllControls(box).Select(c => c.Text));
                        // The first button found closes the report.
                        AllControls(box).OfType<Button>().First().PerformClick();
                    });
                    findNext.PerformClick();
                    dialog.Close();
                });
                typeof(ElredorIndexList).GetMethod("FindText", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(list, null);

                Assert.True(marked > 0, "the text found is not marked");
                Assert.Contains("Cannot find P-2", question);
                // The first entry is the hit for "P-2"; the declined question added none, and the
                // last five entries come from the presses with "P".
                Assert.Equal(new[] { 1, 0, 1, 2, 2, 0 }, hits);
                Assert.Contains("Search is over", notFound);
                form.Close();
            }
        }

        [Fact]
        public void DateTimePickerTakesTypedDateAndGivesItBack()
        {
            // The using blocks dispose in reverse order, so the form is disposed while the
            // explorer is still attached to the thread.
            using (ExplorerStandIn.AttachToThread())
            using (Form form = new Form())
            {
                ElredorDateTimePicker picker = new ElredorDateTimePicker();
                form.Controls.Add(picker);
                form.Show();
                Pump(50);
                picker.CurrentDate = new DateTime(2026, 3, 4);
                Assert.Equal(new DateTime(2026, 3, 4), picker.CurrentDate.Date);

                Control dateField = AllControls(picker).First(c => c.GetType().Name == "TypeAheadTextBox");
                // The date is typed in the current culture's short date form, so the test holds in
                // any culture; the longer pump gives the picker time to take the typed text before
                // CurrentDate is read.
                dateField.Text = new DateTime(2026, 5, 17).ToShortDateString();
                Pump(400);
                Assert.Equal(new DateTime(2026, 5, 17), picker.CurrentDate.Date);
                form.Close();
            }
        }

        [Fact]
        public void DateTimePickerKeepsItsDateWhenASignIsFollowedByText()
        {
            using (ExplorerStandIn.AttachToThread())
            using (Form form = new Form())
            {
                ElredorDateTimePicker picker = new ElredorDateTimePicker();
                form.Controls.Add(picker);
                form.Show();
                Pump(50);
                picker.CurrentDate = new DateTime(2026, 3, 4);

                Control dateField = AllControls(picker).First(c => c.GetType().Name == "TypeAheadTextBox");
                // A leading sign followed by letters is not something the picker can take as a
                // date, so the date set before must survive it.
                dateField.Text = "+x";
                Pump(400);
                Assert.Equal(new DateTime(2026, 3, 4), picker.CurrentDate.Date);
                // an empty field closes without the message on the wrong date
                dateField.Text = "";
                form.Close();
            }
        }

        [Fact]
        public void DateTimePickerTakesTheDayChosenInItsCalendar()
        {
            using (ExplorerStandIn.AttachToThread())
            using (Form form = new Form())
            {
                ElredorDateTimePicker picker = new ElredorDateTimePicker();
                form.Controls.Add(picker);
                form.Show();
                Pump(50);
                picker.CurrentDate = new DateTime(2026, 3, 4);

                // A click on the date button opens the drop-down with the month calendar; its Today button
                // picks today.
                Control dateButton = (Control)typeof(ElredorDateTimePicker)
                    .GetField("buttonDate", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(picker);
                // Raising OnClick through reflection opens the drop-down as a real click would,
                // and the pump lets it appear before the drop-down field is read.
                typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(dateButton, new object[] { EventArgs.Empty });
                Pump(50);
                ToolStripDropDown dropDown = (ToolStripDropDown)typeof(ElredorDateTimePicker)
                    .GetField("monthCalendarDropDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(picker);
                // Each ToolStripControlHost's control and all of its descendants are searched, so
                // the calendar is found whether it is hosted directly or nested.
                ElredorMonthCalendar calendar = dropDown.Items.OfType<ToolStripControlHost>()
                    .SelectMany(h => new[] { h.Control }.Concat(AllControls(h.Control))).OfType<ElredorMonthCalendar>().First();
                AllControls(calendar).OfType<Button>().Single(b => b.Text == "Today").PerformClick();
                Pump(50);

                // The comparison uses the calendar's own TodayDate rather than the system clock,
                // so it holds whatever day the calendar treats as today.
                Assert.Equal(calendar.TodayDate.Date, picker.CurrentDate.Date);
                Assert.False(picker.CurrentDateIsNull);
                // the picker keeps its drop-down past its own disposal: left to the finalizer, Mono's X11 driver
                // fails on it at shutdown
                dropDown.Dispose();
                form.Close();
            }
        }

        [Fact]
        public void RichTextBoxGivesBackFormattedTextAndInsertsAHyperlink()
        {
            using (Form form = new Form())
            {
                ElredorRichTextBox box = new ElredorRichTextBox();
                box.Dock = DockStyle.Fill;
                form.Controls.Add(box);
                form.Show();
                Pump(50);
                box.Text = "Hello world";
                string rtf = box.Rtf;
                Assert.Contains("Hello world", rtf);

                ElredorRichTextBox copy = new ElredorRichTextBox();
                form.Controls.Add(copy);
                copy.Rtf = rtf;
                // The RTF of the first box is loaded into a second box; trailing line feeds are
                // trimmed before the text is compared.
                Assert.Equal("Hello world", copy.Text.TrimEnd('\n'));

                box.Select(0, 5);
                box.Underline(true);
                // Selecting the same range again makes SelectionFont describe exactly the five
                // characters of "Hello".
                box.Select(0, 5);
                Assert.True(box.SelectionFont.Underline);

                // Insert hyperlink from the box's context menu, the caret at the end of the text
                box.Select(box.Text.Length, 0);
                Part018.TimeClockTests.WhenShown("InsertLinkDialog", dialog =>
                {
                    Field<Control>(dialog, "elredorTbxDisplayText").Text = "guide";
                    Field<Control>(dialog, "elredorTbxAddress").Text = "http://example.com/guide";
                    Field<Button>(dialog, "elredorBtnOK").PerformClick();
                });
                ContextMenuStrip menu = AllControls(box).OfType<RichTextBox>().First().ContextMenuStrip;
                menu.Items["elredorMenuInsertLink"].PerformClick();
                // The display text goes in at the caret with no separator, so "guide" follows
                // "Hello world" directly.
                Assert.Equal("Hello worldguide", box.Text.TrimEnd());

                // the stored text carries the link list, which a box reads back; a list holding any
                // other type (here a version as a key) is refused
                copy.Rtf = box.Rtf;
                Assert.Contains("<URIs>", copy.Rtf);
                System.Collections.Hashtable links = (System.Collections.Hashtable)Activator.CreateInstance(typeof(ElredorRichTextBox).Assembly.GetType("Weltador.Elredor.Windows.Forms.LinkCollection"));
                links.Add(new Version(1, 0), null);
                System.IO.MemoryStream stream = new System.IO.MemoryStream();
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, links);
                // BitConverter.ToString gives hex pairs separated by dashes; removing the dashes
                // leaves one continuous hex string, which the test places between <URIs> and
                // <\URIs> after the plain RTF. Setting Rtf must then throw the application
                // exception.
                Assert.Throws<Weltador.Elredor.ElredorApplicationException>(() => copy.Rtf = rtf + "<URIs>" + BitConverter.ToString(stream.ToArray()).Replace("-", "") + "<\\URIs>");
                form.Close();
            }
        }

        [Fact]
        public void RichTextBoxReplaceSwapsEachHitThenSaysThereAreNoMore()
        {
            using (Form form = new Form())
            {
                ElredorRichTextBox box = new ElredorRichTextBox();
                form.Controls.Add(box);
                form.Show();
                // The text holds two hits of "pump". Each Replace press swaps one of them, and the
                // loop stops once a message is captured, after at most five presses, so a dialog
                // that never reports cannot loop forever.
                box.Text = "feed pump, cooling pump";
                string said = null;
                // Replace from the box's context menu, pressed until the dialog says there is no more
                Part018.TimeClockTests.WhenShown("FindReplaceDialog", dialog =>
                {
                    Field<Control>(dialog, "textBoxFindWhat").Text = "pump";
                    Field<Control>(dialog, "textBoxReplaceWith").Text = "motor";
                    Part018.TimeClockTests.WhenShown("ElredorMessageBoxForm", message =>
                    {
                        said = string.Join(" ", AllControls(message).Select(c => c.Text));
                        AllControls(message).OfType<Button>().First().PerformClick();
                    });
                    for (int i = 0; i < 5 && said == null; i++)
                        Field<Button>(dialog, "buttonReplace").PerformClick();
                    dialog.Close();
                });
                // The context menu item opens the dialog modally; the callback registered above
                // works it and closes it before the assertions run.
                AllControls(box).OfType<RichTextBox>().First().ContextMenuStrip.Items["elredorMenuReplace"].PerformClick();
                Assert.Equal("feed motor, cooling motor", box.Text.TrimEnd());
                Assert.Contains("There aren't more occurrences to replace", said);
                form.Close();
            }
        }

        [Fact]
        public void RichTextBoxReplaceAllUpwardsSwapsEveryHit()
        {
            using (Form form = new Form())
            {
                ElredorRichTextBox box = new ElredorRichTextBox();
                form.Controls.Add(box);
                form.Show();
                box.Text = "feed pump, cooling pump";
                string said = null;
                Part018.TimeClockTests.WhenShown("FindReplaceDialog", dialog =>
                {
                    Field<Control>(dialog, "textBoxFindWhat").Text = "pump";
                    Field<Control>(dialog, "textBoxReplaceWith").Text = "motor";
                    // Searching upwards, Replace All must still change both hits; the test only
                    // requires that some message is shown, not its wording.
                    Field<RadioButton>(dialog, "radioButtonUp").Checked = true;
                    Part018.TimeClockTests.WhenShown("ElredorMessageBoxForm", message =>
                    {
                        said = string.Join(" ", AllControls(message).Select(c => c.Text));
                        AllControls(message).OfType<Button>().First().PerformClick();
                    });
                    Field<Button>(dialog, "buttonReplaceAll").PerformClick();
                    dialog.Close();
                });
                AllControls(box).OfType<RichTextBox>().First().ContextMenuStrip.Items["elredorMenuReplace"].PerformClick();
                Assert.Equal("feed motor, cooling motor", box.Text.TrimEnd());
                Assert.NotNull(said);
                form.Close();
            }
        }

        /// <summary>The condition row of the part list activity (its list method takes it first).</summary>
        public class PartCondition : ElredorDataRow
        {
            /// <summary>
            /// Takes the columns of an empty part table, so a condition row carries PART_NO and
            /// GROUP_ID.
            /// </summary>
            public PartCondition() : base(Parts().Columns) { }
        }

        public interface IPartActivity
        {
            void ListParts(PartCondition condition, int maxRows);
        }

        class PartActivityHandler : Weltador.Elredor.AccessProvider.Activity.ElredorActivityHandlerBase, IPartActivity
        {
            /// <summary>
            /// The body does nothing; the box needs only a handler that implements the interface
            /// named in its ListCommand.
            /// </summary>
            public void ListParts(PartCondition condition, int maxRows) { }
        }

        /// <summary>
        /// Stand-in for the host's list-of-values window: it lists the rows it was given and "picks" the
        /// one named by Pick, as a user would.
        /// </summary>
        sealed class LovStandIn : IElredorLOVManagerService, IElredorLOVService
        {
            readonly ElredorDataTable rows;
            readonly ElredorDataRowCollection selected = new ElredorDataRowCollection();
            /// <summary>
            /// Pick names the PART_NO that the next ShowDialog selects; Condition keeps the row
            /// that Initialize was given, so the test can check that the box passed one.
            /// </summary>
            public string Pick;
            public ElredorDataRow Condition;
            public LovStandIn(ElredorDataTable rows) { this.rows = rows; }

            /// <summary>
            /// Both lookups return this object, so whichever path the box takes reaches the same
            /// rows and Pick.
            /// </summary>
            public IElredorLOVService FindConfiguredLOVService(ElredorDataColumn referenceField) { return this; }
            public IElredorLOVService GetStandardLOVProvider() { return this; }
            /// <summary>
            /// Clears earlier picks, collects every row whose PART_NO equals Pick, and reports
            /// success only when at least one row matched; with Pick null nothing matches and the
            /// result is false.
            /// </summary>
            public bool ShowDialog(IElredorLOVService lovService)
            {
                selected.Clear();
                foreach (ElredorDataRow row in rows.Rows)
                    if (row["PART_NO"].ToString() == Pick)
                        selected.Add(row);
                return selected.Count > 0;
            }

            public bool MultiSelect { get; set; }
            public string ListCommand { get; set; }
            public ElredorDataRowCollection SelectedRows { get { return selected; } }
            public void Initialize(Control invoker, IElredorExplorer explorer, Weltador.Elredor.AccessProvider.Activity.ElredorActivityHandlerBase handler, ElredorDataColumn referenceField, ElredorCacheType caching, ElredorDataRow condition) { Condition = condition; }
            public void SetCondition() { }
            /// <summary>
            /// Counts rows whose PART_NO starts with the pattern: "P-" over P-1, P-2 and P-3 gives
            /// 3.
            /// </summary>
            public int FindMatch(string matchPattern) { return rows.Rows.Cast<ElredorDataRow>().Count(r => r["PART_NO"].ToString().StartsWith(matchPattern)); }
            public bool ConditionDialog() { return true; }
            public void ClearCache() { }
        }

        sealed class ExplorerForm : Form, IElredorExplorerForm
        {
            readonly IElredorExplorer explorer;
            /// <summary>
            /// Holds the explorer it is given and exposes it through IElredorExplorerForm.
            /// </summary>
            public ExplorerForm(IElredorExplorer explorer) { this.explorer = explorer; }
            public IElredorExplorer Explorer { get { return explorer; } }
        }

        [Fact]
        public void LovButtonFillsReferenceBoxFromTheChosenRow()
        {
            LovStandIn lov = new LovStandIn(Parts("P-1/A", "P-2/B", "P-3/B"));
            using (ExplorerStandIn explorer = ExplorerStandIn.AttachToThread())
            using (ExplorerForm form = new ExplorerForm(explorer))
            {
                // Registered under the full name of IElredorLOVManagerService, the key that the
                // generic lookups use.
                explorer.AddServiceProvider<IElredorLOVManagerService>(lov);
                ElredorReferenceBox box = new ElredorReferenceBox();
                box.ActivityHandler = new PartActivityHandler();
                box.ListCommand = "IPartActivity.ListParts";
                box.FormatString = "PART_NO";
                form.Controls.Add(box);
                form.Show();
                Pump(50);

                lov.Pick = "P-2";
                ElredorLovButton button = AllControls(box).OfType<ElredorLovButton>().Single();
                // A click on the LOV button, as the mouse gives it.
                MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0);
                // Mouse down and then mouse click are raised in the order a real click gives them,
                // at (2,2) inside the button.
                typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(button, new object[] { click });
                typeof(Control).GetMethod("OnMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(button, new object[] { click });
                Pump(50);

                // Condition is non-null only if the box called Initialize with a condition row
                // before the dialog was shown.
                Assert.NotNull(lov.Condition);
                Assert.Equal("P-2", box.Referent["PART_NO"].ToString());
                Assert.Contains("P-2", box.Text);
                form.Close();
            }
        }

        [Fact]
        public void ReferenceBoxShowsTheRowsItIsGiven()
        {
            using (Form form = new Form())
            {
                ElredorReferenceBox box = new ElredorReferenceBox();
                box.FormatString = "PART_NO";
                form.Controls.Add(box);
                form.Show();
                Pump(50);
                ElredorDataTable parts = Parts("P-7/A");
                // The row is handed to the box directly, with no dialog; FormatString PART_NO
                // makes the box text contain P-7.
                box.AddReferent(parts.Rows[0]);
                Assert.Equal("P-7", box.Referent["PART_NO"].ToString());
                Assert.Contains("P-7", box.Text);
                form.Close();
            }
        }

        [Fact]
        public void DirtyDataDisablesOnlyCommandsThatAskForIt()
        {
            ElredorCommandManager manager = new ElredorCommandManager();
            ElredorCommand save = new ElredorCommand();
            ElredorCommand close = new ElredorCommand();
            save.DisabledWhenDirty = true;
            manager.Commands.Add(save);
            manager.Commands.Add(close);

            manager.SetDirty(true);
            // Reporting dirty twice must not stack up: a single SetDirty(false) afterwards enables
            // save again, while close never changes.
            manager.SetDirty(true);
            Assert.False(save.Enabled);
            Assert.True(close.Enabled);
            manager.SetDirty(false);
            Assert.True(save.Enabled);
            // Adding a command to Commands makes the manager its Parent.
            Assert.Same(manager, save.Parent);
        }

        [Fact]
        public void IndexListSortsDescendingWithoutGroups()
        {
            using (Form form = new Form())
            {
                ElredorIndexList list = PartList(form);
                list.DataSource = new ElredorStandaloneBindingList(Parts("P-1/A", "P-3/B", "P-2/B"));
                list.SortBy = "PART_NO";
                // The descending order applies without the form being shown, and Items reflects it
                // at once.
                list.SortOrder = ElredorIndexListSortOrder.Descending;

                Assert.Equal(new[] { "P-3", "P-2", "P-1" }, list.Items.Cast<ElredorIndexListItem>().Select(i => i.DataRow["PART_NO"].ToString()));
                // An unknown sort member is dropped and the data source order comes back.
                list.BeginInit();
                list.SortBy = "NO_SUCH_COLUMN";
                // The unknown sort member is set inside BeginInit and EndInit; after EndInit
                // SortBy reads as empty and the items fall back to data order P-1, P-3, P-2.
                list.EndInit();
                Assert.Equal("", list.SortBy);
                Assert.Equal(new[] { "P-1", "P-3", "P-2" }, list.Items.Cast<ElredorIndexListItem>().Select(i => i.DataRow["PART_NO"].ToString()));
            }
        }

        [Fact]
        public void MonthCalendarNoneEmptiesTheDateAndTodayFillsIt()
        {
            using (Form form = new Form())
            {
                ElredorMonthCalendar calendar = new ElredorMonthCalendar();
                form.Controls.Add(calendar);
                form.Show();
                List<bool> reported = new List<bool>();
                Button none = AllControls(calendar).OfType<Button>().Single(b => b.Text == "None");
                Button today = AllControls(calendar).OfType<Button>().Single(b => b.Text == "Today");
                // Records IsNull at each DateSelected, so the list holds the sequence of null
                // states reported.
                calendar.DateSelected += delegate (object s, ElredorSelectedDateRangeEventArgs e) { reported.Add(calendar.IsNull); };

                none.PerformClick();
                Assert.True(calendar.IsNull);
                today.PerformClick();
                Assert.False(calendar.IsNull);
                Assert.Equal(calendar.TodayDate.Date, calendar.SelectionStart.Date);
                Assert.Equal(new[] { true, false }, reported);

                calendar.ReadOnly = true;
                // While read-only, None neither clears the date nor raises DateSelected, so two
                // reports remain.
                none.PerformClick();
                Assert.False(calendar.IsNull);
                Assert.Equal(2, reported.Count);
                form.Close();
            }
        }

        [Fact]
        public void CleanDataLeavesCommandsThatAskForDirtyEnabled()
        {
            ElredorCommandManager manager = new ElredorCommandManager();
            ElredorCommand save = new ElredorCommand();
            save.DisabledWhenDirty = true;
            manager.Commands.Add(save);

            // a page reports its data clean before it was ever dirty
            manager.SetDirty(false);
            Assert.True(save.Enabled);
        }

        [Fact]
        public void CommandButtonAndLinkLabelShowTheImageOfTheCommandTheyAreGiven()
        {
            ElredorCommandManager manager = new ElredorCommandManager();
            manager.ImageList = new ImageList();
            manager.ImageList.Images.Add(new System.Drawing.Bitmap(16, 16));
            manager.ImageList.Images.Add(new System.Drawing.Bitmap(16, 16));
            ElredorCommand open = new ElredorCommand();
            manager.Commands.Add(open);
            // The manager's image list holds two blank images, so index 1 is in range when the
            // command is given to the controls below.
            open.ImageIndex = 1;

            // neither control has an image list before the command is given
            ElredorCommandButton button = new ElredorCommandButton();
            button.Command = open;
            Assert.Equal(1, button.ImageIndex);
            ElredorCommandLinkLabel label = new ElredorCommandLinkLabel();
            label.Command = open;
            Assert.Equal(1, label.ImageIndex);
        }

        [Fact]
        public void DisposedToolStripButtonLetsGoOfItsCommand()
        {
            ElredorCommand open = new ElredorCommand();
            open.Caption = "Open";
            ElredorToolStripButton button = new ElredorToolStripButton();
            button.Command = open;
            // After Dispose the button's Command is null, and a later caption change no longer
            // reaches it, so its text stays "Open".
            button.Dispose();

            Assert.Null(button.Command);
            open.Caption = "Open file";
            Assert.Equal("Open", button.Text);
        }

        [Fact]
        public void StandardItemsLeaveTheirDisabledCommandDisabled()
        {
            ElredorCommand save = new ElredorCommand();
            save.Enabled = false;
            ElredorToolStripMenuItem item = new ElredorToolStripMenuItem("Save");
            item.IsStandardToolStripItem = true;
            item.Command = save;
            ElredorToolStripButton button = new ElredorToolStripButton();
            button.IsStandardToolStripItem = true;
            // Binding a disabled command to standard items must enable neither the command nor the
            // items.
            button.Command = save;

            Assert.False(save.Enabled);
            Assert.False(item.Enabled);
            Assert.False(button.Enabled);
        }

        [Fact]
        public void EmptyReferenceBoxGivesItsStoredInvalidReferent()
        {
            ElredorReferenceBox box = new ElredorReferenceBox();
            // an invalid value without a value leaves the box with no record
            ElredorInvalidValue cleared = new ElredorInvalidValue(null, "No such part");
            box.InvalidReferent = cleared;
            Assert.Same(cleared, box.InvalidReferent);
        }

        class ClickedListBox : ElredorListBox
        {
            public void DoubleClickAt(System.Drawing.Point p)
            {
                Message m = Message.Create(Handle, 0x0203, (IntPtr)1, (IntPtr)((p.Y << 16) | p.X));
                WndProc(ref m);
            }
        }

        [Fact]
        public void ReadOnlyListBoxKeepsItsSelectionOnADoubleClick()
        {
            using (Form form = new Form())
            {
                ClickedListBox box = new ClickedListBox { UseThemes = false };
                box.Items.AddRange(new object[] { "P-1", "P-2", "P-3" });
                form.Controls.Add(box);
                form.Show();
                box.SelectedIndex = 0;
                // Updatable is turned off after index 0 is selected, so the double click on the
                // third item must leave the selection at 0.
                box.Updatable = false;
                System.Drawing.Rectangle third = box.GetItemRectangle(2);
                box.DoubleClickAt(new System.Drawing.Point(third.X + 2, third.Y + 2));
                Pump(50);
                Assert.Equal(0, box.SelectedIndex);
                form.Close();
            }
        }

        [Fact]
        public void ReadOnlyFieldKeepsItsDateWhenToldItIsNotNull()
        {
            ElredorReadOnlyField field = new ElredorReadOnlyField();
            field.DateTime = new DateTime(2026, 3, 4);
            // Marking the date not null keeps the value just set and shows it as the culture's
            // short date; setting the flag true afterwards reads back as true.
            field.DateTimeIsNull = false;
            Assert.Equal(new DateTime(2026, 3, 4), field.DateTime);
            Assert.Equal(new DateTime(2026, 3, 4).ToShortDateString(), field.Text);
            field.DateTimeIsNull = true;
            Assert.True(field.DateTimeIsNull);
        }

        [Fact]
        public void ThemeResourcesTooFewForTheImageListLeaveItsImages()
        {
            ElredorThemeResourceList resources = new ElredorThemeResourceList();
            resources.Add(0, "OpenIcon");
            ImageList images = new ImageList();
            images.Images.Add(new System.Drawing.Bitmap(16, 16));
            images.Images.Add(new System.Drawing.Bitmap(16, 16));
            // One resource against an image list of two images: the copy throws ArgumentException,
            // and the list still holds both images.
            Assert.Throws<ArgumentException>(() => resources.CopyResourcesToImageList(images));
            Assert.Equal(2, images.Images.Count);
        }

        [Fact]
        public void ThemeResourcesWithAGapKeepTheImageOfTheMissingKey()
        {
            ElredorThemeResourceList resources = new ElredorThemeResourceList();
            // Three entries with a null gap against two images: the copy succeeds, and the list
            // still holds two images.
            resources.ImageListResources = new[] { "OpenIcon", null, "SaveIcon" };
            ImageList images = new ImageList();
            images.Images.Add(new System.Drawing.Bitmap(16, 16));
            images.Images.Add(new System.Drawing.Bitmap(16, 16));
            resources.CopyResourcesToImageList(images);
            Assert.Equal(2, images.Images.Count);
        }

        [Fact]
        public void SelectedDatesInsertASundayAsTheyAddOne()
        {
            SelectedDateCollection dates = new SelectedDateCollection();
            dates.Add(new DateTime(2026, 3, 6));
            // The earlier date inserted at index 0 stays first, so the collection keeps the order
            // it is given.
            dates.Insert(0, new DateTime(2026, 3, 1));
            Assert.Equal(new[] { new DateTime(2026, 3, 1), new DateTime(2026, 3, 6) }, dates.Cast<DateTime>());
        }

        [Fact]
        public void TimePickerKeepsTheDateOfTheTimeItIsGiven()
        {
            using (ExplorerStandIn.AttachToThread())
            using (Form form = new Form())
            {
                ElredorDateTimePicker picker = new ElredorDateTimePicker();
                picker.DisplayMode = DateTimePickerMode.Time;
                form.Controls.Add(picker);
                form.Show();
                Pump(50);
                picker.CurrentDate = new DateTime(2026, 3, 4, 14, 30, 0);
                // In time mode the picker still gives back the full date together with the time it
                // was set to.
                Assert.Equal(new DateTime(2026, 3, 4, 14, 30, 0), picker.CurrentDate);
                form.Close();
            }
        }

        class PlainDialog : ElredorDialog
        {
            public PlainDialog() : base((IElredorExplorer)null) { }
        }

        [Fact]
        public void DialogClosedByItsCloseBoxAfterAnEarlierOkGivesCancel()
        {
            using (PlainDialog dialog = new PlainDialog())
            {
                dialog.ButtonStyle = ElredorButtonStyle.OKCancel;
                // The callback finds the OK button by its Name OkButton, not by its caption.
                Part018.TimeClockTests.WhenShown("PlainDialog", d => AllControls(d).OfType<Button>().First(b => b.Name == "OkButton").PerformClick());
                Assert.Equal(ElredorDialogResult.OK, dialog.ShowDialog());
                // shown again, the user closes it with the close box
                Part018.TimeClockTests.WhenShown("PlainDialog", d => d.Close());
                Assert.Equal(ElredorDialogResult.Cancel, dialog.ShowDialog());
            }
        }
    }
}
