using System.Xml;

namespace Weltador.Application.PlantDesign.Schema
{
	/// <summary>
	/// Summary description for AIEnumeration.
	/// </summary>
	public class AIEnumeration
	{
		#region Private Attributes
		/// <summary>
		/// Private member which represents 
		/// the value of the AI Enumeration.
		/// </summary>
		private string theValue;

		/// <summary>
		/// Private member which represents 
		/// the description of the AI Enumeration.
		/// </summary>
		private string description;
		#endregion

		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="node">
		/// Xml Node representing the AI Enumeration.
		/// </param>
		internal AIEnumeration(XmlNode node)
		{
			// Both "value" and "description" attributes are required; if one is missing, reading
			// it throws.
			this.theValue = node.Attributes["value"].Value;
			this.description = node.Attributes["description"].Value;
		}
		#endregion 

		#region Public Attributes
		/// <summary>
		/// Property to read the value 
		/// of the AI Enumeration.
		/// </summary>
		public string Value
		{
			get
			{
				return this.theValue;
			}
		}

		/// <summary>
		/// Property to read the description 
		/// of the AI Enumeration.
		/// </summary>
		public string Description
		{
			get
			{
				return this.description;
			}
		}
		#endregion
	}

}
