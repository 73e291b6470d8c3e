/*
 * Wraps one plugin type from a loaded assembly: the constructor creates an instance, reads its
 * company, product, version and schema through IPlantDesignPlugin, and caches them. The type's
 * full name is the plugin's ID, and the live instance is handed out again as a serialization
 * interface.
 */
using Weltador.Application.PlantDesign.Instance.Serialization;
using Weltador.Application.PlantDesign.PluginInterfaces;
using Weltador.Application.PlantDesign.Schema;
using System;
using System.Reflection;

namespace Weltador.Application.PlantDesign.PluginManager
{
    public class Plugin
    {
        private string companyName;
        private string productName;
        private string productVersion;
        private string fullName;
        private string file;
        private Assembly assembly;
        private Type objectType;
        private Object plugin;
        private IAISchema schema;

        /// <summary>
        /// The type needs a public parameterless constructor, and the instance must implement
        /// IPlantDesignPlugin or the cast throws InvalidCastException. Metadata is read once here
        /// only.
        /// </summary>
        internal Plugin(string File, Assembly objDLL, Type type)
        {
            file = File;
            assembly = objDLL;
            objectType = type;
            plugin = assembly.CreateInstance(type.FullName);
            IPlantDesignPlugin pluginObj = (IPlantDesignPlugin)plugin;
            companyName = pluginObj.PluginCompanyName;
            productName = pluginObj.PluginProductName;
            productVersion = pluginObj.PluginProductVersion;
            schema = pluginObj.Schema;
            fullName = companyName + " - " + productName + " " + productVersion;
        }

        public string CompanyName
        {
            get { return companyName; }
        }

        public string ProductName
        {
            get { return productName; }
        }

        public string ProductVersion
        {
            get { return productVersion; }
        }

        public IAISchema Schema
        {
            get { return schema; }
            // Replaces the schema taken from the plugin at construction; the plugin instance
            // itself keeps its own.
            set { schema = value; }
        }

        public string ID
        {
            // Key under which PluginCollection indexes this plugin for string lookup.
            get { return objectType.FullName; }
        }

        public IBusinessObjectInstanceSerialization BusinessObjectInstanceSerialization
        {
            get
            {
                // Gives null rather than throwing when the instance lacks this interface.
                if (plugin is IBusinessObjectInstanceSerialization)
                {
                    return plugin as IBusinessObjectInstanceSerialization;
                }
                
                return null;
            }
        }
    }
}
