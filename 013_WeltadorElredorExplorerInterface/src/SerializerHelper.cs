using System;
using System.Text;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;

namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Helpers that write values as XML elements and read comma separated values back.
   /// </summary>
   internal static class SerializerHelper
   {
      /// <summary>
      /// Splits the element text on commas and trims each part; empty text gives a list holding one
      /// empty string.
      /// </summary>
      internal static ReadOnlyCollection<string> ReadStringList(XmlReader reader)
      {
         string strings = string.Intern(reader.ReadString());
         string[] parts = strings.Split(',');
         List<string> result = new List<string>(parts.Length);
         foreach (string s in parts)
            result.Add(string.Intern(s.Trim()));

         // Return the collection as a read-only collection.
         return result.AsReadOnly();
      }

      /// <summary>
      /// Parses text of the form "a,1,b,2" into {a:1, b:2}; an odd number of parts throws, and a
      /// repeated key throws from Dictionary.Add.
      /// </summary>
      internal static ReadOnlyDictionary<string, T> ReadStringDictionary<T>(XmlReader reader)
      {
         Dictionary<string, T> result = new Dictionary<string, T>();

         // Get the string and split on comma.
         // Expect to find an even array of comma separated parts: key,value,key,value,...
         string dictionary = string.Intern(reader.ReadString());
         string[] parts = dictionary.Split(',');

         // Expect even number of parts.
         if (parts.Length % 2 != 0)
            throw new InvalidDataException(string.Format("Serialized dictionary value for {0} is not containing an even number of values. String is expected to be key,value,key,value...", reader.Name));

         // Loop through all keys and values.
         for (int i = 0; i < parts.Length; i += 2)
            result.Add(parts[i], (T)Convert.ChangeType(parts[i + 1], typeof(T)));

         // Return the collection as a read-only collection.
         return new ReadOnlyDictionary<string, T>(result);
      }


      /// <summary>
      /// An empty list writes nothing at all, not even the wrapper element; every item must
      /// implement IElredorSerializable or the cast throws.
      /// </summary>
      internal static void SerializeArray(XmlTextWriter writer, string name, IList list)
      {
         if (list.Count > 0)
         {
            writer.WriteStartElement(name);

            foreach (IElredorSerializable item in list)
               item.Serialize(writer);

            writer.WriteEndElement();
         }
      }

      /// <summary>
      /// Keys are sorted so that the same dictionary always gives the same text, for example
      /// {b:2,a:1} is written as "a,1,b,2".
      /// </summary>
      internal static void WriteValue<T>(XmlTextWriter writer, string name, IDictionary<string, T> value)
      {
         if (value != null && value.Count > 0)
         {
            writer.WriteStartElement(name);

            // Create a new list instance containing the keys of the dictionary.
            // Using BubbleSort that only sorts lists.
            IList<string> sortedList = BubbleSort(value.Keys);

            StringBuilder sb = new StringBuilder();

            // Loop through the sorted  list to produce a comma separated string of the dictionary.
            for (int i = 0; i < sortedList.Count; i++)
            {
               if (i > 0)
                  sb.Append(',');

               sb.AppendFormat("{0},{1}", sortedList[i], value[sortedList[i]].ToString());
            }

            // Write the string containing the sorted dictionary.
            writer.WriteString(sb.ToString());

            writer.WriteEndElement();
         }
      }

      /// <summary>
      /// Null and empty strings both give an empty element, and other values are written trimmed.
      /// </summary>
      internal static void WriteValue(XmlTextWriter writer, string name, string value)
      {
         writer.WriteStartElement(name);

         if (value != null)
            if (value != string.Empty)
               writer.WriteString(value.Trim());

         writer.WriteEndElement();
      }

      /// <summary>
      /// Helper function to serialize list to XML file.
      /// </summary>
      /// <param name="writer">Writes stream for the XML file, must be opened before.</param>
      /// <param name="name">The element to be written.</param>
      /// <param name="valueOld">The list to be written.</param>
      internal static void WriteValue(XmlTextWriter writer, string name, IList<string> valueOld)
      {
         // A null list writes no element, while an empty list makes BubbleSort return null, so it
         // writes no element either.
         if (valueOld == null)
            return;

         IList<string> value = BubbleSort(valueOld);

         if (value != null)
         {
            writer.WriteStartElement(name);

            string listWithRemovedSpaces = "";
            // Items are sorted and trimmed, for example [" b","a"] is written as "a,b".
            for (int i = 0; i < value.Count; i++)
            {
               if (i == 0)
                  listWithRemovedSpaces += value[i].Trim();
               else
                  listWithRemovedSpaces = listWithRemovedSpaces + "," + value[i].Trim();
            }

            if (!string.IsNullOrEmpty(listWithRemovedSpaces))
               writer.WriteString(listWithRemovedSpaces);

            writer.WriteEndElement();
         }
      }

      internal static void WriteValue(XmlTextWriter writer, string name, Enum value)
      {
         writer.WriteStartElement(name);

         writer.WriteString(value.ToString());

         writer.WriteEndElement();
      }

      internal static void WriteValue(XmlTextWriter writer, string name, bool value)
      {
         writer.WriteStartElement(name);

         writer.WriteString(value.ToString());

         writer.WriteEndElement();
      }

      internal static void WriteValue(XmlTextWriter writer, string name, int value)
      {
         writer.WriteStartElement(name);

         writer.WriteString(value.ToString());

         writer.WriteEndElement();
      }

		/// <summary>
		/// Sorts a list by alphabetical order.
		/// </summary>
		/// <param name="list"> The list to sort.</param>
		private static IList<string> BubbleSort(ICollection<string> list)
		{
			if (list == null || list.Count == 0)
            return null;

			// Put the ICollection list into a new list and sort it.
			var newList = new List<string>(list);

			int count = newList.Count;

			for (int i = 0; i < count; i++)
				for (int j = count - 1; j > i; j--)
					if (newList[j - 1].CompareTo(newList[j]) > 0)
					{
						string buffer = newList[j];
						newList[j] = newList[j - 1];
						newList[j - 1] = buffer;
					}

			return newList;
		}
   }
}
