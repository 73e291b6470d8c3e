/*
 * Holds the parent object, window, resource and title of one wizard page, and maps them to and
 * from a WizardPage XML element. All four values are set once, by the constructor or by
 * Deserialize, and are read-only afterwards.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Weltador.Elredor.Explorer.Interfaces
{
	public class ElredorWizardPageInfo : IElredorSerializable
	{
		private string parentObject;
		private string window;
		private string resource;
		private string title;

        /// <summary>
        /// Only Deserialize uses this, filling the fields one element at a time.
        /// </summary>
        private ElredorWizardPageInfo()
        {
		}
        
		public ElredorWizardPageInfo(string parentObject, string window, string resource, string title)
		{
			this.parentObject = parentObject;
			this.window = window;
			this.resource = resource;
			this.title = title;
		}

		public string ParentObject
		{
			get
			{
				return parentObject;
			}
		}

		public string Window
		{
			get
			{
				return window;
			}
		}

		public string Resource
		{
			get
			{
				return resource;
			}
		}

		public string Title
		{
			get
			{
				return title;
			}
		}

		#region IElredorSerializable Members

        void IElredorSerializable.Serialize(XmlTextWriter writer)
        {
            writer.WriteStartElement("WizardPage");

            SerializerHelper.WriteValue(writer, "ParentObject", parentObject);
            SerializerHelper.WriteValue(writer, "Window", window);
			SerializerHelper.WriteValue(writer, "Resource", resource);
            SerializerHelper.WriteValue(writer, "Title", title);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads to the end of the given reader. Each WizardPage element opens a new entry, and the
        /// ParentObject, Window, Resource and Title elements after it fill that entry, so none of
        /// them may come before the first WizardPage. Self-closing elements are skipped, leaving
        /// the field null, and values are interned so repeated strings share one instance.
        /// </summary>
        internal static List<ElredorWizardPageInfo> Deserialize(XmlReader reader)
        {
			List<ElredorWizardPageInfo> nvgPages = new List<ElredorWizardPageInfo>();

			ElredorWizardPageInfo nvgPage = null;

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && !reader.IsEmptyElement)
                {
                    if (reader.Name == "WizardPage")
                    {
						nvgPage = new ElredorWizardPageInfo();

						nvgPages.Add(nvgPage);
                    }
                    else if (reader.Name == "ParentObject")
                    {
						nvgPage.parentObject = String.Intern(reader.ReadString());
                    }
					else if (reader.Name == "Window")
					{
						nvgPage.window = String.Intern(reader.ReadString());
					}
                    else if (reader.Name == "Resource")
                    {
						nvgPage.resource = String.Intern(reader.ReadString());
                    }
                    else if (reader.Name == "Title")
                    {
						nvgPage.title = String.Intern(reader.ReadString());
                    }
                }
            }

			return nvgPages;
        }

		#endregion
	}
}
