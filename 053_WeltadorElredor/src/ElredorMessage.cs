using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Diagnostics.CodeAnalysis;

namespace Weltador.Elredor
{
    /// <summary>
    /// Defines the contract of a Message.
    /// Message name is a string and can contain any number of attributes, where one attribute has one
    /// name and one corresponding value.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "List", Justification = "FCMI - FNDBAS-11382")]
    public class ElredorMessage
    {
        /// <summary>
        /// Construct a new empty message with default values.
        /// </summary>
        public void Construct()
        {
            // Clears the name and the attribute list in place and keeps the list instance. The
            // parsers call this before they start and again on failure, so a failed parse never
            // leaves a partly filled message behind.
            name = string.Empty;
            nameValueList.Clear();
        }

        /// <summary>
        /// Produce a copy of the message.
        /// </summary>
        /// <returns>Copy of this ElredorMessage.</returns>
        public ElredorMessage Clone()
        {
            // The copy gets its own list and its own StringBuilder for each value, so changing an
            // attribute in one message does not change it in the other.
            ElredorMessage clone = new ElredorMessage();
            clone.NameRaw = this.NameRaw;
            clone.AddAttributes(this.EnumAsList);
            return clone;
        }

        /// <summary>
        /// Append a name-value attribute-pair.
        /// If the attribute name already exists in
        /// the message, a duplicate attribute will be added. 
        /// The attribute name will be converted to uppercase before added to the message.
        /// </summary>
        /// <param name="name">Name of the attribute. It will be converted to uppercase.</param>
        /// <param name="value">Value of the attribute.</param>
        /// <returns>The number of attributes in the message after the addition of this
        /// name-value attribute-pair.</returns>
        public int AddAttribute(string name, string value)
        {
            // Upper-casing uses the invariant culture, so the key is the same on any UI culture.
            // For example "id" is stored as "ID".
            return AddAttributeRaw(name.ToUpperInvariant(), value);
        }

        /// <summary>
        /// Append a name-value attribute-pair.
        /// If the attribute name already exists in
        /// the message, a duplicate attribute will be added. The value will be converted to string.
        /// </summary>
        /// <param name="name">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        /// <returns>The number of attributes in the message after the addition of this
        /// name-value attribute-pair.</returns>
        public int AddAttribute(string name, decimal value)
        {
            // decimal.ToString() uses the current culture, so 1.5 can be stored as "1,5" on some
            // machines. The stored text therefore depends on the culture in effect when the
            // attribute was added.
            return AddAttribute(name, value.ToString());
        }

        /// <summary>
        /// Append a name-value attribute-pair.
        /// If the attribute name already exists in
        /// the message, a duplicate attribute will be added. The value will be converted to string.
        /// </summary>
        /// <param name="name">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        /// <returns>The number of attributes in the message after the addition of this
        /// name-value attribute-pair.</returns>
        public int AddAttribute(string name, DateTime value)
        {
            // In the format string "HH" is the 24-hour hour. 14:05:09 on 2020-03-07 is stored as
            // "2020-03-07-14.05.09".
            return AddAttribute(name, value.ToString("yyyy-MM-dd-HH.mm.ss"));
        }

        /// <summary>
        /// Append a name-value attribute-pair.
        /// If the attribute name already exists in
        /// the message, a duplicate attribute will be added.The value will be converted to string.
        /// </summary>
        /// <param name="name">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        /// <returns>The number of attributes in the message after the addition of this
        /// name-value attribute-pair.</returns>
        public int AddAttribute(string name, bool value)
        {
            return AddAttribute(name, value ? "TRUE" : "FALSE");
        }

        /// <summary>
        /// Append a name-value attribute-pair.
        /// If the attribute name already exists in
        /// the message, a duplicate attribute will be added.
        /// </summary>
        /// <param name="name">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        /// <returns>The number of attributes in the message after the addition of this
        /// name-value attribute-pair.</returns>
        public int AddAttributeRaw(string name, string value)
        {
            // The value is wrapped in its own StringBuilder so that SetAttributeRaw and
            // AppendAttribute can change it in place without replacing the list entry.
            nameValueList.Add(new KeyValuePair<string, StringBuilder>(name, new StringBuilder(value)));
            // This returns the zero-based index of the new entry, not the count. The doc comment
            // says "number of attributes", but for example the first attribute added returns 0.
            // AddLine stores this value as lastIndex.
            return nameValueList.Count - 1;
        }

