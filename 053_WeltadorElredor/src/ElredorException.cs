using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Weltador.Elredor.Core.Properties;
using Weltador.Elredor.Windows.Forms;

namespace Weltador.Elredor
{
    /// <summary>
    /// Base of the Elredor exceptions; Show displays the exception in an ElredorMessageBox with its
    /// details (the exception text with the call stack) behind the details link.
    /// </summary>
    [Serializable]
    public abstract class ElredorException : Exception
    {
        protected ElredorException()
        {
        }

        protected ElredorException(string message)
            : base(message)
        {
        }

        protected ElredorException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected ElredorException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Title of the message box.
        /// </summary>
        protected virtual string Caption
        {
            get { return CaptionFromType(Resources.MBError); }
        }

        /// <summary>
        /// Icon of the message box, used when IconEx is None.
        /// </summary>
        protected virtual Icon Icon
        {
            get { return SystemIcons.Error; }
        }

        internal virtual ElredorMessageBoxIconEx IconEx
        {
            get { return ElredorMessageBoxIconEx.None; }
        }

        /// <summary>
        /// The text shown to the user.
        /// </summary>
        internal virtual string DisplayMessage
        {
            get { return Message; }
        }

        /// <summary>
        /// "type - application name", for example "Server Fault - WELTADOR Applications".
        /// </summary>
        protected static string CaptionFromType(string type)
        {
            return type + " - " + Resources.WELTADORApplication;
        }

        /// <summary>
        /// Shows this exception in a message box.
        /// </summary>
        public void Show()
        {
            if (IconEx != ElredorMessageBoxIconEx.None)
            {
                ElredorMessageBox.Show(DisplayMessage, Caption, MessageBoxButtons.OK, IconEx, new ElredorMessageBoxDetails(ToString()));
            }
            else
            {
                Icon icon = Icon;
                ElredorMessageBox.Show(DisplayMessage, Caption, MessageBoxButtons.OK,
                   icon == SystemIcons.Information ? MessageBoxIcon.Information :
                   icon == SystemIcons.Warning ? MessageBoxIcon.Warning :
                   icon == SystemIcons.Question ? MessageBoxIcon.Question : MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows any exception; one that is no ElredorException is shown as an ElredorSystemException.
        /// </summary>
        public static void Show(Exception e)
        {
            ElredorException elredorException = e as ElredorException;
            (elredorException ?? new ElredorSystemException(e.Message, e)).Show();
        }

        /// <summary>
        /// Shows an exception with a message that tells what failed.
        /// </summary>
        public static void Show(string message, Exception e)
        {
            new ElredorSystemException(message, e).Show();
        }

        /// <summary>
        /// Strips the database error prefix from a server message: for text that starts with "ORA-"
        /// the 11 characters of "ORA-nnnnn: " are dropped (for ORA-201nn also the text up to the
        /// next ": "), and the text is cut at the next "\nORA-". An empty message gives defaultText.
        /// </summary>
        public static string StripElredorBaseServerInfo(string error, string defaultText)
        {
            if (string.IsNullOrEmpty(error))
            {
                return defaultText;
            }
            if (!error.StartsWith("ORA-") || error.Length < 11)
            {
                return error;
            }
            string result = error.Substring(11);
            if (error.StartsWith("ORA-201"))
            {
                int colonPos = result.IndexOf(": ");
                if (colonPos != -1)
                {
                    result = result.Substring(colonPos + 2);
                }
            }
            int pos = result.IndexOf("\nORA-");
            return pos == -1 ? result : result.Substring(0, pos);
        }
    }
}
