/*
 * Carries one validation message to handlers of the ValidationMessageHandler delegate, together
 * with the object's GUID and name and the message's type and severity.
 */
using System;

namespace Weltador.Application.PlantDesign.Schema
{
    public class ValidationMessageEventArgs:EventArgs
    {
        string message;
        string guid;
        string objectName;
        ValidationMessageType validationType;
        ValidationMessageLevel validationLevel;

        /// <summary>
        /// The parameters come in the order guid, objectName, message, which differs from the field
        /// order. Values are stored as given without null checks, and there are no setters, so the
        /// object never changes after construction.
        /// </summary>
        public ValidationMessageEventArgs(string guid, string objectName, string message, ValidationMessageType messageType, ValidationMessageLevel messageLevel)
        {
            this.message = message;
            this.objectName = objectName;
            this.guid = guid;
            this.validationType = messageType;
            this.validationLevel = messageLevel;
        }

        public string Message
        {
            get
            {
                return message;
            }
        }

        public string ObjectName
        {
            get
            {
                return objectName;
            }
        }

        public string GUID
        {
            get
            {
                return guid;
            }
        }

        public ValidationMessageType MessageType
        {
            get
            {
                return validationType;
            }
        }

        public ValidationMessageLevel MessageLevel
        {
            get
            { 
                return validationLevel;
            }
        }
    }
}
