/*
 * Wraps a WebView2 control that fills this user control. Navigate only sets its source, and the
 * result arrives later through the NavigationCompleted handler wired in the constructor. That
 * handler raises the document-completed event on success or the navigate-error event on failure.
 */
using System;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace Weltador.Application.Br.Authenticator.Interactive
{
    /// <summary>
    /// The sign-in browser: a WebView2 control that reports each finished page, or a failed one,
    /// with its address.
    /// </summary>
    internal class BrowserUi : UserControl, Interfaces.IBrowserUi
    {
        private readonly WebView2 webView = new WebView2 { Dock = DockStyle.Fill };

        public event EventHandler<BrowserUiNavigateErrorEventArgs> BrowserUiNavigateError;
        public event EventHandler<BrowserUiDocumentCompletedEventArgs> BrowserUiDocumentCompleted;

        public BrowserUi()
        {
            Controls.Add(webView);
            webView.NavigationCompleted += WebViewNavigationCompleted;
        }

        public void Navigate(string url)
        {
            webView.Source = new Uri(url);
        }

        private void WebViewNavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            // Both branches read webView.Source at completion time, not the url given to Navigate,
            // and the error event receives it as an AbsoluteUri string.
            if (e.IsSuccess)
                BrowserUiDocumentCompleted?.Invoke(this, new BrowserUiDocumentCompletedEventArgs(webView.Source));
            else
                BrowserUiNavigateError?.Invoke(this, new BrowserUiNavigateErrorEventArgs(webView.Source.AbsoluteUri));
        }
    }
}
