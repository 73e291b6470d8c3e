/*
 * Moves business object and relation instances between a BusinessObjectManager and an XML document
 * that this object holds. Serialize reads the document loaded by Open into the manager: each
 * top-level element is matched by name against the schema and turned into an object or relation
 * instance, with array properties parsed recursively. Deserialize runs the other way: it builds a
 * new document from every object type and then every relation type, raising start, progress and
 * finish events as it goes. SaveAs writes whichever document is currently held. The usual orders
 * are therefore Open then Serialize, or Deserialize then SaveAs.
 */
using System;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.Instance.Serialization;
using Weltador.Application.PlantDesign.Schema;
using System.Xml;
using Weltador.Application.PlantDesign.XmlLocalization;

namespace Weltador.Application.PlantDesign.XmlSerialization
{
	public class XmlSerialization : IBusinessObjectInstanceSerialization
	{
		public XmlSerialization()
		{
		}

		#region IBusinessObjectInstanceSerialization interface implementation

		public string ProjectPath
		{
			get
			{
				return null;
			}
			set
			{
				
			}
		}
		public string ExportPath
		{
			get
			{
				return null;
			}
			set
			{
				
			}
		}
		public string DefaultFilePath
		{
			get
			{
				return null;
			}
			set
			{
				
			}
		}
		public string CurrentJob
		{
			get
			{
				return null;
			}
			set
			{
				
			}
		}
		public object JobDriver
		{
			get
			{
				return jobDriver;
			}
			// The cast accepts null, but any other non-JobDriver value throws
			// InvalidCastException.
			set
			{
				jobDriver = (JobDriver)value;
			}
		}
		public LocalizeEngine Translator
		{
			get
			{
				return translator;
			}
			set
			{
				translator = value;
			}
		}
		public event SerializationStartHandler SerializationStart;
		public event EventHandler SerializationFinnish;
		public event SerializationProgressHandler SerializationProgress;
		public event SerializationStartHandler SubSerializationStart;
		public event EventHandler SubSerializationFinnish;
		public event SerializationProgressHandler SubSerializationProgress;

		public BusinessObjectManager BusinessObjectManager
		{
			get
			{
				return businessObjectManager;
			}
			set
			{
				businessObjectManager = value;
			}
		}

		/// <summary>
		/// Does nothing until Open or Deserialize has created a document.
		/// </summary>
		public void SaveAs(string filePathName)
		{
			if (xmlDocument != null)
			{
				xmlDocument.Save(filePathName);
			}
		}

