/*
 * Lets a generic dictionary round-trip through XmlSerializer. WriteXml emits one item element per
 * entry, holding a key element and a value element, each filled by a fresh XmlSerializer for the
 * key or value type. ReadXml walks the same shape back and adds the entries to whatever the
 * dictionary already holds. The protected constructor keeps the base Dictionary's binary
 * deserialization working.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Weltador.Elredor.Diagnostics
{
	/// <summary>
	/// A dictionary the XmlSerializer can write and read: one item element with a key and a value
	/// element per entry.
	/// </summary>
	[Serializable]
	[XmlRoot("dictionary")]
	public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
	{
		public SerializableDictionary()
		{
		}

		protected SerializableDictionary(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
			XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
			XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

			// An empty dictionary element has no end tag, so after stepping past it nothing is
			// left to consume; reading on would swallow the next sibling element.
			bool wasEmpty = reader.IsEmptyElement;
			reader.Read();
			if (wasEmpty)
				return;

			while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
			{
				// Whitespace and other non-element nodes between items are skipped one at a time.
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Read();
					continue;
				}
				reader.ReadStartElement("item");
				reader.ReadStartElement("key");
				TKey key = (TKey)keySerializer.Deserialize(reader);
				reader.ReadEndElement();
				reader.ReadStartElement("value");
				TValue value = (TValue)valueSerializer.Deserialize(reader);
				reader.ReadEndElement();
				// Indexer assignment lets a key that appears twice in the XML overwrite the
				// earlier value instead of throwing.
				this[key] = value;
				reader.ReadEndElement();
				reader.MoveToContent();
			}
			reader.ReadEndElement();
		}

		public void WriteXml(XmlWriter writer)
		{
			XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
			XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

			foreach (KeyValuePair<TKey, TValue> entry in this)
			{
				writer.WriteStartElement("item");
				writer.WriteStartElement("key");
				keySerializer.Serialize(writer, entry.Key);
				writer.WriteEndElement();
				writer.WriteStartElement("value");
				valueSerializer.Serialize(writer, entry.Value);
				writer.WriteEndElement();
				writer.WriteEndElement();
			}
		}
	}
}
