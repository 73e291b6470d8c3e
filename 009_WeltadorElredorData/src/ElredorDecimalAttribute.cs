using System;
using System.IO;
using System.Globalization;
using Weltador.Elredor.Core;
using Weltador.Elredor.Buffer;

namespace Weltador.Elredor.Data
{
    /// <summary>
    /// An attribute value holder for Decimal types.
    /// </summary>
    public class ElredorDecimalAttribute : ElredorAttribute
    {
        /// <summary>
        /// The invariant format has no group separator, uses '.' as the decimal point and a leading
        /// '-' for negatives, and shows 30 decimal digits. It is used for buffer output and for
        /// parsing.
        /// </summary>
        static NumberFormatInfo nfi;
        static bool useDecimalPrecisionOverflowFallback = false;

        /// <summary>
        /// These are the decimals of largest magnitude with scale 0, about ±7.9e28. They stand in
        /// for values that overflow decimal when the fallback setting is on.
        /// </summary>
        static decimal maxValueIndicator = new decimal(-1, -1, -1, false, 0);
        static decimal minValueIndicator = new decimal(-1, -1, -1, true, 0);

        static ElredorDecimalAttribute()
        {
            useDecimalPrecisionOverflowFallback = ElredorSettingsReader.GetBoolValue("useDecimalPrecisionOverflowFallback");
            nfi = new NumberFormatInfo();
            nfi.NumberNegativePattern = 1;
            nfi.NumberGroupSeparator = "";
            nfi.NumberDecimalSeparator = ".";
            nfi.NumberDecimalDigits = 30;
        }

        /// <summary>
        /// Initializes the attribute to a NO_VALUE_MARKER condition.
        /// </summary>
        public ElredorDecimalAttribute()
        {
        }

        /// <summary>
        /// Initializes the attribute to the supplied value
        /// </summary>
        /// <param name="initialValue">The initial value of this attribute.</param>
        public ElredorDecimalAttribute(decimal initialValue)
        {
            SetValue(initialValue);
        }

        /// <summary>
        /// Gets the current value of the attribute as a decimal.
        /// If attribute has NO_VALUE_MARKER, then specified defaultValue is returned.
        /// </summary>
        /// <returns>Returns the current value of the attribute</returns>
        public decimal GetValue(decimal defaultValue)
        {
            // An invalid stored value returns the default, while a count value comes back as a
            // long and fails the decimal cast.
            return (decimal)GetInternalValue(defaultValue);
        }

        /// <summary>
        /// Sets the current value of the attribute as a ElredorDecimal attribute.
        /// </summary>
        /// <param name="newValue">The new decimal value of this attribute.</param>
        public void SetValue(decimal newValue)
        {
            SetInternalValue(newValue, true);
        }

        /// <summary>
        /// Returns ElredorAttributeType.Decimal
        /// </summary>
        /// <returns>ElredorAttributeType.Decimal</returns>
        public override ElredorAttributeType GetAttributeType()
        {
            return ElredorAttributeType.Decimal;
        }

        /// <summary>
        /// To support strongly typed tables
        /// </summary>
        /// <returns>typeof(decimal)</returns>
        public override Type GetValueType()
        {
            return typeof(decimal);
        }

        internal static void WriteValue(BinaryWriter writer, object value)
        {
            writer.Write(((decimal)value).ToString(nfi));
        }

        private static decimal ParseValue(string s)
        {
            decimal result;
            // Parsing is tried without throwing first. If that fails, the parse is repeated with
            // decimal.Parse so that the caller gets the framework's exception and message.
            if (!TryParseValue(s, out result))
            {
                // valueto be really big and got exception, must throw exception
                result = decimal.Parse(s, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite
                    | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign
                    | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands
                    | NumberStyles.AllowExponent, nfi);
            }
            return result;
        }