		/// <summary>
		/// The old document is replaced before loading. On a load failure the new, empty document
		/// stays in place, so a later Serialize returns early and a later SaveAs writes that empty
		/// document.
		/// </summary>
		public bool Open(string filePathName)
		{
			xmlDocument = new XmlDocument();
			try
			{
				xmlDocument.Load(filePathName);
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}

		public void Serialize()
		{
			if (xmlDocument == null || xmlDocument.DocumentElement == null) return;

			// The manager is cleared first so that instances from an earlier load do not mix with
			// those in this file. Instances are added in document order.
			businessObjectManager.ClearContent();

			foreach (XmlNode node in xmlDocument.DocumentElement.ChildNodes)
			{
				AddToCollection(businessObjectManager.BusinessObjects, businessObjectManager.BusinessObjectRelations, node);
			}
		}

		/// <summary>
		/// Reads nothing from the held document. CreateMainInstance replaces it, so a document
		/// loaded by Open is discarded.
		/// </summary>
		public void Deserialize()
		{
			AIBusinessObjectType[] objectTypes = this.businessObjectManager.BusinessObjects.BusinessObjectTypes;
			AIBusinessObjectType[] relationTypes = this.businessObjectManager.BusinessObjectRelations.BusinessObjectTypes;
			int objectCount = objectTypes.Length;
			int relationCount = relationTypes.Length;
			// Progress starts at 1, so the last event reaches the announced maximum. With 3 object
			// types and 2 relation types, the start event carries 0..5 and the progress events
			// carry 1 through 5.
			int progressItem = 1;

			OnSerializationStart(0, objectCount + relationCount);

			XmlElement xmlInstance = CreateMainInstance();

			for (int i = 0; i < objectCount; i++)
			{
				CreateXmlBusinessObjects(xmlInstance, objectTypes[i]);
				OnSerializationProgress(progressItem++, objectTypes[i]);
			}

			for (int i = 0; i < relationCount; i++)
			{
				CreateXmlBusinessObjectRelation(xmlInstance, relationTypes[i]);
				OnSerializationProgress(progressItem++, relationTypes[i]);
			}

			OnSerializationFinnish();
		}

		public void Abort()
		{
			
		}

		public void OnSerializationInfoMessage(string businessObject, string message)
		{
			
		}

		#endregion

		#region Raising events

		private void OnSerializationStart(int min, int max)
		{
			if (SerializationStart != null)
			{
				SerializationStart(this, new SerializationStartEventArgs(min, max));
			}
		}

		private void OnSerializationProgress(int currentValue, AIBusinessObjectType businessObjectType)
		{
			if (SerializationProgress != null)
			{
				SerializationProgress(this, new SerializationProgressEventArgs(currentValue, businessObjectType));
			}
		}

		private void OnSerializationFinnish()
		{
			if (SerializationFinnish != null)
			{
				SerializationFinnish(this, EventArgs.Empty);
			}
		}

		private void OnSubSerializationStart(int min, int max)
		{
			if (SubSerializationStart != null)
			{
				SubSerializationStart(this, new SerializationStartEventArgs(min, max));
			}
		}

		private void OnSubSerializationProgress(int currentValue, AIBusinessObjectType businessObjectType)
		{
			if (SubSerializationProgress != null)
			{
				SubSerializationProgress(this, new SerializationProgressEventArgs(currentValue, businessObjectType));
			}
		}

		private void OnSubSerializationFinnish()
		{
			if (SubSerializationFinnish != null)
			{
				SubSerializationFinnish(this, EventArgs.Empty);
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// The XML element name is the schema lookup key. Elements whose names have no schema
		/// object, or match something that is neither kind, are skipped after their name is written
		/// to the console.
		/// </summary>
		private void AddToCollection(BusinessObjectInstanceCollection instanceCollection, BusinessObjectRelationInstanceCollection instanceRelationCollection, XmlNode xmlNode)
		{
			IAISchemaObject schemaObject = businessObjectManager.Schema[xmlNode.Name];
			
			if (schemaObject == null)
			{
				Console.WriteLine(xmlNode.Name);
				return;
			}

			// The relation test comes first, so a schema object that passes as a relation is
			// always stored as a relation even if it would also pass the business object test.
			if (schemaObject is AIBusinessObjectRelation)
			{
				instanceRelationCollection.Add(CreateBusinessObjectRelationInstance(schemaObject as AIBusinessObjectRelation, xmlNode));
			}
			else if (schemaObject is AIBusinessObject)
			{
				instanceCollection.Add(CreateBusinessObjectInstance(schemaObject as AIBusinessObject, xmlNode));
			}
			else
			{
				Console.WriteLine(xmlNode.Name);
			}
		}

		private BusinessObjectInstance CreateBusinessObjectInstance(AIBusinessObject businessObject, XmlNode xmlNode)
		{
			// Takes the ID from the "ID" attribute and falls back to "Id" when "ID" is absent.
			BusinessObjectInstance instance = new BusinessObjectInstance(xmlNode.Attributes["ID"] == null ? xmlNode.Attributes["Id"].Value : xmlNode.Attributes["ID"].Value, businessObject);

			instance.State = GetXmlInstanceState(xmlNode);
			instance.ImportState = GetXmlInstanceIsImported(xmlNode);

			CreateProperties(instance.Properties, xmlNode);
			return instance;
		}

		private BusinessObjectRelationInstance CreateBusinessObjectRelationInstance(AIBusinessObjectRelation businessObjectRelation, XmlNode xmlNode)
		{
			BusinessObjectRelationInstance instance = new BusinessObjectRelationInstance(xmlNode.Attributes["ID"].Value,
																						 businessObjectRelation);

			instance.State = GetXmlInstanceState(xmlNode);
			instance.ImportState = GetXmlInstanceIsImported(xmlNode);

			CreateProperties(instance.Properties, xmlNode);
			CreateRelationPoints(instance.Source, instance.Target, xmlNode);
			return instance;
		}

		/// <summary>
		/// Only the first "State" attribute counts. A missing attribute or an unrecognised value
		/// such as "Foo" yields Unchanged.
		/// </summary>
		private AIBusinessObjectState GetXmlInstanceState(XmlNode xmlNode)
		{
			foreach (XmlAttribute attr in xmlNode.Attributes)
			{
				if (attr.Name.Equals("State"))
				{
					switch (attr.Value)
					{
						case "Added":
							return AIBusinessObjectState.Added;
						case "Deleted":
							return AIBusinessObjectState.Deleted;
						case "Modified":
							return AIBusinessObjectState.Modified;
						case "Unchanged":
							return AIBusinessObjectState.Unchanged;
					}
					break;
				}
			}
			return AIBusinessObjectState.Unchanged;
		}

		/// <summary>
		/// Same scheme as GetXmlInstanceState: a missing or unrecognised "ImportState" yields
		/// Pending.
		/// </summary>
		private AIBusinessObjectImportState GetXmlInstanceIsImported(XmlNode xmlNode)
		{
			foreach (XmlAttribute attr in xmlNode.Attributes)
			{
				if (attr.Name.Equals("ImportState"))
				{
					switch (attr.Value)
					{
						case "Pending":
							return AIBusinessObjectImportState.Pending;
						case "Imported":
							return AIBusinessObjectImportState.Imported;
						case "NotImported":
							return AIBusinessObjectImportState.NotImported;
					}
					break;
				}
			}
			return AIBusinessObjectImportState.Pending;
		}

		/// <summary>
		/// Child elements whose names are not properties of the instance are ignored. This lets
		/// relation point elements share the same parent without being treated as properties. When
		/// a name appears twice, the later element overwrites the earlier value.
		/// </summary>
		private void CreateProperties(BusinessObjectPropertyInstanceCollection properties, XmlNode xmlNode)
		{
			foreach (XmlNode node in xmlNode.ChildNodes)
			{
				if (properties.Contains(node.Name))
				{
					BusinessObjectPropertyInstance propInstance = properties[node.Name];
					if (propInstance.Property.IsArray)
					{
						SetPropertyArrayValue(propInstance, node);
					}
					else
					{
						SetPropertyValue(propInstance, node.InnerText);
					}
				}
			}
		}

		/// <summary>
		/// Source is tested before target, so if both points have the same name only the source
		/// receives values. A repeated element overwrites the earlier one.
		/// </summary>
		private void CreateRelationPoints(BusinessObjectRelationPointInstance source,
										  BusinessObjectRelationPointInstance target,
										  XmlNode xmlNode)
		{
			foreach (XmlNode node in xmlNode.ChildNodes)
			{
				if (node.Name.Equals(source.RelationPoint.Name))
				{
					source.Value = node.InnerText;
					continue;
				}

				if (node.Name.Equals(target.RelationPoint.Name))
				{
					target.Value = node.InnerText;
					continue;
				}
			}

		}

		private void SetPropertyValue(BusinessObjectPropertyInstance propInstance, string sValue)
		{
			propInstance.Value = sValue;
		}

		/// <summary>
		/// Each child element of the array property is read as a full business object through
		/// AddToCollection, which allows arrays to nest to any depth. No relation collection is
		/// passed here.
		/// </summary>
		private void SetPropertyArrayValue(BusinessObjectPropertyInstance propInstance, XmlNode xmlNode)
		{
			BusinessObjectInstanceCollection arrayValue = new BusinessObjectInstanceCollection();

			foreach (XmlNode node in xmlNode.ChildNodes)
			{
				AddToCollection(arrayValue, null, node);
			}

			propInstance.Value = arrayValue;
		}

		/// <summary>
		/// Both schema values come from the manager's schema, so BusinessObjectManager must be set
		/// before Deserialize.
		/// </summary>
		private XmlElement CreateMainInstance()
		{
			string schemaName = businessObjectManager.Schema.Name;
			string version = businessObjectManager.Schema.Version;

			xmlDocument = new XmlDocument();
			return XmlHelper.CreateInstance(xmlDocument, schemaName, version);
		}

		#region Create XmlInstance from objects

		private void CreateXmlBusinessObjects(XmlElement xmlInstanceElement, AIBusinessObjectType Type)
		{
			BusinessObjectInstance[] array = businessObjectManager.BusinessObjects[Type];
			if (array == null) return;

			for (int i = 0; i < array.Length; i++)
			{
				CreateXmlBusinessObject(xmlInstanceElement, array[i]);
			}
		}

		/// <summary>
		/// Writes the same layout that CreateBusinessObjectInstance reads back: the element is
		/// named after the type, identity and states are attributes, and properties are child
		/// elements.
		/// </summary>
		private void CreateXmlBusinessObject(XmlElement xmlParentElement, BusinessObjectInstance instance)
		{
			XmlElement xmlInstanceElement = XmlHelper.CreateBusinessObject(xmlParentElement, instance.BusinessObjectType.Name,
																		   instance.BusinessObjectID, instance.State, instance.ImportState);

			foreach (BusinessObjectPropertyInstance propInstance in instance.Properties)
			{
				// An array property whose value is not a BusinessObjectInstanceCollection falls
				// through to the else branch and is written as text from ToString.
				if (propInstance.Property.IsArray && (propInstance.Value is BusinessObjectInstanceCollection))
				{
					// The wrapper element is named after the property. Each array item becomes a
					// nested object element inside it, handled recursively, matching what
					// SetPropertyArrayValue expects.
					XmlElement xmlArrayElement = XmlHelper.CreateArrayProperty(xmlInstanceElement, propInstance.Property.Name);

					foreach (BusinessObjectInstance instanceItem in (propInstance.Value as BusinessObjectInstanceCollection))
					{
						CreateXmlBusinessObject(xmlArrayElement, instanceItem);
					}
				}
				else
				{
					// Properties whose ToString is empty produce no element, because
					// CreateProperty drops empty values.
					XmlHelper.CreateProperty(xmlInstanceElement, propInstance.Property.Name, propInstance.ToString());
				}
			}
		}

		private void CreateXmlBusinessObjectRelation(XmlElement xmlInstanceElement, AIBusinessObjectType Type)
		{
			BusinessObjectRelationInstance[] array = businessObjectManager.BusinessObjectRelations[Type];
			if (array == null) return;

			for (int i = 0; i < array.Length; i++)
			{
				BusinessObjectRelationInstance instance = array[i];

				// Relations get the same attributes as objects. Source and target values are
				// written as child elements named after their relation points, which is the layout
				// CreateRelationPoints reads back.
				XmlElement xmlRelationElement = XmlHelper.CreateBusinessObject(xmlInstanceElement, Type.ToString(),
																			   instance.BusinessObjectID, instance.State, instance.ImportState);

				XmlHelper.CreateProperty(xmlRelationElement, instance.Source.RelationPoint.Name, instance.Source.ToString());
				XmlHelper.CreateProperty(xmlRelationElement, instance.Target.RelationPoint.Name, instance.Target.ToString());

				foreach (BusinessObjectPropertyInstance propInstance in instance.Properties)
				{
					XmlHelper.CreateProperty(xmlRelationElement, propInstance.Property.Name, propInstance.ToString());
				}
			}
		}
		#endregion

		#endregion

		#region Private Fields

		private JobDriver jobDriver;
		private BusinessObjectManager businessObjectManager;
		private XmlDocument xmlDocument;
		private LocalizeEngine translator;
		private string defaultFilePath;
		#endregion
	}
}
