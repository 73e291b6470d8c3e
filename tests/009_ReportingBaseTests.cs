/*
 * Tests session sign-in and grant checks against a local sign-in server that the constructor
 * starts and seeds, and that Dispose stops, for each test. The seed is one user, three grants and
 * one client. Each test builds a SessionContext on that server's URL and authenticates it. It then
 * checks the Authorization header, the session tokens, or the answers of the authorization
 * service. The grants seeded here are exactly what GrantsDecideWhatTheUserMayCall expects to be
 * allowed or refused.
 */
using System;
using System.Text;
using Microsoft.OData.Client;
using Weltador.Application.Br.Authenticator;
using Weltador.Application.Br.Authenticator.Enumerations;
using Weltador.Application.Br.Authenticator.Interfaces;
using Weltador.Application.Br.Authorizer;
using Weltador.Application.Br.Server.Enumerations;
using Weltador.Application.Br.Server.Interfaces;
using Weltador.Stubs.SignIn;
using Xunit;

namespace Weltador.Tests.Part009
{
    /// <summary>
    /// Sessions of 010 and grants of 021 against the sign-in stand-in on 127.0.0.1.
    /// </summary>
    public class SessionTests : IDisposable
    {
        readonly SignInServer signIn;

        public SessionTests()
        {
            AuthorizerDependencyLoader.Init();
            signIn = SignInServer.Start(0, "weltador", null);
            signIn.AddUser("alice", "secret pw");
            // The design handler is granted with no action or entity, which is enough for an
            // interface-only check and no more.
            signIn.Grant("alice", "BrClientReportDesignHandler");
            // The writeback handler is granted only together with the XlrTemplate entity, once
            // with the action "_CRUD_READ_".
            signIn.Grant("alice", "BrClientWritebackHandler", "_CRUD_READ_", "XlrTemplate");
            // This grant has an empty action, and it is the one that lets the UpdateStream check
            // with an empty Action pass.
            signIn.Grant("alice", "BrClientWritebackHandler", string.Empty, "XlrTemplate");
            signIn.AddClient("renderer", "s3cret");
        }

        public void Dispose()
        {
            signIn.Stop();
        }

        /// <summary>A service of the session as the server implementation registers it.</summary>
        interface IDesignService : IServiceBase { }
        interface IWritebackService : IServiceBase { }
        /// <summary>
        /// One class implements both service interfaces, so each registration differs only in its
        /// ServerServiceName, which carries the handler name granted in the constructor.
        /// </summary>
        class Service : IDesignService, IWritebackService
        {
            public string ServerServiceName { get; set; }
        }
        /// <summary>
        /// Empty type used only as the Entity of authorization checks; its name matches the entity
        /// named in the grants.
        /// </summary>
        class XlrTemplate { }

        /// <summary>
        /// Builds a Database-auth, Core-endpoint session for the seeded user with the given
        /// password, so tests can pass the right password or a wrong one.
        /// </summary>
        SessionContext BasicSession(string password)
        {
            var session = new SessionContext(AuthTypeEnum.Database, EndpointTypeEnum.Core, new Uri(signIn.Url), "v1");
            session.SetSessionProperty(SessionPropertyNamesEnum.UserName, "alice");
            session.SetSessionProperty(SessionPropertyNamesEnum.UserPassword, password);
            return session;
        }

