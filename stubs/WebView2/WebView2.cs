// Stand-in for Microsoft Edge WebView2 (the real control needs the Edge runtime, a Windows DLL).
// It loads pages over HTTP with cookies, follows redirects, and raises the navigation events a real
// WebView2 raises. Of a page it shows only its first form's fields the user fills (text and password
// inputs), each as a text box labelled with the page's label for it (else its name), the page's text
// outside the form (say, a sign-in error) above them, and a button that submits the form as typed
// (Enter does too); hidden fields keep their values. A page whose form has a field named in
// UserInput (what code types for the person at the screen) is filled and submitted once without them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
                        // As the sign-in stand-in's Forward: an answer that closes the connection may cut off the write's end.
                        try { using (var s = request.GetRequestStream()) s.Write(bytes, 0, bytes.Length); } catch (IOException) { }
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
                    string html;
                    using (var reader = new StreamReader(response.GetResponseStream()))
                        DocumentText = html = reader.ReadToEnd();
                    bool ok = status >= 200 && status < 300;
                    Raise(() => NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs(ok, status, CoreWebView2WebErrorStatus.Unknown)));
                    // UserInput types into a page once; a page shown again (say, with an error) waits for the user at its fields.
                    Uri page = uri;
                    if (ok && !typed && TryFillForm(page, html, out uri, out formBody))
                    {
                        typed = true;
                        method = "POST";
                        continue;
                    }
                    Raise(() => ShowFields(ok ? page : null, html));
                    return;
                }
            }
        }

        /// <summary>
        /// Fills the page's first form from UserInput (hidden fields keep their values) when the
        /// user has typed into at least one of its fields.
        /// </summary>
        private static bool TryFillForm(Uri page, string html, out Uri action, out string body)
        {
            body = null;
            List<string[]> fields;
            if (!ReadForm(page, html, out action, out fields) || !fields.Any(f => UserInput.ContainsKey(f[0])))
                return false;
            body = FormBody(fields, name => UserInput.ContainsKey(name) ? UserInput[name] : null);
            return true;
        }

        /// <summary>
        /// The page's first form: its address and, per named input, its name, type, value and
        /// label (the page's label for it, else its name).
        /// </summary>
        private static bool ReadForm(Uri page, string html, out Uri action, out List<string[]> fields)
        {
            action = null; fields = new List<string[]>();
            var form = Regex.Match(html, "<form[^>]*action=\"([^\"]*)\"[^>]*>(.*?)</form>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            if (!form.Success)
                return false;
            foreach (Match input in Regex.Matches(form.Groups[2].Value, "<input[^>]*>", RegexOptions.IgnoreCase))
            {
                string name = Attribute(input.Value, "name"), type = Attribute(input.Value, "type").ToLowerInvariant(), id = Attribute(input.Value, "id");
                if (name.Length == 0)
                    continue;
                var label = Regex.Match(html, "<label[^>]*\\sfor=\"" + Regex.Escape(id) + "\"[^>]*>(.*?)</label>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                string text = id.Length > 0 && label.Success ? PlainText(label.Groups[1].Value) : "";
                fields.Add(new[] { name, type.Length == 0 ? "text" : type, Attribute(input.Value, "value"), text.Length > 0 ? text : name });
            }
            action = new Uri(page, WebUtility.HtmlDecode(form.Groups[1].Value));
            return true;
        }

        private static string Attribute(string tag, string name)
        {
            return WebUtility.HtmlDecode(Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"", RegexOptions.IgnoreCase).Groups[1].Value);
        }

        private static string PlainText(string html)
        {
            return WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(html, "<[^>]*>", " "), "\\s+", " ")).Trim();
        }

        /// <summary>The form's fields as posted: what was typed (typed gives null for the others), else their values.</summary>
        private static string FormBody(List<string[]> fields, Func<string, string> typed)
        {
            return string.Join("&", fields.Select(f => Uri.EscapeDataString(f[0]) + "=" + Uri.EscapeDataString(typed(f[0]) ?? f[2])));
        }

        /// <summary>
        /// Shows the text boxes of the page's first form that the user fills, under the page's text
        /// outside the form, and the button that submits what they typed; a page without such fields clears them.
        /// </summary>
        private void ShowFields(Uri page, string html)
        {
            while (Controls.Count > 0)
                Controls[0].Dispose();
            Uri action;
            List<string[]> fields;
            if (page == null || !ReadForm(page, html, out action, out fields) || !fields.Any(f => f[1] == "text" || f[1] == "password"))
                return;
            var boxes = new Dictionary<string, TextBox>();
            var submitField = fields.FirstOrDefault(f => f[1] == "submit");
            var submit = new Button { Text = submitField != null && submitField[2].Length > 0 ? submitField[2] : "Submit", AutoSize = true, Left = 140 };
            int top = 12;
            string text = PlainText(Regex.Replace(html, "<head.*?</head>|<form.*?</form>|<script.*?</script>", " ", RegexOptions.Singleline | RegexOptions.IgnoreCase));
            if (text.Length > 0)
            {
                Controls.Add(new Label { Text = text, Left = 12, Top = top, AutoSize = true });
                top += 30;
            }
            foreach (var field in fields.Where(f => f[1] == "text" || f[1] == "password"))
            {
                var box = new TextBox { Left = 140, Top = top, Width = 240, Text = field[2], UseSystemPasswordChar = field[1] == "password" };
                box.KeyDown += (sender, e) =>
                {
                    if (e.KeyCode != Keys.Enter) return;
                    e.SuppressKeyPress = true;
                    submit.PerformClick();
                };
                Controls.Add(new Label { Text = field[3], Left = 12, Top = top + 3, Width = 120 });
                Controls.Add(box);
                boxes[field[0]] = box;
                top += 30;
            }
            submit.Top = top;
            submit.Click += delegate
            {
                string body = FormBody(fields, name => boxes.ContainsKey(name) ? boxes[name].Text : null);
                foreach (Control c in Controls)
                    c.Enabled = false;
                Task.Run(() => Navigate(action, "POST", body));
            };
            Controls.Add(submit);
            boxes.Values.First().Focus();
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
