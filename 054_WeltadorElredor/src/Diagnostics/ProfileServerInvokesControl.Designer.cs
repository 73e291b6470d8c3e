namespace Weltador.Elredor.Diagnostics
{
    public partial class ProfileServerInvokesControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textBoxComment;
        private System.Windows.Forms.Label labelComment;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.ToolStripMenuItem debugDedicatedSessionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem remoteDebugActivitiesToolStripMenuItem;
        private System.Windows.Forms.Label labelProfileServerInvokes;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.textBoxComment = new System.Windows.Forms.TextBox();
            this.labelComment = new System.Windows.Forms.Label();
            this.buttonStart = new System.Windows.Forms.Button();
            this.debugDedicatedSessionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.remoteDebugActivitiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelProfileServerInvokes = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBoxComment
            // 
            this.textBoxComment.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxComment.Location = new System.Drawing.Point(280, 5);
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.Size = new System.Drawing.Size(417, 20);
            this.textBoxComment.TabIndex = 10;
            this.textBoxComment.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxComment_KeyDown);
            this.textBoxComment.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxComment_KeyUp);
            // 
            // labelComment
            // 
            this.labelComment.AutoSize = true;
            this.labelComment.Location = new System.Drawing.Point(220, 8);
            this.labelComment.Name = "labelComment";
            this.labelComment.Size = new System.Drawing.Size(54, 13);
            this.labelComment.TabIndex = 9;
            this.labelComment.Text = "Comment:";
            // 
            // buttonStart
            // 
            this.buttonStart.AutoSize = true;
            this.buttonStart.Location = new System.Drawing.Point(8, 3);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(75, 23);
            this.buttonStart.TabIndex = 8;
            this.buttonStart.Text = "Start";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // debugDedicatedSessionToolStripMenuItem
            // 
            this.debugDedicatedSessionToolStripMenuItem.Name = "debugDedicatedSessionToolStripMenuItem";
            this.debugDedicatedSessionToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // remoteDebugActivitiesToolStripMenuItem
            // 
            this.remoteDebugActivitiesToolStripMenuItem.Name = "remoteDebugActivitiesToolStripMenuItem";
            this.remoteDebugActivitiesToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // labelProfileServerInvokes
            // 
            this.labelProfileServerInvokes.AutoSize = true;
            this.labelProfileServerInvokes.Location = new System.Drawing.Point(90, 8);
            this.labelProfileServerInvokes.Name = "labelProfileServerInvokes";
            this.labelProfileServerInvokes.Size = new System.Drawing.Size(111, 13);
            this.labelProfileServerInvokes.TabIndex = 11;
            this.labelProfileServerInvokes.Text = "Profile Server Invokes";
            // 
            // ProfileServerInvokesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelProfileServerInvokes);
            this.Controls.Add(this.textBoxComment);
            this.Controls.Add(this.labelComment);
            this.Controls.Add(this.buttonStart);
            this.Name = "ProfileServerInvokesControl";
            this.Size = new System.Drawing.Size(709, 30);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
