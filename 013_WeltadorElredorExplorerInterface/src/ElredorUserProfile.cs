/*
 * Holds the explorer's metadata and profile types: a search domain, a saved search item, a view
 * column, a device-settings event argument, a logical-unit (LU) reference and the application info
 * that gathers assembly contents. The search domain converts its AvailableIn flags to and from a
 * text attribute through the custom record serializer interface. A column lazily loads its
 * enumeration values from a PL/SQL service or from static loader delegates, and for "_API." names
 * it turns the argument list into a format template that GetApiCall fills with database column
 * names. An LU reference parses a column's Reference string and resolves its view and key columns.
 * Application info wraps the supplied lists read-only and then derives plugins, features and
 * custom LOVs from the assemblies, both in its constructor and after XML deserialization.
 */
using System; 
using System.Collections.Generic; 
using System.Collections.ObjectModel;
using System.Linq; 
using Weltador.Elredor.Core;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Serialization;
using Weltador.Elredor.Windows.Forms.Interfaces; 

namespace Weltador.Elredor.Explorer.Interfaces
{ 
	#region ElredorApplicationSearchDomain

	/// <summary>
	/// The ElredorApplicationSearchDomain describes a search domain (Search Capability ). 
	/// </summary>
	public class ElredorApplicationSearchDomain : IElredorCustomRecordAttributeSerializer 
	{
      public const string ALL_INDEXED_LOCATIONS = "AllIndexedLocations";
		private string searchDomainId; 
		private string description; 
		private string view; 
		private string column; 
		private string b2bWebPage; 
		private string webPage; 
		private string entity; 
		private ElredorApplicationSearchDomainViewTechnology availableIn; 
		private bool usedInSearchMethod; 
		private string winUrl; 
		private string rwcUrl; 
		private ElredorApplicationSearchDomainType searchDomainType;
      /// <summary>
      /// Unlike the scalar fields, this list has no ElredorRecordSerializable property; it is
      /// created on first access through Views.
      /// </summary>
      private List<string> views;

      /// <summary>
      /// Adds the given domain's View to the Views list.
      /// </summary>
      /// <param name="domain"></param>
	   public void MergeViews(ElredorApplicationSearchDomain domain)
	   {
	      // Appends only the other domain's View value, with no duplicate check, so merging the
	      // same domain twice lists its view twice; a null domain throws NullReferenceException.
	      Views.Add(domain.View);
	   }

      [ElredorRecordSerializable()]
	   public string SearchDomainId
	   {
	      get { return searchDomainId; }
	      internal set { searchDomainId = value; }
	   }

	   [ElredorRecordSerializable()]
      public string Description
      {
         get { return description; }
         internal set { description = value; }
      }

	   [ElredorRecordSerializable()]
      public string View
      {
         get { return view; }
         internal set { view = value; }
      }

      public List<string> Views
      {
         // Created lazily and never replaced, so every caller gets the same list instance and it
         // is never null.
         get {
                if (views == null)
                {
                    views = new List<string>();
                }
                return views;
            }
      }

      [ElredorRecordSerializable()]
      public string Column
      {
         get { return column; }
         internal set { column = value; }
      }

	   [ElredorRecordSerializable()]
      public string B2bWebPage
      {
         get { return b2bWebPage; }
         internal set { b2bWebPage = value; }
      }

	   [ElredorRecordSerializable()]
      public string WebPage
      {
         get { return webPage; }
         internal set { webPage = value; }
      }

	   [ElredorRecordSerializable()]
      public string Entity
      {
         get { return entity; }
         internal set { entity = value; }
      }

	   [ElredorRecordSerializable()]
	   public ElredorApplicationSearchDomainViewTechnology AvailableIn
	   {
	      get { return availableIn; }
	      internal set { availableIn = value; }
	   }

	   [ElredorRecordSerializable()]
      public bool UsedInSearchMethod
      {
         get { return usedInSearchMethod; }
         internal set { usedInSearchMethod = value; }
      }

	   [ElredorRecordSerializable()]
      public string WinUrl
      {
         get { return winUrl; }
         internal set { winUrl = value; }
      }

	   [ElredorRecordSerializable()]
      public string RwcUrl
      {
         get { return rwcUrl; }
         internal set { rwcUrl = value; }
      }
      
      [ElredorRecordSerializable()]
	   public ElredorApplicationSearchDomainType SearchDomainType
	   {
	      get { return searchDomainType; }
	      internal set { searchDomainType = value;  }
	   }

	   /// <summary>
	   /// Takes over only the AvailableIn property; for every other property it sets attr to null
	   /// and returns false. The flags become tokens joined by character 30 (the ASCII record
	   /// separator), in the fixed order WIN, WEB, RWC. Example: ApplicationForms plus WebClient
	   /// builds "WIN"+RS+"WEB"+RS, and the trailing separator is then trimmed; no flag set gives
	   /// an empty string.
	   /// </summary>
	   bool IElredorCustomRecordAttributeSerializer.Serialize(System.Reflection.PropertyInfo propertyInfo, object instance, out ElredorAttribute attr)
	   {
	      if(propertyInfo.Name == "AvailableIn") 
	      {
	         string strNew = "";
	         if (ElredorFlagUtil.ContainsFlag((int)availableIn, (int)ElredorApplicationSearchDomainViewTechnology.ApplicationForms))
	         {
	            strNew += "WIN" + (char.ConvertFromUtf32(30));
	         }
	         if (ElredorFlagUtil.ContainsFlag((int)availableIn, (int)ElredorApplicationSearchDomainViewTechnology.WebClient))
	         {
	            strNew += "WEB" + (char.ConvertFromUtf32(30));
	         }
	         if (ElredorFlagUtil.ContainsFlag((int)availableIn, (int)ElredorApplicationSearchDomainViewTechnology.RWC))
	         {
	            // RWC is the last token, so no separator is appended after it.
	            strNew += "RWC";
	         }

	         // A trailing separator is left whenever RWC is absent but an earlier flag was
	         // written, which is why it is stripped here.
	         if (strNew.EndsWith(char.ConvertFromUtf32(30), StringComparison.Ordinal))
	         {
	            strNew = strNew.Substring(0, strNew.Length - 1);
	         }

	         attr = new ElredorAlphaAttribute(strNew);
            return true; 

	      }

	      attr = null; 
	      return false; 
	   }

