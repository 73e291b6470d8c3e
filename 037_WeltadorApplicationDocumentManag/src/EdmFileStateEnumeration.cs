/*
 * Maps the file states CheckedIn and CheckedOut to stored names and display text. It also wraps a
 * column of that kind in a typed attribute whose EnumValue converts between the enum and its
 * stored name in both directions, using ElredorTypedEnumeration.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.DocumentManagement
{
    /// <summary>
    /// State of a document file (DocumentFile.Entitystate): checked in or checked out, as its
    /// CheckedIn/CheckedOut columns record.
    /// </summary>
    [ElredorEnumNames("CheckedIn", "CheckedOut")]
    [ElredorEnumDisplayValues("Checked In", "Checked Out")]
    public enum EdmFileStateEnumeration
    {
        CheckedIn,
        CheckedOut,
        /// <summary>
        /// __na has no entry in the name and display-value lists, which cover only the first two
        /// members.
        /// </summary>
        __na
    }

    /// <summary>
    /// Typed ElredorEnumAttribute 
    /// </summary>
    [ElredorEnumNames("CheckedIn", "CheckedOut")]
    [ElredorEnumDisplayValues("Checked In", "Checked Out")]
    public class EdmFileStateEnumerationAttribute : ElredorEnumAttribute
    {
        public EdmFileStateEnumerationAttribute(ElredorDataColumn column) : base(column) {}

        /// <summary>
        /// The initial value is stored as its name, not as its numeric value.
        /// </summary>
        public EdmFileStateEnumerationAttribute(EdmFileStateEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue))
        {
        }

        public EdmFileStateEnumeration EnumValue
        {
            get { return (EdmFileStateEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(EdmFileStateEnumeration), GetValue()); }
            set { SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(EdmFileStateEnumeration), value)); }
        }
    }
}
