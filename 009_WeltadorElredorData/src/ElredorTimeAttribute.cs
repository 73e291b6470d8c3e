/*
 * Stores a time of day as a DateTime whose date part is DateTime.MinValue, with "HH.mm.ss" as its
 * text form. Parse, TryParse and ToString convert between text and value. The static WriteValue
 * and ReadValue move values through a BinaryWriter and the token reader, and tokens containing %
 * or # are kept as raw strings.
 */
using System;
using System.Globalization;
using System.IO;
using Weltador.Elredor.Buffer;

namespace Weltador.Elredor.Data
{
    public class ElredorTimeAttribute : ElredorTimeStampAttribute
    {
        private const string TimeFormat = "HH.mm.ss";

        public ElredorTimeAttribute()
        {
        }

        public ElredorTimeAttribute(DateTime initialValue)
        {
            SetValue(initialValue);
        }

        public override ElredorAttributeType GetAttributeType()
        {
            return ElredorAttributeType.Time;
        }

        /// <summary>
        /// Reads two digits at positions 0, 3 and 6 without checking the separators, so "14.30.05"
        /// and "14:30:05" both become 14:30:05 on 0001-01-01; empty text clears the value.
        /// </summary>
        public override void Parse(string s)
        {
            if (ElredorString.IsEmpty(s))
            {
                SetInternalValue(null, true);
                return;
            }

            SetValue(new DateTime(DateTime.MinValue.Year, DateTime.MinValue.Month, DateTime.MinValue.Day,
                                  int.Parse(s.Substring(0, 2)), int.Parse(s.Substring(3, 2)), int.Parse(s.Substring(6, 2))));
        }

        /// <summary>
        /// Unlike Parse, this needs the exact invariant "HH.mm.ss" pattern; on failure it returns
        /// false and value holds default(DateTime), and empty text succeeds with null.
        /// </summary>
        public override bool TryParse(string s, out object value)
        {
            if (ElredorString.IsEmpty(s))
            {
                value = null;
                return true;
            }

            DateTime val;
            bool parsed = DateTime.TryParseExact(s, TimeFormat, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out val);

            value = val;

            return parsed;
        }

        public override string ToString()
        {
            object val = GetInternalValue(null);
            if (val != null)
                return ((DateTime) val).ToString(TimeFormat);
            return string.Empty;
        }

        public override string Format()
        {
            return Format(false, true);
        }

        /// <summary>
        /// A DateTime is written as "HH.mm.ss" text, and anything else, such as a pattern string
        /// kept by ReadValue, is written through its ToString.
        /// </summary>
        internal static void WriteValue(BinaryWriter writer, object value)
        {
            if (value is DateTime)
            {
                writer.Write((((DateTime) value).ToString(TimeFormat)));
            }
            else
            {
                writer.Write((value.ToString()));
            }
        }

        internal static void ReadValue(ElredorTokenReader tr, ElredorDataColumn column, ref object value)
        {
            var txt = tr.GetToken();
            // Tokens with % or # stay as strings so patterns survive a round trip; other tokens
            // are cut at the same fixed positions as Parse.
            if (txt.Contains("%") || txt.Contains("#"))
                value = txt;
            else
                value = new DateTime(DateTime.MinValue.Year, DateTime.MinValue.Month, DateTime.MinValue.Day,
                                     int.Parse(txt.Substring(0, 2)), int.Parse(txt.Substring(3, 2)), int.Parse(txt.Substring(6, 2)));
        }
    }
}