	   /// <summary>
	   /// Handles the same single property as Serialize and returns false for the rest. The cast
	   /// throws InvalidCastException if attr is not an ElredorAlphaAttribute.
	   /// </summary>
	   bool IElredorCustomRecordAttributeSerializer.Deserialize(System.Reflection.PropertyInfo propertyInfo, object instance, ElredorAttribute attr)
	   {
	      if(propertyInfo.Name == "AvailableIn") 
	      {
	         string str = ((ElredorAlphaAttribute)attr).GetValue();
	         // avail starts from the field's current value, not from zero.
	         int avail = (int) availableIn;
	         if (ElredorString.IsEmpty(str))
	         {
	            ElredorFlagUtil.SetFlag(ref avail, (int)ElredorApplicationSearchDomainViewTechnology.None);
	         }
            else
            {
               // Tokens are found with Contains, so separator characters and token order play no
               // part in parsing.
               if (str.Contains("WIN"))
               {
                  ElredorFlagUtil.SetFlag(ref avail, (int)ElredorApplicationSearchDomainViewTechnology.ApplicationForms);
               }
               if (str.Contains("WEB"))
               {
                  ElredorFlagUtil.SetFlag(ref avail, (int)ElredorApplicationSearchDomainViewTechnology.WebClient);
               }
               if (str.Contains("RWC"))
               {
                  ElredorFlagUtil.SetFlag(ref avail, (int)ElredorApplicationSearchDomainViewTechnology.RWC);
               }

               // Writes the flags gathered from all three tokens back into the field in one
               // assignment.
               availableIn = (ElredorApplicationSearchDomainViewTechnology) avail;
            }
            return true; 
	      }
	      return false; 
	   }
	} 
	#endregion
 
	#region DetailedSearchItem

	/// <summary>
	/// A saved search entry for the user profile, keyed in the custom dictionary by its search item
	/// id.
	/// </summary>
	public class DetailedSearchItem : IElredorUserProfileEntity
	{

		#region Variables
		private string searchItemId;
		private string description;
		private IElredorSearchExploreSource source;
		private bool isOnlySearchSource;
		private long lastSelectedTime;
		#endregion

		#region Properties
		[ElredorRecordSerializable()]
		public string SearchItemId
		{
			get { return searchItemId; }
			set { searchItemId = value; }
		}

		[ElredorRecordSerializable()]
		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		[ElredorRecordSerializable()]
		public IElredorSearchExploreSource Source 
		{
			get { return source; }
			set { source = value; }
		}

		[ElredorRecordSerializable()]
		public bool IsOnlySearchSource
		{
			get { return isOnlySearchSource; }
			set { isOnlySearchSource = value; }
		}

		[ElredorRecordSerializable()]
		public long LastSelectedTime
		{
			get { return lastSelectedTime; }
			set { lastSelectedTime = value; }
		}
	
		#endregion

		#region Constructors
		public DetailedSearchItem()
		{
		}
		public DetailedSearchItem(string id, string description, IElredorSearchExploreSource source, bool isOnlySearchSource)
		{
			searchItemId = id;
			this.description = description;
			this.source = source;
			this.isOnlySearchSource = isOnlySearchSource;
		}

		/// <summary>
		/// Leaves description and source null, so ToString returns null for items built this way.
		/// </summary>
		public DetailedSearchItem(string id, long timeStamp, bool isOnlySearchSource)
		{
			searchItemId = id;
			lastSelectedTime = timeStamp;
			this.isOnlySearchSource = isOnlySearchSource;
		}

		#endregion
	
		public override string ToString()
		{
			return description; 
		}


      //---------------------------------------------------------------------------
      //-------------------  IElredorUserProfileEntity  -------------------------------
      //---------------------------------------------------------------------------

      public string ProfileEntityKey
		{
		// Each read produces a fresh GUID, so two reads of this key are never equal; a caller
		// needing a stable value must keep the first result.
		get{ return Guid.NewGuid().ToString();}
		}

      public string CustomDictionaryKey
      {
         // Null when the parameterless constructor was used and SearchItemId was never set.
         get { return searchItemId;}
      }
   }
	#endregion


	#region ElredorColumnInfo
	/// <summary>
	/// Metadata for one column of a view: datatype tests, flags and references, lazily loaded
	/// enumeration values, and API-call columns whose names act as format templates.
	/// </summary>
	public class ElredorColumnInfo
	{
		private string _name;
		private ElredorViewInfo _view;
		private string _datatype;
		private string _requiredFlag;
		private string _prompt;
		private string _typeFlag;
		private string _reference;
		private string _enumeration;
		private string _enumerationPackage;
		private int _ordinal;
		private bool _bEnumerationInit;
		private bool _isLookUp;
		private List<KeyValuePair<string, string>> _enumerationItems;
		private List<ElredorColumnInfo> _functions = new List<ElredorColumnInfo>();
		private List<ElredorColumnInfo> _functionParameters;

