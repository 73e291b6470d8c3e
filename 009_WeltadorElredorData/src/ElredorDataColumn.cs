/*
 * Describes one column of a data row and exposes it as a PropertyDescriptor, so binding code can
 * read and write row attributes by column. The column's attribute type decides several things: its
 * text marker, the CLR type it reports, and the attribute class created for each row. Names
 * containing '/' are shortcut paths, which reads and writes follow through nested aggregate rows.
 * Reference columns copy values from the referenced row into mirror columns and mark dependent
 * references invalid when those values stop agreeing. Query conditions on the column are built
 * here too, and the attached converter lets designer serialization recreate a column from its
 * name.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Globalization;
using System.Text;

using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Data
{
	/// <summary>
	/// At design time the attached converter turns a column into a call to its single-string
	/// constructor, so the generated code recreates the column from its name alone.
	/// </summary>
	[TypeConverter(typeof(ElredorDataColumnConverter))]
    public class ElredorDataColumn : PropertyDescriptor
	{
		/// <summary>
		/// Column set of the nested row type for aggregate, aspect and array columns; shortcut
		/// lookups and attribute creation descend through it, and Clone deep-copies it.
		/// </summary>
		private ElredorDataColumnCollection containedRecordMeta    = null;
		/// <summary>
		/// Created lazily by the ReferenceMirrorColumns getter; UpdateMirrorColumns reads the field
		/// directly, so a column whose collection was never requested skips mirroring entirely.
		/// </summary>
		private ElredorReferenceMirrorColumnCollection referenceMirrorColumns = null;
		/// <summary>
		/// Created lazily by the ReferenceQualifiers getter; InvalidateQulifiedColumns reads this
		/// field on other columns only after that getter has run.
		/// </summary>
		private ElredorReferenceQualifierCollection referenceQalifiers = null;

		private Type   enumerationType;
		private bool   isReadOnly       = false;

		private string name             = null;
		private string displayName      = null;
		private string termPath         = null;
		private bool   defaultLov       = false;
		private string referenceView    = null;
		private string enumMethod       = null;

		/// <summary>
		/// Name split at '/', with pathDepth its length; the Name setter recomputes both and resets
		/// them to null and 0 for a null name.
		/// </summary>
		private string[] namePath       = null;
		private int pathDepth           = 0;

        private ElredorAttributeType type    = ElredorAttributeType.Unknown;
		private bool queryable  = true;
		/// <summary>
		/// Stays -1 unless the four-argument constructor supplies a position.
		/// </summary>
		private int  ordinal    = -1;
		private bool isAvailable = true;
		private string typeMarker  = String.Empty;

		/// <summary>
		/// Owning collection, set through SetParent; shortcut type resolution starts its lookup
		/// here.
		/// </summary>
		private ElredorDataColumnCollection parent;

		private string listCommand;
		private ElredorReferenceMirrorColumnCollection lovDependencies;


		public bool IsAvailable
		{
			get
			{
				return isAvailable;
			}
			set
			{
				isAvailable = value;
			}
		}

        public string ListCommand
        {
            get
            {
                return listCommand;
            }
            set
            {
                listCommand = value;
            }
        }

        public ElredorReferenceMirrorColumnCollection LovDependencies
        {
            get
            {
                return lovDependencies;
            }
            set
            {
                lovDependencies = value;
            }
        }

		/// <summary>
		/// Gives the base descriptor and Name the same placeholder, so a column built without
		/// arguments still has a non-null path.
		/// </summary>
		public ElredorDataColumn ():
			base("<enter name>", null)
		{
            Name = "<enter name>";
        }

		public ElredorDataColumn (string name):
            base(name, null)
        {
			Name        = name;
		}

		public ElredorDataColumn (string name, string displayName) :
			this (name)
		{
			this.displayName = displayName;
		}

		public ElredorDataColumn (string name, ElredorAttributeType type):
            base(name, null)
        {
			Name        = name;
			this.type   = type;
		}

        /// <summary>
        /// Keeps the marker text apart from the parsed type, so the exact marker survives even
        /// where several markers map to one type, as "A" and "LPA" do in GetType.
        /// </summary>
        internal ElredorDataColumn(string name, string typeMarker, ElredorAttributeType type) :
            base(name, null)
        {
            Name = name;
            this.type = type;
            this.typeMarker = typeMarker;
        }

        public ElredorDataColumn (string name, ElredorAttributeType type, string termPath) :
			this(name, type)
		{
			this.termPath = termPath;
		}

		public ElredorDataColumn (string name, ElredorAttributeType type, string termPath, int ordinal) :
			this(name, type, termPath)
		{
			this.ordinal  = ordinal;
		}

		/// <summary>
		/// Shortcut columns need this set before PropertyType is read, since
		/// GetShortcutAttributeValueType starts its lookup from parent.
		/// </summary>
		internal void SetParent (ElredorDataColumnCollection parent)
		{
			this.parent = parent;
		}

		//
		// Propert access
		//

		public string Name
		{
			get
			{
				return name;
			}
			// Example: "Address/City" gives namePath ["Address", "City"] and pathDepth 2, while a
			// name without '/' gives depth 1. This Name hides the inherited one, so the name
			// passed to the base constructor is not changed here.
			set
			{
				name = value;
				if (value == null) {
					namePath = null;
					pathDepth = 0;
					return;
				}
				namePath = name.Split('/');
				pathDepth = namePath.Length;
			}
		}

		public ElredorAttributeType Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		internal string TypeMarker
		{
			get
			{
				return typeMarker;
			}
			set
			{
				typeMarker = value;
			}
		}

		/// <summary>
		/// Optional CLR type used in two ways: for the name and display value mapping in GetValue
		/// and SetValue, and as the attribute class that NewEnumAttribute instantiates.
		/// </summary>
		public Type EnumerationType
		{
			get
			{
                return enumerationType;
			}
			set
			{
				enumerationType = value;
			}
		}

		public string ReferenceView
		{
			get
			{
				return referenceView;
			}
			set
			{
				referenceView = value;
			}
		}

		public string EnumMethod
		{
			get
			{
				return enumMethod;
			}
			set
			{
				enumMethod = value;
			}
		}

		/// <summary>
		/// Unknown and Array columns report false whatever was stored; the stored flag applies only
		/// to the other types.
		/// </summary>
		public bool Queryable
		{
			get
			{
				if (type == ElredorAttributeType.Unknown 
					|| type == ElredorAttributeType.Array ) 
				{
					return false;
				}
				else 
				{
					return queryable;
				}
			}
			set
			{
				queryable = value;
			}
		}

		/// <summary>
		/// Write-only and one-way: NotQueryable can turn querying off and DefaultLOV can turn the
		/// list default on, but a later value without those bits never reverses either.
		/// </summary>
		public ElredorColumnProperties Flags
		{
			set
			{
                if (ElredorFlagUtil.ContainsFlag((int)value, (int)ElredorColumnProperties.NotQueryable))
                {
					Queryable = false;
                }
				if (ElredorFlagUtil.ContainsFlag((int)value, (int)ElredorColumnProperties.DefaultLOV))
				{
					defaultLov = true;
				}
            }
		}

		/// <summary>
		/// Read-only; only the Flags setter can make it true.
		/// </summary>
		public bool DefaultLov
		{
			get
			{
				return defaultLov;
			}
		}

		public int Ordinal
		{
			get
			{
				return ordinal;
			}
		}

		[DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public ElredorDataColumnCollection ContainedRecordMeta
		{
            get
            {
				return containedRecordMeta;
			}
			set
			{
				containedRecordMeta = value;
			}
		}

		[Browsable (false)]
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public ElredorDataColumnCollection ParentContainerMeta
		{
			get
			{
				return parent;
			}
		}

        /// <summary>
        /// Inverse of GetType for the listed types; Shortcut, Reference and any other unlisted type
        /// throw.
        /// </summary>
        public static string GetTypeMarker(ElredorAttributeType type)
        {
            switch (type)
            {
                case ElredorAttributeType.Aggregate:
                    return "AGGREGATE";
                case ElredorAttributeType.GenericAspect:
                    return "ASPECT";
                case ElredorAttributeType.Alpha:
                    return "LPA";
                case ElredorAttributeType.Array:
                    return "ARRAY";
                case ElredorAttributeType.Binary:
                    return "R.B64";
                case ElredorAttributeType.Boolean:
                    return "B";
                case ElredorAttributeType.Date:
                    return "D";
                case ElredorAttributeType.Decimal:
                    return "DEC";
                case ElredorAttributeType.Enumeration:
                    return "ENUM";
                case ElredorAttributeType.Integer:
                    return "I";
                case ElredorAttributeType.Number:
                    return "N";
                case ElredorAttributeType.Text:
                    return "LPT";
                case ElredorAttributeType.LongText:
                    return "LT";
                case ElredorAttributeType.Time:
                    return "DT";
                case ElredorAttributeType.TimeStamp:
                    return "DTS";
                case ElredorAttributeType.SimpleArray:
                    return "R.SA";
                default:
                    throw new ElredorSystemException("Unsupported attribute type");
            }
        }

        /// <summary>
        /// Also accepts the aliases "A" and "T", which GetTypeMarker never produces, so a round
        /// trip turns them into "LPA" and "LPT". An unknown marker, including null, falls to the
        /// default branch and throws.
        /// </summary>
        public static ElredorAttributeType GetType(string typeMarker)
		{
			switch (typeMarker)
			{
                case "AGGREGATE":
                    return ElredorAttributeType.Aggregate;
				case "ASPECT":
					return ElredorAttributeType.GenericAspect;

				case "A":
				case "LPA":
					return ElredorAttributeType.Alpha;

				case "ARRAY":
					return ElredorAttributeType.Array;

				case "R.B64":
					return ElredorAttributeType.Binary;

				case "B":
					return ElredorAttributeType.Boolean;

				case "D":
					return ElredorAttributeType.Date;

				case "DEC":
					return ElredorAttributeType.Decimal;

				case "ENUM":
					return ElredorAttributeType.Enumeration;

				case "I":
					return ElredorAttributeType.Integer;

				case "N":
					return ElredorAttributeType.Number;

                case "T":
				case "LPT":
					return ElredorAttributeType.Text;

				case "DT":
					return ElredorAttributeType.Time;

				case "DTS":
					return ElredorAttributeType.TimeStamp;

				case "LT":
					return ElredorAttributeType.LongText;

				case "R.SA":
					return ElredorAttributeType.SimpleArray;

				default:
                    throw new ElredorSystemException("Unsupported attribute type '" + typeMarker + "'");
			}
		}

		/// <summary>
		/// Aggregate and GenericAspect share one attribute class, and SimpleArray maps to string[]
		/// rather than to an attribute class.
		/// </summary>
		internal Type GetAttributeType ()
		{
			switch (type)
			{
                case ElredorAttributeType.Aggregate:
                case ElredorAttributeType.GenericAspect:
                    return typeof(ElredorAggregateAttribute);
                case ElredorAttributeType.Alpha:
					return typeof(ElredorAlphaAttribute);
				case ElredorAttributeType.Array:
					return typeof(ElredorArrayAttribute);
				case ElredorAttributeType.Binary:
					return typeof(ElredorBinaryAttribute);
				case ElredorAttributeType.Boolean: 
					return typeof(ElredorBoolAttribute);
				case ElredorAttributeType.Date:
					return typeof(ElredorDateAttribute);
				case ElredorAttributeType.Decimal:
					return typeof(ElredorDecimalAttribute);
				case ElredorAttributeType.Enumeration:
					return typeof(ElredorEnumAttribute);
				case ElredorAttributeType.Integer:
					return typeof(ElredorIntegerAttribute);
				case ElredorAttributeType.Number:
					return typeof(ElredorNumberAttribute);
				case ElredorAttributeType.Text:
					return typeof(ElredorTextAttribute);
				case ElredorAttributeType.LongText:
					return typeof(ElredorLongTextAttribute);
				case ElredorAttributeType.Time:
					return typeof(ElredorTimeAttribute);
				case ElredorAttributeType.TimeStamp:
					return typeof(ElredorTimeStampAttribute);
				case ElredorAttributeType.SimpleArray:
					return typeof(string[]);
				default:
					throw new ElredorSystemException("Unsupported attribute type");
			}
		}

		/// <summary>
		/// An attribute class registered on the nested column collection replaces the default array
		/// attribute; it is built reflectively with this column as its constructor argument.
		/// </summary>
		private ElredorAttribute NewArrayAttribute()
		{
			if (ContainedRecordMeta == null || ContainedRecordMeta.ArrayAttributeType == null)
			{
                return new ElredorArrayAttribute(this);
			}
			return NewAttribute(ContainedRecordMeta.ArrayAttributeType);
		}
        
		/// <summary>
		/// Same override rule as arrays, using the nested collection's AggregateAttributeType.
		/// </summary>
		private ElredorAttribute NewAggregateAttribute()
        {
            if (ContainedRecordMeta == null || ContainedRecordMeta.AggregateAttributeType == null)
            {
                return new ElredorAggregateAttribute(this);
            }
            return NewAttribute(ContainedRecordMeta.AggregateAttributeType);
        }

		/// <summary>
		/// When EnumerationType is set it is instantiated through its column constructor and cast,
		/// so it must derive from ElredorAttribute for this path to succeed.
		/// </summary>
		private ElredorAttribute NewEnumAttribute()
		{
			if (EnumerationType == null)
			{
				return new ElredorEnumAttribute(this);
			}
			return NewAttribute(EnumerationType);
		}

		/// <summary>
		/// The type must have a public constructor that takes a single ElredorDataColumn, or
		/// GetConstructor returns null and the call fails.
		/// </summary>
		private ElredorAttribute NewAttribute (Type type)
		{
			ConstructorInfo constructorInfo = type.GetConstructor(new Type[] { typeof(ElredorDataColumn) });
			return (ElredorAttribute) constructorInfo.Invoke(new object[] { this });
		}

		/// <summary>
		/// Builds the attribute for one cell. Aggregate, array and enumeration columns go through
		/// helpers that allow a replacement class, and the other types get their fixed class. Every
		/// returned attribute is then bound to this column and the given row, including those that
		/// already received the column in their constructor. Shortcut, Reference and Unknown
		/// columns reach the default branch and cannot create attributes.
		/// </summary>
		public ElredorAttribute NewAttribute (ElredorDataRow row)
		{
			ElredorAttribute attr = null;

			switch (type)
			{
                case ElredorAttributeType.Aggregate:
                case ElredorAttributeType.GenericAspect:
                    attr = NewAggregateAttribute();
                    break;
                case ElredorAttributeType.Alpha:
                    attr = new ElredorAlphaAttribute();
                    break;
                case ElredorAttributeType.Array:
                    attr = NewArrayAttribute();
                    break;
                case ElredorAttributeType.Binary:
                    attr = new ElredorBinaryAttribute();
                    break;
                case ElredorAttributeType.Boolean:
                    attr = new ElredorBoolAttribute();
                    break;
                case ElredorAttributeType.Date:
                    attr = new ElredorDateAttribute();
                    break;
                case ElredorAttributeType.Decimal:
                    attr = new ElredorDecimalAttribute();
                    break;
                case ElredorAttributeType.Enumeration:
                    attr = NewEnumAttribute();
                    break;
                case ElredorAttributeType.Integer:
                    attr = new ElredorIntegerAttribute();
                    break;
                case ElredorAttributeType.Number:
                    attr = new ElredorNumberAttribute();
                    break;
                case ElredorAttributeType.Text:
                    attr = new ElredorTextAttribute();
                    break;
                case ElredorAttributeType.LongText:
                    attr = new ElredorLongTextAttribute();
                    break;
                case ElredorAttributeType.Time:
                    attr = new ElredorTimeAttribute();
                    break;
                case ElredorAttributeType.TimeStamp:
                    attr = new ElredorTimeStampAttribute();
                    break;
                case ElredorAttributeType.SimpleArray:
                    attr = new ElredorSimpleArrayAttribute();
                    break;
                default:
                    throw new ElredorSystemException("Attribute class for type '" + GetTypeMarker(type) + "' has not been implemented yet");
			}

			attr.SetColumn(this);
			attr.SetRow(row);
			return attr;
		}

		//
		// DataProperty
		//

		public override bool CanResetValue (object component)
		{
			// Reset is not offered, matching the empty ResetValue below.
			return false;
		}

		/// <summary>
		/// Walks the slash path from the owning collection: the first segment is looked up in
		/// parent and each later segment in the previous column's nested collection. Example:
		/// "Address/City" finds Address in parent, then City in Address's ContainedRecordMeta, and
		/// returns City's PropertyType. A missing column, or a column without a nested collection
		/// partway along, throws.
		/// </summary>
		internal Type GetShortcutAttributeValueType()
		{
			ElredorDataColumn col = parent[namePath[0]];
            for (int i = 1; i < pathDepth; i++)
            {
				if (col == null || col.ContainedRecordMeta == null)
				{
					throw new ElredorSystemException("Invalid Shortcut Path " + Name);
				}
				col = col.ContainedRecordMeta[namePath[i]];
			}
			return col.PropertyType;
		}

		/// <summary>
		/// Recursive write along a path of aggregate rows, removing the first segment on each step
		/// with GetSubPath. If an aggregate on the way has no row, the write ends silently with
		/// nothing stored. At the leaf the value goes in through SetInternalValue(value, true), and
		/// only that leaf row is touched here.
		/// </summary>
		public static void SetValue(string[] namePath, ElredorDataRow row, object value)
		{
            if (namePath.Length == 1)
			{
				row[namePath[0]].SetInternalValue(value, true);
                row.Touch();
				return;
			}            
			else
			{
				ElredorDataRow subDataRow =(ElredorDataRow) row[namePath[0]].GetInternalValue(null);

				if (subDataRow == null)
				{
					return;
				}
				SetValue(GetSubPath(namePath), subDataRow, value);
			}
		}

		/// <summary>
		/// A missing boolean reads as false instead of null; every other type passes through
		/// unchanged, ElredorInvalidValue wrappers included.
		/// </summary>
		private object GetTheValue (ElredorDataRow row)
		{
			object val = row.GetAttributeValue(this);

			switch (this.Type)
			{
				case ElredorAttributeType.Boolean:
					return val ?? false;
				default:
					return val;
			}
		}

		/// <summary>
		/// Read counterpart of the static SetValue. Only the leaf assigns attrType: when an
		/// aggregate on the way is null, value becomes null and attrType keeps whatever the caller
		/// passed in. A non-row value partway along throws. The leaf is read through the column's
		/// GetValue, so it gets the display mapping and the "" or DBNull.Value substitution for
		/// null.
		/// </summary>
		public static void GetValue (string[] namePath, ElredorDataRow row, ref ElredorAttributeType attrType, ref object value)
		{
			ElredorDataColumn column = row.Columns[namePath[0]];

			if (namePath.Length == 1)
			{
				value = column.GetValue(row); 
				attrType = column.Type;
                return;
			}

			object internalValue = row.GetAttributeValue(column);
			if (internalValue == null)
			{
				value = null;
				return;
			}
			else if (!typeof(ElredorDataRow).IsAssignableFrom(internalValue.GetType()))
			{
				throw new ElredorSystemException("Invalid shortcut path " + namePath[0] + "\nShortcut path only allows aggregates in path");
			}
			else
			{
				GetValue(GetSubPath(namePath), (ElredorDataRow)internalValue, ref attrType, ref value);
			}
		}

		/// <summary>
		/// Copies all but the first element, so ["A","B","C"] becomes ["B","C"]. Both callers reach
		/// this only with paths of two or more elements, so the result is never empty.
		/// </summary>
		private static string[] GetSubPath (string[] path)
		{
			string[] subPath = new string[path.Length - 1];
			for (int i = 0; i < subPath.Length; i++)
			{
				subPath[i] = path[i + 1];
			}
			return subPath;
		}

		public virtual ElredorAttributeInfo GetAttributeInfo (ElredorDataRow dataRow)
		{
			return dataRow.GetAttributeInfo(this);
		}
			
		// PropertyDescriptor
		public override object GetValue (object component)
		{
			// Binding reads drop invalid-value wrappers; internal callers that need the error text
			// use the two-argument overload.
			return GetValue(component, false);
		}

		/// <summary>
		/// Returns the stored enumeration name as text, without the display mapping that GetValue
		/// applies. Non-enumeration columns and missing values give an empty string. The component
		/// must be an ElredorDataRow, and read failures are traced and then rethrown.
		/// </summary>
		public string GetEnumNameValue(object component)
		{
			if (Type.Equals(ElredorAttributeType.Enumeration))
			{
				ElredorDataRow theDataRow = (ElredorDataRow) component;
				try
				{
					Object actValue = GetTheValue(theDataRow);
					return actValue != null ? actValue.ToString() : string.Empty;
				}
				catch (Exception)
				{
					Trace.WriteLine("Failed to read property " + Name + " on rowtype " + theDataRow.Columns.Type);
					throw;
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// Shared read path. An ElredorInvalidValue is unwrapped to its inner value, and typed
		/// enumerations are mapped from stored name to display value. A null result becomes "" for
		/// string-typed columns and DBNull.Value otherwise. With invalidValues true, an unwrapped
		/// value is wrapped again around the converted value so the caller still sees the error
		/// text; with false the error is dropped.
		/// </summary>
		internal object GetValue (object component, bool invalidValues)
		{
			object  value        = null;
			ElredorInvalidValue invalidValue = null;
			ElredorDataRow theDataRow = (ElredorDataRow) component;

			try
			{
				value = GetTheValue(theDataRow);
				if ((invalidValue = value as ElredorInvalidValue) != null)
				{
					string dummy = invalidValue.ErrorText;
					value = invalidValue.Value;
				}

				if (Type == ElredorAttributeType.Enumeration && EnumerationType != null && value != null)
					value = ElredorTypedEnumeration.NameToDisplayValue(EnumerationType, (string)value);

			}
			catch (Exception)
			{
				// Records which column and row type failed, then rethrows with the original stack.
				Trace.WriteLine("Failed to read property " + Name + " on rowtype " + theDataRow.Columns.Type);
				throw;
			}
			
			if (invalidValue != null)
			{
				if (invalidValues)
				{
					return new ElredorInvalidValue(value, invalidValue.ErrorText);
				}
			}

			if (value == null)
			{
				if (PropertyType.Equals(typeof(string)))
				{
					return "";
				}
				else
				{
					return DBNull.Value;
				}
			}
			else
			{
				return value;
			}
		}

		public override void ResetValue (object component)
		{
		}

		/// <summary>
		/// Used to copy a compound row's raw value into a mirror column. The name is first mapped
		/// to its display value because SetValue maps display values back to names for typed
		/// enumerations, so the stored name survives the round trip.
		/// </summary>
		private void SetInternalValue (object component, object value)
		{
            if (value != null && type.Equals(ElredorAttributeType.Enumeration) && EnumerationType != null)
                value = ElredorTypedEnumeration.NameToDisplayValue(EnumerationType, (string)value);

        	SetValue(component, value);
		}

		/// <summary>
		/// Write path for binding. null, DBNull.Value and "" all clear the cell, and typed
		/// enumerations arrive as display values and are stored as names. Clearing happens only
		/// when a value exists, and writing a value equal to the stored one returns early, so in
		/// neither of those cases is the row touched.
		/// </summary>
		public override void SetValue (object component, object value)
		{
			ElredorDataRow theDataRow = (ElredorDataRow) component;

            if (IsNullValue(value))
                value = null;
           
    		if (value != null && type.Equals(ElredorAttributeType.Enumeration) && EnumerationType != null)
				value = ElredorTypedEnumeration.DisplayValueToName(EnumerationType, (string) value);
            
            // AttributeExistent guards the read, so the old value is null for an attribute that
            // was never created on this row.
            object oldValue = theDataRow.AttributeExistent(this) ? theDataRow.GetAttributeValue(this) : null;
            if (value == null)
			{
				if (oldValue != null)
				{
					theDataRow.SetAttributeValue(this, null, true);
				}
                return;
            }

            if (value.Equals(oldValue))
			{
				return;
			}

            // Shortcut columns write through their path into the nested row, and the outer row is
            // touched even when a missing nested row meant nothing was stored. A shortcut with a
            // null name stores nothing and touches nothing.
            switch (type)
            {
                case ElredorAttributeType.Shortcut:
					if (namePath == null)
					{
						return;
					}
                    SetValue(namePath, theDataRow, value);
                    theDataRow.Touch();
                    return;
                default:
					theDataRow.SetAttributeValue(this, value, true);
                    theDataRow.Touch();
                    return;
			}
		}
		
		/// <summary>
		/// Keeps this reference column's mirror columns in step with the referenced compound row.
		/// With a compound row, each mirror receives the matching compound attribute. Without one,
		/// each mirror is cleared, or marked invalid when invalidRow is set, unless another
		/// qualifying reference also fills that mirror. Afterwards, references qualified by this
		/// column are rechecked.
		/// </summary>
		public void UpdateMirrorColumns (ElredorDataRow row, ElredorDataRow compoundRow, bool invalidRow)
		{
			if (referenceMirrorColumns != null)
			{
				for (int i = 0; i < referenceMirrorColumns.Count; i++)
				{
					string mirrorAttributeName = referenceMirrorColumns[i].MirrorAttributeName;
					// A mirror name missing from the row's metadata throws; mappings earlier in
					// the loop have already been applied by then.
					if (!row.Columns.AttributeExist(mirrorAttributeName))
					{
						throw new ElredorSystemException("Reference mirror column " + mirrorAttributeName + " does not exist in meta data for " + row.Columns.Type);
					}
					object oldValue = row.Columns[mirrorAttributeName].GetValue(row);
					if (compoundRow == null)
					{
						if (!CheckMirrorColumnUsage(row, mirrorAttributeName))
						{
							if (!invalidRow)
							{
								row.Columns[mirrorAttributeName].SetValue(row, null);
							}
							else if (row.AttributeExistent(row.Columns[mirrorAttributeName]) && !row.AttributeIsNull(row.Columns[mirrorAttributeName]))
							{
								// With invalidRow set, an existing non-null mirror value is kept
								// but wrapped as invalid rather than cleared.
								ElredorInvalidValue invalidValue = new ElredorInvalidValue(row.Columns[mirrorAttributeName].GetValue(row), "Invalid Value");
								row.Columns[mirrorAttributeName].SetValue(row, invalidValue);
							}
						}
					}
					else
					{
						string compountRowAttributeName = referenceMirrorColumns[i].CompoundRowAttributeName;
						if (!compoundRow.Columns.AttributeExist(compountRowAttributeName))
						{
							throw new ElredorSystemException("Reference mirror column " + mirrorAttributeName + " on the aggregate " + compoundRow.Columns.Type + " does not exist in meta data for " + row.Columns.Type);
						}
						object compoundValue = compoundRow.GetAttributeValue(compoundRow.Columns[compountRowAttributeName]);
						row.Columns[mirrorAttributeName].SetInternalValue(row, compoundValue);
					}
					// Rechecks when the reference was cleared, or when the mirror's value differs
					// from what it held before this step.
					if (compoundRow == null || (oldValue != null && !oldValue.Equals(row.Columns[mirrorAttributeName].GetValue(row))))
					{
						InvalidateQulifiedColumns(row, mirrorAttributeName, invalidRow);
					}
				}
			}

		}

		/// <summary>
		/// Scans every Reference column of the row that lists this column's Name as a qualifier and
		/// holds a value. With invalidRow set, that reference is wrapped as invalid. Otherwise,
		/// when the reference value is a row, each of its mappings for mirrorAttributeName is
		/// compared. If the referenced row holds a non-null value that differs from the mirror now
		/// in this row, the reference is wrapped as invalid.
		/// </summary>
		private void InvalidateQulifiedColumns(ElredorDataRow thisRow, string mirrorAttributeName, bool invalidRow)
		{
			for (int i = 0; i < thisRow.Columns.Count; i++)
			{
				ElredorDataColumn otherColumn = thisRow.Columns[i];
				// The ReferenceQualifiers getter creates the collection when needed, so the later
				// read of the referenceQalifiers field on otherColumn is never null.
				if (otherColumn.Type == ElredorAttributeType.Reference && otherColumn.ReferenceQualifiers != null)
				{
					for (int j = 0; j < otherColumn.ReferenceQualifiers.Count; j++)
					{
						if (otherColumn.referenceQalifiers[j].QulifierName.Equals(this.Name))
						{
							if (thisRow.AttributeExistent(otherColumn) && !thisRow.AttributeIsNull(otherColumn))
							{
								// Reference.
								if (invalidRow)
								{
									// Remove reference attribute on this data row. (Set invalid value.)
									ElredorInvalidValue invalidValue = new ElredorInvalidValue(otherColumn.GetValue(thisRow), "Invalid Value");
									otherColumn.SetValue(thisRow, invalidValue);									
								}
								else if (otherColumn.GetValue(thisRow) is ElredorDataRow)
								{
									// Check if compound row maintains same reference.
									ElredorDataRow compoundRow = (ElredorDataRow)otherColumn.GetValue(thisRow);
									for (int k = 0; k < otherColumn.ReferenceMirrorColumns.Count; k++)
									{
										if (otherColumn.ReferenceMirrorColumns[k].MirrorAttributeName.Equals(mirrorAttributeName))
										{
											if (!compoundRow.Columns.AttributeExist(otherColumn.ReferenceMirrorColumns[k].CompoundRowAttributeName))
											{
												throw new ElredorSystemException("Reference mirror column " + otherColumn.ReferenceMirrorColumns[k].CompoundRowAttributeName + " on the aggregate " + compoundRow.Columns.Type + " does not exist in meta data for " + compoundRow.Columns.Type);
											}
											ElredorDataColumn compoundColumn = compoundRow.Columns[otherColumn.ReferenceMirrorColumns[k].CompoundRowAttributeName];
											if (compoundRow.AttributeExistent(compoundColumn) && !compoundRow.AttributeIsNull(compoundColumn))
											{
												object compoundValue = compoundColumn.GetValue(compoundRow);
												if (compoundValue != null && !compoundValue.Equals(thisRow.Columns[mirrorAttributeName].GetValue(thisRow)))
												{
													// Remove reference attribute on this data row. (Set invalid value.)
													ElredorInvalidValue invalidValue = new ElredorInvalidValue(otherColumn.GetValue(thisRow), "Invalid Value");
													otherColumn.SetValue(thisRow, invalidValue);
												}
											}
										}
									}
								}
							}	
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns true when any qualifier of this column is a Reference column that also mirrors
		/// into mirrorAttributeName; UpdateMirrorColumns then leaves the mirror untouched. The loop
		/// checks every qualifier instead of stopping at the first match, and a qualifier missing
		/// from the row's metadata throws.
		/// </summary>
		private bool CheckMirrorColumnUsage(ElredorDataRow row, string mirrorAttributeName)
		{
			bool found = false;
			for (int i = 0; i < ReferenceQualifiers.Count; i++)
			{
				string qualifierName = ReferenceQualifiers[i].QulifierName;
				if (!row.Columns.AttributeExist(qualifierName))
				{
					throw new ElredorSystemException("Reference qulifier column " + qualifierName + " does not exist in meta data for " + row.Columns.Type);
				}
				ElredorDataColumn qualifyingColumn = row.Columns[qualifierName];
				if (qualifyingColumn.Type == ElredorAttributeType.Reference && qualifyingColumn.ReferenceMirrorColumns != null)
				{
					for (int j = 0; j < qualifyingColumn.ReferenceMirrorColumns.Count; j++)
					{
						if (qualifyingColumn.ReferenceMirrorColumns[j].MirrorAttributeName.Equals(mirrorAttributeName))
						{
							found = true;

						}
					}
				}
			}
			return found;
		}

		/// <summary>
		/// Defines which inputs SetValue treats as clearing the cell: null, DBNull.Value, and a
		/// string equal to "".
		/// </summary>
		private static bool IsNullValue(object value)
		{
			return value == null || value.Equals(DBNull.Value) || value.Equals("");
		}

		public override bool ShouldSerializeValue (object component)
		{
			return true;
		}

		/// <summary>
		/// GetValue and SetValue cast the component to this type.
		/// </summary>
		public override Type ComponentType
		{
			get	
			{
				return typeof(ElredorDataRow);
			}
		}
		
		public override bool IsReadOnly
		{
			get
			{
				return isReadOnly;
			}
		}

		/// <summary>
		/// Enumerations report string because reads hand out names or display values. Shortcut
		/// columns take the type of the column at the end of their path. Unlisted types such as
		/// Reference fall back to the column's own runtime type.
		/// </summary>
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public override Type PropertyType
		{
			get	
			{
				switch (type)
				{
                    case ElredorAttributeType.Aggregate:
                    case ElredorAttributeType.GenericAspect:
                        return typeof(ElredorDataRow);
                    case ElredorAttributeType.Alpha:
						return typeof(string);
					case ElredorAttributeType.Array:
						return typeof(ElredorDataTable);
					case ElredorAttributeType.Binary:
						return typeof(byte[]);
					case ElredorAttributeType.Boolean:
						return typeof(bool);
					case ElredorAttributeType.Date:
						return typeof(DateTime);
					case ElredorAttributeType.Decimal:
						return typeof(decimal);
					case ElredorAttributeType.Enumeration:
						return typeof(string);
					case ElredorAttributeType.Integer:
						return typeof(long);
					case ElredorAttributeType.Number:
						return typeof(double);
					case ElredorAttributeType.Text:
						return typeof(string);
					case ElredorAttributeType.LongText:
						return typeof(string);
					case ElredorAttributeType.Time:
						return typeof(DateTime);
					case ElredorAttributeType.TimeStamp:
						return typeof(DateTime);
					case ElredorAttributeType.Shortcut:
						return GetShortcutAttributeValueType();
					case ElredorAttributeType.SimpleArray:
						return typeof(byte[]);
					default:
						return this.GetType();
				}
			}
		}
		
		public virtual string TermPath
		{
			get	
			{
				return termPath;
			}
		}

		/// <summary>
		/// Uses the explicit display name when one was given, otherwise a form derived from Name by
		/// StringUtil.BeautifyName.
		/// </summary>
		public override string DisplayName
		{
			get	
			{
				if (displayName != null)
				{
					return displayName;
				}
				else
				{
					return StringUtil.BeautifyName(Name);
				}
			}
		}

		public void SetDisplayName(string displayName)
		{
			this.displayName = displayName;
		}
		
		/// <summary>
		/// Returns the raw name, including any '/' path separators.
		/// </summary>
		public override string Description
		{
			get	
			{
				return name;
			}
		}

		//
		// Others
		//

		internal ElredorDataColumn Clone()
		{
			// The copy gets only name, type and a cloned nested collection. Display name, term
			// path, ordinal, flags, type marker, enumeration type, parent and reference settings
			// all start at their defaults.
			ElredorDataColumn clonedColumn = new ElredorDataColumn(name, type);
			if (containedRecordMeta != null)
			{
				clonedColumn.ContainedRecordMeta = containedRecordMeta.Clone();
			}
			return clonedColumn;
		}

		/// <summary>
		/// Never returns null; the first read creates an empty collection, after which
		/// UpdateMirrorColumns iterates it.
		/// </summary>
		public ElredorReferenceMirrorColumnCollection ReferenceMirrorColumns
		{
			get
			{
				if (referenceMirrorColumns == null)
				{
					referenceMirrorColumns = new ElredorReferenceMirrorColumnCollection();
				}

				return referenceMirrorColumns;
			}
		}

		public ElredorReferenceQualifierCollection ReferenceQualifiers
		{
			get
			{
				if (referenceQalifiers == null)
				{
					referenceQalifiers = new ElredorReferenceQualifierCollection();
				}

				return referenceQalifiers;
			}
		}

		//
		// ElredorConditionFactory
		//

		private void CheckForSingleValueOperators(ElredorConditionOperatorType operatorType)
		{
			// Rejects operators that need several values; CreateBetweenCondition,
			// CreateValueInCondition and CreateValueNotInCondition build those.
			switch (operatorType)
			{
				case ElredorConditionOperatorType.Between:
				case ElredorConditionOperatorType.ValueIn:
				case ElredorConditionOperatorType.ValueNotIn:
					throw new ElredorSystemException("Condition operator type '" + operatorType.ToString() + "' needs more than one value");
			}
		}

        /// <summary>
        /// For Like-family operators on Decimal, Integer and Number columns, a plain value is
        /// wrapped as a two-element string array of its text and "": 42 becomes ["42", ""], while a
        /// string[] passes through as is.
        /// </summary>
        public ElredorSimpleCondition CreateCondition(ElredorConditionOperatorType operatorType, object conditionValue)
		{
			CheckForSingleValueOperators(operatorType);

			ElredorAttribute attribute = conditionValue as ElredorAttribute;
			switch (operatorType)
            {
            case ElredorConditionOperatorType.Like:
            case ElredorConditionOperatorType.LikeIgnoreCase:
            case ElredorConditionOperatorType.NotLike:
            case ElredorConditionOperatorType.NotLikeIgnoreCase:
                if (Type == ElredorAttributeType.Decimal ||
                    Type == ElredorAttributeType.Integer ||
                    Type == ElredorAttributeType.Number)
                {
                    // conditionValue must be non-null here, since ToString is called on it when it
                    // is not already a string array.
                    string[] valueArr = conditionValue as string[];
                    if (valueArr == null)
                    {
					    valueArr = new string[2];
					    valueArr[0] = conditionValue.ToString();
                        valueArr[1] = "";
                        conditionValue = valueArr;
                    }
                }
                break;
            }

			// The attribute test ran before the wrapping above, so an ElredorAttribute argument
			// always contributes its internal value and any wrapped array is not used.
			return attribute != null ?
				new ElredorSimpleCondition(this, operatorType, attribute.GetInternalValue(null)) :
				new ElredorSimpleCondition(this, operatorType, conditionValue);
		}

		public ElredorSimpleCondition CreateLikeConditionWithFormat(string value, string formatMask)
		{
			// Value and mask travel together as a two-element object array, value first.
			return new ElredorSimpleCondition (this, ElredorConditionOperatorType.LikeWithFormatMask, new object[]{value, formatMask});
		}

		public ElredorSimpleCondition CreateBetweenCondition(object conditionValue1, object conditionValue2)
		{
			return new ElredorSimpleCondition(this, ElredorConditionOperatorType.Between, new object[] { conditionValue1, conditionValue2 });
		}

		public ElredorSimpleCondition CreateValueInCondition(object[] conditionValues)
		{
			return new ElredorSimpleCondition(this, ElredorConditionOperatorType.ValueIn, conditionValues);
		}

		public ElredorSimpleCondition CreateValueNotInCondition(object[] conditionValues)
		{
			return new ElredorSimpleCondition(this, ElredorConditionOperatorType.ValueNotIn, conditionValues);
		}

		public ElredorDetailCondition CreateDetailCondition(ElredorDataRow detail, ElredorDetailQueryCategory category)
		{
			return new ElredorDetailCondition(this, detail, category);
		}

		//
		// Misc internal helper methods
		//

		internal object AutoCreateValue()
		{
			// Only Array columns get an initial value, built by ElredorArrayAttribute; every other
			// type starts as null.
			switch (Type)
            {
				case ElredorAttributeType.Array:
					return ElredorArrayAttribute.CreateInternalValue(this);
				default:
					return null;
			}
		}

		public override bool Equals(object obj)
		{
			// Identity comparison: two columns with the same name and type are still unequal, so
			// lookups depend on the exact instance.
			return this == obj;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		//
		// Code generator support methods
		//

		public static string ToUpperCaseName(string name)
		{
			// Turns a camel or Pascal case name into upper case with underscores. An underscore
			// goes before an upper-case character that follows a lower-case one, and before the
			// last capital of a run when a lower-case letter follows it. Digits count as upper
			// case. Examples: "orderId" gives "ORDER_ID", "HTTPServer" gives "HTTP_SERVER" and
			// "item22" gives "ITEM_22".
			int nameLength = name.Length;
			StringBuilder upperCaseName = new StringBuilder((nameLength + 5));
			bool isUpper;
			int upperCount = 0;
			char[] nameArray = name.ToCharArray();
			for (int i = 0; i < nameLength; i++)
			{
				char c = nameArray[i];
				char uc = Char.ToUpper(c, CultureInfo.InvariantCulture);
				// The first character always counts as upper so that a run is measured from it,
				// while the i > 0 test below keeps an underscore off the front.
				isUpper = (i == 0) || (c == uc);
				if (isUpper)
				{
					upperCount++;
				}
				else
				{
					upperCount = 0;
				}
				if (i > 0 && isUpper)
				{
					if (upperCount == 1 ||
						(i + 1 < nameLength &&
						Char.IsLower(nameArray[i + 1]) &&
						!Char.IsDigit(c)))
					{
						upperCaseName.Append('_');
					}
				}
				upperCaseName.Append(uc);
			}
			return upperCaseName.ToString();
		}

		/// <summary>
		/// Base columns report int.MaxValue; the property is virtual so derived columns can supply
		/// their own position.
		/// </summary>
		public virtual int Position
		{
			get
			{
				return int.MaxValue;
			}
		}
	}

	/// <summary>
	/// Supports designer serialization. The descriptor names the runtime type's constructor that
	/// takes one string and passes the column's Name. Because isComplete is false, the serializer
	/// also writes the remaining properties after construction. Derived column types need a public
	/// single-string constructor for this path to work.
	/// </summary>
	public class ElredorDataColumnConverter : TypeConverter
	{	
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(InstanceDescriptor)) 
			{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, Object value, Type destinationType) 
		{
			if (destinationType == typeof(InstanceDescriptor))
			{
				ConstructorInfo constructorInfo = value.GetType().GetConstructor(new Type[] { typeof(string) });
				ElredorDataColumn column = (ElredorDataColumn)value;
				
				return new InstanceDescriptor(constructorInfo, new object[] { column.Name }, false);
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
