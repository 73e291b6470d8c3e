/*
 * Date-only variant of the timestamp attribute. It keeps the base storage and comparison but uses
 * "yyyy-MM-dd" for parsing, for its string form and on the wire, and shows only the date part when
 * displayed. Its static WriteValue and ReadValue hide the base versions with new, so the date
 * format applies only when the code calls them through this type.
 */
using System;
using System.Globalization;
using System.IO;
using Weltador.Elredor.Buffer;

namespace Weltador.Elredor.Data
{
    /// <summary>
    /// Date value without a time part. On the wire it is written as "yyyy-MM-dd".
    /// </summary>
    public class ElredorDateAttribute : ElredorTimeStampAttribute
    {
        private const string DateFormat = "yyyy-MM-dd";

        public ElredorDateAttribute()
        {
        }

        /// <summary>
        /// The time part is dropped here through DateTime.Date, and Parse likewise yields midnight
        /// because the format holds no time.
        /// </summary>
        public ElredorDateAttribute(DateTime initialValue)
        {
            SetValue(initialValue.Date);
        }

        public override ElredorAttributeType GetAttributeType()
        {
            return ElredorAttributeType.Date;
        }

        /// <summary>
        /// An empty string clears the value. Any text not exactly in the date format makes
        /// ParseExact throw a FormatException.
        /// </summary>
        public override void Parse(string s)
        {
            if (ElredorString.IsEmpty(s))
            {
                SetInternalValue(null, true);
                return;
            }
            SetValue(DateTime.ParseExact(s, DateFormat, DateTimeFormatInfo.InvariantInfo));
        }

        /// <summary>
        /// An empty string succeeds with a null value. On failure the method returns false and
        /// value holds the default DateTime.
        /// </summary>
        public override bool TryParse(string s, out object value)
        {
            if (ElredorString.IsEmpty(s))
            {
                value = null;
                return true;
            }
            DateTime val;
            bool parsed = DateTime.TryParseExact(s, DateFormat, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out val);
            value = val;
            return parsed;
        }

        /// <summary>
        /// A value that is not a DateTime, such as a pattern string read from the wire, is returned
        /// as its own text.
        /// </summary>
        public override string ToString()
        {
            object val = GetInternalValue(null);
            if (val is DateTime)
                return ((DateTime)val).ToString(DateFormat);
            return val == null ? string.Empty : val.ToString();
        }

        public override string Format()
        {
            return Format(true, false);
        }

        /// <summary>
        /// The date in the client's short date format; empty when there is no date value.
        /// </summary>
        public string ToStringClientSysFormat()
        {
            // Unlike Format, a non-date value such as a pattern gives an empty string here rather
            // than its text.
            object val = GetInternalValue(null);
            return val is DateTime ? ((DateTime)val).ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern) : string.Empty;
        }

        /// <summary>
        /// The value must not be null, because non-date values are written through ToString.
        /// </summary>
        internal static new void WriteValue(BinaryWriter writer, object value)
        {
            if (value is DateTime)
                writer.Write(((DateTime)value).ToString(DateFormat));
            else
                writer.Write(value.ToString());
        }

        /// <summary>
        /// Tokens containing "%" or "#" are kept as raw pattern strings. Any other token must match
        /// the date format exactly, or ParseExact throws a FormatException.
        /// </summary>
        internal static new void ReadValue(ElredorTokenReader tr, ElredorDataColumn column, ref object value)
        {
            string txt = tr.GetToken();
            if (txt.Contains("%") || txt.Contains("#"))
                value = txt;
            else
                value = DateTime.ParseExact(txt, DateFormat, DateTimeFormatInfo.InvariantInfo);
        }
    }
}