		/// <summary>
		/// Compared against the upper-cased column name in IsFrameworkColumn.
		/// </summary>
		private static readonly string[] frameworkColumns = { "OBJID", "OBJVERSION", "OBJKEY", "OBJEVENTS", "OBJSTATE", "TEXT_ID$" };

		/// <summary>
		/// Thread-static, so each thread resolves the service once and keeps its own cached
		/// instance.
		/// </summary>
		[ThreadStatic]
		private static IElredorPLSQLEnumerationService plSQLEnumerationService;

		#region Lambda Expressions

		/// <summary>
		/// Static delegates used by EnumerationItems: the first gets (enumeration, package), the
		/// second the view's package for OBJSTATE. They must be assigned before those branches run,
		/// since a null delegate throws when invoked.
		/// </summary>
		internal static Func<string, string, IEnumerable<KeyValuePair<string, string>>> EnumerationLoader = null;
		internal static Func<string, IEnumerable<KeyValuePair<string, string>>> StateEnumerationLoader = null;

		#endregion

		public ElredorColumnInfo(ElredorViewInfo ownerView, string columnName, string datatype, string requiredFlag, string prompt, string typeFlag, string reference, string enumeration, string enumerationPackage, bool isLookUp, int ordinal)
		{
			_view = ownerView;
			// Upper-casing here makes later name tests such as IsApiCall and IsFrameworkColumn
			// case-insensitive; a null name throws.
			_name = columnName.ToUpperInvariant();
			_datatype = datatype;
			_requiredFlag = requiredFlag;
			_prompt = prompt;
			_typeFlag = typeFlag;
			_reference = reference;
			_enumeration = enumeration;
			_isLookUp = isLookUp;
			_enumerationPackage = enumerationPackage;
			_ordinal = ordinal;
		}

		/// <summary>
		/// A api call.
		/// </summary>
		/// <param name="parentColumn"></param>
		/// <param name="columnName"></param>
		/// <param name="datatype"></param>
		/// <param name="prompt"></param>
		public ElredorColumnInfo(ElredorColumnInfo parentColumn, string columnName, string datatype, string prompt)
		{
			// Builds a column from a parent column's view, marked mandatory ("M") with type flag
			// "A" and no reference or enumeration; Ordinal stays 0.
			_view = parentColumn.View;
			_name = columnName.ToUpperInvariant();
			_datatype = datatype;
			_requiredFlag = "M";
			_prompt = prompt;
			_typeFlag = "A";
			_reference = string.Empty;
			_enumeration = string.Empty;
			_enumerationPackage = string.Empty;
			_isLookUp = false;

			// For a name such as "ORDER_API.GET_TEXT(ORDER_NO, LINE_NO)" this collects the
			// ORDER_NO and LINE_NO columns of the view and rewrites the name to
			// "ORDER_API.GET_TEXT({0})".
			if (IsApiCall)
			{
				ScanFunctionParameters();
			}
		}

