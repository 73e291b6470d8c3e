using System;
using System.Drawing;
using System.Windows.Forms;

using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.PLSQL;
using Weltador.Elredor.Data;
using Weltador.Elredor.Windows.Forms;

namespace Weltador.Application.TimeClockServices
{
   partial class dlgEmployeeSchedule
   
   {
      private System.ComponentModel.IContainer components = null;

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgEmployeeSchedule));
         this.gridSchedule = new System.Windows.Forms.DataGridView();
         this.elredorClose = new Weltador.Elredor.Windows.Forms.ElredorCommandButton();
         this.commandClose = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.elredorFromPrevious = new Weltador.Elredor.Windows.Forms.ElredorCommandButton();
         this.commandPrevious = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.elredorFromNext = new Weltador.Elredor.Windows.Forms.ElredorCommandButton();
         this.commandNext = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.delayTimer = new System.Windows.Forms.Timer(this.components);
         this.panelHeader = new System.Windows.Forms.Panel();
         this.lblDialogName = new System.Windows.Forms.Label();
         this.picboxHeaderImage = new System.Windows.Forms.PictureBox();
         this.txtWeek = new Weltador.Elredor.Windows.Forms.ElredorTextBox();
         this.lblWeek = new Weltador.Elredor.Windows.Forms.ElredorLabel();
         ((System.ComponentModel.ISupportInitialize)(this.gridSchedule)).BeginInit();
         this.panelHeader.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.picboxHeaderImage)).BeginInit();
         this.SuspendLayout();
         // 
         // commandManager
         // 
         CommandManager.Commands.Add(commandPrevious);
         CommandManager.Commands.Add(commandNext);
         CommandManager.Commands.Add(commandClose);
         CommandManager.Components.Add(this.elredorClose);
         CommandManager.Components.Add(this.elredorFromPrevious);
         CommandManager.Components.Add(this.elredorFromNext);

         // gridSchedule
         // 
         this.gridSchedule.AllowUserToAddRows = false;
         this.gridSchedule.AllowUserToDeleteRows = false;
         this.gridSchedule.AllowUserToResizeColumns = false;
         this.gridSchedule.AllowUserToResizeRows = false;
         this.gridSchedule.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
         this.gridSchedule.BackgroundColor = System.Drawing.Color.White;
         dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
         dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
         dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
         dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
         dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
         dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
         this.gridSchedule.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
         this.gridSchedule.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.gridSchedule.DefaultCellStyle = dataGridViewCellStyle2;
        resources.ApplyResources(this.gridSchedule, "gridSchedule");
        this.gridSchedule.Name = "gridSchedule";
        this.gridSchedule.ReadOnly = true;
        this.gridSchedule.RowHeadersVisible = false;
        this.gridSchedule.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        this.gridSchedule.StandardTab = true;
        this.gridSchedule.TabStop = false;
        this.gridSchedule.ColumnAdded += new System.Windows.Forms.DataGridViewColumnEventHandler(this.scheduleGrid_ColumnAdded);
        this.gridSchedule.SelectionChanged += new System.EventHandler(this.scheduleGrid_SelectionChanged);
        // 
        // elredorClose
        // 
        this.elredorClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
        this.elredorClose.Command = this.commandClose;
        this.elredorClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        resources.ApplyResources(this.elredorClose, "elredorClose");
        this.elredorClose.Name = "elredorClose";
        this.elredorClose.UseVisualStyleBackColor = false;
        // 
        // commandClose
        // 
        resources.ApplyResources(this.commandClose, "commandClose");
        this.commandClose.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandClose_Execute);
        this.commandClose.Name = "commandClose";

        // 
        // elredorFromPrevious
        // 
        this.elredorFromPrevious.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
         this.elredorFromPrevious.Command = this.commandPrevious;
         resources.ApplyResources(this.elredorFromPrevious, "elredorFromPrevious");
         ((System.Windows.Forms.Button)(this.elredorFromPrevious)).Image = global::Weltador.Application.TimeClockServices.Properties.Resources.Left_b;
         this.elredorFromPrevious.Name = "elredorFromPrevious";
         this.elredorFromPrevious.UseVisualStyleBackColor = false;
         // 
         // commandPrevious
         // 
         resources.ApplyResources(this.commandPrevious, "commandPrevious");
         this.commandPrevious.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandPrevious_Execute);
         this.commandPrevious.Name = "commandPrevious";

         // 
         // elredorFromNext
         // 
         this.elredorFromNext.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
         this.elredorFromNext.Command = this.commandNext;
         resources.ApplyResources(this.elredorFromNext, "elredorFromNext");
         ((System.Windows.Forms.Button)(this.elredorFromNext)).Image = global::Weltador.Application.TimeClockServices.Properties.Resources.Right_b;
         this.elredorFromNext.Name = "elredorFromNext";
         this.elredorFromNext.UseVisualStyleBackColor = false;
         // 
         // commandNext
         // 
         resources.ApplyResources(this.commandNext, "commandNext");
         this.commandNext.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandNext_Execute);
         this.commandNext.Name = "commandNext";

         // 
         // delayTimer
         // 
         this.delayTimer.Interval = 5000;
         this.delayTimer.Tick += new EventHandler(this.TimerDlgTimeout_Tick);

         // 
         // panelHeader
         // 
         this.panelHeader.Controls.Add(this.lblDialogName);
         this.panelHeader.Controls.Add(this.picboxHeaderImage);
         resources.ApplyResources(this.panelHeader, "panelHeader");
         this.panelHeader.Name = "panelHeader";
         // 
         // lblDialogName
         // 
         resources.ApplyResources(this.lblDialogName, "lblDialogName");
         this.lblDialogName.Name = "lblDialogName";
         // 
         // picboxHeaderImage
         // 
         resources.ApplyResources(this.picboxHeaderImage, "picboxHeaderImage");
         this.picboxHeaderImage.Name = "picboxHeaderImage";
         this.picboxHeaderImage.TabStop = false;
         // 
         // txtWeek
         // 
         this.txtWeek.BackColor = System.Drawing.Color.White;
         resources.ApplyResources(this.txtWeek, "txtWeek");
         this.txtWeek.ForeColor = System.Drawing.Color.Black;
         this.txtWeek.Name = "txtWeek";
         // 
         // lblWeek
         // 
         this.lblWeek.AutoHandleUpdatable = true;
         resources.ApplyResources(this.lblWeek, "lblWeek");
         this.lblWeek.Name = "lblWeek";
         this.lblWeek.Updatable = false;
        // 
        // dlgEmployeeSchedule
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.CancelButton = this.elredorClose;
        resources.ApplyResources(this, "$this");
        this.Controls.Add(this.txtWeek);
        this.Controls.Add(this.panelHeader);
        this.Controls.Add(this.elredorFromNext);
        this.Controls.Add(this.elredorFromPrevious);
        this.Controls.Add(this.elredorClose);
        this.Controls.Add(this.gridSchedule);
        this.Controls.Add(this.lblWeek);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "dlgEmployeeSchedule";
        this.ShowIcon = false;
        this.UseThemes = true;
        this.Load += new System.EventHandler(this.dlgEmployeeSchedule_Load);
        ((System.ComponentModel.ISupportInitialize)(this.gridSchedule)).EndInit();
        this.panelHeader.ResumeLayout(false);
        this.panelHeader.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.picboxHeaderImage)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
 
      }
      #endregion

      private string[] dbNameCollection = new string[] {
                                                          "MONDAY",
                                                          "TUESDAY",
                                                          "WEDNESDAY",
                                                          "THURSDAY",
                                                          "FRIDAY",
                                                          "SATURDAY",
                                                          "SUNDAY"};
      private string[] promptCollection = new string[7];
      private string defaultCompId, companyId, employeeNo, empName, fromWeek;
      private DateTime weekDate, accountDate, fromDate;
      private double panelHeaderBgCol;
      private string panelHeaderImage;
      private double panelHeaderTextCol;
      private string panelHeaderText;
      private int delay = 500;

      private DataGridView gridSchedule;
      private ElredorCommandButton elredorClose;
      private ElredorCommandButton elredorFromPrevious;
      private ElredorCommandButton elredorFromNext;
      private ElredorCommand commandPrevious;
      private ElredorCommand commandNext;
      private ElredorCommand commandClose;
      private Timer delayTimer;
      private Panel panelHeader;
      private Label lblDialogName;
      private PictureBox picboxHeaderImage;
      private ElredorTextBox txtWeek;
      private ElredorLabel lblWeek;

      private void setWindowTitles()
      {
         this.Text = panelHeaderText + " - " + employeeNo + (" ") + empName;
         lblWeek.Text = Weltador.Application.TimeClockServices.Properties.Resources.TEXT_Week;
         gridSchedule.DefaultCellStyle.Font = new Font("Tahoma", 10f);
         gridSchedule.ColumnHeadersDefaultCellStyle.Font = new Font("Tahoma", 10, FontStyle.Bold);
         commandPrevious.Caption = "";
         commandNext.Caption = "";
      }

      private void commandClose_Execute(object sender, ElredorCommandExecuteEventArgs e)
      {
         this.Close();
      }

      public string getWeekNo(string compId, string empNo, DateTime date)
      {
         const string sql = @"DECLARE
                                    week_start_day_ NUMBER;
                                 BEGIN 
		                            week_start_day_ := Work_Time_Calendar_Opt_API.Get_Comp_Emp_Week_Start_Day( :COMPANY_ID, :EMP_NO, :DATE);
                                    :YEAR           := TO_NUMBER(TO_CHAR(:DATE +3, 'YYYY'));
		                            :WEEK_NO := Calendar_API.Get_Week_No( :DATE, week_start_day_ );   
		                         END;";

         ElredorPLSQLSelectCommand cmd = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
         cmd.CommandText = sql;

         ElredorNumberAttribute weekNo = new ElredorNumberAttribute();
         ElredorNumberAttribute year = new ElredorNumberAttribute();

         cmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "DATE", new ElredorDateAttribute(date)));
         cmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "COMPANY_ID", new ElredorTextAttribute(compId)));
         cmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "EMP_NO", new ElredorTextAttribute(empNo)));
         cmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "WEEK_NO", weekNo));
         cmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "YEAR", year));

         this.Cursor = Cursors.AppStarting;
         if (TimeClockGeneral.InvokeServercall(ref cmd))
         {
            weekNo = weekNo == null ? new ElredorNumberAttribute(0) : weekNo;
            year = year == null ? new ElredorNumberAttribute(0) : year;
            this.Cursor = Cursors.Default;
         }
         else
         {
            this.Cursor = Cursors.Default;
            this.DialogResult = DialogResult.Abort;
            this.commandClose_Execute(null, null);
         }

         return ((object)year).ToString() + "-" + ((object)weekNo).ToString();
      }

      private void createTempSchedule()
      {
         const string sql = @"DECLARE
                                    period_end_date_ DATE;         
                                 BEGIN 
                                    Time_Clock_Emp_Schedule_API.Prepare_Temp_Sched__(period_end_date_,:COMPANY_ID,:EMP_NO,:FROM_DATE,:FROM_DATE+6); 
                                    COMMIT;
		                         END;";
         
         ElredorPLSQLSelectCommand cmd = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
         cmd.CommandText = sql;

         cmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "COMPANY_ID", new ElredorTextAttribute(companyId)));
         cmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "EMP_NO", new ElredorTextAttribute(employeeNo)));
         cmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "FROM_DATE", new ElredorDateAttribute(fromDate)));
         
         this.Cursor = Cursors.AppStarting;
         if (!TimeClockGeneral.InvokeServercall(ref cmd))
         {
            this.Cursor = Cursors.Default;
            this.DialogResult = DialogResult.Abort;
            this.commandClose_Execute(null, null);
         }
         this.Cursor = Cursors.Default;
      }

      private void Populate(bool init)
      {
         const string sql = @"SELECT MONDAY, TUESDAY, WEDNESDAY, THURSDAY, FRIDAY, SATURDAY, SUNDAY
                                 FROM TIME_CLOCK_EMP_SCHEDULE
                                 WHERE COMPANY_ID = :COMPANY_ID
                                 AND EMP_NO = :EMP_NO
                                 ORDER BY ROW_NUM, ROW_TYPE";

         ElredorPLSQLSelectCommand cmd = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
         cmd.CommandText = sql;

         cmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "COMPANY_ID", new ElredorTextAttribute(companyId)));
         cmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "EMP_NO", new ElredorTextAttribute(employeeNo)));
         ArrangeColumnHeaders(weekDate);
         if (init)
         {
            TimeClockGeneral.FillGridHeaders(ref dbNameCollection, ref promptCollection, ref gridSchedule);
         }

         this.Cursor = Cursors.AppStarting;
         ElredorDataTable data;
         if (TimeClockGeneral.InvokeServerReader(ref cmd, out data))
         {
            if (data != null)
            {
               TimeClockGeneral.FillGridWithCommandData(ref data, ref gridSchedule);
               FillGridWithEmptyRows();
               SetFormatting();
               this.Cursor = Cursors.Default;
            }

         }
         else
         {
            this.Cursor = Cursors.Default;
            this.DialogResult = DialogResult.Abort;
            this.Close();
         }
         gridSchedule.ClearSelection();
      }

      private void ArrangeColumnHeaders(DateTime weekStartDay)
      {
         DayOfWeek day = weekStartDay.DayOfWeek;
         for (int i = 0; i < 7; i++)
         {
            switch (day.ToString())
            {
               case "Saturday": promptCollection[i] = Weltador.Application.TimeClockServices.Properties.Resources.TEXT_Saturday; break;
               case "Sunday": promptCollection[i] = Weltador.Application.TimeClockServices.Properties.Resources.TEXT_Sunday; break;
               case "Monday": promptCollection[i] = Weltador.Application.TimeClockServices.Properties.Resources.TEXT_Monday; break;
               case "Tuesday": promptCollection[i] = Weltador.Application.TimeClockServices.Properties.Resources.TEXT_Tuesday; break;
               case "Wednesday": promptCollection[i] = Weltador.Application.TimeClockServices.Properties.Resources.TEXT_Wednesday; break;
               case "Thursday": promptCollection[i] = Weltador.Application.TimeClockServices.Properties.Resources.TEXT_Thursday; break;
               case "Friday": promptCollection[i] = Weltador.Application.TimeClockServices.Properties.Resources.TEXT_Friday; break;
            }
            weekStartDay = weekStartDay.Add(new TimeSpan(1, 0, 0, 0));
            day = weekStartDay.DayOfWeek;
         }
      }

      private bool LoadInitialWeek()
      {
         const string sql = @"DECLARE
		                            week_start_day_ NUMBER;
                                    period_end_date_ DATE; 
                                    week_start_date_ DATE;
                                    actula_compId_  VARCHAR2(20);  
		                         BEGIN
                                    actula_compId_  :=  Person_Company_API.Get_Company_Id(:DEFCOMPANY_ID); 
                                    :COMPANY_ID := actula_compId_;
		                            week_start_day_ := Work_Time_Calendar_Opt_API.Get_Comp_Emp_Week_Start_Day(actula_compId_,:EMP_NO,:ACCOUNT_DATE);
		                            :WEEK_START_DATE := Calendar_API.Get_First_Week_Day (:ACCOUNT_DATE, week_start_day_); 
                                    :FROM_WEEK_NO  := Calendar_API.Get_Week_No (:ACCOUNT_DATE, week_start_day_ ); 
                                    week_start_date_ := :WEEK_START_DATE;
                                    Time_Clock_Emp_Schedule_API.Prepare_Temp_Sched__(period_end_date_,actula_compId_,:EMP_NO, week_start_date_, week_start_date_ + 6);                              
                                    :EMP_NAME := Company_Pers_API.get_name(actula_compId_, :EMP_NO);
                                    COMMIT;
                                 END;";

         ElredorPLSQLSelectCommand cmd = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
         cmd.CommandText = sql;
  
         ElredorNumberAttribute fromWeekStart = new ElredorNumberAttribute();
         ElredorDateAttribute date = new ElredorDateAttribute();
         ElredorTextAttribute name = new ElredorTextAttribute();
         ElredorTextAttribute compId = new ElredorTextAttribute();
         
         cmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "DEFCOMPANY_ID", new ElredorTextAttribute(defaultCompId)));
         cmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "EMP_NO", new ElredorTextAttribute(employeeNo)));
         cmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "ACCOUNT_DATE", new ElredorDateAttribute(accountDate)));
         cmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "WEEK_START_DATE", date));
         cmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "FROM_WEEK_NO", fromWeekStart));
         cmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "EMP_NAME", name));
         cmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "COMPANY_ID", compId));

         this.Cursor = Cursors.AppStarting;
         if (TimeClockGeneral.InvokeServercall(ref cmd))
         {
            date = date == null ? new ElredorDateAttribute(DateTime.Now) : date;
            weekDate = Convert.ToDateTime(((object)date).ToString());            
            fromWeekStart = (fromWeekStart == null ? new ElredorNumberAttribute(0) : fromWeekStart);
            companyId = compId == null ? defaultCompId : ((object)compId).ToString();
            if (name != null)
            {
               empName = ((object)name).ToString();
            }
            else
            {
               empName = " ";
            }
            fromDate = Convert.ToDateTime(((object)date).ToString());
            fromWeek = (Convert.ToInt32(((object)fromWeekStart).ToString()) < 10 ? "0" + Convert.ToString(((object)fromWeekStart).ToString()) : Convert.ToString(((object)fromWeekStart).ToString()));
            txtWeek.Text = fromDate.Year + "-" + fromWeek;
            setWindowTitles();
            Populate(true);
            DialogTimerEvent("INIT", delay); // Set the delay timer interval to 0.5 second.
            this.Cursor = Cursors.Default;
            return true;
         }
         else
         {
            this.Cursor = Cursors.Default;
            return false;
         }
      }
   }
}
