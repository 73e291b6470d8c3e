/*
 * Describes a tab page added to a container at run time: the container and its version, the
 * control shown, the tab id, title, program text, ordinal, home-page flag, and the attribute
 * mappings that tie the tab's keys to its parent. Serialize writes these as a DynamicTab element,
 * and Deserialize rebuilds a list of such records from XML. Two values are derived on read: the
 * container's parent name and, when no id is stored, a tab id built from the control name.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml;
using System.Collections.Generic;

namespace Weltador.Elredor.Explorer.Interfaces
{
	public class ElredorDynamicTabPageInfo : IElredorSerializable
	{
		private string containerName;
		private string containerVersion;
		private string controlName;
		private string tabPageId;
		private string tabTitle;
		private string tabProgText;
		private int ordinal;
		private bool isHomePage;

		/// <summary>
		/// Construction and deserialization both fall back to the shared empty list, but the public
		/// setter can still store null, which HasParentKeyMapping tolerates.
		/// </summary>
		private ReadOnlyCollection<ElredorAttributeMapping> parentKeyMappings;

        private ElredorDynamicTabPageInfo()
        {
        }

		public ElredorDynamicTabPageInfo(string containerName, string containerVersion, string controlName, string tabPageId, string tabTitle, string tabProgText, int ordinal, bool isHomePage, List<ElredorAttributeMapping> parentKeyMappings)
		{
			this.containerName = containerName;
			this.containerVersion = containerVersion;
			this.controlName = controlName;
			this.tabPageId = tabPageId;
			this.tabTitle = tabTitle;
			this.tabProgText = tabProgText;
			this.ordinal = ordinal;
			this.isHomePage = isHomePage;
			this.parentKeyMappings = parentKeyMappings != null ? parentKeyMappings.AsReadOnly() : ElredorAttributeMapping.EmptyList;
		}

		public string ContainerName
		{
			get
			{
				return containerName;
			}
		}

        public string ContainerParentName
        {
            get
            {
                // The name is cut at the last period, so A.B.C gives A.B. A name with no period
                // (-1), or whose only period is its first character (0), is returned unchanged.
                int lastPeriodPos = containerName.LastIndexOf(".");
                if (lastPeriodPos < 1)
                {
                    return containerName;
                }
                return containerName.Substring(0, lastPeriodPos);
            }
        }

		public string ContainerVersion
		{
			get
			{
				return containerVersion;
			}
		}

		public string ControlName
		{
			get
			{
				return controlName;
			}
		}

		public string TabPageId
        {
            get
            {                
                // A stored id wins. Otherwise a control name longer than three characters that
                // starts with frm, tbw or dlg has that prefix replaced, so frmOrders gives
                // tabOrders. Other prefixes, or names of three characters or fewer, return the
                // stored empty or null id. The control name must be set whenever no id is stored.
                if (string.IsNullOrEmpty(tabPageId) && controlName.Length > 3)
                {
                    switch (controlName.Substring(0, 3))
                    {
                        case "frm":
                        case "tbw":
                        case "dlg":
                            string generatedTabPageId = string.Format("tab{0}", controlName.Remove(0, 3));
                            return generatedTabPageId;
                    }
                }
                return tabPageId;
            }
			
		}

		public string TabTitle
		{
			get
			{
				return tabTitle;
			}
			set
			{
				this.tabTitle = value;
			}
		}

		public string TabProgText
		{
			get
			{
				return tabProgText;
			}
			set
			{
				this.tabProgText = value;
			}
		}

		public int Ordinal
		{
			get
			{
				return ordinal;
			}
			set
			{
				this.ordinal = value;
			}
		}

		public bool IsHomePage
		{
			get
			{
				return isHomePage;
			}
		}

		public ReadOnlyCollection<ElredorAttributeMapping> ParentKeyMappings
		{
			get
			{
				return this.parentKeyMappings;
			}
			set
			{
				this.parentKeyMappings = value;
			}
		}

		public bool HasParentKeyMapping
		{
			get
			{
				return parentKeyMappings != null && parentKeyMappings.Count > 0;
			}
		}

		#region IElredorSerializable Members

        void IElredorSerializable.Serialize(XmlTextWriter writer)
        {
            writer.WriteStartElement("DynamicTab");

            SerializerHelper.WriteValue(writer, "ContainerName", containerName);
            SerializerHelper.WriteValue(writer, "ContainerVersion", containerVersion);
            SerializerHelper.WriteValue(writer, "ControlName", controlName);
            // The raw field is written, not the derived id, so a generated id is rebuilt on each
            // read rather than stored.
            SerializerHelper.WriteValue(writer, "TabPageId", tabPageId);
            SerializerHelper.WriteValue(writer, "TabTitle", tabTitle);
            SerializerHelper.WriteValue(writer, "TabProgText", tabProgText);
            SerializerHelper.WriteValue(writer, "Ordinal", ordinal);
            SerializerHelper.WriteValue(writer, "IsHomePage", isHomePage);
			SerializerHelper.SerializeArray(writer, "ParentKeyMappings", parentKeyMappings);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Each DynamicTab element starts a new record, and the field elements after it fill the
        /// latest one. Self-closing elements are skipped and leave the defaults.
        /// </summary>
        internal static List<ElredorDynamicTabPageInfo> Deserialize(XmlReader reader)
        {
            List<ElredorDynamicTabPageInfo> tabPages = new List<ElredorDynamicTabPageInfo>();

            ElredorDynamicTabPageInfo tabPage = null;

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && !reader.IsEmptyElement)
                {
                    if (reader.Name == "DynamicTab")
                    {
                        tabPage = new ElredorDynamicTabPageInfo();
						// This is set before any ParentKeyMappings element is seen, so a tab
						// without one reports no mappings instead of null.
						tabPage.parentKeyMappings = ElredorAttributeMapping.EmptyList;
						tabPages.Add(tabPage);
                    }
                    else if (reader.Name == "ContainerName")
                    {
                        tabPage.containerName = String.Intern(reader.ReadString());
                    }
                    else if (reader.Name == "ContainerVersion")
                    {
                        tabPage.containerVersion = String.Intern(reader.ReadString());
                    }
                    else if (reader.Name == "ControlName")
                    {
                        tabPage.controlName = String.Intern(reader.ReadString());
                    }
                    else if (reader.Name == "TabPageId")
                    {
                        tabPage.tabPageId = String.Intern(reader.ReadString());
                    }
                    else if (reader.Name == "TabTitle")
                    {
                        tabPage.tabTitle = String.Intern(reader.ReadString());
                    }
                    else if (reader.Name == "TabProgText")
                    {
                        tabPage.tabProgText = String.Intern(reader.ReadString());
                    }
                    else if (reader.Name == "Ordinal")
                    {
						// The value is parsed as a 16-bit integer, so text that is not a number or
						// lies outside -32768 to 32767 throws, even though the field is an int.
						tabPage.ordinal = Int16.Parse(reader.ReadString());
                    }
                    else if (reader.Name == "IsHomePage")
                    {
						tabPage.isHomePage = Boolean.Parse(reader.ReadString());
                    }
                    else if (reader.Name == "ParentKeyMappings")
                    {							
						// ReadSubtree confines the mapping reader to this element, so its inner
						// elements are consumed there and not revisited by this loop.
						tabPage.ParentKeyMappings = ElredorAttributeMapping.Deserialize(reader.ReadSubtree()).AsReadOnly();
                    }
                }
            }

            return tabPages;
        }

		#endregion
	}
}
