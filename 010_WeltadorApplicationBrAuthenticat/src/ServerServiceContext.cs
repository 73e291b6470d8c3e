/*
 * Holds a per-instance registry of services keyed by the type they are registered under, and fills
 * it by discovering initiator plugins. InitServices scans assemblies already loaded into the
 * application domain for concrete IServerContextInitiator types. It creates each one through its
 * public parameterless constructor and calls its InitContext with the session context, which can
 * register services in turn, as ServerContextInitiator does. GetService and GetServiceInternal
 * then return the first object registered for a type. Constructing any instance also changes a
 * process-wide TLS setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using Weltador.Application.Br.Authenticator.Interfaces;

namespace Weltador.Application.Br.Authenticator
{
    public abstract class ServerServiceContext
    {
        /// <summary>
        /// Each type maps to a list in registration order. Only element 0 is ever returned, so
        /// later registrations for the same type are kept but never served.
        /// </summary>
        private readonly Dictionary<Type, List<object>> contextServices = new Dictionary<Type, List<object>>();

        protected ServerServiceContext()
        {
            // ServicePointManager.SecurityProtocol is static, so this pins TLS 1.2 for the whole
            // process, not just for this context.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// Throws a plain Exception when nothing is registered under exactly TT; a service
        /// registered under a base or derived type is not found.
        /// </summary>
        public TT GetService<TT>()
        {
            if (contextServices.TryGetValue(typeof(TT), out var serviceList))
                return (TT)serviceList[0];
            throw new Exception("The object of type " + typeof(TT) + " is not instantiated.");
        }

        public IAuthenticationService AuthenticationService => GetService<IAuthenticationService>();
        public object GetServiceInternal(Type t)
        {
            if (contextServices.TryGetValue(t, out var serviceList))
                return serviceList[0];
            throw new Exception("The object of type " + t + " is not instantiated.");
        }
        /// <summary>
        /// The key is TT, not the object's runtime type, so one object can be registered under
        /// several types. Adding an object that the list already contains, by Equals, is ignored.
        /// </summary>
        public void RegisterService<TT>(object serviceObject)
        {
            if (contextServices.TryGetValue(typeof(TT), out var serviceList))
            {
                if (!serviceList.Contains(serviceObject))
                {
                    serviceList.Add(serviceObject);
                }
            }
            else
            {
                contextServices.Add(typeof(TT), new List<object> { serviceObject });
            }
        }
        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try { return assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
        }

        /// <summary>
        /// A TypeLoadException while inspecting a type counts as "not a plugin" instead of ending
        /// the scan.
        /// </summary>
        private static bool IsServerContextInitiator(Type type)
        {
            try { return typeof(IServerContextInitiator).IsAssignableFrom(type) && !type.IsAbstract; }
            catch (TypeLoadException) { return false; }
        }

        /// <summary>
        /// Only assemblies already loaded into the current domain are searched, so an initiator in
        /// an assembly that is not yet loaded is not found.
        /// </summary>
        public void InitServices(ISessionContext sessionContext)
        {
            var uriBuilder = new UriBuilder(Assembly.GetExecutingAssembly().Location);
            var dir = System.IO.Path.GetDirectoryName(Uri.UnescapeDataString(uriBuilder.Path));

            // An assembly whose types cannot all load (e.g. ones built on a framework part absent
            // here) still offers the types that do load, so it does not stop the whole scan.
            foreach (var plugin in AppDomain.CurrentDomain.GetAssemblies().SelectMany(LoadableTypes).Where(IsServerContextInitiator))
            {
                // Abstract classes and interfaces are skipped by the filter above.
                if (plugin != null && !plugin.Name.Equals("IServerContextInitiator"))
                {

                    // GetConstructor with Type.EmptyTypes finds only a public parameterless
                    // constructor; without one, the loop reaches the throw below.
                    var constructor = plugin.GetConstructor(Type.EmptyTypes);
                    if (constructor != null)
                    {
                        var pluginObj = constructor.Invoke(new object[] { });
                        var initContextMethodInfo = plugin.GetMethod("InitContext", new[] { typeof(ISessionContext) });
                        if (initContextMethodInfo != null)
                        {
                            initContextMethodInfo.Invoke(pluginObj, new object[] { sessionContext });
                            // The continue skips the throw, which is reached only when the
                            // constructor or the InitContext method is missing.
                            continue;
                        }
                    }
                    throw new Exception(plugin.FullName + " does not contain InitContext method which accepts ISessionContext as the parameter");
                }
            }
        }
    }
}
