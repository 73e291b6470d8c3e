using System;
using System.Xml;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using Weltador.Elredor.Data;
using Weltador.Elredor.AccessProvider;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesign.Instance.Serialization;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.Schema;

namespace Weltador.Application.PlantDesign.Driver
{
	public partial class MigrationDriver
	{
		#region Event Handling
		public event EventHandler ImportAnalyzeFinnish { add { importAnalyzeFinnishHandler += value; } remove { importAnalyzeFinnishHandler -= value; } }
		public event SerializationProgressHandler ImportAnalyzeProgress { add { importAnalyzeProgressHandler += value; } remove { importAnalyzeProgressHandler -= value; } }
		public event SerializationStartHandler SubImportAnalyzeStart { add { subImportAnalyzeStartHandler += value; } remove { subImportAnalyzeStartHandler -= value; } }
		public event EventHandler SubImportAnalyzeFinnish { add { subImportAnalyzeFinnishHandler += value; } remove { subImportAnalyzeFinnishHandler -= value; } }
		public event SerializationProgressHandler SubImportAnalyzeProgress { add { subSerializationProgressHandler += value; } remove { subSerializationProgressHandler -= value; } }
		public event SerializationRelProgressHandler SubImportAnalyzeRelProgress { add { subSerializationRelProgressHandler += value; } remove { subSerializationRelProgressHandler -= value; } }
		public event SerializationStartHandler ExportAnalyzeStart { add { exportAnalyzeStartHandler += value; } remove { exportAnalyzeStartHandler -= value; } }
		public event EventHandler ExportAnalyzeFinnish { add { exportAnalyzeFinnishHandler += value; } remove { exportAnalyzeFinnishHandler -= value; } }
		public event SerializationProgressHandler ExportAnalyzeProgress { add { exportAnalyzeProgressHandler += value; } remove { exportAnalyzeProgressHandler -= value; } }

		#endregion
		#region Method Definitions

		/// <summary>
		/// Purpose		: Refers to the envirement attribute table and get the key parameter infornmation which
		///				  are used to check for existance of records.
		///				  For detail analyze : When the composition relationship in opposite (child to parent) direction added to the hashtable.
		/// </summary>
		private Hashtable GetKeyParameters(XmlNode xmlNode, Hashtable instance, IAISchemaObject schemaObject)
		{			
			Hashtable keyParametersCollection = new Hashtable();
			// The node must carry an ID attribute, and the instance must not already hold a "GUID"
			// key, because Hashtable.Add throws on a duplicate key.
			instance.Add("GUID", xmlNode.Attributes["ID"].Value);
			foreach(XmlNode xmlParam in xmlNode.ChildNodes)
			{
				// The schema object must be an AIBusinessObject, since any other type arrives here
				// as null. The key is the mapped column, or else the element name itself.
				string columnName = GetPropertyColumnName(schemaObject as AIBusinessObject, xmlParam.Name);
				if(columnName != null)
					instance[columnName] = xmlParam.InnerText;
				else
					instance.Add(xmlParam.Name, xmlParam.InnerText);
			}
			keyParametersCollection.Add("Instance", instance);
			keyParametersCollection.Add("Schema", schemaObject);
			return keyParametersCollection;
		}
		/// <summary>
		/// Purpose		: retrieve the column name of the given property if it is defined in the dom
		///				  otherwise it returns its own name
		/// </summary>
		private string GetPropertyColumnName(AIBusinessObject schemaObject, string propName)
		{
			string columnName="";
			foreach(AIProperty property in schemaObject.Properties)
			{
				// The match is exact and case-sensitive. The scan does not stop at a match, so the
				// last property with this name decides the column.
				if(property.Name.Equals(propName))
				{
					columnName = property.Column;
				}
			}
			// A null or empty column mapping falls back to the XML property name.
			if(columnName != null && !columnName.Equals(""))
				return columnName;
			return propName;
		}
		/// <summary>
		/// Purpose		: process the xml string & get the relevant node reference
		/// </summary>
		private XmlNode GetArrayNode(XmlNode xmlNode, string nodeName)
		{			
			foreach(XmlNode xmlChildNode in xmlNode.ChildNodes)
			{
				// The match is exact and case-sensitive, and only the first child with this name
				// is returned.
				if(xmlChildNode.Name.Equals(nodeName))
					return xmlChildNode;
			}
			return null;
		}
		/// <summary>
		/// Purpose		: check whether given value is there in the table which
		///				  is used for separate analyze.
		/// </summary>
		private bool IsBasicDataExits(string fieldValue, string columnName, ElredorDataTable table)
		{
			// A null table counts as not found rather than as an error.
			if(table != null)
			{
				foreach(ElredorDataRow row in table.Rows)
				{
					ElredorDataColumn column = row.Columns[columnName];
					// Cell values are compared as strings, exactly and case-sensitively.
					string value = column.GetValue(row).ToString();
					if(value.Equals(fieldValue))
						return true;
				}			
			}
			return false;
		}
		private bool IsBasicDataExits(string fieldValue, string columnName, string conditionValue, string conditionColumnName, ElredorDataTable table)
		{
			if(table != null)
			{
				foreach(ElredorDataRow row in table.Rows)
				{
					ElredorDataColumn conditionColumn = row.Columns[conditionColumnName];
					ElredorDataColumn column = row.Columns[columnName];
					// Both the condition and the field must match in the same row; matches split
					// across rows do not count.
					if(conditionColumn.GetValue(row).ToString().Equals(conditionValue) && column.GetValue(row).ToString().Equals(fieldValue))
						return true;
				}			
			}
			return false;
		}
		private XmlNode getChildNode(XmlNode xmlNode, string name)
		{
			foreach(XmlNode xmlChildNode in xmlNode.ChildNodes)
			{
				if(xmlChildNode.Name.Equals(name))
					return xmlChildNode;
			}
			return null;
		}

		#endregion
	}
}
