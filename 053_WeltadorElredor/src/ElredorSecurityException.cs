/*
 * Signals that the current user has no rights for an operation; when shown to the user it gets the
 * security error caption and security icon.
 */
using System;
using System.Runtime.Serialization;
using Weltador.Elredor.Core.Properties;
using Weltador.Elredor.Windows.Forms;

namespace Weltador.Elredor
{
    /// <summary>
    /// The exception that is thrown when the user lacks the rights for an operation.
    /// </summary>
    [Serializable]
    public class ElredorSecurityException : ElredorException
    {
        public ElredorSecurityException(string message)
            : base(message)
        {
        }

        public ElredorSecurityException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Lets the exception be rebuilt after serialization.
        /// </summary>
        protected ElredorSecurityException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected override string Caption
        {
            get { return CaptionFromType(Resources.SecurityError); }
        }

        internal override ElredorMessageBoxIconEx IconEx
        {
            get { return ElredorMessageBoxIconEx.Security; }
        }
    }
}