        private static bool TryParseValue(string s, out decimal result)
        {
            bool returnValue = true;
            if (!decimal.TryParse(s, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite
                    | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign
                    | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands
                    | NumberStyles.AllowExponent, nfi, out result))
            {
                double dValue;
                if (double.TryParse(s, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite
                    | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign
                    | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands
                    | NumberStyles.AllowExponent, nfi, out dValue))
                {
                    // A value parsed as double but not as decimal is one that is either too
                    // precise or too large for decimal. Magnitudes up to 1e-28 become 0; for
                    // example "1e-30" reads as 0.
                    if (dValue <= 1e-28 && dValue >= -1e-28)
                    {
                        result = new decimal(0); // too small to be expressed as decimal
                    }
                    else if (useDecimalPrecisionOverflowFallback)
                    {
                        // When the fallback is on, overflow is clamped to the min or max indicator
                        // depending on sign. For example "1e40" becomes maxValueIndicator.
                        if (dValue < (double)decimal.MinValue)
                        {
                            result = minValueIndicator;
                        }
                        else
                        {
                            result = maxValueIndicator;
                        }
                    }
                    else
                    {
                        returnValue = false;
                    }
                }
                else
                {
                    returnValue = false; // not double value
                }

            }
            return returnValue;
        }

        internal static void ReadValue(ElredorTokenReader tr, ElredorDataColumn column, ref object value)
        {
            try
            {
                // Every parse failure is rethrown naming the column. Only the message is kept,
                // without the inner exception.
                value = ParseValue(tr.GetToken());
            }
            catch (Exception e)
            {
                throw new ElredorSystemException("Error in Column " + column.Name + "\n" + e.Message);
            }
        }

        /// <summary>
        /// Parses a string that holds a formatted attribute value 
        /// and sets this attribute value (as when you call setXXX(unformatted_value)).
        /// </summary>
        /// <param name="s">the formatted numeric value to be parsed</param>
        public override void Parse(string s)
        {
            SetValue(ParseValue(s));
        }

        /// <summary>
        /// Parses a string that holds a formatted attribute value.
        /// Returns a value indicating if successful or not.
        /// </summary>
        /// <param name="s">the formatted value to be parsed</param>
        /// <param name="value">the value that was parsed</param>
        /// <returns>true if parse succeeded</returns>
        public override bool TryParse(string s, out object value)
        {
            decimal temp;
            bool result = TryParseValue(s, out temp);
            // On failure the out value is still set, to the decimal default of 0.
            value = temp;
            return result;
        }

        /// <summary>
        /// Returns the value
        /// </summary>
        /// <param name="attr">attribute object to be compared to this attribute instance</param>
        /// <returns>Integer value indicating order of the two attributes</returns>
        public override int CompareTo(ElredorAttribute attr)
        {
            if (this == attr)
            {
                return 0;
            }
            else if (attr is ElredorDecimalAttribute)
            {
                // Null sorts after everything, and attributes of other types return 1. When this
                // attribute is null and attr is not, the result is also 1.
                if (this.IsNull && attr.IsNull)
                {
                    return 0;
                }
                else if (!this.IsNull && attr.IsNull)
                {
                    return -1;
                }
                else if (!this.IsNull)
                {
                    return this.GetValue(decimal.MinValue).CompareTo(((ElredorDecimalAttribute)attr).GetValue(decimal.MinValue));
                }
            }
            return 1;
        }

        public override string ToString()
        {
            // ToString uses the invariant buffer format, while Format uses the current culture, so
            // the two can differ, for example "1.5" against "1,5".
            return Format(nfi);
        }

        /// <summary>
        /// Returns the value formatted using the CurrentCulture's NumberFormatInfo.
        /// </summary>
        /// <returns></returns>
        public override string Format()
        {
            return Format(CultureInfo.CurrentCulture.NumberFormat);
        }

        private string Format(IFormatProvider provider)
        {
            if (IsNull)
                return "";

            return GetValue(0).ToString(provider);
        }

    }
}
