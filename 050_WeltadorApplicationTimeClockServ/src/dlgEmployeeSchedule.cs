/*
 * Shows an employee's weekly schedule in a read-only grid and lets the user step through it one
 * week at a time. InitDialog stores the caller's values and runs the first server load, which
 * resolves the company, the week start date and the employee name, and then fills the grid. The
 * Next and Previous commands move fromDate by seven days, show the new week number at once and
 * start a short delay timer. Only when that timer fires is the server-side schedule rebuilt for
 * fromDate and the grid refilled, so fast repeated clicks cause one reload.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.PLSQL;
using Weltador.Elredor.Data;
using Weltador.Elredor.Windows.Forms;

using System.IO; // For loading the bitmap (FileNotFoundException)

namespace Weltador.Application.TimeClockServices
{
   public partial class dlgEmployeeSchedule : ElredorForm
   {
      #region Constructor
      public dlgEmployeeSchedule()
      {
         InitializeComponent();
      }

      #endregion      

      /// <summary>
      /// Returns false if the initial server call fails. The Load handler reads the header fields
      /// set here, so call this before the form is shown.
      /// </summary>
      public bool InitDialog(string companyId, string empNo, double panelbackCol, string panelPicture, double txtCol, string panelTxt, DateTime currentDate)
      {
         employeeNo = empNo;
         defaultCompId = companyId;
         accountDate = currentDate;
         panelHeaderBgCol = panelbackCol;
         panelHeaderImage = panelPicture;
         panelHeaderTextCol = txtCol;
         panelHeaderText = panelTxt;

         return LoadInitialWeek();
      }

      private void TimerDlgTimeout_Tick(object sender, EventArgs e)
      {
         DialogTimerEvent("EXPIRED", null);  // The timer expired event       
      }

      /// <summary>
      /// Params is read only by INIT and is cast to int there, so it must be a boxed int. Every
      /// other event passes null.
      /// </summary>
      private void DialogTimerEvent(string Event, Object Params)
      {
         switch (Event)
         {
            case "INIT":
               {
                  // LoadInitialWeek sends 500 here, which replaces the 5000 ms interval set in
                  // InitializeComponent.
                  delayTimer.Interval = (int)Params;
               } break;
            case "START":
               {
                  delayTimer.Enabled = true;
                  delayTimer.Start();
               } break;
            case "STOP":
               {
                  delayTimer.Stop();
                  delayTimer.Enabled = false;
               } break;
            case "RESET":
               {
                  // Stopping and then starting again restarts the countdown, so the full interval
                  // is counted from the latest click.
                  delayTimer.Stop();
                  delayTimer.Enabled = false;
                  delayTimer.Start();
                  delayTimer.Enabled = true;
               } break;
            case "HOLD":
               {
                  delayTimer.Stop();
               } break;
            case "EXPIRED":
               {
                  // The timer is stopped first, so each burst of clicks causes one reload. The
                  // rows are reloaded without rebuilding the headers.
                  delayTimer.Stop();
                  delayTimer.Enabled = false;
                  createTempSchedule();
                  Populate(false);
               } break;
         }
      }

      /// <summary>
      /// Debounces navigation. For example, three Next clicks within 0.5 s each restart the timer,
      /// so only the week reached by the third click is loaded.
      /// </summary>
      private void startTimer()
      {
         if (delayTimer.Enabled)
         {
            DialogTimerEvent("RESET", null);
         }
         else
         {
            DialogTimerEvent("START", null);
         }
      }

      #region Event handlers

      //================================================
      // Event handler: Make columns not sortable
      //================================================
      private void scheduleGrid_ColumnAdded(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
      {
         e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
      }

      //================================================
      // Event handler: Keep cells unselected.
      //================================================
      private void scheduleGrid_SelectionChanged(object sender, EventArgs e)
      {
         gridSchedule.ClearSelection();
      }
      //================================================
      // Method: Fill blank portion of grid with blank row(as many rows as possible)
      //================================================
      private void FillGridWithEmptyRows()
      {
         // Example: a grid height of 300, a header height of 24, rows of 22 and 5 data rows give
         // sizeLeft 134 and newRows 166/22 = 7. The loop then adds 8 blank rows.
         int rowHeight = gridSchedule.RowTemplate.Height;   // height of row
         int columnHeight = gridSchedule.ColumnHeadersHeight;  // height of column  
         // the space used after inserting all data coming from the database
         int sizeLeft = columnHeight + (rowHeight * gridSchedule.RowCount);
         // the number of empty rows that fit in the remaining space
         int newRows = (gridSchedule.Height - sizeLeft) / rowHeight;

         
         object[] row = new object[gridSchedule.Columns.Count];
         // Each padding cell holds an empty string, so the added rows show as blank.
         for (int i = 0; i < gridSchedule.Columns.Count; i++) row[i] = "";

         // The loop runs newRows + 1 times, so at least one row is added. If the data already
         // overflows the grid, integer division truncates toward zero; for example, -10/22 = 0.
         for (int i = 0; i < newRows + 1; i++)
         {
            gridSchedule.Rows.Add(row);
         }
         
      }
      //================================================
      // Event handler: Load iamge from a path
      //===============================================

      private void dlgEmployeeSchedule_Load(object sender, EventArgs e)
      {
         // Select a text box.
         this.txtWeek.Select();

         // Header panel - background settings
         panelHeader.BackColor = (panelHeaderBgCol >= 0 ? TimeClockGeneral.ConvertIntToRGBColor(int.Parse(panelHeaderBgCol.ToString())) : SystemColors.Control);

         // Header panel - Image settings
         if (panelHeaderImage != "")
         {
            // Only FileNotFoundException is caught. When it occurs, the header keeps no image and
            // any other load error still propagates.
            try
            {
               picboxHeaderImage.Image = System.Drawing.Image.FromFile(panelHeaderImage);
            }
            catch (FileNotFoundException)
            {
               // do not set image
            }
         }

         // Header panel - text settings
         lblDialogName.ForeColor = (panelHeaderTextCol >= 0 ? TimeClockGeneral.ConvertIntToRGBColor(int.Parse(panelHeaderTextCol.ToString())) : SystemColors.ControlText);
         lblDialogName.Text = panelHeaderText.Trim();

         // The dialog colours come from the shared TimeClockGeneral settings and not from the
         // InitDialog arguments.
         this.BackColor = TimeClockGeneral.dialogBackColor;
         lblWeek.ForeColor = TimeClockGeneral.dialogTextColor;
      }

      private void SetFormatting()
      {
         // Runs after the data is loaded and turns on wrapping and all-cell row sizing, replacing
         // the no-wrap default set in InitializeComponent.
         gridSchedule.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
         gridSchedule.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
         gridSchedule.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
      }

      
      ///<summary>
      ///Get the next week no and starting date.
      ///</summary>
      private void commandNext_Execute(object sender, ElredorCommandExecuteEventArgs e)
      {
         // getWeekNo calls the server for the new week, and on failure it closes the dialog with
         // DialogResult.Abort.
         fromDate = fromDate.Add(new TimeSpan(7, 0, 0, 0));        
         txtWeek.Text = getWeekNo(companyId, employeeNo, fromDate);
         // The grid still shows the old week until the timer expires.
         startTimer();
      }
      //================================================
      // Event handler: Previous week button click event
      //================================================
      private void commandPrevious_Execute(object sender, ElredorCommandExecuteEventArgs e)
      {
         // This mirrors Next: it moves back exactly seven days and defers the reload through the
         // same timer.
         fromDate = fromDate.Add(new TimeSpan(-7, 0, 0, 0));     
         txtWeek.Text = getWeekNo(companyId, employeeNo, fromDate);
         startTimer();
      }      
      #endregion
   }
}
