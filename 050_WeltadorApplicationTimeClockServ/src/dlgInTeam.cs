/*
 * Clocks an employee into a shop floor team. The constructor with arguments, or InitDialog after
 * the plain constructor, fills the fields and calls PopulateInit. PopulateInit resolves the
 * company, real employee id, labor site and labor class on the server, then Populate fills the
 * members and activities grids for the team in txtTeam. Choosing a team from the list (button or
 * F8) or leaving txtTeam refreshes the team name and the grids. OK checks the employee's current
 * team and any clockings without a team, asks for confirmation, then clocks the employee into the
 * team and commits. PopulateInit must run before OK, because OK binds companyId, laborSite,
 * laborClassNo and employeeId, which only PopulateInit sets.
 */
namespace Weltador.Application.TimeClockServices
{
   using System;
   using System.Drawing;
   using System.Windows.Forms;
   using Weltador.Application.TimeClockServices.Properties;
   using Weltador.Elredor.AccessProvider.PLSQL;
   using Weltador.Elredor.Data;
   using Weltador.Elredor.Windows.Forms;

   /// <summary>
   /// Partial class
   /// </summary>
   public partial class dlgInTeam : ElredorForm
   {
      #region Constructor
      /// <summary>
      /// Constructor
      /// </summary>
      public dlgInTeam()
      {
         // Only builds the controls. InitDialog repeats the rest of the setup without calling
         // InitializeComponent, so it is meant to follow this constructor.
         this.InitializeComponent();
      }

      /// <summary>
      /// Constructor
      /// </summary>
      public dlgInTeam(string employeeId, string employeeName, string currentTeamId, string teamName, string contract, string companyId, double panelbackCol, double txtCol,
                       DateTime currentDateTime)
      {
         // Must come first: every later step touches controls created here.
         this.InitializeComponent();
         // SetWindowTitles sets this.Text, which is copied into panelHeaderText at the end of the
         // constructor.
         this.SetWindowTitles();
         this.DisableWindows();
         this.txtEmployee.Text = employeeId;
         this.txtEmpName.Text = employeeName;
         // Populate reads txtTeam.Text, so the team has to be in the box before PopulateInit runs.
         this.txtTeam.Text = currentTeamId;
         this.txtTeamName.Text = teamName;
         // contract and defaultCompId are bound by PopulateInit, so they have to be set before it
         // is called.
         this.contract = contract;
         this.defaultCompId = companyId;
         this.currentTeamId = currentTeamId;
         // inTime is kept for the whole dialog. It is shown in txtInTime and sent as IN_TIME when
         // joining, so the clock-in time is the time given here, not the moment OK is pressed.
         this.inTime = currentDateTime;
         this.setMandatoryFields();
         // Runs the server calls inside the constructor. On a failed call, commandCancel_Execute
         // calls Close before the form has been shown.
         this.PopulateInit();
         this.txtTeam.Focus();
         this.gridTeamMembers.ClearSelection();
         this.gridTeamActivities.ClearSelection();
         // The header colors are only stored here and applied in dlgInTeam_Load. A negative value
         // means the system colors are used.
         this.panelHeaderBgCol = panelbackCol;
         this.panelHeaderTextCol = txtCol;
         // Taken after SetWindowTitles, so the header label shows the join-team title from the
         // resources.
         this.panelHeaderText = this.Text;
      }

      /// <summary>
      /// Same steps and order as the constructor with arguments, minus InitializeComponent.
      /// </summary>
      public bool InitDialog(string employeeId, string employeeName, string currentTeamId, string teamName, string contract, string companyId, double panelbackCol, double txtCol,
                             DateTime currentDateTime)
      {
         this.SetWindowTitles();
         this.DisableWindows();
         this.txtEmployee.Text = employeeId;
         this.txtEmpName.Text = employeeName;
         this.txtTeam.Text = currentTeamId;
         this.txtTeamName.Text = teamName;
         this.contract = contract;
         this.defaultCompId = companyId;
         this.currentTeamId = currentTeamId;
         this.inTime = currentDateTime;
         this.setMandatoryFields();
         this.PopulateInit();
         this.txtTeam.Focus();
         this.gridTeamMembers.ClearSelection();
         this.gridTeamActivities.ClearSelection();
         this.panelHeaderBgCol = panelbackCol;
         this.panelHeaderTextCol = txtCol;
         this.panelHeaderText = this.Text;

         // Returns true whatever the server calls in PopulateInit returned.
         return true;
      }
      #endregion
      #region Methods

