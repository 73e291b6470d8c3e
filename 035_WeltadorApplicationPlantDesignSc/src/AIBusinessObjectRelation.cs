using System;
using System.Xml;
using System.Collections;

namespace Weltador.Application.PlantDesign.Schema
{
	/// <summary>
	/// Summary description for AIBusinessObjectRelation.
	/// </summary>
	public class AIBusinessObjectRelation : AIBusinessObject , IAISchemaObject
	{
		#region Private Attributes
		/// <summary>
		/// Private member which represents 
		/// the relation point collection .
		/// </summary>
		private AIBusinessObjectRelationPointCollection relationPointCollection;
		#endregion

		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="node">Xml node representing the relation.</param>
		internal AIBusinessObjectRelation(XmlNode node) : base(node.Attributes["name"].Value , node.Attributes["description"].Value ,SchemaHelper.GetAttributeValue(node.Attributes,"formatString"))
		{
			// The base constructor gets only the name, description and formatString, so the child
			// elements are parsed here instead of in the base constructor.
			this.relationPointCollection = new AIBusinessObjectRelationPointCollection();

			foreach(XmlNode childNode in node.ChildNodes)
			{
				// Comment nodes are not skipped here, so an XML comment inside a relation
				// definition throws.
				switch(childNode.Name)
				{
					case "AIProperty":
						AIProperty aiProperty = new AIProperty(childNode);
						this.Properties.Add(aiProperty);
						break;
					case "AIRelationPoint":
						AIBusinessObjectRelationPoint relationPoint = new AIBusinessObjectRelationPoint(childNode);
						this.relationPointCollection.Add(relationPoint);
						break;
					default:
						throw new ArgumentException();
				}
			}
		}
		#endregion

		#region internal / Private methods

		/// <summary>
		/// Method to verify AIBOR instance.
		/// </summary>
		/// <param name="xmlNode">XmlNode containing the AIBOR instance.</param>
		/// <param name="schema">AISchema object.</param>
		/// <returns>True if given instance is a valid AIBOR and verified against its schema.</returns>
		internal override bool ValidateInstanceObject(string sGUID , XmlNode xmlNode, Hashtable objectValues, AISchema schema)
		{
			// Contains the valid properties of the given
			// AIBOR instance occuring in given xmlNode.
			Hashtable instanceProperties = new Hashtable();

			// Contains the set of valid relationpoints of the given
			// AIBOR instance occuring in given xmlNode.
			Hashtable instanceRelationPoints = new Hashtable();

			foreach(XmlNode instanceChild in xmlNode.ChildNodes)
			{
				// A child element is matched first as a relation point and only then as a
				// property, so a relation point name hides a property of the same name.
				AIBusinessObjectRelationPoint aiBORP = this.relationPointCollection[instanceChild.Name];
				if(aiBORP != null)
				{
					// A relation point repeated in the instance makes Add throw on the duplicate
					// key.
					instanceRelationPoints.Add(aiBORP.Name , aiBORP);
					aiBORP.Validate(sGUID , schema.Translator.LoadString("AIBORType." +this.Name) + schema.GetBusinessObjectIdentifier(xmlNode.Name,xmlNode), xmlNode.Name , instanceChild,schema);
				}
				else
				{
					AIProperty aiProperty = this.Properties[instanceChild.Name]; 
					if(aiProperty == null)
					{
						// Unknown elements are reported with the "AIBORType.Property" prefix for
						// the localized name.
						schema.OnValidationMessage(sGUID , schema.Translator.LoadString("AIBORType." +this.Name)+ "(" + schema.GetBusinessObjectIdentifier(xmlNode.Name,xmlNode) + ")", schema.Translator.LoadString("TEXT_VALI_UNRECOGNIZED_PROP") + ": '" + schema.Translator.LoadString("AIBORType.Property" + instanceChild.Name) + "'!" ,  ValidationMessageType.Format , ValidationMessageLevel.Warning);
					}
					else
					{
						instanceProperties[instanceChild.Name] = aiProperty;
						aiProperty.Validate(sGUID , schema.Translator.LoadString("AIBORType." +this.Name) + schema.GetBusinessObjectIdentifier(xmlNode.Name,xmlNode), xmlNode.Name ,instanceChild, objectValues, schema);
					}
				}
			}

			
			// Unlike the business object check, read-only mandatory properties are reported too.
			foreach(DictionaryEntry pmDE in this.Properties.MandatoryProperties)
			{
				if(!(instanceProperties.Contains(pmDE.Key)))
				{
					schema.OnValidationMessage(sGUID , schema.Translator.LoadString("AIBORType." +this.Name) + "(" + schema.GetBusinessObjectIdentifier(xmlNode.Name,xmlNode) + ")",  schema.Translator.LoadString("TEXT_MISSING_MAN_PROP") + ": '" + schema.Translator.LoadString("AIBORType.Property" + pmDE.Key) + "'!" , ValidationMessageType.Data , ValidationMessageLevel.Warning);
				}
			}

			// Every relation point in the schema is required; each one the instance lacks gives
			// its own warning.
			foreach(AIBusinessObjectRelationPoint aiBORP in this.relationPointCollection)
			{
				if(!(instanceRelationPoints.Contains(aiBORP.Name)))
				{
					schema.OnValidationMessage(sGUID , schema.Translator.LoadString("AIBORType." +this.Name)+ "(" + schema.GetBusinessObjectIdentifier(xmlNode.Name,xmlNode) + ")", schema.Translator.LoadString("TEXT_VALI_MISSING_REL_POINT") + " : '"+ schema.Translator.LoadString("AIBORType." +aiBORP.Name) + "' " , ValidationMessageType.Data , ValidationMessageLevel.Warning);
				}
			}
			return true;
		}
		#endregion

		#region Public Attributes
		/// <summary>
		/// Property to read the relation point 
		/// collection present in this AIBO relation occurrence.
		/// </summary>
		public AIBusinessObjectRelationPointCollection RelationPoints
		{
			get
			{
				return this.relationPointCollection;
			}
		}
		#endregion
	}
}