        [Fact]
        public void UserAndPasswordSessionAddsBasicHeaderToRequests()
        {
            var session = BasicSession("secret pw");

            Assert.True(session.AuthenticationService.Authenticate());

            var message = session.OnMessageCreating(new DataServiceClientRequestMessageArgs("GET", new Uri(signIn.Url + "main/ifsapplications/projection/v1/X.svc/Y"), false, false, null));
            // The expected header shows the password is escaped before Base64 encoding: "secret
            // pw" becomes "secret%20pw", so "user:secret%20pw" is encoded, not the raw text.
            Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("alice:secret%20pw")), message.GetHeader("Authorization"));
            // The concrete SessionTokens type is needed to read UserName.
            Assert.Equal("alice", ((Weltador.Application.Br.Connectioninfo.SessionTokens)session.GetSessionTokens()).UserName);
        }

        [Fact]
        public void TokensAreReadOnlyByCallersSignedWithTheKeyOfTheirAssembly()
        {
            var session = BasicSession("secret pw");
            Assert.True(session.AuthenticationService.Authenticate());
            var tokens = (Weltador.Application.Br.Connectioninfo.SessionTokens)session.GetSessionTokens();
            Assert.Equal("secret pw", tokens.Password);

            // a caller signed with another key, here the framework's Lazy calling the getter itself, is refused
            var password = (Func<string>)Delegate.CreateDelegate(typeof(Func<string>), tokens, "get_Password");
            Assert.Throws<Exception>(() => new Lazy<string>(password).Value);
        }

        [Fact]
        public void WrongPasswordIsRefusedWhenGrantsAreFetched()
        {
            var session = BasicSession("wrong");

            // A wrong password makes Authenticate throw rather than return false; ThrowsAny
            // accepts any exception type.
            Assert.ThrowsAny<Exception>(() => session.AuthenticationService.Authenticate());
        }

        [Fact]
        public void ServiceAccountSignsInAndSendsBearerToken()
        {
            var session = new SessionContext(AuthTypeEnum.OpenIdResourceOwner, EndpointTypeEnum.Main, new Uri(signIn.Url), "v1");
            session.SetSessionProperty(SessionPropertyNamesEnum.ClientId, "renderer");
            session.SetSessionProperty(SessionPropertyNamesEnum.AuthOpenIdClientSecret, "s3cret");
            // The resource-owner flow is given a client id, a secret and the server's authority
            // URL instead of a user name and password.
            session.SetSessionProperty(SessionPropertyNamesEnum.AuthorityUrl, signIn.Authority);

            Assert.True(session.AuthenticationService.Authenticate());

            var tokens = session.GetSessionTokens();
            Assert.False(string.IsNullOrEmpty(tokens.AccessToken));
            Assert.True(tokens.AccessTokenExpireTime > DateTime.Now);
            // Here the bearer header is read from GetServerInjectionProperties, not from a created
            // request message as in the basic test.
            Assert.Equal("Bearer " + tokens.AccessToken, session.GetServerInjectionProperties()["Authorization"]);
        }

        [Fact]
        public void GrantsDecideWhatTheUserMayCall()
        {
            var session = BasicSession("secret pw");
            session.AuthenticationService.Authenticate();
            session.RegisterService<IDesignService>(new Service { ServerServiceName = "BrClientReportDesignHandler" });
            session.RegisterService<IWritebackService>(new Service { ServerServiceName = "BrClientWritebackHandler" });
            // All checks below name the service by interface type only; the registrations above
            // tie each interface to its granted handler name.
            var authorization = session.GetService<IAuthorizationService>();

            Assert.True(authorization.IsAuthorized(new AuthorizationInfo { Interface = typeof(IDesignService) }));
            // The writeback grants all carry an entity, so a check without one is refused.
            Assert.False(authorization.IsAuthorized(new AuthorizationInfo { Interface = typeof(IWritebackService) }));
            Assert.True(authorization.IsAuthorized(new AuthorizationInfo { Interface = typeof(IWritebackService), Entity = typeof(XlrTemplate), CrudAction = CrudEnum.Read }));
            // Update has no matching grant; only the read action and the empty action were
            // granted.
            Assert.False(authorization.IsAuthorized(new AuthorizationInfo { Interface = typeof(IWritebackService), Entity = typeof(XlrTemplate), CrudAction = CrudEnum.Update }));
            Assert.True(authorization.IsAuthorized(new AuthorizationInfo { Interface = typeof(IWritebackService), Entity = typeof(XlrTemplate), CrudAction = CrudEnum.UpdateStream, Action = string.Empty }));
            // The same entity and action on the design service fail, because the design handler's
            // grant names no entity.
            Assert.False(authorization.IsAuthorized(new AuthorizationInfo { Interface = typeof(IDesignService), Entity = typeof(XlrTemplate), CrudAction = CrudEnum.UpdateStream, Action = string.Empty }));
        }
    }
}
