using System;

namespace Weltador.Elredor.Windows.Forms.DataPanel
{
    /// <summary>
    /// Event argument for DataSourceAddNew event
    /// </summary>
    class ElredorDataPanelAddNewEventArgs : EventArgs
    {
        /// <summary>
        /// Set this property to specify a value for the new object
        /// </summary>
        private object newObject;

        /// <summary>
        /// This property tells whether the event has been handled or not
        /// </summary>
        private bool handled;

        /// <summary>
        /// property <see cref="NewObject"/>
        /// </summary>
        public object NewObject
        {
            // Null until a handler assigns a value.
            get { return newObject; }
            set { newObject = value; }
        }

        /// <summary>
        /// property <see cref="Handled"/>
        /// </summary>
        public bool Handled
        {
            get { return handled; }
            set { handled = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="handled">tell whether the event has been handled or not</param>
        public ElredorDataPanelAddNewEventArgs(bool handled)
        {
            // The new object starts unset; a handler that marks the event handled is expected to
            // supply it here.
            this.newObject = null;
            this.handled = handled;
        }
    }
}
