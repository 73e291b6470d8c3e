/*
 * Runs a time clock terminal inside a UserControl. Init stores the connection in
 * TimeClockGeneral's shared statics and calls LoadTimeClock. LoadTimeClock reads terminal
 * settings, buttons and detail items from the server, or from the offline cache when that call
 * fails, then draws the level-1 buttons and starts both timers. Button_Click changes the button
 * level, resets, sends F1, waits for a card swipe, or opens dlgTimeClock; the entered values then
 * feed ExecuteServerMethod, which turns the button's Method text into a PL/SQL block and shows its
 * result through AddResultToGrid. Failed calls can switch the terminal offline, where calls are
 * buffered to a file and replayed by GoOnLine. Fields such as dialogReuseValues, PreviousButton,
 * continuousClockings and currentButton carry state from one click or timer tick to the next.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.PLSQL;
using Weltador.Elredor.Data;
using Weltador.Elredor.AccessProvider.Activity;
using System.Xml.Serialization;
using System.Collections.Generic;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.Windows.Forms;
using System.Runtime.InteropServices;

namespace Weltador.Application.TimeClockServices
{
    public partial class TimeClockControl : UserControl
    {
        #region Member variables
        /// <summary>
        /// All TimeClockButton objects of the loaded clock type, on every level.
        /// CreateButtonListOnline or FileGetTimeClockTypeDetailData refill it. DrawButtonList puts
        /// only the buttons of the requested level and of level 0 onto the control, and
        /// ClearButtonList takes every listed button off again and unhooks its Click handler.
        /// </summary>
        [XmlArrayItem(typeof(TimeClockButton))]
        private ArrayList buttonList = new ArrayList();
		/// <summary>
		/// Values from the last accepted dialog, keyed by upper-case item names such as COMPANY_ID
		/// and EMP_NO. Button_Click passes them to the next dlgTimeClock only when the same
		/// TimeClockObjectName is pressed again (see PreviousButton), so an employee can clock
		/// twice without retyping. CardSwapped rebuilds it from the card, and Reset replaces it
		/// with an empty dictionary.
		/// </summary>
		private Dictionary<string, string> dialogReuseValues = new Dictionary<string, string>();
        /// <summary>
        /// Button_Click sets this to true when the server method gave an empty ServerResult, and to
        /// false otherwise. The next InitDialog call receives the flag, and it is reset to false
        /// just before that dialog is shown, so it only ever describes the previous clocking.
        /// </summary>
        private bool DBTransactionFailed                 = false;
        /// <summary>
        /// When true, a tick of clearReuseValuesTimer calls Button_Click again with currentButton
        /// and currentEvent instead of calling Reset, which keeps the terminal on the same button
        /// for the next employee. Button_Click clears it on entry and sets it again only for
        /// buttons with LeaveDialogOpen.
        /// </summary>
        private bool continuousClockings                 = false;
        /// <summary>
        /// True while CardSwapped runs. Modal dialogs opened inside it keep pumping window
        /// messages, so the reuse timer can still tick; this flag makes those ticks do nothing
        /// until the swipe is finished.
        /// </summary>
        private bool cardDrivenTransactionInitiated      = false;
        /// <summary>
        /// The terminal's current time in server terms, TimeZoneOffset hours included. The tick
        /// handler advances it one second at a time and setTimeAndDateFromServer replaces it once a
        /// minute. It is the stamp sent with clockings and the time shown on screen.
        /// </summary>
        public DateTime serverTime;
        /// <summary>
        /// Server time minus local clock time, taken right after a successful resync. When the
        /// server cannot be reached, serverTime is rebuilt as DateTime.Now plus this value; for
        /// example, a server 10 seconds ahead gives +00:00:10.
        /// </summary>
        private TimeSpan clentServerDiffTime;
        /// <summary>
        /// Hours added to the server's sysdate. It comes from the terminal settings or the cached
        /// terminal file, and is 0 when the server sends nothing.
        /// </summary>
        private double TimeZoneOffset                    = 0;
        /// <summary>
        /// Separator between single messages in the part of a result after the RTT_INSIST_MESSAGES
        /// marker; ShowInsistInformationMessage splits on it.
        /// </summary>
        private char textSeperatorCharactor = Convert.ToChar(94);

        /// <summary>
        /// The button and event arguments saved for the repeat click that
        /// clearReuseValuesTimer_Tick makes while continuousClockings is on. currentEvent is null
        /// when the saved click came from CardSwapped.
        /// </summary>
        EventArgs currentEvent;
        TimeClockButton currentButton;

        /// <summary>
        /// Rows from time_clock_detail_item for the current clock type, ordered by position and
        /// then sort order. Each button picks its dialog fields from these rows by comparing the
        /// row's POSITION text with PositionDB as text. Rows loaded from the cache hold every value
        /// as a text attribute.
        /// </summary>
        private ElredorDataTable detailItems;
        /// <summary>
        /// Set when a direct-execute button is pressed; the tick handler calls CardSwapped only
        /// while it is true. CardSwapped and Reset clear it.
        /// </summary>
        private bool directExecuteMode = false;
        /// <summary>
        /// The direct-execute button that is waiting for a swipe. CheckButtonClick can replace it
        /// through its ref parameter, or set it to null.
        /// </summary>
        private TimeClockButton activeButton = null;
        /// <summary>
        /// True when the terminal setting is "1"; every dlgTimeClock receives it.
        /// </summary>
        private bool numericKeyBoard;
        private bool notifyMissingClocking;
        /// <summary>
        /// Seconds before the reuse timer resets the screen. LoadTimeClock sets the timer interval
        /// to this value times 1000, so the default of 5 gives 5000 ms. TimeOutDialoxBox (default
        /// 20) is only passed on to the dialogs.
        /// </summary>
        private int TimeOutReuseValues;
        private int TimeOutDialoxBox;
        /// <summary>
        /// Colours held as integers from the terminal settings, or -1 when none is set.
        /// setWindowProperties treats any negative value as "use the default colour" and converts
        /// the others with TimeClockGeneral.ConvertIntToRGBColor.
        /// </summary>
        private int BgAndTextColor;
        private int TextBoxColor;
        private int bckgroundColor;
        /// <summary>
        /// Path of the background image; null or empty means no image.
        /// </summary>
        private String backgroundImage;
        /// <summary>
        /// Level last drawn by DrawButtonList. Reset redraws level 1 only when this is not already
        /// 1.
        /// </summary>
        private int CurrentButtonStep;
        /// <summary>
        /// Clock type returned by the server or read from the terminal file. It selects which
        /// buttons and detail items are loaded.
        /// </summary>
        private String currentTimeClockType;
        /// <summary>
        /// TimeClockObjectName of the last button whose dialog was opened. It decides whether
        /// dialogReuseValues are offered again.
        /// </summary>
        private String PreviousButton;
        private String InfoText;
        /// <summary>
        /// Defaults filled into every dlgTimeClock. DefaultCompanyName is only set from the server;
        /// the other three are also restored from the terminal file.
        /// </summary>
        private String DefaultCompanyID;
        private String DefaultCompanyName;
        private String DefaultOrgCode;
        private String DefaultOutOrgCode;
        /// <summary>
        /// Static, so one value is shared by every TimeClockControl in the process and can be read
        /// without an instance. Init sets it to the given user, and a successful LoadTimeClock
        /// overwrites it with the id the server reports.
        /// </summary>
        private static String userId;
	/// <summary>
	/// Read from the terminal settings as the exact text "TRUE", or from the cache file through
	/// Convert.ToBoolean. They are static so that other code can read them through the properties
	/// below without an instance.
	/// </summary>
	private static bool hidePrint;
        private static bool hideHelp;
        private static bool hideConfirm;
        /// <summary>
        /// Terminal code bound to any TERMINAL_CODE method parameter: Environment.MachineName after
        /// an online load, or the cached value offline.
        /// </summary>
        private String machineName;

        public static String UserId 
		{ 
			get { return userId; } 
		}


        public static bool HidePrint
        {
            get { return TimeClockControl.hidePrint; }
        }

        public static bool HideHelp
        {
            get { return TimeClockControl.hideHelp; }
        }

        public static bool HideConfirm
        {
            get { return TimeClockControl.hideConfirm; }
        }
        #endregion

        #region Class implementation

        /// <summary>
        /// Only builds the child controls. Neither timer runs until Init has called LoadTimeClock,
        /// because the designer leaves both disabled.
        /// </summary>
        public TimeClockControl()
        {
            InitializeComponent();
        }
		
        /// <summary>
        /// Starts the terminal on a direct connection. A null offlineFilePath keeps whatever
        /// TimeClockGeneral.filePath held before; the transaction buffer and the card file live
        /// there. serverCtx is set to null, so this connection replaces any activity context set by
        /// the other overload.
        /// </summary>
        public void Init(ElredorConnection connServer, String user, bool offlineAllowed, String offlineFilePath)
        {
            TimeClockGeneral.dbConnected = true;
            TimeClockGeneral.offlineAllowed = offlineAllowed;
            TimeClockGeneral.conn = connServer;
            TimeClockGeneral.serverCtx = null;
            TimeClockGeneral.filePath = (offlineFilePath != null) ? offlineFilePath : TimeClockGeneral.filePath;
            userId = user;
            LoadTimeClock();
        }
		
        /// <summary>
        /// Starts the terminal inside an activity context. Offline mode is never allowed here, and
        /// the file path is left unchanged. Buttons from an earlier Init are taken off the control
        /// and the list is emptied before reloading. A failed load still goes through
        /// LoadTimeClock's cache branch, because that branch does not check offlineAllowed.
        /// </summary>
        public void Init(ElredorActivityContext activityContext, String user, IElredorHelpService helpService)
        {
            TimeClockGeneral.dbConnected = true;
            TimeClockGeneral.offlineAllowed = false;
            TimeClockGeneral.serverCtx = activityContext;
            TimeClockGeneral.conn = null;
            userId = user;
            TimeClockGeneral.helpService = helpService;
            ClearButtonList();
            buttonList.Clear();
            LoadTimeClock();
            
        }

		//Connect to DB get time clock details using userid
        private void LoadTimeClock()
        {

            // Reads every terminal, clock type and card setting for the current Elredor user in one
            // round trip. On success the settings are applied, the buttons and detail items are
            // loaded, the caches are refreshed if offline is allowed, the buttons are drawn, the
            // clock is synced and buffered clockings are replayed. On failure everything comes
            // from the cached files instead. Inside the block, :TIME_CLOCK_ID is assigned before
            // the statements that read it.
            String transaction = "DECLARE\r\n" +
                                "                                    sTimeClockUserId \tVARCHAR2(20);\r\n" +
                                "                                    sTimeClockType \tVARCHAR2(20);\r\n" +
                                "                                    sCompanyId \tVARCHAR2(20);\r\n" +
                                "                                    bTemp   BOOLEAN := FALSE;\r\n" +
                                "                                 BEGIN\r\n" +
                                "                                    sTimeClockUserId:=  ELREDOR_SESSION_API.Get_Elredor_User;\r\n" +
                                "                                    TIME_CLOCK_TERMINAL_API.Get_All_Data(sTimeClockUserId,\r\n" +
                                "                                                                         sTimeClockType,\r\n" +
                                "                                                                         :TIME_OUT,\r\n" +
                                "                                                                         :TIME_OUT_DIALOG,\r\n" +
                                "                                                                         :COLOR,\r\n" +
                                "                                                                         :TEXT_COLOR,\r\n" +
                                "                                                                         sCompanyId,\r\n" +
                                "                                                                         :DEFAULT_ORG_CODE,\r\n" +
                                "                                                                         :DEFAULT_OUT_ORG_CODE,\r\n" +
                                "                                                                         :NUM_KEY_BOARD,\r\n" +
                                "                                                                         :HIDE_PRINT,\r\n" +
                                "                                                                         :HIDE_HELP,\r\n" +
                                "                                                                         :HIDE_CONFIRMATION,\r\n" +
                                "                                                                         :PICTURE,\r\n" +
                                "                                                                         :TIMEZONE_OFFSET);\r\n" +
                                "                                    :TIME_CLOCK_TYPE := sTimeClockType;\r\n" +
                                "                                    :TIME_CLOCK_ID:= sTimeClockUserId;\r\n" +
                                "                                    :COMPANY_NAME := Company_API.Get_Name(sCompanyId); \r\n" +
                                "                                    :DEFAULT_COMPANY := sCompanyId;\r\n" +
                                "                                    :INFO_TEXT := Time_Clock_Type_API.Get_Info_Text(sTimeClockType);\r\n" +
                                "                                    :TIMCLO_DESC := Time_Clock_Type_API.Get_Description(sTimeClockType);\r\n" +
                                "                                    :BACKGROUND_COLOR := Time_Clock_Terminal_API.Get_Background_Color(:TIME_CLOCK_ID);\r\n" +
                                "                                    bTemp := Dictionary_Sys.Component_Is_Installed('SHPORD');\r\n" +
                                "                                    IF bTemp THEN\r\n" +
                                "                                        :IS_SHPORD_INSTALLED := 1;\r\n" +
                                "                                    ELSE\r\n" +
                                "                                        :IS_SHPORD_INSTALLED := 0;\r\n" +
                                "                                    END IF;\r\n" +
                                "\r\n" +
                                "                                    :CARD_DATA_EXISTS := TIME_CLOCK_GENERAL_API.Get_Card_Data(:CARD_DATA_LENGTH,\r\n" +
                                "                                                                                              :CARD_START_COMPANY_ID,\r\n" +
                                "                                                                                              :CARD_END_COMPANY_ID,\r\n" +
                                "                                                                                              :CARD_START_EMP_NO,\r\n" +
                                "                                                                                              :CARD_END_EMP_NO,\r\n" +
                                "                                                                                              :CARD_START_CARD_NO,\r\n" +
                                "                                                                                              :CARD_END_CARD_NO,\r\n" +
                                "                                                                                              :CARD_CONTENTS,\r\n" +
                                "                                                                                              :CARD_START_CHARACTER,\r\n" +
                                "                                                                                              :TIME_CLOCK_ID);\r\n" +
                                "                                    :MISSING_CLOCKING_NOTIFY := TIME_CLOCK_TERMINAL_API.Get_Missing_Clocking_Notify(:TIME_CLOCK_ID);\r\n" +
                                "                                                                                                      \r\n" +
                                "                                                                                                        \r\n" +
                                "                                 END;";


            // The command sends a single block, so one round trip fills every out bind. Each :NAME
            // in the block needs a matching bind variable below, so the text and the bind list
            // must change together.
            ElredorPLSQLSelectCommand cmdExec = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
            cmdExec.CommandText = transaction;
            ElredorNumberAttribute is_shpord_installed = new ElredorNumberAttribute();
            ElredorNumberAttribute time_out = new ElredorNumberAttribute();
            ElredorNumberAttribute time_out_dialog = new ElredorNumberAttribute();
            ElredorNumberAttribute color = new ElredorNumberAttribute();
            ElredorNumberAttribute text_color = new ElredorNumberAttribute();
            ElredorTextAttribute num_key_board = new ElredorTextAttribute();
            ElredorNumberAttribute timezone_offset = new ElredorNumberAttribute();
            ElredorTextAttribute time_clock_id = new ElredorTextAttribute();
            ElredorTextAttribute time_clock_type = new ElredorTextAttribute();
            ElredorTextAttribute company_id = new ElredorTextAttribute();
            ElredorTextAttribute company_name = new ElredorTextAttribute();
            ElredorTextAttribute def_org_code = new ElredorTextAttribute();
            ElredorTextAttribute def_out_org_code = new ElredorTextAttribute();
            ElredorTextAttribute info_text = new ElredorTextAttribute();
            ElredorTextAttribute timcloDesc = new ElredorTextAttribute();
            ElredorTextAttribute hide_print = new ElredorTextAttribute();
            ElredorTextAttribute hide_help = new ElredorTextAttribute();
            ElredorTextAttribute hide_confirmation = new ElredorTextAttribute();
            ElredorTextAttribute picture_path = new ElredorTextAttribute();
            ElredorTextAttribute missing_clocking_notify = new ElredorTextAttribute();
            ElredorNumberAttribute background_color = new ElredorNumberAttribute();
            ElredorNumberAttribute card_data_length = new ElredorNumberAttribute();
            ElredorNumberAttribute card_start_company_id = new ElredorNumberAttribute();
            ElredorNumberAttribute card_end_company_id = new ElredorNumberAttribute();
            ElredorNumberAttribute card_start_emp_no = new ElredorNumberAttribute();
            ElredorNumberAttribute card_end_emp_no = new ElredorNumberAttribute();
            ElredorNumberAttribute card_start_card_no = new ElredorNumberAttribute();
            ElredorNumberAttribute card_end_card_no = new ElredorNumberAttribute();
            ElredorTextAttribute card_data_exits = new ElredorTextAttribute();
            ElredorTextAttribute card_contents = new ElredorTextAttribute();
            ElredorTextAttribute card_start_character = new ElredorTextAttribute();
            // The attribute objects bound here are filled in place by the call, so their ToString
            // values are read only after InvokeServercall returns.
            cmdExec.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "TIME_CLOCK_ID", time_clock_id));
            cmdExec.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "TIME_CLOCK_TYPE", time_clock_type));
            cmdExec.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "TIME_OUT", time_out));
            cmdExec.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "TIME_OUT_DIALOG", time_out_dialog));
            cmdExec.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "COLOR", color));
            cmdExec.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "TEXT_COLOR", text_color));
            cmdExec.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "DEFAULT_COMPANY", company_id));
            cmdExec.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "DEFAULT_ORG_CODE", def_org_code));
            cmdExec.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "DEFAULT_OUT_ORG_CODE", def_out_org_code));
            cmdExec.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "NUM_KEY_BOARD", num_key_board));
            cmdExec.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "MISSING_CLOCKING_NOTIFY", missing_clocking_notify));
            cmdExec.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "HIDE_PRINT", hide_print));
            cmdExec.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "HIDE_HELP", hide_help));
            cmdExec.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "HIDE_CONFIRMATION", hide_confirmation));
            cmdExec.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "PICTURE", picture_path));
            cmdExec.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "TIMEZONE_OFFSET", timezone_offset));
            cmdExec.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "COMPANY_NAME", company_name));
            cmdExec.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, "COMPANY_ID", company_id));
            cmdExec.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "INFO_TEXT", info_text));
            cmdExec.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "TIMCLO_DESC", timcloDesc));
            cmdExec.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "BACKGROUND_COLOR", background_color));
            cmdExec.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "IS_SHPORD_INSTALLED", is_shpord_installed));
            cmdExec.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "CARD_DATA_LENGTH", card_data_length));
            cmdExec.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "CARD_START_COMPANY_ID", card_start_company_id));
            cmdExec.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "CARD_END_COMPANY_ID", card_end_company_id));
            cmdExec.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "CARD_START_EMP_NO", card_start_emp_no));
            cmdExec.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "CARD_END_EMP_NO", card_end_emp_no));
            cmdExec.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "CARD_START_CARD_NO", card_start_card_no));
            cmdExec.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "CARD_END_CARD_NO", card_end_card_no));
            cmdExec.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "CARD_DATA_EXISTS", card_data_exits));
            cmdExec.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "CARD_CONTENTS", card_contents));
            cmdExec.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "CARD_START_CHARACTER", card_start_character));

            // The true branch applies what the block returned. The else branch rebuilds the
            // terminal from the isolated-storage cache instead.
            if (TimeClockGeneral.InvokeServercall(ref cmdExec))
            {


                //set time clock dialog properties

                setWindowTitle(timcloDesc.ToString());
                InfoText = info_text.ToString();
                // userId becomes the Elredor user reported by the server, replacing the value given to
                // Init.
                userId = time_clock_id.ToString();
                SetDisplayScreen("INIT", Weltador.Application.TimeClockServices.Properties.Resources.TEXT_OnLine, InfoText);
                // Null text from the server becomes an empty string for these defaults. They are
                // later written to the terminal file and passed to every dialog.
                DefaultCompanyID = (company_id.ToString() == null) ? "" : company_id.ToString();
                DefaultCompanyName = (company_name.ToString() == null) ? "" : company_name.ToString();
                DefaultOrgCode = (def_org_code.ToString() == null) ? "" : def_org_code.ToString();
                DefaultOutOrgCode = (def_out_org_code.ToString() == null) ? "" : def_out_org_code.ToString();
                // The switches use different encodings. The keyboard flag must be "1" and the hide
                // flags must be exactly "TRUE", while the missing-clocking flag is on for any
                // value other than "FALSE" or empty.
                numericKeyBoard = ((num_key_board.ToString() == "1") ? (true) : (false));
                hidePrint = (hide_print.ToString() == "TRUE") ? true : false;
                hideHelp = (hide_help.ToString() == "TRUE") ? true : false;
                hideConfirm = (hide_confirmation.ToString() == "TRUE") ? true : false;
                // Empty numbers get defaults: an offset of 0 hours, a reuse timeout of 5 seconds,
                // a dialog timeout of 20 seconds and -1 for each colour. The timeouts go through
                // Convert.ToInt16, so they must fit a 16-bit integer.
                TimeZoneOffset = Convert.ToDouble((timezone_offset.ToString() == "") ? "0" : timezone_offset.Format());
                TimeOutReuseValues = Convert.ToInt16((time_out.ToString() == "") ? "5" : time_out.ToString());
                TimeOutDialoxBox = Convert.ToInt16((time_out_dialog.ToString() == "") ? "20" : time_out_dialog.ToString());
                TextBoxColor = Convert.ToInt32((text_color.ToString() == "") ? "-1" : text_color.ToString());
                BgAndTextColor = Convert.ToInt32((color.ToString() == "") ? "-1" : color.ToString());
                bckgroundColor = Convert.ToInt32((background_color.ToString() == "") ? "-1" : background_color.ToString());
                currentTimeClockType = time_clock_type.ToString();
                // The block sets IS_SHPORD_INSTALLED to 1 or 0. The value gates ExecuteShopOrder
                // and the extra contract and team queries.
                TimeClockGeneral.isShpordInstalled = Convert.ToInt32(is_shpord_installed.ToString());
                notifyMissingClocking = ((missing_clocking_notify.ToString() == "FALSE") || (missing_clocking_notify.ToString()=="")) ? (false) : (true);                
                backgroundImage = picture_path.ToString();
                // Card layout as zero-based, inclusive character positions, 0 when unset.
                // ParseCardData cuts with Substring(start, end - start + 1), so a start of 2 and
                // an end of 7 take 6 characters from index 2.
                TimeClockGeneral.cardDataLength = Convert.ToInt16((card_data_length.ToString() == "") ? "0" : card_data_length.ToString());
                TimeClockGeneral.cardStartCompanyId = Convert.ToInt16((card_start_company_id.ToString() == "") ? "0" : card_start_company_id.ToString());
                TimeClockGeneral.cardEndcompanyId = Convert.ToInt16((card_end_company_id.ToString() == "") ? "0" : card_end_company_id.ToString());
                TimeClockGeneral.cardStartEmpNo = Convert.ToInt16((card_start_emp_no.ToString() == "") ? "0" : card_start_emp_no.ToString());
                TimeClockGeneral.cardEndEmpNo = Convert.ToInt16((card_end_emp_no.ToString() == "") ? "0" : card_end_emp_no.ToString());
                TimeClockGeneral.cardStartCardNo = Convert.ToInt16((card_start_card_no.ToString() == "") ? "0" : card_start_card_no.ToString());
                TimeClockGeneral.cardEndCardNo = Convert.ToInt16((card_end_card_no.ToString() == "") ? "0" : card_end_card_no.ToString());
                TimeClockGeneral.cardContents = (card_contents.ToString());
                TimeClockGeneral.cardStartCharacter = (card_start_character.ToString());
                TimeClockGeneral.cardDataExists = (card_data_exits.ToString() == "1") ? true : false ;

                // machineName must be set before FileSetTerminalData writes it below.
                machineName = Environment.MachineName;
                // Buttons and detail items are loaded before the cache writers below, because
                // those writers serialize buttonList and detailItems.
                CreateButtonListOnline(currentTimeClockType);
                FetchDetailItemsFromDb(currentTimeClockType);

                // When offline is allowed, every successful load refreshes the LOV views, terminal
                // settings, detail items, buttons and employee card file, so the cache matches the
                // server.
                if (TimeClockGeneral.offlineAllowed)
                {
                    SaveLovViewsAll();
                    FileSetTerminalData();
                    FileSetTimeClockDetailItemData();
                    FileSetTimeClockTypeDetailData();
                    FileSetEmployeeCardData();
                }
                // Takes the controls of any earlier load off before level 1 is drawn. Without this
                // step, DrawButtonList would add those buttons and hook their Click a second time.
                ClearButtonList();
                DrawButtonList(1);
                // After the resync the gap between the clocks is stored. A server time of 10:00:05
                // against a local 09:59:55 gives +10 seconds, which later rebuilds serverTime
                // while the server is away.
                setTimeAndDateFromServer();
                clentServerDiffTime = serverTime.Subtract(DateTime.Now);
                // Replays clockings buffered while offline, now that the server has answered.
                if(TimeClockGeneral.offlineAllowed)
                    FileAccessTransFile();
                
            }
            else
            {
                // Without a server, the clock runs from local time plus the offset. Settings,
                // buttons and detail items come from the cache files written by an earlier online
                // load.
                clentServerDiffTime = TimeSpan.FromHours(TimeZoneOffset);
                FileGetTerminalData();
                FileGetTimeClockTypeDetailData();
                FileGetTimeClockDetailItemData();
                DrawButtonList(1);
                serverTime = DateTime.Now.AddHours(TimeZoneOffset);
                GoOffLine();

            }
            //Common set windows display properties ; enable timer etc
            setWindowProperties();
            // The clock starts only after the settings are applied. The reuse timer gets its
            // interval in milliseconds from TimeOutReuseValues seconds.
            clockTicTimer.Enabled = true;
            clearReuseValuesTimer.Interval = TimeOutReuseValues * 1000;
            clearReuseValuesTimer.Enabled = true;
            clearReuseValuesTimer.Start();
            // Replaces the online heading set earlier, or the offline heading, with the welcome
            // text.
            SetDisplayScreen("INIT", Weltador.Application.TimeClockServices.Properties.Resources.TEXT_Welcome, InfoText);
        }

        //Gets date and time from Server
        private bool setTimeAndDateFromServer()
        {
            // Returns true when the query ran, even if it returned no row; in that case serverTime
            // is left as it was. A success while offline brings the terminal back online, which
            // also replays buffered clockings.
            String dateTime = null;
            bool status;
            ElredorPLSQLSelectCommand cmdExec = TimeClockGeneral.CreateElredorPLSQLSelectCommand();

            cmdExec.CommandText = "SELECT TO_CHAR(sysdate,'YYYY-MM-DD HH24:MI:SS') FROM DUAL";
            ElredorDataTable retData;
            if (TimeClockGeneral.InvokeServerReader(ref cmdExec, out retData))
            {
                if (retData.Count > 0)
                {
                    dateTime = retData.Rows[0][0].ToString();
                    // The server's sysdate text plus the terminal offset in hours becomes the new
                    // serverTime.
                    serverTime = Convert.ToDateTime(dateTime).AddHours(TimeZoneOffset);
                }
                status = true;
                if (!TimeClockGeneral.dbConnected)
                    GoOnLine();

            }
            else
            {
                // When a call fails while online with offline allowed, the terminal goes offline
                // and the time continues from the stored difference. Otherwise the difference is
                // recomputed from the current serverTime and added back to DateTime.Now, so
                // serverTime keeps its ticked value.
                if (TimeClockGeneral.dbConnected && TimeClockGeneral.offlineAllowed)
                {
                    GoOffLine();
                    serverTime = DateTime.Now.Add(clentServerDiffTime);
                }
                else
                {
                    clentServerDiffTime = serverTime.Subtract(DateTime.Now);
                    serverTime = DateTime.Now.Add(clentServerDiffTime);
                }
                status = false;
            }
            return status;
        }

        //called each 1 seconds and display the time on the screen ;updated the serverTime variable
        //the server time is fetched again each minute so the time on the screen stays in sync with the actual time
        private void clockTicTimer_Tick(object sender, EventArgs e)
        {

            // Adds the timer interval (1000 ms) instead of reading a clock, so the shown time
            // stays close to the server only through the resync below.
            serverTime = serverTime.AddMilliseconds(clockTicTimer.Interval);
            elredorDate.Text = serverTime.ToString("yyyy-MM-dd");
            elredorTime.Text = serverTime.ToString("HH:mm:ss");

            // Resyncs once a minute, when the ticked seconds reach 0.
            if (serverTime.Second == 0)
            {
                setTimeAndDateFromServer();
            }

            //Card Swapping stuff if the direct Execute  
            if ((directExecuteMode) && (elredorCardData.Text!=null) && (elredorCardData.Text!="")
                && elredorCardData.Text.Length >= TimeClockGeneral.cardDataLength)
            {
                // The swipe is handled on the tick, at most one second after elredorCardData reaches
                // cardDataLength characters.
                CardSwapped(); 
            }
            // Restores the normal cursor, which ExecuteServerMethod and ExecuteShopOrder switch to
            // AppStarting.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Fires TimeOutReuseValues seconds after its last restart; clicks, results and card input
        /// restart it. It either resets the screen or, for a LeaveDialogOpen button, reopens that
        /// button's dialog.
        /// </summary>
        private void clearReuseValuesTimer_Tick(object sender, System.EventArgs e)
        {
            if (!cardDrivenTransactionInitiated)
            { 
                if (continuousClockings == false)
                    Reset();
                else
                    Button_Click(currentButton, currentEvent);
            }
        }

        /// <summary>
        /// Action selects the layout. INIT shows Message in the label, RESULT shows Message as a
        /// table and restarts the reuse timer, and CLEAR empties both. A null Action, as GoOffLine
        /// and GoOnLine pass, changes only the heading, and a null Heading keeps the old heading.
        /// </summary>
        private void SetDisplayScreen(String Action, String Heading, String Message)
        {
            elredorMessage.Text = (Heading == null) ? elredorMessage.Text : Heading.Trim();
            if (Action != null)
            {
                switch (Action)
                {
                    case "INIT":
                        this.listTimeClockResult.Visible = false;
                        this.txtTimeClockResult.Visible = true;
                        this.txtTimeClockResult.Font = new Font(this.txtTimeClockResult.Font.FontFamily, 15);
                        this.txtTimeClockResult.Text = Message ?? ""; ;
                        this.txtTimeClockResult.Dock = DockStyle.Fill;                       
                        break;
                    case "RESULT":
                        // A null message leaves the layout as it was and does not restart the
                        // timer.
                        if (Message != null)
                        {
                            this.listTimeClockResult.Visible = true;
                            this.txtTimeClockResult.Visible = false;
                            this.listTimeClockResult.Dock = DockStyle.Fill;                            
                            this.txtTimeClockResult.Text = "" ;
                            AddResultToGrid(Message);
                            clearReuseValuesTimer.Stop();
                            clearReuseValuesTimer.Start();
                        }
                        break;
                    case "CLEAR":
                        this.listTimeClockResult.Clear();
                        this.txtTimeClockResult.Text = "";
                        this.txtTimeClockResult.Font = new Font(this.txtTimeClockResult.Font.FontFamily, 15);
                        this.txtTimeClockResult.Visible = true;
                        this.txtTimeClockResult.Dock = DockStyle.Fill;
                        this.listTimeClockResult.Visible = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Character code 30 separates rows and code 31 separates columns, and the first row sets
        /// the column count. A row's first cell gets ": " appended unless its second cell is empty.
        /// For example, "A"(31)"1"(30)"B"(31)"2" yields the items "A: " and "B: " with the subitems
        /// "1" and "2".
        /// </summary>
        private void AddResultToGrid(String Message)
        {


            this.listTimeClockResult.Clear(); ;
            this.listTimeClockResult.BackColor = this.elredorMessage.BackColor;
            this.listTimeClockResult.ForeColor = this.elredorMessage.ForeColor;
            this.listTimeClockResult.Font = new Font(this.listTimeClockResult.Font.FontFamily, 15);
            String[] rows = Message.Trim().Split(Convert.ToChar(30));
            //Create the columns
            int colCount = rows[0].Trim().Split(Convert.ToChar(31)).Length;
            for (int i = 0; i < colCount; i++)
                this.listTimeClockResult.Columns.Add("Column" + i.ToString());

            foreach (String row in rows)
            {
                if (row.Trim() == "")
                    continue;

                String[] cols = row.Trim().Split(Convert.ToChar(31));
                ListViewItem item;
                if (cols.Length > 1  )
                {
                    
                    if(cols[1] != "")
                        item = this.listTimeClockResult.Items.Add(cols[0] + ": ");
                    else
                        item = this.listTimeClockResult.Items.Add(cols[0]);
                }
                else
                {
                    item = this.listTimeClockResult.Items.Add(cols[0] + ": ");
                }
                    
                    for (int i = 1; i < cols.Length; i++)
                        item.SubItems.Add(cols[i]);
              
            }
            // The last column gets width -2, which ListView treats as filling the remaining width,
            // and its text is right-aligned.
            this.listTimeClockResult.LabelEdit = false;
            this.listTimeClockResult.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            this.listTimeClockResult.Columns[this.listTimeClockResult.Columns.Count-1].Width = -2;
            this.listTimeClockResult.Columns[this.listTimeClockResult.Columns.Count-1].TextAlign = HorizontalAlignment.Right;
            
        }

        /// <summary>
        /// Clearing TimeClockGeneral.dbConnected makes later ExecuteServerMethod calls write to the
        /// transaction file instead of the server. The heading changes and level 1 is redrawn.
        /// </summary>
        private void GoOffLine()
        {
            TimeClockGeneral.dbConnected = false;
            SetDisplayScreen(null, Weltador.Application.TimeClockServices.Properties.Resources.TEXT_OfflineModeStart, null);
            ClearButtonList();
            DrawButtonList(1);

        }

        /// <summary>
        /// Marks the server as reachable again and replays the transaction file before redrawing
        /// level 1. The successful-read paths call it when dbConnected was false.
        /// </summary>
        private void GoOnLine()
        {
            TimeClockGeneral.dbConnected = true;
            SetDisplayScreen(null, Weltador.Application.TimeClockServices.Properties.Resources.TEXT_OnlineModeStart, null);           
            FileAccessTransFile();
            ClearButtonList();
            DrawButtonList(1);
        }

        //Fetches all the projection actions avilable from database
        private void CreateButtonListOnline(String timeClockType)
        {
            // Reads every button row of the clock type, ordered by default_in_absence. The old
            // list is emptied only after the read has returned.
            ElredorPLSQLSelectCommand cmdSelect = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
            cmdSelect.CommandText = "SELECT * FROM time_clock_detail_and_obj_lib WHERE time_clock_type = :TYPE ORDER BY default_in_absence";
            cmdSelect.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, "TYPE", new ElredorTextAttribute(timeClockType)));
            ElredorDataTable buttonRows = cmdSelect.ExecuteReader();
            ClearButtonList();
            buttonList.Clear();
            this.Controls.Remove(new TimeClockButton());

            for (int i = 0; i < buttonRows.Rows.Count; i++)
            {
                TimeClockButton button = new TimeClockButton();
                button.ButtonText = buttonRows.Rows[i]["TEXT"].ToString();
                button.TimeClockObjectName = buttonRows.Rows[i]["TIME_CLOCK_OBJECT_NAME"].ToString();
                button.Method = buttonRows.Rows[i]["METHOD_CENTURA"].ToString();
                button.Form = buttonRows.Rows[i]["FORM_CENTURA"].ToString();
                button.Dialog = buttonRows.Rows[i]["DIALOG_CENTURA"].ToString();
                button.Picture = buttonRows.Rows[i]["PICTURE"].ToString();
                button.CalculateResult = ((buttonRows.Rows[i]["CALC_RESULT_DB"].ToString() == "1") ? (true) : (false));
                button.AvailableOffline = ((buttonRows.Rows[i]["AVAILABLE_OFFLINE_DB"].ToString() == "1") ? (true) : (false));
                button.DirectExecute = ((buttonRows.Rows[i]["DIRECT_EXECUTE_TYPE_DB"].ToString() == "1") ? (true) : (false));
                button.LeaveDialogOpen = ((buttonRows.Rows[i]["LEAVE_DIALOG_OPEN"].ToString() == "TRUE") ? (true) : (false));
                // A null X position becomes 0 and a null colour becomes -1; Y, Z and POSITION are
                // read without a null check. ZPositionDB is the button's level, where 0 means
                // every level, and PositionDB links the button to its detail items.
                button.XPositionDB = Convert.ToDouble((buttonRows.Rows[i]["X_POSITION"].IsNull) ? "0" : buttonRows.Rows[i]["X_POSITION"].Format());
                button.YPositionDB = Convert.ToDouble(buttonRows.Rows[i]["Y_POSITION"].Format());
                button.ZPositionDB = Convert.ToDouble(buttonRows.Rows[i]["Z_POSITION"].Format());
                button.PositionDB = Convert.ToDouble(buttonRows.Rows[i]["POSITION"].Format());
                button.ColorDB = Convert.ToDouble((buttonRows.Rows[i]["COLOR"].IsNull) ? "-1" : buttonRows.Rows[i]["COLOR"].Format());
                button.TextColorDB = Convert.ToDouble((buttonRows.Rows[i]["TEXT_COLOR"].IsNull) ? "-1" : buttonRows.Rows[i]["TEXT_COLOR"].Format());
                buttonList.Add(button);
            }
        }

        private void FetchDetailItemsFromDb(String timeClockType)
        {
            ElredorPLSQLSelectCommand cmdSelect = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
            // The rows come back ordered by position and then sort_order, and the per-button
            // filters in Button_Click, GetButtonType and CardSwapped keep that order.
            cmdSelect.CommandText = "SELECT  position,\r\n" +
                       "                                        item,\r\n" +
                       "                                        Time_Clock_Item_Visible_db,\r\n" +
                       "                                        Time_Clock_Item_Editable_db,\r\n" +
                       "                                        Time_Clock_Item_Mandatory_db,\r\n" +
                       "                                        Init_Value,\r\n" +
                       "                                        Sort_Order,\r\n" +
                       "                                        Time_Clock_Reuse_db,\r\n" +
                       "                                        lov_view,\r\n" +
                       "                                        lov_where,\r\n" +
                       "                                        lov_mandatory_params\r\n" +
                       "                                FROM    time_clock_detail_item \r\n" +
                       "                                WHERE   time_clock_type = :TYPE \r\n" +
                       "                                ORDER BY position,sort_order";
            cmdSelect.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, "TYPE", new ElredorTextAttribute(timeClockType)));
            this.detailItems = cmdSelect.ExecuteReader();
        }

		//redraw the button list according to the button zPosition(level)
        private void DrawButtonList(double buttonLevel)
        {

            // The level is compared as an integer, so a ZPositionDB of 2.0 appears on level 2.
            // Click is hooked for every button drawn, so each draw must follow ClearButtonList,
            // which unhooks it; otherwise Button_Click would run twice per press.
            int currentButtonLevel;
            foreach (TimeClockButton button in buttonList)
            {
                currentButtonLevel = (int)button.ZPositionDB;
                if ((currentButtonLevel == buttonLevel) || (currentButtonLevel == 0))
                {
                    button.SetButtonProperties();
                    button.Click += new EventHandler(Button_Click);
                    this.Controls.Add(button);
                }
                // Lets pending window messages, timer ticks included, run between buttons.
                System.Windows.Forms.Application.DoEvents();
            }
            CurrentButtonStep = (int)buttonLevel;
        }

        /// <summary>
        /// Removing a handler that is not attached, or a control that is not a child, does nothing,
        /// so calling this twice does no harm.
        /// </summary>
        public void ClearButtonList()
        {
            foreach (TimeClockButton button in buttonList)
            {
                button.Click -= new EventHandler(Button_Click);
                this.Controls.Remove(button);
            }
        }

        /// <summary>
        /// Asks CheckButtonClick whether the entered employee must use another button. If so, the
        /// first dialog closes and a dialog for the new button opens with the same values. The
        /// result means: false with button unchanged, carry on with the original button; false with
        /// button null, stop; true, carry on with button.
        /// </summary>
        private bool GetButtonType(ref TimeClockButton button, ref dlgTimeClock TimeClockInDialog, String companyId, String empNo, DateTime regStamp)
        {
            bool result = true;
            TimeClockButton tbCheckResult = button; ;
            if (CheckButtonClick(ref tbCheckResult, companyId, empNo, regStamp))
            {
                if (button != tbCheckResult)
                {
                    // The first dialog's entries move into the new dialog through
                    // dialogReuseValues before the first dialog closes.
                    dialogReuseValues = TimeClockInDialog.dialogValues;
                    TimeClockInDialog.Close();
                    TimeClockInDialog = new dlgTimeClock();
                    TimeClockInDialog.dialogValues = dialogReuseValues;
                    String transDate = serverTime.ToString("yyyyMMdd");
                    String transTime = serverTime.ToString("HHmm");
                    TimeClockInDialog.InitDialog(tbCheckResult.TimeClockObjectName, tbCheckResult.ButtonText, DefaultCompanyID, DefaultCompanyName,
                                                DefaultOrgCode, DefaultOutOrgCode, numericKeyBoard, TimeOutReuseValues, TimeOutDialoxBox, BgAndTextColor,
                                                TextBoxColor, DBTransactionFailed, transDate, transTime, tbCheckResult.ColorDB, tbCheckResult.Picture,
                                                tbCheckResult.TextColorDB, continuousClockings, serverTime, tbCheckResult.LeaveDialogOpen);
                    ElredorDataTable tempDataTable = new ElredorDataTable();
                    // The same POSITION filter as in Button_Click, applied to the replacement
                    // button.
                    for (int colNo = 0; colNo < detailItems.Rows.Count; colNo++)
                    {
                        if (detailItems.Rows[colNo]["POSITION"].ToString() == tbCheckResult.PositionDB.ToString())
                        {
                            tempDataTable.Rows.Add(detailItems.Rows[colNo]);
                        }
                    }
                    TimeClockInDialog.SetDialogFields(tempDataTable, true);
                    SetDisplayScreen("INIT", Weltador.Application.TimeClockServices.Properties.Resources.TEXT_Working, InfoText);
                    DBTransactionFailed = false;
                    if (TimeClockInDialog.ShowDialog() != DialogResult.OK)
                    {
                        result = false;
                        tbCheckResult = null;
                    }
                }
            }
            else
            {
                // button takes whatever CheckButtonClick left there: the original button for a
                // non-matching result, or null for an empty limit result.
                result = false;
            }
            button = tbCheckResult;
            return result;
        }

        /// <summary>
        /// Runs the server's normal-limit check, only for IN NORMAL, IN ORG, OUT NORMAL and OUT ORG
        /// and only while online. A result of "1" swaps in the IN ABSENCE button and "2" the OUT
        /// ABSENCE button, returning true; the last matching button in buttonList wins, and with no
        /// match the original stays while true is still returned. An empty result returns false
        /// with a null button, and any other value returns false with the button unchanged. A
        /// failed call goes offline when allowed.
        /// </summary>
        private bool CheckButtonClick(ref TimeClockButton button, String companyId, String empNo, DateTime regStamp)
        {
            bool result = false;
            TimeClockButton tbCheckResult = button;
            if (TimeClockGeneral.dbConnected && (tbCheckResult.TimeClockObjectName.Equals("IN NORMAL") || tbCheckResult.TimeClockObjectName.Equals("IN ORG") || tbCheckResult.TimeClockObjectName.Equals("OUT NORMAL") || tbCheckResult.TimeClockObjectName.Equals("OUT ORG")))

            {
                String transactionGetSql = "BEGIN\r\n" +
                                        "                                        Create_Stamps_API.Get_Normal_Limit_Error(:RESULT,\r\n" +
                                        "                                                                                :COMPANY_ID,\r\n" +
                                        "                                                                                :EMP_NO,\r\n" +
                                        "                                                                                :REG_TIME,\r\n" +
                                        "                                                                                :CLOCK_TYPE,\r\n" +
                                        "                                                                                :BATCH);\r\n" +
                                        "                                     END;";

                ElredorPLSQLSelectCommand cmdExecute = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
                cmdExecute.CommandText = transactionGetSql;
                ElredorTextAttribute limitResult = new ElredorTextAttribute();
                cmdExecute.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "RESULT", limitResult));
                cmdExecute.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, "COMPANY_ID", new ElredorTextAttribute(companyId)));
                cmdExecute.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, "EMP_NO", new ElredorTextAttribute(empNo)));
                cmdExecute.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, "REG_TIME", new ElredorTimeStampAttribute(regStamp)));
                cmdExecute.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, "CLOCK_TYPE", new ElredorTextAttribute(tbCheckResult.TimeClockObjectName)));
                cmdExecute.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, "BATCH", new ElredorTextAttribute("0")));
                if (TimeClockGeneral.InvokeServercall(ref cmdExecute))
                {
                    if (limitResult == null || limitResult.ToString() =="")
                    {
                        result = false;
                        tbCheckResult = null;          
                    } else if (limitResult.ToString().Equals("1"))
                    {
                        ElredorMessageBox.Show(Weltador.Application.TimeClockServices.Properties.Resources.TEXT_ClockingTooLate, Weltador.Application.TimeClockServices.Properties.Resources.TEXT_Information,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        result = true;
                        foreach (TimeClockButton tb in buttonList)
                        {
                            if (tb.TimeClockObjectName.Equals("IN ABSENCE"))
                            {
                                tbCheckResult = tb;
                            }
                        }
                    }

                    else if (limitResult.ToString().Equals("2"))
                    {
                        ElredorMessageBox.Show(Weltador.Application.TimeClockServices.Properties.Resources.TEXT_ClockingTooEarly, Weltador.Application.TimeClockServices.Properties.Resources.TEXT_Information,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        result = true;
                        foreach (TimeClockButton tb in buttonList)
                        {
                            if (tb.TimeClockObjectName.Equals("OUT ABSENCE"))
                            {
                                tbCheckResult = tb;
                            }
                        }
                    }
                }
                else
                {
                    if (TimeClockGeneral.offlineAllowed && TimeClockGeneral.dbConnected)
                        GoOffLine();

                }
            }

            button = tbCheckResult;
            return result;
        }



        /// <summary>
        /// Handles every button press, plus the repeat clicks from the timer and from CardSwapped.
        /// It restarts the reuse timer and then dispatches on TimeClockObjectName: level change,
        /// RESET, HELP, waiting for a card, or the dialog path. The dialog path collects values,
        /// lets GetButtonType swap the button, then runs the Method on the server or opens the
        /// Form.
        /// </summary>
        private void Button_Click(object sender, System.EventArgs e)
        {
            clearReuseValuesTimer.Stop();
            clearReuseValuesTimer.Start();
            TimeClockButton tb = (TimeClockButton)sender;
            continuousClockings = false;
            // Changing to Another Step
            if (tb.TimeClockObjectName.Contains("NEWZPOS"))
            {
                // For a name starting with NEWZPOS, the level is the single character at index 7,
                // so "NEWZPOS3" gives level 3. A non-digit there makes Convert.ToInt16 throw.
                int newZpos = Convert.ToInt16(tb.TimeClockObjectName.Substring(7, 1));
                ClearButtonList();
                DrawButtonList(newZpos);
            }
            // Clicking RESET
            else if (tb.TimeClockObjectName == "RESET")
            {
                Reset();
            }
            // Clicking HELP
            else if (tb.TimeClockObjectName == "HELP")
            {
                    // Sends an F1 keystroke to the active window through SendKeys.
                    SendKeys.Send("{F1}");
            }
            // Get and post Stamps
            else
            {
                //Card Driven transaction
                if (tb.DirectExecute)
                {
                    // Direct-execute buttons open no dialog; they wait for a swipe into
                    // elredorCardData, which the tick handler picks up.
                    directExecuteMode = true;
                    activeButton = tb;
                    elredorCardData.Text = "";
                    // LeaveDialogOpen keeps the terminal on this button: the reuse timer presses
                    // it again instead of resetting.
                    if (tb.LeaveDialogOpen == true)
                    {
                        continuousClockings = true;
                        currentButton = tb;
                        currentEvent = e;
                    }
                    elredorCardData.Focus();
                    SetDisplayScreen("INIT", tb.ButtonText + ": " + Weltador.Application.TimeClockServices.Properties.Resources.TEXT_SwipeCard, InfoText);
                }
                else
                {
                    dlgTimeClock TimeClockInDialog = new dlgTimeClock();
                    String transDate = serverTime.ToString("yyyyMMdd");
                    String transTime = serverTime.ToString("HHmm");
                    // Values carry over only when the same object name is pressed twice in a row;
                    // any other button starts with an empty dictionary.
                    if (PreviousButton == tb.TimeClockObjectName)
                        TimeClockInDialog.dialogValues = dialogReuseValues;
                    else
                        TimeClockInDialog.dialogValues = new Dictionary<string, String>();
                    TimeClockInDialog.InitDialog(tb.TimeClockObjectName, tb.ButtonText, DefaultCompanyID, DefaultCompanyName,
                                                DefaultOrgCode, DefaultOutOrgCode, numericKeyBoard, TimeOutReuseValues, TimeOutDialoxBox,
                                               BgAndTextColor, TextBoxColor, DBTransactionFailed, transDate, transTime, tb.ColorDB,
                                               tb.Picture, tb.TextColorDB, continuousClockings, serverTime, tb.LeaveDialogOpen);
                    PreviousButton = tb.TimeClockObjectName;

                    ElredorDataTable tempDataTable = new ElredorDataTable();
                    for (int colNo = 0; colNo < detailItems.Rows.Count; colNo++)
                    {
                        if (detailItems.Rows[colNo]["POSITION"].ToString() == tb.PositionDB.ToString())
                        {
                            tempDataTable.Rows.Add(detailItems.Rows[colNo]);
                        }
                    }
                    // e is null when CardSwapped makes the call, and the dialog fields are then
                    // set with true instead of false.
                    if (e == null)
                    {
                        TimeClockInDialog.SetDialogFields(tempDataTable, true);
                    }
                    else
                    {
                        TimeClockInDialog.SetDialogFields(tempDataTable, false);
                    }

                    SetDisplayScreen("INIT", Weltador.Application.TimeClockServices.Properties.Resources.TEXT_Working, InfoText);
                    // Cleared before the dialog opens, after InitDialog has already received the
                    // previous value.
                    DBTransactionFailed = false;
                    
                    DialogResult result = TimeClockInDialog.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        TimeClockButton tbReuse = tb;
                        // COMPANY_ID and EMP_NO come from the dialog's entries, or null when the
                        // dialog had no such item.
                        String companyId = (TimeClockInDialog.dialogValues.ContainsKey("COMPANY_ID")) ? (TimeClockInDialog.dialogValues["COMPANY_ID"]) : null;
                        String empNo = (TimeClockInDialog.dialogValues.ContainsKey("EMP_NO")) ? (TimeClockInDialog.dialogValues["EMP_NO"]) : null;
                        // GetButtonType can replace tb. A null tb means the user cancelled the
                        // replacement dialog or the limit check gave an empty result, and the
                        // click ends with the thank-you screen. False with a non-null tb carries
                        // on with the pressed button.
                        if (!GetButtonType(ref tb, ref TimeClockInDialog, companyId, empNo, serverTime))
                        {
                            if (tb == null)
                            {
                                SetDisplayScreen("RESULT", Weltador.Application.TimeClockServices.Properties.Resources.TEXT_ThankYou, "");
                                if (tbReuse.LeaveDialogOpen == true)
                                {
                                    continuousClockings = true;
                                    currentButton = tbReuse;
                                    currentEvent = e;
                                }
                                return;
                            }
                        }
                        // Records the button that actually ran, which can differ from the one
                        // pressed.
                        PreviousButton = tb.TimeClockObjectName;
                        dialogReuseValues = TimeClockInDialog.dialogValues;
                        String ServerResult ="";
                        if (tb.Method.Trim() != "")
                        {
                            ElredorPLSQLSelectCommand cmdExecute = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
                            // Online with isShpordInstalled at 1, the IN objects go through
                            // ExecuteShopOrder. Everything else, including any call made offline,
                            // goes to ExecuteServerMethod, which buffers the call when the server
                            // is away.
                            if (TimeClockGeneral.dbConnected && TimeClockGeneral.isShpordInstalled == 1 &&
                                   (tb.TimeClockObjectName.Equals("IN ABSENCE") || tb.TimeClockObjectName.Equals("IN NORMAL")||
                                    tb.TimeClockObjectName.Equals("IN ORG") ||
                                    tb.TimeClockObjectName.Equals("IN OVERTIME CASH") || tb.TimeClockObjectName.Equals("IN OVERTIME COMP") ||
                                     tb.TimeClockObjectName.Equals("IN SWITCH")))
                            {
                                ExecuteShopOrder(tb, dialogReuseValues, out ServerResult, ref cmdExecute);
                            }
                            else
                            {
                              if (!ExecuteServerMethod(tb.Method, TimeClockInDialog.dialogValues, out ServerResult, null, ref cmdExecute))
                                   if (TimeClockGeneral.offlineAllowed && TimeClockGeneral.dbConnected)
                                       GoOffLine();
                            }

                            // An empty result, whether from a failed or buffered call or from a
                            // path that leaves it empty, marks the next dialog through
                            // DBTransactionFailed.
                            if (ServerResult == "")
                                DBTransactionFailed = true;
                            else
                            {
                                DBTransactionFailed = false;
                            }
                        }
                        else if (tb.Form.Trim() != "")
                        {
                            
                            // A button with a Form and no Method opens a display dialog for the
                            // entered employee.
                            ExecuteDialogFrom(tb, companyId, empNo);
                        }


                        if (tb.LeaveDialogOpen == true)
                        {
                            continuousClockings = true;
                            currentButton = tb;
                            currentEvent = e;
                        }

                    }
                    else if (result == DialogResult.Abort)
                    {
                        // A dialog that ends with Abort switches the terminal offline.
                        GoOffLine();
                    }
                    else
                    {
                        // Cancel means no clocking and no repeat click.
                        continuousClockings = false;
                        SetDisplayScreen("RESULT", Weltador.Application.TimeClockServices.Properties.Resources.TEXT_ThankYou, "");
                    }
                }
            }
        }


        /// <summary>
        /// Opens the form named by tb.Form for one employee. Online, one block first resolves the
        /// employee's actual company, licence, name and clocked-in state, plus the contract when
        /// isShpordInstalled is 1; an unlicensed employee gets an error and no form. When
        /// InitDialog returns false or a dialog ends with Abort, the terminal goes offline. Form
        /// names not listed below do nothing.
        /// </summary>
        private void ExecuteDialogFrom(TimeClockButton tb, String companyID, String empID)
        {

            ElredorTextAttribute employeeName = new ElredorTextAttribute();
            ElredorTextAttribute defContract = new ElredorTextAttribute();
            ElredorTextAttribute defTeamID = new ElredorTextAttribute();
            ElredorTextAttribute defTeamName = new ElredorTextAttribute();
            ElredorTextAttribute actualCompany = new ElredorTextAttribute();
            ElredorTextAttribute resumeAllOperations = new ElredorTextAttribute();
            if (TimeClockGeneral.dbConnected)
            {
                String transaction = "DECLARE\r\n" +
                                        "\t\t\t\t\t\t\t\t\t\tactual_company_id_\t\tVARCHAR2(20);\r\n" +
                                        "\t\t\t\t\t\t\t\t\t\temployee_id_msg_\t\tVARCHAR2(1000);\r\n" +
                                        "\t\t\t\t\t\t\t\t\t\tnot_clocked_in_emp_msg_\tVARCHAR2(1000);\r\n" +
                                      "                                    BEGIN\r\n" +
                                        "\t\t\t\t\t\t\t\t\t\tactual_company_id_  :=  Person_Company_API.Get_Company_Id(:COMPANY_ID);\r\n" +
                                        "\t\t\t\t\t\t\t\t\t\tIF actual_company_id_ IS NULL THEN\r\n" +
                                        "\t\t\t\t\t\t\t\t\t\t\tCompany_Person_API.Get_Company_Id_From_Emp(actual_company_id_,:EMP_NO);\r\n" +
                                        "\t\t\t\t\t\t\t\t\t\tEND IF; \r\n" +
                                        "\t\t\t\t\t\t\t\t\t\t:ACTUAL_COMPANY := actual_company_id_;\r\n" +
                                        "\t\t\t\t\t\t\t\t\t\t:LICENSED := EMPLOYEE_STATUS_DETAILS_API.Is_Licensed_User(actual_company_id_,:EMP_NO);\r\n" +
                                        "\t\t\t\t\t\t\t\t\t\t:EMP_NAME := Company_Pers_API.Get_Name(actual_company_id_, :EMP_NO);";
                // The CONTRACT assignment and its bind are added under the same condition; the
                // block text and the bind list must change together.
                if (TimeClockGeneral.isShpordInstalled == 1)
                {
                    transaction = transaction +":CONTRACT := Labor_Class_Employee_API.Get_Contract(actual_company_id_, :EMP_NO);";
                }
                transaction = transaction +"employee_id_msg_ := Message_SYS.Construct('EMPLOYEES');\r\n" +
                                        "\t\t\t\t\t\t\t\t\t\tMessage_SYS.Add_Attribute(employee_id_msg_, 'EMP_NO', :EMP_NO);\r\n" +
                                        "\t\t\t\t\t\t\t\t\t\tTime_Pers_Diary_Clock_Util_API.Check_Employee_Clocked_In(:NOT_CLOCKED_IN_EMP_EXISTS,\r\n" +
                                        "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t not_clocked_in_emp_msg_,\r\n" +
                                        "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t actual_company_id_,\r\n" +
                                        "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t     employee_id_msg_,\r\n" +
                                        "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t     :CURRENT_TIME);\r\n" +
                                    "                                    END;";


                ElredorPLSQLSelectCommand cmdExecute = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
                cmdExecute.CommandText = transaction;
                ElredorNumberAttribute licensed = new ElredorNumberAttribute();
                cmdExecute.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, "COMPANY_ID", new ElredorTextAttribute(companyID)));
                cmdExecute.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, "EMP_NO", new ElredorTextAttribute(empID)));
                cmdExecute.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "LICENSED", licensed));
                cmdExecute.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "ACTUAL_COMPANY", actualCompany));
                cmdExecute.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "EMP_NAME", employeeName));
                if (TimeClockGeneral.isShpordInstalled == 1)
                {
                    cmdExecute.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "CONTRACT", defContract));
                }
                cmdExecute.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "NOT_CLOCKED_IN_EMP_EXISTS", resumeAllOperations));
                cmdExecute.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, "CURRENT_TIME", new ElredorDateAttribute(serverTime)));


                if (TimeClockGeneral.InvokeServercall(ref cmdExecute))
                {
    				// The dialogs below receive the resolved company instead of the one typed.
    				companyID = actualCompany.ToString();


                    if (licensed.ToString() == "0")
                    {
                        ElredorMessageBox.Show(Weltador.Application.TimeClockServices.Properties.Resources.TEXT_EmployeeMessage + " " + empID + " " + Weltador.Application.TimeClockServices.Properties.Resources.TEXT_UnauthorizedUser,
                                    Weltador.Application.TimeClockServices.Properties.Resources.TEXT_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else
                {
                    // A failed check takes the terminal offline. The form still opens, with the
                    // typed company and an empty name and clocked-in state.
                    GoOffLine();
                }
            }
            if (tb.Form.Trim() == "dlgTimeClockTimeCard")
            {

                dlgTimeClockTimeCard dlg = new dlgTimeClockTimeCard();
                if (dlg.InitDialog(companyID, empID, tb.ColorDB, tb.Picture, tb.TextColorDB, tb.Text, serverTime))
                {
                    if (dlg.ShowDialog() == DialogResult.Abort)
                        GoOffLine();
                }
                else
                {
                    GoOffLine();
                }
            }
            else if (tb.Form.Trim() == "dlgEmployeeSchedule")
            {
                dlgEmployeeSchedule dlg = new dlgEmployeeSchedule();
                if (dlg.InitDialog(companyID, empID, tb.ColorDB, tb.Picture, tb.TextColorDB, tb.Text, serverTime))
                {
                    if (dlg.ShowDialog() == DialogResult.Abort)
                        GoOffLine();
                }
                else
                {
                    GoOffLine();
                }
            }
            else if (tb.Form.Trim() == "dlgAbsenceLimits")
            {
                dlgAbsenceLimits dlg = new dlgAbsenceLimits();
                if (dlg.InitDialog(companyID, empID, tb.ColorDB, tb.Picture, tb.TextColorDB, tb.Text))
                {
                    if (dlg.ShowDialog() == DialogResult.Abort)
                        GoOffLine();
                }
                else
                {
                    GoOffLine();
                }
            }
            else if (tb.Form.Trim() == "dlgBalance")
            {
                dlgBalance dlg = new dlgBalance();
                if (dlg.InitDialog(companyID, empID, "0", tb.ColorDB, tb.Picture, tb.TextColorDB, tb.Text, serverTime))
                {
                    if (dlg.ShowDialog() == DialogResult.Abort)
                        GoOffLine();
                }
                else
                {
                    GoOffLine();
                }
            }
            else if (tb.Form.Trim() == "dlgInTeam")
            {
                // A NOT_CLOCKED_IN_EMP_EXISTS value of "TRUE" blocks the team dialog. Offline the
                // value stays empty, so the dialog opens.
                if (resumeAllOperations.ToString() == "TRUE")
                {
                    ElredorMessageBox.Show(Weltador.Application.TimeClockServices.Properties.Resources.TEXT_EmployeeMessage + " " + empID + " " 
                        + Weltador.Application.TimeClockServices.Properties.Resources.ERROR_NotClockedIN,
                        Weltador.Application.TimeClockServices.Properties.Resources.TEXT_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // Fetches the contract, team and team name for dlgInTeam. When
                    // isShpordInstalled is not 1, or after a failed call, these stay empty.
                    if (TimeClockGeneral.isShpordInstalled == 1)
                    {
                        String transaction = "DECLARE\r\n" +
                                    "\t\t\t\t\t\t\t\t\t\t\tactual_company_id_\t\tVARCHAR2(20);\r\n" +
                                    "\t\t\t\t\t\t\t\t\t\t\temp_labor_class_no_     VARCHAR2(10);\r\n"+
                                "\t\t\t\t\t\t\t\t\t\tBEGIN\r\n" +
                                "\t\t\t\t\t\t\t\t\t\t\tactual_company_id_  :=  Person_Company_API.Get_Company_Id(:COMPANY_ID);\r\n" +
                                "\t\t\t\t\t\t\t\t\t\t\tIF actual_company_id_ IS NULL THEN\r\n" +
                                "\t\t\t\t\t\t\t\t\t\t\t\tCompany_Person_API.Get_Company_Id_From_Emp(actual_company_id_,:EMP_NO);\r\n" +
                                "\t\t\t\t\t\t\t\t\t\t\tEND IF;\r\n" +
                                "\r\n" +
                                "\t\t\t\t\t\t\t\t\t\t\tLabor_Class_Employee_API.Get_Employee_Labor_Class_Info(:CONTRACT, emp_labor_class_no_, actual_company_id_, :EMP_NO);\r\n" +
                                "\t\t\t\t\t\t\t\t\t\t\t:DEF_TEAM_ID := Labor_Class_Employee_API.Get_Team_Id(:CONTRACT, emp_labor_class_no_, actual_company_id_, :EMP_NO);\r\n" +
                                "\t\t\t\t\t\t\t\t\t\t\t:DEF_TEAM_NAME := Shop_Floor_Team_API.Get_Name(:CONTRACT, :DEF_TEAM_ID);\r\n" +
                                "\t\t\t\t\t\t\t\t\t\tEND;";


                        ElredorPLSQLSelectCommand cmdExecute = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
                        cmdExecute.CommandText = transaction;
                        cmdExecute.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, "COMPANY_ID", new ElredorTextAttribute(companyID)));
                        cmdExecute.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, "EMP_NO", new ElredorTextAttribute(empID)));
                        cmdExecute.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "CONTRACT", defContract));
                        cmdExecute.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "DEF_TEAM_ID", defTeamID));
                        cmdExecute.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "DEF_TEAM_NAME", defTeamName));
                        if (!TimeClockGeneral.InvokeServercall(ref cmdExecute))
                        {
                            GoOffLine();
                        }
                    }

                    dlgInTeam dlg = new dlgInTeam();
                    if (dlg.InitDialog(empID, employeeName.ToString(), defTeamID.ToString(), defTeamName.ToString(), defContract.ToString(), companyID, tb.ColorDB, tb.TextColorDB, serverTime))
                    {
                        if (dlg.ShowDialog() == DialogResult.Abort)
                            GoOffLine();
                    }
                    else
                    {
                        GoOffLine();
                    }

                }
            }
        }

        /// <summary>
        /// Runs an IN clocking with resume handling. GetShpordParameters reports whether the
        /// employee has work to resume. In ASK FOR RESUME mode the user is asked about the team,
        /// operation or indirect job; in AUTOMATIC RESUME mode a resume statement is appended
        /// without asking; otherwise the plain method runs. True means a server call on the chosen
        /// path succeeded. False means it failed, the user cancelled, or isShpordInstalled is 0.
        /// </summary>
        private bool ExecuteShopOrder(TimeClockButton tb, Dictionary<String, String> dialogReuseValues, out String serverResult, ref ElredorPLSQLSelectCommand cmdExecute)
        {
            bool bResult;
            String strAutoResumeValue = "";
            // Without isShpordInstalled at 1, nothing runs and the caller gets an empty result.
            if (TimeClockGeneral.isShpordInstalled == 0)
            {
                serverResult = "";
                return false;
            }

            // A null button or an empty Method also ends at the bottom with false and an empty
            // result.
            if (tb != null)
            {
                if (tb.Method.Trim() != "")
                {

                    String resultAvailable = "";
                    String ResumeAllOperations = "";
                    String employeeName = "";
                    String AutoResumeCount = "";
                    String ResumeRows = "";
                    String actCompanyID = "";
                    String ResumeOperationId = "";
                    String ResumeOpOpNo = "";
                    String ResumeIndirectJobId = "";
                    String ResumeIndirectJobNo = "";
                    String ResumeTeamId = "";
                    String ResumeTeamName = "";
                    String ResumeTeamContract = "";
                    String resumeTeamOperationsMethod = "";
                    String AutoResumeEmployeeOperationsMethod = "";

                    String compId = "";
                    String empId = "";
                    if (dialogReuseValues.ContainsKey("COMPANY_ID"))
                    {
                        compId = dialogReuseValues["COMPANY_ID"];
                    }
                    if (dialogReuseValues.ContainsKey("EMP_NO"))
                    {
                        empId = dialogReuseValues["EMP_NO"];
                    }

                    // empId is passed both by value and by ref, so the helper can overwrite the
                    // typed employee id.
                    bResult = TimeClockShpordUtil.GetShpordParameters(compId, empId, serverTime,
                                                    ref resultAvailable, ref empId, ref ResumeAllOperations, ref employeeName,
                                                    ref AutoResumeCount, ref ResumeRows, ref actCompanyID, ref ResumeOperationId, ref ResumeOpOpNo,
                                                    ref ResumeIndirectJobId, ref ResumeIndirectJobNo, ref ResumeTeamId, ref ResumeTeamName, ref ResumeTeamContract);
                    if (bResult)
                    {
                        if (resultAvailable == "TRUE")
                        {
                            if (ResumeAllOperations == "ASK FOR RESUME" && ResumeRows == "TRUE")
                            {
                                if (ResumeTeamId != "")
                                {
                                    if(!ExecuteServerMethod(tb.Method, dialogReuseValues, out serverResult, null, ref cmdExecute)) 
									{
										if (TimeClockGeneral.offlineAllowed && TimeClockGeneral.dbConnected)
                                            GoOffLine();
                                    } 
									else 
									{
										// The team dialog opens only when AutoResumeCount is not
										// "1" and the server returned a result.
										if (AutoResumeCount != "1" && serverResult != "")
										{											
											dlgInTeam teamDialog = new dlgInTeam(empId, employeeName, ResumeTeamId, ResumeTeamName,
                                                ResumeTeamContract, compId, tb.ColorDB, tb.TextColorDB, serverTime);
											teamDialog.ShowDialog();
										}
                                        return true;
                                    }
                                }
                                else
                                {
                                    if (ResumeOperationId != "")
                                    {
                                        String[] resumeMsgArray = TimeClockShpordUtil.ComposeMessageForOperationId(ResumeOperationId, ResumeOpOpNo, actCompanyID);
                                        // Yes appends the employee's resume statement from
                                        // GetResumeEmployeeOperationsMethod to the clocking block,
                                        // and No clocks without resuming. Cancel runs nothing and
                                        // falls through to return false.
                                        DialogResult resume = 
                                            Weltador.Elredor.Windows.Forms.ElredorMessageBox.Show(resumeMsgArray[0], Weltador.Application.TimeClockServices.Properties.Resources.TEXT_ResumeOperations, MessageBoxButtons.YesNoCancel,
                                            MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                        if (resume == DialogResult.Yes)
                                        {
                                            resumeTeamOperationsMethod = TimeClockShpordUtil.GetResumeEmployeeOperationsMethod(empId, serverTime, ref cmdExecute);
                                            if(!ExecuteServerMethod(tb.Method, dialogReuseValues, out serverResult, resumeTeamOperationsMethod, ref cmdExecute))
											{
                                                if (TimeClockGeneral.offlineAllowed && TimeClockGeneral.dbConnected)
                                                GoOffLine();
											}
											else
                                            return true;
                                        }
                                        else if (resume == DialogResult.No)
                                        {
                                            if(!ExecuteServerMethod(tb.Method, dialogReuseValues, out serverResult, null, ref cmdExecute))
											{
												if (TimeClockGeneral.offlineAllowed && TimeClockGeneral.dbConnected)
 													GoOffLine(); 
											}
											else 
                                            return true;
                                        }
                                    }
                                    else if (ResumeIndirectJobId != "")
                                    {
                                        String[] resumeMsgArray = TimeClockShpordUtil.ComposeMessageForIndirectJobId(ResumeIndirectJobId, ResumeIndirectJobNo);
                                        // The same choice for an indirect job, but with the third
                                        // button (Cancel) as the default instead of Yes.
                                        DialogResult resume = 
                                            Weltador.Elredor.Windows.Forms.ElredorMessageBox.Show(resumeMsgArray[0], Weltador.Application.TimeClockServices.Properties.Resources.TEXT_ResumeOperations, MessageBoxButtons.YesNoCancel,
                                            MessageBoxIcon.Information, MessageBoxDefaultButton.Button3);
                                        if (resume == DialogResult.Yes)
                                        {
                                            resumeTeamOperationsMethod = TimeClockShpordUtil.GetResumeEmployeeOperationsMethod(empId, serverTime, ref cmdExecute);
											if(!ExecuteServerMethod(tb.Method, dialogReuseValues, out serverResult, resumeTeamOperationsMethod, ref cmdExecute))
											{
                                                if (TimeClockGeneral.offlineAllowed && TimeClockGeneral.dbConnected)
                                                GoOffLine();
											}
											else
                                            return true;
                                        }
                                        else if (resume == DialogResult.No)
                                        {
                                             if(!ExecuteServerMethod(tb.Method, dialogReuseValues, out serverResult, null, ref cmdExecute))
											{
												if (TimeClockGeneral.offlineAllowed && TimeClockGeneral.dbConnected)
 													GoOffLine(); 
											}
											else 
                                            return true;
                                        }
                                    }
                                    else
                                    {
                                        if(!ExecuteServerMethod(tb.Method, dialogReuseValues, out serverResult, null, ref cmdExecute)) 
										{
                                            if (TimeClockGeneral.offlineAllowed && TimeClockGeneral.dbConnected)
                                            GoOffLine();
										} 
										else 
                                        return true;
                                    }
                                }
                            }
                            else if (ResumeAllOperations == "AUTOMATIC RESUME" && ResumeRows == "TRUE")
                            {
                                // The team case clocks the employee into ResumeTeamId. The
                                // Clock_Into_Team call is appended as additionalMethod, its binds
                                // are already on cmdExe, and ExecuteServerMethod adds the RESULT
                                // and method binds to that same command.
                                if (ResumeTeamId != "" && TimeClockGeneral.isShpordInstalled == 1)
                                {
                                    String transaction = "Shop_Floor_Team_Employee_API.Clock_Into_Team(:GLOBAL_COMPANY, :EMPLOYEE_ID, :CONTRACT, :TEAM_ID,:IN_TIME, :CURRENT_EMPLOYEE_ID, :CURRENT_TEAM_ID);";
                                    ElredorPLSQLSelectCommand cmdExe = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
                                    cmdExe.CommandText = transaction;

                                    cmdExe.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, "GLOBAL_COMPANY", new ElredorTextAttribute(compId)));
                                    cmdExe.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, "EMPLOYEE_ID", new ElredorTextAttribute(empId)));
                                    cmdExe.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, "CONTRACT", new ElredorTextAttribute(ResumeTeamContract)));
                                    cmdExe.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, "TEAM_ID", new ElredorTextAttribute(ResumeTeamId)));
                                    cmdExe.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, "IN_TIME", new ElredorTimeStampAttribute(serverTime)));
                                    cmdExe.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, "CURRENT_EMPLOYEE_ID", new ElredorTextAttribute(empId)));
                                    cmdExe.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, "CURRENT_TEAM_ID", new ElredorTextAttribute(ResumeTeamId)));

                                    // The cursor is set before the call; ExecuteServerMethod sets
                                    // it and resets it as well.
                                    Cursor = Cursors.AppStarting;
                                    if (ExecuteServerMethod(tb.Method, dialogReuseValues, out serverResult, transaction, ref cmdExe))
                                    {
                                        Cursor = Cursors.Default;
                                        if (!TimeClockShpordUtil.
                                            GetResumeTeamOperationsMethod(compId.ToString(), empId, serverTime, ResumeTeamContract.ToString(), ResumeTeamId.ToString()))
                                        {
                                            if(TimeClockGeneral.offlineAllowed && TimeClockGeneral.dbConnected)
                                            {
 											   GoOffLine();
                                            }
                                        }
                                        // serverResult is emptied after the team resume, so the
                                        // caller sees an empty result.
                                        serverResult = "";
                                        return true;
                                    }
                                    else
                                    {
                                        if (TimeClockGeneral.offlineAllowed && TimeClockGeneral.dbConnected)
                                        {
                                            GoOffLine();
                                        }
                                    }

                                }
                                else
                                {
                                    // Otherwise the automatic resume statement for the employee is
                                    // appended, and GetAutoResumeValue reads back whether resuming
                                    // worked. "FALSE" shows an information box, but the method
                                    // still returns true.
                                    strAutoResumeValue = "TRUE";
                                    AutoResumeEmployeeOperationsMethod = TimeClockShpordUtil.GetAutoResumeEmployeeOperationsMethod(empId, serverTime, ref cmdExecute);
                                    if (!ExecuteServerMethod(tb.Method, dialogReuseValues, out serverResult, AutoResumeEmployeeOperationsMethod, ref cmdExecute)) 
									{
                                        if (TimeClockGeneral.offlineAllowed && TimeClockGeneral.dbConnected)
                                        GoOffLine();
									} 
									else 
									{
										strAutoResumeValue = TimeClockShpordUtil.GetAutoResumeValue(ref cmdExecute);
										if (strAutoResumeValue.ToString() == "FALSE")
                                        {
                                            Weltador.Elredor.Windows.Forms.ElredorMessageBox.Show(Weltador.Application.TimeClockServices.Properties.Resources.TEXT_CannotResumeOperations, Weltador.Application.TimeClockServices.Properties.Resources.TEXT_Information,
                                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        }
                                        return true;
									}
                                }
                            }
                            else
                            {
                                if (!ExecuteServerMethod(tb.Method, dialogReuseValues, out serverResult, null, ref cmdExecute)) 
								{
										if (TimeClockGeneral.offlineAllowed && TimeClockGeneral.dbConnected)
											GoOffLine(); 
								} 
								else 
                                    return true;
                            }
                        }
                        else
                        {
                            if (!ExecuteServerMethod(tb.Method, dialogReuseValues, out serverResult, null, ref cmdExecute)) 
							{
								if (TimeClockGeneral.offlineAllowed && TimeClockGeneral.dbConnected)
									GoOffLine(); 
							} 
							else 
                            return true;
                        }
                    }
                    else
                    {
                        // The lookup gave no parameters, so the method runs alone.
                        if (!ExecuteServerMethod(tb.Method, dialogReuseValues, out serverResult, null, ref cmdExecute))
                        {
                            if (TimeClockGeneral.offlineAllowed && TimeClockGeneral.dbConnected)
                                GoOffLine();
                        }
                        else
                            return true;
                    }

                }
            }
            serverResult = "";
            return false;
        }

        /// <summary>
        /// Overload that discards the replay text returned by the full version.
        /// </summary>
        private bool ExecuteServerMethod(String method, Dictionary<String, String> dialogValues, out String ServerResult, String additionalMethod, ref ElredorPLSQLSelectCommand cmd)
        {
            String strAutoResumeValue = "";
            return ExecuteServerMethod(method, dialogValues, out ServerResult, additionalMethod, ref cmd, out strAutoResumeValue);
        }

        
        /// <summary>
        /// Turns a Method text such as Pkg.Proc(COMPANY_ID,EMP_NO,REG_STAMP) into "BEGIN :RESULT :=
        /// Pkg.Proc(COMPANY_ID_ =&gt; :COMPANY_ID, ...); additionalMethod END; COMMIT;", with one
        /// bind per parameter from ConstructParameters. With dialogValues, the call runs online or
        /// is buffered as methodName, rebuilt as Pkg.Proc(COMPANY_ID=10,EMP_NO=7,REG_STAMP=stamp).
        /// A null dialogValues marks a replay: values come from the name=value text, and
        /// switchingResult receives the line for the replay log.
        /// </summary>
        private bool ExecuteServerMethod(String method, Dictionary<String, String> dialogValues, out String ServerResult,
                                         String additionalMethod, ref ElredorPLSQLSelectCommand cmd, out String switchingResult)
        {


            ServerResult = "";
            switchingResult = "";
            String transaction = "BEGIN\r\n                                    :RESULT := ";
            // Everything up to and including the first "(" is the procedure name, and the text
            // between the first "(" and the first ")" is the parameter list. Parameter values must
            // therefore contain no parentheses, commas or "=" to survive this split and a later
            // replay.
            String methodName = method.Substring(0, method.IndexOf("(") + 1);
            transaction += methodName;
            String methodParameters = method.Substring(method.IndexOf("(") + 1, method.IndexOf(")") - method.IndexOf("(") - 1);
            String[] paramArray = methodParameters.Split(',');
            ElredorTextAttribute result = new ElredorTextAttribute();
            String nameAndValue;

            String parameters = "";
            // RESULT is bound first, and the parameter binds follow in parameter order.
            cmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "RESULT", result));
            for (int i = 0; i < paramArray.Length; i++)
            {
                parameters += ConstructParameters(ref dialogValues, ref cmd, paramArray[i].Trim(), out nameAndValue);
                methodName += nameAndValue;
            }
            // Each parameter fragment ends with a comma, so the trailing comma is trimmed from
            // both the call text and methodName.
            parameters = parameters.TrimEnd(',');
            methodName = methodName.TrimEnd(',') + ")";
            transaction = transaction + parameters + ");\r\n" +
                                "                                                        ";

            if (additionalMethod != null)
            {
                transaction = transaction + additionalMethod + "\r\n" +
                                "                                                            ";
            }
            transaction += "END;\r\n" +
                                "                                      COMMIT;";

            cmd.CommandText = transaction;
           
            this.Cursor = Cursors.AppStarting;
            // A null dialogValues means the call is a replay from FileAccessTransFile.
            if (dialogValues != null)
            {
                if (TimeClockGeneral.dbConnected)
                {
                    //invokeserver
                    if (TimeClockGeneral.InvokeServercall(ref cmd))
                    {
                        // The result is trimmed, any insist messages are folded into table rows,
                        // and the thank-you screen shows it.
                        ServerResult = result.ToString().Trim();
                        ShowInsistInformationMessage(ref ServerResult);
                        SetDisplayScreen("RESULT", Weltador.Application.TimeClockServices.Properties.Resources.TEXT_ThankYou, ServerResult.Trim());
                        this.Cursor = Cursors.Default;
                        return true;
                    }
                    else
                    {
                      // A failed call online, and any call offline, is written to the transaction
                      // file as methodName rather than as the PL/SQL text.
                      LogOffLineTransaction(methodName);
                    }
                }
                else
                {
                    LogOffLineTransaction(methodName);
                }
            }
            else
            {
                String switchingResultTmp = "";
                if (TimeClockGeneral.dbConnected && TimeClockGeneral.InvokeServercall(ref cmd, out switchingResultTmp))
                {
                    // The replay log line is the method text, followed by " ******* " and the
                    // extra text from InvokeServercall when there is any.
                    switchingResult = (switchingResultTmp == "") ? method : method + " ******* " + switchingResultTmp;
                    this.Cursor = Cursors.Default;
                    return true;
                }

            }
            this.Cursor = Cursors.Default;
            return false;
        }

        /// <summary>
        /// Handles one parameter token. It returns the "NAME_ =&gt; :NAME," fragment, adds the bind
        /// to command, and sets nameAndValue to "NAME=value," for the buffer line. Names are
        /// upper-cased, so dialog keys must be upper case. A token containing "=" uses its own
        /// value; a bare name takes its value from the dialog or from a fixed source (BATCH as 0,
        /// REG_STAMP as serverTime, CHECK_MISSING_OUT, TERMINAL_CODE). A token that matches no case
        /// returns empty strings and is left out of the call.
        /// </summary>
        private String ConstructParameters(ref Dictionary<String, String> dic, ref ElredorPLSQLSelectCommand command, String param, out String nameAndValue)
        {
            String paramList = "";
            String stValue = "";
            nameAndValue = "";
            String[] nameValuePair = param.Split(new char[] { '=' });

            if (nameValuePair.Length > 1)
            {
                stValue = nameValuePair[1];

                // Names found in this comma-separated text are bound as timestamps. Dots in the
                // value become colons before parsing, which matches the HH.mm.ss form that
                // REG_STAMP is written with.
                if ("REG_STAMP,IN_DATE,IN_TIME,OUT_DATE,OUT_TIME,DATE_FROM,TIME_FROM,DATE_TO,TIME_TO,ACC_DATE".Contains(nameValuePair[0].ToUpper()))
                {
                    paramList = paramList + nameValuePair[0].ToUpper() + "_ => :" + nameValuePair[0].ToUpper() + ",";
                    nameAndValue = nameValuePair[0].ToUpper() + "=" + stValue + ",";
                    stValue = stValue.Replace(".", ":");
                    command.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, nameValuePair[0].ToUpper(), new ElredorTimeStampAttribute(Convert.ToDateTime(stValue))));
                }
                else if ("HOURS,QTY_COMPLETE".Contains(nameValuePair[0].ToUpper()))
                {
                    paramList = paramList + nameValuePair[0].ToUpper() + "_ => :" + nameValuePair[0].ToUpper() + ",";
                    nameAndValue = nameValuePair[0].ToUpper() + "=" + stValue + ",";
                    command.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, nameValuePair[0].ToUpper(), new ElredorNumberAttribute(Convert.ToDouble(stValue))));
                }
                else
                {
                    nameAndValue = nameValuePair[0].ToUpper() + "=" + nameValuePair[1] + ",";
                    paramList = paramList + nameValuePair[0].ToUpper() + "_ => :" + nameValuePair[0].ToUpper() + ",";
                    command.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, nameValuePair[0].ToUpper(), new ElredorTextAttribute(nameValuePair[1])));
                }
            }
            else
            {
                stValue = "";
                // Dialog values are bound as text only for names outside the date, time and number
                // list; the typed branches further down handle those names.
                if ((dic != null) && dic.ContainsKey(nameValuePair[0].ToUpper()) &&
                    !("REG_STAMP,IN_DATE,IN_TIME,OUT_DATE,OUT_TIME,DATE_FROM,TIME_FROM,DATE_TO,TIME_TO,ACC_DATE,HOURS,QTY_COMPLETE"
                        .Contains(nameValuePair[0].ToUpper())))
                {
                    paramList = paramList + nameValuePair[0].ToUpper() + "_ => :" + nameValuePair[0].ToUpper() + ",";
                    stValue = dic[nameValuePair[0].ToUpper()];
                    command.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In,
                                                                    nameValuePair[0].ToUpper(), new ElredorTextAttribute(stValue)));
                    nameAndValue = nameValuePair[0].ToUpper() + "=" + stValue + ",";
                }
                else if (nameValuePair[0].ToUpper() == "BATCH")
                {
                    paramList = paramList + nameValuePair[0].ToUpper() + "_ => :" + nameValuePair[0].ToUpper() + ",";
                    command.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, nameValuePair[0].ToUpper(), new ElredorTextAttribute("0")));
                    nameAndValue = nameValuePair[0].ToUpper() + "=0,";
                }
                else if (nameValuePair[0].ToUpper() == "REG_STAMP")
                {
                    paramList = paramList + nameValuePair[0].ToUpper() + "_ => :" + nameValuePair[0].ToUpper() + ",";
                    command.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, nameValuePair[0].ToUpper(), new ElredorTimeStampAttribute(serverTime)));
                    // A bare REG_STAMP is the terminal's serverTime, logged as yyyy-MM-dd HH.mm.ss
                    // so that a replay can parse it back.
                    nameAndValue = nameValuePair[0].ToUpper() + "=" + serverTime.ToString("yyyy-MM-dd HH.mm.ss") + ",";
                }


                else if (nameValuePair[0].ToUpper() == "CHECK_MISSING_OUT")
                {
                    paramList = paramList + nameValuePair[0].ToUpper() + "_ => :" + nameValuePair[0].ToUpper() + ",";
                    // notifyMissingClocking becomes the number 1 or 0.
                    if (notifyMissingClocking)
                    {
                        command.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, nameValuePair[0].ToUpper(), new ElredorNumberAttribute(1)));
                        nameAndValue = nameValuePair[0].ToUpper() + "=" + 1 + ",";
                    }
                    else
                    {
                        command.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, nameValuePair[0].ToUpper(), new ElredorNumberAttribute(0)));
                        nameAndValue = nameValuePair[0].ToUpper() + "=" + 0 + ",";
                    }




                }
                else if (nameValuePair[0].ToUpper() == "TERMINAL_CODE")
                {
                    paramList = paramList + nameValuePair[0].ToUpper() + "_ => :" + nameValuePair[0].ToUpper() + ",";
                    command.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, nameValuePair[0].ToUpper(), new ElredorTextAttribute(machineName)));
                    nameAndValue = nameValuePair[0].ToUpper() + "=" + machineName + ",";
                }
                else if ("IN_DATE,IN_TIME,OUT_DATE,OUT_TIME,DATE_FROM,TIME_FROM,DATE_TO,TIME_TO,ACC_DATE"
                    .Contains(nameValuePair[0].ToUpper()) && dic.ContainsKey(nameValuePair[0].ToUpper()))
                {
                    // Date and time names read from the dialog get the same dot-to-colon step as
                    // above, so 12.30 becomes 12:30 before Convert.ToDateTime.
                    paramList = paramList + nameValuePair[0].ToUpper() + "_ => :" + nameValuePair[0].ToUpper() + ",";
                    stValue = dic[nameValuePair[0].ToUpper()];
                    nameAndValue = nameValuePair[0].ToUpper() + "=" + stValue + ",";
                    stValue = stValue.Replace(".", ":");
                    command.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, nameValuePair[0].ToUpper(), new ElredorTimeStampAttribute(Convert.ToDateTime(stValue))));
                }
                else if ("HOURS,QTY_COMPLETE".Contains(nameValuePair[0].ToUpper()) && dic.ContainsKey(nameValuePair[0].ToUpper()))
                {
                    paramList = paramList + nameValuePair[0].ToUpper() + "_ => :" + nameValuePair[0].ToUpper() + ",";
                    stValue = dic[nameValuePair[0].ToUpper()];
                    nameAndValue = nameValuePair[0].ToUpper() + "=" + stValue + ",";
                    command.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, nameValuePair[0].ToUpper(), new ElredorNumberAttribute(Convert.ToDouble(stValue))));
                }
            }
            return paramList;
        }
        
        /// <summary>
        /// Rewrites a result that holds the RTT_INSIST_MESSAGES marker. The text before the marker
        /// stays. From the part after it, the first block up to character 0x1F is split on
        /// textSeperatorCharactor. Each piece except the last is appended followed by 0x1F and
        /// 0x1E, so AddResultToGrid shows it as its own row with an empty second cell and no colon.
        /// For example, pieces m1, m2 and x give the rows m1 and m2.
        /// </summary>
        private void ShowInsistInformationMessage(ref String resultString)
        {
            String information = "";
            if (resultString.Length > 0 && resultString.Contains("RTT_INSIST_MESSAGES"))
            {
                String[] infoAndMsg = resultString.Split(new String[] { "RTT_INSIST_MESSAGES" }, StringSplitOptions.None);
                char[] splitMessages = Convert.ToChar(0x1F).ToString().ToCharArray();
                char[] splitSingleMessage = textSeperatorCharactor.ToString().ToCharArray();

                if (infoAndMsg.Length > 1)
                {
                    resultString = infoAndMsg[0];
                    String[] messageTable = infoAndMsg[1].Split(splitMessages, StringSplitOptions.RemoveEmptyEntries);
                    if (messageTable.Length > 0)
                    {
                        String[] enterpriseSpecificMessages = messageTable[0].Split(splitSingleMessage, StringSplitOptions.RemoveEmptyEntries);
                        for (int j = 0; j < enterpriseSpecificMessages.Length - 1; j++)
                        {
                            if (enterpriseSpecificMessages[j] != null)
                                information = information + enterpriseSpecificMessages[j] + Convert.ToChar(0x1F) + Convert.ToChar(0x1E);
                        }
                        resultString = resultString + information;
                    }
                }
                else
                {
                    resultString = "";
                    String[] messageTable = infoAndMsg[1].Split(splitMessages, StringSplitOptions.RemoveEmptyEntries);
                    if (messageTable.Length > 0)
                    {
                        String[] enterpriseSpecificMessages = messageTable[0].Split(splitSingleMessage, StringSplitOptions.RemoveEmptyEntries);
                        for (int j = 0; j < enterpriseSpecificMessages.Length - 1; j++)
                        {
                            if (enterpriseSpecificMessages[j] != null)
                                information = information + enterpriseSpecificMessages[j] + Convert.ToChar(0x1F) + Convert.ToChar(0x1E);
                        }
                        resultString = resultString + information;
                    }

                }
            }
        }

        /// <summary>
        /// Writes into the parent's Text, so the control must already have a parent. The title ends
        /// with either the offline-allowed text or the offline-not-allowed text.
        /// </summary>
        private void setWindowTitle(String TimcloDescription)
        {
            this.Parent.Text = Weltador.Application.TimeClockServices.Properties.Resources.TITLE_TimcloStandAlone + TimcloDescription +
                (TimeClockGeneral.offlineAllowed ? " - " + Weltador.Application.TimeClockServices.Properties.Resources.TEXT_OfflineAllowed
                                                 : " - " + Weltador.Application.TimeClockServices.Properties.Resources.TEXT_OfflineNotAllowed);
        }

        /// <summary>
        /// When not standalone, the standalone title prefix is replaced with the feature prefix and
        /// the rest of the title is kept.
        /// </summary>
        public String getWindowTitle(bool standAloneMode)
        {
            if (standAloneMode)
                return this.Parent.Text;
            else
                return this.Parent.Text.Replace(Weltador.Application.TimeClockServices.Properties.Resources.TITLE_TimcloStandAlone,
                                                Weltador.Application.TimeClockServices.Properties.Resources.TITLE_TimcloFeature);
        }

        private void txtTimeClockResult_MouseDown(object sender, MouseEventArgs e)
        {
            HideCaret(((RichTextBox)sender).Handle);
        }

        /// <summary>
        /// Hides the caret that a click would show in the result list; HideCaret acts on the list's
        /// window handle.
        /// </summary>
        private void listTimeClockResult_MouseDown(object sender, MouseEventArgs e)
        {

            HideCaret(listTimeClockResult.Handle);

        }

        private void txtTimeClockResult_MouseMove(object sender, MouseEventArgs e)
        {
            ((RichTextBox)sender).SelectionLength = 0;

            HideCaret(((RichTextBox)sender).Handle);
        }

        /// <summary>
        /// Any selection is undone at once, so result rows never stay highlighted.
        /// </summary>
        private void listTimeClockResult_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listTimeClockResult.SelectedIndices.Count > 0)
                listTimeClockResult.Items[listTimeClockResult.SelectedIndices[0]].Selected = false;

        }

        /// <summary>
        /// Hooked to the result list's KeyPress; marking every key as handled stops typing in the
        /// list.
        /// </summary>
        private void lockKeypad(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }
        /// <summary>
        /// Stores the dialog back colour and a contrasting text colour from ContrastColor in
        /// TimeClockGeneral, then colours this control. Negative settings fall back to
        /// SystemColors.Control for the background, White for the boxes and Black for text. Only
        /// FileNotFoundException is caught when the image is loaded, so any other load error leaves
        /// the method.
        /// </summary>
        private void setWindowProperties()
        {
            //Set window properties according to profile information.
            TimeClockGeneral.dialogBackColor = (bckgroundColor >= 0) ? TimeClockGeneral.ConvertIntToRGBColor(bckgroundColor) : SystemColors.Control;
            TimeClockGeneral.dialogTextColor = TimeClockGeneral.ContrastColor(TimeClockGeneral.dialogBackColor);
            this.BackColor = TimeClockGeneral.dialogBackColor;
            this.elredorDate.BackColor = (TextBoxColor >= 0) ? TimeClockGeneral.ConvertIntToRGBColor(TextBoxColor) : Color.White;
            this.elredorTime.BackColor = (TextBoxColor >= 0) ? TimeClockGeneral.ConvertIntToRGBColor(TextBoxColor) : Color.White;
            this.elredorMessage.BackColor = (TextBoxColor >= 0) ? TimeClockGeneral.ConvertIntToRGBColor(TextBoxColor) : Color.White;
            this.txtTimeClockResult.BackColor = (TextBoxColor >= 0) ? TimeClockGeneral.ConvertIntToRGBColor(TextBoxColor) : Color.White;

            this.elredorDate.ForeColor = (BgAndTextColor >= 0) ? TimeClockGeneral.ConvertIntToRGBColor(BgAndTextColor) : Color.Black;
            this.elredorTime.ForeColor = (BgAndTextColor >= 0) ? TimeClockGeneral.ConvertIntToRGBColor(BgAndTextColor) : Color.Black;
            this.elredorMessage.ForeColor = (BgAndTextColor >= 0) ? TimeClockGeneral.ConvertIntToRGBColor(BgAndTextColor) : Color.Black;
            this.txtTimeClockResult.ForeColor = (BgAndTextColor >= 0) ? TimeClockGeneral.ConvertIntToRGBColor(BgAndTextColor) : Color.Black;
            if ((backgroundImage != null) && (backgroundImage != ""))
            {
                try
                {
                    this.BackgroundImage = System.Drawing.Image.FromFile(backgroundImage);
                }
                catch (System.IO.FileNotFoundException)
                {
                }
            }
        }

        /// <summary>
        /// Handles a swipe for the pressed direct-execute button. If the limit check picks another
        /// button, that button runs through Button_Click with the card's company and employee.
        /// Otherwise the form opens, or the method runs with the detail items' init values and no
        /// dialog. If the card data cannot be parsed, its text stays in elredorCardData and is not
        /// tried again, because directExecuteMode is already off.
        /// </summary>
        private void CardSwapped()
        {
            Dictionary<String, String> cardDialogValues = new Dictionary<String, String>();
            String companyId = "";
            String employeeId = "";
            String ServerResult = "";
            // Cleared first so that the next tick cannot call CardSwapped again while this swipe
            // is being handled.
            directExecuteMode = false;
            cardDrivenTransactionInitiated = true;
            dlgTimeClock TimeClockDialog = new dlgTimeClock();
            ElredorDataTable tempDataTable = new ElredorDataTable();
            // tb keeps the pressed button even if CheckButtonClick later replaces activeButton or
            // sets it to null; the init-value switch below works from tb.
            TimeClockButton tb = activeButton;
            if (ParseCardData(elredorCardData.Text, ref companyId, ref employeeId))
            {
                // The card text is cleared only after a successful parse.
                elredorCardData.Text = null;
                cardDialogValues.Add("COMPANY_ID", companyId);
                cardDialogValues.Add("EMP_NO", employeeId);
                for (int colNo = 0; colNo < detailItems.Rows.Count; colNo++)
                {
                    if (detailItems.Rows[colNo]["POSITION"].ToString() == tb.PositionDB.ToString())
                    {
                        tempDataTable.Rows.Add(detailItems.Rows[colNo]);
                    }
                }
                TimeClockDialog.SetDialogFields(tempDataTable, true);
                dialogReuseValues = new Dictionary<String, String>();
                //Check button click interface operation
                if (CheckButtonClick(ref activeButton, companyId, employeeId, serverTime))
                {
                    // The limit check returned true: either another button was chosen, or none was
                    // found and the pressed button stays. Seeding the dictionary and
                    // PreviousButton makes Button_Click pass these values into its dialog, called
                    // with a null event.
                    dialogReuseValues.Add("COMPANY_ID", companyId);
                    dialogReuseValues.Add("EMP_NO", employeeId);
                    PreviousButton = activeButton.TimeClockObjectName;
                    Button_Click(activeButton, null);
                }
                else
                {
                    // activeButton is null when the limit check gave an empty result, and then
                    // nothing runs.
                    if (activeButton != null)
                    {
                        if (activeButton.Form.Trim() != "")
                        {
                            ExecuteDialogFrom(activeButton, companyId, employeeId);
                        }
                        else
                        {
                            // Without a dialog, the values are the card's ids plus each matching
                            // detail item's INIT_VALUE, picked per object name by the switch
                            // below.
                            dialogReuseValues.Add("COMPANY_ID", companyId);
                            dialogReuseValues.Add("EMP_NO", employeeId);
                            ElredorPLSQLSelectCommand cmdExecute = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
                            switch (tb.TimeClockObjectName.ToString())
                            {
                                case "OUT ABSENCE":
                                    {
                                        foreach (ElredorDataRow itemRow in tempDataTable)
                                        {
                                            if (itemRow["ITEM"].ToString().ToUpper().Equals("ABS_WAGE_CODE"))
                                            {
                                                dialogReuseValues.Add("ABS_WAGE_CODE", itemRow["INIT_VALUE"].ToString());
                                            }
                                        }
                                    }
                                    break;
                                case "OUT SWITCH":
                                    {
                                        foreach (ElredorDataRow itemRow in tempDataTable)
                                        {
                                            if (itemRow["ITEM"].ToString().ToUpper().Equals("ORG_CODE"))
                                            {
                                                dialogReuseValues.Add("ORG_CODE", itemRow["INIT_VALUE"].ToString());
                                            }
                                        }
                                    }
                                    break;
                                case "BALANCE IN":
                                case "BALANCE OUT":
                                    {
                                        foreach (ElredorDataRow itemRow in tempDataTable)
                                        {
                                            if (itemRow["ITEM"].ToString().ToUpper().Equals("WAGE_CODE"))
                                            {
                                                dialogReuseValues.Add("WAGE_CODE", itemRow["INIT_VALUE"].ToString());
                                            }
                                        }
                                    }
                                    break;
                                case "IN ABSENCE":
                                    {
                                        foreach (ElredorDataRow itemRow in tempDataTable)
                                        {
                                            if (itemRow["ITEM"].ToString().ToUpper().Equals("ABS_WAGE_CODE"))
                                            {
                                                dialogReuseValues.Add("ABS_WAGE_CODE", itemRow["INIT_VALUE"].ToString());
                                            }
                                            if (itemRow["ITEM"].ToString().ToUpper().Equals("DAY_TYPE"))
                                            {
                                                dialogReuseValues.Add("DAY_TYPE", itemRow["INIT_VALUE"].ToString());
                                            }
                                        }
                                    }
                                    break;
                                case "IN NORMAL":
                                case "IN OVERTIME COMP":
                                case "IN OVERTIME CASH":
                                    {
                                        foreach (ElredorDataRow itemRow in tempDataTable)
                                        {
                                            if (itemRow["ITEM"].ToString().ToUpper().Equals("DAY_TYPE"))
                                            {
                                                dialogReuseValues.Add("DAY_TYPE", itemRow["INIT_VALUE"].ToString());
                                            }
                                        }
                                    }
                                    break;
                                case "IN ORG":
                                case "IN SWITCH":
                                    {
                                        foreach (ElredorDataRow itemRow in tempDataTable)
                                        {
                                            if (itemRow["ITEM"].ToString().ToUpper().Equals("DAY_TYPE"))
                                            {
                                                dialogReuseValues.Add("DAY_TYPE", itemRow["INIT_VALUE"].ToString());
                                            }
                                            if (itemRow["ITEM"].ToString().ToUpper().Equals("ORG_CODE"))
                                            {
                                                dialogReuseValues.Add("ORG_CODE", itemRow["INIT_VALUE"].ToString());
                                            }
                                        }
                                    }
                                    break;
                            }
                            if (TimeClockGeneral.dbConnected && TimeClockGeneral.isShpordInstalled == 1 &&
                                (tb.TimeClockObjectName.Equals("IN ABSENCE")
                                   || tb.TimeClockObjectName.Equals("IN NORMAL") 
                                   || tb.TimeClockObjectName.Equals("IN ORG") 
                                   || tb.TimeClockObjectName.Equals("IN OVERTIME CASH")
                                 || tb.TimeClockObjectName.Equals("IN OVERTIME COMP")
                                 || tb.TimeClockObjectName.Equals("IN SWITCH")))
                            {


                                // false from ExecuteShopOrder means the method was already run or
                                // buffered there, or the user cancelled, so nothing runs again.
                                if ((activeButton != null) && ExecuteShopOrder(activeButton, dialogReuseValues, out ServerResult, ref cmdExecute))
                                {
                                    SetDisplayScreen("RESULT", null, ServerResult);
                                }
                            }
                            else
                            {
                                // Other objects, or any object while offline or without
                                // isShpordInstalled at 1, run the method directly; offline, the
                                // call is buffered.
                                if (!ExecuteServerMethod(activeButton.Method, dialogReuseValues, out ServerResult, null, ref cmdExecute))
                                {
                                    if (TimeClockGeneral.offlineAllowed && TimeClockGeneral.dbConnected)
                                        GoOffLine();
                                }
                                else
                                {
                                    SetDisplayScreen("RESULT", null, ServerResult);                                    
                                 
                                }
                            }
                        }
                    }
                }
            }
            // Reached on every path, so the reuse timer works again once the swipe is handled.
            cardDrivenTransactionInitiated = false;                         
        }

        //Used to parse card data to get company id and employee ID
        private bool ParseCardData(String cardData, ref String companyId, ref String employeeId)
        {
            // The data must be longer than cardDataLength and begin with cardStartCharacter. A
            // company part is cut only when cardEndcompanyId is not 0. For EMP_NO cards the
            // employee number is cut and a missing company is looked up; for CARD_NO cards both
            // ids are looked up from the card number. For example, a start of 1 and an end of 4
            // take Substring(1, 4).
            companyId = null;
            employeeId = null;
            if ((cardData.Length > TimeClockGeneral.cardDataLength) && (cardData.Substring(0, 1) == TimeClockGeneral.cardStartCharacter))
            {
                if (TimeClockGeneral.cardEndcompanyId != 0)
                    companyId = cardData.Substring(TimeClockGeneral.cardStartCompanyId, TimeClockGeneral.cardEndcompanyId - TimeClockGeneral.cardStartCompanyId + 1);
                if (TimeClockGeneral.cardContents == "EMP_NO")
                {
                    employeeId = cardData.Substring(TimeClockGeneral.cardStartEmpNo, TimeClockGeneral.cardEndEmpNo - TimeClockGeneral.cardStartEmpNo + 1);
                    if ((companyId == null) || (companyId == ""))
                        if (!SetCompanyIdFromEmployeeId(out companyId, employeeId))
                            return false;
                }
                else if (TimeClockGeneral.cardContents == "CARD_NO")
                {
                    String cardNumber = cardData.Substring(TimeClockGeneral.cardStartCardNo, TimeClockGeneral.cardEndCardNo - TimeClockGeneral.cardStartCardNo + 1);
                    if (!SetCompanyIdEmpNoFromCardNo(ref companyId, out employeeId, cardNumber))
                        return false;
                }

                return true;
            }
            else
            {
                return false;
            }

        }

        //For Card driven transactions ;Finds out empno derived from card from database or offline file and set companyIDand empno variable
        public bool SetCompanyIdEmpNoFromCardNo(ref string companyId, out string employeeId, string cardNumber)
        {

            // Online, one block looks up the employee number and the company for the card. The
            // company bind starts empty, and a company already cut from the card takes precedence
            // over the one returned. A failed call takes the terminal offline first. Offline, the
            // cached card data is searched. The method returns true only when both ids are
            // non-empty.
            employeeId = null;
            if (TimeClockGeneral.dbConnected)
            {
                String cmdSelect = "DECLARE\r\n" +
                                     "                                 BEGIN\r\n" +
                                     "                                    :EMP_NO := EMPLOYEE_ROUTINES_API.Get_Empno_From_Empcard(:COMPANY_ID,:CARD_NUMBER);\r\n" +
                                     "                                    Company_Person_API.Get_Employee_Id_From_Emp_Card(:COMPANY_ID,:EMP_NO,:CARD_NUMBER);\r\n" +
                                     "                                    \r\n" +
                                     "                                 END;";
                ElredorPLSQLSelectCommand cmdExecute = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
                cmdExecute.CommandText = cmdSelect;
                ElredorTextAttribute empNo = new ElredorTextAttribute();
                ElredorTextAttribute cardCompanyId = new ElredorTextAttribute();
                cmdExecute.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "EMP_NO", empNo));
                cmdExecute.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.InOut, "COMPANY_ID", cardCompanyId));
                cmdExecute.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, "CARD_NUMBER", new ElredorTextAttribute(cardNumber)));

                if (!TimeClockGeneral.InvokeServercall(ref cmdExecute))
                {
                    GoOffLine();
                }

                employeeId = empNo.ToString();
                if ((companyId == null) || (companyId == ""))
                    companyId = cardCompanyId.ToString();
            }
            else
            {
                TimeClockGeneral.FileGetCompanyEmployeeFromCardInformation(ref companyId, out employeeId, cardNumber);
            }
            if ((companyId == null) || (companyId == ""))
                return false;
            if ((employeeId == null) || (employeeId == ""))
                return false;
            return true;

        }

        /// <summary>
        /// Card input restarts the reuse timer, so a reset cannot fire in the middle of a swipe.
        /// </summary>
        private void elredorCardData_TextChanged(object sender, EventArgs e)
        {
            clearReuseValuesTimer.Stop();
            clearReuseValuesTimer.Start();
        }

        //For Card driven transactions ;Finds out companyid derived from empid either from server or offline file
        public bool SetCompanyIdFromEmployeeId(out string companyId, string employeeId)
        {
            // companyId starts as null, so after an online call the server's value is always
            // taken; offline, the cached employee data is searched. A failed call takes the
            // terminal offline first. An empty company gives false.
            companyId = null;
            if (TimeClockGeneral.dbConnected)
            {
                String selectText = "DECLARE\r\n" +
                                     "                                 BEGIN\r\n" +
                                     "                                    Company_Person_API.Get_Company_Id_From_Emp(:COMPANY_ID,:EMP_NO);\r\n" +
                                     "                                 END;";
                ElredorPLSQLSelectCommand cmdExecute = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
                cmdExecute.CommandText = selectText;
                ElredorTextAttribute compId = new ElredorTextAttribute();
                cmdExecute.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.InOut, "COMPANY_ID", compId));
                cmdExecute.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, "EMP_NO", new ElredorTextAttribute(employeeId)));

                if (!TimeClockGeneral.InvokeServercall(ref cmdExecute))
                {
                    GoOffLine();
                }
                if ((companyId == null) || (companyId == ""))
                    companyId = compId.ToString();


            }
            else
            {
                TimeClockGeneral.FileGetCompanyFromEmployeeId(out companyId, employeeId);
            }
            if ((companyId == null) || (companyId == ""))
                return false;
            return true;
        }

        /// <summary>
        /// Returns the terminal to idle: card mode off, no repeat button, no reusable values, and
        /// the welcome or offline screen. The buttons are redrawn only when another level is
        /// showing.
        /// </summary>
        private void Reset()
        {
            directExecuteMode = false;
            activeButton = null;
            elredorCardData.Text = "";
            continuousClockings = false;
            continuousClockings = false;
            currentButton = null;
            currentEvent = null;
            dialogReuseValues = new Dictionary<string, string>();
            if (TimeClockGeneral.dbConnected)
                SetDisplayScreen("INIT", Weltador.Application.TimeClockServices.Properties.Resources.TEXT_Welcome, InfoText);
            else
                SetDisplayScreen("INIT", Weltador.Application.TimeClockServices.Properties.Resources.TEXT_OffLine, Weltador.Application.TimeClockServices.Properties.Resources.TEXT_OfflineMessage);

            if (CurrentButtonStep != 1)
            {
                ClearButtonList();
                DrawButtonList(1);
            }
        }
        #endregion

        #region Class implementation interface to elredor layer

        /// <summary>
        /// HideCaret from user32 hides the caret of the given window, and returns false when that
        /// window does not own the caret.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool HideCaret(IntPtr hwnd);

        #endregion

    }
}
