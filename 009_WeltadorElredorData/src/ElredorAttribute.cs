using System;
using System.IO;
using System.Xml;
using System.Globalization;
using System.ComponentModel;
using Weltador.Elredor.Buffer;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Data
{
    /// <summary>
    /// Abstract base class for all value holding objects.
    /// 
    /// All attribute objects should have a default constructor. The default constructor
    /// should take no parameters and should not perform any initialization.
    /// 
    /// </summary>
    public abstract class ElredorAttribute
    {
        /// <summary>
        /// Status bits 0-3 and 8 are independent booleans; bits 4-7 are reserved for the query
        /// status, which is a packed code rather than separate flags.
        /// </summary>
        internal const int AttributeDirty = 1 << 0;  // bit 0
        internal const int AttributeHasValue = 1 << 1;  // bit 1
        internal const int AttributeMandatory = 1 << 2;  // bit 2
        internal const int AttributeNotUpdatable = 1 << 3;  // bit 3
        internal const int AttributeHasCountValue = 1 << 8;  // bit 8
        internal const int AttributeStatusNone = 0;

        /// <summary>
        /// The query codes are the values 1 to 7 shifted left by four, so they are mutually
        /// exclusive. For example Max (3 &lt;&lt; 4 = 0x30) carries the same bits as Include (0x10)
        /// and Min (0x20) together. Only whole codes compared under AttributeQueryMask have
        /// meaning, never single bits.
        /// </summary>
        internal const int AttributeQueryInclude = 1 << 4;  // bit 4
        internal const int AttributeQueryIncludeMin = 2 << 4;  // bit 5
        internal const int AttributeQueryIncludeMax = 3 << 4;  // bit 4-5
        internal const int AttributeQueryIncludeSum = 4 << 4;  // bit 6
        internal const int AttributeQueryIncludeAverage = 5 << 4;  // bit 6, bit 4
        internal const int AttributeQueryExclude = 6 << 4;     // bit 5-6
        internal const int AttributeQueryIncludeCount = 7 << 4;  // bit 4,5,6

        /// <summary>
        /// This mask covers bits 4-7 only, so the count flag in bit 8 lies outside it and survives
        /// any change of query status.
        /// </summary>
        internal const int AttributeQueryMask = 0xF0;                         // bits 4-7
        private const int AttributeAllMask = 0xFFFF;                          // bits 0-15


        private ElredorDataColumn column;
        private ElredorDataRow.AttrStatus attrStatus;
        private ElredorDataRow row;
        /// <summary>
        /// Each thread has its own copy, so turning on name encoding on one thread does not change
        /// how another thread serializes.
        /// </summary>
        [ThreadStatic]
        private static bool encodeAttributeNames;

        #region Overriden framework methods that implement value semantics

        /// <summary>
        /// Gets the string representation of the if the value of the attribute
        /// </summary>
        /// <returns>String representation of the attribute value</returns>
        public override string ToString()
        {
            if (IsNull)
                return "";

            return GetAttrValue().ToString();
        }
        #endregion

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static bool EncodeAttributeNames
        {
            get { return encodeAttributeNames; }
            set { encodeAttributeNames = value; }
        }

        #region Protected constructors and methods
        /// <summary>
        /// Initiializes the attribute to a NO_VALUE_MARKER condition. Subclasses
        /// must call the protected ctor with one parameter for data-bound
        /// attributes.
        /// </summary>
        protected ElredorAttribute()
        {
        }

        /// <summary>
        /// For data-bound ElredorAttribute instances, the
        /// constructor must be called. 
        /// </summary>
        /// <param name="newColumn">The column that this attribute is bound to</param>
        internal ElredorAttribute(ElredorDataColumn newColumn)
        {
            this.column = newColumn;
        }

        /// <summary>
        /// While no row is attached, flags and value live in this instance's own attrStatus. Once a
        /// row is set, every read and write goes to the row's storage for this column.
        /// </summary>
        private bool ContainsFlag(int flag)
        {
            if (row == null)
            {
                return ElredorFlagUtil.ContainsFlag(attrStatus.Flags, flag);
            }

            return row.GetAttributeBoolFlag(column, flag);
        }

        private int ReadIntFlag(int flag)
        {
            if (row == null)
            {
                return ElredorFlagUtil.ReadIntFlag(attrStatus.Flags, flag);
            }

            return row.GetAttributeIntFlag(column, flag);
        }

        private void SetFlag(int flag)
        {
            if (row == null)
            {
                ElredorFlagUtil.SetFlag(ref attrStatus.Flags, flag);
                return;
            }

            row.SetAttributeFlag(column, flag);
        }

        private void ClearFlag(int flag)
        {
            if (row == null)
            {
                ElredorFlagUtil.ClearFlag(ref attrStatus.Flags, flag);
                return;
            }

            row.ClearAttributeFlag(column, flag);
        }

        /// <summary>
        /// An unbound attribute sets the has-value flag on every write, including a null write. A
        /// bound attribute hands makeDirty to the row as it stands.
        /// </summary>
        private void SetAttrValue(object value, bool makeDirty)
        {
            if (row == null)
            {
                this.attrStatus.Value = value;
                SetFlag(AttributeHasValue);
                if (makeDirty)
                {
                    Dirty = true;
                }
                return;
            }
            row.SetAttributeValue(column, value, makeDirty);
        }

        private object GetAttrValue()
        {
            if (row == null)
            {
                return attrStatus.Value;
            }
            return row.GetAttributeValue(column);
        }

        /// <summary>
        /// A count is present only when the count flag is set, and the count is then held in the
        /// value slot itself. The result is -1 when no count is set.
        /// </summary>
        private int GetAttrCountValue()
        {
            if (ContainsFlag(AttributeHasCountValue))
            {
                if (row == null)
                {
                    return (int)attrStatus.Value;
                }
                return row.GetAttributeCountValue(column);
            }
            return -1;
        }
        #endregion Protected constructors and methods

        #region Public methods
        /// <summary>
        /// "Assigns" the content of this instance of given another instance.
        /// </summary>
        /// <param name="source">source instance of same type as this instance</param>
        public void Assign(ElredorAttribute source)
        {
            // The source must be the same type as this instance or a subtype of it, so a value can
            // never be copied into a narrower attribute type.
            if (!this.GetType().IsAssignableFrom(source.GetType()))
            {
                throw new ArgumentException("Cannot assign a " + this.GetType().Name + " from a " + source.GetType().Name, "source");
            }

            // The value is read with a null default, so an invalid source value arrives here as
            // null. The copy always marks this attribute dirty.
            SetInternalValue(source.GetInternalValue(null), true);
        }

        /// <summary>
        /// Gets or sets whether the value of an ElredorAttribute is stored or not
        /// </summary>
        public bool Existent
        {
            get
            {
                return ContainsFlag(AttributeHasValue);
            }
            set
            {
                bool hadValue = this.Existent;

                if (hadValue == value)
                {
                    // no change in state
                    return;
                }

                // Going from no value to has value only sets the flag. Any value already in the
                // slot is left as it is.
                if (hadValue == false)
                {
                    if (value)
                    {
                        SetFlag(AttributeHasValue);
                    }
                    return;
                }

                // Had value, but value now being set to "no value"
                SetAttrValue(null, false);
                ClearFlag(AttributeHasValue);
                ClearFlag(AttributeDirty);
            }
        }

        internal void SetInternalValue(object value, bool makeDirty)
        {
            SetAttrValue(value, makeDirty);
        }

        internal object GetInternalValue(object defaultValue)
        {

            // In count mode the stored value is a count, not a value of the column's type. It is
            // returned as a long parsed from its string form, and the default is ignored.
            if (ContainsFlag(AttributeHasCountValue))
            {
                try
                {
                    return long.Parse(GetAttrValue().ToString());
                }
                catch (FormatException e)
                {
                    throw new ElredorSystemException("Aggregate function count should have a numerical value", e);
                }
            }
            object v = GetAttrValue();
            // Null and invalid values both yield the caller's default, so the error carried by an
            // ElredorInvalidValue is not visible through this path.
            if (v == null || v is ElredorInvalidValue)
                return defaultValue;

            return v;
        }

        /// <summary>
        /// Gets or sets the current query status of the attribute.
        /// If attribute is included in a query, then value indicates how attribute will
        /// participate in the query (just be included, minimum, maximum etc.)
        /// </summary>
        public ElredorAttributeStatus Status
        {
            set
            {
                // The old code must be cleared first. The codes share bits, so setting Min (0x20)
                // over Include (0x10) without clearing would leave 0x30, which reads back as Max.
                ClearFlag(AttributeQueryMask);
                SetFlag(EncodeStatus(value));
            }
            get
            {
                int attrFlag = ReadIntFlag(AttributeQueryMask);
                return DecodeAttributeStatus(attrFlag);
            }
        }

        private static int EncodeStatus(ElredorAttributeStatus status)
        {
            switch (status)
            {
                case ElredorAttributeStatus.QueryExclude:
                    return AttributeQueryExclude;
                case ElredorAttributeStatus.QueryInclude:
                    return AttributeQueryInclude;
                case ElredorAttributeStatus.QueryIncludeAverage:
                    return AttributeQueryIncludeAverage;
                case ElredorAttributeStatus.QueryIncludeMax:
                    return AttributeQueryIncludeMax;
                case ElredorAttributeStatus.QueryIncludeMin:
                    return AttributeQueryIncludeMin;
                case ElredorAttributeStatus.QueryIncludeSum:
                    return AttributeQueryIncludeSum;
                case ElredorAttributeStatus.QueryIncludeCount:
                    return AttributeQueryIncludeCount;
            }
            // A status outside the listed cases encodes to zero, which leaves the attribute with
            // no query status.
            return AttributeStatusNone;
        }

        private static ElredorAttributeStatus DecodeAttributeStatus(int value)
        {
            switch (value)
            {
                case AttributeQueryExclude:
                    return ElredorAttributeStatus.QueryExclude;
                case AttributeQueryInclude:
                    return ElredorAttributeStatus.QueryInclude;
                case AttributeQueryIncludeAverage:
                    return ElredorAttributeStatus.QueryIncludeAverage;
                case AttributeQueryIncludeMax:
                    return ElredorAttributeStatus.QueryIncludeMax;
                case AttributeQueryIncludeMin:
                    return ElredorAttributeStatus.QueryIncludeMin;
                case AttributeQueryIncludeSum:
                    return ElredorAttributeStatus.QueryIncludeSum;
                case AttributeQueryIncludeCount:
                    return ElredorAttributeStatus.QueryIncludeCount;
            }
            return ElredorAttributeStatus.None;
        }

        /// <summary>
        /// Is the value of the attribute Null?
        /// </summary>
        /// <returns> true if null, false otherwise </returns>
        public virtual bool IsNull
        {
            get
            {
                object internalValue = GetAttrValue();
                if (internalValue == null)
                {
                    return true;
                }
                // An invalid value counts as null here. IsInvalidValue is the only way to tell the
                // two apart.
                if (internalValue is ElredorInvalidValue)
                {
                    return true;
                }
                return false;
            }
            set
            {
                if (value)
                {
                    SetInternalValue(null, true);
                }
            }
        }

        /// <summary>
        /// Is the value of the attribute an Invalid value?
        /// Note that ordinarily not required, because the value would 
        /// be either Null or contain an invalid value. This method is
        /// usefule in system internal cases
        /// </summary>
        /// <returns> true if InvalidValue, false otherwise </returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public virtual bool IsInvalidValue
        {
            get
            {
                return (GetAttrValue() is ElredorInvalidValue);
            }
        }

        /// <summary>
        /// Gets the column name of the attribute
        /// </summary>
        public string Name
        {
            get
            {
                if (this.column == null)
                    return "";

                return this.column.Name;
            }
        }

        public int Count
        {
            get
            {
                return GetAttrCountValue();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual string TypeMarker
        {
            get
            {
                return ElredorDataColumn.GetTypeMarker(this.GetAttributeType());
            }
        }

        /// <summary>
        /// To support Dirty flags on instances. Default implementation sets
        /// Dirty flag on attribute object. Subclasses could potentially set
        /// this flag on parent object.
        /// </summary>
        public virtual bool Dirty
        {
            set
            {
                // The flag is written only when the state actually changes, which saves a call
                // into the row for a bound attribute.
                if (Dirty != value)
                {
                    if (value)
                    {
                        SetFlag(AttributeDirty);
                    }
                    else
                    {
                        ClearFlag(AttributeDirty);
                    }
                }
            }
            get
            {
                return ContainsFlag(AttributeDirty);
            }
        }

        /// <summary>
        /// Sets Dirty flag on instance
        /// </summary>
        public void SetDirty()
        {
            Dirty = true;
        }

        /// <summary>
        /// Clears dirty bit on instance, if the dirty bit is set.
        /// No-op otherwise
        /// </summary>
        public virtual void ClearDirty()
        {
            if (ContainsFlag(AttributeDirty))
            {
                ClearFlag(AttributeDirty);
            }
        }

        /// <summary>
        /// Returns the column definition object that this attribute is 
        /// bound to or null if attribute is unbound
        /// </summary>
        public ElredorDataColumn Column
        {
            get
            {
                return column;
            }
        }

        /// <summary>
        /// Gets a value indicating what direction this member is to be sorted in
        /// </summary>
        public virtual ElredorSortOrder SortDirection
        {
            get
            {
                return ElredorSortOrder.Ascending;
            }
        }
        /// <summary>
        /// Returns a descending sort object based on this ascending AttrDef object.
        /// </summary>
        /// <returns>An ElredorSortField object that defines a descending sort on this AttrDef object.</returns>
        public ElredorAttribute Descending()
        {
            // The returned sort field shares this attribute's column and row, so it stores its
            // value in the same row slot as this attribute.
            ElredorAttribute sortField = new ElredorDescendingSortField(this.GetAttributeType(), GetValueType());
            sortField.SetColumn(this.Column);
            sortField.SetRow(this.row);
            return sortField;
        }
        #endregion Public methods

        #region Get/Set methods for private variables

        internal void SetColumn(ElredorDataColumn col)
        {
            this.column = col;
        }

        /// <summary>
        /// The current value is read before the row is switched, so the value held locally while
        /// unbound is carried over into the new row without being marked dirty. Row must not be
        /// null when a value is present.
        /// </summary>
        internal void SetRow(ElredorDataRow row)
        {
            object val = GetAttrValue();
            this.row = row;
            if (val != null)
            {
                row.SetAttributeValue(column, val, false);
            }

        }

        #endregion Get/Set methods for private variables

        // 
        // New methods to support strong-type tables
        // 
        #region Serialization method
        internal static void InternalWrite(BinaryWriter writer, ElredorDataColumn column, ElredorDataRow.AttrStatus attributeStatus)
        {
            String attrStatus;

            // Write the begin-of-key marker. This is supposed to be
            // externally controlled. Thus work is duplicated if multiple
            // attributes making part of one logical key marks the
            // beginning of each definition.
            writer.Write(ElredorBuffer.NameMarker);

            // Write the name of the attribute
            string name = ElredorDataColumn.ToUpperCaseName(column.Name);
            if (EncodeAttributeNames)
            {
                // XML name encoding escapes characters that are not valid in a name. The result is
                // upper-cased again so that its hex escapes are in a single case.
                name = XmlConvert.EncodeName(name).ToUpper(CultureInfo.InvariantCulture);
            }
            writer.Write(name);

            // Write the attribute discriminator
            writer.Write(ElredorBuffer.TypeMarker);
            writer.Write(ElredorDataColumn.GetTypeMarker(column.Type));

            // Write possibly attribute status string
            attrStatus = FormatAttributeStatusString(attributeStatus.Flags);
            // The state marker is left out entirely when the state string is empty, because the
            // reader rejects a zero-length status string.
            if (!ElredorString.IsEmpty(attrStatus))
            {
                writer.Write(ElredorBuffer.StatusMarker);
                writer.Write(attrStatus);
            }

            //
            // BufferWriter lets attribute objects writer their value parts
            // such that enclosing buffer requires less memory
            //
            if (!ElredorFlagUtil.ContainsFlag(attributeStatus.Flags, ElredorAttribute.AttributeHasValue))
            {
                // No attribute value stored - therefore nothing to write
                if (ElredorFlagUtil.ContainsFlag(attributeStatus.Flags, ElredorAttribute.AttributeHasCountValue))
                {
                    writer.Write(ElredorBuffer.CountMarker);
                    writer.Write(Convert.ToString(attributeStatus.Value));
                }
                else
                {
                    // We mark it as such:
                    writer.Write(ElredorBuffer.NoValueMarker);
                }
            }
            else if (attributeStatus.Value == null)
            {
                // An attribute with no value. Good!:
                writer.Write(ElredorBuffer.NullValueMarker);
            }
            else if (attributeStatus.Value is ElredorInvalidValue)
            {
                // An attribute with an invalid value. The invalid
                // value will be transmitted in BufferWriter form.; readers 
                // should read the error short text first and then parse the following 
                // buffer to get the invalid value. If a null value is carried
                // along with an invalid value info marker, the invalid value is still
                // valid, and shouldn't be treated as a null value (unless it's
                // only this type of invalid values you also must treat as NULL values)
                writer.Write(ElredorBuffer.InvalidValueMarker);
                writer.Write(((ElredorInvalidValue)attributeStatus.Value).ErrorText);
                object invalidValue = ((ElredorInvalidValue)attributeStatus.Value).Value;

                // in case of ElredorInvalidValue nested in values of ElredorInvalidValue, read recursively to get to the true value.
                while (invalidValue is ElredorInvalidValue)
                {
                    invalidValue = ((ElredorInvalidValue)invalidValue).Value;
                }

                // DBNull is treated like null and written as a null marker. Any other value is
                // written with its own type marker, because it may not match the column's type.
                if (invalidValue != null && invalidValue != DBNull.Value)
                {
                    // We got some kind of value to write
                    ElredorAttributeType invalidType = GetAttributeType(ref invalidValue);
                    writer.Write(ElredorBuffer.TypeMarker);
                    writer.Write(ElredorDataColumn.GetTypeMarker(invalidType));

                    // WriteValue will recognize that the value we are
                    // parsing is null here, and just omit it.
                    WriteValue(invalidType, writer, ref invalidValue, true);
                }
                else
                {
                    writer.Write(ElredorBuffer.NullValueMarker);
                }

            }
            else
            {
                // Simple case: an attribute with a value. Write it
                // using the correct method. WriteValue will write the
                // VALUE_MARKER part of the buffer element.
                WriteValue(column.Type, writer, ref attributeStatus.Value, true);
            }
        }
        #endregion Serialization method

        #region Deserialization method
        internal static void InternalRead(ElredorTokenReader reader, ElredorDataColumn column, ref ElredorDataRow.AttrStatus attributeStatus)
        {
            int tokenType;

            // establish first token in attribute content
            tokenType = reader.Delimiter;
            // The delimiter is expected to be positioned just after the type marker, so an
            // optional state string comes first.
            if (tokenType == ElredorBuffer.StatusMarker)
            {
                // Optional ATTRIBUTE_STATE_MARKER. Default is not set
                String attrStatus = reader.GetToken();
                ParseAttributeStatusString(attrStatus, ref attributeStatus.Flags);
            }

            // With the following indicated states, an attribute is
            // known to have a value.

            ElredorFlagUtil.SetFlag(ref attributeStatus.Flags, AttributeHasValue);

            // Delegate value reading to each attribute implementation
            switch (reader.Delimiter)
            {
                case ElredorBuffer.ValueMarker:
                case ElredorBuffer.BeginBufferMarker:
                    ReadValue(reader, column.Type, column, ref attributeStatus.Value);
                    break;
                case ElredorBuffer.NullValueMarker:
                    reader.Advance();
                    break;
                case ElredorBuffer.NoValueMarker:
                    ElredorFlagUtil.ClearFlag(ref attributeStatus.Flags, AttributeHasValue);
                    reader.Advance();
                    break;
                case ElredorBuffer.InvalidValueMarker:
                    ReadInvalidValue(reader, ref attributeStatus.Value);
                    break;
                case ElredorBuffer.CountMarker:
                    ElredorFlagUtil.ClearFlag(ref attributeStatus.Flags, AttributeHasValue);
                    ElredorFlagUtil.SetFlag(ref attributeStatus.Flags, AttributeHasCountValue);
                    // A count is stored as an int here, while GetInternalValue returns it as a
                    // long parsed from its string form.
                    attributeStatus.Value = Convert.ToInt32(reader.GetToken());
                    break;
                default:
                    throw new ElredorSystemException("Expected " +
                                                 "BEGIN_BUFFER_MARKER, " +
                                                 "VALUE_MARKER, " +
                                                 "NULL_VALUE_MARKER, " +
                                                 "INVALID_VALUE_MARKER, " +
                                                 "INVALID_VALUE_INFO_MARKER or " +
                                                 "NO_VALUE_MARKER but found delimiter " + reader.Delimiter);
            }
        }
        #endregion Deserialization method

        #region Abstract methods
        [EditorBrowsable(EditorBrowsableState.Never)]
        public abstract ElredorAttributeType GetAttributeType();

        [EditorBrowsable(EditorBrowsableState.Never)]
        public abstract Type GetValueType();
        #endregion Abstract methods

        #region Public methods
        /// <summary>
        /// Formats the value of the attribute.
        /// In normal cases, the unformatted value of the attribute is returned.
        /// In e.g. numeric cases, a formatting may be applied.
        /// <br>
        /// Thus, the formatted value of an attribute may
        /// be different from the result of a getXXX operation.
        /// </br>
        /// </summary>
        public virtual string Format()
        {
            return ToString();
        }

        /// <summary>
        /// Parses a string that holds a formatted attribute value 
        /// and sets the corresponding 
        /// attribute value (as when you call setXXX(unformatted_value)).
        /// An exception is thrown if the formatted value cannot be parsed.
        /// </summary>
        /// <param name="s">the formatted value to be parsed</param>
        public virtual void Parse(string s)
        {
            throw new ElredorSystemException("Parse not available for type " + this.GetType().Name);
        }

        /// <summary>
        /// Parses a string that holds a formatted attribute value.
        /// Returns a value indicating if successful or not.
        /// </summary>
        /// <param name="s">the formatted value to be parsed</param>
        /// <param name="value">the value that was parsed</param>
        /// <returns>true if parse succeeded</returns>
        public virtual bool TryParse(string s, out object value)
        {
            throw new ElredorSystemException("TryParse not available for type " + this.GetType().Name);
        }

        /// <summary>
        /// Marks the attribute as EXCLUDED when used in a query.
        /// </summary>
        public void ExcludeQueryResult()
        {
            Status = ElredorAttributeStatus.QueryExclude;
        }

        /// <summary>
        /// Marks the attribute as INCLUDED when used in a query.
        /// </summary>
        public void IncludeQueryResult()
        {
            Status = ElredorAttributeStatus.QueryInclude;
        }

        /// <summary>
        /// Sets query status flag of the instance to the supplied value.
        /// if status is set to Exclude, an exception is thrown.
        /// </summary>
        public void IncludeQueryResult(ElredorAttributeStatus includeAs)
        {
            if (includeAs.Equals(ElredorAttributeStatus.QueryExclude))
            {
                throw new ElredorSystemException("Specified value of IncludeAs does not include the attribute in a query");
            }
            Status = includeAs;
        }

        /// <summary>
        /// Compares the input attribute with the attribute object and returns an 
        /// integer less than or greater than zero, which tells you the relation 
        /// between the attributes
        /// </summary>
        /// <param name="attr">attribute object to be compared to this attribute instance</param>
        /// <returns>Integer value indicating order of the two attributes (0 = equal attributes)</returns>
        public virtual int CompareTo(ElredorAttribute attr)
        {
            return 0;
        }

        #endregion Public methods

        #region Private methods

        private static string FormatAttributeStatusString(int attributeFlags)
        {
            String encodedStatus;

            encodedStatus = FormatQueryFlagString(attributeFlags);

            if (ElredorFlagUtil.ContainsFlag(attributeFlags, AttributeDirty))
            {
                // Suffix order is query code, then '*', then 'M', then 'N'. For example, a dirty
                // mandatory attribute with a sum status gives "QSUM*M".
                encodedStatus += "*";
            }
            if (ElredorFlagUtil.ContainsFlag(attributeFlags, AttributeMandatory))
            {
                encodedStatus += "M";
            }
            if (ElredorFlagUtil.ContainsFlag(attributeFlags, AttributeNotUpdatable))
            {
                encodedStatus += "N";
            }
            return encodedStatus;
        }

        private static string FormatQueryFlagString(int attributeFlags)
        {
            int state = ElredorFlagUtil.ReadIntFlag(attributeFlags, AttributeQueryMask);

            switch (state)
            {
                case AttributeStatusNone:
                    return "";
                case AttributeQueryExclude:
                    return "QX";
                case AttributeQueryInclude:
                    return "Q";
                case AttributeQueryIncludeAverage:
                    return "QAVG";
                case AttributeQueryIncludeMax:
                    return "QMAX";
                case AttributeQueryIncludeMin:
                    return "QMIN";
                case AttributeQueryIncludeSum:
                    return "QSUM";
                case AttributeQueryIncludeCount:
                    return "QCOUNT";
            }
            return "";
        }

        private static void ParseAttributeStatusString(string status, ref int attributeFlags)
        {
            int pos = 0;
            int len;

            // An empty status string is rejected. The writer never sends one because it omits the
            // state marker instead.
            if (status == null || (len = status.Length) == 0)
            {
                throw new ElredorSystemException("Zero length attribute status strings not allowed");
            }

            while (pos < len)
            {
                switch (status[pos])
                {
                    case '*':
                        ElredorFlagUtil.SetFlag(ref attributeFlags, AttributeDirty);
                        pos++;
                        break;
                    case 'N':
                        ElredorFlagUtil.SetFlag(ref attributeFlags, AttributeNotUpdatable);
                        pos++;
                        break;
                    case 'M':
                        ElredorFlagUtil.SetFlag(ref attributeFlags, AttributeMandatory);
                        pos++;
                        break;
                    case 'Q':
                        pos++;
                        // The query code after 'Q' is parsed in place and advances pos past
                        // whatever it consumes.
                        ParseQueryFlagString(ref status, ref attributeFlags, ref pos);
                        break;
                    default:
                        throw new ElredorSystemException("Unknown attribute status item " + status[pos]);
                }
            }
        }

        private static void ParseQueryFlagString(ref string status, ref int attributeFlags, ref int pos)
        {
            // Each substring is clipped to the characters that remain, so a 'Q' at the end of the
            // string yields an empty piece instead of throwing.
            if (status.Substring(pos, Math.Min(status.Length - pos, 1)) == "X")
            {
                ElredorFlagUtil.SetFlag(ref attributeFlags, AttributeQueryExclude);
                pos = pos + 1;
                return;
            }
            // COUNT is checked before the three-letter codes. Anything unrecognised falls through
            // to plain Include and consumes nothing, so the next character is parsed as a flag of
            // its own.
            if (status.Substring(pos, Math.Min(status.Length - pos, 5)) == "COUNT")
            {
                ElredorFlagUtil.SetFlag(ref attributeFlags, AttributeQueryIncludeCount);
                pos = pos + 5;
                return;
            }
            String str = status.Substring(pos, Math.Min(status.Length - pos, 3));
            if (str == "AVG")
            {
                ElredorFlagUtil.SetFlag(ref attributeFlags, AttributeQueryIncludeAverage);
                pos = pos + 3;
                return;
            }
            if (str == "MAX")
            {
                ElredorFlagUtil.SetFlag(ref attributeFlags, AttributeQueryIncludeMax);
                pos = pos + 3;
                return;
            }
            if (str == "MIN")
            {
                ElredorFlagUtil.SetFlag(ref attributeFlags, AttributeQueryIncludeMin);
                pos = pos + 3;
                return;
            }
            if (str == "SUM")
            {
                ElredorFlagUtil.SetFlag(ref attributeFlags, AttributeQueryIncludeSum);
                pos = pos + 3;
                return;
            }

            // For example, "Q*" reads as Include followed by dirty.
            ElredorFlagUtil.SetFlag(ref attributeFlags, AttributeQueryInclude);
            return;
        }

        /// <summary>
        /// Only exact runtime types are matched for the primitives, so an int or a decimal value is
        /// rejected rather than widened. Value must not be null.
        /// </summary>
        private static ElredorAttributeType GetAttributeType(ref object value)
        {
            if (value.GetType() == typeof(string))
            {
                return ElredorAttributeType.Alpha;
            }
            else if (value.GetType() == typeof(bool))
            {
                return ElredorAttributeType.Boolean;
            }
            else if (value.GetType() == typeof(DateTime))
            {
                return ElredorAttributeType.TimeStamp;
            }
            else if (value.GetType() == typeof(byte[]))
            {
                return ElredorAttributeType.Binary;
            }
            else if (value.GetType() == typeof(long))
            {
                return ElredorAttributeType.Integer;
            }
            else if (value.GetType() == typeof(double))
            {
                return ElredorAttributeType.Number;
            }
            else if (value is ElredorDataRow)
            {
                return ElredorAttributeType.Aggregate;
            }
            else if (value is ElredorDataTable)
            {
                return ElredorAttributeType.Array;
            }
            throw new ElredorSystemException("The type of the supplied value is not supported and can not be converted to a ElredorAttributeType Supported types are string, bool, DateTime, byte[], long, double ElredorDataRow and ElredorDataTable.");
        }

        internal static void WriteValue(ElredorAttributeType type, BinaryWriter writer, ref object value, bool valueMarker)
        {
            switch (type)
            {
                case ElredorAttributeType.Aggregate:
                case ElredorAttributeType.GenericAspect:
                    ElredorAggregateAttribute.WriteValue(writer, value);
                    break;
                case ElredorAttributeType.Alpha:
                    if (valueMarker)
                        writer.Write(ElredorBuffer.ValueMarker);

                    ElredorAlphaAttribute.WriteValue(writer, value);
                    break;
                case ElredorAttributeType.Array:
                    ElredorArrayAttribute.WriteValue(writer, value);
                    break;
                case ElredorAttributeType.Binary:
                    if (valueMarker)
                        writer.Write(ElredorBuffer.ValueMarker);

                    ElredorBinaryAttribute.WriteValue(writer, value);
                    break;
                case ElredorAttributeType.Boolean:
                    if (valueMarker)
                        writer.Write(ElredorBuffer.ValueMarker);

                    ElredorBoolAttribute.WriteValue(writer, value);
                    break;
                case ElredorAttributeType.Date:
                    if (valueMarker)
                        writer.Write(ElredorBuffer.ValueMarker);

                    ElredorDateAttribute.WriteValue(writer, value);
                    break;
                case ElredorAttributeType.Decimal:
                    if (valueMarker)
                        writer.Write(ElredorBuffer.ValueMarker);

                    ElredorDecimalAttribute.WriteValue(writer, value);
                    break;
                case ElredorAttributeType.Enumeration:
                    if (valueMarker)
                        writer.Write(ElredorBuffer.ValueMarker);

                    ElredorEnumAttribute.WriteValue(writer, value);
                    break;
                case ElredorAttributeType.Integer:
                    if (valueMarker)
                        writer.Write(ElredorBuffer.ValueMarker);

                    ElredorIntegerAttribute.WriteValue(writer, value);
                    break;
                case ElredorAttributeType.Number:
                    if (valueMarker)
                        writer.Write(ElredorBuffer.ValueMarker);

                    ElredorNumberAttribute.WriteValue(writer, value);
                    break;
                case ElredorAttributeType.Text:
                    if (valueMarker)
                        writer.Write(ElredorBuffer.ValueMarker);

                    ElredorAlphaAttribute.WriteValue(writer, value);
                    break;
                case ElredorAttributeType.Time:
                    if (valueMarker)
                        writer.Write(ElredorBuffer.ValueMarker);

                    ElredorTimeAttribute.WriteValue(writer, value);
                    break;
                case ElredorAttributeType.TimeStamp:
                    if (valueMarker)
                        writer.Write(ElredorBuffer.ValueMarker);

                    ElredorTimeStampAttribute.WriteValue(writer, value);
                    break;
                case ElredorAttributeType.SimpleArray:
                    if (valueMarker)
                        writer.Write(ElredorBuffer.ValueMarker);

                    ElredorBinaryAttribute.WriteValue(writer, value);
                    break;
                default:
                    throw new ElredorSystemException("Cannot read value for attribute type " + type.ToString());
            }
        }

        private static void ReadValue(ElredorTokenReader reader, ElredorAttributeType type, ElredorDataColumn column, ref Object value)
        {
            switch (type)
            {
                case ElredorAttributeType.Aggregate:
                case ElredorAttributeType.GenericAspect:
                    ElredorAggregateAttribute.ReadValue(reader, column, ref value);
                    break;
                case ElredorAttributeType.Alpha:
                    ElredorAlphaAttribute.ReadValue(reader, column, ref value);
                    break;
                case ElredorAttributeType.Array:
                    ElredorArrayAttribute.ReadValue(reader, column, ref value);
                    break;
                case ElredorAttributeType.Binary:
                    ElredorBinaryAttribute.ReadValue(reader, column, ref value);
                    break;
                case ElredorAttributeType.Boolean:
                    ElredorBoolAttribute.ReadValue(reader, column, ref value);
                    break;
                case ElredorAttributeType.Date:
                    ElredorDateAttribute.ReadValue(reader, column, ref value);
                    break;
                case ElredorAttributeType.Decimal:
                    ElredorDecimalAttribute.ReadValue(reader, column, ref value);
                    break;
                case ElredorAttributeType.Enumeration:
                    ElredorAlphaAttribute.ReadValue(reader, column, ref value);
                    break;
                case ElredorAttributeType.Integer:
                    ElredorIntegerAttribute.ReadValue(reader, column, ref value);
                    break;
                case ElredorAttributeType.Number:
                    ElredorNumberAttribute.ReadValue(reader, column, ref value);
                    break;
                case ElredorAttributeType.Text:
                    ElredorAlphaAttribute.ReadValue(reader, column, ref value);
                    break;
                case ElredorAttributeType.Time:
                    ElredorTimeAttribute.ReadValue(reader, column, ref value);
                    break;
                case ElredorAttributeType.TimeStamp:
                    ElredorTimeStampAttribute.ReadValue(reader, column, ref value);
                    break;
                case ElredorAttributeType.SimpleArray:
                    ElredorBinaryAttribute.ReadValue(reader, column, ref value);
                    break;
                default:
                    throw new ElredorSystemException("Cannot read value for attribute type " + type.ToString());
            }
        }

        private static void ReadInvalidValue(ElredorTokenReader reader, ref Object value)
        {
            string errorText = "";
            object invalidValue = null;

            // Alpha is the default type when the invalid value arrives without a type marker.
            ElredorAttributeType type = ElredorAttributeType.Alpha;

            // The error text comes first. The type marker, the value, and the null or no-value
            // markers after it are all optional and are checked in that order.
            errorText = reader.GetToken();

            // See if column type marker was the next piece...
            ElredorDataColumn invalidColumn = null;
            if (reader.Delimiter == ElredorBuffer.TypeMarker)
            {
                String columnTypeMarker;
                columnTypeMarker = reader.GetToken();
                type = ElredorDataColumn.GetType(columnTypeMarker);
                // A temporary column is built for the invalid value so that the type readers have
                // a column to name in their errors.
                invalidColumn = new ElredorDataColumn("meta", columnTypeMarker, type);
            }

            if (reader.Delimiter == ElredorBuffer.ValueMarker)
            {
                ReadValue(reader, type, invalidColumn, ref invalidValue);
            }

            if (reader.Delimiter == ElredorBuffer.NullValueMarker)
            {
                reader.Advance();
            }

            if (reader.Delimiter == ElredorBuffer.NoValueMarker)
            {
                reader.Advance();
            }

            value = new ElredorInvalidValue(invalidValue, ElredorException.StripElredorBaseServerInfo(errorText, ""));
            return;
        }
        #endregion Private methods
    }
}