      /// <summary>
      /// Method to set the titles of all items on the form
      /// </summary>
      private void SetWindowTitles()
      {
         this.Text = Resources.TEXT_JoinTeam;
         this.lblInTime.Text = Resources.TEXT_InTime;
         this.lblEmployee.Text = Resources.TEXT_Employee;
         this.lblTeam.Text = Resources.TEXT_Team;
         this.grpboxInTeam.Text = Resources.TEXT_InTeam;
         this.grpTeamMembers.Text = Resources.TEXT_TeamMembers;
         this.grpCurrentTeamActivities.Text = Resources.TEXT_CurrentTeamActivities;
         // Both grids get a 10 pt Tahoma font, with bold column headers.
         this.gridTeamActivities.DefaultCellStyle.Font = new System.Drawing.Font("Tahoma", 10f);
         this.gridTeamActivities.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Tahoma", 10f, System.Drawing.FontStyle.Bold);
         this.gridTeamMembers.DefaultCellStyle.Font = new System.Drawing.Font("Tahoma", 10f);
         this.gridTeamMembers.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Tahoma", 10f, System.Drawing.FontStyle.Bold);
      }

      private void setMandatoryFields()
      {
      }

      /// <summary>
      /// Disable windows
      /// </summary>
      private void DisableWindows()
      {
         // Of the text boxes, only txtTeam stays editable; the others only display values.
         this.txtInTime.Enabled = false;
         this.txtEmployee.Enabled = false;
         this.txtEmpName.Enabled = false;
         this.txtTeamName.Enabled = false;
      }

