/*
 * Plain data types for object subscriptions. ElredorObjSubscription holds a subscription as
 * attribute objects plus its subscribed columns, and ClearDirty resets the change tracking of
 * those attributes. ElredorObjSubscriptionCol describes one subscribed column.
 * ElredorObjSubscriptionMeta collects what is needed to create a subscription, and CanSubscribe
 * checks that the required parts are present.
 */
using System.Collections.Generic;

using Weltador.Elredor.Data;

namespace Weltador.Elredor.Explorer.Interfaces
{
    public class ElredorObjSubscription : IElredorObjSubscriptionUpdatable
    {
        /// <summary>
        /// Any attribute may be null; ClearDirty checks each one before using it.
        /// </summary>
        public ElredorNumberAttribute SubscriptionId { get; set; }
        public ElredorTextAttribute LuName { get; set; }
        public ElredorTextAttribute ClientView { get; set; }
        public ElredorTextAttribute SubObjectKey { get; set; }
        public ElredorTextAttribute SubObjid { get; set; }
        public ElredorTextAttribute Username { get; set; }
        public ElredorTextAttribute Notes { get; set; }
        public ElredorTextAttribute SendEmail { get; set; }
        public ElredorTextAttribute ClientUrl { get; set; }
        public ElredorTimeStampAttribute ExpiryDate { get; set; }
        public ElredorTextAttribute Header { get; set; }

        /// <summary>
        /// The constructor starts this as an empty list, not null.
        /// </summary>
        public List<ElredorObjSubscriptionCol> SubscribedColumns { get; set; }

        public ElredorObjSubscriptionType SubscriptionType { get; set; }

        public ElredorTextAttribute Objid { get; set; }
        public ElredorTextAttribute Objversion { get; set; }
        public ElredorTextAttribute SelfNotify { get; set; }

        public ElredorTextAttribute OneTime { get; set; }

        /// <summary>
        /// Kept apart from the attributes' dirty state; ClearDirty does not reset it.
        /// </summary>
        public bool SubscribedColumnsChanged { get; set; }

        public ElredorObjSubscription()
        {
            SubscribedColumns = new List<ElredorObjSubscriptionCol>();
            SubscribedColumnsChanged = false;
        }

        /// <summary>
        /// Resets each of the fifteen attribute properties that is set and skips the unset ones.
        /// SubscribedColumns and SubscribedColumnsChanged are left as they are.
        /// </summary>
        public void ClearDirty()
        {
            if (ClientUrl != null)
                ClientUrl.ClearDirty();
            if (ClientView != null)
                ClientView.ClearDirty();
            if (ExpiryDate != null)
                ExpiryDate.ClearDirty();
            if (LuName != null)
                LuName.ClearDirty();
            if (Objid != null)
                Objid.ClearDirty();
            if (Objversion != null)
                Objversion.ClearDirty();
            if (SendEmail != null)
                SendEmail.ClearDirty();
            if (Notes != null)
                Notes.ClearDirty();
            if (SubObjectKey != null)
                SubObjectKey.ClearDirty();
            if (SubObjid != null)
                SubObjid.ClearDirty();
            if (SubscriptionId != null)
                SubscriptionId.ClearDirty();
            if (Username != null)
                Username.ClearDirty();
            if (Header != null)
                Header.ClearDirty();
            if (SelfNotify != null)
                SelfNotify.ClearDirty();
            if (OneTime != null)
                OneTime.ClearDirty();
        }
    }

    /// <summary>
    /// Describes one subscribed column. The values are stored as given, with no checks.
    /// </summary>
    public class ElredorObjSubscriptionCol
    {
        public string ColumnName { get; set; }
        public string DisplayName { get; set; }
        public string Condition { get; set; }
        public string ClientCondition { get; set; }
        public string ColumnPath { get; set; }
    }

    public class ElredorObjSubscriptionMeta
    {
        public string LuName { get; set; }
        public string ViewName { get; set; }
        public string Username { get; set; }
        public string ObjId { get; set; }
        public string TabName { get; set; }

        /// <summary>
        /// Both dictionaries start empty from the constructor, so they are not null until replaced.
        /// </summary>
        public Dictionary<string, ElredorObjSubscriptionCol> VisibleColumns { get; set; }
        public Dictionary<string, string> PrimaryKeys { get; set; }


        public ElredorObjSubscriptionMeta()
        {
            VisibleColumns = new Dictionary<string, ElredorObjSubscriptionCol>();
            PrimaryKeys = new Dictionary<string, string>();
        }

        /// <summary>
        /// True only when LuName, ViewName, Username and ObjId each contain a non-whitespace
        /// character. TabName and the dictionaries are not checked. Example: an ObjId of "  " gives
        /// false.
        /// </summary>
        public bool CanSubscribe()
        {
            return !string.IsNullOrWhiteSpace(LuName) &&
                !string.IsNullOrWhiteSpace(ViewName) &&
                !string.IsNullOrWhiteSpace(Username) &&
                !string.IsNullOrWhiteSpace(ObjId);
        }
    }
}
