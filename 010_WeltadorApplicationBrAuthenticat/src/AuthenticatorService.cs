/*
 * Signs a session in and keeps its OpenID access token usable, holding the session's settings and
 * tokens in one SessionTokens object. The single-argument constructor copies settings from the
 * session context into a fresh token set. The three-argument constructor does the reverse,
 * restoring a saved token set into the context. Authenticate handles Basic and resource-owner
 * sign-in synchronously, and its async overload drives implicit-flow login through a web view UI.
 * GetOpenIdAccessToken returns the stored token, refreshes it or signs in again. Its synchronous
 * helpers run the UI work on a separate STA thread and block until it finishes.
 */
using Weltador.Application.Br.Authenticator.Enumerations;
using Weltador.Application.Br.Authenticator.Interfaces;
using Weltador.Application.Br.Connectioninfo;
using Weltador.Application.Br.Connectioninfo.Interfaces;
using System;
using System.ComponentModel;
using System.Security;
using System.Threading;
using System.Threading.Tasks;

namespace Weltador.Application.Br.Authenticator
{
    public class AuthenticatorService : IAuthenticationService
    {
        private readonly ISessionContext sessionContext;
        /// <summary>
        /// Created lazily by InitOidcClient and reused afterwards. Its authority, client id,
        /// redirect URI and scope are fixed when it is first built, so later changes to the session
        /// properties do not reach it.
        /// </summary>
        private IdentityModel.OidcClient.OidcClient oidcClient;
        /// <summary>
        /// The single token set this service updates in place; GetSessionTokens hands out this same
        /// object.
        /// </summary>
        private readonly SessionTokens sessionTokens;
        /// <summary>
        /// Discovery document fetched on the first resource-owner sign-in and cached for the life
        /// of this service, so the token endpoint is looked up only once.
        /// </summary>
        private IdentityModel.Client.DiscoveryDocumentResponse dis;

        /// <summary>
        /// Set by the three-argument constructor or by the implicit-flow Authenticate overload.
        /// While it is null, the synchronous refresh and implicit sign-in helpers do no work and
        /// report failure.
        /// </summary>
        public AuthenticationWebViewUi AuthenticationWebViewUi { get; private set; }

        /// <summary>
        /// Copies connection settings and languages out of the context into a new token set. No web
        /// view UI is attached, so GetRefreshTokenResultSync returns null on this path and expired
        /// tokens lead straight to a new sign-in.
        /// </summary>
        public AuthenticatorService(ISessionContext sessionContext)
        {
            this.sessionContext = sessionContext;
            sessionTokens = new SessionTokens();
            sessionTokens.ConnectString = sessionContext.ConnectString.AbsoluteUri;
            // Enum values are stored as their names so the three-argument constructor can parse
            // them back with Enum.TryParse.
            sessionTokens.EndPointType = sessionContext.EndPointType.ToString();
            sessionTokens.ProjectionVersion = sessionContext.ProjectionVersion;
            sessionTokens.AuthType = sessionContext.AuthenticationType.ToString();
            sessionTokens.ClientLang = sessionContext.GetSessionProperty(SessionPropertyNamesEnum.ClientLang) as string;
            sessionTokens.ServerLang = sessionContext.GetSessionProperty(SessionPropertyNamesEnum.ServerLang) as string;
        }