		/// <summary>
		/// Formats a column identifier as [View].[COLUMN]
		/// </summary>
		public string ID
		{
			get
			{
				// API-call columns return their template name without the view prefix, because the
				// name already identifies the call.
				if (IsApiCall)
				{
					return Name;
				}

				return string.Format("{0}.{1}", View.Name, Name);
			}
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public string Datatype
		{
			get { return _datatype; }
		}

		public string Prompt
		{
			get { return _prompt; }
		}

		public string TypeFlag
		{
			get { return _typeFlag; }
		}

		public string Reference
		{
			get { return _reference; }
		}

		public string Enumeration
		{
			get { return _enumeration; }
		}

		public string EnumerationPackage
		{
			get { return _enumerationPackage; }
		}

		public int Ordinal
		{
			get { return _ordinal; }
		}

		public bool HasForeignKeyReference
		{
			// An enumeration column is never reported as a foreign key, even when it has a
			// Reference.
			get { return (!IsEnumeration && !string.IsNullOrEmpty(_reference)); }
		}

		public bool IsParentKey
		{
			get { return _typeFlag == "P"; }
		}

		public bool IsMandatory
		{
			get { return (_requiredFlag == "M"); }
		}

		public bool IsClob
		{
			// Throws NullReferenceException if the datatype is null; the other datatype tests
			// below have the same precondition.
			get { return _datatype.Equals("LONG_TEXT", StringComparison.Ordinal); }
		}

		public bool IsEnumeration
		{
			get { return ((!string.IsNullOrEmpty(_enumeration))); }
		}

		/// <summary>
		/// Checks if column has an LOV Onterface.
		/// </summary>
		public bool IsLookUp
		{
			get { return _isLookUp; }
		}

		public bool IsMultiEnumeration
		{
			// Needs both a datatype ending in "/LIST" and a non-empty enumeration name.
			get { return Datatype.EndsWith("/LIST") && IsEnumeration; }
		}

		public bool IsObjState
		{
			get { return _enumeration == "OBJSTATE"; }
		}

        public bool IsDate
        {
            // Includes "DATE/DATETIME" through IsDateTime but not "DATE/TIME", which only IsTime
            // reports.
            get { return Datatype.Equals("DATE/DATE") || Datatype.Equals("DATE") || IsDateTime; }
        }

		public bool IsDateTime
		{
			get { return Datatype.Equals("DATE/DATETIME", StringComparison.Ordinal); }
		}

		public bool IsTime
		{
			get { return Datatype.Equals("DATE/TIME", StringComparison.Ordinal); }
		}

		public bool IsNumber
        {
            get { return Datatype.StartsWith("NUMBER"); }
        }

		/// <summary>
		/// Checks if datatype is String. Also checks for STRING & UPPERCASE and LONG_STRING for legacy compliance.
		/// </summary>
		public bool IsString
		{
			// "LONG_STRING" does not start with "STRING", so it needs its own prefix test.
			get { return Datatype.StartsWith("STRING") || Datatype.StartsWith("LONG_STRING"); }
		}

		public bool IsCustomReference
		{
			get { return Datatype.StartsWith("REFERENCE"); }
		}

		public bool IsUpperCase
		{
			// Matches "UPPERCASE" anywhere in the datatype, not only as a suffix.
			get { return Datatype.Contains("UPPERCASE"); }
		}

		public bool IsFrameworkColumn
		{
			get { return frameworkColumns.Contains(_name.ToUpperInvariant()); }
		}

		public bool IsApiCall
		{
			// Stays true after ScanFunctionParameters, because only the argument text between the
			// brackets is replaced.
			get { return _name.ToUpperInvariant().Contains("_API."); }
		}

		public ElredorViewInfo View
		{
			get { return _view; }
		}

		public IEnumerable<KeyValuePair<string, string>> EnumerationItems
		{
			get
			{
				// The first read creates the list and marks it for loading. Values are loaded only
				// while _bEnumerationInit is true, then the flag is cleared, so later reads return
				// the cached list until EnumerationInvalidate clears it and sets the flag again.
				if (_enumerationItems == null)
				{
					_enumerationItems = new List<KeyValuePair<string, string>>();
					_bEnumerationInit = true;
				}

				if (_bEnumerationInit)
				{
					// State is special
					if (Enumeration == "OBJSTATE")
					{
						// State enumerations come from the state loader keyed by the owning view's
						// package, not from the enumeration name.
						_enumerationItems.AddRange(StateEnumerationLoader(View.Package));
					}
					else
					{
						// Lookup columns skip the PL/SQL enumeration service and always fall
						// through to EnumerationLoader.
						var definedEnum = IsLookUp ? null : PLSQLEnumerationService.Get(Enumeration);

						if (definedEnum != null)
						{
							_enumerationItems.AddRange(definedEnum.Values);
						}
						else
						{
							_enumerationItems.AddRange(EnumerationLoader(Enumeration, EnumerationPackage));
						}
					}
						
						

					_bEnumerationInit = false;
				}

				// Returns the internal list itself, so a caller holding it sees it emptied by
				// EnumerationInvalidate and refilled on the next read.
				return _enumerationItems;
			}
		}

		/// <summary>
		/// Only relevant to CLOB columns
		/// </summary>
		public IList<ElredorColumnInfo> Functions
		{
			get { return _functions; }
        }

		/// <summary>
		/// Resets all enumeration data.
		/// </summary>
		public void EnumerationInvalidate()
		{
			// Does nothing before the first read, because the list does not exist yet and the
			// first read will load it anyway.
			if (_enumerationItems != null)
			{
				_enumerationItems.Clear();
				_bEnumerationInit = true;
			}
		}

		#region PL/SQL Functions

        /// <summary>
        /// Used only when generating API calls for CLOB API's where the column is missing
        /// within the supplied View.
        /// </summary>
        /// <returns></returns>
		public string GetApiCall()
		{
			// Works only for API-call columns built by the parent-column constructor, because only
			// ScanFunctionParameters creates _functionParameters; on any other column the foreach
			// throws NullReferenceException. Each parameter becomes "<view database
			// name>.<column>", with "_DB" appended for enumeration columns. Example: ORDER_NO and
			// the enumeration STATE on view database name X give "X.ORDER_NO,X.STATE_DB" inside
			// "({0})".
			System.Text.StringBuilder builder = new System.Text.StringBuilder();

			foreach (ElredorColumnInfo col in _functionParameters)
			{
				builder.AppendFormat("{0}.{1},", col.View.NameDatabase, col._name + ((col.IsEnumeration ? "_DB" : string.Empty)));
			}

			// The name is the format string, so any other brace in it would make string.Format
			// throw FormatException.
			return string.Format(_name, builder.ToString().TrimEnd(','));
		}

		/// <summary>
		/// Sorts all API functions internally
		/// </summary>
		public void SortFunctions()
		{
			// Orders by Name using string.CompareTo, which compares by the current culture, not
			// ordinally.
			_functions.Sort((c1, c2) => c1.Name.CompareTo(c2.Name));
		}

		#endregion

		public override string ToString()
		{
			// Unlike ID, this always adds the view prefix, even for API-call columns.
			return string.Format("{0}.{1}", View.Name, Name);
		}

		#region Private Methods

		private IElredorPLSQLEnumerationService PLSQLEnumerationService
		{
			get
			{
				if (plSQLEnumerationService == null)
				{
					// Resolved from the application's service registry on the first read per
					// thread.
					plSQLEnumerationService = IElredorApplication.ElredorApplication.Services.GetServiceProvider<IElredorPLSQLEnumerationService>();
				}

				return plSQLEnumerationService;
			}
		}

		/// <summary>
		/// Scans the column name for any function arguments
		/// and prepares the internal function parameter list.
		/// </summary>
		private void ScanFunctionParameters()
		{
			_functionParameters = new List<ElredorColumnInfo>();

			// Looks for the first '(' after "_API." and the next ')'. If no ')' follows, iEnd is
			// -1 and the Substring call throws ArgumentOutOfRangeException.
			int iStart = (_name.IndexOf('(', _name.IndexOf("_API.")) + 1);
			int iEnd = _name.IndexOf(')', iStart);

			string strParent = _name.Substring(iStart, iEnd - iStart);
			string[] strParams = strParent.Split(',');

			foreach (string param in strParams)
			{
				// Arguments that are not columns of the view are dropped, so they do not appear in
				// the call built by GetApiCall.
				ElredorColumnInfo c = _view.GetColumn(param.Trim().ToUpperInvariant());
				if (c != null)
				{
					_functionParameters.Add(c);
				}
			}

			// Replaces the argument text with "{0}": "A_API.F(B, C)" becomes "A_API.F({0})", ready
			// for string.Format in GetApiCall.
			_name = _name.Remove(iStart, iEnd - iStart);
			_name = _name.Insert(iStart, "{0}");
		}
		
		/// <summary>
		/// Turns a database name into a prompt: "ORDER_NO" gives 'O', then "rder", then the '_'
		/// sets newWord so 'N' is added as " N", then 'o', giving "Order No". Runs of underscores
		/// produce one space, and a trailing underscore adds nothing.
		/// </summary>
		private static string DbNameToPrompt(string DbName)
		{
			if (string.IsNullOrEmpty(DbName))
			{
				return string.Empty;
			}
			else
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append(char.ToUpperInvariant(DbName[0]));
				bool newWord = false;

				for (int i = 1; i < DbName.Length; i++)
				{
					if (DbName[i] == '_')
					{
						newWord = true;
					}
					else if (newWord)
					{
						newWord = false;
						sb.Append(' ');
						sb.Append(char.ToUpperInvariant(DbName[i]));
					}
					else
					{
						sb.Append(char.ToLowerInvariant(DbName[i]));
					}
				}

				return sb.ToString();
			}
		}        

