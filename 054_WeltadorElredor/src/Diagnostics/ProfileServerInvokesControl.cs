/*
 * Provides a strip with a Start/Stop button and a comment box that ask the host to start or stop
 * profiling of server invokes. Clicking the button raises ProfileServerInvokes with the opposite
 * of the current state and the comment text, but does not change the button itself. The host sets
 * IsProfileServerInvokesStarted to show the new state. The comment box selects all of its text on
 * entry, and Enter sends focus to the button.
 */
using System;
using System.Windows.Forms;

namespace Weltador.Elredor.Diagnostics
{
    public partial class ProfileServerInvokesControl : UserControl
    {
        private bool alreadyFocused;

        /// <summary>
        /// The state lives in the button caption, where "Stop" means running. Setting it to true
        /// also disables the comment box, which locks the comment for the run.
        /// </summary>
        internal bool IsProfileServerInvokesStarted
        {
            get { return this.buttonStart.Text == "Stop"; }
            set
            {
                this.buttonStart.Text = value ? "Stop" : "Start";
                this.textBoxComment.Enabled = !value;
            }
        }

        public ProfileServerInvokesControl()
        {
            InitializeComponent();

            this.textBoxComment.GotFocus += new EventHandler(textBoxComment_GotFocus);
            this.textBoxComment.MouseUp += new MouseEventHandler(textBoxComment_MouseUp);
        }

        public delegate void ProfileServerInvokesEventHandler(object sender, ProfileServerInvokesEventArgs e);

        private ProfileServerInvokesEventHandler onProfileServerInvokesEvent;

        /// <summary>
        /// ProfileServerInvokes event
        /// </summary>
        public event ProfileServerInvokesEventHandler ProfileServerInvokes
        {
            add { this.onProfileServerInvokesEvent += value; }
            remove { this.onProfileServerInvokesEvent -= value; }
        }

        private void FireProfileServerInvokesEvent(bool start)
        {
            if (this.onProfileServerInvokesEvent != null)
            {
                this.onProfileServerInvokesEvent(this, new ProfileServerInvokesEventArgs(start, this.textBoxComment.Text));
            }
        }

        private void buttonStart_Click(object sender, System.EventArgs e)
        {
            this.FireProfileServerInvokesEvent(!IsProfileServerInvokesStarted);
        }

        private void textBoxComment_GotFocus(object sender, System.EventArgs e)
        {
            // Focus gained by keyboard selects all at once; focus from a mouse click leaves the
            // selection to MouseUp.
            if (MouseButtons == MouseButtons.None)
            {
                this.textBoxComment.SelectAll();
                this.alreadyFocused = true;
            }
        }

        private void textBoxComment_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Selects all on a click only when the click made no selection and alreadyFocused is
            // still false. Nothing here sets alreadyFocused back to false.
            if (this.alreadyFocused == false && this.textBoxComment.SelectionLength == 0)
            {
                this.alreadyFocused = true;
                this.textBoxComment.SelectAll();
            }
        }

        private void textBoxComment_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Suppressing the press keeps Enter from reaching the text box; KeyUp then moves
                // the focus.
                e.SuppressKeyPress = true;
            }
        }

        private void textBoxComment_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter only moves focus to Start and does not click it.
                this.buttonStart.Focus();
            }
        }
    }
}
