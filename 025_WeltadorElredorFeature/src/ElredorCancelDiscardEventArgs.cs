/*
 * Extends the standard cancel arguments with a second, independent Discard flag that a handler can
 * set alongside Cancel.
 */
using System.ComponentModel;

namespace Weltador.Elredor.Feature
{
    public class ElredorCancelDiscardEventArgs : CancelEventArgs
    {
        private bool discard;

        /// <summary>
        /// Leaves both Cancel and Discard false.
        /// </summary>
        public ElredorCancelDiscardEventArgs()
        { }

        public ElredorCancelDiscardEventArgs(bool cancel, bool discard)
        {
            Cancel  = cancel;
            this.discard = discard;
        }

        public bool Discard
        {
            get { return discard; }
            set { discard = value; }
        }        
    }
}
