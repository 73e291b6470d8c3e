/*
 * Holds one business object definition from the schema XML, turns its name into an
 * AIBusinessObjectType, and checks instance XML nodes against its property definitions. The XML
 * constructor fills the property collection from AIProperty children and only then derives the
 * type. ValidateInstanceObject validates each recognised child property, then runs the
 * mandatory-property check on the set it found. Problems go to schema.OnValidationMessage as
 * warnings, and validation itself always returns true. ObjectRelationType gets its own mandatory
 * rule, which depends on its RelationType value.
 */
using System;
using System.Xml;
using System.Collections;

namespace Weltador.Application.PlantDesign.Schema
{
	/// <summary>
	/// Summary description
	/// 
	/// This class represents an AIBO.
	/// </summary>
	public class AIBusinessObject : IAISchemaObject
	{	
		#region Private Attributes
		/// <summary>
		/// Private member which represents the 
		/// name of the AIBO.
		/// </summary>
		private string name;

		/// <summary>
		/// Private member which represents the 
		/// description of the AIBO.
		/// </summary>
		private string description;

		/// <summary>
		/// Private member which represents the 
		/// format string of the AIBO.
		/// </summary>
		private string formatString;

		/// <summary>
		/// Private member which represents the 
		/// type of the AIBO.
		/// </summary>
		private AIBusinessObjectType type;

