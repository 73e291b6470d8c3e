/*
 * Event data for a change in stored attachments: the number of attachments involved and whether
 * records were added. Both values are set in the constructor and are read-only afterwards.
 */
using System;

namespace Weltador.Elredor.Explorer.Interfaces
{
    public class AttachmentsServiceContentsChangedEventArgs : EventArgs
    {
        private int attachmentsCount;
        private bool recordsAdded;
        public AttachmentsServiceContentsChangedEventArgs(int count, bool recordsAdded)
        {
            this.attachmentsCount = count;
            this.recordsAdded = recordsAdded;
        }
        //The total change in count of attachments
        public int ChangedAttachmentsCount
        {
            get { return attachmentsCount; }
        }

        public bool RecordsAdded
        {
            get { return recordsAdded; }
        }
    }
}