		#endregion

	}
	#endregion

	#region ElredorDeviceSpecificSettingsEventArgs
	/// <summary>
	/// Carries only a device name, fixed at construction.
	/// </summary>
	public class ElredorDeviceSpecificSettingsEventArgs : EventArgs
	{
		#region Variables
		private string deviceName;
		#endregion
		#region Constructos
		public ElredorDeviceSpecificSettingsEventArgs(string deviceName)
		{
			this.deviceName = deviceName;
		}
		#endregion
		#region Methods
		public string DeviceName
		{
			get { return deviceName; }
		}
		#endregion
	}
	#endregion

	#region ElredorLuReferenceInfo
	/// <summary>
	/// A column's reference to a logical unit (LU), with the LU's base view and the key columns
	/// that link to it.
	/// </summary>
	public class ElredorLuReferenceInfo
	{
		#region Properties
		public string ReferenceString { get; private set; }
		public string LuName { get; private set; }
		public ElredorViewInfo View { get; private set; }
		public List<ElredorColumnInfo> Keys { get; private set; }
		#endregion

		#region Constructor / IInit
		internal ElredorLuReferenceInfo(ElredorColumnInfo column)
		{
			// Keys must exist before Initialize runs, because Initialize adds to it.
			Keys = new List<ElredorColumnInfo>();
			Initialize(column);
		}
		#endregion
		#region Public methods
		public override string ToString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			// Falls back to the LU name when no base view was found. Example: LU "Order" with keys
			// ORDER_NO and LINE_NO gives "Order(ORDER_NO,LINE_NO)".
			builder.AppendFormat("{0}(", View != null ? View.Name : LuName);
			foreach (var key in Keys)
			{
				builder.AppendFormat("{0},", key.Name);
			}
			// Removes the trailing comma. Keys always holds the source column, so there is always
			// one to remove.
			builder.Remove(builder.Length - 1, 1);
			builder.Append(")");

			return builder.ToString();
		}

		public override bool Equals(object obj)
		{
			if (obj is ElredorLuReferenceInfo)
			{
				// Equality compares only LuName, ignoring case, so references from different
				// columns to the same LU are equal.
				return ((ElredorLuReferenceInfo)obj).LuName.Equals(this.LuName, StringComparison.InvariantCultureIgnoreCase);
			}
			// Objects of other types fall back to object.Equals.
			return base.Equals(obj);
		}

		public override int GetHashCode()
		{
			return LuName.GetHashCode();
		}
		#endregion

		#region Private methods
		private void Initialize(ElredorColumnInfo column)
		{
			string luName;
			string[] keys;
			// The column's Reference must be non-null; ParseReference splits it without a null
			// check.
			ParseReference(column.Reference, out luName, out keys);

			// Looks the base view up in the application's global dictionary by LU name; null when
			// the LU has no base view.
			View = IElredorApplication.ElredorApplication.Dictionary.Views.GetBaseView(luName);
			ReferenceString = column.Reference;
			LuName = luName;
			// The referencing column is always a key, even when the view lookup fails.
			Keys.Add(column);

			// With no base view only the referencing column remains and no sorting is done.
			if (View == null)
			{
				return;
			}

			foreach (string key in keys)
			{
				// Key names are resolved against the referencing column's own view, not the
				// referenced one; names that are not found are dropped.
				ElredorColumnInfo col = column.View.GetColumn(key);
				if (col != null)
				{
					Keys.Add(col);
				}
			}

			// Sort keys by their ordinal
			Keys.Sort((c1, c2) => c1.Ordinal.CompareTo(c2.Ordinal));
		}

