/*
 * Describes one client page, or feature, of an assembly: its names, technology, view and edit
 * types, served entities and views, home flags, requirements, URL parameters, container flag and
 * excluded custom-field containers. Links to related top-level features and sub-features are kept
 * twice. Name lists travel through XML, while object lists are set afterwards by the internal
 * TopLevelFeatuers and SubFeatuers methods, which Deserialize never fills. Url turns the
 * technology and names into a prefixed address and caches it on first read.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml;
using System.Collections.Generic;

namespace Weltador.Elredor.Explorer.Interfaces
{   public class ElredorFeatureInfo : IElredorSerializable
	{   
        /// <summary>
        /// Back-reference to the owning assembly, set only by Deserialize; records built with the
        /// public constructors keep it null.
        /// </summary>
        private ElredorAssemblyInfo assembly;
		private  string title;
		private  string fullName;
		
        private  string uniqueName;
        private ElredorClientPageTechnology technology;

		/// <summary>
		/// Both type fields start at Other, so a feature built bare or deserialized without these
		/// elements keeps that value.
		/// </summary>
		private  ElredorPageViewType featureType = ElredorPageViewType.Other;
        private ElredorPageEditType editType = ElredorPageEditType.Other;

		/// <summary>
		/// The list constructors and Deserialize set these to non-null lists, but the parameterless
		/// constructor leaves them null.
		/// </summary>
		private  ReadOnlyCollection<string> entities;
		private  ReadOnlyCollection<string> homeForViews;

		private  bool defaultHome;
		private  bool overrideDefaultHome;

        /// <summary>
        /// Object links to related features. Unlike the name lists below, they are filled only
        /// through TopLevelFeatuers and SubFeatuers.
        /// </summary>
        private ReadOnlyCollection<ElredorFeatureInfo> topLevelFeatures;

		private ReadOnlyCollection<ElredorFeatureInfo> subFeatures;

		private ReadOnlyCollection<string> topLevelFeatureNames;

        private ReadOnlyCollection<string> subFeatureNames;

		private  bool topLevelForm;
		private  bool subForm;

        private ReadOnlyCollection<string> requiredActivities;
        private ReadOnlyCollection<string> requiredViews;
        private ReadOnlyCollection<string> pageUrlParameters;

		private  bool isContainer;

		/// <summary>
		/// Stays null unless a dictionary is passed to the widest constructor or an
		/// ExcludedCFContainers element is read.
		/// </summary>
		private  ReadOnlyDictionary<string, bool> excludedCFContainers;

		/// <summary>
		/// Cache for Url; null means the address has not been computed yet.
		/// </summary>
		private  string url;

		/// <summary>
		/// Public and empty, so callers can build a bare record whose collection fields stay null.
		/// </summary>
		public ElredorFeatureInfo() 
        {
		}

        /// <summary>
        /// Every list argument must be non-null, since each is wrapped with AsReadOnly. The
        /// wrappers are views over the caller's lists, so later changes to those lists show
        /// through.
        /// </summary>
        public ElredorFeatureInfo(string title, string fullName, string uniqueName, ElredorClientPageTechnology technology,
                              ElredorPageViewType featureType, ElredorPageEditType editType, 
                              List<string> entities, List<string> homeForViews,
                              bool defaultHome, bool overrideDefaultHome, 
                              bool topLevelForm, List<string> requiredActivities, List<string> requiredViews, List<string> pageUrlParameters)
            : this()
        {
			this.title = title;
			this.fullName = fullName;
            this.uniqueName = uniqueName;
            this.technology = technology;
		
			this.featureType = featureType;
			this.editType = editType;
			this.entities = entities.AsReadOnly();
			this.homeForViews = homeForViews.AsReadOnly();

			this.defaultHome = defaultHome;
			this.overrideDefaultHome = overrideDefaultHome;

			this.topLevelForm = topLevelForm;
            this.requiredActivities = requiredActivities.AsReadOnly();
            this.requiredViews = requiredViews.AsReadOnly();
            this.pageUrlParameters = pageUrlParameters.AsReadOnly();
        }

        /// <summary>
        /// Adds only the container flag on top of the base constructor; the excluded containers
        /// stay null.
        /// </summary>
        public ElredorFeatureInfo(string title, string fullName, string uniqueName, ElredorClientPageTechnology technology,
							  ElredorPageViewType featureType, ElredorPageEditType editType,
						      List<string> entities, List<string> homeForViews,
						      bool defaultHome, bool overrideDefaultHome,
						      bool topLevelForm, List<string> requiredActivities, List<string> requiredViews, List<string> pageUrlParameters, bool isContainer)
			: this(title, fullName, uniqueName, technology, featureType, editType, entities, homeForViews, defaultHome, overrideDefaultHome, topLevelForm, requiredActivities, requiredViews, pageUrlParameters)
		{
			this.isContainer = isContainer;
		}

		/// <summary>
		/// The widest form also records the custom-field containers to exclude, when a dictionary
		/// is given.
		/// </summary>
		public ElredorFeatureInfo(string title, string fullName, string uniqueName, ElredorClientPageTechnology technology,
								ElredorPageViewType featureType, ElredorPageEditType editType,
								List<string> entities, List<string> homeForViews,
								bool defaultHome, bool overrideDefaultHome,
								bool topLevelForm, List<string> requiredActivities, List<string> requiredViews, List<string> pageUrlParameters, bool isContainer,
								Dictionary<string, bool> excludedCustomFieldContainers)
				: this(title, fullName, uniqueName, technology, featureType, editType, entities, homeForViews, defaultHome, overrideDefaultHome, topLevelForm, requiredActivities, requiredViews, pageUrlParameters)
		{
			this.isContainer = isContainer;

			if (excludedCustomFieldContainers != null)
			{
				// ReadOnlyDictionary wraps the caller's dictionary rather than copying it.
				this.excludedCFContainers = new ReadOnlyDictionary<string, bool>(excludedCustomFieldContainers);
			}
		}

        public ElredorAssemblyInfo Assembly
        {
            get
            {
                return assembly;
            }
        }
        
        public string Title
		{
            get
            {
                return title;
            }
            set
            {
                this.title = value;
            }
		}

		public string FullName
		{
			get
			{
				return fullName;
			}
		}

        public string UniqueName
        {
            get
            {
                return uniqueName;
            }
        }

        public ElredorClientPageTechnology Technology
        {
            get
            {
                return technology;
            }
        }

        public ElredorPageViewType FeatureType
		{
			get
			{
				return featureType;
			}
		}

        public ElredorPageEditType FeatureEditType
        {
            get
            {
                return editType;
            }
        }

		public ReadOnlyCollection<string> Entities
		{
			get
			{
				return entities;
			}
		}

		public ReadOnlyCollection<string> HomeForViews
		{
			get
			{
				return homeForViews;
			}
		}

		public  bool DefaultHome
		{
			get
			{
				return defaultHome;
			}
		}

		public bool OverrideDefaultHome
		{
			get
			{
				return overrideDefaultHome;
			}
		}

        public ReadOnlyCollection<ElredorFeatureInfo> TopLevelFeatures
        {
            get
            {
                return topLevelFeatures;
            }
        }

        /// <summary>
        /// Fills the object list behind TopLevelFeatures, which Url reads. Call it before the first
        /// Url access, because the address is cached. A null list throws.
        /// </summary>
        internal void TopLevelFeatuers( List<ElredorFeatureInfo> toplevelFeatures)
        {
            this.topLevelFeatures = toplevelFeatures.AsReadOnly();
        }

        public ReadOnlyCollection<ElredorFeatureInfo> SubFeatures
        {
            get
            {
                return subFeatures;
            }
        }

        /// <summary>
        /// Same pattern for SubFeatures. This object list is not written to XML; only
        /// SubFeatureNames is.
        /// </summary>
        internal void SubFeatuers(List <ElredorFeatureInfo> subFeatures)
        {
            this.subFeatures = subFeatures.AsReadOnly();
        }

        public ReadOnlyCollection<string> SubFeatureNames
        {
            get
            {
                return subFeatureNames;
            }
            set
            {
                this.subFeatureNames = value;
            }
        }
		
        public ReadOnlyCollection<string> TopLevelFeatureNames
        {
            get
            {
                return topLevelFeatureNames;
            }
            set
            {
                this.topLevelFeatureNames = value;                
            }
        }

        public  bool TopLevelForm
		{
			get
			{
				return topLevelForm;
			}
			set
			{
				this.topLevelForm = value;
			}
        }

        public bool SubForm
        {
            get
            {
                return subForm;
            }
            set
            {
                this.subForm = value;
            }
        }

        public ReadOnlyCollection<string> RequiredActivities
        {
            get
            {
                return requiredActivities;
            }
        }

        public ReadOnlyCollection<string> RequiredViews
        {
            get
            {
                return requiredViews;
            }
        }

		public ReadOnlyCollection<string> PageUrlParameters
		{
			get
			{
				return pageUrlParameters;
			}
		}

		public  bool IsContainer
		{
			get
			{
				return isContainer;
			}
		}

		public ReadOnlyDictionary<string, bool> ExcludedCustomFieldsContainers
		{
			get
			{
				return excludedCFContainers;
			}
		}

		public string Url
		{
			get
			{
				// The address is built once and reused, so later changes to SubForm, TopLevelForm
				// or the top-level features do not alter it.
				if (url == null)
				{
					string prefix = "";
					// Technologies without a case here get an empty prefix, so the address is just
					// the name.
					switch (technology)
					{
						case ElredorClientPageTechnology.ApplicationForms:
						case ElredorClientPageTechnology.CustomDefinedApplicationForms:
							prefix = "ifsapf:";
							break;
						case ElredorClientPageTechnology.NativeWinForms:
							prefix = "ifswin:";
							break;
						case ElredorClientPageTechnology.WeltadorWebClientPage:
							prefix = "ifsweb:";
							break;
                        case ElredorClientPageTechnology.NativeWPF:
                            prefix = "ifswpf:";
                            break;
					}

					// The active instance name for UniqueName is looked up through the application
					// dictionary.
					url = prefix + IElredorApplication.ElredorApplication.Dictionary.FindActiveInstanceName(this.UniqueName);
					// A sub-form that is not also a top-level form is addressed through its first
					// top-level feature instead. For example, with prefix ifswin:, top-level frmA
					// and this feature frmB, the result is ifswin:frmA#frmB, replacing the lookup
					// result above.
					if (SubForm && !TopLevelForm && TopLevelFeatures != null && TopLevelFeatures.Count > 0)
					{
						url = prefix + topLevelFeatures[0].uniqueName + "#" + this.uniqueName;
					}
				}

				return url;
			}
		}

		#region IElredorSerializable Members

        /// <summary>
        /// Only the name lists of related features are written. The object lists behind
        /// TopLevelFeatures and SubFeatures are not, and must be set again after reading.
        /// </summary>
        void IElredorSerializable.Serialize(XmlTextWriter writer)
        {
            writer.WriteStartElement("Feature");

			SerializerHelper.WriteValue(writer, "Title", title);
			SerializerHelper.WriteValue(writer, "FullName", fullName);
			SerializerHelper.WriteValue(writer, "UniqueName", uniqueName);
			SerializerHelper.WriteValue(writer, "Technology", technology);

			SerializerHelper.WriteValue(writer, "FeatureType", featureType);
			SerializerHelper.WriteValue(writer, "FeatureEditType", editType);
			SerializerHelper.WriteValue(writer, "Entities", entities);
			SerializerHelper.WriteValue(writer, "HomeForViews", homeForViews);
		
			SerializerHelper.WriteValue(writer, "DefaultHome", defaultHome);
			SerializerHelper.WriteValue(writer, "OverrideDefaultHome", overrideDefaultHome);

			//artifical feature properties
            SerializerHelper.WriteValue(writer, "TopLevelFeatureNames", topLevelFeatureNames);
            SerializerHelper.WriteValue(writer, "SubFeatureNames", subFeatureNames);

            SerializerHelper.WriteValue(writer, "TopLevelForm", topLevelForm);
			SerializerHelper.WriteValue(writer, "SubForm", subForm);

            SerializerHelper.WriteValue(writer, "RequiredViews", requiredViews);
            SerializerHelper.WriteValue(writer, "RequiredActivities", requiredActivities);

			// PageUrlParameters goes through the property, which returns the same field.
			SerializerHelper.WriteValue(writer, "PageUrlParameters", PageUrlParameters);

			SerializerHelper.WriteValue(writer, "IsContainer", isContainer);
			SerializerHelper.WriteValue(writer, "ExcludedCFContainers", excludedCFContainers);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Called with a subtree reader on a Features element. Each Feature element starts a record
        /// tied to the given assembly, and the field elements after it fill that record, so field
        /// elements before any Feature would hit a null record. Self-closing elements are skipped.
        /// </summary>
        internal static List<ElredorFeatureInfo> Deserialize(XmlReader reader, ElredorAssemblyInfo assembly)
        {
            List<ElredorFeatureInfo> features = new List<ElredorFeatureInfo>();

            ElredorFeatureInfo feature = null;

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && !reader.IsEmptyElement)
                {
                    if (reader.Name == "Feature")
                    {
                        feature = new ElredorFeatureInfo();
                        feature.assembly = assembly;
						// The five string lists default to empty, so missing elements read as
						// empty rather than null. The two feature-name lists and the excluded
						// containers are not defaulted and stay null when absent.
						feature.entities = new ReadOnlyCollection<string>(new string[] { });
						feature.homeForViews = new ReadOnlyCollection<string>(new string[] { });
                        feature.requiredViews = new ReadOnlyCollection<string>(new string[] { });
                        feature.requiredActivities = new ReadOnlyCollection<string>(new string[] { });
						feature.pageUrlParameters = new ReadOnlyCollection<string>(new string[] { });

                        features.Add(feature);
                    }
                    else if (reader.Name == "Title")
                    {
                        feature.title = String.Intern(reader.ReadString());
                    }
                    else if (reader.Name == "FullName")
                    {
                        feature.fullName = String.Intern(reader.ReadString());
                    }
                    else if (reader.Name == "UniqueName")
                    {
                        feature.uniqueName = String.Intern(reader.ReadString());
                    }
                    else if (reader.Name == "Technology")
                    {
                        // Enum.Parse throws on a name that is not a member of the enum, which
                        // stops the whole read.
                        feature.technology = (ElredorClientPageTechnology)Enum.Parse(typeof(ElredorClientPageTechnology), reader.ReadString());
                    }
					else if (reader.Name == "FeatureType")
					{
						feature.featureType = (ElredorPageViewType)Enum.Parse(typeof(ElredorPageViewType), reader.ReadString());
					}
                    else if (reader.Name == "FeatureEditType")
                    {
                        feature.editType = (ElredorPageEditType)Enum.Parse(typeof(ElredorPageEditType), reader.ReadString());
                    }
					else if (reader.Name == "Entities")
					{
						feature.entities = SerializerHelper.ReadStringList(reader);
					}
					else if (reader.Name == "HomeForViews")
					{
						feature.homeForViews = SerializerHelper.ReadStringList(reader);
					}		
					else if (reader.Name == "DefaultHome")
					{
						// Boolean.Parse accepts True or False in any letter case and throws on
						// other text.
						feature.defaultHome = Boolean.Parse(reader.ReadString());
					}	
					else if (reader.Name == "OverrideDefaultHome")
					{
						feature.overrideDefaultHome = Boolean.Parse(reader.ReadString());
					}
                    else if (reader.Name == "TopLevelFeatureNames")
                    {
                        feature.topLevelFeatureNames = SerializerHelper.ReadStringList(reader);
                    }
                    else if (reader.Name == "SubFeatureNames")
                    {
                        feature.subFeatureNames = SerializerHelper.ReadStringList(reader);
                    }
					else if (reader.Name == "TopLevelForm")
					{
						feature.topLevelForm = Boolean.Parse(reader.ReadString());
					}
					else if (reader.Name == "SubForm")
					{
						feature.subForm = Boolean.Parse(reader.ReadString());
					}
                    else if (reader.Name == "RequiredViews")
                    {
                        feature.requiredViews = SerializerHelper.ReadStringList(reader);
                    }
                    else if (reader.Name == "RequiredActivities")
                    {
                        feature.requiredActivities = SerializerHelper.ReadStringList(reader);
                    }
					else if (reader.Name == "PageUrlParameters")
                    {
						feature.pageUrlParameters = SerializerHelper.ReadStringList(reader);
                    }
					else if (reader.Name == "IsContainer")
					{
						feature.isContainer = Boolean.Parse(reader.ReadString());
					}
					else if (reader.Name == "ExcludedCFContainers")
					{
						feature.excludedCFContainers = SerializerHelper.ReadStringDictionary<bool>(reader);
					}
                }
            }

            return features;
        }

		#endregion


        /// <summary>
        /// Leaves featureInfo untouched when the name is missing, so the caller's prior value acts
        /// as the default. A null name throws from the dictionary.
        /// </summary>
        public static void GetFeatureByName(ref
           ElredorFeatureInfo featureInfo, string featureName,
           Dictionary<string, ElredorFeatureInfo> features)
        {
            if (features.ContainsKey(featureName))
            {
                featureInfo = features[featureName];
            }            
        }
    }


}
