/*
 * Date-and-time attribute that uses the invariant "yyyy-MM-dd-HH.mm.ss" text for parsing, for its
 * string form and on the wire, and the current culture's patterns for display. The internal value
 * can be a DateTime, null, or a raw pattern string read from the wire, and each method handles the
 * non-DateTime cases separately. The static WriteValue and ReadValue are used when a buffer is
 * written or read, not through an instance.
 */
using System;
using System.Globalization;
using System.IO;
using Weltador.Elredor.Buffer;

namespace Weltador.Elredor.Data
{
    /// <summary>
    /// Date and time value. On the wire it is written as "yyyy-MM-dd-HH.mm.ss".
    /// </summary>
    public class ElredorTimeStampAttribute : ElredorAttribute
    {
        private const string TimeStampFormat = "yyyy-MM-dd-HH.mm.ss";

        public ElredorTimeStampAttribute()
        {
        }

        public ElredorTimeStampAttribute(DateTime initialValue)
        {
            SetValue(initialValue);
        }

        public DateTime GetValue(DateTime defaultValue)
        {
            return (DateTime)GetInternalValue(defaultValue);
        }

        public void SetValue(DateTime newValue)
        {
            SetInternalValue(newValue, true);
        }

        public override ElredorAttributeType GetAttributeType()
        {
            return ElredorAttributeType.TimeStamp;
        }

        public override Type GetValueType()
        {
            return typeof(DateTime);
        }

        /// <summary>
        /// An empty string clears the value. Text in any other format makes ParseExact throw a
        /// FormatException.
        /// </summary>
        public override void Parse(string s)
        {
            if (ElredorString.IsEmpty(s))
            {
                SetInternalValue(null, true);
                return;
            }
            SetValue(DateTime.ParseExact(s, TimeStampFormat, DateTimeFormatInfo.InvariantInfo));
        }

        /// <summary>
        /// An empty string succeeds with null. On failure value holds the default DateTime and the
        /// method returns false.
        /// </summary>
        public override bool TryParse(string s, out object value)
        {
            if (ElredorString.IsEmpty(s))
            {
                value = null;
                return true;
            }
            DateTime val;
            bool parsed = DateTime.TryParseExact(s, TimeStampFormat, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out val);
            value = val;
            return parsed;
        }

        /// <summary>
        /// The same instance or two nulls compare as 0, and a null here against a set value gives
        /// -1. A set value here is compared with the other side read with MinValue as its fallback,
        /// so a set value against a null usually gives 1. Any attribute that is not a timestamp
        /// sorts after this one (1); date attributes count as timestamps because they derive from
        /// this type.
        /// </summary>
        public override int CompareTo(ElredorAttribute attr)
        {
            if (this == attr)
                return 0;
            if (attr is ElredorTimeStampAttribute)
            {
                if (IsNull && attr.IsNull)
                    return 0;
                if (IsNull)
                    return -1;
                if (!IsNull)
                    return GetValue(DateTime.MinValue).CompareTo(((ElredorTimeStampAttribute)attr).GetValue(DateTime.MinValue));
            }
            return 1;
        }

        /// <summary>
        /// Gives the wire format for dates; a pattern string is returned as it is, and null gives
        /// an empty string.
        /// </summary>
        public override string ToString()
        {
            object val = GetInternalValue(null);
            if (val is DateTime)
                return ((DateTime)val).ToString(TimeStampFormat);
            return val == null ? string.Empty : val.ToString();
        }

        public override string Format()
        {
            return Format(true, true);
        }

        /// <summary>
        /// The value in the client's short date and long time format, with the date part, the time
        /// part or both; empty when there is no value.
        /// </summary>
        protected string Format(bool includeDate, bool includeTime)
        {
            object val = GetInternalValue(null);
            if (!(val is DateTime))
                return val == null ? string.Empty : val.ToString();
            DateTimeFormatInfo dtfi = CultureInfo.CurrentCulture.DateTimeFormat;
            // Both flags set gives the date and the time; only includeDate gives the date only.
            // Every other case, including both flags false, gives the long time pattern.
            string format = includeDate && includeTime ? dtfi.ShortDatePattern + " " + dtfi.LongTimePattern
                : includeDate ? dtfi.ShortDatePattern : dtfi.LongTimePattern;
            return ((DateTime)val).ToString(format);
        }

        /// <summary>
        /// The value must not be null, because the else branch calls ToString on it.
        /// </summary>
        internal static void WriteValue(BinaryWriter writer, object value)
        {
            if (value is DateTime)
                writer.Write(((DateTime)value).ToString(TimeStampFormat));
            else
                // Non-DateTime values, such as query patterns, are written as their plain text.
                writer.Write(value.ToString());
        }

        /// <summary>
        /// The column and the incoming value are not used; the token alone decides the result. A
        /// token without "%" or "#" in any other format makes ParseExact throw a FormatException.
        /// </summary>
        internal static void ReadValue(ElredorTokenReader tr, ElredorDataColumn column, ref object value)
        {
            string txt = tr.GetToken();
            // Query patterns holding "%" or "#" are kept as the raw string.
            if (txt.Contains("%") || txt.Contains("#"))
                value = txt;
            else
                value = DateTime.ParseExact(txt, TimeStampFormat, DateTimeFormatInfo.InvariantInfo);
        }
    }
}
