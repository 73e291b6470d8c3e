/*
 * Static helpers that the data grid uses to test values for emptiness and convertibility, split
 * delimited text, pull numbers out of mixed text, and inspect forms, designer components and
 * properties. CanConvertEx screens values that do not implement IConvertible and passes every
 * other value to CanConvert. CanConvert first takes a base answer from CanConvert_Ex for Boolean,
 * DateTime, Empty, DBNull and Object targets, then replaces it with culture-aware TryParse checks
 * for numeric, Char and String targets. StringToArray is the shared splitter behind
 * StringToArrayEx and GetDecimalPlaces. Every method is static and the class keeps no state
 * between calls.
 */
#region Using directives
using System;
using System.Reflection;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml.Serialization;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Data;
using Weltador.Elredor.Windows.Forms.CommonControls;
#endregion

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    class Utilities
    {
        /// <summary>
        /// Null, the zero-length string, DateTime.MinValue and DBNull count as empty; a string of
        /// spaces, a numeric zero or false does not.
        /// </summary>
        internal static bool IsEmpty(object val)
        {
            if (val == null || (val is string && val.ToString().Equals(""))
                || (val is DateTime && ((DateTime)val).Equals(DateTime.MinValue)) || val is DBNull)
            {
                return true;
            }
            return false;
        }

        internal static bool IsByteArray(Type type)
        {
            return typeof(byte[]).IsAssignableFrom(type);
        }

        /// <summary>
        /// Climbs the Owner chain recursively and stops at the first form implementing
        /// IElredorExplorerForm or at a form with no owner. The result is therefore not always an
        /// explorer form: with no explorer in the chain it is the topmost owner, and a null form
        /// comes back as null.
        /// </summary>
        internal static Form FindElredorExplorer(Form form)
        {
            if (!(form is Weltador.Elredor.Explorer.Interfaces.IElredorExplorerForm) && form != null && form.Owner != null)
            {
                form = FindElredorExplorer(form.Owner);
            }
            return form;
        }

        /// <summary>
        /// Returns null rather than an empty array when StringToArray yields no items, for example
        /// for empty text, so callers must test for null before reading Length.
        /// </summary>
        internal static string[] StringToArrayEx(string text, string delimiter)
        {
            ArrayList arrayList = Utilities.StringToArray(text, delimiter);
            string[] result = null;
            if (arrayList.Count > 0)
            {
                result = new string[arrayList.Count];
                for (int i = 0; i < arrayList.Count; i++)
                {
                    result[i] = arrayList[i].ToString();
                }
            }
            return result;
        }

        /// <summary>
        /// Splits text on every occurrence of delimiter and keeps empty pieces. With ',' as the
        /// delimiter, "a,b" gives ["a","b"], "a,,b" gives ["a","","b"], ",a" gives ["","a"] and
        /// "a," gives ["a",""]. Text that ElredorString.IsEmpty rejects at the start gives an empty
        /// list.
        /// </summary>
        internal static ArrayList StringToArray(string text, string delimiter)
        {
            ArrayList arrayList = new ArrayList();
            int delimiterIndex = -1;
            int length = delimiter.Length;
            string remainder = "";
            while (!ElredorString.IsEmpty(text))
            {
                delimiterIndex = text.IndexOf(delimiter);
                if (delimiterIndex < 0)
                {
                    arrayList.Add(text);
                    break;
                }
                arrayList.Add(text.Substring(0, delimiterIndex));
                remainder = text.Substring(delimiterIndex + length);
                // The remainder after the last delimiter is empty, so the loop ends here after
                // adding one empty piece; without this branch the while test would stop on the
                // empty remainder and the trailing empty piece would be lost.
                if (ElredorString.IsEmpty(remainder))
                {
                    delimiterIndex = text.IndexOf(delimiter);
                    if (delimiterIndex > -1)
                    {
                        arrayList.Add("");
                    }
                    break;
                }
                text = remainder;
            }
            return arrayList;
        }

        /// <summary>
        /// Only the Major part of Environment.OSVersion.Version is compared, so any major version
        /// above 4, such as 5, 6 or 10, yields true and minor versions are ignored.
        /// </summary>
        internal static bool IsGreaterThanWindowsXP()
        {
            Version os = Environment.OSVersion.Version;
            return os.Major > 4 && os.Major > 0;
        }

        /// <summary>
        /// Reads each public instance property and writes the same value back through its setter,
        /// which re-runs any setter logic. GetSetMethod() returns only public setters, so
        /// properties without one are skipped. Indexed properties fail GetValue with
        /// TargetParameterCountException and are passed over by the catch. An exception raised
        /// inside a getter or setter arrives as TargetInvocationException, which is not caught and
        /// propagates.
        /// </summary>
        internal static void ResetAllProperties(object obj)
        {
            PropertyInfo[] propInfos = obj.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
            PropertyInfo propInfo = null;
            if (propInfos != null)
            {
                for (int i = 0; i < propInfos.Length; i++)
                {
                    propInfo = propInfos[i];
                    try
                    {
                        if (!(propInfo.GetSetMethod() == null))
                        {
                            propInfo.SetValue(obj, propInfo.GetValue(obj, null), null);
                        }
                    }
                    catch (System.ArgumentException) { }
                    catch (System.Reflection.TargetException) { }
                    catch (System.Reflection.TargetParameterCountException) { }
                    catch (System.MethodAccessException) { }
                }
            }
        }

        /// <summary>
        /// Accepts an optional leading '+' or '-' followed only by characters for which
        /// char.IsNumber is true, which also covers non-ASCII numeric characters. No range check is
        /// made, so "99999999999" passes even though it exceeds int.
        /// </summary>
        internal static bool IsInt(string val)
        {
            if (!ElredorString.IsEmpty(val))
            {
                int firstDigit = ((val[0] == '-' || val[0] == '+') ? 1 : 0);
                for (int i = firstDigit; i < val.Length; i++)
                {
                    if (!char.IsNumber(val[i]))
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unpacks val as 0xRRGGBB with blue in the lowest byte. Example: 1193046 (0x123456) gives
        /// b = 86 with quotient 4660, then g = 52 with quotient 18, then r = 18, so the color is
        /// (18, 52, 86). Bits above the lowest 24 are dropped. A negative val leaves a negative
        /// blue remainder, which Color.FromArgb rejects with ArgumentException.
        /// </summary>
        internal static Color ColorFromInt(int val)
        {
            int r = 0;
            int g = 0;
            int b = 0;
            int res = Math.DivRem(val, 256, out b);
            // Once a quotient reaches zero the higher components stay 0; for example, 200 gives
            // blue 200 with red and green 0.
            if (res > 0)
            {
                res = Math.DivRem(res, 256, out g);
                if (res > 0)
                {
                    res = Math.DivRem(res, 256, out r);
                }
            }
            return Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// Searches only the components of the grid's designer host container. It returns null when
        /// GridIDesignerHost is null or no component matches; when several adapters are present,
        /// the first in Container.Components order wins.
        /// </summary>
        internal static Weltador.Elredor.AccessProvider.Activity.ElredorActivityDataAdapter FindActivityDataAdapter(ElredorDataGrid dataGrid)
        {
            System.ComponentModel.Design.IDesignerHost designer = dataGrid.GridIDesignerHost;
            if (designer != null)
            {
                Weltador.Elredor.AccessProvider.Activity.ElredorActivityDataAdapter adapter = null;
                foreach (System.ComponentModel.IComponent component in designer.Container.Components)
                {
                    if ((adapter = component as Weltador.Elredor.AccessProvider.Activity.ElredorActivityDataAdapter) != null)
                    {
                        return adapter;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Counts the digits after the current culture's decimal separator in the decimal's
        /// current-culture text. Example: 12.345m prints "12.345"; dropping the first character
        /// leaves "2.345", which StringToArray splits into "2" and "345", so 3 is returned.
        /// Trailing zeros kept by the decimal also count, so 1.50m gives 2, and a whole value such
        /// as 7m gives 0.
        /// </summary>
        internal static int GetDecimalPlaces(decimal val)
        {
            string decimalSeparator = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
            string valueText = val.ToString();
            string tail = valueText.Substring(1, valueText.Length - 1);
            ArrayList arrayList = StringToArray(tail, decimalSeparator);
            if (arrayList.Count > 1)
            {
                return ((string)arrayList[1]).Length;
            }
            return 0;
        }

        /// <summary>
        /// Overload for callers that need only the returned flag and the split text, not whether
        /// any number was found.
        /// </summary>
        internal static bool SplitTextToDouble(ref string text, ref double val)
        {
            bool firstSplit = false;
            return Utilities.SplitTextToDouble(ref text, ref val, ref firstSplit);
        }

        /// <summary>
        /// Pulls a number out of mixed text, preferring a number at the end. The parse accepts only
        /// digits and a decimal point in the current culture, with no sign, spaces or thousands
        /// separators. On return val holds the number, text holds what is left, intFound tells
        /// whether any number was found, and the result is true only when the number was at the
        /// end. When nothing parses, text is unchanged and val is 0, because each failed TryParse
        /// overwrites it.
        /// </summary>
        internal static bool SplitTextToDouble(ref string text, ref double val, ref bool intFound)
        {
            bool isEndFound = false;
            string temp = text;
            val = double.NaN;
            intFound = false;
            // The first pass tests ever shorter suffixes: at step i the candidate is text without
            // its first i-1 characters, and steps 0 and 1 both test the whole text. On success the
            // prefix before the suffix is kept. Example: "abc12.5" fails until step 4 parses
            // "12.5", leaving text "abc" and val 12.5; "-5" yields 5 and leaves "-".
            for (int i = 0; i <= text.Length; i++)
            {
                if (double.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, null, out val))
                {
                    intFound = true;
                    isEndFound = true;
                    text = (i > 0 ? text.Remove(i - 1, text.Length - i + 1) : "");
                    break;
                }
                else
                {
                    temp = text.Remove(0, i);
                }
            }
            // The second pass runs only when no suffix parses and tests ever shorter prefixes,
            // keeping the part after the number. Example: "12.5abc" fails until "12.5" parses,
            // leaving text "abc", val 12.5 and intFound true, while the method still returns
            // false.
            if (!isEndFound)
            {
                temp = text;
                for (int i = 0; i <= text.Length; i++)
                {
                    if (double.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, null, out val))
                    {
                        intFound = true;
                        text = text.Remove(0, text.Length - i + 1);
                        break;
                    }
                    else
                    {
                        temp = text.Remove(text.Length - i, i);
                    }
                }
            }
            return isEndFound;
        }

        /// <summary>
        /// TypeCode.Empty and any unlisted code map to null, while TypeCode.DBNull maps to the
        /// DBNull type itself.
        /// </summary>
        internal static Type GetTypeFromTypeCode(TypeCode typeCode)
        {
            switch (typeCode)
            {
                case TypeCode.Boolean:
                    return typeof(bool);
                case TypeCode.Byte:
                    return typeof(byte);
                case TypeCode.Char:
                    return typeof(char);
                case TypeCode.DateTime:
                    return typeof(DateTime);
                case TypeCode.DBNull:
                    return typeof(System.DBNull);
                case TypeCode.Decimal:
                    return typeof(decimal);
                case TypeCode.Double:
                    return typeof(double);
                case TypeCode.Empty:
                    return null;
                case TypeCode.Int16:
                    return typeof(short);
                case TypeCode.Int32:
                    return typeof(int);
                case TypeCode.Int64:
                    return typeof(long);
                case TypeCode.Object:
                    return typeof(object);
                case TypeCode.SByte:
                    return typeof(sbyte);
                case TypeCode.Single:
                    return typeof(float);
                case TypeCode.String:
                    return typeof(string);
                case TypeCode.UInt16:
                    return typeof(UInt16);
                case TypeCode.UInt32:
                    return typeof(UInt32);
                case TypeCode.UInt64:
                    return typeof(UInt64);
                default:
                    return null;
            }
        }

        /// <summary>
        /// DateTime counts as numeric here, so callers that write numbers must exclude it
        /// themselves, as SetDataType does. Byte, SByte and Single are not in the list and return
        /// false.
        /// </summary>
        internal static bool IsNumeric(TypeCode dataType)
        {
            switch (dataType)
            {
                case TypeCode.DateTime:
                case TypeCode.Decimal:
                case TypeCode.Double:
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                case TypeCode.UInt16:
                case TypeCode.UInt32:
                case TypeCode.UInt64:
                    return true;
                default:
                    return false;
            }
        }

        internal static bool CanConvertEx(ElredorDataColumn elredorColumn, TypeCode typeCode, object val, bool isNaNOK)
        {
            // Non-IConvertible values are accepted only as ElredorDataRow for a matching column or an
            // Object target, or when assignable from the column's property type.
            IConvertible convertible = val as IConvertible;
            if (val != null && convertible == null)
            {
                ElredorDataRow dataRow = val as ElredorDataRow;
                if (dataRow != null)
                {
                    if ((elredorColumn != null && elredorColumn.PropertyType == typeof(ElredorDataRow)) || (elredorColumn == null && typeCode == TypeCode.Object))
                    {
                        return true;
                    }
                }
                // Assignability is tested from val's runtime type, so this holds when the column's
                // property type equals val's type, derives from it or implements it.
                return (typeCode == TypeCode.Object && elredorColumn != null && val.GetType().IsAssignableFrom(elredorColumn.PropertyType));
            }
            // Null and IConvertible values go on to CanConvert's per-type checks.
            return CanConvert(elredorColumn, typeCode, val, isNaNOK);
        }

        /// <summary>
        /// Supplies the base answer for Boolean, DateTime, Empty, DBNull and Object targets; every
        /// other type code gives false here and is decided by CanConvert's own switch.
        /// </summary>
        private static bool CanConvert_Ex(ElredorDataColumn elredorColumn, TypeCode typeCode, object val, IConvertible convertible)
        {
            bool canConvert = false;
            switch (typeCode)
            {
                case TypeCode.Boolean:
                    if (val != null)
                    {
                        string sVal = val is string ? val.ToString() : "";
                        // Only a bool, or a string exactly equal to "True" or "False", passes; the
                        // comparison is case-sensitive, so "true" fails.
                        if (val is bool || sVal == bool.TrueString || sVal == bool.FalseString)
                        {
                            canConvert = true;
                        }
                    }
                    break;
                case TypeCode.DateTime:
                    if (val != null)
                    {
                        // DBNull counts as convertible to DateTime; other non-DateTime values pass
                        // only if their text parses as a date in the current culture.
                        if (val is DBNull)
                        {
                            canConvert = true;
                        }
                        else
                        {
                            if (!(val is DateTime))
                            {
                                canConvert = DateTime.TryParse(val.ToString(), System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out DateTime dateTime);
                            }
                            else
                            {
                                canConvert = true;
                            }
                        }
                    }
                    break;
                case TypeCode.Empty:
                case TypeCode.DBNull:
                    // Only null or an empty string passes; a DBNull value itself does not, since
                    // it is neither null nor a string.
                    if (val == null || (val is string && ElredorString.IsEmpty(val.ToString())))
                        canConvert = true;
                    break;
                case TypeCode.Object:
                    // For an Object target, a data row passes for a data-row column, and any other
                    // non-empty value must pass the assignability test against the column's
                    // property type. With no column, or with a value that IsEmpty accepts, the
                    // answer is true.
                    if (elredorColumn != null && elredorColumn.PropertyType == typeof(ElredorDataRow) && val is ElredorDataRow)
                    {
                        canConvert = true;
                    }
                    else if (elredorColumn != null && !Utilities.IsEmpty(val))
                    {
                        canConvert = val.GetType().IsAssignableFrom(elredorColumn.PropertyType);
                    }
                    else
                    {
                        canConvert = true;
                    }
                    break;
            }
            return canConvert;
        }

        /// <summary>
        /// Parsing checks use this to reject arbitrary reference objects whose ToString text might
        /// otherwise parse.
        /// </summary>
        internal static bool IsValueType(object val)
        {
            return val is ValueType || val is string;
        }

        /// <summary>
        /// Non-IConvertible values are rejected at once unless the target is Object. The base
        /// answer from CanConvert_Ex is computed first, but every case of the switch returns its
        /// own result, so that answer decides only Boolean, DateTime, Empty, DBNull and Object
        /// targets. Integer targets use NumberStyles.Integer, which allows white space and a sign
        /// but no decimal point or separators. So a double 3.0 prints "3" and passes for Int32, 3.5
        /// fails, and 256 fails for Byte by range.
        /// </summary>
        internal static bool CanConvert(ElredorDataColumn elredorColumn, TypeCode typeCode, object val, bool isNaNOK)
        {
            IConvertible convertible = val as IConvertible;
            if (val != null && convertible == null && typeCode != TypeCode.Object)
            {
                return false;
            }

            bool canConvert = CanConvert_Ex(elredorColumn, typeCode, val, convertible);
            switch (typeCode)
            {
                case TypeCode.Double:
                    string str = (val != null ? val.ToString() : "");
                    // With isNaNOK the literal text "NaN" is accepted before any type test, so
                    // even the string "NaN" passes. Otherwise the value must be a value type or
                    // string whose current-culture text parses under NumberStyles.Any.
                    if (isNaNOK && str.Equals("NaN"))
                    {
                        return true;
                    }
                    if (val == null || !Utilities.IsValueType(val))
                    {
                        return false;
                    }
                    double temp = double.NaN;
                    return double.TryParse(str, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out temp);
                case TypeCode.Char:
                    // Any non-null value whose text is exactly one character passes, for example
                    // 'x', "7" or the integer 5.
                    return (val != null && val.ToString().Length == 1);
                case TypeCode.String:
                    return (val != null);
                case TypeCode.Byte:
                    if (val == null || !Utilities.IsValueType(val))
                    {
                        return false;
                    }
                    return byte.TryParse(val.ToString(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.CurrentCulture, out byte byteVal);
                case TypeCode.Decimal:
                    if (val == null || !Utilities.IsValueType(val))
                    {
                        return false;
                    }
                    // NumberStyles.Number does not allow an exponent, so a double such as 1e20,
                    // whose text is "1E+20", fails the Decimal check.
                    return decimal.TryParse(val.ToString(), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture, out decimal dVal);
                case TypeCode.Int16:
                    if (val == null || !Utilities.IsValueType(val))
                    {
                        return false;
                    }
                    return short.TryParse(val.ToString(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.CurrentCulture, out short sVal);
                case TypeCode.Int32:
                    if (val == null || !Utilities.IsValueType(val))
                    {
                        return false;
                    }
                    return int.TryParse(val.ToString(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.CurrentCulture, out int iVal);
                case TypeCode.Int64:
                    if (val == null || !Utilities.IsValueType(val))
                    {
                        return false;
                    }
                    return long.TryParse(val.ToString(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.CurrentCulture, out long lVal);
                case TypeCode.SByte:
                    if (val == null || !Utilities.IsValueType(val))
                    {
                        return false;
                    }
                    return sbyte.TryParse(val.ToString(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.CurrentCulture, out sbyte sByteVal);
                case TypeCode.Single:
                    if (val == null || !Utilities.IsValueType(val))
                    {
                        return false;
                    }
                    // Single allows a sign, decimal point, thousands separators, exponent and
                    // surrounding white space, but not the currency symbols or parentheses that
                    // NumberStyles.Any allows for Double.
                    return float.TryParse(val.ToString(), System.Globalization.NumberStyles.AllowLeadingWhite |
                    System.Globalization.NumberStyles.AllowTrailingWhite | System.Globalization.NumberStyles.AllowLeadingSign |
                    System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowThousands |
                    System.Globalization.NumberStyles.AllowExponent, System.Globalization.CultureInfo.CurrentCulture, out float fVal);
                case TypeCode.UInt16:
                    if (val == null || !Utilities.IsValueType(val))
                    {
                        return false;
                    }
                    return ushort.TryParse(val.ToString(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.CurrentCulture, out ushort usVal);
                case TypeCode.UInt32:
                    if (val == null || !Utilities.IsValueType(val))
                    {
                        return false;
                    }
                    return uint.TryParse(val.ToString(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.CurrentCulture, out uint uiVal);
                case TypeCode.UInt64:
                    if (val == null || !Utilities.IsValueType(val))
                    {
                        return false;
                    }
                    return ulong.TryParse(val.ToString(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.CurrentCulture, out ulong ulVal);
            }
            return canConvert;
        }

        /// <summary>
        /// Matches an enum member name exactly and case-sensitively, for example "red" does not
        /// match a member named "Red". The index found in GetNames is used in GetValues, which
        /// lists values in the same order. Returns the boxed enum value, or null when no name
        /// matches.
        /// </summary>
        internal static object ConvertToEnum(Type type, string val)
        {
            string[] arrNames = System.Enum.GetNames(type);
            Array arrVals = System.Enum.GetValues(type);
            for (int i = 0; i < arrNames.Length; i++)
            {
                if (arrNames[i].Equals(val))
                {
                    return arrVals.GetValue(i);
                }
            }
            return null;
        }

        internal static double ConvertToDouble(string str)
        {
            // Empty or unparsable text yields NaN; TryParse sets the value to 0 on failure, so NaN
            // is restored in that case.
            double val = double.NaN;
            if (!ElredorString.IsEmpty(str))
            {
                // NumberStyles.Any lets thousands separators, currency symbols, exponents and
                // parentheses through, so in an en-US culture "(1,234.5)" gives -1234.5.
                if (!double.TryParse(str, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out val))
                {
                    val = double.NaN;
                }
            }
            return val;
        }

        /// <summary>
        /// Null or empty text fails TryParse and returns false; the parsed number is discarded.
        /// </summary>
        internal static bool CanConvertToDouble(string str)
        {
            double val = double.NaN;
            return double.TryParse(str, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out val);
        }

        /// <summary>
        /// The value's ToString text is tested, so a bool prints "True" and fails, and DBNull
        /// prints an empty string and fails.
        /// </summary>
        internal static bool CanConvertToDouble(object val)
        {
            if (val == null)
            {
                return false;
            }
            double dVal = double.NaN;
            return double.TryParse(val.ToString(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out dVal);
        }

        internal static Cursor LoadCursor(string path)
        {
            try
            {
                // The path names a resource next to the ElredorDataGrid type, and any load failure
                // returns null.
                return new Cursor(typeof(ElredorDataGrid), path);
            }
            catch
            {
                return null;
            }
        }
    }
}
