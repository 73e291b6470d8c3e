using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace Weltador.Elredor
{
    /// <summary>
    /// The exception that is thrown when an application (feature) is used in a way it does not
    /// allow; it is shown as a warning.
    /// </summary>
    [Serializable]
    public class ElredorApplicationException : ElredorException
    {
        public ElredorApplicationException(string message)
            : base(message)
        {
        }

        public ElredorApplicationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected ElredorApplicationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected override Icon Icon
        {
            get { return SystemIcons.Warning; }
        }
    }
}
