using Weltador.Elredor.Data;

namespace Weltador.Elredor.Explorer.Interfaces
{
	/// <summary>
	/// Represents meta data used to initialize ElredorSearchExploreAttribute objects.
	/// </summary>
	public class ElredorSearchExploreAttributeMeta
	{
		/// <summary>
		/// Column acts as the key in the parent's index and cannot be changed after construction.
		/// </summary>
		private Weltador.Elredor.Data.ElredorDataColumn col;
		private string lovMethod;
		private string searchString;
		private bool showDetails;
		private ElredorSearchExploreMetaDictionary parentDictionary;

		/// <summary>
		/// Initializes a new instance of the ElredorSearchExploreAttributeMeta class with a specified ElredorDataColumn instance.
		/// </summary>
		/// <param name="col">The data column.</param>
		public ElredorSearchExploreAttributeMeta(ElredorDataColumn col)
		{
			// A null column is accepted here but fails when the item is added to a dictionary,
			// because it is used as a Hashtable key.
			this.col = col;
		}

		/// <summary>
		/// Initializes a new instance of the ElredorSearchExploreAttributeMeta class with a specified ElredorDataColumn instance and list method.
		/// </summary>
		/// <param name="col">The data column.</param>
		/// <param name="lovMethod">The name of the list method that should be called when the list value(s) is/are asked for.</param>
		public ElredorSearchExploreAttributeMeta(ElredorDataColumn col, string lovMethod) : this(col)
		{
			this.lovMethod = lovMethod;
		}

		/// <summary>
		/// Returns the ElredorDataColumn data column.
		/// </summary>
		public ElredorDataColumn Column
		{
			get {return this.col;}
		}

		/// <summary>
		/// Gets or sets the name of the list method that should be called when the list value(s) is/are asked for.
		/// </summary>
		public string LovMethod
		{
			get {return this.lovMethod;}
            set { this.lovMethod = value; }
		}

		/// <summary>
		/// Gets or sets the search string.
		/// </summary>
		public string SearchString
		{
			get { return this.searchString; }
			set { this.searchString = value; }
		}

		/// <summary>
		/// Gets or sets a boolean value specifying if details should be filled out in the LOV.
		/// </summary>
		public bool ShowDetails
		{
			get { return this.showDetails; }
			set { this.showDetails = value; }
		}

		internal void Validate()
		{
		}

		/// <summary>
		/// Set and cleared only by ElredorSearchExploreMetaDictionary when the item is added, replaced
		/// or removed.
		/// </summary>
		internal ElredorSearchExploreMetaDictionary Parent
		{
			get {return this.parentDictionary;}
			set {this.parentDictionary = value;}
		}
}
}
