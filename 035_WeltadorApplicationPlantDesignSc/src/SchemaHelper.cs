/*
 * Finds the value of one XML attribute by name, scanning the collection in order.
 */
using System.Xml;
namespace Weltador.Application.PlantDesign.Schema{
    internal class SchemaHelper
    {
        public static string GetAttributeValue(XmlAttributeCollection attributes, string name)
        {
            for (int i = 0; i < attributes.Count; i++)
            {
                // string.Equals compares ordinally and case-sensitively, and the first matching
                // attribute wins.
                if (attributes[i].Name.Equals(name))
                {
                    return attributes[i].Value;
                }
            }
            // Returns null, not an empty string, when no attribute matches.
            return null;
        }
    }
}
