using System;

namespace Weltador.Elredor.Data
{
	/// <summary>Definition of a simple virtual database column used for seaching.
	/// </summary>
	public class ElredorSearchDataColumn : ElredorDataColumn
	{
		//* If no query-prompt is defined explicitly then columnName should be used.
		private string prompt;

		/// <summary>
		/// Is this a derived attribute
		/// </summary>
		public bool Derived
		{
			get
			{
				// Derived is computed rather than stored, so setting DerivedColumnName to null or
				// empty turns it off.
				return !string.IsNullOrEmpty(DerivedColumnName);
			}
		}

		/// <summary>
		/// The derived attribute
		/// </summary>
		public string DerivedColumnName { get; set; }

		/// <summary>
		/// Name of an encode method
		/// </summary>
		public string EncodeMethod { get; set; }

		/// <summary>
		/// Value to use when checked is true
		/// </summary>
		public string CheckedValue { get; set; }

		/// <summary>
		/// Value to use when checked is false
		/// </summary>
		public string UnCheckedValue { get; set; }

		/// <summary>
		/// Format of the column
		/// </summary>
		public string FormatPicture { get; set; }

		/// <summary>
		/// Element for storing column-format
		/// </summary>
		public int Format { get; set; }

		// Holds if the values derrived by this attribute can be multi-valued.
		private bool multiValue = true;

		//* Search hint for how to suggest a search criteria for this field, could be any value but
		//* see ElredorSearchHint for constant values.
		private ElredorSearchHint searchHint;

		// Hold wether wildcards is permitted for this column
		private bool wildcardsPermitted = true;

		/// <summary>The constructor.</summary>
		/// <param name="name">attribute name</param>
		/// <param name="type">attribute type: one of the ElredorAttributeType enumeration constants</param>
		public ElredorSearchDataColumn(string name, ElredorAttributeType type)
			: base(name, type)
		{
		}

		/// <summary>
		/// This base constructor takes the display name instead of the type, so Type has to be
		/// assigned here.
		/// </summary>
		public ElredorSearchDataColumn(string name, string displayName, ElredorAttributeType type)
			: base(name, displayName)
		{
			Type = type;
		}

		/// <summary>The constructor. Use this constructor for creating columns representing compound rows. </summary>
		/// <param name="name">attribute name</param>
		/// <param name="type">attribute type: one of the ElredorAttributeType enumeration constants</param>
		/// <param name="termPath">a path leading to a compound row term</param>
		public ElredorSearchDataColumn(string name, ElredorAttributeType type, string termPath)
			: base(name, type, termPath)
		{
		}

		/// <summary>
		/// Package that contains the reference procedure
		/// </summary>
		public string Reference { get; set; }

		/// <summary>
		/// Package that contains the enumeration method
		/// </summary>
		public string EnumPackage { get; set; }

		/// <summary>
		/// Package that contains the encode method
		/// </summary>
		public string EncodePackage { get; set; }

		/// <summary>
		/// Filter for enumeration
		/// </summary>
		public string[] EnumFilter { get; set; }

		public bool EnumFilterExcludingItems { get; set; }


		/// <summary>
		/// True when this column is a reference
		/// </summary>
		public bool IsLookup { get; set; }

		public override string DisplayName
		{
			get
			{
				// With no prompt, the display name falls back to the base one.
				if (!ElredorString.HasValue(prompt))
				{
					return base.DisplayName;
				}
				else
				{
					return prompt;
				}
			}
		}

		public string Prompt
		{
			get
			{
				return prompt;
			}
			set
			{
				// A prompt equal to the base display name is not stored, so DisplayName keeps
				// following the base value. Setting it to the base name also leaves an earlier,
				// different prompt in place.
				if (value != base.DisplayName)
				{
					prompt = value;

				}
			}
		}

		public bool MultiValue
		{
			get
			{
				return multiValue;
			}
			set
			{
				multiValue = value;
			}
		}
		public ElredorSearchHint SearchHint
		{
			get
			{
				return searchHint;
			}
			set
			{
				searchHint = value;
			}
		}

		public bool IsParentKey { get; set; }

		/// <summary>
		/// Gets or sets whether wildcards is permitted to be used in search criteria on this column
		/// </summary>
		public bool WildcardsPermitted
		{
			get
			{
				return wildcardsPermitted;
			}
			set
			{
				wildcardsPermitted = value;
			}
		}

		/// <summary>
		/// Should always return false. To be overriden by subclass ElredorSearchMultSelEnumCol
		/// This is needed by the JAVA clients. For .Net clients do not use this variable
		/// </summary>
		public virtual bool IsMultiSelectionEnumeration
		{
			// Subclasses for multi-selection enumerations return true; every other column reports
			// false.
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Creates a clone of this column.
		/// </summary>
		public ElredorSearchDataColumn Clone()
		{
			ElredorSearchDataColumn newColumn;
			// The three-argument constructor carries TermPath over. Only the properties listed
			// below are copied, and EnumFilter is an array, so the clone and the original share
			// it.
			newColumn = new ElredorSearchDataColumn(this.Name, this.Type, this.TermPath);

			newColumn.CheckedValue = this.CheckedValue;
			newColumn.DerivedColumnName = this.DerivedColumnName;
			newColumn.EncodeMethod = this.EncodeMethod;
			newColumn.EnumerationType  = this.EnumerationType;
			newColumn.EnumMethod = this.EnumMethod;
			newColumn.EnumPackage = this.EnumPackage;
			newColumn.EncodePackage = this.EncodePackage;
			newColumn.EnumFilter = this.EnumFilter;
			newColumn.EnumFilterExcludingItems = this.EnumFilterExcludingItems;
			newColumn.IsLookup = this.IsLookup;
			newColumn.Format = this.Format;
			newColumn.FormatPicture = this.FormatPicture;
			newColumn.SearchHint = this.SearchHint;
			// This goes through the Prompt setter, so a prompt equal to the clone's base display
			// name is dropped and DisplayName falls back to that same text.
			newColumn.Prompt = this.Prompt;
			newColumn.Queryable = this.Queryable;
			newColumn.Reference = this.Reference;
			newColumn.ReferenceView = this.ReferenceView;
			newColumn.UnCheckedValue = this.UnCheckedValue;
			newColumn.WildcardsPermitted = this.WildcardsPermitted;
			newColumn.MultiValue = this.MultiValue;
			newColumn.IsParentKey = this.IsParentKey;
			return newColumn;
		}
	}
}