        /// <summary>
        /// Appends a list of attributes to a new or an existing message
        /// </summary>
        /// <param name="list">List of attributes</param>
        /// <returns>The number of attributes in the message after appending</returns>
        public int AddAttributes(IDictionary<string, string> list)
        {
            if (list == null)
            {
                // -1 means no list was given. An empty list returns the current count instead.
                return -1;
            }

            foreach (KeyValuePair<string, string> pair in list)
            {
                // Keys go in exactly as given, with no upper-casing and no duplicate check.
                this.AddAttributeRaw(pair.Key, pair.Value);
            }
            return this.nameValueList.Count;
        }

        /// <summary>
        /// Appends a list of attributes to a new or an existing message
        /// </summary>
        /// <param name="list">List of attributes</param>
        /// <returns>The number of attributes in the message after appending</returns>
        public int AddAttributes(IList<KeyValuePair<string, string>> list)
        {
            if (list == null)
            {
                return -1;
            }

            foreach (KeyValuePair<string, string> pair in list)
            {
                this.AddAttributeRaw(pair.Key, pair.Value);
            }

            return this.nameValueList.Count;
        }

        /// <summary>
        /// Set the value of the first found attribute with the same name to the provided value.
        /// If the attribute is not found it will be added.
        /// </summary>
        /// <param name="name">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        /// <returns>Index of the set or added attribute.</returns>
        public int SetAttribute(string name, string value)
        {
            return this.SetAttributeRaw(name.ToUpperInvariant(), value);
        }

        /// <summary>
        /// Set the value of the first found attribute with the same name to the provided value.
        /// If the attribute is not found it will be added. The value will be converted to string.
        /// </summary>
        /// <param name="name">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        /// <returns>Index of the set or added attribute.</returns>
        public int SetAttribute(string name, decimal value)
        {
            return this.SetAttribute(name, value.ToString());
        }

        /// <summary>
        /// Set the value of the first found attribute with the same name to the provided value.
        /// If the attribute is not found it will be added. The value will be converted to string.
        /// </summary>
        /// <param name="name">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        /// <returns>Index of the set or added attribute.</returns>
        public int SetAttribute(string name, DateTime value)
        {
            return this.SetAttribute(name, value.ToString("yyyy-MM-dd-HH.mm.ss"));
        }

        /// <summary>
        /// Set the value of the first found attribute with the same name to the provided value.
        /// If the attribute is not found it will be added.The value will be converted to string.
        /// </summary>
        /// <param name="name">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        /// <returns>Index of the set or added attribute.</returns>
        public int SetAttribute(string name, bool value)
        {
            return this.SetAttribute(name, value ? "TRUE" : "FALSE");
        }

