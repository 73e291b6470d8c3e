using System;
using System.Xml;
using System.Collections;
using System.Text.RegularExpressions;
using Weltador.Application.PlantDesign.XmlLocalization;

namespace Weltador.Application.PlantDesign.Schema
{
   /// <summary>
   /// Defines a property of a business object in the schema.
   /// </summary>

   /* SCHEMA:
   *
   * Defines the properties of a business object. 
   * Can be either the configuration ot the data itself.
   * Format example:
   *  
   *      <Property name="PropertyName" type="int|double|date|string" />   or
   * 
   *      <Property name="PropertyName" type="string" length="60" 
   *                key="true|false" nillable="true|false" actualType="..."/>
   * 
   * The nodes of the BusinessObject which are not Property 
   * will be checked and validaded at the BusinessObject class level.
   */

   public class AIProperty
   {
		#region member variable

		private string name;
		private string type;
		private int length;
		private bool key;
		private string actualType;
		private bool array;
		private bool readOnly;
      private string column;
		private string alternateKeyFormat;
		/// <summary>
		/// Starts as true, so a property whose schema node has no nillable attribute is optional
		/// and never enters the mandatory cache.
		/// </summary>
		private bool nillable = true;
      private ArrayList softRelatedBusinessObjects;

      #endregion

		#region Constructors

      /// <summary>
      /// Accepts only the attributes listed below; any other attribute name, or a length or flag
      /// value that does not parse, throws and aborts reading the schema.
      /// </summary>
      internal AIProperty(XmlNode node)
      {
			// Analyze the ParseAttributes and test if all attribute values have the 
         // correct format and type of value.
         // Throws exceptions when sth is not correct.

			foreach(XmlAttribute attr in node.Attributes)
			{
				// Attribute names are matched case-sensitively, so "Name" or "ReadOnly" falls to
				// the default branch and throws.
				switch(attr.Name)
				{
               case "name": name = attr.Value; 
                  break;
               case "type": type = attr.Value; 
                  break;
               case "length": length = Convert.ToInt32(attr.Value); 
                  break;
               case "key": key = Convert.ToBoolean(attr.Value); 
                  break;
					case "nillable": nillable = Convert.ToBoolean(attr.Value); 
						break;
					case "actualType": actualType = attr.Value;
						break;
					case "array" : array = Convert.ToBoolean(attr.Value);
						break;
					case "readonly" : readOnly = Convert.ToBoolean(attr.Value);
						break;
					case "column" : column = attr.Value;
						break;
					case "alternateKeyFormat" : alternateKeyFormat = attr.Value;
						break;
               // An unknown attribute is rejected rather than ignored so that typos in the schema
               // surface at load time.
               default:
                  throw new ArgumentException();
			   }
         }

         // Basic consistency check
         if(type.Equals("string") && length==0)
            throw new ArgumentException();

         // Load the list of business objects for which is a soft relationship
         softRelatedBusinessObjects = LoadSoftRelatedBusinessObjects();
		}

       #endregion
        #region Public methods

      /// <summary>
      /// Gets the name of the property.
		/// Examples of properties like: ContactPerson,Remark,ChildObjectNo
      /// </summary>
      public string Name
      {
         get { return name; }
      }

      /// <summary>
      /// Gets the type of the property
      /// </summary>
      public string Type
      {
         get { return type; }
      }

      public int Length
      {
         get { return length; }
      }

      public bool IsKey
      {
         get { return key; }
      }

      public bool IsNillable
      {
         get { return nillable; }
      }

		public string ActualType
		{
			get { return actualType;}
		}

		public bool IsArray
		{
			get { return array; }
		}

		public bool IsReadOnly
		{
			get { return readOnly; }
		}

		public string Column
		{
			get { return column;}
		}

		public string AlternateKeyFormat
		{
			get { return alternateKeyFormat;}
		}
		
      #endregion
    
       #region internal methods

