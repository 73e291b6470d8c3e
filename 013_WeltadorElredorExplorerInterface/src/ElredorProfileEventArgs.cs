/*
 * Event data naming a profile section and entry together with the entry's new value. The
 * parameterless constructor and public setters let a raiser fill it in step by step; unset fields
 * stay null. NewValue is typed object, so handlers must cast it.
 */
using System;

namespace Weltador.Elredor.Explorer.Interfaces
{
    /// <summary>
    /// Represents event-argument class for entry events raised by profile objects. 
    /// </summary>
    public class ElredorProfileEventArgs : EventArgs
    {
        private string section;
        private string entry;
        private object newValue;

        public string Section
        {
            get { return section; }
            set { section = value; }
        }

        public string Entry
        {
            get { return entry; }
            set { entry = value; }
        }

        public object NewValue
        {
            get { return newValue; }
            set { newValue = value; }
        }

        public ElredorProfileEventArgs()
        {
        }

        public ElredorProfileEventArgs(string section, string entry, object newValue)
        {
            this.section = section;
            this.entry = entry;
            this.newValue = newValue;
        }
    }
}