        /// <summary>
        /// Set the value of the first found attribute with the same name to the provided value.
        /// If the attribute is not found it will be added.
        /// </summary>
        /// <param name="name">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        /// <returns>Index of the set or added attribute.</returns>
        public int SetAttributeRaw(string name, string value)
        {
            int index = 0;
            foreach (KeyValuePair<string, StringBuilder> pair in nameValueList)
            {
                // Names match without regard to case, so "id" finds "ID". Only the first match is
                // changed and any later duplicates are left alone.
                if (pair.Key.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                {
                    pair.Value.Clear();
                    pair.Value.Append(value);
                    return index;
                }
                ++index;
            }
            // When the name is not found it is added under the exact name passed in. SetAttribute
            // has already upper-cased that name.
            return this.AddAttributeRaw(name, value);
        }

        /// <summary>
        /// Remove an attribute.
        /// </summary>
        /// <param name="name">Name of attribute to remove.</param>
        /// <returns>True if attribute existed and was removed; false otherwise.</returns>
        public bool RemoveAttribute(string name)
        {
            foreach (KeyValuePair<string, StringBuilder> pair in nameValueList)
            {
                if (pair.Key.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                {
                    // Returning right after Remove means the enumerator never advances over the
                    // changed list. If the loop went on after Remove, the next MoveNext would
                    // throw.
                    nameValueList.Remove(pair);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Iterates over the ElredorMessage given as parameter and copies its attributes to this instance.
        /// </summary>
        /// <param name="msg">Message to merge</param>
        /// <param name="mergeName">Flag indicating whether to merge the name of the messages as well</param>
        /// <returns>The number of attributes in this instance after merging.</returns>
        public int MergeWith(ElredorMessage msg, bool mergeName = false)
        {
            // The merge is skipped when the message is null or when it has neither a name nor
            // attributes.
            if (msg != null && !msg.IsEmpty)
            {
                if (mergeName && !string.IsNullOrEmpty(msg.NameRaw))
                {
                    // Names are joined as they are, with no separator. "A" merged with "B" gives
                    // "AB".
                    this.NameRaw += msg.NameRaw;
                }
                // The attributes are copied as string snapshots taken through EnumAsList, so later
                // changes to msg do not reach this message.
                this.AddAttributes(msg.EnumAsList);
            }

            return nameValueList.Count;
        }
        /// <summary>
        /// Append a string to the end of an attribute. Useful when you dont know all information
        /// about the value at the time of AddAttribute.
        /// </summary>
        /// <param name="index">Index of the attribute to which the value is to be appended.</param>
        /// <param name="value">String value to be appended.</param>
        public void AppendAttribute(int index, string value)
        {
            // Indexes past the end are ignored without any error. A negative index passes this
            // check and fails when the list is indexed.
            if (this.nameValueList.Count - 1 < index)
            {
                return;
            }
            nameValueList[index].Value.Append(value);
        }

        /// <summary>
        /// Find and remove the first attribute
        /// </summary>
        /// <param name="name">Name of the attribute to remove.</param>
        /// <param name="defaultValue">Default value to return if not found.</param>
        /// <returns>String value of the attribute if found otherwise the <paramref name="defaultValue"/>.</returns>
        public string CutAttribute(string name, string defaultValue)
        {
            foreach (KeyValuePair<string, StringBuilder> pair in nameValueList)
            {
                if (pair.Key.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                {
                    // The entry is removed and its value returned right away. The loop must not
                    // carry on after Remove.
                    nameValueList.Remove(pair);
                    return pair.Value.ToString();
                }
            }
            return defaultValue;
        }

        /// <summary>
        /// Get the specific attribute value. If not found, return the <paramref name="defaultValue"/>
        /// </summary>
        /// <param name="name">Name of the attribute.</param>
        /// <param name="defaultValue">Default value to return if not found.</param>
        /// <returns>String value of the attribute if found otherwise the <paramref name="defaultValue"/>.</returns>
        public string FindAttribute(string name, string defaultValue)
        {
            foreach (KeyValuePair<string, StringBuilder> pair in nameValueList)
            {
                if (pair.Key.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                {
                    return pair.Value.ToString();
                }
            }
            return defaultValue;
        }

        /// <summary>
        /// Get the specific attribute value. If attribute is not found an ouput window will be displayed.
        /// </summary>
        /// <param name="name">Name of the attribute</param>
        /// <returns>String value of the attribute</returns>
        public string GetAttribute(string name)
        {
            foreach (KeyValuePair<string, StringBuilder> pair in nameValueList)
            {
                if (pair.Key.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                {
                    return pair.Value.ToString();
                }
            }
            // When the attribute is missing, a modal message box is shown and then an empty string
            // is returned. Because of this, the method blocks when called from code that has no UI
            // thread.
            Weltador.Elredor.Windows.Forms.ElredorMessageBox.Show(string.Format("Internal Error in ElredorMessage.GetAttribute!\r\rAttribute '{0}' is not part of the ElredorMessage.", name), "ElredorMessage", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, null);
            return string.Empty;
        }

        /// <summary>
        /// Attributes of same name may occur more than once in a ElredorMessage.
        /// Use this function to retrieve all the attributes with the same name.
        /// </summary>
        /// <param name="name">Name of the attributes to be iterated</param>
        /// <param name="attributes">A collection that will recieve the values of attributes
        /// that have been registered with Name = <paramref name="name"/>
        /// </param>
        /// <returns>Number of attributes with the given name encountered</returns>
        public int GetAttributes(string name, out IList<string> attributes)
        {
            attributes = null;
            // For an empty message the out list is null, not an empty list.
            if (this.IsEmpty)
            {
                return 0;
            }

            attributes = new List<string>();
            foreach (var attribute in nameValueList)
            {
                // Like the other lookups, names match without regard to case. Asking for "id"
                // finds attributes stored as "ID".
                if (attribute.Key.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                {
                    //Add the value of each attribute from the KeyValuePair
                    attributes.Add(attribute.Value.ToString());
                }
            }
            return attributes.Count;
        }

        /// <summary>
        /// Convert a serialized message to a ElredorMessage instance.
        /// </summary>
        /// <param name="message">Serialized ElredorMessage string.</param>
        /// <returns>true if message is a valid serialized message which was successfully parsed, false otherwise.</returns>
        public bool Unpack(string message)
        {
            // The format is chosen by a rough check of the marker characters ('!', '$', '=', '@',
            // '^'), not by a full parse.
            switch (GetType(message))
            {
                case MessageType.Packed: return UnpackMessage(message);
                case MessageType.PackedComment: return UnpackComment(message);
                default:
                    // Input that cannot be recognised clears the message, so a failed Unpack
                    // always leaves the message empty.
                    Construct();
                    return false;
            }
        }

        private const string sCHAR_LF = "\n";     // Line feed
        private const string sCHAR_CR = "\r";     // Carriage return
        private const string sCHAR_TS = "^";      // Termination sign
        /// <summary>
        /// This is the escape used by AsString: a line feed inside a value becomes a new line that
        /// starts with '-'. AddLine's '-' case turns it back into a line break.
        /// </summary>
        private const string replacmentLF = "\n-";

        private bool AddLine(string line)
        {
            // Both CR and LF are removed, so CRLF files written by Save parse the same as LF-only
            // text.
            line = line.Replace(sCHAR_LF, string.Empty);
            line = line.Replace(sCHAR_CR, string.Empty);
            if (line.Length == 0)
            {
                return true;
            }

            // The first character is the line tag. StrLop removes it, so the rest of the line is
            // the payload.
            switch (StrLop(ref line))
            {
                case '!':   // Name
                    this.NameRaw = line;
                    return true;

                case '$':   // Name-value attribute pair
                    // A "$" line without '=' is rejected. A name cannot contain '=', but a value
                    // can, because only the first '=' splits the pair.
                    int lengthOfNameValuePair = line.IndexOf("=");
                    if (lengthOfNameValuePair < 0)
                    {
                        return false;
                    }
                    string attrName = line.Substring(0, lengthOfNameValuePair);
                    string attrValue = line.Substring(lengthOfNameValuePair + 1);
                    // Continuation lines ('+' and '-') always attach to the most recent '$'
                    // attribute.
                    lastIndex = this.AddAttributeRaw(attrName, attrValue);
                    return true;

                case '+':   // Continuation of value in value
                    // A second character is removed here, so a '+' line has two leading characters
                    // before its payload.
                    StrLop(ref line);
                    this.AppendAttribute(lastIndex, line);
                    return true;

                case '-':   // Carriage return, line feed and continuation of value in value
                    // The line break is put back as CRLF, even if the value held a bare LF when it
                    // was packed. "\n" therefore round-trips as "\r\n".
                    this.AppendAttribute(lastIndex, string.Format("{0}{1}{2}", sCHAR_CR, sCHAR_LF, line));
                    return true;

                case 9:     // Tab
                case 32:    // Space
                    // A line that starts with a blank is accepted and its text is thrown away.
                    return true;  // Allow for line where line only contains LF

                default:
                    return false;
            }
        }

        private bool UnpackMessage(string message)
        {
            this.Construct();
            // Empty pieces are dropped, so blank lines are skipped.
            string[] lines = message.Split(new string[] { sCHAR_LF }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string line in lines)
            {
                if (!this.AddLine(line))
                {
                    this.Construct();
                    return false;
                }
            }
            return true;
        }

        private bool UnpackComment(string message)
        {
            this.Construct();

            // The method depends on GetType having found an '@'. With no '@', IndexOf returns -1
            // and Substring throws.
            int indexOfCommentStart = message.IndexOf("@");
            this.NameRaw = message.Substring(0, indexOfCommentStart);
            // "NAME@" with nothing after it is a valid message that has a name and no attributes.
            if (message.Length <= indexOfCommentStart + 1)
            {
                return true;
            }
            string attributes = message.Substring(indexOfCommentStart + 1);

            // Each "key=value" pair ends with '^'. A '^' inside a value was escaped as "_\c_" by
            // AsComment.
            string[] lines = attributes.Split(new string[] { sCHAR_TS }, StringSplitOptions.RemoveEmptyEntries);
            StringBuilder newValue = new StringBuilder();
            foreach (string line in lines)
            {
                indexOfCommentStart = line.IndexOf('=');
                // A piece without '=' is skipped without any error.
                if (indexOfCommentStart >= 0)
                {
                    newValue.Clear();
                    newValue.Append(line.Substring(indexOfCommentStart + 1));
                    // The order of these replacements is not the exact reverse of AsComment, so
                    // not every value round-trips. For example "\r\r\n" comes back as "\r\r\n"
                    // only because the single-character markers "_\r_" and "_\l_" never overlap
                    // the longer markers.
                    newValue.Replace("_\\c_", sCHAR_TS);
                    newValue.Replace("_\\r_", sCHAR_CR);
                    newValue.Replace("_\\l_", sCHAR_LF);
                    newValue.Replace("_\\rl_", replacmentCRLF);
                    newValue.Replace("_\\rrl_", replacmentCRCRLF);
                    this.AddAttributeRaw(line.Substring(0, indexOfCommentStart), newValue.ToString());
                }
            }

            return true;
        }

        private const string replacmentCRCRLF = "\r\r\n";
        private const string replacmentCRLF = "\r\n";
        /// <summary>
        /// This holds the index of the last '$' attribute. Its value is kept from one Unpack to the
        /// next, and it is not reset by Construct.
        /// </summary>
        private int lastIndex = 0;

        /// <summary>
        /// Save ElredorMessage to a text file.
        /// </summary>
        /// <param name="file">Filename of the file to save serialized message to.</param>
        /// <returns>True if successfully saved.</returns>
        public bool Save(string file)
        {
            // LF is changed to CRLF so the file uses Windows line endings. AddLine removes the CRs
            // again on load.
            string strToSave = AsString.Replace(sCHAR_LF, replacmentCRLF);
            // This always returns true. If the write fails, the exception is thrown instead of a
            // false result.
            File.WriteAllText(file, strToSave);
            return true;
        }

        /// <summary>
        /// Open message stored in file and populate self. File must contain a valid serialized message.
        /// </summary>
        /// <param name="file">File containg message.</param>
        /// <returns>True if successfully opened; false otherwise.</returns>
        public bool Open(string file)
        {
            if (!File.Exists(file))
            {
                return false;
            }
            string msgAsString = File.ReadAllText(file);
            // An empty file is treated as a failure, and Unpack is not called, so the current
            // contents of this message stay as they were.
            if (msgAsString.Length == 0)
            {
                return false;
            }
            return this.Unpack(msgAsString);
        }

        private static MessageType GetType(string message)
        {
            bool bIsMessage, bIsEmptyMessage;
            EvalMessageCharacteristic(message, out bIsMessage, out bIsEmptyMessage);
            bool bIsComment;
            EvalCommentCharacteristic(message, out bIsComment);
            if (bIsMessage == true)
            {
                if (bIsComment == true)
                {
                    // When both formats seem to match, the one whose marker comes first wins. If
                    // there is no '!', IndexOf("!") is -1, and the position of '@' is compared
                    // against that.
                    if (message.IndexOf("@") <= message.IndexOf("!"))
                    {
                        return MessageType.PackedComment;
                    }
                    return MessageType.Packed;
                }
            }

            if (bIsMessage == true)
            {
                return MessageType.Packed;
            }

            if (bIsComment == true)
            {
                return MessageType.PackedComment;
            }

            // "NAME@" has no "=...^" part but is still accepted as the comment format.
            if (message.EndsWith("@"))
            {
                return MessageType.PackedComment;
            }

            // A message with a name line and no "$...=" after it, such as "!NAME\n", is still a
            // valid packed message.
            if (bIsEmptyMessage)
            {
                return MessageType.Packed;
            }
            return MessageType.Unknown;
        }

        private static void EvalMessageCharacteristic(string message, out bool bIsMessage, out bool bIsEmptyMessage)
        {
            bIsEmptyMessage = false;
            bIsMessage = false;

            // The markers are searched for in order: '!', then a line feed, then '$', then '='.
            // This is an ordered scan and does not check that they sit at the start of a line.
            int pos = message.IndexOf("!");
            if (pos < 0)
            {
                return;
            }

            pos = message.IndexOf("\n", pos);
            if (pos < 0)
            {
                return;
            }

            // A name line followed by a line feed is enough for an empty message. The flag is
            // cleared again only if a "$...=" pair is found.
            bIsEmptyMessage = true;
            pos = message.IndexOf("$", pos);
            if (pos < 0)
            {
                return;
            }

            pos = message.IndexOf("=", pos);
            if (pos < 0)
            {
                return;
            }

            bIsEmptyMessage = false;
            bIsMessage = true;
            return;
        }

        private static void EvalCommentCharacteristic(string message, out bool bIsComment)
        {
            bIsComment = false;
            // For the comment format this looks for '@', then '=', then '^', in that order.
            int pos = message.IndexOf("@");
            if (pos < 0)
            {
                return;
            }

            pos = message.IndexOf("=", pos);
            if (pos < 0)
            {
                return;
            }

            pos = message.IndexOf("^", pos);
            if (pos < 0)
            {
                return;
            }

            bIsComment = true;
        }

        /// <summary>
        /// Test is given string is a serialized ElredorMessage.
        /// </summary>
        /// <param name="message">String to check.</param>
        /// <returns>true if string represents a ElredorMessage, false otherwide.</returns>
        public static bool IsMessage(string message)
        {
            return GetType(message) != MessageType.Unknown;
        }

        private static int StrLop(ref string target)
        {
            if (target.Length == 0)
            {
                return 0;
            }

            // The character is returned as an int so it can be switched on. 0 means the string was
            // empty, and AddLine treats that as an unknown tag.
            int returnChar = target[0];

            target = target.Substring(1);
            return returnChar;
        }

        /// <summary>
        /// Parse a serialized message to a message instance.
        /// </summary>
        /// <param name="message">Serialized message to parse.</param>
        /// <returns>If successfully parsed, a new ElredorMessage instance; null otherwise.</returns>
        public static ElredorMessage FromString(string message)
        {
            ElredorMessage result = new ElredorMessage();
            // On failure the method returns null, not an empty message.
            if (!result.Unpack(message))
            {
                return null;
            }
            return result;
        }

        /// <summary>
        /// Parse a serialized message to a Dictionary.
        /// </summary>
        /// <param name="message">Serialized message to be parsed.</param>
        /// <param name="dictionary">If successful, a Dictionary; null otherwise.</param>
        /// <returns>If successful, true; false otherwise.</returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "1#", Justification = "FCMI - FNDBAS-11383")]
        public static bool FromString(string message, out IDictionary<string, string> dictionary)
        {
            string name = "";
            return FromString(message, out name, out dictionary);
        }

        /// <summary>
        /// Parse a serialized message to a Dictionary.
        /// </summary>
        /// <param name="message">Serialized message to be parsed.</param>
        /// <param name="name">Name of the message.</param>
        /// <param name="dictionary">If successful, a Dictionary; null otherwise.</param>
        /// <returns>If successful, true; false otherwise.</returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "2#", Justification = "FCMI - FNDBAS-11383")]
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "1#", Justification = "FCMI - FNDBAS-11383")]
        public static bool FromString(string message, out string name, out IDictionary<string, string> dictionary)
        {
            ElredorMessage msg = FromString(message);
            if (msg == null)
            {
                name = string.Empty;
                dictionary = null;
                return false;
            }
            name = msg.Name;
            // EnumAsDictionary keeps the first value of a repeated name, so a message with
            // repeated attributes still returns true.
            dictionary = msg.EnumAsDictionary;
            return true;
        }

        /// <summary>
        /// Parse a serialized message to a List of the attributes.
        /// </summary>
        /// <param name="message">Serialized message to be parsed.</param>
        /// <param name="list">If successful, a list of attributes; null otherwise.</param>
        /// <returns>If successful, true; false otherwise.</returns>
        public static bool FromString(string message, out IList<KeyValuePair<string, string>> list)
        {
            string name = "";
            return FromString(message, out name, out list);
        }

        /// <summary>
        /// Parse a serialized message to a List of the attributes.
        /// </summary>
        /// <param name="message">Serialized message to be parsed.</param>
        /// <param name="name">Name of the message.</param>
        /// <param name="list">If successful, a list of attributes; null otherwise.</param>
        /// <returns>If successful, true; false otherwise.</returns>
        public static bool FromString(string message, out string name, out IList<KeyValuePair<string, string>> list)
        {
            ElredorMessage msg = FromString(message);
            if (msg == null)
            {
                name = string.Empty;
                list = null;
                return false;
            }
            name = msg.Name;
            list = msg.EnumAsList;
            return true;
        }

        private string name = string.Empty;
        private List<KeyValuePair<string, StringBuilder>> nameValueList
            = new List<KeyValuePair<string, StringBuilder>>();
        
        /// <summary>
        /// Name of the message. It will be retrieved as UPPERCASE.
        /// </summary>
        public string Name 
        { 
            get { return this.NameRaw; }
            // The setter upper-cases the value with the invariant culture, but the getter returns
            // whatever NameRaw holds. A NameRaw set from outside can still contain lower case.
            set { this.NameRaw = value.ToUpperInvariant(); }
        }
        
        /// <summary>
        /// Name of the message.
        /// </summary>
        public string NameRaw
        {
            get { return name; }
            set { name = value; } 
        }

        /// <summary>
        /// Get the name-value attribute-pairs of the message as a list.
        /// </summary>
        public IList<KeyValuePair<string, string>> EnumAsList
        {
            get
            {
                IList<KeyValuePair<string, string>> pairList = new List<KeyValuePair<string, string>>(nameValueList.Count);
                foreach (KeyValuePair<string, StringBuilder> pair in nameValueList)
                {
                    pairList.Add(new KeyValuePair<string, string>(pair.Key, pair.Value.ToString()));
                }
                return pairList;
            }
        }

        /// <summary>
        /// Get the name-value attribute-pairs of the message as a dictionary.
        /// </summary>
        public IDictionary<string, string> EnumAsDictionary
        {
            get
            {
                IDictionary<string, string> pairList = new Dictionary<string, string>(nameValueList.Count);
                foreach (KeyValuePair<string, StringBuilder> pair in nameValueList)
                {
                    // Of duplicates made by AddAttribute, or by an unpack, the first value stays,
                    // as FindAttribute finds it.
                    if (!pairList.ContainsKey(pair.Key))
                    {
                        pairList.Add(pair.Key, pair.Value.ToString());
                    }
                }
                return pairList;
            }
        }

        #region Serialized versions

        /// <summary>
        /// Check if the message contains any attributes.
        /// </summary>
        public bool IsEmpty
        {
            // A message that has a name but no attributes does not count as empty.
            get { return ( name == string.Empty && nameValueList.Count == 0 ); }
        }

        /// <summary>
        /// Get the message serialized to a string.
        /// </summary>
        public string AsString
        {
            get
            {
                StringBuilder msg = new StringBuilder("!");
                msg.Append(this.name);
                msg.Append(ElredorMessage.sCHAR_LF);
                foreach (KeyValuePair<string, StringBuilder> pair in this.nameValueList)
                {
                    // A line feed in a value is written as LF followed by a '-' line, so no value
                    // line ever starts with a tag character. Keys are not escaped, and a key that
                    // contains '=' or a line feed will not parse back the same.
                    msg.Append("$" + pair.Key + "=" + pair.Value.ToString().Replace(ElredorMessage.sCHAR_LF, replacmentLF) + ElredorMessage.sCHAR_LF);
                }
                return msg.ToString();
            }
        }

        /// <summary>
        /// Get the message serialized to a string in a format which faits the comment tags used in Client.
        /// </summary>
        public string AsComment
        {
            get
            {
                // This uses Name, which returns the name unchanged. Keys are not escaped, so a key
                // that contains '=', '@' or '^' breaks the format.
                StringBuilder msg = new StringBuilder(this.Name);
                msg.Append("@");
                StringBuilder sb = new StringBuilder();
                foreach (KeyValuePair<string, StringBuilder> pair in this.nameValueList)
                {
                    // The longest sequences are replaced first. Otherwise "\r\r\n" would be split
                    // into single markers, and "\r\n" would be encoded as "_\r__\l_".
                    sb = sb.Clear();
                    sb.Append(pair.Value);
                    sb.Replace(replacmentCRCRLF, "_\\rrl_");
                    sb.Replace(replacmentCRLF, "_\\rl_");
                    sb.Replace(sCHAR_CR, "_\\r_");
                    sb.Replace(sCHAR_LF, "_\\l_");
                    sb.Replace(sCHAR_TS, "_\\c_");
                    msg.Append(pair.Key + "=" + sb.ToString() + ElredorMessage.sCHAR_TS);
                }

                return msg.ToString();
            }
        }
        #endregion Serialized versions

        /// <summary>
        /// Human readable string. Provided for debugging purposes.
        /// </summary>
        /// <returns>A human readable string with Name and number of Attributes.</returns>
        public override string ToString()
        {
            if (this.IsEmpty)
            {
                return "ElredorMessage is empty";
            }
            return string.Format("Name: {0} Attributes: {1}", 
                this.name == string.Empty ? "<Undefined>" : name,
                this.nameValueList.Count == 0 ? "<None>" : this.nameValueList.Count.ToString());
        }
    }

    /// <summary>
    /// ElredorMessageExtensionMethods contains extension methods to facilitate common operations on strings
    /// in the Elredor framework.
    /// NOTE! All methods are specific for string primary operands and do not test if passed primary operand
    /// is a valid string.
    /// </summary>
    public static class ElredorMessageExtensionMethods
    {
        /// <summary>
        /// Test if a string is a ElredorMessage.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        public static bool IsElredorMessage(this string message)
        {
            return ElredorMessage.IsMessage(message);
        }

        /// <summary>
        /// <para>Deserializes the String to a strongly typed ElredorMessage.</para>
        /// </summary>
        /// <param name="message">unpacked message</param>
        /// <returns></returns>
        public static ElredorMessage ElredorMessageUnpack(this string message)
        {
            return ElredorMessage.FromString(message);
        }

        /// <summary>
        /// <para>Deserializes the String to a strongly typed Dictionary, that will not contain
        /// duplicate attribute names.</para>
        /// </summary>
        /// <param name="message">unpacked message</param>
        /// <param name="dictionary">Dictionary of name-value attributes of the given message.</param>
        /// <returns>A Boolean value indicating whether the unpack succeeded.</returns>
        public static bool ElredorMessageUnpack(this string message, out IDictionary<string, string> dictionary)
        {
            return ElredorMessage.FromString(message, out dictionary);
        }

        /// <summary>
        /// <para>Deserializes the String to a strongly typed Dictionary, that will not contain
        /// duplicate attribute names.</para>
        /// </summary>
        /// <param name="message">unpacked message</param>
        /// <param name="name">Name of the given ElredorMessage.</param>
        /// <param name="dictionary">Dictionary of name-value attributes of the given message.</param>
        /// <returns>A Boolean value indicating whether the unpack succeeded.</returns>
        public static bool ElredorMessageUnpack(this string message, out string name, out IDictionary<string, string> dictionary)
        {
            return ElredorMessage.FromString(message, out name, out dictionary);
        }

        /// <summary>
        /// <para>Deserializes the String to a strongly typed List of key-value pairs, that may
        /// contain duplicate attribute names.</para>
        /// </summary>
        /// <param name="message">unpacked message</param>
        /// <param name="list">List of name-value attributes of the given message.</param>
        /// <returns>A Boolean value indicating whether the unpack succeeded.</returns>
        public static bool ElredorMessageUnpack(this string message, out IList<KeyValuePair<string, string>> list)
        {
            return ElredorMessage.FromString(message, out list);
        }

        /// <summary>
        /// <para>Deserializes the String to a strongly typed List of key-value pairs, that may
        /// contain duplicate attribute names.</para>
        /// </summary>
        /// <param name="message">unpacked message</param>
        /// <param name="name">Name of the given ElredorMessage.</param>
        /// <param name="list">List of name-value attributes of the given message.</param>
        /// <returns>A Boolean value indicating whether the unpack succeeded.</returns>
        public static bool ElredorMessageUnpack(this string message, out string name, out IList<KeyValuePair<string, string>> list)
        {
            return ElredorMessage.FromString(message, out name, out list);
        }
    }
}
