using System;
using System.Windows.Forms;

namespace Weltador.Application.BusinessAnalyticsAddIn
{
    /// <summary>
    /// ArbitraryWindow class is for providing the parent window of message box.
    /// This is used to ensure that display of a message box is positioned centrally including the Excel windows.
    /// </summary>
    internal class ArbitraryWindow : IWin32Window
    {
        /// <summary>
        /// Initializes a new instance with the given window handle.
        /// </summary>
        /// <param name="handle">The window handle</param>
        public ArbitraryWindow(IntPtr handle)
        {
            // The handle is only stored and never checked; pass it as the owner of a MessageBox so
            // the box is centred over that window.
            this.Handle = handle;
        }

        /// <summary>
        /// Gets Handle property.
        /// </summary>
        public IntPtr Handle { get; private set; }
    }
}