        /// <summary>
        /// Restores a context from a saved token set. Values written into the context here are read
        /// back later, for instance by InitOidcClient at the end of this constructor.
        /// </summary>
        public AuthenticatorService(ISessionContext sessionContext, ISessionTokens sessionTokens, AuthenticationWebViewUi authenticationWebViewUi)
        {
            this.sessionContext = sessionContext;
            this.AuthenticationWebViewUi = authenticationWebViewUi;
            // The field keeps the concrete SessionTokens, while the other reads in this
            // constructor go through the interface parameter.
            this.sessionTokens = sessionTokens as SessionTokens;
            sessionContext.ConnectString = new Uri(sessionTokens.ConnectString);
            // Names are matched case-sensitively. An unknown value throws
            // InvalidEnumArgumentException after ConnectString is set but before the remaining
            // properties are written.
            if (!Enum.TryParse<EndpointTypeEnum>(sessionTokens.EndPointType, out var endPointType))
                throw new InvalidEnumArgumentException(sessionTokens.EndPointType + " is not a valid EndPointType");
            sessionContext.EndPointType = endPointType;
            sessionContext.ProjectionVersion = sessionTokens.ProjectionVersion;
            if (!Enum.TryParse<AuthTypeEnum>(sessionTokens.AuthType, out var authType))
                throw new InvalidEnumArgumentException(sessionTokens.AuthType + " is not a valid AuthType");
            sessionContext.AuthenticationType = authType;
            sessionContext.SetSessionProperty(SessionPropertyNamesEnum.ClientLang, sessionTokens.ClientLang);
            sessionContext.SetSessionProperty(SessionPropertyNamesEnum.ServerLang, sessionTokens.ServerLang);
            sessionContext.SetSessionProperty(SessionPropertyNamesEnum.AuthOpenIdClientId, sessionTokens.ClientId);
            // The secret too, so a resource-owner session signs in again when its token runs out.
            sessionContext.SetSessionProperty(SessionPropertyNamesEnum.AuthOpenIdClientSecret, this.sessionTokens.ClientSecret);
            sessionContext.SetSessionProperty(SessionPropertyNamesEnum.AuthOpenIdScope, sessionTokens.Scope);
            sessionContext.SetSessionProperty(SessionPropertyNamesEnum.AuthOpenIdAuthority, sessionTokens.Authority);
            sessionContext.SetSessionProperty(SessionPropertyNamesEnum.AuthOpenIdRedirectUri, sessionTokens.RedirectUrl);
            // Builds a client with no browser from the OpenID properties set just above; a later
            // implicit-flow Authenticate call only attaches a browser to this same client.
            if (oidcClient == null)
                oidcClient = InitOidcClient();
        }

        /// <summary>
        /// An existing client keeps all its options and only has its Browser replaced. Otherwise a
        /// new client is built as in the parameterless overload, but with the browser set.
        /// </summary>
        private IdentityModel.OidcClient.OidcClient InitOidcClient(IdentityModel.OidcClient.Browser.IBrowser browser)
        {
            if (oidcClient != null)
            {
                oidcClient.Options.Browser = browser;
                return oidcClient;
            }
            // The OpenID settings are read from the session context and mirrored into the token
            // set, which the three-argument constructor can later write back into a context.
            sessionTokens.ClientId = (string)sessionContext.GetSessionProperty(SessionPropertyNamesEnum.AuthOpenIdClientId);
            sessionTokens.Authority = (string)sessionContext.GetSessionProperty(SessionPropertyNamesEnum.AuthOpenIdAuthority);
            sessionTokens.RedirectUrl = (string)sessionContext.GetSessionProperty(SessionPropertyNamesEnum.AuthOpenIdRedirectUri);
            sessionTokens.Scope = (string)sessionContext.GetSessionProperty(SessionPropertyNamesEnum.AuthOpenIdScope);
            // Issuer-name validation is turned off in the discovery policy, so the discovery
            // document is accepted even when its issuer differs from the configured authority.
            var options = new IdentityModel.OidcClient.OidcClientOptions
            {
                Browser = browser,
                Authority = sessionTokens.Authority,
                ClientId = sessionTokens.ClientId,
                RedirectUri = sessionTokens.RedirectUrl,
                Scope = sessionTokens.Scope,
                Policy = new IdentityModel.OidcClient.Policy
                {
                    Discovery = new IdentityModel.Client.DiscoveryPolicy {ValidateIssuerName = false}
                }
            };
            oidcClient = new IdentityModel.OidcClient.OidcClient(options);
            return oidcClient;
        }