		/// <summary>
		/// Private member which represents the 
		/// property collection of the AIBO.
		/// </summary>
		private AIPropertyCollection propertyCollection;
		/// <summary>
		/// Holds any user object associated with this AI
		/// </summary>
		private object oTag;
		#endregion

		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="name">AIBO name.</param>
		/// <param name="description">AIBO description.</param>
		/// <param name="formatString">formatString</param>
		internal AIBusinessObject(string name, string description, string formatString)
		{
			// SetType switches on name, so name must be assigned before the SetType call at the
			// end of this constructor.
			this.name = name;
			this.description = description;
			this.formatString = formatString;

			// Properties start empty here; callers add them later through the Properties getter.
			this.propertyCollection = new AIPropertyCollection();
			SetType();
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="node">Xml node.</param>
		internal AIBusinessObject(XmlNode node)
		{
			// Both attributes are read without a check; if either is absent, the attribute indexer
			// yields null and reading Value throws NullReferenceException.
			this.name = node.Attributes["name"].Value;
			this.description = node.Attributes["description"].Value;
			// formatString is the only attribute read through the helper rather than the indexer.
			this.formatString = SchemaHelper.GetAttributeValue(node.Attributes,"formatString");

			this.propertyCollection = new AIPropertyCollection();

			foreach(XmlNode childNode in node.ChildNodes)
			{
				// Comment nodes are skipped; any other child not named "AIProperty" aborts
				// construction with ArgumentException. That includes text or whitespace nodes if
				// the document keeps them.
				if(childNode.NodeType != XmlNodeType.Comment)
				{
					switch(childNode.Name)
					{
						case "AIProperty":
							AIProperty aiProperty = new AIProperty(childNode);
							this.Properties.Add(aiProperty);
							break;
						default:
							throw new ArgumentException();
					}
				}
			}
			// The type depends only on name, so calling SetType after the loop does not depend on
			// the properties read above.
			SetType();
		}

		/// <summary>
		/// Maps the name to the enum member with the same spelling using an exact, case-sensitive
		/// match; for example "Plant" gives AIBusinessObjectType.Plant, while "plant" or any
		/// unknown name gives Undefined.
		/// </summary>
		private void SetType()
		{
			switch(name)
			{
				case "BasedOnDocumentIssue"                   : type = AIBusinessObjectType.BasedOnDocumentIssue                   ; break; 
				case "BaseUnit"                               : type = AIBusinessObjectType.BaseUnit                               ; break; 
				case "Class"                                  : type = AIBusinessObjectType.Class                                  ; break; 
				case "ClassDesignPartKeyModel"                : type = AIBusinessObjectType.ClassDesignPartKeyModel                ; break; 
				case "ClassObjectKeyModel"                    : type = AIBusinessObjectType.ClassObjectKeyModel                    ; break; 
				case "ClassParent"                            : type = AIBusinessObjectType.ClassParent                            ; break; 
				case "ClassProperty"                          : type = AIBusinessObjectType.ClassProperty                          ; break; 
				case "ClassRelation"                          : type = AIBusinessObjectType.ClassRelation                          ; break; 
				case "DesignPart"                             : type = AIBusinessObjectType.DesignPart                             ; break; 
				case "DesignPartBillOfMaterial"               : type = AIBusinessObjectType.DesignPartBillOfMaterial               ; break; 
				case "DesignPartTechnicalSpecification"       : type = AIBusinessObjectType.DesignPartTechnicalSpecification       ; break; 
				case "DocumentClass"                          : type = AIBusinessObjectType.DocumentClass                          ; break; 
				case "DocumentDesignPartConnection"           : type = AIBusinessObjectType.DocumentDesignPartConnection           ; break; 
				case "DocumentFile"                           : type = AIBusinessObjectType.DocumentFile                           ; break; 
				case "DocumentIssue"                          : type = AIBusinessObjectType.DocumentIssue                          ; break; 
				case "DocumentObjectConnection"               : type = AIBusinessObjectType.DocumentObjectConnection               ; break; 
				case "DocumentStructure"                      : type = AIBusinessObjectType.DocumentStructure                      ; break; 
				case "DocumentTechnicalSpecification"         : type = AIBusinessObjectType.DocumentTechnicalSpecification         ; break; 
				case "DocumentTitle"                          : type = AIBusinessObjectType.DocumentTitle                          ; break; 
				case "IdentitySeparator"                      : type = AIBusinessObjectType.IdentitySeparator                      ; break; 
				case "KeyLabelModel"                          : type = AIBusinessObjectType.KeyLabelModel                          ; break; 
				case "Object"                                 : type = AIBusinessObjectType.Object                                 ; break; 
				case "ObjectBillOfMaterial"                   : type = AIBusinessObjectType.ObjectBillOfMaterial                   ; break; 
				case "ObjectConnection"                       : type = AIBusinessObjectType.ObjectConnection                       ; break; 
				case "ObjectDesignPart"                       : type = AIBusinessObjectType.ObjectDesignPart                       ; break; 
				case "ObjectFrom"                             : type = AIBusinessObjectType.ObjectFrom                             ; break; 
				case "ObjectFunction"                         : type = AIBusinessObjectType.ObjectFunction                         ; break; 
				case "ObjectLocation"                         : type = AIBusinessObjectType.ObjectLocation                         ; break; 
				case "ObjectLoop"                             : type = AIBusinessObjectType.ObjectLoop                             ; break; 
				case "ObjectPipe"                             : type = AIBusinessObjectType.ObjectPipe                             ; break; 
				case "ObjectProcess"                          : type = AIBusinessObjectType.ObjectProcess                          ; break; 
				case "ObjectRelationType"                     : type = AIBusinessObjectType.ObjectRelationType                     ; break; 
				case "ObjectTechnicalSpecification"           : type = AIBusinessObjectType.ObjectTechnicalSpecification           ; break; 
				case "ObjectTo"                               : type = AIBusinessObjectType.ObjectTo                               ; break; 
				case "Plant"                                  : type = AIBusinessObjectType.Plant                                  ; break; 
				case "ReplacedByDocumentTitle"                : type = AIBusinessObjectType.ReplacedByDocumentTitle                ; break; 
				case "Standard"                               : type = AIBusinessObjectType.Standard                               ; break; 
				case "TechnicalAttributeDefinition"           : type = AIBusinessObjectType.TechnicalAttributeDefinition           ; break; 
				case "TechnicalAttributeValue"                : type = AIBusinessObjectType.TechnicalAttributeValue                ; break; 
				case "TechnicalAttributeValueDefinition"      : type = AIBusinessObjectType.TechnicalAttributeValueDefinition      ; break; 
				case "TechnicalClassDefinition"               : type = AIBusinessObjectType.TechnicalClassDefinition               ; break; 
				case "TechnicalClassDesignPartClassRelation"  : type = AIBusinessObjectType.TechnicalClassDesignPartClassRelation  ; break; 
				case "TechnicalClassObjectClassRelation"      : type = AIBusinessObjectType.TechnicalClassObjectClassRelation      ; break; 
				case "TechnicalClassTemplate"                 : type = AIBusinessObjectType.TechnicalClassTemplate                 ; break; 
				case "TechnicalGroupDefinition"               : type = AIBusinessObjectType.TechnicalGroupDefinition               ; break; 
				case "TechnicalGroupSpecification"            : type = AIBusinessObjectType.TechnicalGroupSpecification            ; break; 
				case "UnitOfMeasure"                          : type = AIBusinessObjectType.UnitOfMeasure                          ; break; 
				default                                       : type = AIBusinessObjectType.Undefined			                   ; break;
			}
		}

		#endregion

		#region Internal / Private Methods
		/// <summary>
		/// Method to verify whether the given
		/// XmlNode is a valid AIBO instance according to the
		/// definition given in this object.
		/// </summary>
		/// <param name="xmlNode">Xml node that has to be verified.</param>
		/// <param name="schema">AISchema object.</param>
		/// <returns>True if the XmlNode is a valid AIBO instance.</returns>
		internal virtual bool ValidateInstanceObject(string sGUID , XmlNode xmlNode, Hashtable objectValues, AISchema schema)
		{
			// Records which defined properties occur in the instance, keyed by element name; the
			// mandatory check afterwards relies on it. A property repeated in the instance is
			// stored once but validated at each occurrence.
			Hashtable instanceProperties = new Hashtable();

			foreach(XmlNode instanceProperty in xmlNode.ChildNodes)
			{
				// A null lookup result means the child element is not a defined property of this
				// object; it is reported as a Format warning and the loop continues.
				AIProperty aiProperty = this.propertyCollection[instanceProperty.Name];
				if(aiProperty == null)
				{
					schema.OnValidationMessage(sGUID , schema.Translator.LoadString("AIBOType." + this.name) + "(" + schema.GetBusinessObjectIdentifier(xmlNode.Name,xmlNode) + ")",   schema.Translator.LoadString("TEXT_VALI_UNRECOGNIZED_PROP") + ": '" + schema.Translator.LoadString("AIBOType." + xmlNode.Name) + "'" , ValidationMessageType.Format , ValidationMessageLevel.Warning);
				}
				else
				{
					// The property is recorded before the read-only test, so a read-only property
					// still counts as present for the mandatory check even though its value is
					// never validated.
					instanceProperties[instanceProperty.Name] = aiProperty;
					if( !aiProperty.IsReadOnly )
					{
						// The context passed here joins the translated type and the identifier
						// without the parentheses used in the warnings.
						aiProperty.Validate(sGUID , schema.Translator.LoadString("AIBOType." + this.name) + schema.GetBusinessObjectIdentifier(xmlNode.Name,xmlNode), xmlNode.Name , instanceProperty , objectValues, schema);
					}
				}
			}
			// Must run after the loop, because it needs the complete set of properties seen; its
			// findings are reported only as messages, which is why true is returned regardless.
			CheckMandatoryProperties(sGUID, this.name,xmlNode,instanceProperties,schema);
			return true;
		}

		/// <summary>
		/// Method to verify mandatory properties
		/// found in xml node corresponding to the AIBO
		/// instance.
		/// </summary>
		/// <param name="name">Completion data name.</param>
		/// <param name="xmlNode">Xml node.</param>
		/// <param name="instanceProperties">Instance properties.</param>
		/// <param name="schema">AISchema object.</param>
		private void CheckMandatoryProperties(string sGUID , string name, XmlNode xmlNode, Hashtable instanceProperties, AISchema schema)
		{
			// The name argument is this.name at the only call site, so the switch selects the rule
			// by the definition's own name.
			switch(name)
			{
				
				case "ObjectRelationType":
					// The indexer returns the first child element named RelationType; if none
					// exists it yields null, and reading InnerText throws.
					string relationType = xmlNode["RelationType"].InnerText;
					// StartsWith("SUPER") is a case-sensitive prefix test. For example, "SUPERIOR"
					// takes the default check, while "SUB_ITEM" takes the relaxed branch below.
					if (!relationType.StartsWith("SUPER"))
					{						
						// In this branch a missing mandatory property is reported unless it is
						// ObjectSuperDescription or ObjectSubDescription. Unlike the default
						// check, read-only mandatory properties are not exempt here.
						foreach(DictionaryEntry de in this.propertyCollection.MandatoryProperties)
						{
                            if (!de.Key.ToString().Equals("ObjectSuperDescription") && !de.Key.ToString().Equals("ObjectSubDescription") && !instanceProperties.Contains(de.Key))
                            {
								// The label key is built from the name argument plus the property
								// key, for example "ObjectRelationType.RelationType".
								schema.OnValidationMessage(sGUID , schema.Translator.LoadString("AIBOType." + this.name) + "(" + schema.GetBusinessObjectIdentifier(xmlNode.Name,xmlNode) + ")",   schema.Translator.LoadString("TEXT_MISSING_MAN_PROP") + ": '" + schema.Translator.LoadString(name+"."+de.Key) + "'" , ValidationMessageType.Data , ValidationMessageLevel.Warning);
							}
						}
					}
					else
					{
						// The return and the break below both end the method, so the two branches
						// finish the same way.
						PerformDefualtMandatoryCheck(sGUID, xmlNode, instanceProperties, schema);
						return;
					}

					
					break;
					
				default:
					PerformDefualtMandatoryCheck(sGUID, xmlNode, instanceProperties, schema);
					break;
			}
		}

		/// <summary>
		/// Reports each mandatory property that is absent from the instance and not read-only. For
		/// example, if property A is mandatory and writable but missing, and property B is
		/// mandatory but read-only, only A is reported. The values in MandatoryProperties are cast
		/// to AIProperty, so that table must hold only AIProperty values.
		/// </summary>
		private void PerformDefualtMandatoryCheck(string sGUID, XmlNode xmlNode, Hashtable instanceProperties, AISchema schema)
		{
			foreach(DictionaryEntry de in this.propertyCollection.MandatoryProperties)
			{
				if(!instanceProperties.Contains(de.Key) && !(((AIProperty)de.Value).IsReadOnly) )
				{
					// Every missing property produces its own Data warning; nothing here stops
					// validation.
					schema.OnValidationMessage(sGUID, schema.Translator.LoadString("AIBOType." + this.name) + "(" + schema.GetBusinessObjectIdentifier(xmlNode.Name,xmlNode) + ")", schema.Translator.LoadString("TEXT_MISSING_MAN_PROP") + ": '" + schema.Translator.LoadString(this.name+"."+de.Key) + "'" , ValidationMessageType.Data , ValidationMessageLevel.Warning);
				}
			}
		}
		#endregion

		#region Public Attributes

		/// <summary>
		/// Property to read the name of the 
		/// occurrence of the AIBO.
		/// </summary>
		public string Name
		{
			get
			{
				return this.name;
			}
		}

		/// <summary>
		/// Property to read the description of the 
		/// occurrence of the AIBO.
		/// </summary>
		public string Description
		{
			get
			{
				return this.description;
			}
		}

		/// <summary>
		/// Property to read the format string of the 
		/// occurrence of the AIBO.
		/// </summary>
		public string FormatString
		{
			get
			{
				return this.formatString;
			}
		}

		/// <summary>
		/// Property to read the Type of an AIBO.
		/// </summary>
		public AIBusinessObjectType Type
		{
			get
			{
				// Fixed when the object is constructed; nothing in this class changes it
				// afterwards.
				return this.type;
			}
		}

		/// <summary>
		/// Property to read the property collection of the 
		/// occurrence of the AIBO.
		/// </summary>
		public AIPropertyCollection Properties
		{
			get
			{
				// Returns the live collection rather than a copy, so additions made through it
				// change what later validations check against.
				return this.propertyCollection;
			}
		}

		/// <summary>
		/// Property to set the user tag.
		/// </summary>
		public object Tag 
		{
			get
			{ 
				// The tag is storage for the caller only; neither construction nor validation
				// reads it.
				return this.oTag; 
			}
			set
			{ 
				this.oTag = value; 
			}
		}
		#endregion
	}
}
