/*
 * Event data that carries string-keyed common messages. The constructor keeps the caller's
 * dictionary itself, so later changes to it show through Messages.
 */
using System;
using System.Collections.Generic;

namespace Weltador.Elredor.Explorer.Interfaces
{
    public class ElredorBroadcastMessagesEventArgs : System.EventArgs
    {
        private IDictionary<string, ElredorCommonMessage> messages;

        public ElredorBroadcastMessagesEventArgs(IDictionary<string, ElredorCommonMessage> broadCastMessages)
        {
            this.messages = broadCastMessages;
        }
        public IDictionary<string, ElredorCommonMessage> Messages
        {
            get{return this.messages;}
        }
    }
}
