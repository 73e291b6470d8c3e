namespace Weltador.Application.TimeClockServices
{
    partial class TimeClockControl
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeClockControl));
            this.clockTicTimer = new System.Windows.Forms.Timer(this.components);
            this.clearReuseValuesTimer = new System.Windows.Forms.Timer(this.components);
            this.panelDisplay = new System.Windows.Forms.Panel();
            this.panelMessageResult = new System.Windows.Forms.Panel();
            this.txtTimeClockResult = new Weltador.Elredor.Windows.Forms.ElredorLabel();
            this.listTimeClockResult = new System.Windows.Forms.ListView();
            this.elredorMessage = new Weltador.Elredor.Windows.Forms.ElredorLabel();
            this.panelDateTime = new System.Windows.Forms.Panel();
            this.elredorDate = new Weltador.Elredor.Windows.Forms.ElredorLabel();
            this.elredorTime = new Weltador.Elredor.Windows.Forms.ElredorLabel();
            this.elredorCardData = new Weltador.Elredor.Windows.Forms.ElredorTextBox();
            this.panelDisplay.SuspendLayout();
            this.panelMessageResult.SuspendLayout();
            this.panelDateTime.SuspendLayout();
            this.SuspendLayout();
            // 
            // clockTicTimer
            // 
            this.clockTicTimer.Interval = 1000;
            this.clockTicTimer.Tick += new System.EventHandler(this.clockTicTimer_Tick);
            // 
            // clearReuseValuesTimer
            // 
            this.clearReuseValuesTimer.Interval = 5000;
            this.clearReuseValuesTimer.Tick += new System.EventHandler(this.clearReuseValuesTimer_Tick);
            // 
            // panelDisplay
            // 
            this.panelDisplay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDisplay.Controls.Add(this.panelMessageResult);
            this.panelDisplay.Controls.Add(this.panelDateTime);
            this.panelDisplay.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.panelDisplay, "panelDisplay");
            this.panelDisplay.Name = "panelDisplay";
            // 
            // panelMessageResult
            // 
            this.panelMessageResult.BackColor = System.Drawing.SystemColors.Control;
            this.panelMessageResult.Controls.Add(this.txtTimeClockResult);
            this.panelMessageResult.Controls.Add(this.listTimeClockResult);
            this.panelMessageResult.Controls.Add(this.elredorMessage);
            resources.ApplyResources(this.panelMessageResult, "panelMessageResult");
            this.panelMessageResult.Name = "panelMessageResult";
            // 
            // txtTimeClockResult
            // 
            this.txtTimeClockResult.AutoHandleUpdatable = true;
            this.txtTimeClockResult.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtTimeClockResult, "txtTimeClockResult");
            this.txtTimeClockResult.Name = "txtTimeClockResult";
            this.txtTimeClockResult.Updatable = false;
            // 
            // listTimeClockResult
            // 
            this.listTimeClockResult.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.listTimeClockResult, "listTimeClockResult");
            this.listTimeClockResult.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listTimeClockResult.MultiSelect = false;
            this.listTimeClockResult.Name = "listTimeClockResult";
            this.listTimeClockResult.ShowGroups = false;
            this.listTimeClockResult.TabStop = false;
            this.listTimeClockResult.UseCompatibleStateImageBehavior = false;
            this.listTimeClockResult.View = System.Windows.Forms.View.Details;
            this.listTimeClockResult.SelectedIndexChanged += new System.EventHandler(this.listTimeClockResult_SelectedIndexChanged);
            this.listTimeClockResult.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lockKeypad);
            this.listTimeClockResult.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listTimeClockResult_MouseDown);
            // 
            // elredorMessage
            // 
            this.elredorMessage.AutoHandleUpdatable = true;
            this.elredorMessage.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.elredorMessage, "elredorMessage");
            this.elredorMessage.Name = "elredorMessage";
            this.elredorMessage.Updatable = false;
            // 
            // panelDateTime
            // 
            this.panelDateTime.Controls.Add(this.elredorDate);
            this.panelDateTime.Controls.Add(this.elredorTime);
            resources.ApplyResources(this.panelDateTime, "panelDateTime");
            this.panelDateTime.Name = "panelDateTime";
            // 
            // elredorDate
            // 
            this.elredorDate.AutoHandleUpdatable = true;
            this.elredorDate.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.elredorDate, "elredorDate");
            this.elredorDate.Name = "elredorDate";
            this.elredorDate.Updatable = false;
            // 
            // elredorTime
            // 
            this.elredorTime.AutoHandleUpdatable = true;
            this.elredorTime.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.elredorTime, "elredorTime");
            this.elredorTime.Name = "elredorTime";
            this.elredorTime.Updatable = false;
            // 
            // elredorCardData
            // 
            resources.ApplyResources(this.elredorCardData, "elredorCardData");
            this.elredorCardData.Name = "elredorCardData";
            this.elredorCardData.TextChanged += new System.EventHandler(this.elredorCardData_TextChanged);
            // 
            // TimeClockControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.elredorCardData);
            this.Controls.Add(this.panelDisplay);
            this.Name = "TimeClockControl";
            this.panelDisplay.ResumeLayout(false);
            this.panelMessageResult.ResumeLayout(false);
            this.panelDateTime.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Timer clockTicTimer;
        private System.Windows.Forms.Timer clearReuseValuesTimer;
        private System.Windows.Forms.Panel panelDisplay;
        private System.Windows.Forms.Panel panelDateTime;
        private Weltador.Elredor.Windows.Forms.ElredorTextBox elredorCardData;
        private Weltador.Elredor.Windows.Forms.ElredorLabel elredorTime;
        private Weltador.Elredor.Windows.Forms.ElredorLabel elredorDate;
        private System.Windows.Forms.Panel panelMessageResult;
        private Weltador.Elredor.Windows.Forms.ElredorLabel elredorMessage;
        private System.Windows.Forms.ListView listTimeClockResult;
        private Weltador.Elredor.Windows.Forms.ElredorLabel txtTimeClockResult;
    }
}