      /// <summary>
      /// Array properties are validated only through their child elements; the nillable, data type
      /// and format checks below are skipped for them.
      /// </summary>
      internal bool Validate(string sGUID, string instanceName, string instanceType, XmlNode xmlNode, Hashtable objectValues, AISchema schema)
      {
         if (IsArray) 
            return ValidateArray(sGUID, instanceName, instanceType, xmlNode, objectValues, schema);

         // Check if nil value is permitted for this property
			ValidateNillable(sGUID, instanceName, instanceType, xmlNode.InnerText, schema);

         // Chek to see if value spesified is in valid format
         ValidateDataType(sGUID, instanceName, instanceType, xmlNode.InnerText, schema);

         // Validate Format
         ValidateFormat( sGUID, instanceName, instanceType,  xmlNode.InnerText, schema, xmlNode.Name);

         // Problems are reported through OnValidationMessage, not through the result, so this is
         // always true.
         return true;
      }
       #endregion

       #region private methods
      /// <summary>
      /// Only nodes named "Scale" are checked. A value such as "1:50" or "1:+2.5" matches the
      /// pattern; values with length equal to or above the declared length are not pattern-checked
      /// at all, so a property with length 0 never gets this check.
      /// </summary>
      private void ValidateFormat(string sGUID, string instanceName, string instanceType, string value, AISchema schema, string nodename) 
       {
          // Using REGEX to validate the scale value.
          Regex scalePattern = new Regex("^[0-9]+:[+]?[0-9]*[.,]?[0-9]+$");

          // Check to see if this a Scale tag with the corrects xml format
          if (nodename.Equals("Scale")) 
          {
             if((!IsEmpty(value)) && (value.Length < length)) 
             {
                if(!(scalePattern.IsMatch(value))) 
                {
                   schema.OnValidationMessage(sGUID, instanceName, schema.Translator.LoadString("TEXT_VALI_AIPROP_INVALID_FORMAT", schema.Translator.LoadString(instanceType + "." + name)), ValidationMessageType.Format, ValidationMessageLevel.Error);
                }
             }
          }
       }

       /// <summary>
       /// Each child element is looked up by its element name; only children that resolve to an
       /// AIBusinessObject are validated recursively, anything else yields a warning and validation
       /// continues.
       /// </summary>
       private bool ValidateArray(string sGUID, string instanceName, string instanceType, XmlNode xmlNode, Hashtable objectValues, AISchema schema)
      {
         IAISchemaObject objectDef;
         foreach(XmlNode child in xmlNode.ChildNodes)
         {
            objectDef = (IAISchemaObject) schema.schemaObjects[child.Name];
            if(objectDef == null)
               schema.OnValidationMessage(sGUID, instanceName, schema.Translator.LoadString("TEXT_VALI_AIPROP_UNRECOGNIZED_BO", child.Name, schema.Translator.LoadString(instanceType + "." + name)), ValidationMessageType.Format, ValidationMessageLevel.Warning);
            else if (objectDef.GetType().Equals(typeof(AIBusinessObject)))
               (objectDef as AIBusinessObject).ValidateInstanceObject(sGUID, child, objectValues, schema);
            else
               schema.OnValidationMessage(sGUID, instanceName, schema.Translator.LoadString("TEXT_VALI_AIPROP_UNRECOGNIZED_BO", child.Name, schema.Translator.LoadString(instanceType + "." + name)), ValidationMessageType.Format, ValidationMessageLevel.Warning);
         }
         return true;
      }
       
       private void ValidateNillable(string sGUID, string instanceName, string instanceType, string value, AISchema schema)
      {
			// Whitespace counts as a value here, since only null or zero length is treated as
			// missing.
			if (!IsNillable)
         {
				if (IsEmpty(value))
            {
                schema.OnValidationMessage(sGUID, instanceName, schema.Translator.LoadString("TEXT_VALI_AIPROP_MISSING_VAL", schema.Translator.LoadString(instanceType + "." + name)), ValidationMessageType.Data, ValidationMessageLevel.Warning);
            }
         }
      }

