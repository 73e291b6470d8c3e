/*
 * Event data carrying one read-only Uri, fixed when the instance is constructed.
 */
using System;

namespace Weltador.Application.Br.Authenticator
{
    public class BrowserUiDocumentCompletedEventArgs : EventArgs
    {
        public Uri Url { get; }
        public BrowserUiDocumentCompletedEventArgs(Uri url)
        {
            Url = url;
        }
    }
}
