/*
 * Shows one employee's absence limits in a read-only grid. InitDialog stores the employee, the
 * default company and the header styling, then LoadInitially asks the server for the actual
 * company id and the employee name, sets the window title and calls Populate. Populate queries
 * each absence type's used and remaining amounts, writes them into the grid and pads the grid with
 * blank rows. The Load handler reads panelHeaderText and the other header fields, so InitDialog
 * has to run before the form is shown. Selection is cleared on every change, and columns cannot be
 * sorted.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Weltador.Elredor.Data;
using Weltador.Elredor.Windows.Forms;
using Weltador.Elredor.Core;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.PLSQL;
using Weltador.Application.TimeClockServices.Properties;

namespace Weltador.Application.TimeClockServices
{
	/// <summary>
	/// Dialog showing the absence limits of an employee.
	/// </summary>
  public class dlgAbsenceLimits : ElredorForm 
	{
    // Default keys
    private string defaultCompId;

    private string companyId;
    private string empNo;
    private string empName;

    /// <summary>
    /// Passed with promptCollection to TimeClockGeneral.FillGridHeaders in Populate; their order
    /// should follow the order of the SELECT columns.
    /// </summary>
    private string[] dbNameCollection = new string[] {"TYPE",
                                                      "DESC",
                                                      "USED DAYS",
                                                      "USED HOURS",
                                                      "UNUSED HOURS",
                                                      "UNUSED DAYS"};

    private string[] promptCollection = new string[] {Properties.Resources.TEXT_AbsenceTypeID,
                                                      Properties.Resources.TEXT_AbsenceTypeDesc,
                                                      Properties.Resources.TEXT_AbsenceUsedDays,
                                                      Properties.Resources.TEXT_AbsenceUsedHours,
                                                      Properties.Resources.TEXT_AbsenceUnusedDays,
                                                      Properties.Resources.TEXT_AbsenceUnusedHours};

    // To fill the title section
    private double panelHeaderBgCol; 
    private string panelHeaderImage;
    private double panelHeaderTextCol;
    private string panelHeaderText;
    private Panel panelHeader;
    private Label lblDialogName;
    private PictureBox picboxHeaderImage;

    private DataGridView gridAbsLimits;
    private Weltador.Elredor.Windows.Forms.ElredorCommandButton elredorClose;
    private Weltador.Elredor.Windows.Forms.ElredorCommand commandClose;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

		public dlgAbsenceLimits()
		{
      InitializeComponent();
		}


    /// <summary>
		/// Init the events and load initial values necessary for this dialog
		/// </summary>
		public bool InitDialog(string companyId, string empNo, double panelbackCol, string panelPicture, double txtCol, string panelTxt)
    {
      this.empNo = empNo;

      // Only the input company; LoadInitially resolves the company actually used in queries into
      // companyId.
      defaultCompId = companyId;

      panelHeaderBgCol = panelbackCol;
      panelHeaderImage = panelPicture;
      panelHeaderTextCol = txtCol;
      panelHeaderText = panelTxt;
                  
      // Returns false when the server call fails, so the caller can decide not to show the dialog.
      return LoadInitially();
    }

    private void setWindowTitles()
    {
       // Depends on empName, so it is only called after LoadInitially has read the name.
       this.Text =  panelHeaderText + " - " + empNo + " " + empName;
       this.gridAbsLimits.DefaultCellStyle.Font =  new Font("Tahoma", 10f);
       this.gridAbsLimits.ColumnHeadersDefaultCellStyle.Font = new Font("Tahoma", 10f, FontStyle.Bold);
    }

    private bool LoadInitially()
    {
      // Maps the given company to the person's actual company first and reads the name within that
      // company; both results come back through the out binds COMPANY_ID and EMP_NAME.
      string	plsql = @"DECLARE
                                    actual_compId_  VARCHAR2(20);  
                                 BEGIN 
                                    actual_compId_  :=  Person_Company_API.Get_Company_Id(:DEFCOMPANY_ID); 
                                    :COMPANY_ID := actual_compId_;
                                    :EMP_NAME := Company_Pers_API.get_name(actual_compId_, :EMP_NO);
                                 END;";

      ElredorPLSQLSelectCommand cmdLoadInitially = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
      cmdLoadInitially.CommandText = plsql;

      ElredorTextAttribute attrEmpName = new ElredorTextAttribute();
      ElredorTextAttribute attrCompanyId = new ElredorTextAttribute();

      // Each bind name must match a :placeholder in the PL/SQL text above.
      cmdLoadInitially.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, "DEFCOMPANY_ID", new ElredorTextAttribute(defaultCompId)));
      cmdLoadInitially.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, "EMP_NO", new ElredorTextAttribute(empNo)));
      cmdLoadInitially.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "EMP_NAME", attrEmpName));
      cmdLoadInitially.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Out, "COMPANY_ID", attrCompanyId));
				
			// The busy cursor is reset on both the success path and the failure path below.
			this.Cursor = System.Windows.Forms.Cursors.AppStarting;
						
      if(TimeClockGeneral.InvokeServercall(ref cmdLoadInitially))
      {
        // A single space is used as the fallback name, so the title still has a separator after
        // empNo.
        empName = attrEmpName.ToString() == null ? " " : attrEmpName.ToString();

        companyId = attrCompanyId == null ? defaultCompId : attrCompanyId.ToString();
        
        // Populate binds companyId, so it has to come after companyId is assigned.
        setWindowTitles();
        Populate();
				this.Cursor = System.Windows.Forms.Cursors.Default;
        return true;
      }
      else
      {
				this.Cursor = System.Windows.Forms.Cursors.Default;
        return false;
      }
    } // LoadInitially()
        

    private void Populate()
    {   
      // The last two columns are computed on the server as limit minus used, giving the unused
      // days and hours.
      string sql =   @"   SELECT ab.absence_type_id, ab.absence_type_name, lun.days_used, lun.hours_used, 
                                           lun.abs_prop_days_limit-lun.days_used, lun.abs_prop_hours_limit - lun.hours_used 
                                    FROM   ABSENCE_TYPE ab, ABSENCE_LIMIT_TIMCLO_UNUSED lun 
                                    WHERE  ab.company_id = lun.company_id AND 
                                           ab.absence_type_id = lun.absence_type_id AND 
                                           ab.company_id = :COMPANY_ID AND 
                                           lun.emp_no = :EMP_NO";

      ElredorPLSQLSelectCommand absSheetCmd  = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
                  
      absSheetCmd.CommandText = sql;			      

      absSheetCmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, "COMPANY_ID", new ElredorTextAttribute(companyId)));
      absSheetCmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.In, "EMP_NO", new ElredorTextAttribute(empNo)));

      // Headers are created before the query runs, so the columns exist even when no rows come
      // back.
      TimeClockGeneral.FillGridHeaders(ref dbNameCollection, ref promptCollection, ref gridAbsLimits);

      this.Cursor = System.Windows.Forms.Cursors.AppStarting;

      ElredorDataTable dataRows;
      if(TimeClockGeneral.InvokeServerReader(ref absSheetCmd, out dataRows))
      {
        if(dataRows != null)
        {
          // A null table on a successful read skips both filling and padding, leaving only the
          // headers.
          TimeClockGeneral.FillGridWithCommandData(ref dataRows, ref gridAbsLimits);
          FillGridWithEmptyRows();

          this.Cursor = System.Windows.Forms.Cursors.Default;
        }
      }
      else
      {
        this.Cursor = System.Windows.Forms.Cursors.Default;
        // On a failed read the dialog closes itself with Abort, so the caller can tell this apart
        // from the Close button's Cancel.
        this.DialogResult = DialogResult.Abort;
        this.Close();
      }

      // Removes the default highlight that the grid puts on its first row after filling.
      gridAbsLimits.ClearSelection();
    } // Populate()

    private void FillGridWithEmptyRows()
    {
      int templateRowHt = gridAbsLimits.RowTemplate.Height;
      // Header height is counted three times as a margin. Example: header 20, row 22, 3 data rows,
      // grid height 200 gives 60 + 66 = 126, and (200 - 126) / 22 = 3 by integer division.
      int actualHeightIncludingColHeader = (gridAbsLimits.ColumnHeadersHeight * 3) + (templateRowHt * (gridAbsLimits.RowCount));
      int numberOfRowsNeeded = (gridAbsLimits.Height - actualHeightIncludingColHeader) / templateRowHt;

      object[] defaultRow = new object[gridAbsLimits.Columns.Count];

      for(int i = 0; i < gridAbsLimits.Columns.Count; i++)
        defaultRow[i] = "";

      // Adds one row more than computed, so 4 in the example above; if the grid is already full
      // and the count is -1 or less, no rows are added.
      for(int rowCount = 0; rowCount < numberOfRowsNeeded+1; rowCount++)
      {
        // The same array of empty strings is passed for every row, so each padding row shows blank
        // cells in all columns.
        gridAbsLimits.Rows.Add(defaultRow);
      }
    }

    #region WINFORM_Events

		private void dlgAbsenceLimits_Load(object sender, System.EventArgs e)
		{
      // A negative value means the system default color; otherwise the double is parsed back to an
      // int before it is converted to a color.
      panelHeader.BackColor    = (panelHeaderBgCol >= 0)? TimeClockGeneral.ConvertIntToRGBColor(int.Parse(panelHeaderBgCol.ToString())): SystemColors.Control;
			
      // An empty path skips loading, and a missing file is ignored, which leaves the picture box
      // as the designer set it.
      if(panelHeaderImage != "")
      {
        try
        {
          picboxHeaderImage.Image = System.Drawing.Image.FromFile(panelHeaderImage);
        }
        catch(FileNotFoundException)
        {}
      }

      lblDialogName.ForeColor    = (panelHeaderTextCol >= 0)? TimeClockGeneral.ConvertIntToRGBColor(int.Parse(panelHeaderTextCol.ToString())): SystemColors.ControlText;
      lblDialogName.Text = panelHeaderText.Trim();

      this.BackColor = TimeClockGeneral.dialogBackColor;
		}

    private void gridAbsLimits_SelectionChanged(object sender, EventArgs e)
    {
      // Clearing on every change keeps the grid from ever showing a selected row, because the grid
      // only displays data.
      gridAbsLimits.ClearSelection();
    }


    private void gridAbsLimits_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
    {
	  // Applies to every added column, including those created by FillGridHeaders, so a header
	  // click cannot reorder the data rows and the blank padding rows.
	  e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
    }

    private void commandClose_Execute(object sender, Weltador.Elredor.Windows.Forms.ElredorCommandExecuteEventArgs e)
    {
      // The button also carries DialogResult Cancel and is the form's CancelButton, so Escape ends
      // the dialog the same way.
      this.Close();
    }    
    #endregion
        
    #region Windows Form Designer generated code
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // Managed components are only disposed on an explicit Dispose, not on finalization.
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgAbsenceLimits));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.lblDialogName = new System.Windows.Forms.Label();
            this.picboxHeaderImage = new System.Windows.Forms.PictureBox();
            this.gridAbsLimits = new System.Windows.Forms.DataGridView();
            this.elredorClose = new Weltador.Elredor.Windows.Forms.ElredorCommandButton();
            this.commandClose = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picboxHeaderImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAbsLimits)).BeginInit();
            this.SuspendLayout();
            // 
            // CommandManager
            // 
            this.CommandManager.Components.Add(this.elredorClose);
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
            // gridAbsLimits
            // 
            this.gridAbsLimits.AllowUserToAddRows = false;
            this.gridAbsLimits.AllowUserToDeleteRows = false;
            this.gridAbsLimits.AllowUserToResizeRows = false;
            this.gridAbsLimits.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridAbsLimits.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridAbsLimits.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridAbsLimits.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridAbsLimits.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.gridAbsLimits, "gridAbsLimits");
            this.gridAbsLimits.Name = "gridAbsLimits";
            this.gridAbsLimits.ReadOnly = true;
            this.gridAbsLimits.RowHeadersVisible = false;
            this.gridAbsLimits.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridAbsLimits.StandardTab = true;
            this.gridAbsLimits.TabStop = false;
            this.gridAbsLimits.ColumnAdded += new System.Windows.Forms.DataGridViewColumnEventHandler(this.gridAbsLimits_ColumnAdded);
            this.gridAbsLimits.SelectionChanged += new System.EventHandler(this.gridAbsLimits_SelectionChanged);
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
            // dlgAbsenceLimits
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.elredorClose;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.elredorClose);
            this.Controls.Add(this.gridAbsLimits);
            this.Controls.Add(this.panelHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgAbsenceLimits";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.dlgAbsenceLimits_Load);
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picboxHeaderImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAbsLimits)).EndInit();
            this.ResumeLayout(false);
        }
    #endregion

    }
}