      /// <summary>
      /// Check if the provided value has a length which is greater than 
		/// the allowed by the schema.
      /// </summary>
      /// <param name="value"></param>
      private void ValidateStringLength(string sGUID, string instanceName, string instanceType, string value, AISchema schema)
      {
         // A value equal to the declared length passes; only longer text warns. For example, with
         // length 60, 61 characters trigger the message.
         if( (type == "string") && !IsEmpty(value) && (value.Length > length)) 
         {
            schema.OnValidationMessage(sGUID, instanceName, schema.Translator.LoadString("TEXT_VALI_AIPROP_LONG_VAL", schema.Translator.LoadString(instanceType + "." + name)), ValidationMessageType.Data, ValidationMessageLevel.Warning);
         }
      }

      private void ValidateDataType(string sGUID, string instanceName, string instanceType, string value, AISchema schema)
      {
         IAISchemaObject SchemaObject;

         // The built-in names accepted here differ from the type list in the schema comment: int,
         // bool, float and date are accepted without checking their content, and only string gets
         // a length check.
         switch (type) 
         {
            case "int":
            case "bool":
            case "float":
            case "date":
               break;

            case "string":
               ValidateStringLength(sGUID, instanceName, instanceType, value, schema);
               break;

            // Any other type name must be a schema object: an enumerator checks the value against
            // its enumerations, any other schema object treats the value as an id reference.
            default:
               // Get the appropriate class for the provided type.
               SchemaObject = (IAISchemaObject) schema.schemaObjects[type];
               if (SchemaObject != null) 
               {
                  // Check if the object we are handling is enumerator type

                  if (SchemaObject is AIEnumerator) 
                  {
					   // Check the enumeration value
						CheckEnumeratorValue((AIEnumerator)SchemaObject, sGUID, instanceName, value, schema);
                  }
                  else 
                  {
					   // Check if this is a valid Business Object
						CheckBusinessObjectReference(sGUID, instanceName, instanceType, value, schema);
                  }
               }
               else 
               {
                   schema.OnValidationMessage(sGUID, instanceName, schema.Translator.LoadString("TEXT_VALI_AIPROP_UNSUPPORTED_TYPE", schema.Translator.LoadString(instanceType + "." + name), type), ValidationMessageType.Data, ValidationMessageLevel.Warning);
               }
               break;
         }
      }

		/// <summary>
		/// This function checks wheter the enumeration value assined to the
		/// Property is registered in the current xml schema. It uses methods in
		/// the current schema class.
		/// </summary>
		/// <param name="value">
		/// Value that should be checked in the schema.
		/// </param>
		private void CheckEnumeratorValue(AIEnumerator enumerator, string sGUID, string instanceName, string value, AISchema schema)
		{
			// try to get the enumeration value
			AIEnumeration enumValue = (AIEnumeration) enumerator.Enumerations[value];

			// Lookup is an exact Hashtable key match, so case or surrounding whitespace
			// differences make the value unknown.
			if (enumValue == null)
			{
	            schema.OnValidationMessage(sGUID, instanceName, schema.Translator.LoadString("TEXT_VALI_AIPROP_UNSUPPORTED_ENUM_VAL", name, value), ValidationMessageType.Data, ValidationMessageLevel.Warning);
			}
		}

