/*
 * Loads a schema definition XML file into name-keyed definition objects, then checks instance XML
 * files against those definitions and reports every finding through the ValidationMessage and
 * ValidationProgress events rather than by exceptions. Instance validation runs in two phases: the
 * first checks the root element and each child node and records every ID in idCollection, and the
 * second groups the recorded entries by element name and passes each one to its definition's
 * ValidateInstanceObject. GetBusinessObjectIdentifier builds the readable labels used in messages
 * and resolves ID references through idCollection, so its output depends on what the first phase
 * has already recorded. Translator must be assigned before any validation or labelling call,
 * because these methods call LoadString on it without a null check.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using Weltador.Application.PlantDesign.XmlLocalization;

namespace Weltador.Application.PlantDesign.Schema
{
	/// <summary>
	/// AISchema implements the IAISchema interface.
	/// </summary>
	public class AISchema : IAISchema
	{
		// Fields
		private string name;
		/// <summary>
		/// Together with name, these hold the root attributes read in LoadAISchema; name and
		/// version are the values that an instance file's schema and version attributes are
		/// compared against.
		/// </summary>
		private string description;
		private string version;

		/// <summary>
		/// Each definition goes into one of these three typed collections, chosen by its element
		/// name, and also into schemaObjects.
		/// </summary>
		private AIBusinessObjectCollection businessObjects;
		private AIBusinessObjectRelationCollection businessObjectRelations;
		private AIEnumeratorCollection enumerators;

		/// <summary>
		/// Supplies every message text and type label; it is assigned only through the Translator
		/// property and never in the constructor.
		/// </summary>
		private Weltador.Application.PlantDesign.XmlLocalization.LocalizeEngine translator;

		// internal
		internal Hashtable schemaObjects;
		/// <summary>
		/// schemaObjects, above, maps each definition's Name to its definition object and is used
		/// by the indexer and by both instance readers to look up element names. idCollection is
		/// keyed by an instance's ID attribute, and each value is an object[3] holding the schema
		/// object, the instance XmlNode and a context slot that starts as null.
		/// ValidateInstanceNode fills it, ValidateInstance clears it at the start of each run, and
		/// GetBusinessObjectIdentifier reads it to resolve references.
		/// </summary>
		internal Hashtable idCollection;
		
		/// <summary>
		/// Fired if validation message is encountered
		/// </summary>
		public event Schema.ValidationMessageHandler ValidationMessage;

		/// <summary>
		/// Fired to report validation progress
		/// </summary>
		public event Schema.ValidationProgressHandler ValidationProgress;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="pathFileName">The path and filename of the schema file</param>
		public AISchema(string pathFileName)
		{
			XmlDocument xmlDoc = new XmlDocument();
			// With a null resolver, external DTDs and entities are not fetched while the schema
			// file loads.
			xmlDoc.XmlResolver = null;
			// A load failure is only written to the console, and construction continues.
			try{ xmlDoc.Load(pathFileName); }
			catch(Exception e){ Console.WriteLine(e.Message+"\n"+e.StackTrace);}

			// The collections must exist before LoadAISchema runs, because loading adds into them.
			this.businessObjects = new AIBusinessObjectCollection();
			this.businessObjectRelations = new AIBusinessObjectRelationCollection();
			this.enumerators = new AIEnumeratorCollection();
			this.schemaObjects = new Hashtable();	
			this.idCollection = new Hashtable();		

			LoadAISchema(xmlDoc.DocumentElement);
		}

		/// <summary>
		/// The IAISchemaObject with this name
		/// </summary>
		public IAISchemaObject this[string name]
		{
			get
			{
				// Yields null for an unknown name: Hashtable returns null for a missing key, and
				// the as cast keeps it null.
				return this.schemaObjects[name] as IAISchemaObject;
			}
		}

		/// <summary>
		/// Load the AI schema
		/// </summary>
		/// <param name="documentElement">XmlElement to load from</param>
		private void LoadAISchema(XmlElement documentElement)
		{
			// The root element must be named AISchema; any other name aborts construction with
			// ArgumentException.
			if(!documentElement.Name.Equals("AISchema"))
				throw new ArgumentException();

			XmlNode node = (XmlNode)documentElement;
			
			// All three attributes are required; a missing one gives a null XmlAttribute, and
			// reading .Value then throws NullReferenceException.
			this.name			= node.Attributes["name"].Value;
			this.description	= node.Attributes["description"].Value;
			this.version		= node.Attributes["version"].Value;

			LoadBusinessObjects(documentElement);
		}

		/// <summary>
		/// Load the business objects in the schema
		/// </summary>
		/// <param name="documentElement">XmlElement to load from</param>
		private void LoadBusinessObjects(XmlElement documentElement)
		{
			// For each child element
			foreach(XmlNode node in documentElement.ChildNodes)
			{
				// Comments are the only child nodes skipped. Every other child must carry a name
				// attribute and be one of the three definition elements, or ArgumentException is
				// thrown.
				if(node.NodeType == XmlNodeType.Comment)
					continue;
				// Check required attributes
				if(node.Attributes["name"] != null)
				{
					IAISchemaObject schemaObject;
					// The element name selects the concrete definition type, and each constructor
					// reads its own node.
					switch(node.Name)
					{
						case "AIEnumerator":
							schemaObject = new AIEnumerator(node);
							this.enumerators.Add(schemaObject as AIEnumerator);
							break;
						case "AIBusinessObject":
							schemaObject = new AIBusinessObject(node);
							this.businessObjects.Add(schemaObject as AIBusinessObject);
							break;
						case "AIBusinessObjectRelation":
							schemaObject = new AIBusinessObjectRelation(node);
							this.businessObjectRelations.Add(schemaObject as AIBusinessObjectRelation);
							break;
						default:
							throw new ArgumentException();
					}
					// Names must be unique across all three kinds. Hashtable.Add throws
					// ArgumentException on a duplicate key, so, for example, an enumerator and a
					// business object cannot share a Name.
					this.schemaObjects.Add(schemaObject.Name, schemaObject);
				}
				else
					throw new ArgumentException();
			}
		}

		/// <summary>
		/// Used by a object's derived implementations of 'IAISchemaObject'
		/// to instantiate a 'ValidationMessage' event and fire the event
		/// </summary>
		internal void OnValidationMessage(string GUID, string objectName, 
			string message, ValidationMessageType messageType, ValidationMessageLevel messageLevel)
		{
			// Is there any listeners subscribing to the event ?
			if(ValidationMessage != null)
				ValidationMessage(this, new ValidationMessageEventArgs(GUID, objectName, message, messageType, messageLevel));
		}

		/// <summary>
		/// Used by ValidateInstance to instantiate a 'ValidationProgress' event
		/// and fire the event...
		/// </summary>
		internal void OnValidationProgress(int phase, int noOfPhases, 
			int min, int max, int currentValue)
		{
			// Is there any listeners subscribing to the event ?
			if(ValidationProgress != null)
				ValidationProgress(this, new ValidationProgressEventArgs(
					phase, noOfPhases, min, max, currentValue));
		}

		/// <summary>
		/// Validates AIInstances XML nodes
		/// </summary>
		/// <param name="documentElement">Document element that contents the instances</param>
		private bool ValidateSchemaNode(XmlElement documentElement)
		{
			// A wrong root name is only a warning; checking continues, and the root's attributes
			// are still examined.
			if(!documentElement.Name.Equals("AIInstances"))
			{
				// Bad document element
				OnValidationMessage(null, "AIInstances", 
					translator.LoadString("TEXT_DOC_ELEM_NOT_IN_ALLINSTANCES"), 
					ValidationMessageType.Format, ValidationMessageLevel.Warning);
			}

			// Get & validate atrributes of the shema node
			string schemaName = null;
			string schemaVersion = null;
			// Only schema and version are expected on the root; any other attribute is reported at
			// Information level, not as a warning.
			foreach(XmlAttribute attr in documentElement.Attributes)
			{
				if(attr.Name.Equals("schema"))
					schemaName = attr.Value;
				else if(attr.Name.Equals("version"))
					schemaVersion = attr.Value;
				else
				{
					OnValidationMessage(null, "AIInstances", 
						translator.LoadString("TEXT_UNRECOGNIZED_ATTR") + 
						" '"+attr.Name+"'.", ValidationMessageType.Format, 
						ValidationMessageLevel.Information);
				}
			}

			//Check schema name and schema version
			if(schemaName == null)
				OnValidationMessage(null, "AIInstances", 
					translator.LoadString("TEXT_SCHEMA_NAME_NOT_SPECIFIED"), 
					ValidationMessageType.Format, ValidationMessageLevel.Warning);
			else if(!schemaName.Equals(this.name))
				OnValidationMessage(null, "AIInstances", 
					translator.LoadString("TEXT_SCHEMA_NAME_NOT_MATCHED"), 
					ValidationMessageType.Format, ValidationMessageLevel.Warning);
			// The version is checked independently of the name, so one root element can produce
			// both a name warning and a version warning.
			if(schemaVersion == null)
				OnValidationMessage(null, "AIInstances", 
					translator.LoadString("TEXT_SCHEMA_VER_NOT_SPECIFIED"), 
					ValidationMessageType.Format, ValidationMessageLevel.Warning);
			else if(!schemaVersion.Equals(this.version))
				OnValidationMessage(null, "AIInstances", 
					translator.LoadString("TEXT_SCHEMA_VER_NOT_MATCHED"), 
					ValidationMessageType.Format, ValidationMessageLevel.Warning);

			// Always returns true; problems are reported only through events, and both callers
			// ignore the result.
			return true;
		}

		/// <summary>
		/// Validates business object XML nodes
		/// </summary>
		/// <param name="xmlNode">XmlNode to validate</param>
		/// <param name="schemaObject">AI schema object repesenting the AI instance</param>
		private bool ValidateInstanceNode(XmlNode xmlNode, IAISchemaObject schemaObject)
		{
			// GUID stays null until the ID attribute is reached. An unrecognized attribute that
			// comes before ID is therefore reported with a null GUID: <Object Foo="x" ID="7">
			// reports Foo with GUID null, while <Object ID="7" Foo="x"> reports it with GUID 7.
			string GUID = null;
			// Get and validate atrributes of the shema node
			foreach(XmlAttribute attr in xmlNode.Attributes)
			{
				// ImportState and State are accepted without any message.
				if(attr.Name.Equals("ID"))
					GUID = attr.Value;
				else if(attr.Name.Equals("ImportState") || attr.Name.Equals("State"))
				{ /* ignorera */  }
				else
				{
					// The object label is the localized type name for AIBOType.<element> followed
					// by the identifier in parentheses. Because most identifiers begin with a
					// space, a Plant named P1 reads as "<type label>( P1)".
					OnValidationMessage(GUID, this.translator.LoadString("AIBOType."+xmlNode.Name)+
						"("+this.GetBusinessObjectIdentifier(xmlNode.Name, xmlNode)+")", 
						this.translator.LoadString("TEXT_UNRECOGNIZED_ATTR")+
						" '"+attr.Name+"'!", ValidationMessageType.Format, 
						ValidationMessageLevel.Information);
				}
			}

			// The first node with a given ID wins. A later duplicate raises a Data warning and is
			// not stored, so phase two validates only the first node.
			if(GUID != null)
			{
                // Lägg xmlElementet i xmlnoden som ska valideras...
				if(idCollection.Contains(GUID))
					OnValidationMessage(GUID, this.translator.LoadString("AIBOType."+xmlNode.Name)+
                        "("+this.GetBusinessObjectIdentifier(xmlNode.Name, xmlNode)+")", 
                        this.translator.LoadString("TEXT_ID_ALREADY_EXIST"), ValidationMessageType.Data,
                        ValidationMessageLevel.Warning);
				else
					this.idCollection.Add(GUID, new object[]{schemaObject, xmlNode, null});
			}
			else
				OnValidationMessage(null, this.translator.LoadString("AIBOType."+xmlNode.Name)+
                    "("+this.GetBusinessObjectIdentifier(xmlNode.Name, xmlNode)+")", 
                    this.translator.LoadString("TEXT_NO_ID"), ValidationMessageType.Format, 
                    ValidationMessageLevel.Warning);

			// Always returns true; callers rely on events, not on this value.
			return true;
		}

		/// <summary>
		/// Validates and loads the AI XML file into a xmldocument
		/// </summary>
		/// <param name="pathFileName">XML File to validate against</param>
		/// <returns>The resulting xmlDocument, can return null</returns>
		private XmlDocument loadXML(string pathFileName)
		{
			XmlDocument xmlDocument = new XmlDocument();		
			// With a null resolver, instance files are also loaded without fetching external DTDs
			// or entities.
			xmlDocument.XmlResolver = null;

			// Check if file exist...
			if(!System.IO.File.Exists(pathFileName))
			{
				// A missing file is reported as an Error with null GUID and null object name, and
				// null is returned so that callers stop.
				OnValidationMessage(null, null,
					this.translator.LoadString("TEXT_ERROR_MISSING_XML"),
					ValidationMessageType.Format, ValidationMessageLevel.Error);

				return null;
			}
			else
			{
				// Perform the loading...

				try 
				{
					// Any parse or IO failure becomes one Error message and a null result; the
					// exception details are dropped.
					xmlDocument.Load(pathFileName);
					return xmlDocument;
				}
				catch(Exception)
				{
					OnValidationMessage(null, null,
						this.translator.LoadString("TEXT_ERROR_LOAD_XML")+
						"\n"+this.translator.LoadString("TEXT_ERROR_LOAD_XML_LONG"), 
						ValidationMessageType.Format, ValidationMessageLevel.Error);
				}
				return null;
			}
		}


		/// <summary>
		/// Optimal method to only load objects and return object-collection.
		/// </summary>
		/// <param name="pathFileName">XML File path</param>
		/// <returns>The resultung hashtable containing "IDstring" and array "object[schemaObject,xmlElement,validationContext]..."</returns>
		public Hashtable GetBusinessObjectCollection(string pathFileName)
		{
			// Unlike ValidateInstance, this method neither clears nor fills idCollection. It
			// returns its own table in the same entry shape.
			IAISchemaObject schemaObject;
			// A file that cannot be loaded yields null, and the failure has already been reported
			// through ValidationMessage.
			XmlDocument xmlDoc = this.loadXML(pathFileName);
			if(xmlDoc == null)
				return null;
			
			Hashtable objectCollection = new Hashtable();

			// validate the parent-node, also prior to reading child nodes
			this.ValidateSchemaNode(xmlDoc.DocumentElement);

			// Add instances to ...
			foreach(XmlNode xmlNode in xmlDoc.DocumentElement.ChildNodes)
			{
				// Nodes whose name matches no definition, such as #comment nodes, fail the first
				// test before Attributes is read. Nodes without an ID and repeats of an earlier ID
				// are also skipped without any message.
				schemaObject = (IAISchemaObject)this.schemaObjects[xmlNode.Name];
				if(schemaObject != null && xmlNode.Attributes["ID"]!=null &&  
					!objectCollection.Contains(xmlNode.Attributes["ID"].InnerText))
				{
					// The entry shape matches idCollection: schema object, node, and a null
					// context slot.
					objectCollection.Add(xmlNode.Attributes["ID"].InnerText, new object[]{schemaObject, xmlNode, null});
				}
			}
			return objectCollection;
		}

		/// <summary>
		/// Validates and loads an AI XML file into a xmldocument
		/// </summary>
		/// <param name="pathFileName">XML File to validate against</param>
		/// <returns>Wether the validation was successfull or not...</returns>
		public bool ValidateInstance(string pathFileName)
		{
			IAISchemaObject schemaObject;
			// On a load failure, this returns false before idCollection is cleared, so the entries
			// from the previous run are kept.
			XmlDocument xmlDoc = this.loadXML(pathFileName);
			if(xmlDoc == null)
				return false;

			// a reference to an IAISchemaObject instance and 
			// it's own node is stored with the actual key... 
			// these are then validated against the schema 
			// further down...
			this.idCollection.Clear();

			// validate the parent-node, also prior to reading child nodes...
			this.ValidateSchemaNode(xmlDoc.DocumentElement);
			
			int counter = 0;
			// Phase one counts every child node, including comments and whitespace. For example,
			// three elements and one comment give max 4, with progress events at 0, 1, 2, 3 and 4.
			int max = xmlDoc.DocumentElement.ChildNodes.Count;

			// Loop through nodes...
			this.OnValidationProgress(1, 2, 0, max, counter);
		
			foreach(XmlNode xmlNode in xmlDoc.DocumentElement.ChildNodes)
			{
				// An unknown element raises a Format warning and is not recorded, so phase two
				// never validates it.
				schemaObject = (IAISchemaObject)this.schemaObjects[xmlNode.Name];
				// Validate found instance node...
				if(schemaObject == null)
					this.OnValidationMessage(null, xmlNode.Name, 
						this.translator.LoadString("TEXT_VALI_UNRECOGNIZED_BO"),
						ValidationMessageType.Format, ValidationMessageLevel.Warning);
				else
					this.ValidateInstanceNode(xmlNode, schemaObject);
				counter++;
				this.OnValidationProgress(1, 2, 0, max, counter);
			}

			// now, validate saved nodes in 'this.idCollection', which
			// contains some Array with three objects, AISchemaObject and its
			// own node, and also it's context for validation
			counter = 0;
			// The phase two total is the number of distinct IDs recorded in phase one.
			max = this.idCollection.Keys.Count;

			// Loop through nodes...
			this.OnValidationProgress(2, 2, 0, max, counter);

			// Groups the idCollection entries by element name: tempHash maps each name to a
			// sub-table of ID to entry. For example, IDs a and b on Plant nodes and c on an Object
			// node give {Plant: {a, b}, Object: {c}}. Each type not yet seen triggers a full scan
			// of idCollection.
			Hashtable tempHash = new Hashtable();
			Hashtable subHash = null;
			foreach(DictionaryEntry keyObject in this.idCollection)
			{
				// is 'keyObject' non-prepocessed???
				if(!tempHash.Contains(((keyObject.Value as Array).GetValue(1) as XmlNode).Name))
				{
					subHash = new Hashtable();
					string compTypeString = ((keyObject.Value as Array).GetValue(1) as XmlNode).Name;
					foreach(DictionaryEntry kO in this.idCollection)
					{
						if( ((kO.Value as Array).GetValue(1) as XmlNode).Name.Equals(compTypeString) )
							subHash.Add(kO.Key, kO.Value);
					}
					tempHash.Add(compTypeString, subHash);
				}
			}

			// The method is chosen by the runtime type stored in slot 0. Relations and business
			// objects also receive slot 2 (the context) and the schema, while enumerators receive
			// only the key, the node and the schema. Types are visited in Hashtable enumeration
			// order, not in document order.
			foreach(DictionaryEntry compareHash in tempHash)
			{
				foreach(DictionaryEntry obj in (compareHash.Value as Hashtable))
				{
					schemaObject = (obj.Value as System.Array).GetValue(0) as IAISchemaObject; 
					if(schemaObject is AIBusinessObjectRelation)
						(schemaObject as AIBusinessObjectRelation)
							.ValidateInstanceObject((string)obj.Key, 
								((obj.Value as System.Array).GetValue(1) as XmlNode), 
								((obj.Value as System.Array).GetValue(2) as Hashtable), this);
					else if(schemaObject is AIBusinessObject)
						(schemaObject as AIBusinessObject)
							.ValidateInstanceObject((string)obj.Key, 
							((obj.Value as System.Array).GetValue(1) as XmlNode), 
								((obj.Value as System.Array).GetValue(2) as Hashtable), this);
					else if(schemaObject is AIEnumerator)
						(schemaObject as AIEnumerator)
							.ValidateInstanceObject((string)obj.Key, 
								((obj.Value as System.Array).GetValue(1) as XmlNode), this);
					// The counter advances once per dispatched entry, so after the loop it equals
					// max.
					counter++;
					this.OnValidationProgress(2, 2, 0, max, counter);
				}
			}
			// This final event reports completion even when phase two had no entries and max is 0.
			this.OnValidationProgress(2, 2, 0, max, max);
			// Returns true whenever the file loaded; validation problems appear only as events.
			return true;
		}

		/// <summary>
		/// Sorts 'idCollection' for different 'nameType' and then validates
		/// the objects in the sorted ordering.
		/// </summary>
		/// <param name="iMax">A special counter for showing validation progress flow</param>
		/// <param name="iCounter">A special counter for showing validation progress flow</param>
		private void SortIdCollection(IAISchemaObject schemaObject, int iMax, int iCounter)
		{
			// Performs the same grouping and dispatch as phase two of ValidateInstance, but
			// progress continues from iCounter out of iMax. The schemaObject argument is
			// overwritten by each entry, so the value passed in is not read.
			Hashtable tempHash = new Hashtable();
			Hashtable subHash = null;
			foreach(DictionaryEntry keyObject in this.idCollection)
			{
				// is 'keyObject' non-prepocessed???
				if(!tempHash.Contains(((keyObject.Value as Array).GetValue(1) as XmlNode).Name))
				{
					subHash = new Hashtable();
					string compTypeString = ((keyObject.Value as Array).GetValue(1) as XmlNode).Name;
					foreach(DictionaryEntry kO in this.idCollection)
					{
						if( ((kO.Value as Array).GetValue(1) as XmlNode).Name.Equals(compTypeString) )
							subHash.Add(kO.Key, kO.Value);
					}
					tempHash.Add(compTypeString, subHash);
				}
			}

			foreach(DictionaryEntry compareHash in tempHash)
			{
				foreach(DictionaryEntry obj in (compareHash.Value as Hashtable))
				{
					schemaObject = (obj.Value as System.Array).GetValue(0) as IAISchemaObject; 
					if(schemaObject is AIBusinessObjectRelation)
						(schemaObject as AIBusinessObjectRelation)
							.ValidateInstanceObject((string)obj.Key, 
							((obj.Value as System.Array).GetValue(1) as XmlNode), 
							((obj.Value as System.Array).GetValue(2) as Hashtable), this);
					else if(schemaObject is AIBusinessObject)
						(schemaObject as AIBusinessObject)
							.ValidateInstanceObject((string)obj.Key, 
							((obj.Value as System.Array).GetValue(1) as XmlNode), 
							((obj.Value as System.Array).GetValue(2) as Hashtable), this);
					else if(schemaObject is AIEnumerator)
						(schemaObject as AIEnumerator)
							.ValidateInstanceObject((string)obj.Key, 
							((obj.Value as System.Array).GetValue(1) as XmlNode), this);
					// iCounter is a value parameter, so the advanced count is not returned to the
					// caller.
					iCounter++;
					this.OnValidationProgress(2, 2, 0, iMax, iCounter);
				}
			}
		}

		/// <summary>
		/// Constructs a descriptive text for a AI business object type.
		/// </summary>
		/// <param name="objectName">The type of business object.</param>
		/// <param name="node">The actual node the identifier should be created for.</param>
		public string GetBusinessObjectIdentifier(string objectName, XmlNode node)
		{
			// An exception raised while building a label, such as a NullReferenceException when an
			// expected child element is missing, is caught, and the ID attribute is used in its
			// place.
			try
			{
				switch(objectName)
				{
					case "Standard":
						return " " + node["Name"].InnerText;

					// These four cases return the Class text without the leading space that most
					// other cases add.
					case "Class": case "KeyLabelModel": 
					case "ClassObjectKeyModel": case "ClassDesignPartKeyModel":
						return node["Class"].InnerText;

					case "ClassRelation":
						string subClassStr       = node["SubClass"].InnerText;
						// A reference is resolved through idCollection. If SubClass holds a
						// recorded ID, it is replaced by the referenced node's Class text;
						// otherwise the raw value is shown. For example, SubClass 12, where ID 12
						// is a node with Class Pump, displays Pump.
						if(idCollection.Contains(subClassStr))
							subClassStr = ((idCollection[subClassStr] as Array).GetValue(1) as XmlNode)["Class"].InnerText; 
						string superClassStr     = node["SuperClass"].InnerText;
						if(idCollection.Contains(superClassStr))
							superClassStr = ((idCollection[superClassStr] as Array).GetValue(1) as XmlNode)["Class"].InnerText; 
						// The localized template receives the two resolved class texts in the
						// order sub, then super.
						return " " + 
							this.translator.LoadString("TEXT_AISCHEMA_CLASSRELATION", 
							new string[]{subClassStr, superClassStr});
						
					case "Plant":
						return " " + node["Name"].InnerText;
				
					case "Object":
						// An Object without KeyA returns an empty string instead of reaching the
						// catch.
						if(node["KeyA"] == null)
							return "";
						return " " + node["KeyA"].InnerText;

					case "ObjectRelationType":
						return " " + this.translator.LoadString("TEXT_AISCHEMA_OBJRELTYPE",
							new string[]{
								node["SuperDescription"].InnerText,
								node["SubDescription"].InnerText});
				
					case "ObjectConnection":
						// A recorded SuperObject ID is resolved to that node's own SuperObject
						// text, and a recorded SubObject ID to the referenced node's KeyA.
						string superObject = node["SuperObject"].InnerText;
						if(this.idCollection.Contains(superObject))
							superObject = ((idCollection[superObject] as Array).GetValue(1) as XmlNode)["SuperObject"].InnerText; 
						
						string subObject = node["SubObject"].InnerText;
						if(this.idCollection.Contains(subObject))
							subObject = ((idCollection[subObject] as Array).GetValue(1) as XmlNode)["KeyA"].InnerText; 
						if(this.idCollection.Contains(superObject))
						{
							return " " +  this.translator.LoadString("TEXT_AISCHEMA_OBJCONN_SUPER",
								new string[]{superObject, subObject});
						}
						else
						{
							return " " + this.translator.LoadString("TEXT_AISCHEMA_OBJCONN",
								new string[]{subObject});
						}

					case "ClassProperty":
						return " " + node["Name"].InnerText;
				
					case "ClassParent":
						string source = node["Source"].InnerText;
						if(this.idCollection.Contains(source))
							source = ((idCollection[source] as Array).GetValue(1) as XmlNode)["Class"].InnerText; 
	
						string target = node["Target"].InnerText;
						if(this.idCollection.Contains(target))
							target = ((idCollection[target] as Array).GetValue(1) as XmlNode)["Class"].InnerText; 
	
						// This case is built from fixed English text, not from a translator
						// template.
						return " for Source Class [" + source + "] and Target Class ["+target+"]";

					case "IdentitySeparator":
						return " " + node["Class"].InnerText;

					case "UnitOfMeasure":
						return " " + node["Code"].InnerText;

					case "TechnicalAttributeDefinition":
						return " " + node["Attribute"].InnerText;

					case "TechnicalClassDefinition":
						return " " + node["Class"].InnerText;

					case "TechnicalClassTemplate":
						// Class is resolved to the referenced node's Class text, and Attribute to
						// the referenced node's Attribute text.
						string Class = node["Class"].InnerText;
						if(this.idCollection.Contains(Class))
							Class = ((idCollection[Class] as Array).GetValue(1) as XmlNode)["Class"].InnerText; 

						string Attribute = node["Attribute"].InnerText;
						if(this.idCollection.Contains(Attribute))
							Attribute = ((idCollection[Attribute] as Array).GetValue(1) as XmlNode)["Attribute"].InnerText; 
	
						return " " + this.translator.LoadString(
							"TEXT_AISCHEMA_TECHCLASSTEMPLATE", new string[]{Class, Attribute});

					case "TechnicalGroupDefinition":
						return " " + node["Name"].InnerText;

					case "TechnicalGroupSpecification":
						// A recorded Attribute ID is replaced by the referenced node's Attribute
						// text.
						string AttributeTGS = node["Attribute"].InnerText;
						if(this.idCollection.Contains(AttributeTGS))
							AttributeTGS = ((idCollection[AttributeTGS] as Array).GetValue(1) as XmlNode)["Attribute"].InnerText; 

						return " " + this.translator.LoadString(
							"TEXT_AISCHEMA_TECHGRPSPEC", new string[]{AttributeTGS});

					case "TechnicalAttributeValueDefinition":
						string AttributeTAVD = node["Attribute"].InnerText;
						if(this.idCollection.Contains(AttributeTAVD))
							AttributeTAVD = ((idCollection[AttributeTAVD] as Array).GetValue(1) as XmlNode)["Attribute"].InnerText; 

						return " " + this.translator.LoadString(
							"TEXT_AISCHEMA_TECHGRPSPEC", new string[]{AttributeTAVD});

					case "TechnicalClassObjectClassRelation":
						// Both the technical class and the class are resolved to the Class text of
						// their referenced nodes.
						string TechClassOCR = node["TechnicalClass"].InnerText;
						if(this.idCollection.Contains(TechClassOCR))
							TechClassOCR = ((idCollection[TechClassOCR] as Array).GetValue(1) as XmlNode)["Class"].InnerText; 

						string ClassOCR = node["Class"].InnerText;
						if(this.idCollection.Contains(ClassOCR))
							ClassOCR = ((idCollection[ClassOCR] as Array).GetValue(1) as XmlNode)["Class"].InnerText; 

						return " " + this.translator.LoadString(
							"TEXT_AISCHEMA_TECHCLASSOBJREL", new string[]{TechClassOCR, ClassOCR});

					case "TechnicalClassDesignPartClassRelation":
						string TechClassDPCR = node["TechnicalClass"].InnerText;
						if(this.idCollection.Contains(TechClassDPCR))
							TechClassDPCR = ((idCollection[TechClassDPCR] as Array).GetValue(1) as XmlNode)["Class"].InnerText; 

						string ClassDPCR = node["Class"].InnerText;
						if(this.idCollection.Contains(ClassDPCR))
							ClassDPCR = ((idCollection[ClassDPCR] as Array).GetValue(1) as XmlNode)["Class"].InnerText; 

						return " " + this.translator.LoadString(
							"TEXT_AISCHEMA_TECHCLASSOBJREL", new string[]{TechClassDPCR, ClassDPCR});

					case "DesignPart":
						// Follows the same rule as Object: without KeyA the identifier is empty.
						if(node["KeyA"] == null)
							return "";
						return " " + node["KeyA"].InnerText;

					case "DesignPartBillOfMaterial":
						// Both design-part references are resolved to the KeyA text of the
						// referenced nodes.
						string subDesignPart = node["SubDesignPart"].InnerText;
						if(this.idCollection.Contains(subDesignPart))
							subDesignPart = ((idCollection[subDesignPart] as Array).GetValue(1) as XmlNode)["KeyA"].InnerText; 
						
						string superDesignPart = node["SuperDesignPart"].InnerText;
						if(this.idCollection.Contains(superDesignPart))
							superDesignPart = ((idCollection[superDesignPart] as Array).GetValue(1) as XmlNode)["KeyA"].InnerText; 

						if(this.idCollection.Contains(superDesignPart))
						{
							return " " +  this.translator.LoadString("TEXT_AISCHEMA_ARTBOM_SUPER",
								new string[]{superDesignPart, subDesignPart});
						}
						else
						{
							return " " + this.translator.LoadString("TEXT_AISCHEMA_ARTBOM",
								new string[]{subDesignPart});
						}

					case "ObjectBillOfMaterial":
						// The object and the design part are each resolved to their referenced
						// node's KeyA.
						string Object = node["Object"].InnerText;
						if(this.idCollection.Contains(Object))
							Object = ((idCollection[Object] as Array).GetValue(1) as XmlNode)["KeyA"].InnerText; 
						
						string desPart = node["DesignPart"].InnerText;
						if(this.idCollection.Contains(desPart))
							desPart = ((idCollection[desPart] as Array).GetValue(1) as XmlNode)["KeyA"].InnerText; 

						if(this.idCollection.Contains(Object))
						{
							return " " +  this.translator.LoadString("TEXT_AISCHEMA_OBJBOM_OBJ",
								new string[]{Object, desPart});
						}
						else
						{
							return " " + this.translator.LoadString("TEXT_AISCHEMA_OBJBOM",
								new string[]{desPart});
						}

					case "TechnicalAttributeValue":
						return " " + node["Attribute"].InnerText;

					case "ObjectTechnicalSpecification":
						// The object is resolved to its KeyA; TechnicalClass is always shown as
						// raw text.
						string specObject = node["Object"].InnerText;
						if(this.idCollection.Contains(specObject))
							specObject = ((idCollection[specObject] as Array).GetValue(1) as XmlNode)["KeyA"].InnerText; 

						if(this.idCollection.Contains(specObject))
							return " " + 
								this.translator.LoadString("TEXT_AISCHEMA_OBJTECHSPEC_OBJ", 
								new string[]{specObject, node["TechnicalClass"].InnerText});
						else
							return " " + 
								this.translator.LoadString("TEXT_AISCHEMA_OBJTECHSPEC", 
								new string[]{node["TechnicalClass"].InnerText});

					case "DesignPartTechnicalSpecification":
						string specDesignPart = node["DesignPart"].InnerText;
						if(this.idCollection.Contains(specDesignPart))
							specDesignPart = ((idCollection[specDesignPart] as Array).GetValue(1) as XmlNode)["KeyA"].InnerText; 

						if(this.idCollection.Contains(specDesignPart))
							return " " + 
								this.translator.LoadString("TEXT_AISCHEMA_ARTTECHSPEC_OBJ", 
								new string[]{specDesignPart, node["TechnicalClass"].InnerText});
						else
							return " " +
								this.translator.LoadString("TEXT_AISCHEMA_OBJTECHSPEC", 
								new string[]{node["TechnicalClass"].InnerText});

					case "DocumentClass":
						return " " + node["Class"].InnerText;

					case "DocumentTitle":
						return " " + node["Title"].InnerText;

					case "DocumentIssue":
						return " " + this.translator.LoadString("TEXT_AISCHEMA_DOCISSUE", 
							new string[]{node["Class"].InnerText, node["Number"].InnerText});

					case "DocumentFile":
						return " " + node["Name"].InnerText;

					case "DocumentTechnicalSpecification":
						// When DocumentIssue holds a recorded ID, docNode keeps the referenced
						// node, and documentID is rewritten as "DocClass[<Class>] &
						// DocNo[<Number>] " from that node's children.
						string documentID = node["DocumentIssue"].InnerText;
						XmlNode docNode = null;
						if(this.idCollection.Contains(documentID))
						{
							docNode = ((idCollection[documentID] as Array).GetValue(1) as XmlNode);
							documentID = "DocClass[" +
								docNode["Class"].InnerText + "] & DocNo[" +
								docNode["Number"].InnerText + "] ";
						}
						if(this.idCollection.Contains(documentID))
							return " " + this.translator.LoadString(
								"TEXT_AISCHEMA_DOCTECHSPEC_DOCISSUE", 
								new string[]{docNode["Class"].InnerText, 
												docNode["Number"].InnerText, 
												node["TechnicalClass"].InnerText});
						else
							return " " + this.translator.LoadString(
								"TEXT_AISCHEMA_DOCTECHSPEC", 
								new string[]{node["TechnicalClass"].InnerText});


					case "DocumentObjectConnection":
						// documentID and docNode are the variables declared in an earlier case,
						// since all switch sections share one scope; they are reassigned here
						// before use.
						documentID = node["DocumentIssue"].InnerText;
						docNode = null;
						if(this.idCollection.Contains(documentID))
						{
							docNode = ((idCollection[documentID] as Array).GetValue(1) as XmlNode);
							documentID = "DocClass[" +
								docNode["Class"].InnerText + "] & DocNo[" +
								docNode["Number"].InnerText + "] ";
						}
						// The connected object is resolved to its KeyA when its ID is recorded.
						string connectedObject = node["Object"].InnerText;
						if(this.idCollection.Contains(connectedObject))
							connectedObject = ((idCollection[connectedObject] as Array).GetValue(1) as XmlNode)["KeyA"].InnerText; 
						if(this.idCollection.Contains(documentID))
							return " " + 
								this.translator.LoadString(
								"TEXT_AISCHEMA_DOCOBJCONN_DOC", 
								new string[]{docNode["Class"].InnerText, 
												docNode["Number"].InnerText, 
												connectedObject});
						else
							return " " + this.translator.LoadString(
								"TEXT_AISCHEMA_DOCOBJCONN", 
								new string[]{documentID, connectedObject});

					case "DocumentDesignPartConnection":
						// Resolves the document issue the same way as DocumentObjectConnection,
						// then resolves the design part to its KeyA.
						documentID = node["DocumentIssue"].InnerText;
						docNode = null;
						if(this.idCollection.Contains(documentID))
						{
							docNode = ((idCollection[documentID] as Array).GetValue(1) as XmlNode);
							documentID = "DocClass[" +
								docNode["Class"].InnerText + "] & DocNo[" +
								docNode["Number"].InnerText + "] ";
						}
						string connectedDesignPart = node["DesignPart"].InnerText;
						if(this.idCollection.Contains(connectedDesignPart))
							connectedDesignPart = ((idCollection[connectedDesignPart] as Array).GetValue(1) as XmlNode)["KeyA"].InnerText; 
						if(this.idCollection.Contains(documentID))
							return " " + 
								this.translator.LoadString(
								"TEXT_AISCHEMA_DOCARTCONN_DOC", 
								new string[]{docNode["Class"].InnerText, 
												docNode["Number"].InnerText, 
												connectedDesignPart});
						else
							return " " + this.translator.LoadString(
								"TEXT_AISCHEMA_DOCARTCONN", 
								new string[]{documentID, connectedDesignPart});

					case "DocumentStructure":
						// Both issues are looked up first. Then one of four templates is chosen by
						// which of the two IDs are recorded, and each branch dereferences only the
						// nodes it found. For example, a recorded super and an unrecorded sub use
						// TEXT_AISCHEMA_DOCSTRUCT_SUB with the super's Class and Number and the
						// raw sub ID.
						string superDocumentID = node["SuperDocumentIssue"].InnerText;
						XmlNode superDocNode = null;
						if(this.idCollection.Contains(superDocumentID))
							superDocNode = ((idCollection[superDocumentID] as Array).GetValue(1) as XmlNode);

						string subDocumentID = node["SubDocumentIssue"].InnerText;
						XmlNode subDocNode = null;
						if(this.idCollection.Contains(subDocumentID))
							subDocNode = ((idCollection[subDocumentID] as Array).GetValue(1) as XmlNode);

						if(this.idCollection.Contains(superDocumentID) && 
							this.idCollection.Contains(subDocumentID))
							return " " +
								this.translator.LoadString(
								"TEXT_AISCHEMA_DOCSTRUCT_BOTH", 
								new string[]{superDocNode["Class"].InnerText, 
												superDocNode["Number"].InnerText, 
												subDocNode["Class"].InnerText, 
												subDocNode["Number"].InnerText});
						else if(this.idCollection.Contains(superDocumentID) && 
							!this.idCollection.Contains(subDocumentID))
							return " " +
								this.translator.LoadString(
								"TEXT_AISCHEMA_DOCSTRUCT_SUB", 
								new string[]{superDocNode["Class"].InnerText, 
												superDocNode["Number"].InnerText, 
												subDocumentID});
						else if(!this.idCollection.Contains(superDocumentID) && 
							this.idCollection.Contains(subDocumentID))
							return " " +
								this.translator.LoadString(
								"TEXT_AISCHEMA_DOCSTRUCT_SUPER", 
								new string[]{superDocumentID, 
												subDocNode["Class"].InnerText, 
												subDocNode["Number"].InnerText});
						else
							return " " + this.translator.LoadString(
								"TEXT_AISCHEMA_DOCSTRUCT", 
								new string[]{superDocumentID, subDocumentID});

					// All eight relation types share one template that shows only the Target text.
					case "ObjectLocation":
					case "ObjectFunction":
					case "ObjectFrom":
					case "ObjectTo":
					case "ObjectProcess":
					case "ObjectLoop":
					case "ObjectPipe":
					case "ObjectDesignPart":
						return " " +
							this.translator.LoadString(
							"TEXT_AISCHEMA_RELATIONS", 
							new string[]{node["Target"].InnerText});

					default:
						// Types without a rule are identified by their ID attribute. A record with
						// no ID attribute gets an empty identifier.
						return node.Attributes["ID"] != null ? " " + node.Attributes["ID"].InnerText : "";
				}
			}
			catch(Exception)
			{
				// unfortunately an unknown element is encountered...
				return node.Attributes["ID"] != null ? " " + node.Attributes["ID"].InnerText : "";
			}
		}

		/// <summary>
		/// Returns the name of the AI schema
		/// </summary>
		public string Name
		{
			get	{ return this.name; }
		}
		/// <summary>
		/// Returns the description of the AI schema
		/// </summary>
		public string Description
		{
			get	{ return this.description; }
		}
		/// <summary>
		/// Returns the version of the AI schema
		/// </summary>
		public string Version
		{
			get	{ return this.version; }
		}
		/// <summary>
		/// Returns a collection of business objects
		/// </summary>
		public AIBusinessObjectCollection BusinessObjects
		{
			get { return this.businessObjects; }
		}
		/// <summary>
		/// Returns a collection of business object relations
		/// </summary>
		public AIBusinessObjectRelationCollection BusinessObjectRelations
		{
			get { return this.businessObjectRelations; }
		}
		/// <summary>
		/// Returns a collection of enumerations
		/// </summary>
		public AIEnumeratorCollection Enumerators
		{
			get { return this.enumerators; }
		}
		/// <summary>
		/// Returns the hashTable with the Instances (data)
		/// </summary>
		public Hashtable InstanceObjects
		{
			// This returns the idCollection table itself, so its contents reflect the last
			// ValidateInstance run and are cleared by the next one.
			get { return this.idCollection; }
		}
		/// <summary>
		/// Gets and sets the 'LocalizeEngine' instance.
		/// </summary>
		public Weltador.Application.PlantDesign.XmlLocalization.LocalizeEngine Translator
		{
			get { return this.translator; }
			// The value is stored without checks and used directly by every LoadString call in
			// this class.
			set { this.translator = value; }
		}
	}
}
