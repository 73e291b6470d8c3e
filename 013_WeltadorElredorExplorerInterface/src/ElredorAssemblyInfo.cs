using System;
using System.Collections.ObjectModel;
using System.Xml;
using System.Collections.Generic;

namespace Weltador.Elredor.Explorer.Interfaces
{   public class ElredorAssemblyInfo : IElredorSerializable
	{
        private string fullName;
		private string component;
		private string layerName;
		private ReadOnlyCollection<ElredorPluginInfo>     plugins;
		private ReadOnlyCollection<ElredorFeatureInfo>    features;
        private ReadOnlyCollection<ElredorCustomLovInfo> customLOVs;

        private ElredorAssemblyInfo() 
         {
         }

		public ElredorAssemblyInfo(string fullName,
                               string component,
                               string layerName,
                               List<ElredorPluginInfo> plugins,
                               List<ElredorFeatureInfo> features,
                               List<ElredorCustomLovInfo> customLOVs,
                               List<string> referencedApplicationAssemblies)
		{
			this.fullName = fullName;
			this.component = component;
			this.layerName = layerName;
            this.plugins = plugins.AsReadOnly();
            this.features = features.AsReadOnly();
            this.customLOVs = customLOVs.AsReadOnly();
		}

		public string Component
		{
			get
			{
				return component;
			}
		}

        public string LayerName
		{
			get
			{
				return layerName;
			}
		}

		public string FullName
		{
			get
			{
                return fullName;
			}
		}

		public ReadOnlyCollection<ElredorPluginInfo> Plugins
		{
			get
			{
				return plugins;
			}
		}

		public ReadOnlyCollection<ElredorFeatureInfo> Features
		{
			get
			{
				return features;
			}
		}

        /// <summary>
        /// List of custom LOVs provided by this Assembly. 
        /// </summary>
        public ReadOnlyCollection<ElredorCustomLovInfo> CustomLOVs
        {
            get { return customLOVs; }
        }

        public bool IsCustomizedAssembly
        {
            get { return !IsCoreAssembly; }
        }

        public bool IsCoreAssembly
        {
            get { return string.IsNullOrEmpty(layerName) || layerName.Equals("Core", StringComparison.InvariantCultureIgnoreCase); }
        }

		#region IElredorSerializable Members

        void IElredorSerializable.Serialize(XmlTextWriter writer)
        {
            writer.WriteStartElement("Assembly");

            SerializerHelper.WriteValue(writer, "FullName", FullName);
            SerializerHelper.WriteValue(writer, "Component", Component);

            if (!IsCoreAssembly)
            {
                SerializerHelper.WriteValue(writer, "LayerName", LayerName);
            }

            SerializerHelper.SerializeArray(writer, "Features", features);
            SerializerHelper.SerializeArray(writer, "Plugins", plugins);
            SerializerHelper.SerializeArray(writer, "CustomLOVs", customLOVs);

            writer.WriteEndElement();
        }

        internal static List<ElredorAssemblyInfo> Deserialize(XmlReader reader)
        {
            List<ElredorAssemblyInfo> assemblies = new List<ElredorAssemblyInfo>();

            ElredorAssemblyInfo assembly = null;

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && !reader.IsEmptyElement)
                {
                    if (reader.Name == "Assembly")
                    {
                        assembly = new ElredorAssemblyInfo();
                        assembly.features = new ReadOnlyCollection<ElredorFeatureInfo>(new ElredorFeatureInfo[] { });
                        assembly.plugins = new ReadOnlyCollection<ElredorPluginInfo>(new ElredorPluginInfo[] { });
                        assembly.customLOVs = new ReadOnlyCollection<ElredorCustomLovInfo>(new ElredorCustomLovInfo[] { });

                        assemblies.Add(assembly);
                    }
                    else if (reader.Name == "FullName")
                    {
                        assembly.fullName = String.Intern(reader.ReadString());
                    }
                    else if (reader.Name == "Component")
                    {
                        assembly.component = String.Intern(reader.ReadString());
                    }
                    else if (reader.Name == "LayerName")
                    {
                        assembly.layerName = String.Intern(reader.ReadString());
                    }
                    else if (reader.Name == "Features")
                    {
                        assembly.features = ElredorFeatureInfo.Deserialize(reader.ReadSubtree(), assembly).AsReadOnly();
                    }
                    else if (reader.Name == "Plugins")
                    {
                        assembly.plugins = ElredorPluginInfo.Deserialize(reader.ReadSubtree(), assembly).AsReadOnly();
                    }
                    else if (reader.Name == "CustomLOVs")
                    {
                        assembly.customLOVs = ElredorCustomLovInfo.Deserialize(reader.ReadSubtree(), assembly).AsReadOnly();
                    }
                }
            }         
     
            return assemblies;
        }

		#endregion        
    }
}