        /// <summary>
        /// Used where no browser is involved. An existing client is returned untouched, with
        /// whatever browser it already has.
        /// </summary>
        private IdentityModel.OidcClient.OidcClient InitOidcClient()
        {
            if (oidcClient != null)
                return oidcClient;
            sessionTokens.ClientId = (string)sessionContext.GetSessionProperty(SessionPropertyNamesEnum.AuthOpenIdClientId);
            sessionTokens.Authority = (string)sessionContext.GetSessionProperty(SessionPropertyNamesEnum.AuthOpenIdAuthority);
            sessionTokens.RedirectUrl = (string)sessionContext.GetSessionProperty(SessionPropertyNamesEnum.AuthOpenIdRedirectUri);
            sessionTokens.Scope = (string)sessionContext.GetSessionProperty(SessionPropertyNamesEnum.AuthOpenIdScope);
            var options = new IdentityModel.OidcClient.OidcClientOptions
            {
                Authority = sessionTokens.Authority,
                ClientId = sessionTokens.ClientId,
                RedirectUri = sessionTokens.RedirectUrl,
                Scope = sessionTokens.Scope,
                Policy = new IdentityModel.OidcClient.Policy
                {
                    Discovery = new IdentityModel.Client.DiscoveryPolicy {ValidateIssuerName = false}
                }
            };
            oidcClient = new IdentityModel.OidcClient.OidcClient(options);
            return oidcClient;
        }

        /// <summary>
        /// Handles Basic and resource-owner sessions and throws NotSupportedException for every
        /// other type, including implicit flow. It either returns true or throws; it never returns
        /// false.
        /// </summary>
        public bool Authenticate()
        {
            if (sessionContext.AuthenticationType == Enumerations.AuthTypeEnum.Basic)
            {
                var password = (string)sessionContext.GetSessionProperty(SessionPropertyNamesEnum.Password);
                var username = (string)sessionContext.GetSessionProperty(SessionPropertyNamesEnum.Username);
                // Basic sign-in makes no server call of its own: the credentials are only copied
                // into the token set before authorization info is fetched.
                sessionTokens.Password = password;
                sessionTokens.UserName = username;
                sessionContext.GetService<IAuthorizationServiceBase>().FetchAuthorizationInfo(true);
                return true;
            }
            if (sessionContext.AuthenticationType == Enumerations.AuthTypeEnum.OpenIdResourceOwner)
            {
                if (dis == null)
                    dis = OidcUtil.GetOidcDiscoveryDocument(sessionContext.ConnectString.AbsoluteUri);
                oidcClient = InitOidcClient();

                var clientId = (string)sessionContext.GetSessionProperty(Enumerations.SessionPropertyNamesEnum.AuthOpenIdClientId);
                var clientSecret = (string)sessionContext.GetSessionProperty(SessionPropertyNamesEnum.AuthOpenIdClientSecret);
                var password = (string)sessionContext.GetSessionProperty(SessionPropertyNamesEnum.Password);
                var username = (string)sessionContext.GetSessionProperty(SessionPropertyNamesEnum.Username);
                sessionTokens.ClientId = clientId;
                sessionTokens.ClientSecret = clientSecret;
                sessionTokens.Password = password;
                sessionTokens.UserName = username;
                // Posts the client id and secret to the discovery document's token endpoint and
                // blocks until the reply arrives.
                var tokenResponse = OidcUtil.AuthenticateServiceAccount(new Uri(dis.TokenEndpoint), clientId, clientSecret, username, password);
                // An error reply is raised as a plain Exception carrying the server's description,
                // and the stored access and refresh tokens keep their earlier values.
                if (tokenResponse.IsError)
                    throw new Exception(tokenResponse.ErrorDescription);
                var now = DateTime.Now;
                sessionTokens.AccessToken = tokenResponse.AccessToken;
                sessionTokens.RefreshToken = tokenResponse.RefreshToken;
                // Expiry is counted from the moment the reply was handled. With an ExpiresIn of
                // 300, the token counts as valid until five minutes after that moment.
                sessionTokens.AccessTokenExpireTime = now.Add(new TimeSpan(0, 0, 0, tokenResponse.ExpiresIn));
                return true;
            }
            throw new NotSupportedException();
        }

