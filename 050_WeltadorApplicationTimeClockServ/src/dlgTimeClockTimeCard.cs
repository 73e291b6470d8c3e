/*
 * Shows one employee's clock data for a single week in a read-only grid, with hour totals and
 * optional buttons to confirm the week, remove the confirmation and print it. InitDialog must run
 * before the dialog is shown: it stores the caller's company, employee, date and header settings,
 * then LoadInitialWeek asks the database for the real company id, the first day of the week, the
 * totals and the confirmation flag, and Populate reads the prepared rows into the grid. After
 * that, weekDate is the shared state: every server call covers weekDate to weekDate + 6. Previous
 * and Next move weekDate by seven days and restart populateTimer, whose tick rebuilds the server
 * rows and refills the grid. Printing renders a PDF on the server, writes it to a temp folder,
 * hands it to the program registered for PDF files and uses printTimer to watch the default print
 * queue.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Printing;
using System.Diagnostics;
using System.Globalization; 
using Weltador.Elredor.Windows.Forms;
using Weltador.Application.TimeClockServices;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.PLSQL;
using Weltador.Elredor.Data;

namespace Weltador.Application.TimeClockServices
{
    public partial class dlgTimeClockTimeCard : ElredorForm
    {
        /// <summary>
        /// Subfolder under the user's temp path where printed PDFs are written. getTempPath appends
        /// it to Path.GetTempPath. The trailing backslash lets CreateExternalFile add a file name
        /// directly.
        /// </summary>
        internal const string ExternalFileSaveFolder = @"WELTADOR\CachedReports\";
        /// <summary>
        /// Database session id that LoadInitialWeek reads from USERENV. commandPrint_Execute sends
        /// it to the report as the SESSION_ID parameter.
        /// </summary>
        private string sessionID;
        /// <summary>
        /// Company id and employee number exactly as passed to InitDialog. The server may resolve
        /// the company to a different id, which is stored in companyId.
        /// </summary>
        string comCompanyId = "";
        string comEmpNo = "";
        /// <summary>
        /// Company id as resolved by the server. It falls back to comCompanyId when the server
        /// returns nothing, and the grid and confirmation calls use it.
        /// </summary>
        string companyId = "";
        /// <summary>
        /// Copied from comEmpNo only after the first load succeeds. Populate binds it, so it must
        /// be set before Populate runs.
        /// </summary>
        string empNo = "";
        string empName = "";
        /// <summary>
        /// Copy of the current culture's number format with '.' as the decimal separator and ',' as
        /// the group separator. The hour boxes are written with it and later parsed back with it,
        /// so the total sums correctly on any culture. Double.Parse accepts group separators by
        /// default, so "1,234.50" parses back to 1234.5.
        /// </summary>
        private NumberFormatInfo localFormat;
        /// <summary>
        /// Week start day number that LoadInitialWeek gets from the server. It is stored but not
        /// used again in this class.
        /// </summary>
        private int weekStartDay;
        /// <summary>
        /// First day of the week being shown. SetNewWeek moves it, and every query takes the range
        /// weekDate to weekDate + 6.
        /// </summary>
        private DateTime weekDate;
        /// <summary>
        /// Column names in the same order as the SELECT in Populate. They are passed to
        /// FillGridHeaders along with promptCollection.
        /// </summary>
        string[] dbNameCollection = { "MONDAY", "TUESDAY", "WEDNESDAY", "THURSDAY", "FRIDAY", "SATURDAY", "SUNDAY" };
        /// <summary>
        /// Localized column titles, one for each of the seven days. ArrangeColumnHeaders fills them
        /// starting from the weekday of weekDate.
        /// </summary>
        string[] promptCollection = new string[7];
        /// <summary>
        /// Result of the last Do_Confirm call. It is not cleared before a call, so the check after
        /// a call reads whatever the last successful call stored.
        /// </summary>
        string sShowInfo = "";

        /// <summary>
        /// Delay in milliseconds between a Previous/Next click and the grid reload. InitDialog
        /// copies it into populateTimer.Interval.
        /// </summary>
        private int buttonClickTimeOut = 500;
        /// <summary>
        /// Replaced by currentDate in InitDialog. The first week shown is the week that contains
        /// this date.
        /// </summary>
        private DateTime serverTime = DateTime.Now;

        /// <summary>
        /// Header settings from InitDialog. A negative color value means the system default color
        /// in dlgTimeClockTimeCard_Load, and an empty image path means no image.
        /// </summary>
        private double panelHeaderBgCol;
        private string panelHeaderImage;   
        private double panelHeaderTextCol;
        private string panelHeaderText;

        /// <summary>
        /// Temp folder that holds the PDFs, set on the first print. When it is not null, the
        /// FormClosed handler deletes every file in it.
        /// </summary>
        private string printFilePath;
        /// <summary>
        /// Name of the most recent PDF file. It stays "*" until the first print, and
        /// printTimer_Tick looks for a print job with this name.
        /// </summary>
        private string filename = "*";
        private bool printTimerElapsed = false;
        /// <summary>
        /// Number of printTimer ticks since the print started. Reaching 2000 ends the wait even if
        /// no job was found.
        /// </summary>
        private int count = 0;
        /// <summary>
        /// Process started for the PDF program. printTimer_Tick and the FormClosed handler stop it
        /// if it is still running.
        /// </summary>
        Process printProcess = null;

        public dlgTimeClockTimeCard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the title as header text, dash, employee number and name, so "Time card", "1001"
        /// and "Smith" give "Time card - 1001 Smith". It also sets the localized label texts.
        /// </summary>
        private void SetWindowTitles()
        {
            this.Text = panelHeaderText + " - " + empNo + " " + empName;
            grpHoursSummary.Text = Properties.Resources.TEXT_HoursSummary;
            lblNormal.Text = Properties.Resources.TEXT_NormalHours;
            lblPresence.Text = Properties.Resources.TEXT_PresenceHours;
            lblExtratime.Text = Properties.Resources.TEXT_Extratime;
            lblOvertime.Text = Properties.Resources.TEXT_OvertimeHours;
            lblAbsence.Text = Properties.Resources.TEXT_AbsenceHours;
            lblTotal.Text = Properties.Resources.TEXT_TotalHours;
            lblWeek.Text = Properties.Resources.TEXT_Week;
            // Replaces the 8.25 pt fonts set in the designer with 10 pt Tahoma for both cells and
            // headers.
            gridView.DefaultCellStyle.Font = new Font("Tahoma", 10);
            gridView.ColumnHeadersDefaultCellStyle.Font = new Font("Tahoma", 10, FontStyle.Bold);
            // Clears the captions so the Previous and Next buttons show only their arrow images
            // from the designer.
            commandPrevious.Caption = "";
            commandNext.Caption = "";
        }

        /// <summary>
        /// Runs the first server load. It returns false, with no field or control changed, when the
        /// server call fails, and InitDialog passes that result to its caller.
        /// </summary>
        private bool LoadInitialWeek()
        {
            // The block resolves the real company id, first from the person record and then from
            // the employee, because the caller's id may not be the one used for clocking. It finds
            // the week start day and the first day of the week that contains SERVERTIME, and fills
            // the temp clocking rows for that week. It then returns the name and hour totals. Only
            // when VISIBLE is TRUE does it compute the confirmation flag, over the overlap between
            // the week and the primary assignment's validity period. The COMMIT keeps the prepared
            // rows for the SELECT in Populate.
            string procedureText = @"DECLARE
                                    week_start_day_ NUMBER;
                                    week_date_     DATE;
                                    company_id_   VARCHAR2(20);

                                    org_code_ VARCHAR2(20);
                                    name_ VARCHAR2(20);
                                    wage_class_ VARCHAR2(20);
                                    timrep_authorized_ VARCHAR2(20);
                                    job_status_ VARCHAR2(20);
                                    presence_hours_ NUMBER;
                                    job_hours_ NUMBER;
                                    actual_compId_  VARCHAR2(20);  

                                    valid_from_ DATE;
                                    valid_to_ DATE;
                                    CURSOR getPeriod IS     
                                    SELECT MIN(valid_from), MAX(valid_to)
                                    FROM   COMPANY_PERS_ASSIGN
                                    WHERE  company_id  = :COMPANYID
                                           AND emp_no  = :COMEMPNO
                                           AND ((valid_from <= week_date_ + 6) OR (valid_to >= week_date_))
                                           AND primary = '1';

                                    
                                 BEGIN
                                    actual_compId_  :=  Person_Company_API.Get_Company_Id(:COMCOMPANYID); 
                                    IF (actual_compId_ IS NULL) THEN
                                        Company_Person_API.Get_Company_Id_From_Emp(actual_compId_,:COMEMPNO);
                                    END IF;
                                    :COMPANYID      := actual_compId_; 
                                    week_start_day_ := Work_Time_Calendar_Opt_API.Get_Comp_Emp_Week_Start_Day(actual_compId_, :COMEMPNO, :SERVERTIME);
                                    :WEEKSTARTDAY   := week_start_day_;
                                    :DATE           := Calendar_API.Get_First_Week_Day(:SERVERTIME, week_start_day_);
                                    week_date_      := :DATE;
                                    Time_Pers_Diary_Clock_Util_Api.Prepare_Temp_Clock__(actual_compId_,
                                                                                        :COMEMPNO,
                                                                                        week_date_,
                                                                                        week_date_,
                                                                                        week_date_ + 6);
                                    :EMPNAME     := Company_Pers_API.Get_Name(actual_compId_, :COMEMPNO);
                                    :NORMALHRS   := Time_Pers_Diary_Result_API.Get_Normal_Hours(actual_compId_, :COMEMPNO, week_date_, week_date_ + 6);
                                    :OVERTIMEHRS := Time_Pers_Diary_Result_API.Get_Overtime_Hours(actual_compId_, :COMEMPNO, week_date_, week_date_ + 6);
                                    :EXTRATIME   := Time_Pers_Diary_Result_API.Get_Extra_Hours(actual_compId_, :COMEMPNO, week_date_, week_date_ + 6);
                                    :PRESENCEHRS := Time_Pers_Diary_Result_API.Get_Presence_Hours(actual_compId_, :COMEMPNO, week_date_, week_date_ + 6);
                                    :ABSENCEHRS  := Time_Pers_Diary_Result_API.Get_Absence_Hours(actual_compId_, :COMEMPNO, week_date_, week_date_ + 6);
                                    SELECT Sys_Context('USERENV', 'SESSIONID') INTO :SESSIONID FROM DUAL;  

                                    IF :VISIBLE ='TRUE' THEN
                                        OPEN getPeriod;
                                        FETCH getPeriod INTO valid_from_, valid_to_;
                                        CLOSE getPeriod;                         
                                        :CONF_FLAG := Time_Pers_Diary_API.Get_Confirmed_Flag(actual_compId_, :COMEMPNO, GREATEST(valid_from_, week_date_), LEAST(valid_to_, (week_date_ + 6)));
                                    END IF;
                                    COMMIT;
                                 END;";

            ElredorPLSQLSelectCommand loadCmd = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
            loadCmd.CommandText = procedureText;

            ElredorTextAttribute opSessionID = new ElredorTextAttribute();
            ElredorTextAttribute opCompanyID = new ElredorTextAttribute();
            ElredorTextAttribute opEmpName = new ElredorTextAttribute();
            ElredorNumberAttribute opNormal = new ElredorNumberAttribute();
            ElredorNumberAttribute opOvertime = new ElredorNumberAttribute();
            ElredorNumberAttribute opExtratime = new ElredorNumberAttribute();
            ElredorNumberAttribute opPresence = new ElredorNumberAttribute();
            ElredorNumberAttribute opAbsence = new ElredorNumberAttribute();
            ElredorNumberAttribute opWeekStartDay = new ElredorNumberAttribute();
            ElredorDateAttribute opDate = new ElredorDateAttribute();
            ElredorTextAttribute opConfFlag = new ElredorTextAttribute();

            // These are inputs. VISIBLE is the opposite of TimeClockControl.HideConfirm, so when
            // the confirm buttons are hidden the flag is never computed.
            loadCmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "COMCOMPANYID", new ElredorTextAttribute(comCompanyId.ToString())));
            loadCmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "COMEMPNO", new ElredorTextAttribute(comEmpNo.ToString())));
            loadCmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "SERVERTIME", new ElredorDateAttribute(serverTime)));
            loadCmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "VISIBLE", new ElredorTextAttribute(TimeClockControl.HideConfirm ? "FALSE" : "TRUE")));

            // These output attributes are read after the call. Each one can come back empty, so
            // the code below replaces an empty value with a default.
            loadCmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "WEEKSTARTDAY", opWeekStartDay));
            loadCmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "DATE", opDate));
            loadCmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "SESSIONID", opSessionID));
            loadCmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "COMPANYID", opCompanyID));
            loadCmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "EMPNAME", opEmpName));
            loadCmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "NORMALHRS", opNormal));
            loadCmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "OVERTIMEHRS", opOvertime));
            loadCmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "EXTRATIME", opExtratime));
            loadCmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "PRESENCEHRS", opPresence));
            loadCmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "ABSENCEHRS", opAbsence));
            loadCmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "CONF_FLAG", opConfFlag));

            if (TimeClockGeneral.InvokeServercall(ref loadCmd))
            {
                // An empty week start day becomes 0, and an empty date becomes the client's
                // current time through a string round trip.
                weekStartDay = Convert.ToInt32((opWeekStartDay.ToString() == null || opWeekStartDay.ToString() == "") ? "0" : opWeekStartDay.ToString());
                weekDate = Convert.ToDateTime((opDate.ToString() == null || opDate.ToString() == "") ? DateTime.Now.ToString() : opDate.ToString()); 
                sessionID = (opSessionID.ToString() == null || opSessionID.ToString() == "") ? "" : opSessionID.ToString();
                // An empty resolved company id falls back to the id the caller gave.
                companyId = (opCompanyID.ToString() == null || opCompanyID.ToString() == "") ? comCompanyId : opCompanyID.ToString();
                // Each total is shown as "0" when empty, and otherwise formatted with "N" in
                // localFormat, so 7.5 becomes "7.50" when the culture uses two decimal digits.
                txtNormal.Text = (opNormal.ToString() == null || opNormal.ToString() == "") ? "0" : opNormal.GetValue(0d).ToString("N", localFormat);
                txtOvertime.Text = (opOvertime.ToString() == null || opOvertime.ToString() == "") ? "0" : opOvertime.GetValue(0d).ToString("N", localFormat);
                txtExtratime.Text = (opExtratime.ToString() == null || opExtratime.ToString() == "") ? "0" : opExtratime.GetValue(0d).ToString("N", localFormat);
                txtPresence.Text = (opPresence.ToString() == null || opPresence.ToString() == "") ? "0" : opPresence.GetValue(0d).ToString("N", localFormat);
                txtAbsence.Text = (opAbsence.ToString() == null || opAbsence.ToString() == "") ? "0" : opAbsence.GetValue(0d).ToString("N", localFormat);
                // The total adds normal, overtime, extra time and absence hours; presence hours
                // are left out. For example, 38.00 + 2.00 + 1.50 + 0 gives 41.50. The boxes are
                // parsed with the same localFormat that wrote them, and the "0" fallback parses
                // too.
                txtTotal.Text = (Double.Parse(txtNormal.Text, localFormat) + Double.Parse(txtOvertime.Text, localFormat) + Double.Parse(txtExtratime.Text, localFormat) + Double.Parse(txtAbsence.Text, localFormat)).ToString("N", localFormat);
                if (!TimeClockControl.HideConfirm)
                {
                    // The flag is only read when the confirm buttons are in use, matching the
                    // VISIBLE input.
                    toggleConfrimButton(opConfFlag.ToString());
                }
                empNo = comEmpNo;
                empName = opEmpName.ToString();
                // An offset of 0 always passes the guard in SetNewWeek, so this only fills the
                // week label for the loaded date.
                SetNewWeek(weekDate, 0);
                SetWindowTitles();     
                // Populate must come after empNo, companyId and weekDate are set, because it binds
                // the first two and builds its headers from the third.
                Populate();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Fills txtWeek with the year and week number for WeekStartDate. If the server call fails,
        /// the label keeps its previous text.
        /// </summary>
        private void LoadWeekNumber(DateTime WeekStartDate)
        {
            // The year comes from the fourth day of the week, WEEKSTART + 3, not from the start
            // day. So a week that begins in late December but has its fourth day in January shows
            // the new year. The company id is resolved the same way as in LoadInitialWeek.
            string procedureText = @"DECLARE
                                    week_start_day_ NUMBER;
                                    year_           NUMBER;
                                    week_no_        NUMBER;
                                    week_date_      DATE;
                                    actual_compId_     VARCHAR2(20);
                                 BEGIN
                                    actual_compId_  :=  Person_Company_API.Get_Company_Id(:COMCOMPANYID); 
                                    IF (actual_compId_ IS NULL) THEN
                                        Company_Person_API.Get_Company_Id_From_Emp(actual_compId_,:COMEMPNO);
                                    END IF;
                                    week_start_day_ := Work_Time_Calendar_Opt_API.Get_Comp_Emp_Week_Start_Day(actual_compId_, :COMEMPNO, :WEEKSTART);
                                    :YEAR           := TO_NUMBER(TO_CHAR(:WEEKSTART +3, 'YYYY'));
                                    :WEEK           := Calendar_API.Get_Week_No(:WEEKSTART, week_start_day_);
                                    
                                    COMMIT;
                                 END;";

            ElredorPLSQLSelectCommand loadCmd = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
            loadCmd.CommandText = procedureText;

            ElredorNumberAttribute opYear = new ElredorNumberAttribute();
            ElredorNumberAttribute opWeekNumber = new ElredorNumberAttribute();

            
            loadCmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "COMCOMPANYID", new ElredorTextAttribute(comCompanyId.ToString())));
            loadCmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "COMEMPNO", new ElredorTextAttribute(comEmpNo.ToString())));
            loadCmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "WEEKSTART", new ElredorDateAttribute(WeekStartDate)));
            loadCmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "YEAR", opYear));
            loadCmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "WEEK", opWeekNumber));

            if (TimeClockGeneral.InvokeServercall(ref loadCmd))
            {
                int year = Convert.ToInt32((opYear.ToString() == null || opYear.ToString() == "") ? "" : opYear.ToString());
                int intWeekNumber = Convert.ToInt32((opWeekNumber.ToString() == null || opWeekNumber.ToString() == "") ? "" : opWeekNumber.ToString());
                // A week number below 10 gets a leading zero, so year 2030 and week 3 show as
                // "2030 - 03".
                txtWeek.Text = year.ToString() + " - " + ((intWeekNumber < 10) ? "0" + intWeekNumber.ToString() : intWeekNumber.ToString());
            }
         }

        /*
     * ****************************************************************************
     * ***********************   publics and privates for this form   *************
     * ****************************************************************************
     * 
     */
        public bool InitDialog(string defaultCompany, string empNo, double panelbackCol, string panelPicture, double txtCol, string panelTxt, DateTime currentDate)
        {
            // Must be called before the dialog is shown. All later server calls depend on these
            // values, and its result is LoadInitialWeek's result.
            comCompanyId = defaultCompany;
            comEmpNo = empNo;
            serverTime = currentDate;
            // The debounce delay must be set before any Previous/Next click restarts the timer.
            populateTimer.Interval = buttonClickTimeOut;
            panelHeaderBgCol = panelbackCol;
            panelHeaderImage = panelPicture;
            panelHeaderTextCol = txtCol;
            panelHeaderText = panelTxt;

            // NumberFormatInfo.CurrentInfo is read-only, so it is cloned before the separators are
            // changed.
            localFormat = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
            localFormat.NumberDecimalSeparator = ".";
            localFormat.NumberGroupSeparator = ",";

            return LoadInitialWeek();
        }

        /// <summary>
        /// Moves the shown week by dayOffset days and refreshes the week label. A forward move is
        /// refused when weekDate is already later than TimeClockGeneral.lastCalendarDate minus
        /// seven days. In that case weekDate stays the same and the label shows "----". For
        /// example, with a last calendar date D, a weekDate of D-10 moves to D-3, but from D-5 Next
        /// is refused. Backward moves and offset 0 are always applied. commandNext_Execute still
        /// restarts the timer after a refusal, so the unchanged week is reloaded.
        /// </summary>
        private void SetNewWeek(DateTime weekDate, int dayOffset)
        {
            if (!(dayOffset > 0 && weekDate > TimeClockGeneral.lastCalendarDate.Subtract(new TimeSpan(7, 0, 0, 0))))
            {
                this.weekDate = weekDate.Add(new TimeSpan(dayOffset, 0, 0, 0));
                LoadWeekNumber(this.weekDate);
            }
            else
            {
                txtWeek.Text = "----";
            }
            return; 
        }

        /// <summary>
        /// Reads the temp clocking rows that the server prepared for companyId and empNo, sorted by
        /// TYPE and ROW_NUM, into the grid. Only this method builds the column headers, and later
        /// reloads in CreateClockingsAndPopulate reuse them.
        /// </summary>
        private void Populate()
        {
            string select = @"SELECT MONDAY, TUESDAY, WEDNESDAY, THURSDAY, FRIDAY, SATURDAY, SUNDAY
                                 FROM TIME_PERS_DIARY_CLOCKING_TEMP
                                 WHERE COMPANY_ID = :COMPANYID
                                 AND EMP_NO = :EMPNO
                                 ORDER BY TYPE, ROW_NUM";
            ElredorPLSQLSelectCommand command = TimeClockGeneral.CreateElredorPLSQLSelectCommand();

            command.CommandText = select;

            command.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "COMPANYID", new ElredorTextAttribute(companyId.ToString())));
            command.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "EMPNO", new ElredorTextAttribute(empNo.ToString())));

            Cursor = Cursors.AppStarting;
            // promptCollection must be filled before FillGridHeaders reads it, so this call comes
            // first.
            ArrangeColumnHeaders(weekDate);

            DataGridViewColumnCollection columnCollection = gridView.Columns;

            TimeClockGeneral.FillGridHeaders(ref dbNameCollection, ref promptCollection, ref gridView);

            // Sorting is turned off so the grid keeps the server's TYPE and ROW_NUM order.
            foreach (DataGridViewColumn column in gridView.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }


            ElredorDataTable returnTable;

            // When the read fails, the dialog closes with DialogResult.Abort so the caller can
            // tell a failed load from a normal close.
            if (TimeClockGeneral.InvokeServerReader(ref command, out returnTable))
            {
                if (returnTable != null)
                {
                    TimeClockGeneral.FillGridWithCommandData(ref returnTable, ref gridView);
                }
            }
            else
            {
                this.DialogResult = DialogResult.Abort;
                commandClose_Execute(null, null);
            }

            // Values are trimmed before the empty filler rows are added, so only server rows are
            // trimmed.
            trimFields();

            FillGridWithEmptyRows();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Fills promptCollection with localized day names for seven days starting at
        /// weekStartDay's weekday. A week starting on Wednesday gives Wednesday, Thursday, Friday,
        /// Saturday, Sunday, Monday, Tuesday. The switch compares the DayOfWeek enum names, which
        /// are English whatever the culture.
        /// </summary>
        void ArrangeColumnHeaders(DateTime weekStartDay)
        {
            DayOfWeek iDay = weekStartDay.DayOfWeek;

            for (int row = 0; row < 7; row++)
            {
                switch (iDay.ToString())
                {
                    case ("Saturday"):
                        promptCollection[row] = Properties.Resources.TEXT_Saturday;
                        break;
                    case ("Sunday"):
                        promptCollection[row] = Properties.Resources.TEXT_Sunday;
                        break;
                    case ("Monday"):
                        promptCollection[row] = Properties.Resources.TEXT_Monday;
                        break;
                    case ("Tuesday"):
                        promptCollection[row] = Properties.Resources.TEXT_Tuesday;
                        break;
                    case ("Wednesday"):
                        promptCollection[row] = Properties.Resources.TEXT_Wednesday;
                        break;
                    case ("Thursday"):
                        promptCollection[row] = Properties.Resources.TEXT_Thursday;
                        break;
                    case ("Friday"):
                        promptCollection[row] = Properties.Resources.TEXT_Friday;
                        break;
                }
                weekStartDay = weekStartDay.Add(new TimeSpan(1, 0, 0, 0));
                iDay = weekStartDay.DayOfWeek;
            }
        }

        /// <summary>
        /// Only the week label changes right away. The grid reloads when populateTimer ticks, so
        /// fast repeated clicks cause a single server call.
        /// </summary>
        private void commandNext_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            SetNewWeek(weekDate, 7);
            ResetTimer();
        }

        private void commandPrevious_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            SetNewWeek(weekDate, -7);
            ResetTimer();
        }

        private void commandClose_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Reloads the week in weekDate for the resolved companyId and empNo. It is used after a
        /// populateTimer tick and after a confirmation change. It runs the same server steps as
        /// LoadInitialWeek without resolving the company again: it rebuilds the temp rows, commits
        /// them, reads the totals and the confirmation flag, and refills the grid. The column
        /// headers from Populate are kept, since the week start day does not change. If either
        /// server call fails, the dialog closes with DialogResult.Abort.
        /// </summary>
        private void CreateClockingsAndPopulate()
        {
            string createClocksSelect = @"DECLARE 
                                    org_code_ VARCHAR2(20);
                                    name_ VARCHAR2(20);
                                    wage_class_ VARCHAR2(20);
                                    timrep_authorized_ VARCHAR2(20);
                                    job_status_ VARCHAR2(20);
                                    presence_hours_ NUMBER;
                                    job_hours_ NUMBER;

                                    valid_from_ DATE;
                                    valid_to_ DATE;
                                    CURSOR getPeriod IS     
                                    SELECT MIN(valid_from), MAX(valid_to)
                                    FROM   COMPANY_PERS_ASSIGN
                                    WHERE  company_id  = :COMPANYID
                                           AND emp_no  = :EMPNO
                                           AND ((valid_from <= :WEEKDATE + 6) OR (valid_to >= :WEEKDATE))
                                           AND primary = '1';

                                 BEGIN
                                    Time_Pers_Diary_Clock_Util_API.Prepare_Temp_Clock__( :COMPANYID, :EMPNO, :WEEKDATE, :WEEKDATE,:WEEKDATE + 6);
                                    COMMIT;
                                    :NORMALHRS   := Time_Pers_Diary_Result_API.Get_Normal_Hours(:COMPANYID, :EMPNO, :WEEKDATE, :WEEKDATE + 6);
                                    :OVERTIMEHRS := Time_Pers_Diary_Result_API.Get_Overtime_Hours(:COMPANYID, :EMPNO, :WEEKDATE, :WEEKDATE + 6);
                                    :EXTRATIME   := Time_Pers_Diary_Result_API.Get_Extra_Hours(:COMPANYID, :EMPNO, :WEEKDATE, :WEEKDATE + 6);
                                    :PRESENCEHRS := Time_Pers_Diary_Result_API.Get_Presence_Hours(:COMPANYID, :EMPNO, :WEEKDATE, :WEEKDATE + 6);
                                    :ABSENCEHRS  := Time_Pers_Diary_Result_API.Get_Absence_Hours(:COMPANYID, :EMPNO, :WEEKDATE, :WEEKDATE + 6);

                                    IF :VISIBLE ='TRUE' THEN
                                        OPEN getPeriod;
                                        FETCH getPeriod INTO valid_from_, valid_to_;
                                        CLOSE getPeriod;
                                        :CONF_FLAG := Time_Pers_Diary_API.Get_Confirmed_Flag(:COMPANYID, :EMPNO, GREATEST(valid_from_, :WEEKDATE), LEAST(valid_to_, (:WEEKDATE + 6)));
                                    END IF;                           
                                 END;";


            ElredorPLSQLSelectCommand createClockcmd = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
            createClockcmd.CommandText = createClocksSelect;

            ElredorNumberAttribute opNormal = new ElredorNumberAttribute();
            ElredorNumberAttribute opOvertime = new ElredorNumberAttribute();
            ElredorNumberAttribute opExtratime = new ElredorNumberAttribute();
            ElredorNumberAttribute opPresence = new ElredorNumberAttribute();
            ElredorNumberAttribute opAbsence = new ElredorNumberAttribute();
            ElredorTextAttribute opConfFlag = new ElredorTextAttribute();

            createClockcmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "COMPANYID", new ElredorTextAttribute(companyId.ToString())));
            createClockcmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "EMPNO", new ElredorTextAttribute(empNo.ToString())));
            createClockcmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "WEEKDATE", new ElredorDateAttribute(weekDate)));
            createClockcmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "VISIBLE", new ElredorTextAttribute(TimeClockControl.HideConfirm ? "FALSE" : "TRUE")));

            createClockcmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "NORMALHRS", opNormal));
            createClockcmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "OVERTIMEHRS", opOvertime));
            createClockcmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "EXTRATIME", opExtratime));
            createClockcmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "PRESENCEHRS", opPresence));
            createClockcmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "ABSENCEHRS", opAbsence));
            createClockcmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "CONF_FLAG", opConfFlag));

            if (TimeClockGeneral.InvokeServercall(ref createClockcmd))
            {
                txtNormal.Text = (opNormal.ToString() == null || opNormal.ToString() == "") ? "0" : opNormal.GetValue(0d).ToString("N", localFormat);
                txtOvertime.Text = (opOvertime.ToString() == null || opOvertime.ToString() == "") ? "0" : opOvertime.GetValue(0d).ToString("N", localFormat);
                txtExtratime.Text = (opExtratime.ToString() == null || opExtratime.ToString() == "") ? "0" : opExtratime.GetValue(0d).ToString("N", localFormat);
                txtPresence.Text = (opPresence.ToString() == null || opPresence.ToString() == "") ? "0" : opPresence.GetValue(0d).ToString("N", localFormat);
                txtAbsence.Text = (opAbsence.ToString() == null || opAbsence.ToString() == "") ? "0" : opAbsence.GetValue(0d).ToString("N", localFormat);
                // Same total rule as in LoadInitialWeek: presence hours are not added.
                txtTotal.Text = (Double.Parse(txtNormal.Text, localFormat) + Double.Parse(txtOvertime.Text, localFormat) + Double.Parse(txtExtratime.Text, localFormat) + Double.Parse(txtAbsence.Text, localFormat)).ToString("N", localFormat);
                if (!TimeClockControl.HideConfirm)
                {
                    toggleConfrimButton(opConfFlag.ToString());
                }

                string select = @"SELECT MONDAY, TUESDAY, WEDNESDAY, THURSDAY, FRIDAY, SATURDAY, SUNDAY
                                           FROM TIME_PERS_DIARY_CLOCKING_TEMP
                                           WHERE COMPANY_ID = :COMPANYID
                                           AND EMP_NO = :EMPNO
                                           ORDER BY TYPE, ROW_NUM";
                ElredorPLSQLSelectCommand command = TimeClockGeneral.CreateElredorPLSQLSelectCommand();

                command.CommandText = select;

                command.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "COMPANYID", new ElredorTextAttribute(companyId.ToString())));
                command.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "EMPNO", new ElredorTextAttribute(empNo.ToString())));
                Cursor = Cursors.AppStarting;
                // Clears any selection before refilling, since gridView_SelectionChanged keeps the
                // grid free of selections.
                gridView.ClearSelection();

                ElredorDataTable returnTable;

                if (TimeClockGeneral.InvokeServerReader(ref command, out returnTable))
                {
                    if (returnTable != null)
                    {
                        TimeClockGeneral.FillGridWithCommandData(ref returnTable, ref gridView);
                    }
                }
                else
                {
                    this.DialogResult = DialogResult.Abort;
                    commandClose_Execute(null, null);
                }

                trimFields();

                FillGridWithEmptyRows();
                this.Cursor = Cursors.Default;
            }
            else
            {
                this.DialogResult = DialogResult.Abort;
                commandClose_Execute(null, null);
            }
        }

        /// <summary>
        /// Adds blank rows until the grid area is filled. For example, a grid 300 px high with a 25
        /// px header, 22 px rows and 5 data rows uses 135 px, so (300 - 135) / 22 = 7 blank rows
        /// are added by integer division. When the data already overflows the grid, the count is
        /// zero or negative and no rows are added.
        /// </summary>
        private void FillGridWithEmptyRows()
        {
            int rowHeight = gridView.RowTemplate.Height;
            int headersHeight = gridView.ColumnHeadersHeight;

            int gridHeight = headersHeight + (rowHeight * gridView.RowCount);

            int emptyRowsNeeded =  (gridView.Height - gridHeight) / rowHeight;

            // Each blank row holds one empty string per column, so trimFields and later code never
            // see null in these rows.
            object[] arr = new object[gridView.Columns.Count];
            for (int x = 0; x < gridView.Columns.Count; x++)
                arr[x] = "";

            for (int i = 0; i < emptyRowsNeeded; i++)
            {
                gridView.Rows.Add(arr);
            }
        }

        private void SetFieldsDynamic()
        {
        }

        /// <summary>
        /// Clears the grid selection when focus moves to the Close button.
        /// </summary>
        private void elredorClose_Enter(object sender, EventArgs e)
        {
            gridView.ClearSelection();
        }

        /// <summary>
        /// The timer works as a one-shot: it stops itself before reloading, so a slow server call
        /// cannot trigger another reload.
        /// </summary>
        private void populateTimer_Tick(object sender, EventArgs e)
        {
            populateTimer.Stop();
            populateTimer.Enabled = false;
            CreateClockingsAndPopulate();
        }

        /// <summary>
        /// Stopping and starting again restarts the full interval. Three clicks 200 ms apart give
        /// one reload 500 ms after the last click, not three reloads.
        /// </summary>
        private void ResetTimer()
        {
            populateTimer.Stop();
            populateTimer.Enabled = false;
            populateTimer.Enabled = true;
            populateTimer.Start();
        }

        /// <summary>
        /// Clearing the selection on every change means the read-only grid never shows a selected
        /// cell.
        /// </summary>
        private void gridView_SelectionChanged(object sender, EventArgs e)
        {
            gridView.ClearSelection();
        }

        /// <summary>
        /// Replaces each cell value with its trimmed text, which turns every value into a string.
        /// It removes padding from the server's column values before display.
        /// </summary>
        private void trimFields()
        {
            foreach (DataGridViewRow row in gridView.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    cell.Value = cell.Value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Applies the header settings from InitDialog and the visibility of the confirm and print
        /// buttons, which comes from TimeClockControl flags.
        /// </summary>
        private void dlgTimeClockTimeCard_Load(object sender, EventArgs e)
        {
            txtWeek.Select();
            // A color value of 0 or more is turned into a color. The double is parsed as an int
            // through its text form, so it must be a whole number, such as 16777215. A negative
            // value means the system Control color.
            this.panelHeader.BackColor = (panelHeaderBgCol >= 0) ? TimeClockGeneral.ConvertIntToRGBColor(int.Parse(this.panelHeaderBgCol.ToString())) : System.Drawing.SystemColors.Control;

            // A missing image file is ignored. Any other load error is not caught here.
            if (panelHeaderImage != "")
            {
                try
                {
                    this.picboxHeaderImage.Image = Image.FromFile(panelHeaderImage);
                }
                catch (System.IO.FileNotFoundException)
                { }
            }

            this.lblDialogName.Text = this.panelHeaderText.Trim();
            this.BackColor = TimeClockGeneral.dialogBackColor;
            TimeClockGeneral.setLabelTxtCol(this);

            // Same rule as the background color: a negative value gives the system ControlText
            // color.
            this.lblDialogName.ForeColor = (this.panelHeaderTextCol >= 0) ? TimeClockGeneral.ConvertIntToRGBColor(int.Parse(this.panelHeaderTextCol.ToString())) : System.Drawing.SystemColors.ControlText;

            if (TimeClockControl.HideConfirm)
            {
                elredorConfirm.Visible = false;
                elredorRemoveConfirm.Visible = false;
            }
            else
            {
                elredorConfirm.Visible = true;
                elredorRemoveConfirm.Visible = true;
            }

            if (TimeClockControl.HidePrint)
            {
                elredorPrint.Visible = false;
            }
            else
            {
                elredorPrint.Visible = true;
            }
        }

        /// <summary>
        /// Both confirm commands share confirm(); the flag chooses between confirming the week and
        /// removing the confirmation.
        /// </summary>
        private void commandRemoveConfirm_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            confirm(false);
        }

        private void commandConfirm_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            confirm(true);
        }

        /// <summary>
        /// Confirms the shown week or removes its confirmation on the server, over weekDate to
        /// weekDate + 6. The objversion of the diary is read first and passed on, so the server
        /// works against the current version of the record. After a successful call,
        /// CreateClockingsAndPopulate reloads the grid, the totals and the button state. The
        /// employee is bound from comEmpNo, which equals empNo after a successful load.
        /// </summary>
        private void confirm(bool confirm)
        {
            string procedureText;
            ElredorPLSQLSelectCommand confirmCmd;
            if (confirm)
            {
                // Confirm
                procedureText = @"DECLARE
                                    org_code_ VARCHAR2(20);
                                    name_ VARCHAR2(20);
                                    wage_class_ VARCHAR2(20);
                                    timrep_authorized_ VARCHAR2(20);
                                    job_status_ VARCHAR2(20);
                                    presence_hours_ NUMBER;
                                    job_hours_ NUMBER;
                                    objversion_ VARCHAR2(20); 
                                    BEGIN 
                                    objversion_  := Time_Pers_Diary_Api.Get_Objversion (:COMPANY_ID,
                                                                                        :EMP_NO, 
                                                                                        :WEEK_DATE,
                                                                                        :WEEK_DATE + 6);
                                    Time_Pers_Diary_Api.Do_Confirm( :SHOW_INFO,
                                                                    :COMPANY_ID,
                                                                    :EMP_NO, 
                                                                    :WEEK_DATE,
                                                                    :WEEK_DATE + 6, 
                                                                    objversion_);
		                            END;";
                confirmCmd = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
                confirmCmd.CommandText = procedureText;

                // SHOW_INFO is an output. Do_Confirm sets it, and after the call it is read back
                // from the bind variable collection by name.
                confirmCmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "SHOW_INFO", new ElredorTextAttribute()));
                confirmCmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "COMPANY_ID", new ElredorTextAttribute(companyId)));
                confirmCmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "EMP_NO", new ElredorTextAttribute(comEmpNo)));
                confirmCmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "WEEK_DATE", new ElredorDateAttribute(weekDate)));

                this.Cursor = Cursors.AppStarting;

                if (TimeClockGeneral.InvokeServercall(ref confirmCmd))
                {
                    CreateClockingsAndPopulate();
                    this.Cursor = Cursors.Default;
                    ElredorBindVariableCollection oVariables = confirmCmd.BindVariables;
                    ElredorBindVariable oPLSQLVariable = oVariables["SHOW_INFO"];

                    sShowInfo = oPLSQLVariable.Value.ToString();

                }
                // A value of "TRUE" shows the job reconciliation message after the confirmation.
                if (sShowInfo == "TRUE")
                    ElredorMessageBox.Show(Properties.Resources.TEXT_JobReconConfirm, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, null);
            }
            else
            {
                // Same steps as the confirm branch but with Remove_Confirmation. It has no
                // SHOW_INFO output and shows no message.
                procedureText = @"DECLARE 
                                    org_code_ VARCHAR2(20);
                                    name_ VARCHAR2(20);
                                    wage_class_ VARCHAR2(20);
                                    timrep_authorized_ VARCHAR2(20);
                                    job_status_ VARCHAR2(20);
                                    presence_hours_ NUMBER;
                                    job_hours_ NUMBER;
                                    objversion_ VARCHAR2(20); 
                                    BEGIN 
                                    objversion_  := Time_Pers_Diary_Api.Get_Objversion (:COMPANY_ID,
                                                                                        :EMP_NO, 
                                                                                        :WEEK_DATE,
                                                                                        :WEEK_DATE + 6);
                                    Time_Pers_Diary_Api.Remove_Confirmation(:COMPANY_ID,
                                                                            :EMP_NO, 
                                                                            :WEEK_DATE,
                                                                            :WEEK_DATE + 6, 
                                                                            objversion_);
		                            END;";

                confirmCmd = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
                confirmCmd.CommandText = procedureText;


                confirmCmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "COMPANY_ID", new ElredorTextAttribute(companyId)));
                confirmCmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "EMP_NO", new ElredorTextAttribute(comEmpNo)));
                confirmCmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "WEEK_DATE", new ElredorDateAttribute(weekDate)));

                this.Cursor = Cursors.AppStarting;

                if (TimeClockGeneral.InvokeServercall(ref confirmCmd))
                {
                    CreateClockingsAndPopulate();
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// A status of "1" means the week is confirmed: only the remove button is shown, and it
        /// gets focus. Any other value, including an empty flag, shows only the Confirm button and
        /// focuses it.
        /// </summary>
        private void toggleConfrimButton(string status)
        {
            if (status == "1")
            {
                elredorRemoveConfirm.Visible = true;
                elredorRemoveConfirm.Focus();
                elredorConfirm.Visible = false;
            }
            else
            {
                elredorRemoveConfirm.Visible = false;
                elredorConfirm.Visible = true;
                elredorConfirm.Focus();
            }
        }

        /// <summary>
        /// Prints the time card. It asks the server to create and render the report into a PDF,
        /// saves the bytes in the temp folder and sends the file to the default printer through the
        /// registered PDF program.
        /// </summary>
        private void commandPrint_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            // get printer name
             string physicalPrinterName = "";
             // The culture name is split at '-', so "en-US" gives language "en" and country "US".
             // This needs a culture name with a region part, because index 1 is read below.
             string[] arrCulture = System.Globalization.CultureInfo.CurrentCulture.Name.Split('-');

             Dictionary<string, string> parameters = null;
             System.Drawing.Printing.PrintDocument printDocument = new System.Drawing.Printing.PrintDocument();

             // PrinterSettings of a new PrintDocument gives the default printer, which is also the
             // queue that checkPrintDoc watches.
             physicalPrinterName = printDocument.PrinterSettings.PrinterName;

             // Each dictionary is turned into one attribute string by
             // TimeClockGeneral.getAttrString. This one names the report, its logical unit and its
             // layout.
             parameters = new Dictionary<string, string> { { "REPORT_ID", "TIME_CARD_REP" }, { "LU_NAME", "TimePersDiaryClocking" }, { "LAYOUT_NAME", "TimeCardRep.rdl" } };
             string strReport = TimeClockGeneral.getAttrString(parameters);

             // The report reads its data for the session id saved in LoadInitialWeek.
             parameters = new Dictionary<string, string> { { "SESSION_ID", sessionID } };
             string strRschd = TimeClockGeneral.getAttrString(parameters);

             parameters = new Dictionary<string, string> { { "OUTPUT", "PRINT" }, { "PRINTER", physicalPrinterName.Trim() } };
             string strRtype = TimeClockGeneral.getAttrString(parameters);

             // The format request sets printer output, the chosen printer, the locale from the
             // culture split above and the current time clock user.
             parameters = new Dictionary<string, string> { { "OUTPUT", "PRINT" },
                                                                 { "PRINTER", physicalPrinterName.Trim() }, 
                                                                 { "LAYOUT_FILE", "" }, 
                                                                 { "LOCALE_COUNTRY",arrCulture[1].Trim() },
                                                                 { "LOCALE_LANGUAGE", arrCulture[0].Trim() },
                                                                 { "USER",TimeClockControl.UserId }};
             string strDisattr = TimeClockGeneral.getAttrString(parameters);

             // Creates an archive entry for the report and commits it, then asks for formatting,
             // which returns an id for the rendered output. The block uses that id to find the PDF
             // archive row and returns the PDF bytes, then marks the archive entry as printed.
             string procedureText = @"DECLARE
                                    result_key_ NUMBER;
                                    distribution_list_ VARCHAR2(20);
                                    print_attr_ VARCHAR2(20);
                                    sobjid               VARCHAR2(100);
                                    rendered_output_id_  VARCHAR2(100);              
                                 BEGIN 
                                    Archive_API.New_Client_Report(result_key_,
                                                                  :REPORTATTR,
                                                                  :PARAMETERATTR,
                                                                  distribution_list_,
                                                                  print_attr_);
                                    COMMIT;
                                    Report_SYS.Request_Formatting(rendered_output_id_, result_key_, :FORMAT_REQUEST, 'en');
                                    SELECT objid INTO sObjid  FROM pdf_archive WHERE id = rendered_output_id_;
                                    SELECT PDF INTO :PDF_DATA from PDF_ARCHIVE where OBJID = sObjid;
                                    Archive_API.Set_Printed(result_key_);
                                 END;";


            ElredorPLSQLSelectCommand command = TimeClockGeneral.CreateElredorPLSQLSelectCommand();

            command.CommandText = procedureText;
            ElredorBinaryAttribute pdfOut = new ElredorBinaryAttribute();

            command.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "REPORTATTR", new ElredorTextAttribute(strReport)));
            command.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "PARAMETERATTR", new ElredorTextAttribute(strRschd)));
            command.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "FORMAT_REQUEST", new ElredorTextAttribute(strDisattr)));
            command.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "PDF_DATA", pdfOut));

            this.Cursor = Cursors.AppStarting;
            // Nothing is written or printed when the server call fails. Only the cursor is reset.
            if (TimeClockGeneral.InvokeServercall(ref command))
            {
                string opDisattr;
                byte[] opFileData;
                string filePath;
                  
                opDisattr = pdfOut.ToString();
                opFileData = pdfOut.GetValue();

                // The folder must be known before CreateExternalFile, because that method returns
                // printFilePath plus the new file name.
                printFilePath = getTempPath();
                filePath = CreateExternalFile();

                File.WriteAllBytes(filePath, opFileData);
                // The file is handed to the printer only if it exists on disk after the write.
                if (File.Exists(filePath))
                {
                    Print(filePath, physicalPrinterName);
                }
            }
            
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Finds the program registered to open PDF files. The default value of HKCR\.pdf gives a
        /// file type name, and that type's Shell\Open\Command default value gives the command line.
        /// It returns null when either key is missing.
        /// </summary>
        public string FindPdfReader()
        {
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(".pdf");
            if (key == null) return null;

            string value = (string)key.GetValue("");
            key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(value + "\\Shell\\Open\\Command");

            if (key == null) return null;

            value = (string)key.GetValue("");
            if (value != null)
            {
                /*Strip the %1 and rest of line if there is one. We only need the path
                 *to the reader to preview/print our document*/
                value = value.Replace("\" \"%1\"", "");
                value = value.Replace("\\", @"/");
                value = value.Replace("\"", "");
                return value;
            }
            return null;
        }

        /// <summary>
        /// Starts the PDF program hidden, with "/n /t", the quoted file and the quoted printer name
        /// as arguments, and then starts printTimer to watch the print queue. When no program was
        /// found the file name is empty. Process.Start then throws, and the method returns without
        /// starting the timer.
        /// </summary>
        public void Print(string file, string printerName)
        {
            string readerLocation = FindPdfReader() ?? "";
            string args = string.Format(@"/n /t ""{0}"" ""{1}""", file, printerName);
            ProcessStartInfo psi = new ProcessStartInfo(readerLocation, args);
            psi.CreateNoWindow = true;
            psi.WindowStyle = ProcessWindowStyle.Hidden;
            try
            {
                printProcess = Process.Start(psi);
            }
            catch (Exception)
            {
                return;
            }
            printTimer.Enabled = true;
            printTimer.Start();
        }

        /// <summary>
        /// The name is kept in filename because printTimer_Tick searches the queue for it.
        /// random.Next() adds a random part to each name.
        /// </summary>
        public string CreateExternalFile()
        {
            // printFilePath is set by getTempPath before this call, so the returned path points
            // inside the cache folder.
            Random random = new Random();
            filename = "PDF" + DateTime.Today.Year + DateTime.Today.Year + DateTime.Today.Day + DateTime.Today.Hour + DateTime.Today.Minute + DateTime.Today.Second + random.Next() + ".pdf";

            return printFilePath + filename;
        }

        /// <summary>
        /// Called about every 2 ms per the designer. It ends the wait when the default print queue
        /// has a job named like the current file, or after 2000 ticks. It then gives the PDF
        /// program one second to exit and kills it if it is still running. Errors while waiting or
        /// killing are ignored, for example when the process is already gone.
        /// </summary>
        private void printTimer_Tick(object sender, EventArgs e)
        {
            this.count++;

            if (checkPrintDoc(filename) || this.count == 2000)
            {
                printTimer.Stop();
                this.count = 0;
                try
                {
                    printProcess.WaitForExit(1000);
                    if (!printProcess.HasExited)
                    {
                        printProcess.Kill();
                    }
                }
                catch (Exception) 
                { 
                }
            }

            return;
        }

        /// <summary>
        /// Returns true when any job in the default print queue has a name equal to fileName. The
        /// comparison is exact and case-sensitive.
        /// </summary>
        private bool checkPrintDoc(string fileName)
        {
            PrintQueue queue = LocalPrintServer.GetDefaultPrintQueue();
            PrintJobInfoCollection jobs = queue.GetPrintJobInfoCollection();
            foreach (PrintSystemJobInfo job in jobs)
            {
                if (job.Name == fileName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Deletes every file in the cache folder, not only the files this dialog created.
        /// </summary>
        private void deleteCache()
        {
            // Windows Desktop Client Cache File
            string[] cachedFiles = Directory.GetFiles(printFilePath);
            foreach (string cachedFile in cachedFiles)
            {
                File.Delete(cachedFile);
            }
        }

        /// <summary>
        /// On close, removes the cached PDFs if anything was printed, then kills the PDF program if
        /// it is still running. Errors while killing are ignored.
        /// </summary>
        private void dlgTimeClockTimeCard_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (printFilePath != null)
            {
                deleteCache();
            }

            if (printProcess != null && !printProcess.HasExited)
            {
                try
                {
                    printProcess.Kill();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Returns the cache folder path and creates it, with any missing parent folders, when it
        /// does not exist yet. Path.GetTempPath ends with a separator, so plain concatenation gives
        /// a valid path.
        /// </summary>
        private string getTempPath()
        {
            string tempPath = Path.GetTempPath();
            tempPath += ExternalFileSaveFolder;
            if (!Directory.Exists(tempPath))
                tempPath = Directory.CreateDirectory(tempPath).FullName;
            return tempPath;
        }
    }
}
