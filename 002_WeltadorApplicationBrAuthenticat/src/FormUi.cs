/*
 * A window that adds the browser control to itself, shows it and raises UiClosed once it has
 * closed. The hiding flag set by HideUi keeps any later close from counting as a user cancel.
 */
using System;
using System.Windows.Forms;

namespace Weltador.Application.Br.Authenticator.Interactive
{
    /// <summary>
    /// The window that holds the sign-in browser. Closing it by hand counts as the user cancelling.
    /// </summary>
    internal class FormUi : Form, Interfaces.IUi
    {
        private bool hiding;

        public event EventHandler UiClosed;

        public bool IsUserClosed { get; private set; }

        public void ShowUi(Interfaces.IBrowserUi browser)
        {
            Controls.Add((Control)browser);
            Show();
        }

        public void HideUi()
        {
            hiding = true;
            Hide();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only a user-reason close that comes before HideUi sets IsUserClosed; after HideUi,
            // the flag keeps its value.
            if (!hiding && e.CloseReason == CloseReason.UserClosing)
                IsUserClosed = true;
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            UiClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
