/*
 * Enumeration attribute that stores the member name as a plain string with no check against any
 * list of names. Parse stores any text, TryParse always succeeds, and the wire form is the value's
 * ToString.
 */
using System;
using System.IO;
using Weltador.Elredor.Buffer;

namespace Weltador.Elredor.Data
{
    /// <summary>
    /// Enumeration value, held as the stored name of the member (see ElredorEnumNamesAttribute).
    /// Typed enumeration attributes derive from it.
    /// </summary>
    public class ElredorEnumAttribute : ElredorAttribute
    {
        public ElredorEnumAttribute(ElredorDataColumn column)
            : base(column)
        {
        }

        public ElredorEnumAttribute(string initialValue)
        {
            SetValue(initialValue);
        }

        public string GetValue()
        {
            // An empty string is passed as the fallback for an attribute without a value.
            return (string)GetInternalValue("");
        }

        public void SetValue(string newValue)
        {
            SetInternalValue(newValue, true);
        }

        public override ElredorAttributeType GetAttributeType()
        {
            return ElredorAttributeType.Enumeration;
        }

        public override Type GetValueType()
        {
            return typeof(string);
        }

        public override void Parse(string s)
        {
            SetValue(s);
        }

        /// <summary>
        /// Always succeeds, because any text counts as a valid member name at this level.
        /// </summary>
        public override bool TryParse(string s, out object value)
        {
            value = s;
            return true;
        }

        /// <summary>
        /// The value must not be null, since it is written through ToString.
        /// </summary>
        internal static void WriteValue(BinaryWriter writer, object value)
        {
            writer.Write(value.ToString());
        }
    }
}
