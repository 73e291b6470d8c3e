using System;
using System.Runtime.Serialization;
using Weltador.Elredor.Windows.Forms;

namespace Weltador.Elredor
{
    /// <summary>
    /// The exception that is thrown to indicate an internal error of the Elredor framework or of a
    /// failed server call.
    /// </summary>
    [Serializable]
    public class ElredorSystemException : ElredorException
    {
        private string userMessage;

        public ElredorSystemException()
        {
        }

        public ElredorSystemException(string message)
            : base(message)
        {
        }

        public ElredorSystemException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// userMessage is the text shown to the user instead of the message.
        /// </summary>
        public ElredorSystemException(string message, Exception innerException, string userMessage)
            : base(message, innerException)
        {
            this.userMessage = userMessage;
        }

        protected ElredorSystemException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        internal override ElredorMessageBoxIconEx IconEx
        {
            get { return ElredorMessageBoxIconEx.Server; }
        }

        internal override string DisplayMessage
        {
            get { return userMessage ?? Message; }
        }
    }
}
