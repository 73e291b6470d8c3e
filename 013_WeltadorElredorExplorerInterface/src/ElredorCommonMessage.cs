using System;

namespace Weltador.Elredor.Explorer.Interfaces
{
    /// <summary>
    /// Represents an broadcast message recieved from <see cref="IElredorApplication"/>
    /// its testually.
    /// </summary>
    public class ElredorCommonMessage
    {
        #region Fields

        /// <summary>
        /// All fields are null after the parameterless constructor.
        /// </summary>
        private String messageID;
        private String message;
        private String linkAddress;

        #endregion

        #region Properties

        /// <summary>
        /// Represents the broadcast message id.
        /// </summary>
        public String MessageID 
        {
            get { return this.messageID; }
            set { this.messageID = value; }
        }

        /// <summary>
        /// Represents the broadcast message.
        /// </summary>
        public String Message 
        {
            get { return this.message; }
            set { this.message = value; }
        }

        /// <summary>
        /// Represents the broadcast message link address.
        /// </summary>
        public String LinkAddress 
        {
            get { return this.linkAddress; }
            set { this.linkAddress = value; }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Creates an instance of the <see cref="Weltador.Elredor.Explorer.Interfaces.ElredorCommonMessage"/> class.
        /// </summary>
        public ElredorCommonMessage()
        {}

        /// <summary>
        /// Creates an instance of the <see cref="Weltador.Elredor.Explorer.Interfaces.ElredorCommonMessage"/> class.
        /// </summary>
        /// <param name="msgID">Broadcast message id.</param>
        /// <param name="msg">Broadcast message.</param>
        /// <param name="link">Broadcast message link address.</param>
        public ElredorCommonMessage(String msgID,String msg,String link)
        {
            // No checks are made, so any of the three values can be null or empty.
            this.messageID = msgID;
            this.message = msg;
            this.linkAddress = link;
        }
        #endregion

    }
}
