using System;
using System.Runtime.Serialization;
using Weltador.Elredor.Core.Properties;
using Weltador.Elredor.Windows.Forms;

namespace Weltador.Elredor
{
    /// <summary>
    /// The exception that is thrown when a value or record does not pass validation.
    /// </summary>
    [Serializable]
    public class ElredorValidationException : ElredorException
    {
        public ElredorValidationException(string message)
            : base(message)
        {
        }

        public ElredorValidationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected ElredorValidationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// The record that failed validation, as returned by the server: the row's bytes in Base64.
        /// </summary>
        public string ValidatedRecord { get; set; }

        protected override string Caption
        {
            get { return CaptionFromType(Resources.ValidationError); }
        }

        internal override ElredorMessageBoxIconEx IconEx
        {
            get { return ElredorMessageBoxIconEx.Validation; }
        }
    }
}
