/*
 * Event data that carries one boolean button state. It is set at construction and can only be read
 * through ButtonState.
 */
using System;

namespace Weltador.Elredor.Explorer.Interfaces
{

    public class ListButtonStateEventArgs : System.EventArgs
    {
        private bool listButtonState;

        public ListButtonStateEventArgs(bool buttonState)
        {
            this.listButtonState = buttonState;
        }

        public bool ButtonState
        {
            get { return this.listButtonState; }
        }
    }
}
