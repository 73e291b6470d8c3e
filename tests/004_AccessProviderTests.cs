/*
 * Integration tests that drive the connection, activity commands, PL/SQL commands, login dialog
 * and binding lists against an application server started on 127.0.0.1. xUnit builds a new
 * instance of the test class for each test, so every test gets its own server, user account and
 * request log, and Dispose stops that server. Tests call through a connection made by Connect and
 * then check both the returned data and the server log, whose lines show each logon, invoke and
 * PL/SQL block that reached the server. Window tests use a Windows Forms timer that acts on forms
 * while a modal dialog blocks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Authentication;
using System.Windows.Forms;
using Weltador.Application.ExcelReporter.Connection;
using Weltador.Elredor;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.AccessProvider.Interactive;
using Weltador.Elredor.AccessProvider.PLSQL;
using Weltador.Elredor.Data;
using Weltador.Elredor.Windows.Forms;
using Weltador.Stubs.AppServer;
using Xunit;

namespace Weltador.Tests.Part004
{
    /// <summary>
    /// Server access, login and binding run against the application server stand-in on 127.0.0.1.
    /// </summary>
    public class AccessProviderTests : IDisposable
    {
        /// <summary>
        /// Started in the field initializer, so the server is already running when the constructor
        /// adds the user.
        /// </summary>
        private readonly AppServer server = AppServer.Start(0);

        public AccessProviderTests()
        {
            // The only account the server knows; Connect logs on with it and the wrong-password
            // test relies on it.
            server.AddUser("alice", "secret");
        }

        public void Dispose()
        {
            // Runs after each test, so servers and their logs never carry over between tests.
            server.Stop();
        }

        private ElredorConnection Connect()
        {
            ElredorConnection connection = new ElredorConnection(server.Url, "alice", "secret");
            // CatchExceptions off lets server and connection errors reach the test as exceptions
            // instead of being handled inside the connection.
            connection.CatchExceptions = false;
            connection.InteractiveMode = false;
            return connection;
        }

        private static ElredorDataRow Person(string objid, string name)
        {
            // A value row with text attributes only, used both as a saved record and as a key.
            ElredorDataRow row = new ElredorDataRow("PERSON");
            row.Add("OBJID", new ElredorTextAttribute(objid));
            row.Add("NAME", new ElredorTextAttribute(name));
            return row;
        }

        private static ElredorDataRow PersonCondition()
        {
            // A condition row with columns but no values, so the query returns every saved person.
            ElredorDataRow condition = new ElredorDataRow("PERSON");
            condition.Columns.Add("OBJID", ElredorAttributeType.Text);
            condition.Columns.Add("NAME", ElredorAttributeType.Text);
            return condition;
        }

        [Fact]
        public void ActivityCallsSaveRowsAndQueryThemBack()
        {
            ElredorActivityContext context = new ElredorActivityContext(Connect(), server.Url);
            new ElredorActivityCommand(context, "PersonHandling.SavePerson").ExecuteNonQuery(Person("P1", "Ann"));
            new ElredorActivityCommand(context, "PersonHandling.SavePerson").ExecuteNonQuery(Person("P2", "Bob"));

            ElredorDataTable result = new ElredorDataTable("PERSON");
            new ElredorActivityCommand(context, "PersonHandling.QueryPerson")
                .ExecuteReader(new ElredorActivityQueryRow(PersonCondition(), new ElredorQueryOptions(0, 0), result));

            // Both saved persons come back in the order they were saved.
            Assert.Equal(new[] { "Ann", "Bob" }, result.Rows.Cast<ElredorDataRow>().Select(r => r["NAME"].ToString()).ToArray());

            ElredorDataRow key = Person("P2", null);
            // ClearDirty is applied to the key before it is sent to GetPerson.
            key.ClearDirty();
            ElredorDataRow got = new ElredorDataRow();
            // The second row receives the server's answer.
            new ElredorActivityCommand(context, "PersonHandling.GetPerson").ExecuteNonQuery(key, got);
            Assert.Equal("Bob", got["NAME"].ToString());
            // Four commands share one context but log on once, so the session is kept across
            // calls.
            Assert.Equal(1, server.Log.Count(l => l.StartsWith("LOGON alice")));
        }

        [Fact]
        public void ActivityCommandTextMustNameInterfaceAndOperation()
        {
            ElredorActivityContext context = new ElredorActivityContext(Connect(), server.Url);
            // Command text without the "Interface.Operation" form is refused before anything is
            // sent: no INVOKE line appears in the log.
            Assert.Throws<InvalidOperationException>(() => new ElredorActivityCommand(context, "SavePerson").ExecuteNonQuery(Person("P1", "Ann")));
            Assert.DoesNotContain(server.Log, l => l.StartsWith("INVOKE"));
        }

        public class PersonView : Weltador.Elredor.Data.Typed.ElredorTypedDataRowBase
        {
            /// <summary>
            /// A typed row built on an empty column collection, enough to be passed as the query
            /// condition.
            /// </summary>
            public PersonView() : base(new ElredorDataColumnCollection()) { }
        }

        public interface IPersonQuery
        {
            void Query(PersonView condition, ElredorQueryOptions options, ElredorDataTable result);
        }

        public class PersonQueryHandler : ElredorActivityHandlerBase, IPersonQuery
        {
            public void Query(PersonView condition, ElredorQueryOptions options, ElredorDataTable result)
            {
                // Adds one empty row per call, so the row count shows how many times the handler
                // ran.
                result.Rows.Add(result.NewRow());
            }
        }

        [Fact]
        public void DataAdapterFillRaisesItsEventsOncePerFill()
        {
            ElredorActivityDataAdapter adapter = new ElredorActivityDataAdapter();
            // The handler is a local object, so Fill runs the query in process without the server.
            adapter.ActivityHandler = new PersonQueryHandler();
            adapter.DataSet = People();
            // The select command names the interface and its method as "IPersonQuery.Query".
            adapter.SelectCommand = "IPersonQuery.Query";
            adapter.Deferred = true;
            int filled = 0, conditions = 0;
            adapter.AfterFilled += delegate { filled++; };
            adapter.ModifyDeferredPopulateCondition += delegate { conditions++; };

            // A single Fill must run the handler once and raise each event once: one row, one
            // AfterFilled, one condition event.
            adapter.Fill();

            Assert.Equal(1, adapter.DataSet.Tables[0].Rows.Count);
            Assert.Equal(1, filled);
            Assert.Equal(1, conditions);
        }

        [Fact]
        public void PlsqlBlockReturnsItsOutBinds()
        {
            const string block = "BEGIN :NAME := Person_API.Get_Name(:ID); :COUNT := 2; END;";
            // The server also answers a new ID, but ID is bound as In, so its value must stay
            // "P1".
            server.SetPlsqlAnswer(block, new Dictionary<string, object> { { "NAME", "Ann" }, { "COUNT", 2 }, { "ID", "changed" } });

            ElredorPLSQLCommand command = new ElredorPLSQLCommand(Connect(), block);
            command.BindVariables.AddElredorTextVariable("NAME", null, ElredorBindVariableDirection.Out);
            command.BindVariables.AddElredorNumberVariable("COUNT", 0, ElredorBindVariableDirection.Out);
            command.BindVariables.AddElredorTextVariable("ID", "P1", ElredorBindVariableDirection.In);
            command.ExecuteNonQuery();

            Assert.Equal("Ann", command.BindVariables["NAME"].Value.ToString());
            // The number out bind comes back as a number attribute holding 2.0.
            Assert.Equal(2.0, ((ElredorNumberAttribute)command.BindVariables["COUNT"].Value).GetValue(0));
            Assert.Equal("P1", command.BindVariables["ID"].Value.ToString());
            // The log shows the block was sent exactly as written.
            Assert.Contains(server.Log, l => l.Contains("PLSQL " + block));
        }

        [Fact]
        public void PlsqlSelectReadsItsRows()
        {
            const string select = "SELECT name, age FROM person";
            server.SetPlsqlRows(select,
                new Dictionary<string, object> { { "NAME", "Ann" }, { "AGE", 31 } },
                new Dictionary<string, object> { { "NAME", "Bob" }, { "AGE", 42 } });

            ElredorDataTable rows = new ElredorPLSQLSelectCommand(Connect(), select).ExecuteReader("PERSON", 1);

            Assert.Equal(new[] { "Ann", "Bob" }, rows.Rows.Cast<ElredorDataRow>().Select(r => r["NAME"].ToString()).ToArray());
            // The numeric age of the second row reads back as the string "42".
            Assert.Equal("42", rows.Rows[1]["AGE"].ToString());
        }

        [Fact]
        public void PlsqlSelectInDebugModeSendsItsColumnTypesAgainOnTheNextFetch()
        {
            const string select = "SELECT name, age FROM person";
            server.SetPlsqlRows(select, new Dictionary<string, object> { { "NAME", "Ann" }, { "AGE", 31 } });
            ElredorConnection connection = Connect();
            // In debug mode the command sends its declared column types with the select.
            connection.DebugSettings.DebugMode = true;
            ElredorPLSQLSelectCommand command = new ElredorPLSQLSelectCommand(connection, select);
            command.AddSelectColumnMeta(ElredorAttributeType.Text, 100, "NAME_");
            command.AddSelectColumnMeta(ElredorAttributeType.Number, 0, "AGE_");

            // each fetch gets the debug names back from the server
            Assert.Single(command.ExecuteReader("PERSON").Rows);
            Assert.Single(command.ExecuteReader("PERSON").Rows);
            // The column names given to the command are still in place after two fetches.
            Assert.Equal(new[] { "NAME_", "AGE_" }, command.SelectColumnMeta.Select(c => c.VarName).ToArray());
        }

        [Fact]
        public void PlsqlCallWrapsAStatementIntoABlock()
        {
            ElredorPLSQLCommand command = new ElredorPLSQLCommand(Connect(), "Person_API.Remove(:ID)");
            command.BindVariables.AddElredorTextVariable("ID", "P1", ElredorBindVariableDirection.In);
            command.ExecuteNonQuery();

            // A bare statement is sent inside BEGIN and END; with a semicolon after it.
            Assert.Contains(server.Log, l => l.EndsWith("PLSQL BEGIN Person_API.Remove(:ID); END;"));
        }

        [Fact]
        public void WrongPasswordIsRefusedAsAnAuthenticationError()
        {
            ElredorConnection connection = new ElredorConnection(server.Url, "alice", "wrong");
            connection.CatchExceptions = false;
            // A refused logon surfaces as a system exception whose inner exception is an
            // AuthenticationException.
            ElredorSystemException error = Assert.Throws<ElredorSystemException>(() => connection.Invoke("PersonHandling", "SavePerson", Person("P1", "Ann")));
            Assert.IsType<AuthenticationException>(error.InnerException);
            // After a failed logon the session is not marked as started.
            Assert.False(connection.IsSessionInitialized);
        }

        [Fact]
        public void UnreachableServerFailsAsAConnectionFailure()
        {
            // No listener is expected on port 1 of the local host, so the call cannot connect.
            ElredorConnection connection = new ElredorConnection("http://127.0.0.1:1/", "alice", "secret");
            connection.CatchExceptions = false;
            Assert.Throws<ElredorConnectionFailedException>(() => connection.Invoke("PersonHandling", "SavePerson", Person("P1", "Ann")));
        }

        [Fact]
        public void BAConnectionKeepsItsLoggedInConnectionAcrossSerialization()
        {
            ElredorConnection connection = Connect();
            // This call makes the connection log on before it is serialized.
            connection.Invoke("PersonHandling", "SavePerson", Person("P1", "Ann"));
            ElredorLoginCredentials credentials = new ElredorLoginCredentials();
            credentials.ConnectTo = server.Url;
            credentials.Language = "sv-SE";

            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            // BinaryFormatter round trip of the connection wrapper with its logged-in connection
            // and credentials.
            formatter.Serialize(stream, new BAConnection(credentials, connection, false));
            stream.Position = 0;
            BAConnection copy = (BAConnection)formatter.Deserialize(stream);

            ElredorConnection restored = copy.Connection;
            restored.CatchExceptions = false;
            // The restored connection calls the server again without logging on a second time.
            restored.Invoke("PersonHandling", "SavePerson", Person("P2", "Bob"));

            Assert.Equal(connection.AuthenticationToken.AccessToken, copy.AccessToken);
            Assert.Equal("sv-SE", copy.LanguageCode());
            // One LOGON but two SavePerson invokes prove that the restored copy reused the
            // session.
            Assert.Equal(1, server.Log.Count(l => l.StartsWith("LOGON")));
            Assert.Equal(2, server.Log.Count(l => l.StartsWith("INVOKE alice PersonHandling.SavePerson")));
        }

        /// <summary>
        /// Runs the login dialog; the test does the user's part on the shown form. Any other window
        /// that opens (an error box) is noted and closed, so the test fails instead of waiting.
        /// </summary>
        private static DialogResult RunLoginDialog(ElredorLoginDialog dialog, ElredorLoginCredentials credentials, Action<Form> user, List<string> otherWindows)
        {
            // Makes sure the user's actions run only once, even though the timer keeps ticking
            // while the dialog is open.
            bool done = false;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // ToArray takes a snapshot, since closing a form below changes OpenForms during
                // the loop.
                foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray())
                {
                    if (form.GetType().Name == "frmLogin" && !done)
                    {
                        done = true;
                        user(form);
                    }
                    else if (form.GetType().Name != "frmLogin")
                    {
                        // Records the window's title and control texts before closing it, so the
                        // assert shows what opened.
                        otherWindows.Add(form.Text + ": " + string.Join(" ", form.Controls.Cast<Control>().Select(c => c.Text)));
                        // Closing any other window keeps ShowDialog from being stuck behind an
                        // unexpected modal box.
                        form.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                return dialog.ShowDialog(credentials, false, true);
            }
            finally
            {
                // Disposing the timer stops the polling once the dialog has returned or thrown.
                timer.Dispose();
            }
        }

        private static Control Find(Form form, string name)
        {
            // Searches nested controls too; Single throws when no control or several controls have
            // the name.
            return form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void LoginDialogRefusesAnEmptyUserNameAndLogsOnWithAGivenOne()
        {
            // the dialog picks its language from the user's culture
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // A fixed culture gives the dialog a known language; the old culture is restored in
            // finally.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            ElredorConnection connection = new ElredorConnection();
            ElredorLoginDialog dialog = new ElredorLoginDialog(connection);
            ElredorLoginCredentials credentials = new ElredorLoginCredentials();
            credentials.ConnectTo = server.Url;
            bool okWithEmptyUser = true;
            List<string> otherWindows = new List<string>();

            DialogResult result;
            try
            {
                result = RunLoginDialog(dialog, credentials, form =>
                {
                    // A user name of spaces only must count as empty and leave OK disabled.
                    Find(form, "txtUserName").Text = "  ";
                    Find(form, "txtPassword").Text = "secret";
                    okWithEmptyUser = Find(form, "buttonOk").Enabled;
                    // With a real user name OK is enabled again, so the click below logs on.
                    Find(form, "txtUserName").Text = "alice";
                    ((Button)Find(form, "buttonOk")).PerformClick();
                }, otherWindows);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }

            Assert.Empty(otherWindows);
            Assert.False(okWithEmptyUser);
            Assert.Equal(DialogResult.OK, result);
            Assert.True(dialog.Authenticated);
            Assert.Equal("alice", dialog.UserId);
            Assert.True(connection.IsSessionInitialized);
            // A successful logon also asks the server who the current user is, as the log shows.
            Assert.Contains(server.Log, l => l.StartsWith("INVOKE alice ClientApplication.IdentifyCurrentUser"));
        }

        private static ElredorDataSet People(params string[] names)
        {
            ElredorDataSet dataSet = new ElredorDataSet();
            ElredorDataTable table = new ElredorDataTable("PERSON");
            table.Columns.Add("NAME", ElredorAttributeType.Text);
            table.Columns.Add("AGE", ElredorAttributeType.Number);
            dataSet.Tables.Add(table);
            // The age grows by 10 before each use, so three names get 30, 40 and 50: Carl 30, Ann
            // 40, Bob 50.
            int age = 20;
            foreach (string name in names)
            {
                ElredorDataRow row = table.NewRow();
                ((ElredorAlphaAttribute)row["NAME"]).SetValue(name);
                ((ElredorNumberAttribute)row["AGE"]).SetValue(age += 10);
                table.Rows.Add(row);
            }
            return dataSet;
        }

        private static string[] Names(ElredorBindingListBase list)
        {
            // Reads names in the list's current sort and filter order.
            return list.Cast<ElredorDataRow>().Select(r => r["NAME"].ToString()).ToArray();
        }

        [Fact]
        public void BoundRowsAreSortedAndFilteredOnTheClient()
        {
            Form form = new Form();
            TextBox box = new TextBox();
            form.Controls.Add(box);
            ElredorMasterBindingList list = new ElredorMasterBindingList();
            list.ContainerControl = form;
            list.DataSet = People("Carl", "Ann", "Bob");
            ElredorBindingManager manager = new ElredorBindingManager();
            manager.SetElredorBindings(box, new ElredorBindingCollection(box, new[] { new ElredorBinding(box, "Text", list, "NAME") }));
            // Showing the form creates the controls and their binding context before the list is
            // initialised.
            form.Show();
            try
            {
                // EndInit loads the rows into the list; the box then shows the first row, Carl.
                list.EndInit();
                Assert.Equal("Carl", box.Text);

                list.ApplySort(list.AllColumns["NAME"], ListSortDirection.Ascending);
                Assert.Equal(new[] { "Ann", "Bob", "Carl" }, Names(list));

                // Filtering the sorted list by age above 35 keeps Ann at 40 and Bob at 50, and
                // drops Carl at 30.
                list.ApplyWhere(new ElredorSimpleCondition(list.AllColumns["AGE"], ElredorConditionOperatorType.GreaterThan, 35.0));
                Assert.Equal(new[] { "Ann", "Bob" }, Names(list));

                // Position 1 of the filtered, sorted list is Bob, and the bound box follows it.
                list.Position = 1;
                Assert.Equal("Bob", box.Text);

                // Removing the filter brings back all three rows.
                list.RemoveWhere();
                Assert.Equal(3, list.Count);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void BindingFollowsANewBindingContextOfItsControl()
        {
            Form form = new Form();
            TextBox box = new TextBox();
            form.Controls.Add(box);
            ElredorMasterBindingList list = new ElredorMasterBindingList();
            list.ContainerControl = form;
            list.DataSet = People("Carl", "Ann", "Bob");
            // The binding is not kept in a variable; it stays attached to the box it was made for.
            new ElredorBinding(box, "Text", list, "NAME");
            form.Show();
            try
            {
                list.EndInit();
                // Without sorting, position 1 is Ann, the second name given.
                list.Position = 1;
                Assert.Equal("Ann", box.Text);

                // A new binding context starts at the first row, so the box rebinds and shows
                // Carl.
                box.BindingContext = new BindingContext();
                Assert.Equal("Carl", box.Text);
            }
            finally
            {
                form.Dispose();
            }
        }
    }
}
