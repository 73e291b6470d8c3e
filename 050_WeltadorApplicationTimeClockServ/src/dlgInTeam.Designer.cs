namespace Weltador.Application.TimeClockServices
{
   using Weltador.Elredor.Windows.Forms;

   /// <summary>
   /// Partial class
   /// </summary>
   public partial class dlgInTeam : ElredorForm
   {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgInTeam));
         this.lblInTime = new Weltador.Elredor.Windows.Forms.ElredorLabel();
         this.elredorOk = new Weltador.Elredor.Windows.Forms.ElredorCommandButton();
         this.commandOK = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.elredorCancel = new Weltador.Elredor.Windows.Forms.ElredorCommandButton();
         this.commandCancel = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.elredorList = new Weltador.Elredor.Windows.Forms.ElredorCommandButton();
         this.commandList = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.panelHeader = new System.Windows.Forms.Panel();
         this.lblDialogName = new System.Windows.Forms.Label();
         this.picboxHeaderImage = new System.Windows.Forms.PictureBox();
         this.grpboxInTeam = new System.Windows.Forms.GroupBox();
         this.txtTeamName = new Weltador.Elredor.Windows.Forms.ElredorTextBox();
         this.txtTeam = new Weltador.Elredor.Windows.Forms.ElredorTextBox();
         this.txtEmpName = new Weltador.Elredor.Windows.Forms.ElredorTextBox();
         this.txtEmployee = new Weltador.Elredor.Windows.Forms.ElredorTextBox();
         this.lblTeam = new Weltador.Elredor.Windows.Forms.ElredorLabel();
         this.lblEmployee = new Weltador.Elredor.Windows.Forms.ElredorLabel();
         this.grpTeamMembers = new System.Windows.Forms.GroupBox();
         this.gridTeamMembers = new System.Windows.Forms.DataGridView();
         this.grpCurrentTeamActivities = new System.Windows.Forms.GroupBox();
         this.gridTeamActivities = new System.Windows.Forms.DataGridView();
         this.txtInTime = new Weltador.Elredor.Windows.Forms.ElredorTextBox();
         this.timerPopulate = new System.Windows.Forms.Timer(this.components);
         this.panelHeader.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.picboxHeaderImage)).BeginInit();
         this.grpboxInTeam.SuspendLayout();
         this.grpTeamMembers.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.gridTeamMembers)).BeginInit();
         this.grpCurrentTeamActivities.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.gridTeamActivities)).BeginInit();
         this.SuspendLayout();
         // 
         // CommandManager
         // 
         this.CommandManager.Commands.Add(this.commandOK);
         this.CommandManager.Commands.Add(this.commandCancel);
         this.CommandManager.Commands.Add(this.commandList);
         this.CommandManager.Components.Add(this.elredorOk);
         this.CommandManager.Components.Add(this.elredorCancel);
         this.CommandManager.Components.Add(this.elredorList);
         // 
         // lblInTime
         // 
         this.lblInTime.AutoHandleUpdatable = true;
         resources.ApplyResources(this.lblInTime, "lblInTime");
         this.lblInTime.Name = "lblInTime";
         this.lblInTime.Updatable = false;
         // 
         // elredorOk
         // 
         this.elredorOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
         this.elredorOk.Command = this.commandOK;
         resources.ApplyResources(this.elredorOk, "elredorOk");
         this.elredorOk.Name = "elredorOk";
         this.elredorOk.UseVisualStyleBackColor = false;
         // 
         // commandOK
         // 
         resources.ApplyResources(this.commandOK, "commandOK");
         this.commandOK.Name = "commandOK";
         this.commandOK.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandOK_Execute);
         this.commandOK.Inquire += new Weltador.Elredor.Windows.Forms.ElredorCommandInquireHandler(this.commandOK_Inquire);
         // 
         // elredorCancel
         // 
         this.elredorCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
         this.elredorCancel.Command = this.commandCancel;
         this.elredorCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         resources.ApplyResources(this.elredorCancel, "elredorCancel");
         this.elredorCancel.Name = "elredorCancel";
         this.elredorCancel.UseVisualStyleBackColor = false;
         // 
         // commandCancel
         // 
         resources.ApplyResources(this.commandCancel, "commandCancel");
         this.commandCancel.Name = "commandCancel";
         this.commandCancel.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandCancel_Execute);
         // 
         // elredorList
         // 
         this.elredorList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
         this.elredorList.Command = this.commandList;
         resources.ApplyResources(this.elredorList, "elredorList");
         this.elredorList.Name = "elredorList";
         this.elredorList.UseVisualStyleBackColor = false;
         // 
         // commandList
         // 
         resources.ApplyResources(this.commandList, "commandList");
         this.commandList.Name = "commandList";
         this.commandList.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandList_Execute);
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
         // grpboxInTeam
         // 
         this.grpboxInTeam.Controls.Add(this.txtTeamName);
         this.grpboxInTeam.Controls.Add(this.txtTeam);
         this.grpboxInTeam.Controls.Add(this.txtEmpName);
         this.grpboxInTeam.Controls.Add(this.txtEmployee);
         this.grpboxInTeam.Controls.Add(this.lblTeam);
         this.grpboxInTeam.Controls.Add(this.lblEmployee);
         resources.ApplyResources(this.grpboxInTeam, "grpboxInTeam");
         this.grpboxInTeam.Name = "grpboxInTeam";
         this.grpboxInTeam.TabStop = false;
         // 
         // txtTeamName
         // 
         this.txtTeamName.BackColor = System.Drawing.Color.White;
         resources.ApplyResources(this.txtTeamName, "txtTeamName");
         this.txtTeamName.Name = "txtTeamName";
         // 
         // txtTeam
         // 
         this.txtTeam.BackColor = System.Drawing.Color.White;
         resources.ApplyResources(this.txtTeam, "txtTeam");
         this.txtTeam.Name = "txtTeam";
         this.txtTeam.Enter += new System.EventHandler(this.txtTeam_Enter);
         this.txtTeam.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtTeam_KeyUp);
         this.txtTeam.Leave += new System.EventHandler(this.txtTeam_Leave);
         this.txtTeam.Validated += new System.EventHandler(this.txtTeam_Validated);
         // 
         // txtEmpName
         // 
         this.txtEmpName.BackColor = System.Drawing.Color.White;
         resources.ApplyResources(this.txtEmpName, "txtEmpName");
         this.txtEmpName.Name = "txtEmpName";
         // 
         // txtEmployee
         // 
         this.txtEmployee.BackColor = System.Drawing.Color.White;
         resources.ApplyResources(this.txtEmployee, "txtEmployee");
         this.txtEmployee.Name = "txtEmployee";
         // 
         // lblTeam
         // 
         this.lblTeam.AutoHandleUpdatable = true;
         resources.ApplyResources(this.lblTeam, "lblTeam");
         this.lblTeam.Name = "lblTeam";
         this.lblTeam.Updatable = false;
         // 
         // lblEmployee
         // 
         this.lblEmployee.AutoHandleUpdatable = true;
         resources.ApplyResources(this.lblEmployee, "lblEmployee");
         this.lblEmployee.Name = "lblEmployee";
         this.lblEmployee.Updatable = false;
         // 
         // grpTeamMembers
         // 
         this.grpTeamMembers.Controls.Add(this.gridTeamMembers);
         resources.ApplyResources(this.grpTeamMembers, "grpTeamMembers");
         this.grpTeamMembers.Name = "grpTeamMembers";
         this.grpTeamMembers.TabStop = false;
         // 
         // gridTeamMembers
         // 
         this.gridTeamMembers.AllowUserToAddRows = false;
         this.gridTeamMembers.AllowUserToDeleteRows = false;
         this.gridTeamMembers.AllowUserToResizeRows = false;
         this.gridTeamMembers.BackgroundColor = System.Drawing.Color.White;
         this.gridTeamMembers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this.gridTeamMembers.Cursor = System.Windows.Forms.Cursors.Default;
         resources.ApplyResources(this.gridTeamMembers, "gridTeamMembers");
         this.gridTeamMembers.MultiSelect = false;
         this.gridTeamMembers.Name = "gridTeamMembers";
         this.gridTeamMembers.ReadOnly = true;
         this.gridTeamMembers.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
         this.gridTeamMembers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
         // 
         // grpCurrentTeamActivities
         // 
         this.grpCurrentTeamActivities.Controls.Add(this.gridTeamActivities);
         resources.ApplyResources(this.grpCurrentTeamActivities, "grpCurrentTeamActivities");
         this.grpCurrentTeamActivities.Name = "grpCurrentTeamActivities";
         this.grpCurrentTeamActivities.TabStop = false;
         // 
         // gridTeamActivities
         // 
         this.gridTeamActivities.AllowUserToAddRows = false;
         this.gridTeamActivities.AllowUserToDeleteRows = false;
         this.gridTeamActivities.AllowUserToResizeRows = false;
         this.gridTeamActivities.BackgroundColor = System.Drawing.Color.White;
         this.gridTeamActivities.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this.gridTeamActivities.Cursor = System.Windows.Forms.Cursors.Default;
         resources.ApplyResources(this.gridTeamActivities, "gridTeamActivities");
         this.gridTeamActivities.MultiSelect = false;
         this.gridTeamActivities.Name = "gridTeamActivities";
         this.gridTeamActivities.ReadOnly = true;
         this.gridTeamActivities.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
         this.gridTeamActivities.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
         // 
         // txtInTime
         // 
         this.txtInTime.BackColor = System.Drawing.Color.White;
         resources.ApplyResources(this.txtInTime, "txtInTime");
         this.txtInTime.Name = "txtInTime";
         // 
         // timerPopulate
         // 
         this.timerPopulate.Interval = 1000;
         this.timerPopulate.Tick += new System.EventHandler(this.timerPopulate_Tick);
         // 
         // dlgInTeam
         // 
         this.AcceptButton = this.elredorOk;
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
         this.BackColor = System.Drawing.SystemColors.ControlLightLight;
         this.CancelButton = this.elredorCancel;
         resources.ApplyResources(this, "$this");
         this.Controls.Add(this.txtInTime);
         this.Controls.Add(this.grpCurrentTeamActivities);
         this.Controls.Add(this.grpboxInTeam);
         this.Controls.Add(this.panelHeader);
         this.Controls.Add(this.elredorCancel);
         this.Controls.Add(this.elredorList);
         this.Controls.Add(this.elredorOk);
         this.Controls.Add(this.lblInTime);
         this.Controls.Add(this.grpTeamMembers);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "dlgInTeam";
         this.Load += new System.EventHandler(this.dlgInTeam_Load);
         this.panelHeader.ResumeLayout(false);
         this.panelHeader.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.picboxHeaderImage)).EndInit();
         this.grpboxInTeam.ResumeLayout(false);
         this.grpboxInTeam.PerformLayout();
         this.grpTeamMembers.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.gridTeamMembers)).EndInit();
         this.grpCurrentTeamActivities.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.gridTeamActivities)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion

      #region Fields

      private ElredorLabel lblInTime;
      private ElredorCommandButton elredorOk;
      private ElredorCommandButton elredorCancel;
      private ElredorCommandButton elredorList;
      private ElredorCommand commandOK;
      private ElredorCommand commandCancel;
      private ElredorCommand commandList;
      private System.Windows.Forms.Panel panelHeader;
      private System.Windows.Forms.Label lblDialogName;
      private System.Windows.Forms.PictureBox picboxHeaderImage;
      private System.Windows.Forms.GroupBox grpboxInTeam;
      private ElredorLabel lblTeam;
      private ElredorLabel lblEmployee;
      private System.Windows.Forms.GroupBox grpTeamMembers;
      private System.Windows.Forms.DataGridView gridTeamMembers;
      private System.Windows.Forms.GroupBox grpCurrentTeamActivities;
      private System.Windows.Forms.DataGridView gridTeamActivities;
      private ElredorTextBox txtInTime;
      private System.Collections.Generic.Dictionary<string, string> dialogValues = new System.Collections.Generic.Dictionary<string, string>();
      private string contract, companyId, laborSite, laborClassNo, employeeId, currentTeamId;
      private ElredorTextBox txtEmployee;
      private ElredorTextBox txtEmpName;
      private ElredorTextBox txtTeam;
      private ElredorTextBox txtTeamName;
      private System.DateTime inTime;
      private string defaultCompId;
      private double panelHeaderBgCol;
      private double panelHeaderTextCol;
      private string panelHeaderText;
      private System.Windows.Forms.Timer timerPopulate;

      private string[] dbNameCollectionTeam =
        {
           "EMPLOYEE_ID", "Company_Emp_API.Get_Name(COMPANY, EMPLOYEE_ID)", "CLOCK_IN_TIME"
        };

      private string[] promptCollectionTeam =
        {
         Properties.Resources.TEXT_ColumnTextEmployeeId,
         Properties.Resources.TEXT_ColumnTextEmployeeName,
         Properties.Resources.TEXT_ColumnTextClockInTime
        };

      private string[] dbNameCollectionJobs =
        {
           "JOB_OP_ID", "TIME_TYPE", "PART_NO", "START_TIME"
        };

      private string[] promptCollectionJobs =
        {
         Properties.Resources.TEXT_ColumnTextJobOpId,
         Properties.Resources.TEXT_ColumnTextTimeType,
		 Properties.Resources.TEXT_ColumnTextPartNo,
         Properties.Resources.TEXT_ColumnTextStartTime
        };
      #endregion
   }
}
