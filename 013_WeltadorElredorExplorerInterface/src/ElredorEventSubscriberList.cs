using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Weltador.Elredor.Explorer.Interfaces
{
    /// <summary>
    /// Subscribers to one change event, each with the ISynchronizeInvoke (usually a form) whose
    /// thread it is called back on. Not locked: the owner guards subscribing and raising.
    /// </summary>
    public class ElredorEventSubscriberList<T> where T : EventArgs
    {
        private readonly List<KeyValuePair<ISynchronizeInvoke, EventHandler<T>>> subscribers = new List<KeyValuePair<ISynchronizeInvoke, EventHandler<T>>>();

        public void SubscribeEntryChanged(ISynchronizeInvoke target, EventHandler<T> callback)
        {
            subscribers.Add(new KeyValuePair<ISynchronizeInvoke, EventHandler<T>>(target, callback));
        }

        /// <summary>
        /// Removes the subscription made with the same target and callback.
        /// </summary>
        public void UnsubscribeEntryChanged(ISynchronizeInvoke target, EventHandler<T> callback)
        {
            subscribers.Remove(new KeyValuePair<ISynchronizeInvoke, EventHandler<T>>(target, callback));
        }

        /// <summary>
        /// Calls every subscriber, posted to its target's thread when called from another thread.
        /// </summary>
        public void OnEntryChanged(T e)
        {
            foreach (KeyValuePair<ISynchronizeInvoke, EventHandler<T>> subscriber in subscribers.ToArray())
            {
                if (subscriber.Key != null && subscriber.Key.InvokeRequired)
                {
                    subscriber.Key.BeginInvoke(subscriber.Value, new object[] { this, e });
                }
                else
                {
                    subscriber.Value(this, e);
                }
            }
        }
    }
}