		/// <summary>
		/// Keeps only the text before the first '/'. Example: "Lu(a,b)/X" gives luName "Lu" and
		/// keys ["A","B"]. Keys are upper-cased but not trimmed, so "a, b" yields " B". With no '('
		/// the whole text is the LU name and keys is empty; a '(' with no later ')' makes end -1
		/// and Substring throw.
		/// </summary>
		internal static void ParseReference(string reference, out string luName, out string[] keys)
		{
			string strRemoveFlag = reference.Split('/')[0];
			int start = strRemoveFlag.IndexOf('(');
			if (start == -1)
			{
				luName = strRemoveFlag;
				keys = new string[0];
				return;
			}
			luName = strRemoveFlag.Substring(0, start);
			int end = strRemoveFlag.IndexOf(')', start);
			string keyString = strRemoveFlag.Substring(start + 1, end - start - 1).ToUpperInvariant();
			keys = keyString.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
		}
		#endregion
    }
	#endregion

	#region ElredorApplicationInfo
	/// <summary>
	/// Application-wide registry of assembly contents and UI items, exposed as read-only
	/// collections and serialized as XML.
	/// </summary>
	public class ElredorApplicationInfo
	{
		/// <summary>
		/// Initializes a new instance of ElredorApplicationInfo with default member values.
		/// </summary>
		public ElredorApplicationInfo()
		{
			// Every collection starts empty rather than null, so a Deserialize that finds no
			// section still leaves usable properties.
			this.assemblies = new List<ElredorAssemblyInfo>().AsReadOnly();
			this.dynamicTabPages = new List<ElredorDynamicTabPageInfo>().AsReadOnly();
			this.taskParameterSheets = new List<ElredorTaskParameterSheetInfo>().AsReadOnly();
			this.wizardPages = new List<ElredorWizardPageInfo>().AsReadOnly();
			this.reportOrderDialogs = new List<ElredorReportOrderDialogInfo>().AsReadOnly();
			this.reportParameterDialogs = new List<ElredorReportParameterDialogInfo>().AsReadOnly();
			this.plugins = new List<ElredorPluginInfo>().AsReadOnly();
			this.features = new ElredorReadOnlyDictionary<string, ElredorFeatureInfo>();
			this.customLOVs = new List<ElredorCustomLovInfo>().AsReadOnly();
			this.customizedForms = new List<ElredorCustomizedFormInfo>().AsReadOnly();
		}

		/// <summary>
		/// Initializes a new instance of ElredorApplicationInfo
		/// </summary>
        /// <param name="assemblies"></param>
        /// <param name="dynamicTabPages"></param>
        /// <param name="taskParameterSheets"></param>
        /// <param name="wizardPages"></param>
        /// <param name="reportOrderDialogs"></param>
		/// <param name="reportParameterDialogs"></param>
		/// <param name="customizedForms"></param>
		public ElredorApplicationInfo(List<ElredorAssemblyInfo> assemblies, List<ElredorDynamicTabPageInfo> dynamicTabPages, List<ElredorTaskParameterSheetInfo> taskParameterSheets, List<ElredorWizardPageInfo> wizardPages, List<ElredorReportOrderDialogInfo> reportOrderDialogs, List<ElredorReportParameterDialogInfo> reportParameterDialogs, List<ElredorCustomizedFormInfo> customizedForms)
		{
			// ReadOnlyCollection wraps the caller's list rather than copying it, so later changes
			// to those lists show through; a null list throws ArgumentNullException. Plugins,
			// features and custom LOVs are not passed in; AggregateAssemblyItems derives them.
			this.assemblies = new ReadOnlyCollection<ElredorAssemblyInfo>(assemblies);
			this.dynamicTabPages = new ReadOnlyCollection<ElredorDynamicTabPageInfo>(dynamicTabPages);
			this.taskParameterSheets = new ReadOnlyCollection<ElredorTaskParameterSheetInfo>(taskParameterSheets);
			this.wizardPages = new ReadOnlyCollection<ElredorWizardPageInfo>(wizardPages);
            this.reportOrderDialogs = new ReadOnlyCollection<ElredorReportOrderDialogInfo>(reportOrderDialogs);
			this.reportParameterDialogs = new ReadOnlyCollection<ElredorReportParameterDialogInfo>(reportParameterDialogs);
			this.customizedForms = new ReadOnlyCollection<ElredorCustomizedFormInfo>(customizedForms);

			AggregateAssemblyItems();
		}

		#region Instance Variables

		private ReadOnlyCollection<ElredorAssemblyInfo> assemblies;
		private ReadOnlyCollection<ElredorPluginInfo> plugins;
		private ElredorReadOnlyDictionary<string, ElredorFeatureInfo> features;
		private ReadOnlyCollection<ElredorCustomLovInfo> customLOVs;
		private ReadOnlyCollection<ElredorDynamicTabPageInfo> dynamicTabPages;
		private ReadOnlyCollection<ElredorTaskParameterSheetInfo> taskParameterSheets;
        private ReadOnlyCollection<ElredorReportOrderDialogInfo> reportOrderDialogs;
        private ReadOnlyCollection<ElredorReportParameterDialogInfo> reportParameterDialogs;
		private ReadOnlyCollection<ElredorWizardPageInfo> wizardPages;
		private ReadOnlyCollection<ElredorCustomizedFormInfo> customizedForms;

		#endregion
		
		#region Properties
		/// <summary>
		/// A ReadOnlyCollection of the assemblies of this application.
		/// </summary>
		public ReadOnlyCollection<ElredorAssemblyInfo> Assemblies
		{
			get { return assemblies; }
		}

		/// <summary>
		/// A ReadOnlyCollecton of the consolidated plugins from all the assemblies of this application.
		/// </summary>
		public ReadOnlyCollection<ElredorPluginInfo> Plugins
		{
			get { return plugins; }
		}

		/// <summary>
		/// A ReadOnlyCollecton of the consolidated ElredorFeatureInfos from all the assemblies of this application.
		/// WARNING: This property is obsolete and has been replaced with FeaturesDictionary for better performance.
		/// </summary>
        [Obsolete("This property is obsolete. Use property FeaturesDictionary returning an Weltador.Elredor.Core.ElredorReadOnlyDictionary instead for much better performance", false)]
        public ReadOnlyCollection<ElredorFeatureInfo> Features
        {
            get
            {
                // Built from the features dictionary on first read and cached; safe because
                // features is replaced only inside the constructor and Deserialize, before the
                // object is handed out.
                if (featuresReadOnlyList == null)
                {
                    List<ElredorFeatureInfo> items = new List<ElredorFeatureInfo>();
                    foreach (ElredorFeatureInfo info in features.Values)
                    {
                        items.Add(info);
                    }
                    featuresReadOnlyList = items.AsReadOnly();
                }
                return featuresReadOnlyList;
            }
        }

        private ReadOnlyCollection<ElredorFeatureInfo> featuresReadOnlyList;
        /// <summary>
		/// A ElredorReadOnlyDictionary with FeatureName:FeatureInfo as the KeyPair Value.
	    /// </summary>
		public ElredorReadOnlyDictionary<string,ElredorFeatureInfo> FeaturesDictionary
		{
            get { return features;}
		}


		/// <summary>
		/// A ReadOnlyCollecton of the consolidated customLOVs from all the assemblies of this application.
		/// </summary>
		public ReadOnlyCollection<ElredorCustomLovInfo> CustomLOVs
		{
			get { return customLOVs; }
		}

		/// <summary>
		/// A ReadOnlyCollecton of the consolidated DynamicTabPages from all the assemblies of this application.
		/// </summary>
		public ReadOnlyCollection<ElredorDynamicTabPageInfo> DynamicTabPages
		{
			get { return dynamicTabPages; }
		}

		/// <summary>
		/// A ReadOnlyCollecton of the consolidated TaskParameterSheets from all the assemblies of this application.
		/// </summary>
		public ReadOnlyCollection<ElredorTaskParameterSheetInfo> TaskParameterSheets
		{
			get { return taskParameterSheets; }
		}

		/// <summary>
		/// A ReadOnlyCollecton of the consolidated Wizards from all the assemblies of this application.
		/// </summary>
		public ReadOnlyCollection<ElredorWizardPageInfo> WizardPages
		{
			get { return wizardPages; }
		}

		/// <summary>
		/// A ReadOnlyCollecton of the consolidated CustomizedForms from all the assemblies of this application.
		/// </summary>
		public ReadOnlyCollection<ElredorCustomizedFormInfo> CustomizedForms
		{
			get { return customizedForms; }
		}

		/// <summary>
		/// A ReadOnlyCollecton of the consolidated ReportOrderDialogs from all the assemblies of this application.
		/// </summary>
		public ReadOnlyCollection<ElredorReportOrderDialogInfo> ReportOrderDialogs
		{
			get { return reportOrderDialogs; }
		}

		/// <summary>
		/// A ReadOnlyCollecton of the consolidated ReportParameterDialogs from all the assemblies of this application.
		/// </summary>
		public ReadOnlyCollection<ElredorReportParameterDialogInfo> ReportParameterDialogs
		{
			get { return reportParameterDialogs; }
		}
		#endregion
		#region Initialization
		private void AggregateAssemblyItems()
		{
			List<ElredorPluginInfo> pluginList = new List<ElredorPluginInfo>();
			// Keyed by each feature's UniqueName across all assemblies.
			Dictionary<string, ElredorFeatureInfo> featureList = new Dictionary<string, ElredorFeatureInfo>();
			List<ElredorCustomLovInfo> customLOVList = new List<ElredorCustomLovInfo>();

			foreach (ElredorAssemblyInfo ai in assemblies)
			{
				pluginList.AddRange(ai.Plugins);

				foreach (ElredorFeatureInfo featureInfo in ai.Features)
				{
					// Dictionary.Add throws ArgumentException if two assemblies define a feature
					// with the same UniqueName.
					featureList.Add(featureInfo.UniqueName, featureInfo);
				}
				customLOVList.AddRange(ai.CustomLOVs);
			}

			AggregateFeatureItems(ref featureList);

			plugins = pluginList.AsReadOnly();
			features = new ElredorReadOnlyDictionary<string, ElredorFeatureInfo>(featureList);
			customLOVs = customLOVList.AsReadOnly();
		}

		private void AggregateFeatureItems(ref Dictionary<string, ElredorFeatureInfo> featureList)
		{
		    // Maps each resolved sub-feature to the unique names of the features that list it, so
		    // parent links can be set once every feature has been seen.
		    Dictionary<ElredorFeatureInfo, List<string>> topLevelFeaturesPerSubFeature = new Dictionary<ElredorFeatureInfo, List<string>>();
			Dictionary<string, ElredorFeatureInfo> tempFeatureList = featureList;

			// Resolves each listed sub-feature name against the full feature dictionary, skips
			// names that cannot be resolved, and sets a feature's sub-features only when at least
			// one resolved. Example: A lists B and C, D lists B, giving the map B: [A, D] and C:
			// [A].
			Action<ElredorFeatureInfo> appendFeature = featureInfo =>
			{

				if (featureInfo.SubFeatureNames != null && featureInfo.SubFeatureNames.Count > 0)
				{
					List<ElredorFeatureInfo> lstSubFeature = new List<ElredorFeatureInfo>();

					foreach (string name in featureInfo.SubFeatureNames)
					{
						var subFeature = default(ElredorFeatureInfo);

						ElredorFeatureInfo.GetFeatureByName(ref subFeature, name, tempFeatureList);

						if (subFeature != null)
						{
							lstSubFeature.Add(subFeature);

							if (topLevelFeaturesPerSubFeature.ContainsKey(subFeature) == true)
							{
								topLevelFeaturesPerSubFeature[subFeature].Add(featureInfo.UniqueName);
							}
							else
							{
                                var lstTopFeature = new List<string>();
                                lstTopFeature.Add(featureInfo.UniqueName);

								topLevelFeaturesPerSubFeature.Add(subFeature, lstTopFeature);
							}
						}
					}

					if (lstSubFeature.Count > 0)
					{
						featureInfo.SubFeatuers(lstSubFeature);
					}
				}
			};

            // For each feature, get it's sub features (if any) and add it to the list
			foreach (ElredorFeatureInfo featureInfo in tempFeatureList.Values)
			{
				appendFeature(featureInfo);
			}

			// Second pass: each sub-feature gets its parent features, looked up again by name, as
			// top-level features.
			foreach (ElredorFeatureInfo subFeature in topLevelFeaturesPerSubFeature.Keys)
			{
			    List<ElredorFeatureInfo> lstTopFeatures = new List<ElredorFeatureInfo>();

			    foreach (string strTopFeature in topLevelFeaturesPerSubFeature[subFeature])
			    {
					var topLevelFeature = default(ElredorFeatureInfo);
					ElredorFeatureInfo.GetFeatureByName(ref topLevelFeature, strTopFeature, tempFeatureList);

					lstTopFeatures.Add(topLevelFeature);
			    }

			    subFeature.TopLevelFeatuers(lstTopFeatures);
			}

			featureList = tempFeatureList;
		}

		#endregion
		#region Serialization
		/// <summary>
		/// Serialize method which uses a standard Xmltextwriter.
		/// </summary>
		public void Serialize(System.Xml.XmlTextWriter writer)
		{
			// Writes a "Dictionary" root holding the seven passed-in collections in a fixed order.
			// Plugins, features and custom LOVs are not written because Deserialize derives them
			// again.
			writer.WriteStartDocument();
			writer.WriteStartElement("Dictionary");
			SerializerHelper.SerializeArray(writer, "Assemblies", this.assemblies);
			SerializerHelper.SerializeArray(writer, "DynamicTabs", this.dynamicTabPages);
			SerializerHelper.SerializeArray(writer, "TaskParameterSheets", this.taskParameterSheets);
			SerializerHelper.SerializeArray(writer, "WizardPages", this.wizardPages);
			SerializerHelper.SerializeArray(writer, "ReportOrderDialogs", this.reportOrderDialogs);
			SerializerHelper.SerializeArray(writer, "ReportParameterDialogs", this.reportParameterDialogs);
			SerializerHelper.SerializeArray(writer, "CustomizedForms", this.customizedForms);
			writer.WriteEndElement();
			writer.WriteEndDocument();
			// Closes the writer, so the caller cannot write more to it afterwards.
			writer.Close();
		}

		/// <summary>
		/// Returns the assemblyInfo objects contained within the serialized data.
		/// </summary>
		/// <param name="reader"></param>
		/// <returns></returns>
		public static ElredorApplicationInfo Deserialize(System.Xml.XmlReader reader)
		{
			// Starts from the default constructor, so any section missing from the XML stays an
			// empty collection.
			ElredorApplicationInfo appInfo = new ElredorApplicationInfo();
			while (reader.Read())
			{
				if (reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					// Self-closing section elements have no children to read and are skipped,
					// keeping the empty default.
					if (reader.IsEmptyElement) continue;
					// Sections are matched by element name wherever they occur; unrecognized
					// elements are passed over by the outer Read loop.
					if(reader.Name == "Assemblies") 
					{
						appInfo.assemblies = ElredorAssemblyInfo.Deserialize(reader.ReadSubtree()).AsReadOnly();
					}
					else if(reader.Name == "DynamicTabs") 
					{
						appInfo.dynamicTabPages = ElredorDynamicTabPageInfo.Deserialize(reader.ReadSubtree()).AsReadOnly();
					}
					else if(reader.Name == "TaskParameterSheets") 
					{
						appInfo.taskParameterSheets = ElredorTaskParameterSheetInfo.Deserialize(reader.ReadSubtree()).AsReadOnly();
					}
					else if(reader.Name == "WizardPages") 
					{
						appInfo.wizardPages = ElredorWizardPageInfo.Deserialize(reader.ReadSubtree()).AsReadOnly();
					}
					else if (reader.Name == "ReportOrderDialogs")
					{
						appInfo.reportOrderDialogs = ElredorReportOrderDialogInfo.Deserialize(reader.ReadSubtree()).AsReadOnly();
					}
					else if (reader.Name == "ReportParameterDialogs")
					{
						appInfo.reportParameterDialogs = ElredorReportParameterDialogInfo.Deserialize(reader.ReadSubtree()).AsReadOnly();
					}
					else if (reader.Name == "CustomizedForms")
					{
						appInfo.customizedForms = ElredorCustomizedFormInfo.Deserialize(reader.ReadSubtree()).AsReadOnly();
					}
				}
			}

			// Derives plugins, features and custom LOVs only after all sections are read, the same
			// way the list constructor does.
			appInfo.AggregateAssemblyItems();
			return appInfo;
		}
		#endregion
	}
	#endregion
} 
