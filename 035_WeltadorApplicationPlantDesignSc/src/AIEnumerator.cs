using System;
using System.Xml;

namespace Weltador.Application.PlantDesign.Schema
{
	/// <summary>
	/// Summary description for AIEnumerator.
	/// </summary>
	public class AIEnumerator : IAISchemaObject
	{
		#region Private Attributes
		/// <summary>
		/// Private member which represents 
		/// the name of the AI Enumerator.
		/// </summary>
		private string name;

		/// <summary>
		/// Private member which represents 
		/// the description of the AI Enumerator.
		/// </summary>
		private string description;

		/// <summary>
		/// Private member which represents 
		/// the collection of the AI Enumerations 
		/// contained inside AI Enumerator.
		/// </summary>
		private AIEnumerationCollection enumerationCollection;
		#endregion

		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="node">Xml Node representing the AI Enumerator.</param>
		internal AIEnumerator(XmlNode node)
		{
			this.name = node.Attributes["name"].Value;
			this.description = node.Attributes["description"].Value;
			this.enumerationCollection = new AIEnumerationCollection();

			foreach(XmlNode childNode in node.ChildNodes)
			{
				// Comment nodes are not skipped; any child other than AIEnumeration, XML comments
				// included, aborts loading.
				switch(childNode.Name)
				{
					case "AIEnumeration":
						AIEnumeration enumeration = new AIEnumeration(childNode);
						this.enumerationCollection.Add(enumeration);
						break;
					default:
						throw new ArgumentException();
				}
			}
		}
		#endregion

		#region Internal / Private Methods
		/// <summary>
		/// Method to verify whether the given
		/// XmlNode is a valid AI Enumerator instance according to the
		/// definition given in this object.
		/// </summary>
		/// <param name="xmlNode">XmlNode representing the AI Enumerator instance in the AI Instance.</param>
		/// <param name="schema">AISchema object.</param>
		/// <returns>True if the AI Enumerator is a valid AI Enumerator instance as per its definition.</returns>
		internal bool ValidateInstanceObject(string sGUID , XmlNode xmlNode, AISchema schema)
		{
			// No checks are made; every enumerator instance is accepted.
			return true;
		}
		#endregion
		#region Public Attributes

		/// <summary>
		/// Property to read the name of the 
		/// occurrence of the AI Enumerator.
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
		/// occurrence of the AI Enumerator.
		/// </summary>
		public string Description
		{
			get
			{
				return this.description;
			}
		}

		/// <summary>
		/// Property to read the enumeration collection of the 
		/// occurrence of the AI Enumerator.
		/// </summary>
		public AIEnumerationCollection Enumerations
		{
			get
			{
				return this.enumerationCollection;
			}
		}
		#endregion
	}
}
