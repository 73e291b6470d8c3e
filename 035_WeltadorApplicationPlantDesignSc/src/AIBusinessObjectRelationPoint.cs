using System;
using System.Xml;
using System.Collections;

namespace Weltador.Application.PlantDesign.Schema
{
	/// <summary>
	/// Summary description for AIBusinessObjectRelationPoint.
	/// </summary>
	public class AIBusinessObjectRelationPoint
	{
		#region private attribtes

		/// <summary>
		/// Private member which represents 
		/// the name of the AIBOR point .
		/// </summary>
		private string name;

		/// <summary>
		/// Private member which represents 
		/// the type of the AIBOR point .
		/// </summary>
		private string type;

		/// <summary>
		/// Private member which represents 
		/// the cardinality of the AIBOR point .
		/// </summary>
		private string cardinality;

		/// <summary>
		/// Private member which represents 
		/// the roleLabel of the AIBOR point .
		/// </summary>
		private string roleLabel;

		/// <summary>
		/// Private member which defines what format 
		/// string to be used when creating a alternate
		/// key .
		/// </summary>
		private string alternateKeyFormat;

		/// <summary>
		/// Private member which represents 
		/// a collection of names of business object 
		/// relations which are soft related.
		/// </summary>
		private ArrayList softRelatedBusinessObjectRelations;

		#endregion

		#region constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="node">XmlNode representing the relation point.</param>
		public AIBusinessObjectRelationPoint(XmlNode node)
		{
			// Any attribute other than the five known ones aborts loading, so new schema
			// attributes need a case here.
			foreach(XmlAttribute attribute in node.Attributes)
			{
				switch(attribute.Name)
				{
					case "name":
						this.name = attribute.Value;
						break;
					case "type":
						this.type = attribute.Value;
						break;
					case "cardinality":
						this.cardinality = attribute.Value;
						break;
					case "roleLabel":
						this.roleLabel = attribute.Value;
						break;
					case "alternateKeyFormat":
						this.alternateKeyFormat = attribute.Value;
						break;
					default:
						throw new ArgumentException();
				}
				// This line is inside the attribute loop, so the list is rebuilt for each
				// attribute; if the node has no attributes it stays null and Validate throws.
				this.softRelatedBusinessObjectRelations = LoadSoftRelatedBusinessObjectRelations();
			}
		}
		#endregion
		#region internal / private methods
		/// <summary>
		/// Method to validate the AIBOR relation point.
		/// </summary>
		/// <param name="xmlNode">Xml node representing the AIBOR relation point.</param>
		/// <param name="schema">AISchema object.</param>
		/// <returns>True if the node is a valid representation of the AIBOR relation point.</returns>
		internal bool Validate(string sGUID , string instanceName ,string instanceType , XmlNode xmlNode, AISchema schema)
		{
			// If its empty then give a warned message.
			if(IsEmpty(xmlNode.InnerText))
			{
				// An empty reference is reported and no further checks are done on it.
				schema.OnValidationMessage(sGUID , instanceName,
					schema.Translator.LoadString("TEXT_VALI_EMPTY_REL_POINT") + " : '"+ schema.Translator.LoadString("AIBORType." +xmlNode.Name) + "' " ,
					ValidationMessageType.Data ,
					ValidationMessageLevel.Warning);
				return true;
			}

			// The text is looked up as an id; the first entry of the stored array is the
			// referenced schema object.
			object []instanceIdData = (object[])schema.idCollection[xmlNode.InnerText];
			if(instanceIdData != null)
			{
				IAISchemaObject instance = (IAISchemaObject)instanceIdData[0];
				// A reference that resolves to an object of another type than this point declares
				// raises a type-mismatch warning.
				if(!instance.Name.Equals(this.type))
				{
					schema.OnValidationMessage(sGUID , instanceName,
						schema.Translator.LoadString("TEXT_VALI_REL_POINT_TYPE_EXPECTED", schema.Translator.LoadString("AIBORType." +xmlNode.Name) , schema.Translator.LoadString("AIBOType." + instance.Name),this.type) ,
						ValidationMessageType.Data ,
						ValidationMessageLevel.Warning);
				}
			}
			else if(!(softRelatedBusinessObjectRelations.Contains(instanceType)))
			{
				schema.OnValidationMessage(sGUID , instanceName,
					schema.Translator.LoadString("TEXT_VALI_REL_POINT_NON_EXITEM",schema.Translator.LoadString("AIBORType." +xmlNode.Name)),
					ValidationMessageType.Data ,
					ValidationMessageLevel.Warning);
			}
			else
			{
				schema.OnValidationMessage(sGUID , instanceName,
					schema.Translator.LoadString("TEXT_VALI_AIPROPREL_SOFTRELATED"),
					ValidationMessageType.Data ,
					ValidationMessageLevel.Information);
			}

			return true;
		}

		/// <summary>
		/// Method to load business object relations which
		/// are loosely coupled.
		/// </summary>
		/// <returns>List of Business Object Relations.</returns>
		private ArrayList LoadSoftRelatedBusinessObjectRelations()
		{
			// Relation types whose points may refer to objects not present in the import.
			ArrayList arrayList = new ArrayList();

			arrayList.Add("ClassParent");
			arrayList.Add("BasedOnDocumentIssue");
			arrayList.Add("ReplacedByDocumentTitle");
			arrayList.Add("BaseUnit");
			arrayList.Add("ObjectLocation");
			arrayList.Add("ObjectFunction");
			arrayList.Add("ObjectProcess");
			arrayList.Add("ObjectFrom");
			arrayList.Add("ObjectTo");
			arrayList.Add("ObjectLoop");
			arrayList.Add("ObjectPipe");
			arrayList.Add("ObjectDesignPart");

			return arrayList;
		}

		/// <summary>
		/// Method to check validity of given string.
		/// </summary>
		/// <param name="sString">String for which checking is done.</param>
		/// <returns>True if string is null pr empty and false otherwise.</returns>
		private bool IsEmpty(string sString)
		{
			// Whitespace-only text does not count as empty here.
			if(sString == null)
				return true;
			if(sString.Length < 1)
				return true;
			return false;
		}

		#endregion
		#region public attribtes

		/// <summary>
		/// Property to read the name
		/// of the AIBOR point.
		/// </summary>
		public string Name
		{
			get
			{
				return this.name;
			}
		}

		/// <summary>
		/// Property to read the type
		/// of the AIBOR point.
		/// </summary>
		public string Type
		{
			get
			{
				return this.type;
			}
		}

		/// <summary>
		/// Property to read the cardinality
		/// of the AIBOR point.
		/// </summary>
		public string Cardinality
		{
			get
			{
				return this.cardinality;
			}
		}

		/// <summary>
		/// Property to read the role label
		/// of the AIBOR point.
		/// </summary>
		public string RoleLabel
		{
			get
			{
				return this.roleLabel;
			}
		}

		/// <summary>
		/// Property to read the alternate key format
		/// of the AIBOR point.
		/// </summary>
		public string AlternateKeyFormat
		{
			get
			{
				return this.alternateKeyFormat;
			}
		}
		#endregion
	}
}
