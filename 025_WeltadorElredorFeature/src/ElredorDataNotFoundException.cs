/*
 * Defines an exception for data that is not found, which shows with an information icon and a
 * fixed caption, and whose constructors and serialization pass straight through to the base
 * exception.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing;
using Weltador.Elredor.Windows.Forms;


namespace Weltador.Elredor.Feature
{
    /// <summary>
    /// The exception that is thrown when data is not found in the database.
    /// </summary>
    [Serializable()]
    public class ElredorDataNotFoundException: ElredorException
    {
        #region Construction
        public ElredorDataNotFoundException() :
            base()
        {
        }

        public ElredorDataNotFoundException(string message) :
            base(message)
        {
        }

        public ElredorDataNotFoundException(string message, Exception innerException) :
            base(message, innerException)
        {
        }

        /// <summary>
        /// Used when deserializing; the base constructor runs before the null check, so a null info
        /// is rejected only after it.
        /// </summary>
        protected ElredorDataNotFoundException(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
            if (info == null)
                throw (new ArgumentNullException("info"));
        } 
        #endregion

        #region ElredorFeatureException overrides
        /// <summary>
        /// Each instance of this exception reports the system information icon.
        /// </summary>
        protected override System.Drawing.Icon Icon
        {
            get
            {
                return SystemIcons.Information;
            }
        }

        /// <summary>
        /// The caption is constant and does not depend on the message.
        /// </summary>
        protected override string Caption
        {
            get
            {
                return "Information - WELTADOR Applications";
            }
        }
        #endregion

        #region GetObjectData
        /// <summary>
        /// Callers must hold serialization formatter permission; a null info throws before the base
        /// writes any data.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand,SerializationFormatter=true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw (new ArgumentNullException("info"));

            base.GetObjectData(info, context);
        } 
        #endregion
    }
}
