/*
 * Converts enum types between stored names, enum values and display texts, all read from custom
 * attributes on the enum type. Display texts are looked up in satellite resources for the current
 * UI culture, the first time a type is asked for, and the result is cached per derived resource
 * name. Each public method reads the attribute arrays, treats the enum's last value as the
 * no-value case that maps to an empty string, checks that the array lengths agree, and then
 * searches by position. It throws ArgumentException when an attribute is absent, the lengths
 * disagree or the input is not found.
 */
using System;
using System.Collections;
using System.Resources;
using System.Threading;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Data.Typed
{
    /// <summary>
    /// Keeps the given array as passed; each subclass exposes it under its own property name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Enum)]
    public abstract class ElredorEnumArrayAttributeBase : Attribute
    {
        private string[] values;

        protected ElredorEnumArrayAttributeBase(string[] values)
        {
            this.values = values;
        }

        protected string[] Values
        {
            get => values;
        }
    }

    /// <summary>
    /// Stored names read by GetNames; they need one entry per enum value in value order, leaving
    /// out the last value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Enum)]
    public sealed class ElredorEnumNamesAttribute : ElredorEnumArrayAttributeBase
    {
        public ElredorEnumNamesAttribute(params string[] names) : base(names)
        {
        }

        public string[] Names
        {
            get => Values;
        }
    }

    /// <summary>
    /// Untranslated display texts; each one also forms the second part of its resource key, and the
    /// count must equal the count of names.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Enum)]
    public sealed class ElredorEnumDisplayValuesAttribute : ElredorEnumArrayAttributeBase
    {
        public ElredorEnumDisplayValuesAttribute(params string[] displayValues) : base(displayValues)
        {
        }

        public string[] DisplayValues
        {
            get => Values;
        }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Enum)]
    public sealed class ElredorEnumTermsAttribute : ElredorEnumArrayAttributeBase
    {
        /// <summary>
        /// Takes a plain array rather than params, so callers pass an explicit array.
        /// </summary>
        public ElredorEnumTermsAttribute(string[] terms) : base(terms)
        {
        }

        public string[] Terms
        {
            get => Values;
        }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Enum)]
    public sealed class ElredorEnumTermUsagesAttribute : ElredorEnumArrayAttributeBase
    {
        public ElredorEnumTermUsagesAttribute(string[] termUsages) : base(termUsages)
        {
        }

        public string[] TermUsages
        {
            get => Values;
        }
    }

    /// <summary>
    /// Maps between three parallel forms of an enumeration: the stored names from
    /// ElredorEnumNamesAttribute, the enum values, and display texts. Index i in each array refers to
    /// the same member, and the enum always has one extra last member standing for "no value".
    /// </summary>
    public sealed class ElredorTypedEnumeration
    {
        /// <summary>
        /// All members are static, so no instance is created.
        /// </summary>
        private ElredorTypedEnumeration()
        {
        }

        /// <summary>
        /// Matches against the possibly translated texts from GetDisplayValues and returns the name
        /// at the same index, for example names {"O","C"} and display texts {"Open","Closed"} give
        /// "Closed" → "C"; both attributes are read before the empty check, so an enum without them
        /// throws even for empty input.
        /// </summary>
        public static string DisplayValueToName(Type enumType, string displayValue)
        {
            string[] names = GetNames(enumType);
            string[] displayValues = GetDisplayValues(enumType);
            if (displayValue.Length == 0)
                return string.Empty;

            if (names.Length != displayValues.Length)
                throw new ArgumentException("Enumeration " + enumType.Name + " is invalid", "enumType");

            for (int i = 0; i < displayValues.Length; i++)
            {
                if (displayValues[i] == displayValue)
                    return names[i];
            }

            throw new ArgumentException("Value " + displayValue + " not found in enumeration " + enumType.Name, "displayValue");
        }

        /// <summary>
        /// An empty name returns the last enum value before the length check; otherwise names
        /// {"A","B"} over values {X, Y, None} map "B" → Y.
        /// </summary>
        public static object NameToEnumValue(Type enumType, string name)
        {
            string[] names = GetNames(enumType);
            // Enum.GetValues orders values by their underlying number, so the position match
            // follows value order, not declaration order.
            Array allValues = Enum.GetValues(enumType);

            if (ElredorString.IsEmpty(name))
            {
                return allValues.GetValue(allValues.Length - 1);
            }

            if (names.Length + 1 != allValues.Length)
                throw new ArgumentException("Enumeration " + enumType.Name + " is invalid", "enumType");

            for (int i = 0; i < names.Length; i++)
            {
                if (names[i] == name)
                    return allValues.GetValue(i);
            }

            throw new ArgumentException("Value " + name + " not found in enumeration " + enumType.Name, "name");
        }

        /// <summary>
        /// The value must be boxed as the enum type itself, because a boxed integer with the same
        /// number does not compare equal to an enum member, and the search then ends in the
        /// not-found exception.
        /// </summary>
        public static string EnumValueToName(Type enumType, object value)
        {
            string[] names = GetNames(enumType);
            Array allValues = Enum.GetValues(enumType);

            if (value.Equals(allValues.GetValue(allValues.Length - 1)))
            {
                return "";
            }

            if (allValues.Length != names.Length + 1)
                throw new ArgumentException("Enumeration " + enumType.Name + " is invalid", "enumType");

            for (int i = 0; i < names.Length; i++)
            {
                if (allValues.GetValue(i).Equals(value))
                    return names[i];
            }

            throw new ArgumentException("Value " + value.ToString() + " not found in enumeration " + enumType.Name, "value");
        }

        /// <summary>
        /// Requires exactly one names attribute declared directly on the type, since inherited
        /// attributes are not searched.
        /// </summary>
        private static string[] GetNames(Type enumType)
        {
            object[] attributes = enumType.GetCustomAttributes(typeof (ElredorEnumNamesAttribute), false);
            if (attributes.Length == 1)
                return ((ElredorEnumNamesAttribute) attributes[0]).Names;

            throw new ArgumentException("Enumeration " + enumType.Name + " not complete", "enumType");
        }

        /// <summary>
        /// Keyed by the derived resource name only; it holds no culture, and it is shared by all
        /// callers.
        /// </summary>
        private static Hashtable translateCache = new Hashtable();

        /// <summary>
        /// Cuts the suffix to form the resource prefix: "StatusEnumeration" and
        /// "StatusEnumerationAttribute" both give "Status", removing 11 or 20 characters.
        /// </summary>
        public static string[] GetDisplayValues(Type enumType)
        {
            string resName = string.Empty;
            if (enumType.Name.EndsWith("EnumerationAttribute"))
                resName = enumType.Name.Substring(0, enumType.Name.Length - 20);
            else if (enumType.Name.EndsWith("Enumeration"))
                resName = enumType.Name.Substring(0, enumType.Name.Length - 11);

            // A cached hit hands back the same array instance to every caller.
            if (translateCache.ContainsKey(resName))
                return (string[]) translateCache[resName];

            string[] nonTranslatedValues = GetNonTranslatedDisplayValues(enumType);

            // Keys take the form prefix + "." + untranslated text, for example "Status.Open"; a
            // missing or empty entry keeps the untranslated text.
            ResourceManager rm = ElredorTranslationUtilities.GetPropertiesResourcesFromSatelliteAssembly("Weltador.Elredor.Enumerations", null, Thread.CurrentThread.CurrentUICulture);
            if (rm != null)
            {
                for (int i = 0; i < nonTranslatedValues.Length; i++)
                {
                    try
                    {
                        string s = rm.GetString(resName + "." + nonTranslatedValues[i]);
                        if (!string.IsNullOrEmpty(s))
                        {
                            nonTranslatedValues[i] = s;
                        }
                    }
                    catch (MissingManifestResourceException)
                    {
                    }
                }

                // The array is cached only when a resource manager was found, so without one the
                // attributes are read again on every call.
                translateCache.Add(resName, nonTranslatedValues);
            }

            return nonTranslatedValues;
        }

        private static string[] GetNonTranslatedDisplayValues(Type enumType)
        {
            object[] attributes = enumType.GetCustomAttributes(typeof (ElredorEnumDisplayValuesAttribute), false);
            if (attributes.Length == 1)
            {
                return ((ElredorEnumDisplayValuesAttribute) attributes[0]).DisplayValues;
            }
            throw new ArgumentException("Enumeration " + enumType.Name + " not complete", "enumType");
        }

        /// <summary>
        /// Mirrors EnumValueToName but returns the display text at the matched position, which is
        /// translated where a resource entry exists.
        /// </summary>
        public static string EnumValueToDisplayValue(Type enumType, object value)
        {
            Array allValues = Enum.GetValues(enumType);
            string[] displayValues = GetDisplayValues(enumType);

            if (value.Equals(allValues.GetValue(allValues.Length - 1)))
            {
                return "";
            }

            if (allValues.Length != displayValues.Length + 1)
                throw new ArgumentException("Enumeration " + enumType.Name + " is invalid", "enumType");

            for (int i = 0; i < displayValues.Length; i++)
            {
                if (allValues.GetValue(i).Equals(value))
                    return displayValues[i];
            }

            throw new ArgumentException("Value " + value.ToString() + " not found in enumeration " + enumType.Name, "value");
        }

        /// <summary>
        /// An empty name gives an empty string, but only after both attribute arrays are read and
        /// possibly translated.
        /// </summary>
        public static string NameToDisplayValue(Type enumType, string name)
        {
            string[] names = GetNames(enumType);
            string[] displayValues = GetDisplayValues(enumType);
            if (name.Length == 0)
                return string.Empty;

            if (displayValues.Length != names.Length)
                throw new ArgumentException("Enumeration " + enumType.Name + " is invalid", "enumType");

            for (int i = 0; i < names.Length; i++)
            {
                if (names[i] == name)
                    return displayValues[i];
            }

            throw new ArgumentException("Value " + name + " not found in enumeration " + enumType.Name, "name");
        }
    }
}
