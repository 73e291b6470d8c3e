using System;
using System.Windows;

namespace Weltador.Elredor.ThemeManager
{
  /// <summary> Property part of the theme collection. </summary>
  public class ElredorProperty
  {
    #region PrivateMembers
    private string name;
    private object objValue;
    private Type objType;
    private string xmlString;
    private string typeAssembly = string.Empty;
    #endregion

    #region ElredorProperty - Constructors
    /// <summary> Constructor.</summary>
    /// <param name="propertyName">Name of the property that this class describes.</param>
    /// <param name="propertyValue">Value of the property.</param>
    public ElredorProperty(string propertyName, object propertyValue)
    {
      name = propertyName;
      objValue = propertyValue;
      // Throws NullReferenceException when propertyValue is null, because the type is read from
      // the value itself.
      objType = propertyValue.GetType();
      // The XML text is made once, here; later changes to Value do not update XmlString.
      ThemeXmlFormat xmlFormat = new ThemeXmlFormat();
      xmlString = xmlFormat.ToString(objValue);
    }

    /// <summary> Constructor.</summary>
    /// <param name="propertyName">Name of the property that this class describes.</param>
    /// <param name="propertyXmlTag">Property XML tag.</param>
    /// <param name="propertyType">Type of the property.</param>
    public ElredorProperty(string propertyName, string propertyXmlTag, string propertyType)
    {
      name = propertyName;
      xmlString = propertyXmlTag;

      ThemeXmlFormat xmlFormat = new ThemeXmlFormat();
      objValue = xmlFormat.ToObject(propertyType, xmlString);
      // The type comes from the parsed object, not from propertyType, so it is the runtime type
      // ToObject returned.
      objType = objValue.GetType();
    }

    /// <summary>
    /// Like the three-argument constructor, but the type is looked up with typeAssembly, which is
    /// kept and exposed through TypeAssembly.
    /// </summary>
    public ElredorProperty(string propertyName, string propertyXmlTag, string propertyType, string typeAssembly)
    {
      name = propertyName;
      xmlString = propertyXmlTag;
      this.typeAssembly = typeAssembly;

      ThemeXmlFormat xmlFormat = new ThemeXmlFormat();
      objValue = xmlFormat.ToObject(propertyType, xmlString, typeAssembly);
      // Throws NullReferenceException if ToObject returns null.
      objType = objValue.GetType();
    }
    #endregion

    #region ElredorProperty - Properties
    /// <summary> Gets or set the name of the property.</summary>
    public string Name
    {
      get { return name; }
      set { name = value; }
    }

    /// <summary> Get or set the type of the property.</summary>
    public System.Type PropertyType
    {
      get { return objType; }
      // Setting this does not convert Value or change XmlString; all three can drift apart.
      set { objType = value; }
    }

    /// <summary> Get or set the value of the property.</summary>
    public object Value
    {
      get { return objValue; }
      set { objValue = value; }
    }

    public string XmlString
    {
      // Always the text given or made at construction, never rebuilt from Value.
      get { return xmlString; }
    }

    public string TypeAssembly
    {
      get { return typeAssembly; }
    }
    #endregion
  }
}
