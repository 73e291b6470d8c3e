using System;
using Weltador.Elredor.Data; 
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.AiimJobManagement
{
    /// <summary>
    /// Constant enumeration, describes the Boolean field.
    /// </summary>
    [ElredorEnumDisplayValues("FALSE", "TRUE")]
    [ElredorEnumNames("FALSE", "TRUE")]
    public enum ElredorBooleanEnumeration
    {
        FALSE,
        TRUE,
        /// <summary>
        /// __na follows the two named values and has no name in ElredorEnumNames.
        /// </summary>
        __na
    }


    /// <summary>
    /// Typed ElredorEnumAttribute 
    /// </summary>
    [ElredorEnumNames("FALSE", "TRUE")]
    [ElredorEnumDisplayValues("FALSE", "TRUE")]
    public class ElredorBooleanEnumerationAttribute : ElredorEnumAttribute
    {

	    public ElredorBooleanEnumerationAttribute(ElredorDataColumn column) : base(column) {}

        /// <summary>
        /// Converts the enum value to its name, so TRUE is stored as the text "TRUE".
        /// </summary>
        public ElredorBooleanEnumerationAttribute( ElredorBooleanEnumeration initialValue ) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue))
        {
        }

        public ElredorBooleanEnumeration EnumValue
        {
            // The stored text is mapped back to the enum value by its name.
            get { return (ElredorBooleanEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(ElredorBooleanEnumeration), GetValue()); }
            set { SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(ElredorBooleanEnumeration), value)); }
        }
    }
}
