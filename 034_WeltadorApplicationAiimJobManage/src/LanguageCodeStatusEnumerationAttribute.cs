/*
 * Defines the two-valued LanguageCodeStatus enumeration and the attribute that stores it as a name
 * string, converting with ElredorTypedEnumeration in both directions.
 */
using Weltador.Elredor.Data; 
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.AiimJobManagement
{
    /// <summary>
    /// Constant enumeration, describes the LanguageCodeStatus field.
    /// </summary>
    [ElredorEnumNames("A", "P")]
    [ElredorEnumDisplayValues("A", "P")]
    public enum LanguageCodeStatusEnumeration
    {
        A,
        P,
        /// <summary>
        /// __na follows A and P and has no entry in ElredorEnumNames.
        /// </summary>
        __na
    }


    /// <summary>
    /// Typed ElredorEnumAttribute 
    /// </summary>
    [ElredorEnumNames("A", "P")]
    [ElredorEnumDisplayValues("A", "P")]
    public class LanguageCodeStatusEnumerationAttribute : ElredorEnumAttribute
    {

	    public LanguageCodeStatusEnumerationAttribute(ElredorDataColumn column) : base(column) {}

        /// <summary>
        /// The enum value is turned into its name before it reaches the base constructor.
        /// </summary>
        public LanguageCodeStatusEnumerationAttribute( LanguageCodeStatusEnumeration initialValue ) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue))
        {
        }

        /// <summary>
        /// The stored value is a name string. Setting P stores the name that EnumValueToName gives
        /// for P, and the getter turns the stored name back into the enum value with
        /// NameToEnumValue.
        /// </summary>
        public LanguageCodeStatusEnumeration EnumValue
        {
            get { return (LanguageCodeStatusEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(LanguageCodeStatusEnumeration), GetValue()); }
            set { SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(LanguageCodeStatusEnumeration), value)); }
        }
    }
}
