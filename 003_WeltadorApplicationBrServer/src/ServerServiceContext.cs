/*
 * Keeps a registry of service objects keyed by type for a server context, and on InitContext finds
 * every concrete IServerContextInitiator type in the loaded assemblies and passes it the session.
 * RegisterService files objects under a type key, and GetService or GetServiceInternal return the
 * first object filed under that key. The two properties only work after the matching interfaces
 * have been registered; otherwise they throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Weltador.Application.Br.Authenticator.Interfaces;
using Weltador.Application.Br.Server.Interfaces;

namespace Weltador.Application.Br.Server
{
    /// <summary>
    /// Base class for the client service context classes.
    /// </summary>
    public abstract class ServerServiceContext
    {
        public IAuthenticationService AuthenticationService
        {
            get { return GetService<IAuthenticationService>(); }
        }

        public IAuthorizationService AuthorizationService
        {
            get { return GetService<IAuthorizationService>(); }
        }

        /// <summary>
        /// Each key holds a list, but the getters only ever read index 0, so later registrations
        /// under the same key are kept yet never returned.
        /// </summary>
        private readonly Dictionary<Type, List<object>> contextServices = new Dictionary<Type, List<object>>();

        /// <summary>
        /// ServicePointManager.SecurityProtocol is process-wide, so creating any context replaces
        /// whatever protocol set was configured before.
        /// </summary>
        protected ServerServiceContext()
        {
            //Supports only TLS12 as of now ...
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
        }

        public T GetService<T>()
        {
            List<object> objs;
            if (contextServices.TryGetValue(typeof(T), out objs))
            {
                // The list is never empty here because a key is only added together with its first
                // object.
                return (T)objs[0];
            }

            throw new Exception($"The object of type {typeof(T)} is not instantiated.");
        }

        public object GetServiceInternal(Type t)
        {
            List<object> objs;
            if (contextServices.TryGetValue(t, out objs))
            {
                return objs[0];
            }

            throw new Exception($"The object of type {t} is not instantiated.");
        }

        /// <summary>
        /// The key is T, not the object's runtime type:
        /// RegisterService&lt;IAuthenticationService&gt;(x) makes
        /// GetService&lt;IAuthenticationService&gt;() return x, and a second call with the same x
        /// is skipped by Contains.
        /// </summary>
        public void RegisterService<T>(object serviceObject)
        {
            List<object> objs;
            if (contextServices.TryGetValue(typeof(T), out objs))
            {
                if (!objs.Contains(serviceObject))
                {
                    objs.Add(serviceObject);
                }
            }
            else
            {
                contextServices.Add(typeof(T), new List<object> { serviceObject });
            }
        }

        /// <summary>
        /// This method allows the server services to initialize its contexts with active session context ...
        /// </summary>
        protected void InitContext(ISessionContext sessionContext)
        {
            var codeBasePath = new UriBuilder(Assembly.GetExecutingAssembly().Location);
	        var codeBasePathDirectory = System.IO.Path.GetDirectoryName(Uri.UnescapeDataString(codeBasePath.Path));

            foreach (var contextService in AppDomain.CurrentDomain.GetAssemblies().SelectMany(s => s.GetTypes()).Where(p => typeof(IServerContextInitiator).IsAssignableFrom(p) && !p.IsAbstract))
            {
                if (contextService != null && !contextService.Name.Equals("IServerContextInitiator"))
                {
                    // Only public parameterless constructors are found; without one, control falls
                    // through to the exception below.
                    var ctor = contextService.GetConstructor(Type.EmptyTypes);
                    if (ctor != null)
                    {
                        var instance = ctor.Invoke(new object[0]);
                        var methodInfo = contextService.GetMethod("InitContext", new[] { typeof(ISessionContext) });
                        if (methodInfo != null)
                        {
                            methodInfo.Invoke(instance, new object[] { sessionContext });
                            // Skipping to the next type here is what avoids the throw, so it also
                            // fires when the constructor, not InitContext, is missing.
                            continue;
                        }
                    }

                    throw new Exception($"{contextService.FullName} does not contain InitContext method which accepts ISessionContext as the parameter");
                }
            }
        }
    }
}
