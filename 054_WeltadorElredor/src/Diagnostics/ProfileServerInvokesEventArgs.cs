/*
 * Carries a start-or-stop request and the entered comment from ProfileServerInvokesControl to its
 * subscribers. Both values are fixed at construction.
 */
using System;
using System.Windows.Forms;

namespace Weltador.Elredor.Diagnostics
{
    /// <summary>
    /// Event arguments for tracing request
    /// </summary>
    public class ProfileServerInvokesEventArgs : System.EventArgs
    {
        private bool start;
        private string comment;

        internal ProfileServerInvokesEventArgs(bool start, string comment)
        {
            this.start = start;
            this.comment = comment;
        }

        /// <summary>
        /// True asks to start; it is the negation of the control's state when the button was
        /// clicked.
        /// </summary>
        internal bool Start
        {
            get { return this.start; }
        }

        internal string Comment
        {
            get { return this.comment; }
        }
    }
}
