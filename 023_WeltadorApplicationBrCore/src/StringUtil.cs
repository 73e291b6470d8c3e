/*
 * Static helpers that trim characters from the ends of a string in place through ref parameters,
 * and that turn values and dates into text in fixed, culture-independent formats.
 */
using System;
using System.Globalization;
using System.Text;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Util;

namespace Weltador.Application.Br.Core
{
    public class StringUtil
    {
        /// <summary>
        /// Read once when the class is first used, so a later change of the current culture does
        /// not change it.
        /// </summary>
        public static string ReportExpandListSep = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
        public static string AnyValue = "-%-";
        public static String PrintAreaSheetNameSeparator = "!"; 

        /// <summary>
        /// Strips leading characters while each one appears anywhere in removeList; for example,
        /// '--a-' with '-' becomes 'a-'. Null text throws.
        /// </summary>
        public static void RemoveLeading(ref string text, string removeList)
        {
            while (true)
            {
                if (text.Length == 0)
                {
                    return;
                }

                if (removeList.IndexOf(text[0]) == -1)
                {
                    return;
                }

                text = text.Substring(1);
            }
        }

        /// <summary>
        /// Removes leading whitespace. Null or all-whitespace text becomes the empty string, never
        /// null.
        /// </summary>
        public static void RemoveLeading(ref string text)
        {
            if (text != null)
            {
                for (int i = 0; i < text.Length; i++)
                {
                    if (!Char.IsWhiteSpace(text[i]))
                    {
                        text = text.Substring(i, text.Length - i);
                        return;
                    }
                }
            }
            text = "";
        }

        /// <summary>
        /// Mirror of the leading version, working from the right: '-a--' with '-' becomes '-a'.
        /// </summary>
        public static void RemoveTailing(ref string text, string removeList)
        {
            while (true)
            {
                if (text.Length == 0)
                {
                    return;
                }

                if (removeList.IndexOf(text[text.Length - 1]) == -1)
                {
                    return;
                }

                text = text.Substring(0, text.Length - 1);
            }
        }

        /// <summary>
        /// Removes trailing whitespace by finding the last non-whitespace character. Null or
        /// all-whitespace text becomes the empty string.
        /// </summary>
        public static void RemoveTailing(ref string text)
        {
            if (text != null)
            {
                for (int i = text.Length - 1; i >= 0; i--)
                {
                    if (!Char.IsWhiteSpace(text[i]))
                    {
                        text = text.Substring(0, i + 1);
                        return;
                    }
                }
            }
            text = "";
        }

        /// <summary>
        /// Null gives the empty string. Dates held as OLE Automation doubles become invariant
        /// 'yyyy-MM-dd HH:mm:ss' text, with the fraction of the day as the time; other date values
        /// use their own ToString. Numbers use the invariant culture, so 1234.5 gives '1234.5' even
        /// where the culture uses a comma. A boxed number that is neither string, int nor double
        /// throws InvalidCastException. Types other than date, number and string throw
        /// ReportException.
        /// </summary>
        public static string ValueToString(object value, Datatype type)
        {
            if (value == null)
            {
                return "";
            }
            switch (type)
            {
                case Datatype.TypeDate:
                    if (value is double)
                    {
                        return System.DateTime.FromOADate((double)value).ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        return value.ToString();
                    }

                case Datatype.TypeNumber:
                    if (value is string)
                    {
                        return value.ToString();
                    }
                    else if (value is int)
                    {
                        return ((int)value).ToString(CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        return ((double)value).ToString(CultureInfo.InvariantCulture);
                    }
                case Datatype.TypeString:
                    return value.ToString();
                default:
                    throw new ReportException(Translations.Instance.MSGREPORTCTLRTYPENOTIMPL);
            }
        }

        /// <summary>
        /// Builds 'year-MM-dd HH:mm:ss' by hand, zero-padding every part except the year, which is
        /// written with as many digits as it has.
        /// </summary>
        public static string DateToString(DateTime date)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(date.Year);
            sb.Append("-");
            if (date.Month < 10)
                sb.Append("0");
            sb.Append(date.Month);
            sb.Append("-");
            if (date.Day < 10)
                sb.Append("0");
            sb.Append(date.Day);
            sb.Append(" ");
            if (date.Hour < 10)
                sb.Append("0");
            sb.Append(date.Hour);
            sb.Append(":");
            if (date.Minute < 10)
                sb.Append("0");
            sb.Append(date.Minute);
            sb.Append(":");
            if (date.Second < 10)
                sb.Append("0");
            sb.Append(date.Second);
            return sb.ToString();
        }
    }
}
