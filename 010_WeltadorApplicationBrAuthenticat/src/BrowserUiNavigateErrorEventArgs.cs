/*
 * Event data with a read-only Url string set at construction and a Cancel flag that handlers can
 * set.
 */
using System;

namespace Weltador.Application.Br.Authenticator
{
    public class BrowserUiNavigateErrorEventArgs:EventArgs
    {
        public string Url { get; }
        public bool Cancel { get; set; }
        public BrowserUiNavigateErrorEventArgs(string url)
        {
            Url = url;
        }
    }
}
