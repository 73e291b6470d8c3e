using System;
using System.Text;
using Weltador.Elredor.Data;
using System.Globalization;

namespace Weltador.Elredor.AccessProvider.PLSQL
{
    /// <summary>
    /// Arranger for a string that can contain a number of pairs of strings that represent name-value pairs.
    /// </summary>
    public class ElredorAttributeString
    {
        /// <summary>
        /// ASCII control characters 28 to 31 are used as delimiters so they cannot clash with
        /// ordinary text in names or values.
        /// </summary>
        private const char FieldSeparator = (char)31;
        private const char RecordSeparator = (char)30;
        private const char GroupSeparator = (char)29;
        private const char FileSeparator = (char)28;
        private const string DateFormat = "yyyy-MM-dd-HH.mm.ss";

        private StringBuilder attr = new StringBuilder(initial_attr_size);
        private const int initial_attr_size = 100;
        private NumberFormatInfo nfi;
        private int ptr; // used with getNext.

        /// <summary>
        /// Creates an empty attribute string.
        /// </summary>
        public ElredorAttributeString()
        {
            nfi = new NumberFormatInfo();
            // Pattern 1 writes negatives with a leading minus, no grouping and a period decimal
            // point, so output does not depend on the current culture; for example -1234.5 becomes
            // "-1234.5".
            nfi.NumberNegativePattern = 1;
            nfi.NumberGroupSeparator = "";
            nfi.NumberDecimalSeparator = ".";
            nfi.NumberDecimalDigits = 15;
        }

        /// <summary>
        /// Creates an attribute string based on the given string.
        /// </summary>
        /// <param name="attribute"></param>
        public ElredorAttributeString(string attribute)
            : this()
        {
            // Takes the existing encoded text as is; no check is made that it follows the
            // separator format.
            attr = new StringBuilder(attribute, initial_attr_size);
        }


        /// <summary>
        /// Creates an attribute string representing the contents of the supplied record.
        /// </summary>
        /// <param name="record"></param>
        public ElredorAttributeString(ElredorDataRow record)
            : this()
        {
            for (int i = 0; i < record.Count; i++)
            {
                ElredorAttribute attribute = record[i];
                // Only changed attributes are packed, and OBJID, OBJVERSION, OBJSTATE and OBJTYPE
                // are always excluded even when dirty.
                if (attribute.Dirty && !IsFrameworkAttribute(attribute.Name))
                {
                    switch (attribute.GetAttributeType())
                    {
                        case ElredorAttributeType.Text:
                            Add(attribute.Name, ((ElredorTextAttribute)attribute).GetValue());
                            break;
                        case ElredorAttributeType.Number:
                            // A null number is sent as 0, and a null timestamp below is sent as
                            // the current time.
                            Add(attribute.Name, ((ElredorNumberAttribute)attribute).GetValue(0d));
                            break;
                        case ElredorAttributeType.TimeStamp:
                            Add(attribute.Name, ((ElredorTimeStampAttribute)attribute).GetValue(DateTime.Now));
                            break;
                        default:
                            // Any other type of dirty attribute aborts the whole construction.
                            throw new ArgumentException("Invalid attribute type for use in attribute string. Only Text, Number, and TimeStamp attributes may be used");
                    }
                }
            }
        }

        // Checks if the supplied attrebute name is one of the framework attributes
        // to avoid including it in the attribute string as we should not send those

        private static bool IsFrameworkAttribute(string name)
        {
            switch (name)
            {
                case "OBJID":
                case "OBJVERSION":
                case "OBJSTATE":
                case "OBJTYPE":
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Creates the string version.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return attr.ToString();
        }

        /// <summary>
        /// Clears the string.
        /// </summary>
        public void Clear()
        {
            attr = new StringBuilder(initial_attr_size);
        }

        /// <summary>
        /// Adds a name and a value to the attribute list.
        /// </summary>
        public void Add(string name, string value)
        {
            // Each pair is encoded as name, field separator, value, record separator; nothing is
            // escaped, so a name or value holding either separator corrupts the parsing.
            attr.Append(name);
            attr.Append(FieldSeparator);
            attr.Append(value);
            attr.Append(RecordSeparator);
        }

        /// <summary>
        /// Adds a name and a DateTime value to the attribute list.
        /// </summary>
        public void Add(string name, DateTime value)
        {
            Add(name, value.ToString(DateFormat));
        }

        /// <summary>
        /// Adds a name and a numeric value to the attribute list.
        /// </summary>
        public void Add(string name, double value)
        {
            Add(name, value.ToString(nfi));
        }

        /// <summary>
        /// Reads the name and value associated with the next
        /// position in the list.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns>True if data was returned, false if not</returns>
        public bool GetNext(out string name, out string value)
        {
            // Reading is sequential from ptr; call ResetGetIndex to start over from the first
            // pair.
            name = null;
            value = null;

            string a = attr.ToString();
            int nextPtr = ptr;
            int nextRsep = a.IndexOf(RecordSeparator, nextPtr);

            if (nextRsep >= 0)
            {
                // Assumes the field separator lies before the next record separator, as Add always
                // produces.
                int nextFsep = a.IndexOf(FieldSeparator, nextPtr);
                name = a.Substring(nextPtr, nextFsep - nextPtr);
                value = a.Substring(nextFsep + 1, nextRsep - nextFsep - 1);
                ptr = nextRsep + 1;
                return true;
            }
            return false;
        }

        /// <summary>
        ///  Resets the get index. Use after a sequence of calls to GetNext.
        /// </summary>
        public void ResetGetIndex()
        {
            ptr = 0;
        }

        ///<summary>
        /// Locates a specific attribute by name.
        ///</summary>
        ///<param name="name">The name of the entity to locate</param>
        public string GetValue(string name)
        {
            // The leading record separator lets the first pair match the same pattern as all later
            // ones, and requiring the field separator after the name stops "AB" from matching
            // "ABC".
            string a = RecordSeparator + attr.ToString();  // pad the string with a record start to avoid difficulties
            int namepos = a.IndexOf(RecordSeparator + name + FieldSeparator, StringComparison.Ordinal);
            if (namepos >= 0)
            {
                int nextRsep = a.IndexOf(RecordSeparator, namepos + 1);
                // The value starts after the record separator, the name and the field separator,
                // hence the offset of name length plus 2; for name "X" at position 0, the value
                // starts at index 3.
                return a.Substring(namepos + name.Length + 2, nextRsep - namepos - name.Length - 2);
            }
            else
                return null;
        }


    }
}
