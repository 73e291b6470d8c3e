/*
 * Declares one enum naming the kinds of business object, from configurations and classes through
 * parts, plant objects and documents to manufacturer, supplier and user-site data.
 */
using System.Windows.Forms;

using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesign.XmlLocalization;

namespace Weltador.Application.PlantDesign.Migration
{
   public enum BusinessObjectType
   {
      /// <summary>
      /// Members take implicit values from zero in declaration order, so Configuration is 0;
      /// inserting or reordering members shifts every later value.
      /// </summary>
      Configuration, 
      ConfigStandard,
      PartStandard,
      RelationType, 
      Class, 
      ClassRelation, 
      ClassProperty, 
      IDModel, 
      ObjectIDModel, 
      DesignPartIDModel, 
      IDSeparator, 
      Characteristics, 
      Attributes, 
      Template, 
      AttributeValues, 
      Group, 
      GroupSpecification, 
      TechnicalClass, 
      Characteristic, 
      ObjectClassChars, 
      DesignPartClassChars, 
      DocumentClass, 
      Parts,  
      DesignPart,
      DesignPartBOM, 
      DesignPartChars,
      DesignPartDocConn,
      DesignPartObjConn,
      Objects, 
      Plant, 
      DesignObject, 
      DesignObjectBOM, 
      DesignObjectConnections, 
      DesignObjectDocConn, 
      DesignObjectChars, 
      Documents, 
      DocumentTitle, 
      DocumentIssue, 
      DocumentFile, 
      DocumentStructure, 
      DocumentObjectConn, 
      DocDesignPartConn,
      ManufacturerInfo,
      SupplierInfo,
      /// <summary>
      /// As the forty-fifth member this is 44; a member appended after it gets 45 and leaves
      /// existing values unchanged.
      /// </summary>
      UserAllowedSites
   }
}
