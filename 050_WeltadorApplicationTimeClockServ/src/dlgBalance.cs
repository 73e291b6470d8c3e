/*
 * Shows one employee's time balances for a single account date in a read-only grid, with buttons
 * that move the date back or forward one day. InitDialog stores the caller's values, and
 * LoadInitialDay then runs a server block that resolves the company id, checks the employee number
 * and looks up the name, and Populate queries and fills the grid. Date steps are not queried at
 * once: they go through delayTimer, so repeated clicks keep restarting the countdown and one query
 * runs after the user pauses. Populate reads the shared fields companyId, empNo and accountDate,
 * and the Load handler applies the header fields that InitDialog set.
 */
#pragma warning disable 1591

using System;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor.AccessProvider.PLSQL;
using Weltador.Elredor.Windows.Forms;
using Weltador.Elredor.Data;

namespace Weltador.Application.TimeClockServices
{

   public class dlgBalance : ElredorForm
   {
      private ElredorCommandButton elredorNext;
      private ElredorCommandButton elredorPrevious;
      private ElredorCommandButton elredorClose;
      private ElredorCommand commandNext;
      private ElredorCommand commandPrevious;
      private ElredorCommand commandClose;
      private Timer delayTimer;
      private ElredorLabel lblDate;
      private ElredorTextBox txtDate;
      private Panel panelHeader;
      private Label lblDialogName;
      private PictureBox picboxHeaderImage;
      /// <summary>
      /// The caller's employee number and company id; LoadInitialDay falls back to these when the
      /// server returns nothing usable.
      /// </summary>
      private string defaultEmployeeNo;
      private string defaultCompId;
      /// <summary>
      /// The resolved company id and employee number that every balance query binds.
      /// </summary>
      private string companyId;
      private string empNo;
      private string batch;
      private string empName;
      private DateTime accountDate;
      /// <summary>
      /// A negative header color value means use the system default color, as decided in
      /// dlgBalance_Load.
      /// </summary>
      private double panelHeaderBgCol;
      private string panelHeaderImage;
      private double panelHeaderTextCol;
      private string panelHeaderText;
      /// <summary>
      /// Paired by index with promptCollection and passed together to FillGridHeaders; the names
      /// match the column aliases of the balance query, and SetFormatting looks up the column named
      /// SUM.
      /// </summary>
      private string[] dbNameCollection = {"BALANCE_ID", "BALANCE_DESCRIPTION", "SUM", "UNIT"};
      private string[] promptCollection = {Weltador.Application.TimeClockServices.Properties.Resources.TEXT_BalanceId, Weltador.Application.TimeClockServices.Properties.Resources.TEXT_BalanceDescription, Weltador.Application.TimeClockServices.Properties.Resources.TEXT_BalanceValue, Weltador.Application.TimeClockServices.Properties.Resources.TEXT_BalanceUnit };
      /// <summary>
      /// Timer interval in milliseconds, applied by the INIT event; it replaces the designer
      /// interval of 5000 only after a successful first load.
      /// </summary>
      private int delay = 500;
      private System.Windows.Forms.DataGridView gridBalance;
      /// <summary>
      ///  Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      ///  Constructor.
      /// </summary>
      public dlgBalance()
      {
         // The header fields are empty until InitDialog runs, so InitDialog must be called before
         // the form loads.
         InitializeComponent();
      }

      /// <summary>
      /// Fill window with initial values
      /// </summary>
      /// <param name="empNo">Employee number</param>
      /// <param name="batch">Batch number</param>
      /// <param name="panelbackCol">panelHeader background color</param>
      /// <param name="panelPicture">panelHeader picked</param>
      /// <param name="txtCol">panelHeader text color</param>
      /// <param name="panelTxt">panelHeader text string</param>
      /// <param name="currentDate">Date select</param>
      public bool InitDialog(string companyId, string empNo, string batch,
                             double panelbackCol, string panelPicture,
                             double txtCol, string panelTxt, DateTime currentDate)
      {
         // Returns false when the server call fails or the first query closed the form, so the
         // caller knows not to show it.
         defaultEmployeeNo = empNo;
         defaultCompId = companyId;
         this.batch = batch;
         accountDate = currentDate;
         txtDate.Text = accountDate.ToString("yyyy-MM-dd");
         panelHeaderBgCol = panelbackCol;
         panelHeaderImage = panelPicture;
         panelHeaderTextCol = txtCol;
         panelHeaderText = panelTxt;
         return LoadInitialDay();
      }

