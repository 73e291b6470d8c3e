/*
 * Tests for the core library, one test class per area: a themed message box, data tables and
 * binary buffers, query conditions and sorting, trace and translation events, string helpers and
 * local settings storage. Message box tests arm a Windows Forms timer before calling a blocking
 * Show; the timer's Tick runs inside the box's modal message loop, finds the box and presses a
 * button, which lets Show return its result. Trace, translation and theming state is static and
 * shared by every test, so each test attaches its handlers or sets its flag in a try block and
 * detaches or resets them in finally. Data tests build rows through shared helpers, write them to
 * bytes and compare what another table reads back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Weltador.Elredor;
using Weltador.Elredor.Buffer;
using Weltador.Elredor.Core;
using Weltador.Elredor.Data;
using Weltador.Elredor.Windows.Forms;
using Xunit;

namespace Weltador.Tests.Part003
{
    /// <summary>
    /// The themed message box of 053, shown for real under Xvfb; a timer presses one of its buttons.
    /// </summary>
    public class MessageBoxTests
    {
        /// <summary>
        /// Presses the button with the given caption in the first message box that opens.
        /// </summary>
        static List<string> PressWhenShown(string caption, Action<Form> look = null)
        {
            // Only the Tick handler fills this list, so it is still empty when the method returns
            // and must be read only after the Show call that the timer answers has returned.
            List<string> shown = new List<string>();
            // This Timer is the Windows Forms timer, whose Tick runs on the UI thread's message
            // loop, including the nested loop of a modal box; a 100 ms interval keeps polling
            // until the box is visible.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // The box is recognised by its runtime type name and must already be visible, so a
                // form that exists but is not yet shown is skipped until a later tick.
                Form box = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "ElredorMessageBoxForm" && f.Visible);
                // No box yet: the timer keeps running and checks again on its next tick.
                if (box == null)
                    return;
                // Stopping first means exactly one box is answered per call, and a box opened
                // later by the same test is left alone.
                timer.Stop();
                if (look != null)
                    look(box);
                // AllControls also walks nested containers, so buttons placed inside panels are
                // found too.
                List<Button> buttons = AllControls(box).OfType<Button>().ToList();
                shown.AddRange(buttons.Select(b => b.Text));
                // First throws InvalidOperationException when no button carries the caption, so a
                // missing caption fails the test instead of leaving the box open.
                buttons.First(b => b.Text == caption).PerformClick();
            };
            timer.Start();
            return shown;
        }

        /// <summary>
        /// Yields a depth-first, parent-before-children walk of every control below the parent, not
        /// including the parent itself.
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

        [Fact]
        public void ThemedBoxShowsItsCustomButtonsAndReturnsTheOnePressed()
        {
            // UseTheming is static and shared by all tests, so the finally block sets it back to
            // false whatever the asserts do.
            ElredorMessageBox.UseTheming = true;
            try
            {
                // The timer must be armed before Show, because Show blocks until a button is
                // pressed.
                List<string> shown = PressWhenShown("Later");
                int pressed = ElredorMessageBox.Show("Save the changes?", "Order", new[] { "Save", "Later", "Discard" },
                    ElredorMessageBoxIconEx.Validation, 0, 2);
                // The captions were recorded in the box's control order, which the reversal shows
                // to be the opposite of the order they were passed in.
                Assert.Equal(new[] { "Save", "Later", "Discard" }, shown.AsEnumerable().Reverse().ToArray());
                // The result is the index of the pressed caption in the array passed to Show:
                // "Later" is at index 1.
                Assert.Equal(1, pressed);
            }
            finally
            {
                ElredorMessageBox.UseTheming = false;
            }
        }

        [Fact]
        public void WholeMessageShowsInTheBox()
        {
            const string message = "No data found. Search again";
            // These locals are filled by the callback while the box is open and read after Show
            // returns.
            System.Drawing.Rectangle text = System.Drawing.Rectangle.Empty, client = System.Drawing.Rectangle.Empty;
            System.Drawing.Size needed = System.Drawing.Size.Empty;
            PressWhenShown("OK", box =>
            {
                // the box draws its message into the bounds of its hidden label
                text = AllControls(box).First(c => c.Name == "labelDummy").Bounds;
                client = box.ClientRectangle;
                // NoPadding measures the bare text, so the check below asks for the least room the
                // message needs, not TextRenderer's padded size.
                needed = TextRenderer.MeasureText(message, box.Font, System.Drawing.Size.Empty, TextFormatFlags.NoPadding);
            });
            ElredorMessageBox.Show(message, "Find", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Rectangle.Contains with a rectangle is true only if the label's bounds lie fully
            // inside the client area.
            Assert.True(client.Contains(text), text + " lies outside the box's " + client);
            // Both width and height must hold the measured message; a label that is tall enough
            // but too narrow would cut the text.
            Assert.True(text.Width >= needed.Width && text.Height >= needed.Height, text + " holds no " + needed);
        }

        [Fact]
        public void StandardButtonsReturnTheirDialogResult()
        {
            // With the standard button set, Show returns the DialogResult of the pressed button,
            // here No out of Yes, No and Cancel.
            PressWhenShown("No");
            Assert.Equal(DialogResult.No, ElredorMessageBox.Show("Delete?", "Order", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question));
        }
    }

    /// <summary>
    /// Data set, table and rows of 009 written in the buffer format of 052 and read back.
    /// </summary>
    public class DataSetBufferTests
    {
        /// <summary>
        /// Builds fresh column collections on each call: an order with alpha, timestamp and date
        /// columns and a LINES array column whose nested rows use the line columns.
        /// </summary>
        static ElredorDataColumnCollection OrderMeta()
        {
            ElredorDataColumnCollection line = new ElredorDataColumnCollection("ORDER_LINE");
            line.Add("LINE_NO", ElredorAttributeType.Integer);
            line.Add("PART_NO", ElredorAttributeType.Alpha);
            line.Add("QTY", ElredorAttributeType.Number);
            ElredorDataColumnCollection order = new ElredorDataColumnCollection("CUSTOMER_ORDER");
            order.Add("ORDER_NO", ElredorAttributeType.Alpha);
            order.Add("ORDERED", ElredorAttributeType.TimeStamp);
            order.Add("DELIVERY", ElredorAttributeType.Date);
            // Add returns the new column, so the nested row layout is attached to the LINES column
            // in the same statement.
            order.Add("LINES", ElredorAttributeType.Array).ContainedRecordMeta = line;
            return order;
        }

        /// <summary>
        /// Adds one order row to the table with fixed timestamp and date values and one line per
        /// quantity, numbered from 1 with part numbers "P-1", "P-2" and so on; no quantities gives
        /// an order with no lines.
        /// </summary>
        static ElredorDataRow Order(ElredorDataTable table, string orderNo, params double[] quantities)
        {
            ElredorDataRow row = table.NewRow();
            ((ElredorAlphaAttribute)row["ORDER_NO"]).SetValue(orderNo);
            ((ElredorTimeStampAttribute)row["ORDERED"]).SetValue(new DateTime(2026, 3, 4, 13, 14, 15));
            ((ElredorDateAttribute)row["DELIVERY"]).SetValue(new DateTime(2026, 4, 1));
            // Lines go into the nested table held by the row's LINES attribute, so they travel
            // with the order row when it is saved.
            ElredorDataTable lines = ((ElredorArrayAttribute)row["LINES"]).GetValue();
            for (int i = 0; i < quantities.Length; i++)
            {
                ElredorDataRow line = lines.NewRow();
                ((ElredorIntegerAttribute)line["LINE_NO"]).SetValue(i + 1);
                ((ElredorAlphaAttribute)line["PART_NO"]).SetValue("P-" + (i + 1));
                ((ElredorNumberAttribute)line["QTY"]).SetValue(quantities[i]);
                lines.Rows.Add(line);
            }
            // The order row joins the table only after its lines are filled, and the row is
            // returned so tests can change or remove it later.
            table.Rows.Add(row);
            return row;
        }

        [Fact]
        public void DataSetRowsWrittenToTheBufferReadBackEqual()
        {
            ElredorDataSet dataSet = new ElredorDataSet();
            dataSet.Tables.Add(new ElredorDataTable(OrderMeta()));
            ElredorDataTable table = dataSet.Tables[0];
            Order(table, "O-1", 2.5, 7);
            ElredorDataRow kept = Order(table, "O-2", 1);
            // O-3 is made only to be removed after ClearDirty, so it is a queried row when it
            // goes.
            ElredorDataRow removed = Order(table, "O-3");
            // ClearDirty marks the three orders as the queried state; the edits below then give
            // the table one modified, one deleted and one new row.
            table.ClearDirty();
            ((ElredorAlphaAttribute)kept["ORDER_NO"]).SetValue("O-2b");
            // A row removed after ClearDirty stays in Rows marked Deleted (see
            // RemovingARowDropsANewRowAndKeepsAQueriedOneForTheServer), so the deleted row is part
            // of the comparison below.
            table.Rows.Remove(removed);
            Order(table, "O-4");

            // The copy is built without columns; LoadBytes takes the row layout from the bytes.
            ElredorDataTable copy = new ElredorDataTable();
            copy.LoadBytes(dataSet.Tables[0].SaveBytes());

            // Row order, identity, state and order number must all survive the round trip,
            // including the deleted O-3 and the new O-4.
            Assert.Equal(table.Rows.Cast<ElredorDataRow>().Select(r => r.RowIdentity + " " + r.RowState + " " + r["ORDER_NO"]),
                         copy.Rows.Cast<ElredorDataRow>().Select(r => r.RowIdentity + " " + r.RowState + " " + r["ORDER_NO"]));
            ElredorDataRow first = copy.Rows[0];
            Assert.Equal(new DateTime(2026, 3, 4, 13, 14, 15), ((ElredorTimeStampAttribute)first["ORDERED"]).GetValue(DateTime.MinValue));
            // DELIVERY is a Date column, yet the cast to the timestamp attribute type must succeed
            // on the loaded row for this read to work.
            Assert.Equal(new DateTime(2026, 4, 1), ((ElredorTimeStampAttribute)first["DELIVERY"]).GetValue(DateTime.MinValue));
            ElredorDataTable lines = ((ElredorArrayAttribute)first["LINES"]).GetValue();
            // O-1 was built with quantities 2.5 and 7, so its nested lines read back as "1 P-1
            // 2.5" and "2 P-2 7".
            Assert.Equal(new[] { "1 P-1 2.5", "2 P-2 7" },
                         lines.Rows.Cast<ElredorDataRow>().Select(l => l["LINE_NO"] + " " + l["PART_NO"] + " " + ((ElredorNumberAttribute)l["QTY"]).GetValue(0)));
            // The 052 buffer reader reads what 009 writes.
            ElredorBuffer buffer = new ElredorBuffer();
            // Bytes saved from a single data row load as a plain buffer, and the first row gives
            // one item at the top level.
            buffer.LoadBytes(first.SaveBytes());
            Assert.Equal(1, buffer.Count);
        }

        /// <summary>
        /// The headers of a buffer and of a buffer inside it read back with the items.
        /// </summary>
        [Fact]
        public void BufferHeadersReadBackWithTheItems()
        {
            ElredorBuffer buffer = new ElredorBuffer("ORDER");
            // The nested buffer has its own header "LINE", which must come back separately from
            // the outer "ORDER".
            buffer.Add(new ElredorItem("LINES", null, null, new ElredorBuffer("LINE")));
            buffer.Add(new ElredorItem("ORDER_NO", null, null, "O-1"));

            ElredorBuffer read = new ElredorBuffer();
            // Loading runs on a worker task so that a reader which never returns fails the test
            // after 30 seconds instead of hanging the run.
            System.Threading.Tasks.Task load = System.Threading.Tasks.Task.Run(() => read.LoadBytes(buffer.SaveBytes()));
            Assert.True(load.Wait(TimeSpan.FromSeconds(30)), "reading the buffer did not end");
            Assert.Equal("ORDER", read.Header);
            Assert.Equal("LINE", read["LINES"].BufferValue.Header);
            Assert.Equal("O-1", read["ORDER_NO"].Value);
        }

        [Fact]
        public void TableBytesLoadCompressedAndAsPlsqlSelectResult()
        {
            ElredorDataColumnCollection meta = new ElredorDataColumnCollection("PART");
            meta.Add("PART_NO", ElredorAttributeType.Alpha);
            meta.Add("QTY", ElredorAttributeType.Number);
            ElredorDataTable table = new ElredorDataTable(meta);
            foreach (string partNo in new[] { "P-1", "P-2", "P-3" })
            {
                ElredorDataRow row = table.NewRow();
                ((ElredorAlphaAttribute)row["PART_NO"]).SetValue(partNo);
                ((ElredorNumberAttribute)row["QTY"]).SetValue(partNo.Length);
                table.Rows.Add(row);
            }

            ElredorDataTable unpacked = new ElredorDataTable();
            // Saved with the flag set and loaded with the matching flag, the bytes take the
            // compressed path on both sides.
            unpacked.LoadBytes(table.SaveBytes(true), true);
            ElredorDataTable selected = new ElredorDataTable("PART");
            // The same rows, saved without the flag, are read by the select-result loader into a
            // table that has a name but no columns.
            selected.LoadPLSQLSelectCommandResult(table.SaveBytes());

            foreach (ElredorDataTable read in new[] { unpacked, selected })
                Assert.Equal(new[] { "P-1 3", "P-2 3", "P-3 3" },
                             read.Rows.Cast<ElredorDataRow>().Select(r => r["PART_NO"] + " " + ((ElredorNumberAttribute)r["QTY"]).GetValue(0)));
        }

        [Fact]
        public void RemovingARowDropsANewRowAndKeepsAQueriedOneForTheServer()
        {
            ElredorDataTable table = new ElredorDataTable(OrderMeta());
            // After ClearDirty O-1 counts as a queried row, while O-2 added afterwards counts as
            // new.
            ElredorDataRow queried = Order(table, "O-1");
            table.ClearDirty();
            ElredorDataRow added = Order(table, "O-2");

            // A new row that is removed has never been on the server, so it leaves the table
            // completely.
            table.Rows.Remove(added);
            // A queried row that is removed stays in Rows so the deletion can still be sent.
            table.Rows.Remove(queried);

            Assert.Equal(new[] { queried }, table.Rows.Cast<ElredorDataRow>().ToArray());
            ElredorDataTable changes = table.GetChanges(true);
            // GetChanges(true) holds only that kept row, in state Deleted.
            Assert.Equal(ElredorDataRowState.Deleted, Assert.Single(changes.Rows.Cast<ElredorDataRow>()).RowState);
            table.ClearDirty();
            // ClearDirty then drops the deleted row, leaving zero rows.
            Assert.Equal(0, table.Count);
        }

        [Fact]
        public void DataSetIsDirtyWhileARowIsChanged()
        {
            ElredorDataSet dataSet = new ElredorDataSet();
            ElredorDataTable table = new ElredorDataTable(OrderMeta());
            dataSet.Tables.Add(table);
            int changes = 0;
            // Counts dirty-state transitions of the data set, not single value changes.
            dataSet.DirtyStateChanged += delegate { changes++; };

            ElredorDataRow row = Order(table, "O-1", 1);
            // Adding a row with its values makes the set dirty: the first event, although Order
            // made many changes.
            Assert.True(dataSet.Dirty);
            table.ClearDirty();
            // ClearDirty makes the set clean again: the second event.
            Assert.False(dataSet.Dirty);
            ((ElredorNumberAttribute)((ElredorArrayAttribute)row["LINES"]).GetValue().Rows[0]["QTY"]).SetValue(3);
            // Changing a quantity in a nested line marks the owning order row Modified and the set
            // dirty again: the third event, so three in all.
            Assert.True(dataSet.Dirty);
            Assert.Equal(ElredorDataRowState.Modified, row.RowState);
            Assert.Equal(3, changes);
        }

        [Fact]
        public void SettingIsNullToFalseKeepsTheValue()
        {
            ElredorDataTable table = new ElredorDataTable(OrderMeta());
            ElredorDataRow row = Order(table, "O-1");
            table.ClearDirty();

            // Setting IsNull to false on a value that is already set changes neither the value nor
            // the row state.
            row["ORDER_NO"].IsNull = false;

            Assert.Equal("O-1", row["ORDER_NO"].ToString());
            Assert.Equal(ElredorDataRowState.Unchanged, row.RowState);
        }

        [Fact]
        public void SaveReplyReadFromBytesMergesIntoTheRow()
        {
            ElredorDataTable table = new ElredorDataTable(OrderMeta());
            ElredorDataRow row = Order(table, "O-1", 1);
            ElredorDataTable reply = new ElredorDataTable();
            // The reply is read from the table's own saved bytes, so its row stands for the same
            // order as the original.
            reply.LoadBytes(table.SaveBytes());
            ((ElredorAlphaAttribute)reply.Rows[0]["ORDER_NO"]).SetValue("O-1b");

            // ApplyChanges copies the reply's values into the matching row and leaves it
            // Unchanged, as after a save on the server.
            table.ApplyChanges(reply);

            Assert.Equal("O-1b", row["ORDER_NO"].ToString());
            Assert.Equal(ElredorDataRowState.Unchanged, row.RowState);
        }
    }

    /// <summary>
    /// Query conditions and sorting of 009.
    /// </summary>
    public class ConditionSortTests
    {
        /// <summary>
        /// Returns a new three-column part layout on each call, so tests never share columns.
        /// </summary>
        static ElredorDataColumnCollection PartMeta()
        {
            ElredorDataColumnCollection part = new ElredorDataColumnCollection("PART");
            part.Add("PART_NO", ElredorAttributeType.Alpha);
            part.Add("PART_TYPE", ElredorAttributeType.Alpha);
            part.Add("QTY", ElredorAttributeType.Number);
            return part;
        }

        [Fact]
        public void ConditionsTravelWithTheConditionRowAndRowsSortByColumn()
        {
            ElredorDataColumnCollection meta = PartMeta();
            ElredorDataRow condition = meta.CreateRow();
            condition.AddCondition(meta["QTY"].CreateCondition(ElredorConditionOperatorType.GreaterThan, 5.0));
            // The second condition joins the first with Or, and that category is kept on the whole
            // condition read back below.
            condition.AddCondition(meta["PART_TYPE"].CreateValueInCondition(new object[] { "A", "B" }), ElredorConditionCategoryType.Or);

            ElredorDataRow received = meta.CreateRow();
            // The condition is formatted to its wire form and loaded into a fresh row of the same
            // layout, as a receiver would do.
            ElredorDataRow.LoadConditionRow(ElredorDataRow.FormatConditionRow(condition), received);

            Assert.Equal(ElredorConditionCategoryType.Or, received.GetCondition().ConditionCategory);
            // The ValueIn value comes back as an object array, joined here as "A,B"; the number
            // 5.0 prints as "5".
            Assert.Equal(new[] { "QTY GreaterThan 5", "PART_TYPE ValueIn A,B" },
                received.GetCondition().Select(c => c.ColumnMarshalName + " " + c.OperatorType + " " +
                    (c.Value is object[] ? string.Join(",", (object[])c.Value) : c.Value.ToString())));

            ElredorDataTable table = new ElredorDataTable(meta);
            foreach (double qty in new[] { 10, 8, 9.5 })
            {
                ElredorDataRow row = table.NewRow();
                ((ElredorNumberAttribute)row["QTY"]).SetValue(qty);
                table.Rows.Add(row);
            }
            // Direction 1 sorts ascending and -1 descending: 10, 8, 9.5 becomes 8, 9.5, 10 and
            // then 10, 9.5, 8.
            table.Rows.SortRows(meta["QTY"], 1);
            Assert.Equal(new[] { 8, 9.5, 10 }, table.Rows.Cast<ElredorDataRow>().Select(r => ((ElredorNumberAttribute)r["QTY"]).GetValue(0)));
            table.Rows.SortRows(meta["QTY"], -1);
            Assert.Equal(new[] { 10, 9.5, 8 }, table.Rows.Cast<ElredorDataRow>().Select(r => ((ElredorNumberAttribute)r["QTY"]).GetValue(0)));
        }

        [Fact]
        public void OrderByClauseNamesDescendingFields()
        {
            ElredorDataRow row = PartMeta().CreateRow();
            // Descending() marks the QTY column, so the clause gets "QTY DESC" while PART_NO keeps
            // the default ascending order with no suffix.
            string clause = ElredorSort.FormatOrderByClause(new[] { row["PART_NO"], row["QTY"].Descending() });
            Assert.Equal("PART_NO,QTY DESC", clause);
            ElredorSort.OrderBy parsed = ElredorSort.ParseOrderByClause(clause);
            // Parsing the clause gives one direction per column, in clause order.
            Assert.Equal(new[] { ElredorSortOrder.Ascending, ElredorSortOrder.Descending }, parsed.SortDirections);
        }

        [Fact]
        public void DetailConditionReadsBackItsDetailRow()
        {
            ElredorDataColumnCollection line = PartMeta();
            ElredorDataColumnCollection order = new ElredorDataColumnCollection("ORDER");
            order.Add("LINES", ElredorAttributeType.Array).ContainedRecordMeta = line;
            ElredorDataRow detail = line.CreateRow();
            detail.SetCondition(line["PART_NO"].CreateCondition(ElredorConditionOperatorType.Like, "P-%"));
            ElredorDataRow condition = order.CreateRow();
            // The detail condition wraps a row of the nested line layout together with its own
            // Like condition.
            condition.SetCondition(order["LINES"].CreateDetailCondition(detail, ElredorDetailQueryCategory.NotExistsIn));

            ElredorDataRow received = order.CreateRow();
            ElredorDataRow.LoadConditionRow(ElredorDataRow.FormatConditionRow(condition), received);

            // IsType returns the condition cast to the detail type, so the nested row can be
            // checked after the round trip.
            ElredorDetailCondition read = Assert.IsType<ElredorDetailCondition>(received.GetCondition());
            Assert.Equal("LINES", read.ColumnMarshalName);
            Assert.Equal(ElredorDetailQueryCategory.NotExistsIn, read.Category);
            // The nested row keeps its single Like condition with the pattern "P-%".
            Assert.Equal("P-%", Assert.Single(read.Detail.GetCondition()).Value);
        }
    }

    /// <summary>
    /// The trace hub of 053.
    /// </summary>
    public class TraceTests
    {
        [Fact]
        public void TraceLineReachesItsSubscriber()
        {
            List<ElredorTraceEventArgs> received = new List<ElredorTraceEventArgs>();
            ElredorTraceEventHandler handler = (sender, e) => received.Add(e);
            // TraceEventClient is a static event; the finally block detaches the handler so later
            // tests do not feed this list.
            ElredorTrace.TraceEventClient += handler;
            try
            {
                ElredorTrace.WriteWarningLine("Orders", "Low stock");
                // An enum subcategory is reported by its name, here "Dictionary", with Normal
                // severity.
                ElredorTrace.WriteLine(ElredorTraceSubCategoryId.Dictionary, "Loaded");
            }
            finally
            {
                ElredorTrace.TraceEventClient -= handler;
            }

            // Both lines arrive at the same subscriber in the order written.
            Assert.Equal(2, received.Count);
            Assert.Equal("Orders", received[0].Subcategory);
            Assert.Equal("Low stock", received[0].Info);
            Assert.Equal(ElredorTraceSeverityId.Warning, received[0].Severity);
            // The test assembly is no Weltador assembly: a feature message.
            Assert.Equal(ElredorCategoryType.RWCFeatureMessage, received[0].Category);
            Assert.Equal("Dictionary", received[1].Subcategory);
            Assert.Equal(ElredorTraceSeverityId.Normal, received[1].Severity);
        }

        [Fact]
        public void ServerCallsAreTracedBeforeAndAfter()
        {
            List<string> calls = new List<string>();
            // Before and after server calls use separate static events; each handler records the
            // category and the server output text it got.
            ElredorTraceEventHandler before = (s, e) => calls.Add("before " + e.Category + " " + e.LastServerOutput);
            ElredorTraceEventHandler after = (s, e) => calls.Add("after " + e.Category + " " + e.LastServerOutput);
            ElredorTrace.TraceEventBeforeInvoke += before;
            ElredorTrace.TraceEventAfterInvoke += after;
            try
            {
                // The text passed in comes back as LastServerOutput, tagged with the ServerInvoke
                // category.
                ElredorTrace.WriteBeforeServerInvoke("request");
                // The after-PL/SQL call is tagged PLSQLServerInvoke, distinct from the general
                // server call category.
                ElredorTrace.WriteAfterPLSQLInvoke("result");
            }
            finally
            {
                ElredorTrace.TraceEventBeforeInvoke -= before;
                ElredorTrace.TraceEventAfterInvoke -= after;
            }
            Assert.Equal(new[] { "before ServerInvoke request", "after PLSQLServerInvoke result" }, calls);
        }
    }

    /// <summary>
    /// Translation through the static events of ElredorTranslation, answered here as the host does.
    /// </summary>
    public class TranslationTests
    {
        [Fact]
        public void TermIsTranslatedThroughTheTranslationEvents()
        {
            // Answers only for one context and control pair; for any other pair it leaves
            // Translation unset.
            ElredorTranslationEventHandler displayName = (s, e) =>
            {
                if (e.Context == "Orders.frmOrder" && e.ControlName == "lblCustomer")
                    e.Translation = "Kunde";
            };
            // Maps every asked term key to its text plus " (de)", which lets the test see that
            // each term went through the handler.
            ElredorTranslationEventHandler terms = (s, e) =>
            {
                e.TranslatedItems = new Hashtable();
                foreach (DictionaryEntry term in e.Terms)
                    e.TranslatedItems[term.Key] = term.Value + " (de)";
            };
            ElredorTranslation.GetDisplayNameEvent += displayName;
            ElredorTranslation.GetTermEvent += terms;
            try
            {
                Assert.Equal("Kunde", ElredorTranslation.GetDisplayName("Orders.frmOrder", "lblCustomer", "Customer"));
                Hashtable asked = new Hashtable { { "ORDER", "Order" } };
                // The table returned holds the handler's translated texts under the asked keys.
                Assert.Equal("Order (de)", ElredorTranslation.GetTranslations(asked)["ORDER"]);
            }
            finally
            {
                ElredorTranslation.GetDisplayNameEvent -= displayName;
                ElredorTranslation.GetTermEvent -= terms;
            }
        }
    }

    /// <summary>
    /// Rules of the 053 helpers that other parts rely on.
    /// </summary>
    public class CoreRuleTests
    {
        /// <summary>
        /// The database error code and the procedure prefix are stripped and the ORA-06512 line is
        /// dropped; a message with no error code stays as it is, and an empty message gives the
        /// fallback text.
        /// </summary>
        [Theory]
        [InlineData("ORA-20110: Order.Check: Customer is blocked\nORA-06512: at line 1", "Customer is blocked")]
        [InlineData("ORA-01403: no data found", "no data found")]
        [InlineData("Connection lost", "Connection lost")]
        [InlineData("", "(none)")]
        public void ServerInfoIsStrippedFromDatabaseMessages(string message, string expected)
        {
            Assert.Equal(expected, ElredorException.StripElredorBaseServerInfo(message, "(none)"));
        }

        [Fact]
        public void UrlParametersAreParsedAndFormatted()
        {
            // The doubled ampersand leaves an empty segment that is not counted, so the address
            // holds two parameters; %20 decodes to a space.
            ElredorUrlAddress url = new ElredorUrlAddress("ifswin:Orders.Order?ORDER_NO=O%201&&SHOW#lines");
            Assert.Equal(2, url.Parameters.Count);
            // Names are looked up without regard to case, so "order_no" finds ORDER_NO.
            Assert.Equal("O 1", url.GetParameter("order_no", null));
            // A parameter with no value gives null, not the default "x" passed here.
            Assert.Null(url.GetParameter("SHOW", "x"));
            url.SetParameter("SITE", "A&B");
            // Format writes a single ampersand between parameters, encodes the new value's
            // ampersand as %26 and keeps the "#lines" fragment.
            Assert.Equal("ifswin:Orders.Order?ORDER_NO=O%201&SHOW&SITE=A%26B#lines", url.Format());
        }

        [Fact]
        public void MessageWithARepeatedAttributeUnpacksToADictionaryOfTheFirstValue()
        {
            ElredorMessage message = new ElredorMessage();
            message.Name = "ORDER";
            message.AddAttribute("LINE", "1");
            message.AddAttribute("LINE", "2");
            IDictionary<string, string> attributes;
            Assert.True(message.AsString.ElredorMessageUnpack(out attributes));
            // The second "LINE" attribute does not replace the first: unpacking keeps "1".
            Assert.Equal("1", attributes["LINE"]);
        }
    }

    /// <summary>
    /// Settings local to the client, kept by ElredorLocalUserSettingsProvider in isolated storage.
    /// </summary>
    public class LocalSettingsTests
    {
        /// <summary>
        /// The attribute routes loading and saving of this settings class to the local user
        /// settings provider.
        /// </summary>
        [System.Configuration.SettingsProvider(typeof(Weltador.Elredor.Core.LocalSettings.ElredorLocalUserSettingsProvider))]
        public class ClientSettings : System.Configuration.ApplicationSettingsBase
        {
            [System.Configuration.UserScopedSetting]
            [System.Configuration.DefaultSettingValue("")]
            public string LastOrder
            {
                get { return (string)this["LastOrder"]; }
                set { this["LastOrder"] = value; }
            }
        }

        [Fact]
        public void SavedSettingIsReadBackByANewInstance()
        {
            // A new random value each run means a value left in the store by an earlier run cannot
            // make the test pass.
            string value = "O-" + Guid.NewGuid().ToString("N");
            ClientSettings settings = new ClientSettings();
            settings.LastOrder = value;
            settings.Save();

            // A fresh instance reads the value back from the store, not from the instance that
            // saved it.
            Assert.Equal(value, new ClientSettings().LastOrder);
        }

        [Fact]
        public void SettingsFilesGiveBackOnlyTheTypesWrittenToThem()
        {
            const string file = "Part003Settings.dat";
            // The dictionary holds only a string and a byte array, types the storage reads back.
            var settings = new Weltador.Elredor.Core.LocalSettings.ElredorLocalUserSettingsProvider.SettingsDictionary();
            settings["LastOrder"] = "O-1";
            settings["Layout"] = new byte[] { 1, 2 };
            ElredorStorage.Serialize(settings, file);
            Assert.Equal("O-1", ElredorStorage.Deserialize(file)["LastOrder"]);
            var credentials = new Weltador.Elredor.AccessProvider.Interactive.ElredorLoginCredentials { ConnectTo = "http://127.0.0.1/" };
            // The false flag stores an object of another type than the settings dictionary, here
            // login credentials.
            ElredorStorage.Serialize(credentials, file, false);
            Assert.Equal("http://127.0.0.1/", ((Weltador.Elredor.AccessProvider.Interactive.ElredorLoginCredentials)ElredorStorage.Deserialize(file, false)).ConnectTo);

            // a file holding any other type, as another program may leave in the store, is not read
            settings["Version"] = new Version(8, 2);
            // With a Version in the dictionary, the whole file reads back as an empty dictionary
            // rather than failing.
            ElredorStorage.Serialize(settings, file);
            Assert.Empty(ElredorStorage.Deserialize(file));
            ElredorStorage.Serialize(new Version(8, 2), file, false);
            // A file written with a Version at its top level is not returned as a Version.
            Assert.IsNotType<Version>(ElredorStorage.Deserialize(file, false));
        }
    }
}
