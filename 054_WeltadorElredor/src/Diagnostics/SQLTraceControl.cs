/*
 * A Windows Forms strip that shows a trace directory and a client id in read-only boxes, next to
 * one button whose caption holds the started or stopped state. Clicking the button raises SQLTrace
 * with the opposite of the current state, but the caption only changes when IsSQLTraceStarted is
 * set. Handlers join and leave the event through a lock-free compare-exchange loop. Null or empty
 * text values are shown as the undefined marker and read back as empty.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Weltador.Elredor.Diagnostics;

namespace Weltador.Elredor.Diagnostics
{
	public class SQLTraceControl : System.Windows.Forms.UserControl
	{
        private System.ComponentModel.IContainer components;
        private Label labelSQLTraceDir;
        private Button buttonStart;
        private Label labelSQLTrace;
        private Label labelClientID;
        private TextBox txtTraceDir;
        private TextBox txtClientID;

        #region constant

        private const String constStart     = "Start";    
        private const String constStop      = "Stop";     
        /// <summary>
        /// Shown for a null or empty value; GetTxtBoxValue turns it back into an empty string, so a
        /// box whose real text equals this marker also reads as empty.
        /// </summary>
        private const String constUndefined = "<Undefined>";  

        #endregion

        #region Fields

        /// <summary>
        /// Backing delegate for SQLTrace, null while no handler is attached; the event accessors
        /// write it only through Interlocked.CompareExchange.
        /// </summary>
        private SQLTraceEventHandler sqlTraceChain;

        #endregion 

        public delegate void SQLTraceEventHandler(object sender, SQLTraceEventArgs e);

	    #region Consructors & Destructors

        public SQLTraceControl()
        {
            InitializeComponent();

            // Going through the setters makes both boxes start out showing the undefined marker
            // rather than blank text.
            this.TraceDirectory = string.Empty;
            this.ClientId       = string.Empty;
        }

	    #endregion Consructors & Destructors

	    #region Properties
        
        public event SQLTraceEventHandler SQLTrace
        {
            add
            {
                // retry the compare-exchange until no other thread changed the chain in between
                SQLTraceEventHandler saved = this.sqlTraceChain;
                SQLTraceEventHandler expected;
                do
                {
                    // tmp event reference a event handler chain
                    expected = saved;
                    // add cur handler to tmp chain
                    SQLTraceEventHandler newChain = (SQLTraceEventHandler)Delegate.Combine(expected, value);
                    // only replace the event if it still holds the chain that was read
                    saved = Interlocked.CompareExchange<SQLTraceEventHandler>(ref sqlTraceChain, newChain, expected);
                } while ((object)saved != (object)expected);
            }

            // Same retry loop as add; Delegate.Remove returns the chain unchanged when the handler
            // is not in it, and null once the last handler is removed.
            remove
            {
                // retry the compare-exchange until no other thread changed the chain in between
                SQLTraceEventHandler saved = this.sqlTraceChain;
                SQLTraceEventHandler expected;
                do
                {
                    expected = saved;
                    SQLTraceEventHandler newChain = (SQLTraceEventHandler)Delegate.Remove(expected, value);
                    saved = Interlocked.CompareExchange<SQLTraceEventHandler>(ref sqlTraceChain, newChain, expected);
                } while ((object)saved != (object)expected);
            }
        }

        /// <summary>
        /// The button caption is the only store of this state: true exactly when it reads Stop,
        /// false for Start or any other text.
        /// </summary>
        internal Boolean IsSQLTraceStarted
        {
            get
            {
                if (buttonStart.Text == SQLTraceControl.constStop)
                {
                    return true;
                }                
                else
                {
                    return false;
                }
            }
            set
            {
                buttonStart.Text = (value == true ) ? SQLTraceControl.constStop : SQLTraceControl.constStart;
            }
        }

        internal String TraceDirectory
        {
            get
            {
                return GetTxtBoxValue(txtTraceDir);
            }
            set
            {
                SetTxtBoxValue(txtTraceDir, value);
            }
        }

        /// <summary>
        /// Write-only, so the client id can be shown but not read back through this property.
        /// </summary>
        internal String ClientId
        {
            set
            {
                SetTxtBoxValue(txtClientID, value);
            }
        }
     
        #endregion Properties

        #region Implenmation

        /// <summary>
        /// Example: text "&lt;Undefined&gt;" returns "", while a text such as "trace1" is returned
        /// unchanged.
        /// </summary>
        private String GetTxtBoxValue(TextBox txtBox)
        {            
            if (txtBox.Text == constUndefined)
            {
                return String.Empty;
            }
            else
            {
                return txtBox.Text;
            }       
        }

        private void SetTxtBoxValue(TextBox txtBox, String value)
        {
            if (String.IsNullOrEmpty(value))
            {
                txtBox.Text = SQLTraceControl.constUndefined;
            }
            else
            {
                txtBox.Text = value;
            }
        }

        private void FireSQLTraceEvent(Boolean start)
        {
            // When no handler is attached, the click has no effect.
            if (this.sqlTraceChain != null)
            {
                this.sqlTraceChain(this, new SQLTraceEventArgs(start));
            }
        }

        private void buttonStar_Click(object sender, EventArgs e)
        {
            // Caption Start means not started, so handlers get start = true; caption Stop sends
            // false. The caption itself is left as it is.
            FireSQLTraceEvent(IsSQLTraceStarted != true);
        }

        #endregion
        
        #region Dispose
        
        /// <summary>
        /// Designer components are disposed only on an explicit Dispose, not from the finalizer
        /// path; the base call then releases the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelSQLTraceDir = new System.Windows.Forms.Label();
            this.buttonStart = new System.Windows.Forms.Button();
            this.labelSQLTrace = new System.Windows.Forms.Label();
            this.labelClientID = new System.Windows.Forms.Label();
            this.txtTraceDir = new System.Windows.Forms.TextBox();
            this.txtClientID = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // labelSQLTraceDir
            // 
            this.labelSQLTraceDir.AutoSize = true;
            this.labelSQLTraceDir.Location = new System.Drawing.Point(480, 8);
            this.labelSQLTraceDir.Name = "labelSQLTraceDir";
            this.labelSQLTraceDir.Size = new System.Drawing.Size(83, 13);
            this.labelSQLTraceDir.TabIndex = 15;
            this.labelSQLTraceDir.Text = "Trace Directory:";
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
            this.buttonStart.Click += new System.EventHandler(this.buttonStar_Click);
            // 
            // labelSQLTrace
            // 
            this.labelSQLTrace.AutoSize = true;
            this.labelSQLTrace.Location = new System.Drawing.Point(90, 8);
            this.labelSQLTrace.Name = "labelSQLTrace";
            this.labelSQLTrace.Size = new System.Drawing.Size(59, 13);
            this.labelSQLTrace.TabIndex = 9;
            this.labelSQLTrace.Text = "SQL Trace";
            // 
            // labelClientID
            // 
            this.labelClientID.AutoSize = true;
            this.labelClientID.Location = new System.Drawing.Point(220, 8);
            this.labelClientID.Name = "labelClientID";
            this.labelClientID.Size = new System.Drawing.Size(50, 13);
            this.labelClientID.TabIndex = 12;
            this.labelClientID.Text = "Client ID:";
            // 
            // txtTraceDir
            // 
            this.txtTraceDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTraceDir.Location = new System.Drawing.Point(570, 6);
            this.txtTraceDir.Name = "txtTraceDir";
            this.txtTraceDir.ReadOnly = true;
            this.txtTraceDir.Size = new System.Drawing.Size(348, 20);
            this.txtTraceDir.TabIndex = 16;
            // 
            // txtClientID
            // 
            this.txtClientID.Location = new System.Drawing.Point(276, 6);
            this.txtClientID.Name = "txtClientID";
            this.txtClientID.ReadOnly = true;
            this.txtClientID.Size = new System.Drawing.Size(191, 20);
            this.txtClientID.TabIndex = 14;
            // 
            // SQLTraceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtClientID);
            this.Controls.Add(this.txtTraceDir);
            this.Controls.Add(this.labelClientID);
            this.Controls.Add(this.labelSQLTrace);
            this.Controls.Add(this.labelSQLTraceDir);
            this.Controls.Add(this.buttonStart);
            this.Name = "SQLTraceControl";
            this.Size = new System.Drawing.Size(932, 30);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
