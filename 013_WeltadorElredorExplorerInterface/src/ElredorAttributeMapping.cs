/*
 * Holds a pair of attribute names, a parent attribute and an attribute, and moves them to and from
 * XML as an AttributeMapping element with two child values. The class also serves as its own
 * equality comparer, so any instance can be handed to a dictionary or set to match mappings by
 * their two string values rather than by reference.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;

namespace Weltador.Elredor.Explorer.Interfaces
{
	public class ElredorAttributeMapping : IElredorSerializable, IEqualityComparer<ElredorAttributeMapping>
	{
		private string parentAttribute;
		private string attribute;

        /// <summary>
        /// Only Deserialize uses this, filling the fields one element at a time.
        /// </summary>
        private ElredorAttributeMapping()
        {
        }

        public ElredorAttributeMapping(string parentAttribute, string attribute)
        {
			this.parentAttribute = parentAttribute;
			this.attribute = attribute;
        }

		public string ParentAttribute
		{
			get
			{
				return parentAttribute;
			}
		}

		public string Attribute
		{
			get
			{
				return attribute;
			}
		}

		/// <summary>
		/// One shared empty read-only list is handed out wherever a record has no mappings, so
		/// callers get an empty collection instead of null.
		/// </summary>
		private static ReadOnlyCollection<ElredorAttributeMapping> empty = new List<ElredorAttributeMapping>().AsReadOnly();
		public static ReadOnlyCollection<ElredorAttributeMapping> EmptyList
		{
			get
			{
				return empty;
			}
		}

		#region IElredorSerializable Members

        void IElredorSerializable.Serialize(XmlTextWriter writer)
        {
            writer.WriteStartElement("AttributeMapping");

            SerializerHelper.WriteValue(writer, "ParentAttribute", parentAttribute);
            SerializerHelper.WriteValue(writer, "Attribute", attribute);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads to the end of the given reader. Each non-empty AttributeMapping element starts a
        /// new entry, and later ParentAttribute and Attribute elements fill the latest one, so they
        /// must come after an opening element or the current entry is still null. Self-closing
        /// elements are skipped and leave the field null.
        /// </summary>
        internal static List<ElredorAttributeMapping> Deserialize(XmlReader reader)
        {
			List<ElredorAttributeMapping> attributeMappings = new List<ElredorAttributeMapping>();

			ElredorAttributeMapping attributeMapping = null;

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && !reader.IsEmptyElement)
                {
                    if (reader.Name == "AttributeMapping")
                    {
						attributeMapping = new ElredorAttributeMapping();

						attributeMappings.Add(attributeMapping);
                    }
                    else if (reader.Name == "ParentAttribute")
                    {
						attributeMapping.parentAttribute = String.Intern(reader.ReadString());
                    }
                    else if (reader.Name == "Attribute")
                    {
						attributeMapping.attribute = String.Intern(reader.ReadString());
                    }
                }
            }

			return attributeMappings;
        }

		#endregion

		#region IEqualityComparer<ElredorAttributeMapping> Members

		public bool Equals(ElredorAttributeMapping x, ElredorAttributeMapping y)
		{
			if (ReferenceEquals(x, y))
			{
				return true;
			}
			else if (ReferenceEquals(x, null) || ReferenceEquals(y, null))
			{
				return false;
			}

			// The strings compare by ordinal value, so two separately built mappings with the same
			// names are equal.
			return x.attribute == y.attribute && x.parentAttribute == y.parentAttribute;
		}

		public int GetHashCode(ElredorAttributeMapping attributeMapping)
		{
			if (ReferenceEquals(attributeMapping, null))
			{
				return 0;
			}
					
			int hashCodeAttribute = attributeMapping.attribute == null ? 0 : attributeMapping.attribute.GetHashCode();
			int hashCodeParentAttribute = attributeMapping.parentAttribute == null ? 0 : attributeMapping.parentAttribute.GetHashCode();
			// XOR keeps the hash consistent with Equals. Swapping the two names yields the same
			// hash, which only costs a collision because Equals still tells them apart.
			return hashCodeAttribute ^ hashCodeParentAttribute;
		}

		#endregion
	}
}
