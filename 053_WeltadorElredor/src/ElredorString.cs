/*
 * Static string helpers: emptiness tests that accept null, case-insensitive ordinal equality,
 * extraction of the text between paired start and end tags, and an order-preserving union of two
 * string collections without duplicates. The private constructor leaves the class as a holder of
 * static methods only.
 */
using System;
using System.Collections.Specialized;

namespace Weltador.Elredor
{
    /// <summary>
    /// Simple utility class for dealing with strings.
    /// Do not use methods of this class for null reference checking.
    /// No checks for null argumnets are done on the methods in this class.
    /// </summary>
    public sealed class ElredorString
    {
        /// <summary>
        /// Private construct so that the class cannot be instantiated.
        /// </summary>
        private ElredorString()
        {
        }

        /// <summary>
        /// Is used to check if a string is empty. <br/>
        /// This methods returns true if the string is null or
        /// if the string has length 0, otherwise false.
        /// </summary>
        /// <param name="value">the string to check for null or Empty</param>
        /// <returns>true if the string is null or has the length 0, otherwise false</returns>
        /// <remarks>Do not use this methods for null reference checking</remarks>
        public static bool IsEmpty(string value)
        {
            // The || short-circuits, so Length is never read on null. IsEmpty and HasValue are
            // exact opposites for every input.
            return value == null || value.Length == 0;
        }

        /// <summary>
        /// Is used to check if a string has a value.<br/>
        /// This methods returns true if the specified string has length more than zero,
        /// otherwise false.
        /// </summary>
        /// <param name="value">The string to check for length more than zero.</param>
        /// <returns>true if the string length is more than zero, false if the string
        /// has zero length or is null</returns>
        public static bool HasValue(string value)
        {
            // Whitespace counts as a value; for example, " " returns true.
            return value != null && value.Length > 0;
        }

        /// <summary>
        /// Compares two strings with ordinal comparison, while ignoring letter-case.<br/>
        /// The method returns true if first and second are equal, otherwise false.
        /// </summary>
        /// <param name="first">The first string to compare.</param>
        /// <param name="second">The second string to compare.</param>
        /// <returns>true if first and second are equal, otherwise false</returns>
        public static bool EqualsIgnoreCase(string first, string second)
        {
            // Compare orders null before any string, so two nulls are equal and null never equals
            // "".
            return string.Compare(first, second, StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Splits a string based on a start tag and end tag and returns each found
        /// instance in a string collection.<br/>
        /// Given input string value containing a tag is <code>The <name>John</name> has <name>Peter</name> as a child.</code>
        /// The value for startTag and endTag would be "<name>" and "</name>".
        /// The resulting collection would be:<br/>
        /// <code><item>John</item>
        /// <item>Peter</item></code>
        /// This method uses the string method IndexOf(string, int) for parsing.
        /// </summary>
        /// <param name="value">the value to parse</param> 
        /// <param name="startTag">The start tag which indicates where the string to be matched starts</param>
        /// <param name="endTag">The end tag which indicates where the string to be matched end</param>
        /// <returns>A StringCollection of all the matched strings, can be empty</returns>
        /// <exception cref="ArgumentException">If either startTag or endTag is null or if
        /// startTag and endTag is the same</exception>
        public static StringCollection Split(string value, string startTag, string endTag)
        {
            string foundString = string.Empty;
            StringCollection resultCollection = new StringCollection();
            int currentPos = 0;
            int endPos = 0;
            // Equal tags are refused because the end-tag search would then find the next start tag
            // and pair items wrongly.
            if (startTag.Equals(endTag))
            {
                throw new ArgumentException("startTag and endTag cannot be the same");
            }

            // Each pass finds the next start tag at or after currentPos and then the first end tag
            // after it. The loop stops when either search fails, so a trailing start tag with no
            // end tag is ignored.
            while ((currentPos = value.IndexOf(startTag, currentPos)) > -1 && (endPos = value.IndexOf(endTag, currentPos + startTag.Length)) > -1)
            {
                // Takes the text between the tags. For example, with "a<t>x</t>b<t>y</t>" and tags
                // "<t>" and "</t>", the first pass has currentPos 1 and endPos 5 and takes
                // Substring(4, 1) = "x".
                foundString = value.Substring(currentPos + startTag.Length, endPos - (currentPos + startTag.Length));
                // A start tag inside the captured text means the tags are nested or unbalanced, as
                // in "<t>a<t>b</t>", and the whole call fails instead of returning a partial
                // result.
                if ((foundString.IndexOf(startTag) > -1) || (foundString.IndexOf(endTag) > -1))
                {
                    throw new ArgumentException("string format is invalid", "value");
                }

                resultCollection.Add(foundString);
                // Resumes just after the end tag; in the example this gives position 9, and the
                // next pass takes "y" from position 13.
                currentPos = endPos + endTag.Length;
            }

            return resultCollection;
        }

        /// <summary>
        /// This method merges two string collection into one.
        /// </summary>
        /// <param name="str1">The first collection</param>
        /// <param name="str2">The second collection</param>
        /// <returns>A collection holding the distinct strings of both collections</returns>
        /// <exception cref="ArgumentNullException">Exception is thrown when one of the collections id null</exception>
        public static StringCollection Merge(StringCollection str1, StringCollection str2)
        {
            if (str1 == null || str2 == null)
            {
                // Both collections must exist; an empty collection is allowed and adds nothing.
                throw new ArgumentNullException();
            }

            // Order is kept as first-seen: all of str1, then only the new items of str2.
            StringCollection result = new StringCollection();

            // The check applies within str1 too, so duplicates inside one input are dropped.
            // StringCollection.Contains compares case-sensitively, so "A" and "a" both stay.
            foreach (string str in str1)
            {
                if (!result.Contains(str))
                {
                    result.Add(str);
                }
            }

            foreach (string str in str2)
            {
                if (!result.Contains(str))
                {
                    result.Add(str);
                }
            }

            return result;
        }


    }
}
