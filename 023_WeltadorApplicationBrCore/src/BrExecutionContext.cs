using System.Collections.Generic;
using System.Reflection;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Util;
using System;
using System.IO;
using System.Threading;
using System.Linq;

namespace Weltador.Application.Br.Core
{
    /// <summary>
    /// Contains all the classes that the Configurator should return. A execution context
    /// </summary>
    public class BrExecutionContext
    {
        /// <summary>
        /// Not used by any of the code shown here.
        /// </summary>
        private const string schemeSuffix = "://";

        private IParameterUtil parameterUtil;

        /// <summary>
        /// The object itself
        /// </summary>
        public static BrExecutionContext Context
        {
            // The ThreadLocal already makes an instance for each thread. This null check rebuilds
            // the context after ReleaseMemory has set it to null.
            get
            {
                if (lazy.Value == null)
                {
                    lazy.Value = new BrExecutionContext();
                }
                return lazy.Value;
            }
        }

        /// <summary>
        /// ParameterUtil object for global report parameters
        /// </summary>
        public static IParameterUtil ParameterUtil
        {
            get { return Context.parameterUtil; }
        }

        /// <summary>
        /// Release load memory
        /// </summary>
        public void ReleaseMemory()
        {
            // Only this thread's context is dropped, including its factories and objects; other
            // threads keep theirs.
            lazy.Value = null; // this will be recreated when we get into Context (this object) on next start of excel.
            // If we do it lazy, we will not have close down the process in order to get all memory released to OS
        }

        /// <summary>
        /// Intialize all factories and dependencies to be able to run reports
        /// </summary>
        public static void InitContext()
        {
            //Starts execution context initiators in order to initiate the execution context
            var assemblyName = Assembly.GetExecutingAssembly().CodeBase ?? Assembly.GetExecutingAssembly().Location;
            var uri = new UriBuilder(assemblyName);
            String mainFolder = Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));                           