      /// <summary>
      /// Set Window/Grid header text
      /// </summary>
      private void setWindowTitles()
      {
         // Must run after LoadInitialDay has set empNo and empName, because the title is built
         // from the resolved values.
         Text = panelHeaderText + " - " + empNo + " " + empName;
         lblDate.Text = Weltador.Application.TimeClockServices.Properties.Resources.TEXT_Date;
         gridBalance.DefaultCellStyle.Font = new Font("Tahoma", 10);
         gridBalance.ColumnHeadersDefaultCellStyle.Font = new Font("Tahoma", 10, FontStyle.Bold);
         // Captions are cleared so the next and previous buttons show only their images.
         commandNext.Caption = "";
         commandPrevious.Caption = "";
      }

      /// <summary>
      ///  Execute a command to check if employeeNo is valid, get employeeName and prompt for new date to use
      /// </summary>
      private bool LoadInitialDay()
      {
         // The block resolves the company id first and uses it in both later calls. The name
         // lookup reads the CHECKED_EMP_NO bind that was assigned just before it, so the name
         // belongs to the checked number, not to the raw input.
         string commandText = @"DECLARE
                                    dummy_ NUMBER;
                                    checked_emp_no_ VARCHAR2(20);
                                    actual_compId_  VARCHAR2(20);  
		                         BEGIN 
                                    actual_compId_  :=  Person_Company_API.Get_Company_Id(:DEFCOMPANY_ID); 
                                    :COMPANY_ID := actual_compId_;
                                    checked_emp_no_ := Employee_Routines_API.Check_Employee_No(dummy_, actual_compId_, :EMP_NO, :BATCH);
                                    :CHECKED_EMP_NO := checked_emp_no_;
                                    :EMP_NAME := Company_Pers_API.get_name(actual_compId_, :CHECKED_EMP_NO);
                                 END;";
         ElredorPLSQLSelectCommand cmdReader = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
         cmdReader.CommandText = commandText;
         // These attributes are empty until the server call fills them through the OUT binds
         // below.
         ElredorTextAttribute checked_empNo = new ElredorTextAttribute();
         ElredorTextAttribute onlyEmpName = new ElredorTextAttribute();
         ElredorTextAttribute compId = new ElredorTextAttribute();
         cmdReader.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.IN, "DEFCOMPANY_ID", new ElredorTextAttribute(defaultCompId)));
         cmdReader.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.IN, "EMP_NO", new ElredorTextAttribute(defaultEmployeeNo)));
         cmdReader.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.IN, "BATCH", new ElredorTextAttribute(batch)));
         cmdReader.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.OUT, "CHECKED_EMP_NO", checked_empNo));
         cmdReader.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.OUT, "EMP_NAME", onlyEmpName));
         cmdReader.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.OUT, "COMPANY_ID", compId));
         // Busy cursor while waiting on the server; both branches restore the default cursor.
         Cursor = Cursors.AppStarting;
         if (TimeClockGeneral.InvokeServercall(ref cmdReader))
         {
            // A null or empty checked number falls back to the caller's value, e.g. "" becomes
            // defaultEmployeeNo.
            empNo = (checked_empNo.ToString() != null) && (checked_empNo.ToString() != "") ? checked_empNo.ToString() : defaultEmployeeNo;
            // A null name becomes a single space, so the title still shows.
            empName = onlyEmpName.ToString() != null ? onlyEmpName.ToString() : " ";
            // The test is on the attribute object, so defaultCompId is used only when that
            // reference is null.
            companyId = compId != null ? compId.ToString() : defaultCompId;
            setWindowTitles();
            // The first populate builds the column headers. If the query fails, Populate closes
            // the form, which is why IsDisposed is checked next.
            Populate(true);
            if (IsDisposed)
            {
               return false;
            }
            // Sets the interval to delay (500 ms) so that later date steps query after half a
            // second.
            DialogTimerEvent("INIT", delay); // Init delay time
            Cursor = Cursors.Default;
            return true;
         }
         else
         {
            Cursor = Cursors.Default;
            return false;
         }
      }

      /// <summary>
      /// Query for data and fill in Grid. 
      /// If this is first attempt, the grid will be initiated with colums and headers and will be
      /// filled with empty rows to get same color all over the grid.
      /// </summary>
      /// <param name="init"></param>
      private void Populate(bool init)
      {
         // Sums the balance values per balance for the company, employee and date, keeping only
         // always-visible rows. to_char with the mask '99999.99' returns the sum as text with two
         // decimals, and the aliases match dbNameCollection.
         string commandText = @"SELECT ts.balance_id, tb.balance_description, to_char(sum(ts.balance_value),'99999.99') as sum, tb.unit
                                 FROM time_balance_value_sum ts,  time_balance tb 
                                 WHERE ts.balance_id = tb.balance_id AND 
                                       ts.company_id = tb.company_id AND 
                                       ts.wage_class = tb.wage_class AND
                                       ts.company_id = :COMPANY_ID AND 
                                       ts.emp_no = :EMP_NO AND 
                                       ts.account_date = :ACCOUNT_DATE AND 
                                       ts.always_visible = 'TRUE' 
                                 GROUP BY 
                                       ts.balance_id, 
                                       tb.balance_description,
                                       tb.unit
                                 ORDER BY
                                       ts.balance_id";
         ElredorPLSQLSelectCommand cmd = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
         cmd.CommandText = commandText;
         cmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.IN, "COMPANY_ID", new ElredorTextAttribute(companyId)));
         cmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.IN, "EMP_NO", new ElredorTextAttribute(empNo)));
         cmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.IN, "ACCOUNT_DATE", new ElredorDateAttribute(accountDate)));
         // Headers are built only on the first call; later calls reuse the existing columns.
         if (init)
         {
            TimeClockGeneral.FillGridHeaders(ref dbNameCollection, ref promptCollection, ref gridBalance);
         }
         Cursor = Cursors.AppStarting;
         ElredorDataTable pages;
         if (TimeClockGeneral.InvokeServerReader(ref cmd, out pages))
         {
            // A null table leaves the grid as it is, with no padding or formatting step.
            if (pages != null)
            {
               TimeClockGeneral.FillGridWithCommandData(ref pages, ref gridBalance);
               // Padding runs after the data rows are in, because the number of blank rows depends
               // on the current RowCount.
               FillGridWithEmptyRows();
               SetFormatting();
            }
            Cursor = Cursors.Default;
            // Clears any row selection so no row is shown as selected.
            gridBalance.ClearSelection();
         }
         else
         {
            // DialogResult is set to Abort before closing so the caller can tell a server failure
            // from a normal close.
            Cursor = Cursors.Default;
            // Close, can't communicate with server
            DialogResult = DialogResult.Abort;
            commandClose_Execute(null, null);

         }
      }

      private void commandClose_Execute(object sender, ElredorCommandExecuteEventArgs e)
      {
         Close();
      }

      private void commandPrevious_Execute(object sender, ElredorCommandExecuteEventArgs e)
      {
         // Moves back one day and keeps any time of day; the text box shows only the date part.
         accountDate = accountDate.Add(new TimeSpan(-1, 0, 0, 0));
         txtDate.Text = accountDate.Date.ToString("yyyy-MM-dd");
         // The query waits for the timer, so several quick clicks lead to a single query.
         startTimer();
      }

      private void commandNext_Execute(object sender, ElredorCommandExecuteEventArgs e)
      {
         // Moves forward one day and keeps any time of day; the text box shows only the date part.
         accountDate = accountDate.Add(new TimeSpan(1, 0, 0, 0));
         txtDate.Text = accountDate.Date.ToString("yyyy-MM-dd");
         startTimer();
      }

      /// <summary>
      /// Time event after delay timer expires
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void TimerDlgTimeout_Tick(object sender, EventArgs e)
      {
         // A timer expiry stops the timer and reloads the grid for the current accountDate.
         DialogTimerEvent("EXPIRED", null);
      }

      /// <summary>
      /// Start the delay timer for getting the balances for selected accountDate.
      /// </summary>
      private void startTimer()
      {
         // If a countdown is already running, RESET restarts it. For example, three clicks within
         // 500 ms give one query 500 ms after the last click.
         if (delayTimer.Enabled)
         {
            DialogTimerEvent("RESET", null);
         }
         else
         {
            DialogTimerEvent("START", null);
         }
      }

      /// <summary>
      /// Timer event
      /// </summary>
      /// <param name="Event">INIT, START, STOP, RESET, HOLD, EXPIRED</param>
      /// <param name="Params">Additional data that may be required. INIT needs a timer interval value</param>
      private void DialogTimerEvent(string Event, object Params)
      {
         // Unknown event names fall through and do nothing. INIT casts Params to int, so it needs
         // a boxed integer.
         switch (Event)
         {
            case "INIT":
               delayTimer.Interval = (int)Params;
               break;
            case "START":
               delayTimer.Enabled = true;
               delayTimer.Start();
               break;
            case "STOP":
               delayTimer.Stop();
               delayTimer.Enabled = false;
               break;
            case "RESET":
               // Stopping and then starting again restarts the countdown from the full interval.
               delayTimer.Stop();
               delayTimer.Enabled = false;
               delayTimer.Start();
               delayTimer.Enabled = true;
               break;
            case "HOLD":
               delayTimer.Stop();
               break;
            case "EXPIRED":
               // The timer stops before Populate so that each expiry runs only one query.
               delayTimer.Stop();
               delayTimer.Enabled = false;
               Populate(false);
               break;
         }
      }

      /// <summary>
      /// Handle the sorting action to be none when grid column are added 
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void gridBalance_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
      {
         // Columns cannot be sorted, so header clicks never mix the blank padding rows in among
         // the data rows.
         e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
      }

      /// <summary>
      /// Clear any row selection done
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void gridBalance_SelectionChanged(object sender, EventArgs e)
      {
         // Clearing on every change keeps the grid from ever showing a selection.
         gridBalance.ClearSelection();
      }

      /// <summary>
      /// Fill grid with empty rows to full view
      /// </summary>
      private void FillGridWithEmptyRows()
      {
         // Counts the blank rows needed to fill the grid. Example: Height 300, header 40, 5 rows
         // of 22 gives 40+110=150, and (300-150)/22 = 6 rows. Integer division drops the
         // remainder, and a negative result adds no rows.
         int rowHeight = gridBalance.RowTemplate.Height;
         int gridHeaderHeight = gridBalance.ColumnHeadersHeight + gridBalance.RowCount * rowHeight;
         int diff = (gridBalance.Height - gridHeaderHeight) / rowHeight;
         // Create and add empty rows
         object[] emptyrow = new object[gridBalance.Columns.Count];
         // Each blank row holds an empty string in every column.
         for (int i = 0; i < gridBalance.Columns.Count; i++) emptyrow[i] = "";
         for (int i = 0; i < diff; i++)
         {
            gridBalance.Rows.Add(emptyrow);
         }
      }

      /// <summary>
      /// Set Grid formatting 
      /// </summary>
      private void SetFormatting()
      {
         // Right-aligns the numeric sum text.
         gridBalance.Columns["SUM"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
         gridBalance.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
         gridBalance.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
         gridBalance.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
         gridBalance.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
         for (int i = 0; i < gridBalance.Columns.Count; i++)
         {
            // A header with spaces is shown on two lines with only its first two words, e.g. "A B
            // C" becomes "A\nB".
            if (gridBalance.Columns[i].HeaderText.Contains(" "))
            {
               string[] lines = gridBalance.Columns[i].HeaderText.Split(' ');
               gridBalance.Columns[i].HeaderText = lines[0] + "\n" + lines[1];
            }
         }
      }

      /// <summary>
      /// Event on dialog load
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void dlgBalance_Load(object sender, EventArgs e)
      {
         txtDate.Select();
         // panelHeader
         panelHeader.BackColor = panelHeaderBgCol >= 0 ? TimeClockGeneral.ConvertIntToRGBColor((int.Parse(panelHeaderBgCol.ToString()))) : SystemColors.Control;
         // An empty path means no header image. Only FileNotFoundException is caught, and the
         // picture then stays empty.
         if (panelHeaderImage != "")
         {
            try
            {
               picboxHeaderImage.Image = Image.FromFile(panelHeaderImage);
            }
            catch (System.IO.FileNotFoundException)
            {
               ; // continue without image
            }
         }
         // A negative text color value uses SystemColors.ControlText.
         lblDialogName.ForeColor = panelHeaderTextCol >= 0 ? TimeClockGeneral.ConvertIntToRGBColor((int.Parse(panelHeaderTextCol.ToString()))) : SystemColors.ControlText;
         lblDialogName.Text = panelHeaderText;
         // The dialog colors come from shared TimeClockGeneral settings.
         BackColor = TimeClockGeneral.dialogBackColor;
         lblDate.ForeColor = TimeClockGeneral.dialogTextColor;
      }

      /// <summary>
      ///  Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         // components owns the timer and the commands, so disposing it releases them along with
         // the form.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      /// <summary>
      ///  Required method for Designer support - do not modify
      ///  the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgBalance));
         this.gridBalance = new System.Windows.Forms.DataGridView();
         this.elredorNext = new Weltador.Elredor.Windows.Forms.ElredorCommandButton();
         this.commandNext = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.elredorPrevious = new Weltador.Elredor.Windows.Forms.ElredorCommandButton();
         this.commandPrevious = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.elredorClose = new Weltador.Elredor.Windows.Forms.ElredorCommandButton();
         this.commandClose = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.delayTimer = new System.Windows.Forms.Timer(this.components);
         this.txtDate = new Weltador.Elredor.Windows.Forms.ElredorTextBox();
         this.lblDate = new Weltador.Elredor.Windows.Forms.ElredorLabel();
         this.panelHeader = new System.Windows.Forms.Panel();
         this.lblDialogName = new System.Windows.Forms.Label();
         this.picboxHeaderImage = new System.Windows.Forms.PictureBox();
         ((System.ComponentModel.ISupportInitialize)(this.gridBalance)).BeginInit();
         this.panelHeader.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.picboxHeaderImage)).BeginInit();
         this.SuspendLayout();
         // 
         // CommandManager.Commands
         // 
         this.CommandManager.Commands.Add(this.commandNext);
         this.CommandManager.Commands.Add(this.commandPrevious);
         this.CommandManager.Commands.Add(this.commandClose);
         // 
         // CommandManager.Components
         // 
         this.CommandManager.Components.Add(this.elredorNext);
         this.CommandManager.Components.Add(this.elredorPrevious);
         this.CommandManager.Components.Add(this.elredorClose);
         // 
         // gridBalance
         // 
         this.gridBalance.AllowUserToAddRows = false;
         this.gridBalance.AllowUserToDeleteRows = false;
         this.gridBalance.AllowUserToResizeRows = false;
         this.gridBalance.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
         this.gridBalance.BackgroundColor = System.Drawing.SystemColors.Window;
         dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
         dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
         dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
         dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
         dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
         dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
         this.gridBalance.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
         this.gridBalance.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
         dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
         dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
         dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Window;
         dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
         dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
         this.gridBalance.DefaultCellStyle = dataGridViewCellStyle2;
         resources.ApplyResources(this.gridBalance, "gridBalance");
         this.gridBalance.Name = "gridBalance";
         this.gridBalance.ReadOnly = true;
         this.gridBalance.RowHeadersVisible = false;
         this.gridBalance.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
         this.gridBalance.StandardTab = true;
         this.gridBalance.TabStop = false;
         this.gridBalance.ColumnAdded += new System.Windows.Forms.DataGridViewColumnEventHandler(this.gridBalance_ColumnAdded);
         this.gridBalance.SelectionChanged += new System.EventHandler(this.gridBalance_SelectionChanged);
         // 
         // elredorNext
         // 
         this.elredorNext.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
         this.elredorNext.Command = this.commandNext;
         resources.ApplyResources(this.elredorNext, "elredorNext");
         this.elredorNext.Image = global::Weltador.Application.TimeClockServices.Properties.Resources.Right_b;
         this.elredorNext.Name = "elredorNext";
         this.elredorNext.UseVisualStyleBackColor = false;
         // 
         // commandNext
         // 
         resources.ApplyResources(this.commandNext, "commandNext");
         this.commandNext.Name = "commandNext";
         this.commandNext.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandNext_Execute);
         // 
         // elredorPrevious
         // 
         this.elredorPrevious.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
         this.elredorPrevious.Command = this.commandPrevious;
         resources.ApplyResources(this.elredorPrevious, "elredorPrevious");
         this.elredorPrevious.Image = global::Weltador.Application.TimeClockServices.Properties.Resources.Left_b;
         this.elredorPrevious.Name = "elredorPrevious";
         this.elredorPrevious.UseVisualStyleBackColor = false;
         // 
         // commandPrevious
         // 
         resources.ApplyResources(this.commandPrevious, "commandPrevious");
         this.commandPrevious.Name = "commandPrevious";
         this.commandPrevious.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandPrevious_Execute);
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
         this.commandClose.Name = "commandClose";
         this.commandClose.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandClose_Execute);
         // 
         // delayTimer
         // 
         this.delayTimer.Interval = 5000;
         this.delayTimer.Tick += new System.EventHandler(this.TimerDlgTimeout_Tick);
         // 
         // txtDate
         // 
         this.txtDate.BackColor = System.Drawing.Color.White;
         resources.ApplyResources(this.txtDate, "txtDate");
         this.txtDate.ForeColor = System.Drawing.Color.Black;
         this.txtDate.Name = "txtDate";
         // 
         // lblDate
         // 
         this.lblDate.AutoHandleUpdatable = true;
         resources.ApplyResources(this.lblDate, "lblDate");
         this.lblDate.Name = "lblDate";
         this.lblDate.Updatable = false;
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
         // dlgBalance
         // 
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
         this.CancelButton = this.elredorClose;
         resources.ApplyResources(this, "$this");
         this.Controls.Add(this.panelHeader);
         this.Controls.Add(this.txtDate);
         this.Controls.Add(this.elredorClose);
         this.Controls.Add(this.elredorPrevious);
         this.Controls.Add(this.elredorNext);
         this.Controls.Add(this.gridBalance);
         this.Controls.Add(this.lblDate);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "dlgBalance";
         this.ShowIcon = false;
         this.UseThemes = true;
         this.Load += new System.EventHandler(this.dlgBalance_Load);
         ((System.ComponentModel.ISupportInitialize)(this.gridBalance)).EndInit();
         this.panelHeader.ResumeLayout(false);
         this.panelHeader.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.picboxHeaderImage)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion

   }
}
