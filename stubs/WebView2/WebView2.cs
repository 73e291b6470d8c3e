// Stand-in for Microsoft Edge WebView2 (the real control needs the Edge runtime, a Windows DLL).
// It renders nothing: it loads pages over HTTP with cookies, follows redirects, and submits a
// page's form with what the person at the screen typed (UserInput), raising the navigation events
// a real WebView2 raises.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.Core
{
    public class WebView2RuntimeNotFoundException : Exception
    {
        public WebView2RuntimeNotFoundException(string message) : base(message) { }
    }

    public static class CoreWebView2Environment
    {
        /// <summary>Version of this stand-in browser; the runtime is always present here.</summary>
        public static string GetAvailableBrowserVersionString() => "0.0.0.0-standin";
    }

    public enum CoreWebView2WebErrorStatus
    {
        Unknown = 0,
        ConnectionAborted = 9,
        CannotConnect = 12,
    }

    public class CoreWebView2NavigationStartingEventArgs : EventArgs
    {
        internal CoreWebView2NavigationStartingEventArgs(string uri) { Uri = uri; }
        public string Uri { get; }
        public bool Cancel { get; set; }
    }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
        internal CoreWebView2NavigationCompletedEventArgs(bool isSuccess, int httpStatusCode, CoreWebView2WebErrorStatus status)
        {
            IsSuccess = isSuccess; HttpStatusCode = httpStatusCode; WebErrorStatus = status;
        }
        public bool IsSuccess { get; }
        public int HttpStatusCode { get; }
        public CoreWebView2WebErrorStatus WebErrorStatus { get; }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control
    {
        /// <summary>
        /// Stand-in only: what the person at the screen types into a page's form fields, by field
        /// name. A loaded page whose form has a field named here is filled and submitted.
        /// </summary>
        public static readonly IDictionary<string, string> UserInput = new Dictionary<string, string>();

        private readonly CookieContainer cookies = new CookieContainer();
        private Uri source;

        public event EventHandler<CoreWebView2NavigationStartingEventArgs> NavigationStarting;
        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

        /// <summary>Text of the last page loaded.</summary>
        public string DocumentText { get; private set; }

        public Uri Source
        {
            get { return source; }
            set { Task.Run(() => Navigate(value, "GET", null)); }
        }

        private void Navigate(Uri uri, string method, string formBody)
        {
            bool typed = false;
            for (int hops = 0; hops < 20; hops++)
            {
                var starting = new CoreWebView2NavigationStartingEventArgs(uri.AbsoluteUri);
                Raise(() => NavigationStarting?.Invoke(this, starting));
                if (starting.Cancel)
                    return;
                source = uri;

                HttpWebResponse response;
                try
                {
                    var request = (HttpWebRequest)WebRequest.Create(uri);
                    request.Method = method;
                    request.AllowAutoRedirect = false;
                    request.CookieContainer = cookies;
                    if (formBody != null)
                    {
                        var bytes = Encoding.UTF8.GetBytes(formBody);
                        request.ContentType = "application/x-www-form-urlencoded";
                        request.ContentLength = bytes.Length;
                        using (var s = request.GetRequestStream()) s.Write(bytes, 0, bytes.Length);
                    }
                    try { response = (HttpWebResponse)request.GetResponse(); }
                    catch (WebException ex) when (ex.Response is HttpWebResponse) { response = (HttpWebResponse)ex.Response; }
                }
                catch (WebException)
                {
                    Raise(() => NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs(false, 0, CoreWebView2WebErrorStatus.CannotConnect)));
                    return;
                }

                using (response)
                {
                    int status = (int)response.StatusCode;
                    if (status >= 300 && status < 400 && response.Headers["Location"] != null)
                    {
                        uri = new Uri(uri, response.Headers["Location"]);
                        method = "GET";
                        formBody = null;
                        continue;
                    }
                    using (var reader = new StreamReader(response.GetResponseStream()))
                        DocumentText = reader.ReadToEnd();
                    bool ok = status >= 200 && status < 300;
                    Raise(() => NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs(ok, status, CoreWebView2WebErrorStatus.Unknown)));
                    // The user types into a page once; a page shown again (say, with an error) waits for them.
                    if (!ok || typed || !TryFillForm(uri, DocumentText, out uri, out formBody))
                        return;
                    typed = true;
                    method = "POST";
                }
            }
        }

        /// <summary>
        /// Fills the page's first form from UserInput (hidden fields keep their values) when the
        /// user has typed into at least one of its fields.
        /// </summary>
        private static bool TryFillForm(Uri page, string html, out Uri action, out string body)
        {
            action = null; body = null;
            var form = Regex.Match(html, "<form[^>]*action=\"([^\"]*)\"[^>]*>(.*?)</form>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            if (!form.Success)
                return false;
            var fields = new List<string>();
            bool typed = false;
            foreach (Match input in Regex.Matches(form.Groups[2].Value, "<input[^>]*>", RegexOptions.IgnoreCase))
            {
                var name = Regex.Match(input.Value, "name=\"([^\"]*)\"").Groups[1].Value;
                if (name.Length == 0)
                    continue;
                string value;
                if (UserInput.TryGetValue(name, out value))
                    typed = true;
                else
                    value = WebUtility.HtmlDecode(Regex.Match(input.Value, "value=\"([^\"]*)\"").Groups[1].Value);
                fields.Add(Uri.EscapeDataString(name) + "=" + Uri.EscapeDataString(value));
            }
            if (!typed)
                return false;
            action = new Uri(page, WebUtility.HtmlDecode(form.Groups[1].Value));
            body = string.Join("&", fields);
            return true;
        }

        private void Raise(Action action)
        {
            if (IsHandleCreated && InvokeRequired)
                Invoke(action);
            else
                action();
        }
    }
}
