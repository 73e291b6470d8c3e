using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Policy;
using System.Xml.Linq;
using System.Xml.Serialization;
using Weltador.Elredor.Core.LocalSettings;

namespace Weltador.Elredor.Core
{
    /// <summary>
    /// Class for serializing and deserializing data.
    /// Defines canned methods for accessing ElredorSettings.
    /// This class can only be used by trusted code.
    /// </summary>
    public sealed class ElredorStorage
    {
        /// <summary>
        /// Private constructor so that the class cannot be instantiated.
        /// </summary>
        private ElredorStorage()
        {
        }

        /// <summary>
        /// Gets or sets the custom application identity and location of the isolated stored data.
        /// Used for testing isolated storage functionality only. 
        /// </summary>
        public static Url CustomApplicationIdentity { get; set; }

        /// <summary>
        /// Gets or sets the custom isoloated storage scope for the isolated stored data. 
        /// Used for testing isolated storage functionality only.
        /// </summary>
        public static IsolatedStorageScope CustomIsolatedStorageScope { get; set; }

        /// <summary>
        /// Method that serializes the specified object to the specified file name 
        /// in isolated storage. This method uses the BinaryFormatter.
        /// For this method to succeed when the data is typed, the runtime must be able to find the 
        /// type (class).
        /// </summary>
        /// <param name="dictionary">The dictionary to serialize.</param>
        /// <param name="filename">The destination file name for the serialized data.</param>
        public static void Serialize(ElredorLocalUserSettingsProvider.SettingsDictionary dictionary, string filename)
        {
            try
            {
                using (Stream file = GetSettingsStream(StreamFileMode.Create, filename))
                {
                    if (file != null)
                    {
                        IFormatter formatter = new
                            BinaryFormatter();
                        formatter.Serialize(file, dictionary);
                    }
                }
            }
            catch (Exception ex)
            {
                ElredorTrace.WriteLine("Error while reading " + filename + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Method that serializes the specified object to the specified file name 
        /// in isolated storage for the current user.
        /// This method uses the XmlSerializer.
        /// For this method to succeed the class type, which is given as parameter,
        /// must have no-parameter constructor.
        /// </summary>
        public static void Serialize(Type type, object obj, string filename)
        {
            Serialize(type, obj, filename, false);
        }

        /// <summary>
        /// Method that serializes the specified object to the specified file name 
        /// in isolated storage. This method uses the XmlSerializer.
        /// For this method to succeed when the data is typed, the runtime must be able to find the 
        /// type (class). To serialize an object of type Object, use
        /// overload method serialize(object, string, bool)
        /// </summary>
        public static void Serialize(Type type, object obj, string filename, bool useMachineStore)
        {
            try
            {
                IsolatedStorageFileStream settingsStream = GetSettingsStream(StreamFileMode.Create, filename, useMachineStore);
                XmlSerializer x = new XmlSerializer(type);
                x.Serialize(settingsStream, obj);
                settingsStream.Close();
            }
            catch (InvalidOperationException ex)
            {
                ElredorTrace.WriteLine("Error while reading " + filename + ": " + ex.Message);
            }
            catch (IsolatedStorageException ex)
            {
                ElredorTrace.WriteLine("Error while reading " + filename + ": " + ex.Message);
            }
            catch (FileNotFoundException ex)
            {
                ElredorTrace.WriteLine("Error while reading " + filename + ": " + ex.Message);
            }
            catch (IOException ex)
            {
                ElredorTrace.WriteLine("Error while reading " + filename + ": " + ex.Message);
            }
            catch (ArgumentNullException ex)
            {
                ElredorTrace.WriteLine("Error while reading " + filename + ": " + ex.Message);
            }
            catch (ArgumentException ex)
            {
                ElredorTrace.WriteLine("Error while reading " + filename + ": " + ex.Message);
            }
            catch (NotSupportedException ex)
            {
                ElredorTrace.WriteLine("Error while reading " + filename + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Method that serializes the specified object to the specified file name 
        /// in isolated storage. This method uses the BinaryFormatter.
        /// For this method to succeed when the data is typed, the runtime must be able to find the 
        /// type (class).
        /// </summary>
        /// <param name="obj">The object to serialize.</param>
        /// <param name="filename">The destination file name for the serialized data.</param>
        /// <param name="useMachineStore">Determines if storage will be made to machine store</param>
        public static void Serialize(object obj, string filename, bool useMachineStore)
        {
            try
            {
                IsolatedStorageFileStream settingsStream = GetSettingsStream(StreamFileMode.Create, filename, useMachineStore);
                IFormatter formatter = new
                    BinaryFormatter();
                formatter.Serialize(settingsStream, obj);
                settingsStream.Close();
            }
            catch (IsolatedStorageException ex)
            {
                ElredorTrace.WriteLine("Error while creating " + filename + ": " + ex.Message);
            }
            catch (ArgumentNullException ex)
            {
                ElredorTrace.WriteLine("Error while creating " + filename + ": " + ex.Message);
            }
            catch (SerializationException ex)
            {
                ElredorTrace.WriteLine("Error while creating " + filename + ": " + ex.Message);
            }
            catch (Exception ex)
            {
                ElredorTrace.WriteLine("Error while creating " + filename + ": " + ex.Message);
            }
        }


        /// <summary>
        /// Method that deserializes an object from a specified file name
        /// in the application's isolated storage.
        /// </summary>
        /// <param name="filename">The destination file name for the serialized data.</param>
        /// <returns>An Object containing the deserialized data.</returns>
        public static ElredorLocalUserSettingsProvider.SettingsDictionary Deserialize(string filename)
        {
            ElredorLocalUserSettingsProvider.SettingsDictionary result = new ElredorLocalUserSettingsProvider.SettingsDictionary();
            try
            {
                using (Stream file = GetSettingsStream(StreamFileMode.Open, filename))
                {
                    if (file == null)
                    {
                        return null;
                    }

                    IFormatter formatter = new
                        BinaryFormatter { Binder = new SettingsFileBinder() };
                    result = (ElredorLocalUserSettingsProvider.SettingsDictionary)formatter.Deserialize(file);
                    if (result == null)
                    {
                        result = new ElredorLocalUserSettingsProvider.SettingsDictionary();
                    }
                }
            }
            catch (Exception ex)
            {
                ElredorTrace.WriteLine("Error while reading " + filename + ": " + ex.Message);
                result = new ElredorLocalUserSettingsProvider.SettingsDictionary();
            }

            return result;
        }

        /// <summary>
        /// Method that deserializes an object of type Type from a specified file name
        /// in the application's isolated storage.
        /// The data type to deserialize must have a constructor with no parameters for
        /// this method to succeed.
        /// </summary>
        public static Object Deserialize(Type type, string filename)
        {
            return Deserialize(type, filename, false);
        }

        /// <summary>
        /// Method that deserializes an object from a specified file name
        /// in the application's isolated storage.
        /// The data type to deserialize must have a constructor with no parameters for
        /// this method to succeed.
        /// To deserialize an object of type Object, use
        /// overload method deserialize(object, string, bool)
        /// </summary>
        public static Object Deserialize(Type type, string filename, bool useMachineStore)
        {
            object result = new object();
            try
            {
                using (IsolatedStorageFileStream settingsStream = GetSettingsStream(StreamFileMode.Open, filename, useMachineStore))
                {
                    if (settingsStream == null)
                    {
                        return null;
                    }

                    XmlSerializer x = new XmlSerializer(type);
                    result = x.Deserialize(settingsStream);
                }
            }
            catch (InvalidOperationException ex)
            {
                ElredorTrace.WriteLine("Error while reading " + filename + ": " + ex.Message);
            }
            catch (IsolatedStorageException ex)
            {
                ElredorTrace.WriteLine("Error while reading " + filename + ": " + ex.Message);
            }
            catch (FileNotFoundException ex)
            {
                ElredorTrace.WriteLine("Error while reading " + filename + ": " + ex.Message);
            }
            catch (IOException ex)
            {
                ElredorTrace.WriteLine("Error while reading " + filename + ": " + ex.Message);
            }
            catch (ArgumentNullException ex)
            {
                ElredorTrace.WriteLine("Error while reading " + filename + ": " + ex.Message);
            }
            catch (ArgumentException ex)
            {
                ElredorTrace.WriteLine("Error while reading " + filename + ": " + ex.Message);
            }
            catch (NotSupportedException ex)
            {
                ElredorTrace.WriteLine("Error while reading " + filename + ": " + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Method that deserializes an object from a specified file name
        /// in the application's isolated storage.
        /// </summary>
        public static Object Deserialize(string filename, bool useMachineStore)
        {
            object result = new object();
            try
            {
                using (IsolatedStorageFileStream settingsStream = GetSettingsStream(StreamFileMode.Open, filename, useMachineStore))
                {
                    if (settingsStream != null && settingsStream.Length > 0)
                    {
                        IFormatter formatter = new BinaryFormatter { Binder = new SettingsFileBinder() };
                        result = formatter.Deserialize(settingsStream);
                    }
                }
            }
            catch (InvalidOperationException ex)
            {
                ElredorTrace.WriteLine("Error while reading " + filename + ": " + ex.Message);
            }
            catch (IsolatedStorageException ex)
            {
                ElredorTrace.WriteLine("Error while reading " + filename + ": " + ex.Message);
            }
            catch (FileNotFoundException ex)
            {
                ElredorTrace.WriteLine("Error while reading " + filename + ": " + ex.Message);
            }
            catch (IOException ex)
            {
                ElredorTrace.WriteLine("Error while reading " + filename + ": " + ex.Message);
            }
            catch (ArgumentNullException ex)
            {
                ElredorTrace.WriteLine("Error while reading " + filename + ": " + ex.Message);
            }
            catch (ArgumentException ex)
            {
                ElredorTrace.WriteLine("Error while reading " + filename + ": " + ex.Message);
            }
            catch (NotSupportedException ex)
            {
                ElredorTrace.WriteLine("Error while reading " + filename + ": " + ex.Message);
            }
            catch (SerializationException ex)
            {
                ElredorTrace.WriteLine("Error while reading " + filename + ": " + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Searches if specified settings file exists szore.
        /// </summary>
        /// <param name="filename">The source file name for the serialized data.</param>
        /// <returns>true if settings file is found, otherwise false</returns>
        public static bool ContainsFile(string filename)
        {
            try
            {
                using (IsolatedStorageFileStream settingsStream = GetSettingsStream(StreamFileMode.Open, filename))
                {
                    return settingsStream != null;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// This method will search for isolated store with the same file name.
        /// It will omit the version number of the application and return the 
        /// store with the highest string version. If no such file is found
        /// it will return null.
        /// </summary>
        /// <param name="settingsfile">The name of the file containing settings</param>
        /// <returns>An IsolatedStorageFileStream or null.</returns>
        private static IsolatedStorageFileStream FindAlternateStorage(string settingsfile)
        {
            return null;
        }

        /// <summary>
        /// Constructs a path to the specified settings file
        /// by observing the current execution environment and
        /// opens an IsoltedStorageFileStream after one of the
        /// following flags. 
        /// FileMode Create - IsolatedStorageFileStream is truncated
        /// FileMode Open - IsolatedStorageFileStream is opend 
        /// with read access rights
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="settingsfile">Name of settings file</param>
        /// <param name="useMachineStore">Use machine store, this parameter has no affect
        /// when user is not using an application domain</param>
        /// <returns>IsolatedStorageFileStream</returns>
        private static IsolatedStorageFileStream GetSettingsStream(StreamFileMode mode, string settingsfile, bool useMachineStore = false)
        {
            try
            {
                if (!ElredorString.HasValue(settingsfile))
                {
                    throw new ArgumentNullException("Settingsfile must be provided");
                }

                IsolatedStorageFile store;
                if (CustomApplicationIdentity != null)
                {
                    store = IsolatedStorageFile.GetStore(GetStorageScope(), null, CustomApplicationIdentity);
                    return CreateSettingsStream(mode, settingsfile, store, false);
                }

                if (AppDomain.CurrentDomain == null || AppDomain.CurrentDomain.ApplicationIdentity == null)
                {
                    if (ElredorSettingsReader.GetBoolValue("useRoamingProfiles"))
                    {
                        store = IsolatedStorageFile.GetStore(GetStorageScope(), null, null);
                        return CreateSettingsStream(mode, settingsfile, store, false);
                    }

                    Url url = ConstructApplicationIdentityFromServerXML();
                    store = (url == null) ?
                        store = IsolatedStorageFile.GetStore(GetStorageScope(), null, null) :
                        IsolatedStorageFile.GetStore(GetStorageScope(), null, url);
                    return CreateSettingsStream(mode, settingsfile, store, false);
                }
                else
                {
                    if (useMachineStore)
                    {
                        store = IsolatedStorageFile.GetMachineStoreForDomain();
                        return CreateSettingsStream(mode, settingsfile, store, false);
                    }
                    else
                    {
                        //new version of file
                        store = IsolatedStorageFile.GetStore(GetStorageScope(), typeof(Url), null);

                        // try to locate old file
                        return CreateSettingsStream(mode, settingsfile, store, true);
                    }
                }
            }
            catch (IsolatedStorageException ex)
            {
                throw new IsolatedStorageException(ex.Message, ex.InnerException);
            }
            catch (InvalidOperationException ex)
            {
                throw new InvalidOperationException(ex.Message);
            }
        }

        /// <summary>
        /// Creates the isolated stoage stream
        /// </summary>
        /// <param name="mode">The open mode</param>
        /// <param name="settingsfile">The settings file.</param>
        /// <param name="store">The store containing the settings</param>
        /// <param name="fallback">True if we are going to fall back and look in another store.</param>
        /// <returns>An opend settigns stream</returns>
        private static IsolatedStorageFileStream CreateSettingsStream(StreamFileMode mode, string settingsfile, IsolatedStorageFile store, bool fallback)
        {
            if (mode == StreamFileMode.Create)
            {
                return new IsolatedStorageFileStream(settingsfile, FileMode.Create, FileAccess.Write, FileShare.Write, store);
            }
            else
            {
                if (store.FileExists(settingsfile))
                {
                    return new IsolatedStorageFileStream(settingsfile, FileMode.Open, FileAccess.Read, FileShare.Read, store);
                }
                else if (fallback)
                {
                    IsolatedStorageFile candidate = null;
                    string domain = AppDomain.CurrentDomain.ApplicationIdentity.FullName.Split(new char[] { '#', ',' })[1];
                    Version version = null;
                    IEnumerator storeEnumerator = IsolatedStorageFile.GetEnumerator(IsolatedStorageScope.User);
                    while (storeEnumerator.MoveNext())
                    {
                        IsolatedStorageFile oldStore = (IsolatedStorageFile)storeEnumerator.Current;
                        if ((oldStore.Scope & IsolatedStorageScope.Domain) == IsolatedStorageScope.Domain &&
                            oldStore.DomainIdentity is StrongName)
                        {
                            StrongName name = (StrongName)oldStore.DomainIdentity;
                            if (name.Name == domain && oldStore.FileExists(settingsfile))
                            {
                                if (version == null || version < name.Version)
                                {
                                    version = name.Version;
                                    candidate = oldStore;
                                }
                            }
                        }
                    }

                    if (candidate != null)
                    {
                        return new IsolatedStorageFileStream(settingsfile, FileMode.Open, FileAccess.Read, FileShare.Read, candidate);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Construct the application identity from the systemname stored in the
        /// server.xml file. This is used when we do not have a specified application identity
        /// such as when the software runs in test mode.
        /// </summary>
        /// <returns>The application identity or null if none exists</returns>
        private static Url ConstructApplicationIdentityFromServerXML()
        {
            Url url = null;
            try
            {
                if (File.Exists("server.xml"))
                {
                    XDocument xDoc = XDocument.Load("server.xml");
                    if (xDoc != null)
                    {
                        string systemName = xDoc.Root.Attribute("systemname").Value.Trim();
                        if (!string.IsNullOrEmpty(systemName))
                        {
                            url = new Url(System.Windows.Forms.Application.ProductVersion.Split('.')[1] + systemName);
                        }
                    }
                }
            }
            catch (Exception)
            {
                ElredorTrace.WriteLine("Error reading server.xml file for systemname");
            }

            return url;
        }

        /// <summary>
        /// Determines which store scope to use. If a custom storage scope is defined this
        /// will be used
        /// </summary>
        /// <returns>The storage scope</returns>
        private static IsolatedStorageScope GetStorageScope()
        {
            if (ElredorStorage.CustomIsolatedStorageScope != IsolatedStorageScope.None)
            {
                return ElredorStorage.CustomIsolatedStorageScope;
            }

            IsolatedStorageScope scope = IsolatedStorageScope.Assembly;

            bool useRoaming = ElredorSettingsReader.GetBoolValue("useRoamingProfiles");

            if (AppDomain.CurrentDomain == null || AppDomain.CurrentDomain.ApplicationIdentity == null)
            {
                if (!useRoaming)
                {
                    scope |= IsolatedStorageScope.Machine;
                }
            }
            else
            {
                scope |= IsolatedStorageScope.User | IsolatedStorageScope.Domain;
            }

            if (useRoaming)
            {
                scope |= IsolatedStorageScope.User | IsolatedStorageScope.Roaming;
            }

            return scope;
        }

        /// <summary>
        /// Lets the binary formatter make only the types written to the settings files: the local
        /// settings dictionary (with its key comparer and entries, whose values are strings or byte
        /// arrays) and the login credentials that the access provider stores through
        /// Serialize(object, string, bool) (with their optional flag). A file naming any other type
        /// is refused.
        /// </summary>
        private sealed class SettingsFileBinder : SerializationBinder
        {
            private const string LoginCredentialsType = "Weltador.Elredor.AccessProvider.Interactive.ElredorLoginCredentials";
            private const string LoginCredentialsAssembly = "012_WeltadorElredorAccessProviderInt";

            private static readonly Type[] writtenTypes = new Type[]
            {
                typeof(ElredorLocalUserSettingsProvider.SettingsDictionary),
                EqualityComparer<string>.Default.GetType(),
                typeof(KeyValuePair<string, object>),
                typeof(KeyValuePair<string, object>[]),
                typeof(bool?)
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                string assembly = new AssemblyName(assemblyName).Name;
                foreach (Type type in writtenTypes)
                {
                    if (type.FullName == typeName && type.Assembly.GetName().Name == assembly)
                    {
                        return type;
                    }
                }

                if (typeName == LoginCredentialsType && assembly == LoginCredentialsAssembly)
                {
                    return Type.GetType(typeName + ", " + assemblyName, true);
                }

                throw new SerializationException("Type " + typeName + " is not read from settings files");
            }
        }
    }
}