        public string GetOpenIdAccessToken()
        {
            // Tokens with 15 seconds or less left are treated as expired. A token expiring in 10
            // seconds goes to refresh; one expiring in 20 seconds is returned as is.
            var validUntil = DateTime.Now + new TimeSpan(0, 0, 0, 15);
            if (sessionContext.AuthenticationType == Enumerations.AuthTypeEnum.OpenIdImplicitFlow || sessionContext.AuthenticationType == Enumerations.AuthTypeEnum.OpenIdResourceOwner)
            {
                if (sessionTokens.AccessTokenExpireTime > validUntil)
                    return sessionTokens.AccessToken;

                // A null result means either that no UI is set or that the refresh threw; in both
                // cases the code falls through to a full sign-in.
                var refreshResult = GetRefreshTokenResultSync();
                if (refreshResult != null && !refreshResult.IsError)
                {
                    sessionTokens.AccessToken = refreshResult.AccessToken;
                    sessionTokens.AccessTokenExpireTime = refreshResult.AccessTokenExpiration.DateTime;
                    sessionTokens.RefreshToken = refreshResult.RefreshToken;
                    return sessionTokens.AccessToken;
                }

                // Implicit flow signs in again through the web view, and resource owner repeats
                // the credential sign-in. Because Authenticate() throws rather than returning
                // false, only the implicit path can reach the SecurityException below.
                bool authenticated;
                if (sessionContext.AuthenticationType == Enumerations.AuthTypeEnum.OpenIdImplicitFlow)
                    authenticated = AuthenticateOpenIdSync();
                else
                    authenticated = Authenticate();
                if (!authenticated)
                    throw new SecurityException("WELTADOR Business Reporter session has expired. Please re-login using the Login button.");
                return sessionTokens.AccessToken;
            }
            // Basic sessions have no OpenID token and end here.
            throw new Exception("Not supported!!");
        }

        /// <summary>
        /// Runs the implicit-flow login to completion from synchronous code, and returns false at
        /// once when no UI is set.
        /// </summary>
        private bool AuthenticateOpenIdSync()
        {
            if (AuthenticationWebViewUi != null)
            {
                var taskCompletionSource = new TaskCompletionSource<bool>();
                // The worker thread takes the UI's current dispatcher, queues the login on it and
                // then calls Run. The queued work requests shutdown of that same dispatcher once
                // the login settles.
                var thread = new Thread(() =>
                {
                    try
                    {
                        var currentDispatcher = AuthenticationWebViewUi.GetCurrentDispatcher();
                        AuthenticationWebViewUi.InvokeAsync<Task>(async () =>
                        {
                            try
                            {
                                var result = await Authenticate(AuthenticationWebViewUi);
                                // The outcome reaches the blocked caller only through this
                                // completion source, either as a result or as an exception.
                                taskCompletionSource.SetResult(result);
                            }
                            catch (Exception ex)
                            {
                                taskCompletionSource.TrySetException(ex);
                            }
                            AuthenticationWebViewUi.BeginInvokeShutdown(currentDispatcher);
                        }, currentDispatcher);
                        AuthenticationWebViewUi.Run();
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("An exception occurred: " + e.Message);
                        taskCompletionSource.TrySetException(e);
                    }
                });
                // Apartment state must be set before Start, so the thread is made
                // single-threaded-apartment here.
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                // Blocks the calling thread until the login finishes. An exception from the login
                // surfaces here wrapped in an AggregateException by Task.Result.
                return taskCompletionSource.Task.Result;
            }
            return false;
        }

