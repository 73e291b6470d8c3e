/*
 * Describes one custom list of values by its full name and entity, and serializes it as a
 * CustomLOV element. Deserialize rebuilds a list of these from XML and links each entry back to
 * the assembly record that owns it; the public constructor leaves that link null.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Weltador.Elredor.Explorer.Interfaces
{   
    public class ElredorCustomLovInfo : IElredorSerializable
	{
        private ElredorAssemblyInfo assembly;
        private string fullName;
		private string entity;

		private ElredorCustomLovInfo()
		{            
		}

		public ElredorCustomLovInfo(string fullName, string entity)
		{
            this.fullName = fullName;
            this.entity = entity;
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

		public string Entity
		{
			get
			{
				return entity;
			}
		}

		#region IElredorSerializable Members

        void IElredorSerializable.Serialize(XmlTextWriter writer)
        {
            writer.WriteStartElement("CustomLOV");

            SerializerHelper.WriteValue(writer, "FullName", fullName);
            SerializerHelper.WriteValue(writer, "Entity", entity);

            writer.WriteEndElement();
        }
             
        /// <summary>
        /// Called with a subtree reader on a CustomLOVs element. Every CustomLOV element opens a
        /// new entry tied to the passed assembly, and the FullName and Entity elements after it
        /// fill that entry, so a FullName before any CustomLOV would hit a null entry. Self-closing
        /// elements are skipped.
        /// </summary>
        internal static List<ElredorCustomLovInfo> Deserialize(XmlReader reader, ElredorAssemblyInfo assembly)
        {
            List<ElredorCustomLovInfo> customLOVs = new List<ElredorCustomLovInfo>();

            ElredorCustomLovInfo customLOV = null;

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && !reader.IsEmptyElement)
                {
                    if (reader.Name == "CustomLOV")
                    {
                        customLOV = new ElredorCustomLovInfo();
                        customLOV.assembly = assembly;

                        customLOVs.Add(customLOV);
                    }
                    else if (reader.Name == "FullName")
                    {
                        // Interning lets repeated names across many records share one string
                        // instance.
                        customLOV.fullName = String.Intern(reader.ReadString());
                    }
                    else if (reader.Name == "Entity")
                    {
                        customLOV.entity = String.Intern(reader.ReadString());
                    }
                }
            }

            return customLOVs;
        }

		#endregion

	}
}
