using Weltador.Elredor.Windows.Forms;

namespace Weltador.Application.TimeClockServices
{
    partial class dlgTimeClockTimeCard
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgTimeClockTimeCard));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gridView = new System.Windows.Forms.DataGridView();
            this.elredorClose = new Weltador.Elredor.Windows.Forms.ElredorCommandButton();
            this.commandClose = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
            this.elredorPrint = new Weltador.Elredor.Windows.Forms.ElredorCommandButton();
            this.commandPrint = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
            this.elredorPrevious = new Weltador.Elredor.Windows.Forms.ElredorCommandButton();
            this.commandPrevious = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
            this.elredorNext = new Weltador.Elredor.Windows.Forms.ElredorCommandButton();
            this.commandNext = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
            this.populateTimer = new System.Windows.Forms.Timer(this.components);
            this.lblWeek = new Weltador.Elredor.Windows.Forms.ElredorLabel();
            this.txtWeek = new Weltador.Elredor.Windows.Forms.ElredorTextBox();
            this.elredorConfirm = new Weltador.Elredor.Windows.Forms.ElredorCommandButton();
            this.commandConfirm = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
            this.panelHeader = new System.Windows.Forms.Panel();
            this.lblDialogName = new System.Windows.Forms.Label();
            this.picboxHeaderImage = new System.Windows.Forms.PictureBox();
            this.grpHoursSummary = new System.Windows.Forms.GroupBox();
            this.txtTotal = new Weltador.Elredor.Windows.Forms.ElredorTextBox();
            this.txtAbsence = new Weltador.Elredor.Windows.Forms.ElredorTextBox();
            this.txtPresence = new Weltador.Elredor.Windows.Forms.ElredorTextBox();
            this.txtExtratime = new Weltador.Elredor.Windows.Forms.ElredorTextBox();
            this.txtOvertime = new Weltador.Elredor.Windows.Forms.ElredorTextBox();
            this.txtNormal = new Weltador.Elredor.Windows.Forms.ElredorTextBox();
            this.lblTotal = new Weltador.Elredor.Windows.Forms.ElredorLabel();
            this.lblAbsence = new Weltador.Elredor.Windows.Forms.ElredorLabel();
            this.lblPresence = new Weltador.Elredor.Windows.Forms.ElredorLabel();
            this.lblExtratime = new Weltador.Elredor.Windows.Forms.ElredorLabel();
            this.lblOvertime = new Weltador.Elredor.Windows.Forms.ElredorLabel();
            this.lblNormal = new Weltador.Elredor.Windows.Forms.ElredorLabel();
            this.elredorRemoveConfirm = new Weltador.Elredor.Windows.Forms.ElredorCommandButton();
            this.commandRemoveConfirm = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
            this.printTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picboxHeaderImage)).BeginInit();
            this.grpHoursSummary.SuspendLayout();
            this.SuspendLayout();
            // 
            // CommandManager
            // 
            this.CommandManager.Commands.Add(this.commandPrevious);
            this.CommandManager.Commands.Add(this.commandNext);
            this.CommandManager.Commands.Add(this.commandClose);
            this.CommandManager.Commands.Add(this.commandPrint);
            this.CommandManager.Commands.Add(this.commandConfirm);
            this.CommandManager.Commands.Add(this.commandRemoveConfirm);
            this.CommandManager.Components.Add(this.elredorClose);
            this.CommandManager.Components.Add(this.elredorPrint);
            this.CommandManager.Components.Add(this.elredorPrevious);
            this.CommandManager.Components.Add(this.elredorNext);
            this.CommandManager.Components.Add(this.elredorConfirm);
            this.CommandManager.Components.Add(this.elredorRemoveConfirm);
            // 
            // gridView
            // 
            this.gridView.AllowUserToAddRows = false;
            this.gridView.AllowUserToDeleteRows = false;
            this.gridView.AllowUserToResizeRows = false;
            this.gridView.BackgroundColor = System.Drawing.Color.White;
            this.gridView.CausesValidation = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridView.Cursor = System.Windows.Forms.Cursors.Default;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridView.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.gridView, "gridView");
            this.gridView.MultiSelect = false;
            this.gridView.Name = "gridView";
            this.gridView.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.gridView.RowHeadersVisible = false;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.gridView.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.gridView.StandardTab = true;
            this.gridView.TabStop = false;
            this.gridView.SelectionChanged += new System.EventHandler(this.gridView_SelectionChanged);
            // 
            // elredorClose
            // 
            this.elredorClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.elredorClose.Command = this.commandClose;
            this.elredorClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.elredorClose, "elredorClose");
            this.elredorClose.Name = "elredorClose";
            this.elredorClose.UseVisualStyleBackColor = false;
            this.elredorClose.Enter += new System.EventHandler(this.elredorClose_Enter);
            // 
            // commandClose
            // 
            resources.ApplyResources(this.commandClose, "commandClose");
            this.commandClose.Name = "commandClose";
            this.commandClose.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandClose_Execute);
            // 
            // elredorPrint
            // 
            this.elredorPrint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.elredorPrint.Command = this.commandPrint;
            resources.ApplyResources(this.elredorPrint, "elredorPrint");
            this.elredorPrint.Name = "elredorPrint";
            this.elredorPrint.UseVisualStyleBackColor = false;
            // 
            // commandPrint
            // 
            resources.ApplyResources(this.commandPrint, "commandPrint");
            this.commandPrint.Name = "commandPrint";
            this.commandPrint.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandPrint_Execute);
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
            // populateTimer
            // 
            this.populateTimer.Tick += new System.EventHandler(this.populateTimer_Tick);
            // 
            // lblWeek
            // 
            this.lblWeek.AutoHandleUpdatable = true;
            resources.ApplyResources(this.lblWeek, "lblWeek");
            this.lblWeek.Name = "lblWeek";
            this.lblWeek.Updatable = false;
            // 
            // txtWeek
            // 
            this.txtWeek.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtWeek, "txtWeek");
            this.txtWeek.ForeColor = System.Drawing.Color.Black;
            this.txtWeek.Name = "txtWeek";
            // 
            // elredorConfirm
            // 
            this.elredorConfirm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.elredorConfirm.Command = this.commandConfirm;
            resources.ApplyResources(this.elredorConfirm, "elredorConfirm");
            this.elredorConfirm.Name = "elredorConfirm";
            this.elredorConfirm.UseVisualStyleBackColor = false;
            // 
            // commandConfirm
            // 
            resources.ApplyResources(this.commandConfirm, "commandConfirm");
            this.commandConfirm.Name = "commandConfirm";
            this.commandConfirm.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandConfirm_Execute);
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
            // grpHoursSummary
            // 
            this.grpHoursSummary.Controls.Add(this.txtTotal);
            this.grpHoursSummary.Controls.Add(this.txtAbsence);
            this.grpHoursSummary.Controls.Add(this.txtPresence);
            this.grpHoursSummary.Controls.Add(this.txtExtratime);
            this.grpHoursSummary.Controls.Add(this.txtOvertime);
            this.grpHoursSummary.Controls.Add(this.txtNormal);
            this.grpHoursSummary.Controls.Add(this.lblTotal);
            this.grpHoursSummary.Controls.Add(this.lblAbsence);
            this.grpHoursSummary.Controls.Add(this.lblPresence);
            this.grpHoursSummary.Controls.Add(this.lblExtratime);
            this.grpHoursSummary.Controls.Add(this.lblOvertime);
            this.grpHoursSummary.Controls.Add(this.lblNormal);
            resources.ApplyResources(this.grpHoursSummary, "grpHoursSummary");
            this.grpHoursSummary.Name = "grpHoursSummary";
            this.grpHoursSummary.TabStop = false;
            // 
            // txtTotal
            // 
            this.txtTotal.BackColor = System.Drawing.Color.White;
            this.txtTotal.CausesValidation = false;
            resources.ApplyResources(this.txtTotal, "txtTotal");
            this.txtTotal.ForeColor = System.Drawing.Color.Black;
            this.txtTotal.Name = "txtTotal";
            // 
            // txtAbsence
            // 
            this.txtAbsence.BackColor = System.Drawing.Color.White;
            this.txtAbsence.CausesValidation = false;
            resources.ApplyResources(this.txtAbsence, "txtAbsence");
            this.txtAbsence.ForeColor = System.Drawing.Color.Black;
            this.txtAbsence.Name = "txtAbsence";
            // 
            // txtPresence
            // 
            this.txtPresence.BackColor = System.Drawing.Color.White;
            this.txtPresence.CausesValidation = false;
            resources.ApplyResources(this.txtPresence, "txtPresence");
            this.txtPresence.ForeColor = System.Drawing.Color.Black;
            this.txtPresence.Name = "txtPresence";
            // 
            // txtExtratime
            // 
            this.txtExtratime.BackColor = System.Drawing.Color.White;
            this.txtExtratime.CausesValidation = false;
            resources.ApplyResources(this.txtExtratime, "txtExtratime");
            this.txtExtratime.ForeColor = System.Drawing.Color.Black;
            this.txtExtratime.Name = "txtExtratime";
            // 
            // txtOvertime
            // 
            this.txtOvertime.BackColor = System.Drawing.Color.White;
            this.txtOvertime.CausesValidation = false;
            resources.ApplyResources(this.txtOvertime, "txtOvertime");
            this.txtOvertime.ForeColor = System.Drawing.Color.Black;
            this.txtOvertime.Name = "txtOvertime";
            // 
            // txtNormal
            // 
            this.txtNormal.BackColor = System.Drawing.Color.White;
            this.txtNormal.CausesValidation = false;
            resources.ApplyResources(this.txtNormal, "txtNormal");
            this.txtNormal.ForeColor = System.Drawing.Color.Black;
            this.txtNormal.Name = "txtNormal";
            // 
            // lblTotal
            // 
            this.lblTotal.AutoHandleUpdatable = true;
            resources.ApplyResources(this.lblTotal, "lblTotal");
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Updatable = false;
            // 
            // lblAbsence
            // 
            this.lblAbsence.AutoHandleUpdatable = true;
            resources.ApplyResources(this.lblAbsence, "lblAbsence");
            this.lblAbsence.Name = "lblAbsence";
            this.lblAbsence.Updatable = false;
            // 
            // lblPresence
            // 
            this.lblPresence.AutoHandleUpdatable = true;
            resources.ApplyResources(this.lblPresence, "lblPresence");
            this.lblPresence.Name = "lblPresence";
            this.lblPresence.Updatable = false;
            // 
            // lblExtratime
            // 
            this.lblExtratime.AutoHandleUpdatable = true;
            resources.ApplyResources(this.lblExtratime, "lblExtratime");
            this.lblExtratime.Name = "lblExtratime";
            this.lblExtratime.Updatable = false;
            // 
            // lblOvertime
            // 
            this.lblOvertime.AutoHandleUpdatable = true;
            resources.ApplyResources(this.lblOvertime, "lblOvertime");
            this.lblOvertime.Name = "lblOvertime";
            this.lblOvertime.Updatable = false;
            // 
            // lblNormal
            // 
            this.lblNormal.AutoHandleUpdatable = true;
            resources.ApplyResources(this.lblNormal, "lblNormal");
            this.lblNormal.Name = "lblNormal";
            this.lblNormal.Updatable = false;
            // 
            // elredorRemoveConfirm
            // 
            this.elredorRemoveConfirm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.elredorRemoveConfirm.Command = this.commandRemoveConfirm;
            resources.ApplyResources(this.elredorRemoveConfirm, "elredorRemoveConfirm");
            this.elredorRemoveConfirm.Name = "elredorRemoveConfirm";
            this.elredorRemoveConfirm.UseVisualStyleBackColor = false;
            // 
            // commandRemoveConfirm
            // 
            resources.ApplyResources(this.commandRemoveConfirm, "commandRemoveConfirm");
            this.commandRemoveConfirm.Name = "commandRemoveConfirm";
            this.commandRemoveConfirm.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandRemoveConfirm_Execute);
            // 
            // printTimer
            // 
            this.printTimer.Interval = 2;
            this.printTimer.Tick += new System.EventHandler(this.printTimer_Tick);
            // 
            // dlgTimeClockTimeCard
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.elredorClose;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.grpHoursSummary);
            this.Controls.Add(this.panelHeader);
            this.Controls.Add(this.elredorConfirm);
            this.Controls.Add(this.txtWeek);
            this.Controls.Add(this.lblWeek);
            this.Controls.Add(this.elredorNext);
            this.Controls.Add(this.elredorPrevious);
            this.Controls.Add(this.elredorPrint);
            this.Controls.Add(this.elredorClose);
            this.Controls.Add(this.gridView);
            this.Controls.Add(this.elredorRemoveConfirm);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgTimeClockTimeCard";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.dlgTimeClockTimeCard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picboxHeaderImage)).EndInit();
            this.grpHoursSummary.ResumeLayout(false);
            this.grpHoursSummary.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView gridView;
        private Weltador.Elredor.Windows.Forms.ElredorCommandButton elredorClose;
        private Weltador.Elredor.Windows.Forms.ElredorCommandButton elredorPrint;
        private Weltador.Elredor.Windows.Forms.ElredorCommandButton elredorPrevious;
        private Weltador.Elredor.Windows.Forms.ElredorCommandButton elredorNext;
        private Weltador.Elredor.Windows.Forms.ElredorCommand commandPrevious;
        private Weltador.Elredor.Windows.Forms.ElredorCommand commandNext;
        private Weltador.Elredor.Windows.Forms.ElredorCommand commandClose;
        private Weltador.Elredor.Windows.Forms.ElredorCommand commandPrint;
        private System.Windows.Forms.Timer populateTimer;
        private Weltador.Elredor.Windows.Forms.ElredorLabel lblWeek;
        private Weltador.Elredor.Windows.Forms.ElredorTextBox txtWeek;
        private Weltador.Elredor.Windows.Forms.ElredorCommandButton elredorConfirm;
        private Weltador.Elredor.Windows.Forms.ElredorCommand commandConfirm;
        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.Label lblDialogName;
        private System.Windows.Forms.PictureBox picboxHeaderImage;
        private System.Windows.Forms.GroupBox grpHoursSummary;
        private Weltador.Elredor.Windows.Forms.ElredorTextBox txtTotal;
        private Weltador.Elredor.Windows.Forms.ElredorTextBox txtAbsence;
        private Weltador.Elredor.Windows.Forms.ElredorTextBox txtPresence;
        private Weltador.Elredor.Windows.Forms.ElredorTextBox txtExtratime;
        private Weltador.Elredor.Windows.Forms.ElredorTextBox txtOvertime;
        private Weltador.Elredor.Windows.Forms.ElredorTextBox txtNormal;
        private Weltador.Elredor.Windows.Forms.ElredorLabel lblTotal;
        private Weltador.Elredor.Windows.Forms.ElredorLabel lblAbsence;
        private Weltador.Elredor.Windows.Forms.ElredorLabel lblPresence;
        private Weltador.Elredor.Windows.Forms.ElredorLabel lblExtratime;
        private Weltador.Elredor.Windows.Forms.ElredorLabel lblOvertime;
        private Weltador.Elredor.Windows.Forms.ElredorLabel lblNormal;
        private Weltador.Elredor.Windows.Forms.ElredorCommandButton elredorRemoveConfirm;
        private Weltador.Elredor.Windows.Forms.ElredorCommand commandRemoveConfirm;
        private System.Windows.Forms.Timer printTimer;
    }
}
