/*
 * Extends the standard cancel arguments with a text field that a handler can fill in alongside
 * setting Cancel.
 */
using System.ComponentModel;

namespace Weltador.Elredor.Feature
{
    public class ElredorCancelEventArgs : CancelEventArgs
    {
        private string cancelInfoText;

        public ElredorCancelEventArgs(string cancelInfoText)
        {
            this.cancelInfoText = cancelInfoText;
        }

        /// <summary>
        /// Leaves CancelInfoText null and Cancel false.
        /// </summary>
        public ElredorCancelEventArgs()
        { }

        public string CancelInfoText
        {
            get { return cancelInfoText; }
            set { cancelInfoText = value; }
        }
    }
}
