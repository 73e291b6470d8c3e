using Weltador.Application.PlantDesign.Instance.Serialization;
using Weltador.Application.PlantDesign.PluginInterfaces;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Weltador.Application.PlantDesign.PluginManager
{
    public class PluginManager
    {
        private PluginCollection pluginCollection;


        public PluginManager(string PluginFolder)
        {
            pluginCollection = new PluginCollection();
            LoadAssemblies(PluginFolder);
        }

        public PluginCollection Plugins
        {
            get { return pluginCollection; }
        }

        
        /// <summary>
        /// Loads all the plugins from the .dll files in the given folder.
        /// </summary>
        private void LoadAssemblies(string PluginFolder)
        {
            // Stays null when the folder cannot be read, so nothing is loaded and no exception
            // leaves the constructor.
            string[] files = null;

            try
            {
                // gives you a list of the .dll entries in this folder
                files = Directory.GetFileSystemEntries(PluginFolder, "*.dll");

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + "\n\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\n\n" + ex.StackTrace);
            }

            if (files == null)
                return;

            // load the plugin object from the assemblies
            for (int i = 0; i < files.Length; i++)
            {
                LoadAssembly(files[i]);
            }
        }


        /// <summary>
        /// Loads the specified Asemmbly.dll file and puts
        /// it into a plugin object.  The Plugin constructor
        /// lets us see if it has correct methods and properties
        /// </summary>
        private void LoadAssembly(string File)
        {
            Type[] types;
            Type pluginType;
            Type serializationType;
            Assembly objDLL;
            Plugin thePlugType;

            try
            {
                // load the .dll file into a .NET Assembly object "objDLL"    
                objDLL = Assembly.LoadFrom(File);
                objDLL.GetName();
                
                // Get a list of the classes (Types) out of the
                // Assembly DLL file
                types = objDLL.GetTypes();

                // One failure in this loop, in GetTypes or in a plugin's constructor, abandons the
                // rest of the assembly; plugins added before it stay in the collection.
                foreach (Type type in types)
                {
                    pluginType = ExaminePluginType(type, typeof(IPlantDesignPlugin).FullName);
                    serializationType = ExaminePluginType(type, typeof(IBusinessObjectInstanceSerialization).FullName);

                    // if it implements both plugin interfaces lets add it to our collection
                    if (pluginType != null && serializationType != null)
                    {
                        thePlugType = new Plugin(File, objDLL, type);
                        // Add throws if another loaded file already supplied a type with the same
                        // full name.
                        pluginCollection.Add(thePlugType);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n\n" + ex.StackTrace);
                Console.WriteLine(ex.Message + "\n" + ex.StackTrace );
            }
        }

        /// <summary>
        /// Checks to see if the type is a plugin for the attached application
        /// </summary>
        private Type ExaminePluginType(Type objType, string interfaceName)
        {
            // proceed if the type is not abstract
            if ((objType.Attributes & TypeAttributes.Abstract) != TypeAttributes.Abstract)
            {
                // proceed if the type implements the given interface
                Type iface = objType.GetInterface(interfaceName, true);
                if (iface != null)
                {
                    return iface;
                }
            }

            return null;
        }
    }
}