            // An assembly with types that cannot be loaded (e.g. WPF types where WPF is absent)
            // gives only its loadable types, and a type whose base cannot be loaded is passed over,
            // so neither stops the discovery.
            var allTypes = AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(s => { try { return s.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                .Where(p => { try { return typeof(IExecutionContextInitiator).IsAssignableFrom(p); } catch (TypeLoadException) { return false; } });

            // The filter also matches the interface itself and abstract types. The interface is
            // skipped by name; any other type without a static InitContext fails and is reported
            // inside the catch.
            foreach(Type assembly in allTypes)
            {
                try
                {
                    if(assembly!= null && !assembly.Name.Equals("IExecutionContextInitiator")) 
                        //Remove the IExecutionContextInitiator because it gives an error
                        assembly.GetMethod("InitContext").Invoke(null, null);
                }
                catch (Exception e)
                {
                    // One initiator that fails does not stop the others from running.
                    ErrorManager.Report("Failed loading Context", e, true);
                }                                
            }            
        }
        
         
        /// <summary>
        /// Sets the ParameterUtil object with global report parameters
        /// </summary>
        public static void SetParameterUtil(ParameterUtil paramUtil)
        {
            // Stored only in the calling thread's context.
            Context.parameterUtil = paramUtil;
        }

        /// <summary>
        /// Return the factory related to the type specified
        /// </summary>
        /// <param name="t">Type to get factory of</param>
        /// <returns>returns the factory if it exists in the dictionary</returns>
        public static object GetFactory(Type t)
        {
            if (Context.contextFactories.TryGetValue(t, out var factories))
            {
                // Returns the first factory that was registered for the type. Factories added
                // later with overloadContext are reached only through GetFactories.
                return factories[0];
            }
            else
                throw new Exception("The factory of type " + t.ToString() + " is not instantiated.");
        }

        /// <summary>
        /// Return all factories related to the type specified
        /// </summary>
        /// <param name="t">Type to get factories of</param>
        /// <returns>Returns the factories if they exists in the dictionary</returns>
        public static List<object> GetFactories(Type t)
        {
            if (Context.contextFactories.TryGetValue(t, out var factories))
            {
                // Returns a copy, so callers can iterate it while factories are being registered.
                return factories.ToList();
            }
            else
                throw new Exception("Factories of type " + t.ToString() + " are not instantiated.");
        }

        /// <summary>
        /// Set the instance of the factory if it doesnt already exists
        /// </summary>
        /// <param name="t">the type of the factory interface</param>
        /// <param name="factory">the implemented factory instance</param>
        public static void SetFactory(Type t, object factory, bool overloadContext = false)
        {
            // With overloadContext false, a second registration for the same type throws. With it
            // true, the factory is appended, and adding the same instance again does nothing.
            if (Context.contextFactories.TryGetValue(t, out var factories))
            {
                if (!overloadContext)
                {
                    throw new Exception("The factory of type " + t.ToString() + " is already instantiated.");
                }
                else
                {
                    if (!factories.Contains(factory))
                    {
                        factories.Add(factory);
                    }
                }
            }
            else
            {
                Context.contextFactories.Add(t, new List<object> { factory });
            }

        }

        /// <summary>
        /// Removes all factories from the context
        /// </summary>        
        public static void RemoveAllFactories()
        {            
            // Clears only the calling thread's context.
            try
            {
                Context.contextFactories.Clear();
            }
            catch(ObjectDisposedException)
            {

            }            
        }
        /// <summary>
        /// Removes Context Singleton objectds from the context
        /// </summary>        
        public static void RemoveContextObjects()
        {
            try
            {
                Context.contextObjects.Clear();
            }
            catch (ObjectDisposedException)
            {

            }
        }
        //name is Context because it has to have this name in order to work with the initiators and distincts between its key
        private Dictionary<Type, List<object>> contextFactories = new Dictionary<Type, List<object>>();
        private Dictionary<Type, List<object>> contextObjects = new Dictionary<Type, List<object>>();

        private BrExecutionContext()
        {
        }

        /// <summary>
        /// Return the singleton object of the object type related to the type specified
        /// </summary>
        /// <param name="t">Type to get singleton object of</param>
        /// <returns>returns the singleton object if it exists in the dictionary</returns>
        public static object GetContextObject(Type t)
        {
            if (!Context.contextObjects.TryGetValue(t, out var contextObjectLst))
                throw new Exception("The object of type " + t.ToString() + " is not instantiated.");

            // Returns the first object registered for the type; later ones are reached only
            // through GetContextObjects.
            return contextObjectLst[0];
        }

        /// <summary>
        /// Return all singleton objects related to the type specified
        /// </summary>
        /// <param name="t">Type to get singleton objects of</param>
        /// <returns>Returns the singleton objects if they exists in the dictionary</returns>
        public static List<object> GetContextObjects(Type t)
        {
            if (!Context.contextObjects.TryGetValue(t, out var contextObjectLst))
                throw new Exception("Objects of type " + t.ToString() + " are not instantiated.");

            return contextObjectLst.ToList();            
        }

        /// <summary>
        /// Set the singleton object related to the specified type to the instance specified.
        /// If object already exisit and overread has been set to true, the object will be added
        /// to the end of the list. Otherwise it will be added to the context dictionary.
        /// </summary>
        /// <param name="t">the type of the singleton object interface</param>
        /// <param name="conObject">the singleton object instance for the instance</param>
        public static void SetContextObject(Type t, object conObject, bool overloadContext = false)
        {
            // Follows the same rules as SetFactory: it throws on a duplicate type unless
            // overloadContext is true, and it ignores the same instance registered twice.
            if (Context.contextObjects.TryGetValue(t, out var contextObjectLst))
            {
                if (!overloadContext)
                {
                    throw new Exception("The object of type " + t.ToString() + " is already instantiated.");
                }
                else
                {
                    if (!contextObjectLst.Contains(conObject))
                    {
                        contextObjectLst.Add(conObject);
                    }
                }
            }
            else
            {                
                Context.contextObjects.Add(t, new List<object> { conObject });
            }

        }

        // thread safe!
        private static readonly ThreadLocal<BrExecutionContext> lazy = new ThreadLocal<BrExecutionContext>(() => new BrExecutionContext());
    }    
}
