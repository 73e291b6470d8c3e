using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Weltador.Application.Br.Authenticator.Interactive;
using Weltador.Application.Br.Authorizer;
using Weltador.Application.Br.Connectioninfo;
using Weltador.Stubs.SignIn;
using Xunit;

namespace Weltador.Tests.Part009
{
    /// <summary>
    /// The end user login form of 002, shown for real under Xvfb, signing in through the sign-in
    /// stand-in in its (stand-in) browser.
    /// </summary>
    public class LoginFormTests : IDisposable
    {
        readonly SignInServer signIn;

        public LoginFormTests()
        {
            AuthorizerDependencyLoader.Init();
            signIn = SignInServer.Start(0, "weltador", null);
            signIn.AddUser("alice", "secret pw");
            signIn.Grant("alice", "BrClientReportDesignHandler");
        }

        public void Dispose()
        {
            Microsoft.Web.WebView2.WinForms.WebView2.UserInput.Clear();
            signIn.Stop();
        }

        /// <summary>
        /// Mono's WindowsFormsSynchronizationContext posts the awaits of every UI thread through one
        /// control made on the process's first UI thread; the form's thread takes that part while
        /// its form runs (there is no such field on .NET Framework).
        /// </summary>
        static readonly FieldInfo MonoInvokeControl = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static);

        static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control child in AllControls(c))
                    yield return child;
            }
        }

        /// <summary>
        /// Shows the form on its own UI thread, types the server address and signs in as the OK
        /// button does; message boxes that open are closed and their text kept, and what the user
        /// does at the sign-in window is given.
        /// </summary>
        static void ShowAndSignIn(string server, Action<EndUserLoginForm, bool, bool> check, List<string> messages, Action<Form> atSignInWindow = null)
        {
            Exception failure = null;
            object previousInvokeControl = null;
            var ui = new Thread(() =>
            {
                try
                {
                    // A user's desktop has a named culture (the form reads its language prefix).
                    Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                    var marshal = new Control();
                    marshal.CreateControl();
                    previousInvokeControl = MonoInvokeControl?.GetValue(null);
                    MonoInvokeControl?.SetValue(null, marshal);
                    var form = new EndUserLoginForm();
                    var text = AllControls(form).OfType<TextBox>().Single();
                    var ok = AllControls(form).OfType<Button>().Single(b => b.Text == "OK");
                    var watch = new System.Windows.Forms.Timer { Interval = 200 };
                    watch.Tick += delegate
                    {
                        foreach (Form box in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f != form && f.Text.Contains("Login")).ToList())
                        {
                            messages.Add(string.Join(" ", AllControls(box).Select(c => c.Text)));
                            box.Close();
                        }
                        foreach (Form window in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Name == "OpenIdAuthentication" && f.Visible).ToList())
                            atSignInWindow?.Invoke(window);
                    };
                    watch.Start();
                    form.Shown += async delegate
                    {
                        try
                        {
                            text.Text = "";
                            bool emptyRefused = !ok.Enabled;
                            text.Text = server;
                            bool authenticated = await form.Authenticate();
                            check(form, emptyRefused, authenticated);
                        }
                        catch (Exception e)
                        {
                            failure = e;
                        }
                        finally
                        {
                            form.Close();
                        }
                    };
                    System.Windows.Forms.Application.Run(form);
                }
                catch (Exception e)
                {
                    failure = e;
                }
                finally
                {
                    MonoInvokeControl?.SetValue(null, previousInvokeControl);
                }
            });
            ui.IsBackground = true;
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(ui.Join(TimeSpan.FromSeconds(60)), "the login form did not finish");
            if (failure != null)
                throw new Exception("login failed", failure);
        }

        [Fact]
        public void SignsInWithUserAndPasswordAndReturnsSessionWithTokens()
        {
            Microsoft.Web.WebView2.WinForms.WebView2.UserInput["username"] = "alice";
            Microsoft.Web.WebView2.WinForms.WebView2.UserInput["password"] = "secret pw";
            var messages = new List<string>();
            bool refused = false, signedIn = false;
            SessionTokens tokens = null;
            Weltador.Application.Br.Authenticator.Interfaces.ISessionContext session = null;

            ShowAndSignIn(signIn.Url, (form, emptyRefused, authenticated) =>
            {
                refused = emptyRefused;
                signedIn = authenticated;
                session = form.SessionContext;
                tokens = form.SessionContext?.GetSessionTokens() as SessionTokens;
            }, messages);

            Assert.Empty(messages);
            Assert.True(refused);
            Assert.True(signedIn);
            Assert.False(string.IsNullOrEmpty(tokens.AccessToken));
            Assert.False(string.IsNullOrEmpty(tokens.RefreshToken));
            Assert.True(tokens.AccessTokenExpireTime > DateTime.Now);

            // Once the access token's lifetime is over, the next server calls get a refreshed one, also
            // the parallel queries of one command (as Load Report's), each refreshing at the same time.
            string first = tokens.AccessToken;
            tokens.AccessTokenExpireTime = DateTime.Now;
            var refresh = System.Threading.Tasks.Task.WhenAll(Enumerable.Range(0, 2).Select(_ => System.Threading.Tasks.Task.Run(() => session.AuthenticationService.GetOpenIdAccessToken())));
            Assert.True(refresh.Wait(TimeSpan.FromSeconds(30)), "the refresh did not finish");
            Assert.DoesNotContain(first, refresh.Result);
        }
        [Fact]
        public void SignsInWithWhatTheUserTypesAtTheSignInPageAfterAWrongPassword()
        {
            var messages = new List<string>();
            int submitted = 0;
            bool signedIn = false;

            ShowAndSignIn(signIn.Url, (form, emptyRefused, authenticated) => signedIn = authenticated, messages, window =>
            {
                // The person at the screen types into the page's boxes and presses its button; the refusal is shown above them.
                var page = AllControls(window).OfType<Microsoft.Web.WebView2.WinForms.WebView2>().Single();
                var boxes = page.Controls.OfType<TextBox>().ToList();
                if (boxes.Count != 2 || !boxes[0].Enabled)
                    return;
                if (submitted == 1 && !page.Controls.OfType<Label>().Any(l => l.Text.Contains("Invalid username or password")))
                    return;
                boxes[0].Text = "alice";
                boxes[1].Text = submitted++ == 0 ? "wrong" : "secret pw";
                page.Controls.OfType<Button>().Single(b => b.Text == "Sign In").PerformClick();
            });

            Assert.Empty(messages);
            Assert.Equal(2, submitted);
            Assert.True(signedIn);
        }

        [Fact]
        public void WrongPasswordAndClosedSignInWindowLeaveNoSession()
        {
            Microsoft.Web.WebView2.WinForms.WebView2.UserInput["username"] = "alice";
            Microsoft.Web.WebView2.WinForms.WebView2.UserInput["password"] = "wrong";
            var messages = new List<string>();
            bool signedIn = true;
            object session = "unset";

            ShowAndSignIn(signIn.Url, (form, emptyRefused, authenticated) =>
            {
                signedIn = authenticated;
                session = form.SessionContext;
            }, messages, window =>
            {
                // The user reads the refusal in the sign-in window and closes it.
                if (AllControls(window).OfType<Microsoft.Web.WebView2.WinForms.WebView2>().Any(w => (w.DocumentText ?? "").Contains("Invalid username or password")))
                    window.Close();
            });

            Assert.False(signedIn);
            Assert.Null(session);
            Assert.Empty(messages);
        }
    }
}