        /// <summary>
        /// Uses the same thread-and-dispatcher pattern as AuthenticateOpenIdSync. Every failure,
        /// including a thrown exception, becomes a null result instead of an exception.
        /// </summary>
        private IdentityModel.OidcClient.Results.RefreshTokenResult GetRefreshTokenResultSync()
        {
            if (AuthenticationWebViewUi != null && sessionTokens != null)
            {
                var taskCompletionSource = new TaskCompletionSource<IdentityModel.OidcClient.Results.RefreshTokenResult>();
                var thread = new Thread(() =>
                {
                    try
                    {
                        var currentDispatcher = AuthenticationWebViewUi.GetCurrentDispatcher();
                        AuthenticationWebViewUi.InvokeAsync<Task>(async () =>
                        {
                            try
                            {
                                // Uses the refresh token stored by the last sign-in or refresh.
                                var result = await oidcClient.RefreshTokenAsync(sessionTokens.RefreshToken);
                                taskCompletionSource.SetResult(result);
                            }
                            catch (Exception)
                            {
                                taskCompletionSource.TrySetResult(null);
                            }
                            AuthenticationWebViewUi.BeginInvokeShutdown(currentDispatcher);
                        }, currentDispatcher);
                        AuthenticationWebViewUi.Run();
                    }
                    catch (Exception)
                    {
                        taskCompletionSource.TrySetResult(null);
                    }
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                return taskCompletionSource.Task.Result;
            }
            return null;
        }

        /// <summary>
        /// For implicit flow, the argument must be an AuthenticationWebViewUi; it is kept and used
        /// as the OIDC browser. Resource owner delegates to the synchronous Authenticate, so that
        /// branch completes without awaiting anything.
        /// </summary>
        public async Task<bool> Authenticate(object authenticationWebViewUiObj)
        { 
            if(this.sessionContext.AuthenticationType==Enumerations.AuthTypeEnum.OpenIdImplicitFlow)
            {
                AuthenticationWebViewUi = authenticationWebViewUiObj as AuthenticationWebViewUi
                    ?? throw new Exception($"Argument UI Helper should be of type {typeof(AuthenticationWebViewUi)}and cannot be null.");

                oidcClient = InitOidcClient(browser: AuthenticationWebViewUi);
                
                var result = await oidcClient.LoginAsync();

                // A user-closed window returns false before the result's error is checked, so
                // closing the login window is not reported as an error.
                if (AuthenticationWebViewUi.IsUserClosed)
                    return false;

                if (result.IsError)
                    throw new Exception(result.Error);

                sessionTokens.AccessToken = result.AccessToken;
                sessionTokens.AccessTokenExpireTime = result.AccessTokenExpiration.DateTime;
                sessionTokens.RefreshToken = result.RefreshToken;
                // ServerLang is taken from the session property, while ClientLang comes from the
                // context's own ClientLang member.
                sessionTokens.ServerLang = this.sessionContext.GetSessionProperty(SessionPropertyNamesEnum.ServerLang) as string;
                sessionTokens.ClientLang = this.sessionContext.ClientLang;
                sessionContext.GetService<IAuthorizationServiceBase>().FetchAuthorizationInfo(true);
                return true;
            }
            if (this.sessionContext.AuthenticationType == Enumerations.AuthTypeEnum.OpenIdResourceOwner)
            {
                return Authenticate();
            }
            throw new NotSupportedException();
        }

        /// <summary>
        /// Only implicit-flow sessions that already hold an access token can log out. A default
        /// logout request goes through the OIDC client, and the stored tokens are left unchanged
        /// afterwards.
        /// </summary>
        public async Task<bool> Logout()
        {
            if (sessionContext.AuthenticationType != Enumerations.AuthTypeEnum.OpenIdImplicitFlow)
                throw new NotSupportedException("Only OpenID authentication is supported");
            if (string.IsNullOrEmpty(sessionTokens.AccessToken))
                throw new SecurityException("Session is not yet valid to log out.");
            var request = new IdentityModel.OidcClient.LogoutRequest();
            var result = await oidcClient.LogoutAsync(request);
            if (result.IsError)
                throw new Exception(result.Error);
            return true;
        }

        /// <summary>
        /// Returns the live token set, not a copy, so later updates by this service show up in it.
        /// </summary>
        internal ISessionTokens GetSessionTokens()
        {
            return sessionTokens;
        }

        public string ServerServiceName => string.Empty;
    }
}
