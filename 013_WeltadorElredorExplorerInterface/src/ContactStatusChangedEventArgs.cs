/*
 * Event data pairing a SIP string with its new PresenceStatus, both held in public fields that
 * handlers can overwrite.
 */
using System;

namespace Weltador.Elredor.Explorer.Interfaces
{
    public class ContactStatusChangedEventArgs : EventArgs
    {
        public PresenceStatus newStatus;
        public string SIP;

        public ContactStatusChangedEventArgs(string SIP, PresenceStatus status)
        {
            this.newStatus = status;
            this.SIP = SIP;
        }
    }
}
