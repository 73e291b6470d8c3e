/*
 * Drives the time clock terminal control, its dialogs and its page against an in-process
 * application server whose PL/SQL answers are scripted per statement text. Results are checked
 * through the server's call log and, by reflection, the control's private fields. SetUpTerminal
 * scripts the terminal load, the button and item rows, the server time and the limit check, and
 * the page test reuses it. Button clicks that open modal dialogs are handled by WhenShown, which
 * polls the open forms on a timer so the test's action runs inside the modal loop. Pump spins the
 * message loop for work that finishes later.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Weltador.Application.TimeClockServices;
using Weltador.Elredor.AccessProvider;
using Weltador.Stubs.AppServer;
using Weltador.Stubs.ExplorerHost;
using Xunit;

namespace Weltador.Tests.Part018
{
    /// <summary>
    /// The Time Clock page opened in the Explorer host stand-in, as the Explorer navigates to it.
    /// </summary>
    public class TimeClockPageTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets its own server, and
        /// Dispose stops it afterwards.
        /// </summary>
        readonly AppServer server = AppServer.Start(0);

        public void Dispose()
        {
            server.Dispose();
        }

        [Fact]
        public void PageOpensAndShowsTheTerminalsButtons()
        {
            server.AddUser("alice", "secret");
            // the page's requirement: the activity TimeClockUtil, granted to the user
            server.SetActivityAnswer("UserGrants", "GetActivityGrants", new Dictionary<string, object> { { "Granted", true } });
            TimeClockTests.SetUpTerminal(server);
            // Connects with the same credentials that were just added to the server.
            HostApplication application = new HostApplication(new ElredorConnection(server.Url, "alice", "secret"));
            using (HostExplorer explorer = application.CreateExplorer())
            {
                explorer.Show();
                TimeClockFeature page = new TimeClockFeature();
                Assert.True(explorer.Open(page));
                // The title joins the clock type description scripted by SetUpTerminal
                // (TIMCLO_DESC) with the resource text for offline not allowed.
                Assert.Equal("Time Clock Feature - Main Gate - " + Weltador.Application.TimeClockServices.Properties.Resources.TEXT_OfflineNotAllowed, page.Title);
                // Three buttons, matching the three ButtonSelect rows of SetUpTerminal; they are
                // counted by runtime type name across the whole control tree.
                Assert.Equal(3, AllControls(page).Count(c => c.GetType().Name == "TimeClockButton"));
            }
        }

        /// <summary>
        /// Depth-first walk that yields each control before its children, so controls nested in
        /// panels are reached too.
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
    }

    /// <summary>
    /// The Time Clock control of 050 on a terminal form under Xvfb, talking to the application server
    /// stand-in through ElredorConnection. The server is set up as one terminal: a card reader
    /// (";" + 8-digit card number + end character), the buttons IN (card), OUT (dialog), BALANCE and
    /// TIME CARD (forms behind the licence check).
    /// </summary>
    public class TimeClockTests : IDisposable
    {
        /// <summary>
        /// The server answers by statement text, so each of these strings has to be the text the
        /// control sends; Calls also searches the log with them.
        /// </summary>
        const string LoadBlock = "DECLARE sTimeClockUserId VARCHAR2(20); sTimeClockType VARCHAR2(20); sCompanyId VARCHAR2(20); bTemp BOOLEAN := FALSE; BEGIN sTimeClockUserId:= ELREDOR_SESSION_API.Get_Elredor_User; TIME_CLOCK_TERMINAL_API.Get_All_Data(sTimeClockUserId, sTimeClockType, :TIME_OUT, :TIME_OUT_DIALOG, :COLOR, :TEXT_COLOR, sCompanyId, :DEFAULT_ORG_CODE, :DEFAULT_OUT_ORG_CODE, :NUM_KEY_BOARD, :HIDE_PRINT, :HIDE_HELP, :HIDE_CONFIRMATION, :PICTURE, :TIMEZONE_OFFSET); :TIME_CLOCK_TYPE := sTimeClockType; :TIME_CLOCK_ID:= sTimeClockUserId; :COMPANY_NAME := Company_API.Get_Name(sCompanyId); :DEFAULT_COMPANY := sCompanyId; :INFO_TEXT := Time_Clock_Type_API.Get_Info_Text(sTimeClockType); :TIMCLO_DESC := Time_Clock_Type_API.Get_Description(sTimeClockType); :BACKGROUND_COLOR := Time_Clock_Terminal_API.Get_Background_Color(:TIME_CLOCK_ID); bTemp := Dictionary_Sys.Component_Is_Installed('SHPORD'); IF bTemp THEN :IS_SHPORD_INSTALLED := 1; ELSE :IS_SHPORD_INSTALLED := 0; END IF; :CARD_DATA_EXISTS := TIME_CLOCK_GENERAL_API.Get_Card_Data(:CARD_DATA_LENGTH, :CARD_START_COMPANY_ID, :CARD_END_COMPANY_ID, :CARD_START_EMP_NO, :CARD_END_EMP_NO, :CARD_START_CARD_NO, :CARD_END_CARD_NO, :CARD_CONTENTS, :CARD_START_CHARACTER, :TIME_CLOCK_ID); :MISSING_CLOCKING_NOTIFY := TIME_CLOCK_TERMINAL_API.Get_Missing_Clocking_Notify(:TIME_CLOCK_ID); END;";
        const string ButtonSelect = "SELECT * FROM time_clock_detail_and_obj_lib WHERE time_clock_type = :TYPE ORDER BY default_in_absence";
        const string ItemSelect = "SELECT position, item, Time_Clock_Item_Visible_db, Time_Clock_Item_Editable_db, Time_Clock_Item_Mandatory_db, Init_Value, Sort_Order, Time_Clock_Reuse_db, lov_view, lov_where, lov_mandatory_params FROM time_clock_detail_item WHERE time_clock_type = :TYPE ORDER BY position,sort_order";
        const string TimeSelect = "SELECT TO_CHAR(sysdate,'YYYY-MM-DD HH24:MI:SS') FROM DUAL";
        const string CardBlock = "DECLARE BEGIN :EMP_NO := EMPLOYEE_ROUTINES_API.Get_Empno_From_Empcard(:COMPANY_ID,:CARD_NUMBER); Company_Person_API.Get_Employee_Id_From_Emp_Card(:COMPANY_ID,:EMP_NO,:CARD_NUMBER); END;";
        const string LimitBlock = "BEGIN Create_Stamps_API.Get_Normal_Limit_Error(:RESULT, :COMPANY_ID, :EMP_NO, :REG_TIME, :CLOCK_TYPE, :BATCH); END;";
        /// <summary>
        /// The clock method names appear both in the buttons' METHOD_CENTURA strings and inside
        /// ClockBlock.
        /// </summary>
        const string ClockIn = "Time_Pers_Diary_Clock_Util_API.Clock_In";
        const string ClockOut = "Time_Pers_Diary_Clock_Util_API.Clock_Out";
        const string LovProperties = "DECLARE view_name_ VARCHAR2(30); key_names_ VARCHAR2(32000); col_names_ VARCHAR2(32000); col_prompts_ VARCHAR2(32000); col_types_ VARCHAR2(32000); BEGIN Reference_Sys.Get_Lov_Properties(:VIEW_NAME, :KEY_NAMES, :COL_NAMES, :COL_PROMPTS, :COL_TYPES); END;";

        readonly AppServer server;
        readonly Form terminal = new Form { Size = new System.Drawing.Size(800, 600) };
        readonly TimeClockControl control = new TimeClockControl { Dock = DockStyle.Fill };
        /// <summary>
        /// A unique folder per test instance, removed in Dispose; the control writes its offline
        /// buffer TimeClockTrans.txt here.
        /// </summary>
        readonly string offlineDir = Path.Combine(Path.GetTempPath(), "timeclock-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Scripts the server and shows the form, but leaves Init to Start, so a test can change
        /// answers or button rows before the control loads them.
        /// </summary>
        public TimeClockTests()
        {
            server = AppServer.Start(0);
            server.AddUser("alice", "secret");
            SetUpTerminal(server);
            Directory.CreateDirectory(offlineDir);
            terminal.Controls.Add(control);
            terminal.Show();
        }

        public void Dispose()
        {
            terminal.Dispose();
            server.Dispose();
            Directory.Delete(offlineDir, true);
        }

        /// <summary>
        /// Takes alternating keys and values, e.g. Values("A", 1, "B", 2) gives A=1 and B=2. An odd
        /// count throws at pairs[i + 1], and a repeated key keeps its last value.
        /// </summary>
        static Dictionary<string, object> Values(params object[] pairs)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            for (int i = 0; i < pairs.Length; i += 2)
                values[(string)pairs[i]] = pairs[i + 1];
            return values;
        }

        /// <summary>
        /// Builds one row of ButtonSelect. direct 1 makes IN act without a dialog (the swipe
        /// tests), while 0 opens the clock dialog. The X positions 10, 120 and 230 keep the buttons
        /// apart.
        /// </summary>
        static Dictionary<string, object> Button(string text, string name, string method, string form, int direct, int position, int x)
        {
            return Values("TEXT", text, "TIME_CLOCK_OBJECT_NAME", name, "METHOD_CENTURA", method, "FORM_CENTURA", form,
                "DIALOG_CENTURA", "", "PICTURE", "", "CALC_RESULT_DB", "0", "AVAILABLE_OFFLINE_DB", "1",
                "DIRECT_EXECUTE_TYPE_DB", direct.ToString(), "LEAVE_DIALOG_OPEN", "FALSE", "X_POSITION", x, "Y_POSITION", 10,
                "Z_POSITION", 1, "POSITION", position, "COLOR", -1, "TEXT_COLOR", -1);
        }

        /// <summary>
        /// Builds one row of ItemSelect; position ties the item to the button with the same
        /// POSITION. lovView gives the item a list of values, where EMP_LOV(COMPANY_ID) filters on
        /// the current COMPANY_ID.
        /// </summary>
        static Dictionary<string, object> Item(int position, string item, string initValue, string mandatory, string lovView = "")
        {
            return Values("POSITION", position, "ITEM", item, "TIME_CLOCK_ITEM_VISIBLE_DB", "1", "TIME_CLOCK_ITEM_EDITABLE_DB", "1",
                "TIME_CLOCK_ITEM_MANDATORY_DB", mandatory, "INIT_VALUE", initValue, "SORT_ORDER", 1, "TIME_CLOCK_REUSE_DB", "3",
                "LOV_VIEW", lovView, "LOV_WHERE", "", "LOV_MANDATORY_PARAMS", "");
        }

        /// <summary>
        /// Internal so the page test can reuse it. shopOrder becomes IS_SHPORD_INSTALLED. The card
        /// layout gives length 9, with the card number from position 1 to 8 after the ";" start
        /// character.
        /// </summary>
        internal static void SetUpTerminal(AppServer server, int shopOrder = 0)
        {
            server.SetPlsqlAnswer(LoadBlock, Values("TIME_CLOCK_ID", "ALICE", "TIME_CLOCK_TYPE", "GATE", "TIME_OUT", 60, "TIME_OUT_DIALOG", 0,
                "DEFAULT_COMPANY", "10", "COMPANY_NAME", "Weltador", "TIMCLO_DESC", "Main Gate", "INFO_TEXT", "Swipe your card",
                "IS_SHPORD_INSTALLED", shopOrder, "CARD_DATA_EXISTS", "1", "CARD_DATA_LENGTH", 9, "CARD_START_CARD_NO", 1, "CARD_END_CARD_NO", 8,
                "CARD_CONTENTS", "CARD_NO", "CARD_START_CHARACTER", ";", "MISSING_CLOCKING_NOTIFY", "FALSE"));
            // Button positions 1, 2 and 3 are IN, OUT and BALANCE, so the position-2 and
            // position-3 items give the OUT and BALANCE dialogs their COMPANY_ID and EMP_NO
            // fields.
            server.SetPlsqlRows(ButtonSelect,
                Button("In", "IN NORMAL", ClockIn + "(COMPANY_ID,EMP_NO,REG_STAMP,TERMINAL_CODE)", "", 1, 1, 10),
                Button("Out", "OUT NORMAL", ClockOut + "(COMPANY_ID,EMP_NO,REG_STAMP,TERMINAL_CODE)", "", 0, 2, 120),
                Button("Balance", "BALANCE", "", "dlgBalance", 0, 3, 230));
            server.SetPlsqlRows(ItemSelect, Item(2, "COMPANY_ID", "", "1"), Item(2, "EMP_NO", "", "1", "EMP_LOV(COMPANY_ID)"),
                Item(3, "COMPANY_ID", "", "1"), Item(3, "EMP_NO", "", "1"));
            server.SetPlsqlRows(TimeSelect, Values("TIME", "2026-12-14 07:59:30"));
            server.SetPlsqlAnswer(LimitBlock, Values("RESULT", "0"));
        }

        /// <summary>
        /// Reads a private instance field by name. A wrong name leaves GetField returning null and
        /// fails with NullReferenceException; a wrong T fails the cast.
        /// </summary>
        T Field<T>(string name)
        {
            return (T)typeof(TimeClockControl).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
        }

        /// <summary>
        /// Looks only at the control's direct children and throws from First when no button has
        /// that object name.
        /// </summary>
        Button TerminalButton(string objectName)
        {
            return control.Controls.OfType<Button>().First(b => b.GetType().Name == "TimeClockButton" &&
                (string)b.GetType().GetProperty("TimeClockObjectName").GetValue(b) == objectName);
        }

        /// <summary>
        /// Returns a final evaluation of done, so a condition that turns true on the last pass
        /// still counts; the default wait is 10 seconds.
        /// </summary>
        static bool Pump(Func<bool> done, int seconds = 10)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return done();
        }

        /// <summary>
        /// Runs act on the first visible form of the given type as soon as it opens (inside its modal loop)
        /// and, where ready is given, is ready (a form that fills itself while it loads pumps messages meanwhile).
        /// </summary>
        internal static void WhenShown(string typeName, Action<Form> act, Func<Form, bool> ready = null)
        {
            // A Windows Forms timer ticks through the message loop, so it keeps firing while a
            // modal dialog runs its own loop. It stops before act, so a dialog that act opens
            // cannot trigger it again.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                Form form = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == typeName && f.Visible && (ready == null || ready(f)));
                if (form == null)
                    return;
                timer.Stop();
                act(form);
            };
            timer.Start();
        }

        /// <summary>
        /// Counts the PL/SQL entries in the server log that contain the text, so a statement sent
        /// twice counts twice.
        /// </summary>
        int Calls(string text)
        {
            return server.Log.Count(l => l.Contains("PLSQL") && l.Contains(text));
        }

        void Start()
        {
            control.Init(new ElredorConnection(server.Url, "alice", "secret"), "alice", true, offlineDir);
        }

        /// <summary>
        /// Clicks IN and then writes the card string into the card field. The lookup and clocking
        /// follow later, which is why callers Pump.
        /// </summary>
        void Swipe(string card)
        {
            TerminalButton("IN NORMAL").PerformClick();
            Field<Control>("elredorCardData").Text = card;
        }

        const string BalanceEmployee = "DECLARE dummy_ NUMBER; checked_emp_no_ VARCHAR2(20); actual_compId_ VARCHAR2(20); BEGIN actual_compId_ := Person_Company_API.Get_Company_Id(:DEFCOMPANY_ID); :COMPANY_ID := actual_compId_; checked_emp_no_ := Employee_Routines_API.Check_Employee_No(dummy_, actual_compId_, :EMP_NO, :BATCH); :CHECKED_EMP_NO := checked_emp_no_; :EMP_NAME := Company_Pers_API.get_name(actual_compId_, :CHECKED_EMP_NO); END;";
        const string BalanceSelect = "SELECT ts.balance_id, tb.balance_description, to_char(sum(ts.balance_value),'99999.99') as sum, tb.unit FROM time_balance_value_sum ts, time_balance tb WHERE ts.balance_id = tb.balance_id AND ts.company_id = tb.company_id AND ts.wage_class = tb.wage_class AND ts.company_id = :COMPANY_ID AND ts.emp_no = :EMP_NO AND ts.account_date = :ACCOUNT_DATE AND ts.always_visible = 'TRUE' GROUP BY ts.balance_id, tb.balance_description, tb.unit ORDER BY ts.balance_id";
        const string TimeCardWeek = "DECLARE week_start_day_ NUMBER; week_date_ DATE; company_id_ VARCHAR2(20); org_code_ VARCHAR2(20); name_ VARCHAR2(20); wage_class_ VARCHAR2(20); timrep_authorized_ VARCHAR2(20); job_status_ VARCHAR2(20); presence_hours_ NUMBER; job_hours_ NUMBER; actual_compId_ VARCHAR2(20); valid_from_ DATE; valid_to_ DATE; CURSOR getPeriod IS SELECT MIN(valid_from), MAX(valid_to) FROM COMPANY_PERS_ASSIGN WHERE company_id = :COMPANYID AND emp_no = :COMEMPNO AND ((valid_from <= week_date_ + 6) OR (valid_to >= week_date_)) AND primary = '1'; BEGIN actual_compId_ := Person_Company_API.Get_Company_Id(:COMCOMPANYID); IF (actual_compId_ IS NULL) THEN Company_Person_API.Get_Company_Id_From_Emp(actual_compId_,:COMEMPNO); END IF; :COMPANYID := actual_compId_; week_start_day_ := Work_Time_Calendar_Opt_API.Get_Comp_Emp_Week_Start_Day(actual_compId_, :COMEMPNO, :SERVERTIME); :WEEKSTARTDAY := week_start_day_; :DATE := Calendar_API.Get_First_Week_Day(:SERVERTIME, week_start_day_); week_date_ := :DATE; Time_Pers_Diary_Clock_Util_Api.Prepare_Temp_Clock__(actual_compId_, :COMEMPNO, week_date_, week_date_, week_date_ + 6); :EMPNAME := Company_Pers_API.Get_Name(actual_compId_, :COMEMPNO); :NORMALHRS := Time_Pers_Diary_Result_API.Get_Normal_Hours(actual_compId_, :COMEMPNO, week_date_, week_date_ + 6); :OVERTIMEHRS := Time_Pers_Diary_Result_API.Get_Overtime_Hours(actual_compId_, :COMEMPNO, week_date_, week_date_ + 6); :EXTRATIME := Time_Pers_Diary_Result_API.Get_Extra_Hours(actual_compId_, :COMEMPNO, week_date_, week_date_ + 6); :PRESENCEHRS := Time_Pers_Diary_Result_API.Get_Presence_Hours(actual_compId_, :COMEMPNO, week_date_, week_date_ + 6); :ABSENCEHRS := Time_Pers_Diary_Result_API.Get_Absence_Hours(actual_compId_, :COMEMPNO, week_date_, week_date_ + 6); SELECT Sys_Context('USERENV', 'SESSIONID') INTO :SESSIONID FROM DUAL; IF :VISIBLE ='TRUE' THEN OPEN getPeriod; FETCH getPeriod INTO valid_from_, valid_to_; CLOSE getPeriod; :CONF_FLAG := Time_Pers_Diary_API.Get_Confirmed_Flag(actual_compId_, :COMEMPNO, GREATEST(valid_from_, week_date_), LEAST(valid_to_, (week_date_ + 6))); END IF; COMMIT; END;";
        const string TimeCardWeekNo = "DECLARE week_start_day_ NUMBER; year_ NUMBER; week_no_ NUMBER; week_date_ DATE; actual_compId_ VARCHAR2(20); BEGIN actual_compId_ := Person_Company_API.Get_Company_Id(:COMCOMPANYID); IF (actual_compId_ IS NULL) THEN Company_Person_API.Get_Company_Id_From_Emp(actual_compId_,:COMEMPNO); END IF; week_start_day_ := Work_Time_Calendar_Opt_API.Get_Comp_Emp_Week_Start_Day(actual_compId_, :COMEMPNO, :WEEKSTART); :YEAR := TO_NUMBER(TO_CHAR(:WEEKSTART +3, 'YYYY')); :WEEK := Calendar_API.Get_Week_No(:WEEKSTART, week_start_day_); COMMIT; END;";

        /// <summary>
        /// Builds the block the control sends for a clock method, with named parameters; tests use
        /// it both as the scripted answer's key and as log search text.
        /// </summary>
        static string ClockBlock(string method)
        {
            return "BEGIN :RESULT := " + method + "(COMPANY_ID_ => :COMPANY_ID,EMP_NO_ => :EMP_NO,REG_STAMP_ => :REG_STAMP,TERMINAL_CODE_ => :TERMINAL_CODE); END; COMMIT;";
        }

        /// <summary>OUT opens the clock dialog; the employee number is typed and OK pressed.</summary>
        void ClockOutByButton(string empNo)
        {
            // Registered before the click, because PerformClick does not return until the modal
            // dialog has closed.
            WhenShown("dlgTimeClock", dialog =>
            {
                dialog.Controls.Find("txtEMP_NO", true)[0].Text = empNo;
                ((Button)dialog.Controls.Find("elredorOk", true)[0]).PerformClick();
            });
            TerminalButton("OUT NORMAL").PerformClick();
        }

        [Fact]
        public void CardClocksInAndButtonClocksOutWithTheServersAnswerShown()
        {
            // The card resolves to employee E7 in company 10.
            server.SetPlsqlAnswer(CardBlock, Values("EMP_NO", "E7", "COMPANY_ID", "10"));
            server.SetPlsqlAnswer(ClockBlock(ClockIn), Values("RESULT", "Clocked in\u001f07:59"));
            server.SetPlsqlAnswer(ClockBlock(ClockOut), Values("RESULT", "Clocked out\u001f16:00"));
            Start();
            Swipe(";12345678?");
            // The clocking follows the swipe asynchronously, so the test pumps until it appears in
            // the log once.
            Assert.True(Pump(() => Calls(ClockBlock(ClockIn)) == 1));
            ListView result = Field<ListView>("listTimeClockResult");
            Assert.Equal("Clocked in: ", result.Items[0].Text);
            // The employee just clocked is kept in dialogReuseValues for the next dialog.
            Assert.Equal("E7", Field<Dictionary<string, string>>("dialogReuseValues")["EMP_NO"]);
            // After a successful clocking the card field is cleared, ready for the next swipe.
            Assert.Equal("", Field<Control>("elredorCardData").Text);

            // OUT: the employee is picked from the list of values on EMP_NO
            server.SetPlsqlAnswer(LovProperties, Values("KEY_NAMES", "COMPANY_ID,EMP_NO", "COL_NAMES", "EMP_NO,NAME", "COL_PROMPTS", "Employee,Name"));
            // Keyed with company 10 taken from the reuse values, so the list offers two employees.
            server.SetPlsqlRows("SELECT EMP_NO,NAME FROM EMP_LOV WHERE COMPANY_ID = '10'", Values("EMP_NO", "E7", "NAME", "Eva"), Values("EMP_NO", "E8", "NAME", "Erik"));
            // Nested handlers: in the clock dialog, focus EMP_NO and open its list. Once the list
            // dialog's OK is enabled (its rows have loaded), pick the second row (E8) and confirm.
            // Then confirm the clock dialog.
            WhenShown("dlgTimeClock", dialog =>
            {
                dialog.Controls.Find("txtEMP_NO", true)[0].Focus();
                WhenShown("dlgTimeClockLov", lov =>
                {
                    DataGridView grid = (DataGridView)lov.Controls.Find("gridLOV", true)[0];
                    grid.CurrentCell = grid.Rows[1].Cells[0];
                    ((Button)lov.Controls.Find("elredorOk", true)[0]).PerformClick();
                }, lov => lov.Controls.Find("elredorOk", true)[0].Enabled);
                ((Button)dialog.Controls.Find("elredorList", true)[0]).PerformClick();
                ((Button)dialog.Controls.Find("elredorOk", true)[0]).PerformClick();
            });
            // Returns only after both modal dialogs have closed, so the OUT call is already logged
            // without pumping.
            TerminalButton("OUT NORMAL").PerformClick();
            Assert.Equal(1, Calls(ClockBlock(ClockOut)));
            // The employee picked from the list replaces the reused E7.
            Assert.Equal("E8", Field<Dictionary<string, string>>("dialogReuseValues")["EMP_NO"]);
            Assert.Equal("Clocked out: ", result.Items[0].Text);
            Assert.Equal("16:00", result.Items[0].SubItems[1].Text);
        }

        [Fact]
        public void InByDialogIsClockedWhenTheShopOrderLookupGivesNothing()
        {
            // Scripts the terminal again with shop order installed; no answer is scripted for the
            // shop order lookup, so it yields nothing.
            SetUpTerminal(server, 1);
            // Only an IN button, not direct and at position 2, so it opens the clock dialog with
            // that position's COMPANY_ID and EMP_NO items.
            server.SetPlsqlRows(ButtonSelect, Button("In", "IN NORMAL", ClockIn + "(COMPANY_ID,EMP_NO,REG_STAMP,TERMINAL_CODE)", "", 0, 2, 10));
            Start();
            WhenShown("dlgTimeClock", dialog =>
            {
                dialog.Controls.Find("txtEMP_NO", true)[0].Text = "E7";
                ((Button)dialog.Controls.Find("elredorOk", true)[0]).PerformClick();
            });
            TerminalButton("IN NORMAL").PerformClick();
            // The clocking still goes through even though the shop order lookup found nothing.
            Assert.Equal(1, Calls(ClockBlock(ClockIn)));
        }

        [Fact]
        public void ListOfValuesWithCaretSeparatedKeysFiltersOnTheTypedEmployee()
        {
            // Key names separated by carets with a trailing caret; the expected statement filters
            // on both the company and the typed employee prefix.
            server.SetPlsqlAnswer(LovProperties, Values("KEY_NAMES", "EMP_NO^COMPANY_ID^", "COL_NAMES", "EMP_NO,NAME", "COL_PROMPTS", "Employee,Name"));
            server.SetPlsqlRows("SELECT EMP_NO,NAME FROM EMP_LOV WHERE COMPANY_ID = '10' AND EMP_NO LIKE :LOOKUP ||'%'", Values("EMP_NO", "E8", "NAME", "Erik"));
            Start();
            // Opened directly with "E" already typed and COMPANY_ID 10 known.
            using (dlgTimeClockLov lov = new dlgTimeClockLov("EMP_NO", "Emp no", "EMP_LOV(COMPANY_ID)", "", "E", new Dictionary<string, string> { { "COMPANY_ID", "10" } }))
            {
                lov.Show();
                DataGridView grid = (DataGridView)lov.Controls.Find("gridLOV", true)[0];
                // The grid fills after the dialog is shown, so the test pumps until rows arrive.
                Assert.True(Pump(() => grid.Rows.Count > 0));
                Assert.Equal("E8", grid.Rows[0].Cells[0].Value);
            }
        }

        [Fact]
        public void SwipeWithAnUnknownCardIsRefused()
        {
            // No answer is scripted for CardBlock, so the card lookup finds no employee.
            Start();
            Swipe(";99999999?");
            Assert.True(Pump(() => Calls("Get_Empno_From_Empcard") == 1));
            // A fixed two-second wait gives a late clocking time to show up before the test
            // asserts that none was sent.
            Pump(() => false, 2);
            Assert.Equal(0, Calls(ClockIn));
            // A refused card stays in the field, unlike the cleared field after a success.
            Assert.Equal(";99999999?", Field<Control>("elredorCardData").Text);
        }

        [Fact]
        public void EmployeeIsRefusedAsUnlicensedBeforeAnyFormOpens()
        {
            // No licence answer is scripted, so the server refuses the LICENSED check.
            Start();
            string message = null;
            WhenShown("dlgTimeClock", dialog =>
            {
                dialog.Controls.Find("txtEMP_NO", true)[0].Text = "E7";
                // Collects the text of every control in the message box, then clicks its first
                // button to close it and let the dialog's OK return.
                WhenShown("ElredorMessageBoxForm", box =>
                {
                    message = string.Join(" ", AllControls(box).Select(c => c.Text));
                    AllControls(box).OfType<Button>().First().PerformClick();
                });
                ((Button)dialog.Controls.Find("elredorOk", true)[0]).PerformClick();
            });
            TerminalButton("BALANCE").PerformClick();
            Assert.Contains(server.Log, l => l.Contains("LICENCE REFUSED :LICENSED"));
            Assert.Contains(Weltador.Application.TimeClockServices.Properties.Resources.TEXT_UnauthorizedUser, message);
            // The balance figures are never queried once the employee is refused.
            Assert.Equal(0, Calls("time_balance_value_sum"));
        }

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
        public void BehindTheCheckBalanceAndTimeCardShowTheEmployeesFigures()
        {
            server.SetPlsqlAnswer(BalanceEmployee, Values("CHECKED_EMP_NO", "E7", "EMP_NAME", "Eva", "COMPANY_ID", "10"));
            server.SetPlsqlRows(BalanceSelect, Values("BALANCE_ID", "FLEX", "BALANCE_DESCRIPTION", "Flexitime", "SUM", "12.50", "UNIT", "h"));
            // Gives the week's company, start day, date, name and normal hours.
            server.SetPlsqlAnswer(TimeCardWeek, Values("COMPANYID", "10", "WEEKSTARTDAY", 1, "DATE", "2026-12-14", "EMPNAME", "Eva", "NORMALHRS", 38));
            server.SetPlsqlAnswer(TimeCardWeekNo, Values("YEAR", 2026, "WEEK", 51));
            Start();
            DateTime day = new DateTime(2026, 12, 14, 8, 0, 0);

            dlgBalance balance = new dlgBalance();
            // InitDialog is called directly, without the check behind the button, and returns true
            // when the dialog has loaded the employee and balance.
            Assert.True(balance.InitDialog("10", "E7", "0", -1, "", -1, "Balance", day));
            DataGridView grid = (DataGridView)balance.Controls.Find("gridBalance", true)[0];
            Assert.Equal("Flexitime", grid.Rows[0].Cells[1].Value);
            // Trim ignores any padding around the formatted sum.
            Assert.Equal("12.50", grid.Rows[0].Cells[2].Value.ToString().Trim());

            dlgTimeClockTimeCard card = new dlgTimeClockTimeCard();
            Assert.True(card.InitDialog("10", "E7", -1, "", -1, "Time card", day));
            // Parsed as a number, so 38 matches however the field formats it.
            Assert.Equal(38d, double.Parse(card.Controls.Find("txtNormal", true)[0].Text));
        }

        [Fact]
        public void OfflineClockingIsKeptAndSentWhenTheServerIsBack()
        {
            Start();
            int port = server.Port;
            // The control is already initialized, so stopping the server makes the next clocking
            // go to the offline buffer.
            server.Stop();
            ClockOutByButton("E7");
            string buffer = File.ReadAllText(Path.Combine(offlineDir, "TimeClockTrans.txt"));
            // The buffer stores the call with its values written as name=value.
            Assert.Contains(ClockOut + "(COMPANY_ID=10,EMP_NO=E7,", buffer);

            // Restarted on the same port so the control's existing connection URL reaches the new
            // server.
            using (AppServer back = AppServer.Start(port))
            {
                back.AddUser("alice", "secret");
                SetUpTerminal(back);
                // The once-a-minute clock sync: the first call finds the old session ended, the
                // next one logs on again, goes online and sends the buffered clocking.
                MethodInfo sync = typeof(TimeClockControl).GetMethod("setTimeAndDateFromServer", BindingFlags.NonPublic | BindingFlags.Instance);
                Assert.False((bool)sync.Invoke(control, null));
                Assert.True((bool)sync.Invoke(control, null));
                // The buffered OUT clocking reaches the new server as the same block that an
                // online clocking sends.
                Assert.Contains(back.Log, l => l.Contains("PLSQL BEGIN :RESULT := " + ClockOut + "(COMPANY_ID_ => :COMPANY_ID,EMP_NO_ => :EMP_NO,REG_STAMP_ => :REG_STAMP"));
            }
        }
    }
}
