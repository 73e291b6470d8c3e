/*
 * Describes one plugin of an assembly by full name and plugin type, serialized as a Plugin
 * element. Deserialize reads a list of them from XML and ties each one to the owning assembly;
 * records made with the public constructor have no assembly.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Weltador.Elredor.Explorer.Interfaces
{   
    public class ElredorPluginInfo : IElredorSerializable
	{
        private ElredorAssemblyInfo assembly;
        private string fullName;
		private ElredorPluginType type;

		private ElredorPluginInfo()
		{            
		}

		public ElredorPluginInfo(string fullName, ElredorPluginType type)
		{
            this.fullName = fullName;
			this.type = type;
		}

        public ElredorAssemblyInfo Assembly
        {
            get
            {
                return assembly;
            }
        }

        public string FullName
        {
            get
            {
                return fullName;
            }
        }

		public ElredorPluginType Type
		{
			get
			{
				return type;
			}
		}

		#region IElredorSerializable Members

        void IElredorSerializable.Serialize(XmlTextWriter writer)
        {
            writer.WriteStartElement("Plugin");

            SerializerHelper.WriteValue(writer, "FullName", fullName);
            SerializerHelper.WriteValue(writer, "Type", type);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Each Plugin element opens a new record, and the FullName and Type elements after it fill
        /// that record, so they must come after an opening Plugin element. Self-closing elements
        /// are skipped and leave the defaults.
        /// </summary>
        internal static List<ElredorPluginInfo> Deserialize(XmlReader reader, ElredorAssemblyInfo assembly)
        {
            List<ElredorPluginInfo> plugins = new List<ElredorPluginInfo>();

            ElredorPluginInfo plugin = null;

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && !reader.IsEmptyElement)
                {
                    if (reader.Name == "Plugin")
                    {
                        plugin = new ElredorPluginInfo();
                        plugin.assembly = assembly;

                        plugins.Add(plugin);
                    }
                    else if (reader.Name == "FullName")
                    {
                        plugin.fullName = String.Intern(reader.ReadString());
                    }
                    else if (reader.Name == "Type")
                    {
						// Enum.Parse turns the stored member name back into the plugin type and
						// throws if the text names no member.
						plugin.type = (ElredorPluginType)Enum.Parse(typeof(ElredorPluginType), String.Intern(reader.ReadString()));
                    }
                }
            }

            return plugins;
        }

		#endregion

	}
}