      /// <summary>
      /// The value is looked up as an id among the objects registered in the document; element 0 of
      /// the stored array is the referenced schema object, and its name must equal this property's
      /// type.
      /// </summary>
      private void CheckBusinessObjectReference(string sGUID, string instanceName, string instanceType, string value, AISchema schema)
      {
         object[] mapping = (object[]) schema.idCollection[value];

         // A found id with the wrong object type is a type warning, an unresolved id is a
         // missing-entry warning unless the owning object type is listed as soft related, in which
         // case only an information message is raised.
         if(mapping!=null) // the id value is registered and found in the document
         {
            IAISchemaObject referencedObject = (IAISchemaObject) mapping[0];

            if(!referencedObject.Name.Equals(type))
            {
               // Expected type BusinnesObject with value {0}, but found BusineesObject({1}): {2}
               schema.OnValidationMessage(sGUID, instanceName, schema.Translator.LoadString("TEXT_VALI_REL_POINT_TYPE_EXPECTED", schema.Translator.LoadString(instanceType + "." + name), referencedObject.Name, type), ValidationMessageType.Data, ValidationMessageLevel.Warning);
            }
         }
            else
            {
               //referenced id value could not be resolved in schema

               // check if this property is a soft relationship property
               if (!softRelatedBusinessObjects.Contains(instanceType)) 
               {
					// No entry ({0}) could be found in this XML for the provided Id value.
					schema.OnValidationMessage(sGUID, instanceName, schema.Translator.LoadString("TEXT_VALI_REL_POINT_NON_EXITEM", schema.Translator.LoadString(instanceType + "." + name)), ValidationMessageType.Data, ValidationMessageLevel.Warning);
               }
               else 
               {
                  //info if this real point (relationship) is a softrelated one.
                  schema.OnValidationMessage(sGUID, instanceName, schema.Translator.LoadString("TEXT_VALI_AIPROPREL_SOFTRELATED"), ValidationMessageType.Data, ValidationMessageLevel.Information);
               }
            }
      }

      /// <summary>
      /// Soft relations are decided by the type of the object holding the property, not by the
      /// property itself, so every reference property of these types may point to entries absent
      /// from the document.
      /// </summary>
      private ArrayList LoadSoftRelatedBusinessObjects() 
      {
         // Load all serial and child as array list
         ArrayList arrayList = new ArrayList();

         // To support soft relations not placed onto classes like:
         // serial="..." and child="..." in TechnicalClassObjectClassRelation
         arrayList.Add("TechnicalClassObjectClassRelation");
         arrayList.Add("TechnicalClassDesignPartClassRelation");

         // serial="..." and child="..." in DesignPartBillOfMaterial
         arrayList.Add("DesignPartBillOfMaterial");

         // serial="..." and child="..." in IdentitySeparator
         arrayList.Add("IdentitySeparator");

         // to support these: 
         // first="..." and second="..." in ClassObjectKeyModel
         // first="..." and second="..." in ClassDesignPartKeyModel
         arrayList.Add("ClassObjectKeyModel");
         arrayList.Add("ClassDesignPartKeyModel");

         // to support: 
         // document="..." and identifier="..." in DocumentObjectConnection
         // document="..." and identifier="..." in DocumentDesignPartConnection
         arrayList.Add("DocumentObjectConnection");
         arrayList.Add("DocumentDesignPartConnection");

         // to support: 
         // serial="..." and child="..." in ObjectBillOfMaterial
         arrayList.Add("ObjectBillOfMaterial");

        // to support: 
        // Source="..." and Target="..." in ObjectConnection
        arrayList.Add("ObjectConnection");

        // to support: 
        // serial="..." and child="..." in ClassRelation
        arrayList.Add("ClassRelation");

        // to support:
        // serial="..." and child="..." in DocumentStructure
        arrayList.Add("DocumentStructure");

        // to support:
        // serial="..." and child="..." in ClassParent
        arrayList.Add("ClassParent");

        return arrayList;
      }

      /// <summary>
      /// Only null or an empty string count as empty; whitespace-only text is a value.
      /// </summary>
      private bool IsEmpty(string sString) 
      {
         if(sString == null)
         {
            return true;
         }
         else if(sString.Length < 1) 
         {
            return true;
         }

         // Not empty
         return false;
      }
       #endregion
   }
}
