/*
 * Holds one named global variable with a fixed description, default value and allowed values, and
 * a current value that starts as the default. Assigning CurrentValue stores the value and notifies
 * subscribers kept in an ElredorEventSubscriberList, each registered together with an
 * ISynchronizeInvoke target. Subscription changes are serialized on lockObject, while reads and
 * writes of the current value use the separate MyLock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Weltador.Elredor.Explorer.Interfaces
{
    /// <summary>
    ///  Definition of a class to handle Existing Global Variable.
    /// </summary>
    public class ElredorUserGlobalVariable
    {
        private object lockObject = new object();
        private readonly string name;
        private readonly string description;
        private readonly string defaultValue;
        private readonly string allowedValues;
        private string currentValue;
        private ElredorEventSubscriberList<EventArgs> globalVariableChangedSubscribers = new ElredorEventSubscriberList<EventArgs>();

        /// <summary>
        /// The explorer is registered together with the callback; the same pair must be passed to
        /// UnsubscribeGlobalValueChanged to remove it.
        /// </summary>
        public void SubscribeGlobalValueChanged(ISynchronizeInvoke explorer, EventHandler<EventArgs> callback)
        {
            lock (lockObject)
            {
                globalVariableChangedSubscribers.SubscribeEntryChanged(explorer, callback);
            }
        }

        public void UnsubscribeGlobalValueChanged(ISynchronizeInvoke explorer, EventHandler<EventArgs> callback)
        {
            lock (lockObject)
            {
                globalVariableChangedSubscribers.UnsubscribeEntryChanged(explorer, callback);
            }
        }

        /// <summary>
        /// The single-argument form leaves description, default and allowed values empty, which
        /// makes IsClientSessionGlobal true and makes CurrentValue start as an empty string.
        /// </summary>
        public ElredorUserGlobalVariable(string name) : this(name, string.Empty, string.Empty, string.Empty)
        {            
        }

        public ElredorUserGlobalVariable(string name, string description, string defaultValue, string allowedValues)
        {
            this.name = name;
            this.description = description;
            this.defaultValue = defaultValue;
            // The current value starts equal to the default; the default itself never changes
            // afterwards.
            this.currentValue = defaultValue;
            this.allowedValues = allowedValues;
        }

        /// <summary>
        /// Name of the Global Variable
        /// </summary>
        public string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// A descriptive text of the Global Variable
        /// </summary>
        public string Description
        {
            get { return this.description; }
        }

        /// <summary>
        /// Default value
        /// </summary>
        public string DefaultValue
        {
            get { return this.defaultValue; }
        }

        /// <summary>
        /// List demarcated with ';' if multiple values is allowed.
        /// </summary>
        public string AllowedValues
        {
            get { return this.allowedValues; }
        }
        /// <summary>
        /// Current value of the Global Variable 
        /// </summary>
        public string CurrentValue
        {
            get
            {
                lock (MyLock)
                {
                    return currentValue;
                }
            }
            set
            {
                lock (MyLock)
                {
                    this.currentValue = value;
                    // The change notification is raised on every assignment, including one that
                    // repeats the current value, and while MyLock is still held.
                    this.globalVariableChangedSubscribers.OnEntryChanged(EventArgs.Empty);
                } 
            }
        }

        public bool IsClientSessionGlobal
        {
            // True only when all three are exactly empty strings; a null in any of them gives
            // false. Example: new ElredorUserGlobalVariable("X") gives true, while the same
            // variable created with the description "Rate" gives false.
            get { return description == string.Empty && defaultValue == string.Empty && allowedValues== string.Empty;  } 
        }

        private object MyLock = new object();
    }
}