      /// <summary>
      /// Populate with the initial company and labor class data
      /// </summary>
      private void PopulateInit()
      {
         // Each grid gets its columns from two parallel arrays: a database name and a prompt at
         // the same index. For example, "EMPLOYEE_ID" pairs with TEXT_ColumnTextEmployeeId. The
         // team arrays hold three entries and the job arrays four, in the same order as the
         // columns of the SELECTs in Populate.
         TimeClockGeneral.FillGridHeaders(ref this.dbNameCollectionTeam, ref this.promptCollectionTeam, ref this.gridTeamMembers);
         TimeClockGeneral.FillGridHeaders(ref this.dbNameCollectionJobs, ref this.promptCollectionJobs, ref this.gridTeamActivities);

         // Takes the company from Person_Company_API for the default company. When that is NULL,
         // it falls back to the company found from the employee. The resolved company is then used
         // to get the real employee id and the employee's labor site and labor class number.
         string commandTextInit =
            @"DECLARE
                                     real_employee_id VARCHAR(12);
                                     actual_company_id_  VARCHAR2(20);  
                                  BEGIN
                                     actual_company_id_ := Person_Company_API.Get_Company_Id(:DEFCOMPANY_ID); 
                                     IF actual_company_id_ IS NULL THEN
                                         Company_Person_API.Get_Company_Id_From_Emp(actual_company_id_,:EMPLOYEE_ID);
                                     END IF; 
                                     :COMPANY_ID := actual_company_id_;
                                     real_employee_id := Labor_Class_Employee_API.Get_Real_Employee_Id(actual_company_id_, :EMPLOYEE_ID);
                                     :REAL_EMPLOYEE_ID := real_employee_id;
                                     Labor_Class_Employee_API.Get_Employee_Labor_Class_Info(:LABOR_SITE, :LABOR_CLASS_NO, actual_company_id_, :EMPLOYEE_ID);                                     
                                  END;";

         // The OUT attributes start empty and are read back after the call.
         ElredorPLSQLSelectCommand companyInitCommand = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
         ElredorTextAttribute sendBackClass = new ElredorTextAttribute();
         ElredorTextAttribute sendBackSite = new ElredorTextAttribute();
         ElredorTextAttribute sendRealEmployee = new ElredorTextAttribute();
         ElredorTextAttribute companyIdAttr = new ElredorTextAttribute();
         companyInitCommand.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.OUT, "LABOR_CLASS_NO", sendBackClass));
         companyInitCommand.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.OUT, "LABOR_SITE", sendBackSite));
         companyInitCommand.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.OUT, "REAL_EMPLOYEE_ID", sendRealEmployee));
         companyInitCommand.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.OUT, "COMPANY_ID", companyIdAttr));
         companyInitCommand.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.IN, "CONTRACT", new ElredorTextAttribute(this.contract)));
         companyInitCommand.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.IN, "EMPLOYEE_ID", new ElredorTextAttribute(this.txtEmployee.Text.Trim())));
         companyInitCommand.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.IN, "DEFCOMPANY_ID", new ElredorTextAttribute(this.defaultCompId)));
         companyInitCommand.CommandText = commandTextInit;
         this.Cursor = Cursors.AppStarting;
         // On success, the resolved values go into fields: companyId is used by Populate, and
         // laborSite, laborClassNo and employeeId are used by commandOK_Execute.
         if (TimeClockGeneral.InvokeServercall(ref companyInitCommand))
         {
            this.companyId = companyIdAttr == null ? this.defaultCompId : companyIdAttr.ToString();
            // Shows inTime as yyyy-MM-dd HH:mm:ss, so 2:05 PM appears as 14:05:00 in the time
            // part.
            this.txtInTime.Text = this.GetTimeConvertedToTimeClockFormat(new ElredorTimeStampAttribute(this.inTime));
            this.laborSite = sendBackSite.ToString();
            this.laborClassNo = sendBackClass.ToString();
            // employeeId holds the real employee id from the server and can differ from the text
            // in txtEmployee. Server calls use this value, while messages show the text box value.
            this.employeeId = sendRealEmployee.ToString();
            this.Cursor = Cursors.Default;
         }
         else
         {
            this.Cursor = Cursors.Default;
            // A failed call marks the connection as lost, so other dialogs can test
            // TimeClockGeneral.dbConnected, then closes this dialog.
            TimeClockGeneral.dbConnected = false;
            this.commandCancel_Execute(null, null);
         }

         // Runs after the branch above, using the companyId it set.
         this.Populate();
      }

      /// <summary>
      /// Populate grid member and active team act.
      /// </summary>  
      private void Populate()
      {
         // Members are filtered by team and company; activities by team and contract. TO_CHAR
         // formats the times on the server with the same pattern as
         // GetTimeConvertedToTimeClockFormat, so the grids and txtInTime show times the same way.
         string commandTextMember = @"SELECT EMPLOYEE_ID, Company_Emp_API.Get_Name(:COMPANYID, EMPLOYEE_ID), TO_CHAR(CLOCK_IN_TIME,'YYYY-MM-DD HH24:MI:SS') CLOCK_IN_TIME
                                      FROM SHOP_FLOOR_TEAM_EMPLOYEE 
                                      WHERE TEAM_ID = :TEAMID
                                      AND COMPANY   = :COMPANYID";

         string commandTextCurrent = @"SELECT JOB_OP_ID, TIME_TYPE, PART_NO, TO_CHAR(START_TIME,'YYYY-MM-DD HH24:MI:SS') START_TIME  
                                      FROM ACTIVE_TEAM_OPERATIONS 
                                      WHERE TEAM_ID = :TEAMID
                                      AND CONTRACT  = :CONTRACT";

         ElredorPLSQLSelectCommand cmMembers = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
         cmMembers.CommandText = commandTextMember;
         cmMembers.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.IN, "COMPANYID", new ElredorTextAttribute(this.companyId)));
         // The team id is trimmed before binding, so surrounding spaces in txtTeam do not change
         // the match.
         cmMembers.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.IN, "TEAMID", new ElredorTextAttribute(this.txtTeam.Text.Trim())));
         cmMembers.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.IN, "EMPNO", new ElredorTextAttribute(this.txtEmployee.Text.Trim())));

         ElredorPLSQLSelectCommand cmCurrentTeamAct = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
         cmCurrentTeamAct.CommandText = commandTextCurrent;
         cmCurrentTeamAct.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.IN, "TEAMID", new ElredorTextAttribute(this.txtTeam.Text.Trim())));
         cmCurrentTeamAct.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.IN, "CONTRACT", new ElredorTextAttribute(this.contract)));

         ElredorDataTable dataTableResult;
         this.Cursor = Cursors.AppStarting;
         if (TimeClockGeneral.InvokeServerReader(ref cmMembers, out dataTableResult))
         {
            // A null or empty result clears the rows but keeps the column headers set in
            // PopulateInit.
            if (dataTableResult != null && dataTableResult.Count > 0)
            {
               TimeClockGeneral.FillGridWithCommandData(ref dataTableResult, ref this.gridTeamMembers);
            }
            else
            {
               this.gridTeamMembers.Rows.Clear();
            }

            this.Cursor = Cursors.Default;
         }
         else
         {
            this.Cursor = Cursors.Default;
            TimeClockGeneral.dbConnected = false;
            this.commandCancel_Execute(null, null);
         }

         // Reset before the second read. The second query runs whatever the outcome of the first.
         dataTableResult = null;
         this.Cursor = Cursors.AppStarting;
         if (TimeClockGeneral.InvokeServerReader(ref cmCurrentTeamAct, out dataTableResult))
         {
            if (dataTableResult != null && dataTableResult.Count > 0)
            {
               TimeClockGeneral.FillGridWithCommandData(ref dataTableResult, ref this.gridTeamActivities);
            }
            else
            {
               this.gridTeamActivities.Rows.Clear();
            }

            this.Cursor = Cursors.Default;
         }
         else
         {
            this.Cursor = Cursors.Default;
            TimeClockGeneral.dbConnected = false;
            this.commandCancel_Execute(null, null);
         }
      }

      /// <summary>
      /// commandCancel_Execute method
      /// </summary>
      private void commandCancel_Execute(object sender, ElredorCommandExecuteEventArgs e)
      {
         // The common exit for server failures, which call it with null arguments.
         this.Close();
      }

      /// <summary>
      /// txtTeam_Enter method
      /// </summary>
      private void txtTeam_Enter(object sender, EventArgs e)
      {
         // The list button is enabled only while txtTeam has focus; txtTeam_Leave disables it
         // again.
         this.elredorList.Enabled = true;
      }

      /// <summary>
      /// txtTeam_Leave method
      /// </summary>
      private void txtTeam_Leave(object sender, EventArgs e)
      {
         this.elredorList.Enabled = false;
      }

      /// <summary>
      /// commandList_Execute method
      /// </summary>
      private void commandList_Execute(object sender, ElredorCommandExecuteEventArgs e)
      {
         Control tempControl = this.txtTeam;
         // Keeps the CONTRACT entry current, adding it on the first call and overwriting it
         // afterwards. The list source SHOP_FLOOR_TEAM_LOV takes CONTRACT as its parameter, and
         // the value is passed in dialogValues.
         if (!this.dialogValues.ContainsKey("CONTRACT"))
         {
            this.dialogValues.Add("CONTRACT", this.contract);
         }
         else
         {
            this.dialogValues["CONTRACT"] = this.contract;
         }

         dlgTimeClockLov dlgTeam = new dlgTimeClockLov("TEAM_ID", "Team", "SHOP_FLOOR_TEAM_LOV(CONTRACT)", string.Empty, string.Empty, this.dialogValues, true);

         // With OK, the chosen team id replaces the text in txtTeam. Otherwise the dialog closes
         // only if the connection was marked as lost.
         if (dlgTeam.ShowDialog() == DialogResult.OK)
            tempControl.Text = dlgTeam.SelectedValue;
         else if (!TimeClockGeneral.dbConnected)
         {
            this.commandCancel_Execute(null, null);
         }

         // The grids are refreshed whichever result came back. Focus then returns to txtTeam,
         // which re-enables the list button through txtTeam_Enter.
         this.Populate();
         tempControl.Focus();
      }

      /// <summary>
      /// txtTeam_Validated method
      /// </summary>
      private void txtTeam_Validated(object sender, EventArgs e)
      {
         // Looks up the name of the team typed in txtTeam for the dialog's contract. Unlike
         // Populate, the text is bound untrimmed.
         string commandText = @"BEGIN
                                     :TEAMNAME    := Shop_Floor_Team_API.Get_Name(:CONTRACT, :TEAMID);
                                  END;";

         ElredorPLSQLSelectCommand selectCommand = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
         selectCommand.CommandText = commandText;
         ElredorTextAttribute sendBackAttr = new ElredorTextAttribute();
         selectCommand.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.OUT, "TEAMNAME", sendBackAttr));
         selectCommand.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.IN, "CONTRACT", new ElredorTextAttribute(this.contract)));
         selectCommand.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.IN, "TEAMID", new ElredorTextAttribute(this.txtTeam.Text)));
         this.Cursor = Cursors.AppStarting;
         if (TimeClockGeneral.InvokeServercall(ref selectCommand))
         {
            this.txtTeamName.Text = sendBackAttr.ToString();
            // Redisplays the stored inTime; it does not take a new time.
            this.txtInTime.Text = this.GetTimeConvertedToTimeClockFormat(new ElredorTimeStampAttribute(this.inTime));
            this.Cursor = Cursors.Default;
         }
         else
         {
            this.Cursor = Cursors.Default;
            TimeClockGeneral.dbConnected = false;
            this.commandCancel_Execute(null, null);
         }

         // The timer has a 1000 ms interval. Its Tick refreshes the grids once and stops, so the
         // grids update about a second after validation rather than inside this event.
         this.timerPopulate.Start();
      }

      /// <summary>
      /// Method to  get format for the  date
      /// </summary>
      private string GetTimeConvertedToTimeClockFormat(ElredorTimeStampAttribute currentTime)
      {
         // Formats with 24-hour hours, so 9:05 PM becomes 21:05:00 in the time part.
         return currentTime.GetValue(DateTime.Now).ToString(@"yyyy-MM-dd HH:mm:ss");
      }

      /// <summary>
      /// commandOK_Inquire method
      /// </summary>
      private void commandOK_Inquire(object sender, ElredorCommandInquireEventArgs e)
      {
         ((ElredorCommand)sender).Enabled = true;
      }

      /// <summary>
      /// commandOK_Execute method
      /// </summary>
      private void commandOK_Execute(object sender, ElredorCommandExecuteEventArgs e)
      {
         // Does nothing when either the employee or the team box is empty.
         if (!this.txtEmployee.Text.Equals(string.Empty) && !this.txtTeam.Text.Equals(string.Empty))
         {
            // Gets, in one call, the team the employee is currently clocked into for the resolved
            // site, labor class and company, and whether the employee has clockings without a
            // team.
            string commandText = @"BEGIN
                                         :CURRENT_TEAM_FOR_EMPLOYEE := Shop_Floor_Team_Employee_API.Get_Current_Team_For_Employee(:LABOR_SITE, :LABOR_CLASS_NO, :GLOBAL_COMPANY, :EMPLOYEE_ID);
                                         :CLOCKINGS_WITHOUT_TEAM_EXIST := Shop_Oper_Clocking_Util_API.Clockings_Without_Team_Exist(:GLOBAL_COMPANY, :EMPLOYEE_ID);
                                      END;";

            ElredorTextAttribute currentTeamForEmployee = new ElredorTextAttribute();
            ElredorTextAttribute clockingsWiteoutTeams = new ElredorTextAttribute();
            ElredorPLSQLSelectCommand cmdCurrentTeam = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
            cmdCurrentTeam.CommandText = commandText;
            cmdCurrentTeam.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.IN, "LABOR_SITE", new ElredorTextAttribute(this.laborSite)));
            cmdCurrentTeam.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.IN, "LABOR_CLASS_NO", new ElredorTextAttribute(this.laborClassNo)));
            cmdCurrentTeam.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.IN, "GLOBAL_COMPANY", new ElredorTextAttribute(this.companyId)));
            cmdCurrentTeam.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.IN, "EMPLOYEE_ID", new ElredorTextAttribute(this.employeeId)));
            cmdCurrentTeam.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.OUT, "CURRENT_TEAM_FOR_EMPLOYEE", currentTeamForEmployee));
            cmdCurrentTeam.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.OUT, "CLOCKINGS_WITHOUT_TEAM_EXIST", clockingsWiteoutTeams));
            this.Cursor = Cursors.AppStarting;
            if (TimeClockGeneral.InvokeServercall(ref cmdCurrentTeam))
            {
               this.Cursor = Cursors.Default;
               DialogResult Result = DialogResult.None;
               bool doJoin = true;
               string stringMessage;
               // The server result is compared as the exact string "TRUE"; any other value shows
               // no warning.
               if (clockingsWiteoutTeams.ToString() == "TRUE")
               {
                  stringMessage = Resources.TEXT_EmployeeMessage + " " + this.txtEmployee.Text + " " + Resources.TEXT_ActivityStop;
                  Result = ElredorMessageBox.Show(stringMessage, Resources.CAPTION_Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
               }

               // The second warning appears only if the first was not cancelled and the current
               // team is non-empty and differs from txtTeam. Example: current "T2", txtTeam "T1"
               // gives a warning; current "T1" or empty gives none.
               if (!(Result == DialogResult.Cancel) && !currentTeamForEmployee.ToString().Equals(this.txtTeam.Text) && !currentTeamForEmployee.ToString().Equals(string.Empty))
               {
                  stringMessage = Resources.TEXT_EmployeeMessage + " " + this.txtEmployee.Text + " " + Resources.TEXT_AlreadyTakenToClkInTeam + " " + currentTeamForEmployee.ToString() + ". "
                                  + Resources.TEXT_NotAllowedToClockIn + ".";
                  Result = ElredorMessageBox.Show(stringMessage, Resources.CAPTION_Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
               }

               // Cancel on either message stops the join. Pressing OK, or getting no message, lets
               // the join go ahead.
               if (Result == DialogResult.Cancel)
               {
                  doJoin = false;
               }

               if (doJoin)
               {
                  // Clock_Into_Team runs with the stored inTime and is followed by COMMIT in the
                  // same block, so the join is committed by this single call.
                  string commandTextJoin = @"DECLARE        
                                                        BEGIN 
                                                            Shop_Floor_Team_Employee_API.Clock_Into_Team(:GLOBAL_COMPANY, :EMPLOYEE_ID, :CONTRACT, :TEAM_ID,:IN_TIME, :CURRENT_EMPLOYEE_ID, :CURRENT_TEAM_ID); 
                                                            COMMIT;
		                                                END;";

                  ElredorPLSQLSelectCommand commandJoin = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
                  commandJoin.CommandText = commandTextJoin;
                  commandJoin.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.IN, "GLOBAL_COMPANY", new ElredorTextAttribute(this.companyId)));
                  commandJoin.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.IN, "EMPLOYEE_ID", new ElredorTextAttribute(this.employeeId)));
                  commandJoin.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.IN, "CONTRACT", new ElredorTextAttribute(this.contract)));
                  commandJoin.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.IN, "TEAM_ID", new ElredorTextAttribute(this.txtTeam.Text)));
                  commandJoin.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.IN, "IN_TIME", new ElredorTimeStampAttribute(this.inTime)));
                  // CURRENT_EMPLOYEE_ID repeats employeeId. CURRENT_TEAM_ID is the team given at
                  // setup, while TEAM_ID is the team now in txtTeam.
                  commandJoin.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.IN, "CURRENT_EMPLOYEE_ID", new ElredorTextAttribute(this.employeeId)));
                  commandJoin.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.IN, "CURRENT_TEAM_ID", new ElredorTextAttribute(this.currentTeamId)));
                  this.Cursor = Cursors.AppStarting;
                  if (TimeClockGeneral.InvokeServercall(ref commandJoin))
                  {
                     this.Cursor = Cursors.Default;
                     // After the commit, GetResumeTeamOperationsMethod is called with the same
                     // company, employee, in-time, contract and new team. The dialog then closes
                     // without setting DialogResult here.
                     TimeClockShpordUtil.GetResumeTeamOperationsMethod(this.companyId.ToString(), this.employeeId, this.inTime, this.contract.ToString(), this.txtTeam.Text);
                     this.Close();
                  }
                  else
                  {
                     // Abort lets the caller see that the join call failed.
                     this.DialogResult = DialogResult.Abort;
                     this.Close();
                  }
               }
            }
            else
            {
               this.Cursor = Cursors.Default;
               // When the check query fails, the dialog also closes with Abort. Unlike the other
               // failure paths, this one does not change TimeClockGeneral.dbConnected.
               this.DialogResult = DialogResult.Abort;
               this.Close();
            }
         }
      }

      #endregion

      private void DlgInTeamField_Enter(object sender, EventArgs e)
      {
         Control currentControl = (Control)sender;
         this.elredorList.Enabled = true;
      }

      /// <summary>
      /// Clearing the selection whenever it changes keeps the grid without a visible selection.
      /// </summary>
      private void gridTeamMembers_SelectionChanged(object sender, EventArgs e)
      {
         this.gridTeamMembers.ClearSelection();
      }

      private void gridTeamActivities_SelectionChanged(object sender, EventArgs e)
      {
         this.gridTeamMembers.ClearSelection();
      }

      private void dlgInTeam_Load(object sender, EventArgs e)
      {
         // A negative value keeps the system color. Otherwise the double goes through ToString and
         // Int32.Parse into an int color, so 255.0 becomes "255" and then 255. A fractional value
         // such as 1.5 makes Int32.Parse throw.
         this.panelHeader.BackColor = (this.panelHeaderBgCol < 0) ? SystemColors.Control : TimeClockGeneral.ConvertIntToRGBColor(Int32.Parse(this.panelHeaderBgCol.ToString()));

         // The header image is picked from the contrast color of the header background: JoinTeam_b
         // when its red component is 0, JoinTeam_w otherwise.
         if (TimeClockGeneral.ContrastColor(panelHeader.BackColor).R == 0)
         {
            this.picboxHeaderImage.Image = Resources.JoinTeam_b;
         }
         else
         {
            this.picboxHeaderImage.Image = Resources.JoinTeam_w;
         }

         this.lblDialogName.Text = this.panelHeaderText;
         // The form background comes from the shared TimeClockGeneral.dialogBackColor. The label
         // colors are applied next, and the header label and grid colors are set afterwards so
         // they keep their own values.
         this.BackColor = TimeClockGeneral.dialogBackColor;
         TimeClockGeneral.setLabelTxtCol(this);
         this.lblDialogName.ForeColor = (this.panelHeaderTextCol < 0) ? SystemColors.ControlText : TimeClockGeneral.ConvertIntToRGBColor(Int32.Parse(this.panelHeaderTextCol.ToString()));
         this.gridTeamActivities.ForeColor = SystemColors.WindowText;
         this.gridTeamMembers.ForeColor = SystemColors.WindowText;
      }

      private void txtTeam_KeyUp(object sender, KeyEventArgs e)
      {
         // F8 opens the same team list as the list button.
         if (e.KeyCode == Keys.F8)
         {
            this.commandList_Execute(null, null);
         }
         // Passes the key on to the form's own KeyUp handling.
         base.OnKeyUp(e);
      }

      private void timerPopulate_Tick(object sender, EventArgs e)
      {
         // The timer is started by txtTeam_Validated; stopping it after one Populate means each
         // Start gives exactly one refresh.
         this.Populate();
         this.timerPopulate.Stop();
      }
   }
}
