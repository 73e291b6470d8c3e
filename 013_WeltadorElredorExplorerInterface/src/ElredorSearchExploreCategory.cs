using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using System;
using System.Collections;

namespace Weltador.Elredor.Explorer.Interfaces
{
	/// <summary>
	/// Data structure to specify the criteria for a search explore path.
	/// </summary>
	public class ElredorSearchExploreCategory
	{
		private Weltador.Elredor.Data.ElredorDataColumn []columnMetas;
		private Weltador.Elredor.Data.ElredorDataColumn browseColumn;
		private string customLabel = null;
		private Weltador.Elredor.Data.ElredorCondition customCondition = null;
		private ElredorSearchExploreCategory parentCategory = null;
		private ElredorSearchExploreCategoryValueCollection values = new ElredorSearchExploreCategoryValueCollection();
		private ElredorSearchExploreCategoryCollection childCategories = null;
		private System.Collections.ArrayList excludedEnumValues = null;
		private string featureUrl = null;
		private string imageResource = null;
		private ElredorCondition referenceFilter = null;
		private ElredorCondition hierarchyRootFilter = null;
		private bool hierarchy = false;
		/// <summary>
		/// Defaults to true, unlike the other flags.
		/// </summary>
		private bool onlyLeafNodesConnected = true; // the only leaf nodes of the hierarchy can be connected to the data items
		private bool childCategoriesOnAllLevels = false;
        private ElredorSearchExploreCategoryValueEnumerationHandler valueEnumerationHandler;

		/// <summary>
		/// Initializes a new ElredorSearchExploreCategory.
		/// </summary>
		/// <param name="columnMetas">A ElredorDataColumn array containing the column path to display the search explore category. The last column represents the attribute to list in the search explore category.</param>
		public ElredorSearchExploreCategory(params ElredorDataColumn []columnMetas)
		{
			// The last column is the one browsed. An empty array throws IndexOutOfRangeException
			// and a null array throws NullReferenceException.
			this.columnMetas = columnMetas;
			// With a path like Order, Customer, Name, the browse column is Name.
			this.browseColumn = columnMetas[columnMetas.Length-1];
			ValidateColumnMetas();
		}

		/// <summary>
		/// Initializes a new ElredorSearchExploreCategory.
		/// </summary>
		/// <param name="customLabel">A custom label to use instead of the compiled label from the columns in the paramater columnMetas</param>
		/// <param name="columnMetas">A ElredorDataColumn array containing the column path to display the search explore category. The last column represents the attribute to list in the search explore category.</param>
		public ElredorSearchExploreCategory(string customLabel, params ElredorDataColumn []columnMetas)
		{
			this.customLabel = customLabel;
			this.columnMetas = columnMetas;
			// Same rule as the other column constructor: at least one column is required.
			this.browseColumn = columnMetas[columnMetas.Length-1];
			ValidateColumnMetas();
		}

		/// <summary>
		/// Initializes a new ElredorSearchExploreCategory.
		/// </summary>
		/// <param name="customLabel">A custom label of the category.</param>
		/// <param name="customCondition">A custom condition for the items in this category.</param>
		public ElredorSearchExploreCategory(string customLabel, ElredorCondition customCondition)
		{
			// The condition-only constructor leaves Columns and BrowseColumn null. Callers must
			// check before using them.
			this.customLabel = customLabel;
			this.customCondition = customCondition;
		}

		private void ValidateColumnMetas()
		{
			// Reads the contained and parent metadata of each adjacent pair of columns. The
			// results are discarded, so any effect comes only from what those getters do.
			for (int i = 1; i < columnMetas.Length; i++)
			{
				ElredorDataColumnCollection refColumnMetas = columnMetas[i-1].ContainedRecordMeta;

				ElredorDataColumnCollection parentContainerMeta = columnMetas[i].ParentContainerMeta;
			}
		}
        
		// App properties

		/// <summary>
		/// Gets the custom label.
		/// </summary>
		public string CustomLabel
		{
			get {return this.customLabel;}
		}

		/// <summary>
		/// Gets the custom condition.
		/// </summary>
		public ElredorCondition CustomCondition
		{
			get {return this.customCondition;}
		} 

		/// <summary>
		/// Gets or sets a ElredorCondition that will filter among the values of the reference columns.
		/// </summary>
		public ElredorCondition ReferenceFilter
		{
			get {return this.referenceFilter;}
			set {this.referenceFilter = value;}
		}

		/// <summary>
		/// Gets or sets a boolean value that indicates if this search explore category has a hierarchical relationship.
		/// </summary>
		public bool Hierarchy
		{
			get {return this.hierarchy;}
			set {this.hierarchy = value;}
		}

		/// <summary>
		/// Gets or sets a ElredorCondition that will be used to indicate root items. This ElredorCondition is used in conjunction with the Hierarchy paramater.
		/// </summary>
		public ElredorCondition HierarchyRootFilter
		{
			get {return this.hierarchyRootFilter;}
			set {this.hierarchyRootFilter = value;}
		}

		/// <summary>
		///  Gets or sets a boolean value indicating if only the leaf nodes of the hierarchy can be connected to the data items.
		/// </summary>
		public bool OnlyLeafNodesConnected
		{
			get {return this.onlyLeafNodesConnected;}
			set {this.onlyLeafNodesConnected = value;}
		} 

		/// <summary>
		/// Gets or sets a boolean value that indicates if child categories will be generated on all levels. By default child categories will be generated only on leaf nodes.
		/// </summary>
		public bool ChildCategoriesOnAllLevels
		{
			get {return this.childCategoriesOnAllLevels;}
			set {this.childCategoriesOnAllLevels = value;}
		}

		/// <summary>
		/// Returns a collection containing allowed values of this search explore category.
		/// </summary>
		public ElredorSearchExploreCategoryValueCollection Values
		{
			get {return this.values;}
		}

		/// <summary>
		/// Occurs when a value enumeration is requested for a search explore category.
		/// </summary>
		public event ElredorSearchExploreCategoryValueEnumerationHandler EnumerateValues
		{
			add { this.valueEnumerationHandler += value; }
			remove { this.valueEnumerationHandler -= value; }
		}

		/// <summary>
		/// Raises the EnumerateValues event which generates child categories for a search explore category.
		/// </summary>
		public void OnEnumerateValues()
		{
			// With no subscribers this does nothing, and the category gets no enumerated children.
			if (this.valueEnumerationHandler != null)
			{
				this.valueEnumerationHandler(this);
			}
		}

		/// <summary>
		/// Gets the ElredorDataColumns defining the ElredorSearchExploreCategory. This is an array the size of which will be one if the CreateExploreCategory method which takes a string containing a business object as parameter was used to create it.
		/// </summary>
		public ElredorDataColumn[] Columns
		{
			get {return this.columnMetas;}
		}

		/// <summary>
		/// Gets the ElredorDataColumn to browse child categories for the current category.
		/// </summary>
		public ElredorDataColumn BrowseColumn
		{
			get {return this.browseColumn;}
		}

		/// <summary>
		/// Gets or sets a featureUrl to use be used instead of the path were the search explore connected to this category was created.
		/// </summary>
		public string FeatureUrl
		{
			get {return this.featureUrl;}
			set {this.featureUrl = value;}
		}

		/// <summary>
		/// Gets or sets an imageResource to use instead of the image in the path were the search explore connected to this category was created.
		/// </summary>
		public string ImageResource
		{
			get {return this.imageResource;}
			set {this.imageResource = value;}
		}

		/// <summary>
		/// Returns a collection containing child search explore categories.
		/// </summary>
		public ElredorSearchExploreCategoryCollection ChildCategories
		{
			get
			{
				// Created lazily, so the collection's parent link always points to this category.
				if (childCategories == null)
				{
					childCategories = new ElredorSearchExploreCategoryCollection(this);
				}
				return childCategories;
			}
		}

		/// <summary>
		/// Gets the parent category, if this search explore is already a child category.
		/// </summary>
		public ElredorSearchExploreCategory ParentCategory
		{
			get {return this.parentCategory;}
		}

		/// <summary>
		/// Gets the excluded enumeration values used in child category generation.
		/// </summary>
		public System.Collections.ArrayList ExcludedEnumerationValues
		{
			// Null until ExcludeEnumerations is first called.
			get {return this.excludedEnumValues;}
		}

		/// <summary>
		/// Exclude the specified values in the specified enumeration type when child category enumeration is performed.
		/// </summary>
		public void ExcludeEnumerations(System.Type type, object []values)
		{
			// Each call replaces the earlier exclusions instead of adding to them.
			if (excludedEnumValues == null)
			{
				excludedEnumValues = new System.Collections.ArrayList();
			}
			else
			{
				excludedEnumValues.Clear();
			}

			for (int i = 0; i < values.Length; i++)
			{
				// Values are stored as enumeration names, not raw values. Callers comparing
				// against the list must use names.
				excludedEnumValues.Add(ElredorTypedEnumeration.EnumValueToName(type, values[i]));
			}
		}

		/// <summary>
		/// Called only by ElredorSearchExploreCategoryCollection.Add, so a category's parent follows
		/// the collection it was last added to.
		/// </summary>
		internal void SetParent(ElredorSearchExploreCategory parentCategory)
		{
			this.parentCategory = parentCategory;
		}
	}

	/// <summary>
	/// Represents a value of a search explore category.
	/// </summary>
	public class ElredorSearchExploreCategoryValue
	{
		private string valueLabel;
		private string valueData;

		/// <summary>
		/// Initializes a new ElredorSearchExploreCategoryValue
		/// </summary>
		/// <param name="valueLabel">The display value.</param>
		/// <param name="valueData">The internal value.</param>
		public ElredorSearchExploreCategoryValue(string valueLabel, string valueData)
		{
			this.valueLabel = valueLabel;
			this.valueData = valueData;
		}

		/// <summary>
		/// Gets the display value.
		/// </summary>
		public string ValueLabel
		{
			get {return this.valueLabel;}
		}

		/// <summary>
		/// Gets the internal value.
		/// </summary>
		public string ValueData
		{
			get {return this.valueData;}
		}
	}

	/// <summary>
	/// Represents a collection containing ElredorSearchExploreCategoryValue objects.
	/// </summary>
	public class ElredorSearchExploreCategoryValueCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// Adds a ElredorSearchExploreCategoryValue instance to the collection.
		/// </summary>
		public ElredorSearchExploreCategoryValue Add(ElredorSearchExploreCategoryValue value)
		{
			List.Add(value);
			return value;
		}

		/// <summary>
		/// Adds a ElredorSearchExploreCategoryValue instance to the collection.
		/// value.
		/// </summary>
		/// <param name="valueLabel">The display value.</param>
		/// <param name="valueData">The internal value.</param>
		public ElredorSearchExploreCategoryValue Add(string valueLabel, string valueData)
		{
			return Add(new ElredorSearchExploreCategoryValue(valueLabel, valueData));
		}

		/// <summary>
		/// Gets or sets the ElredorSearchExploreCategoryValue at the specified index.
		/// </summary>
		public ElredorSearchExploreCategoryValue this[int index]
		{
			get {return ((ElredorSearchExploreCategoryValue)(List[index]));}
			// Setting by index stores the value without any check. Null is accepted.
			set {List[index] = value;}
		}
	}

	/// <summary>
	/// Represents a collection containing ElredorSearchExploreCategory objects.
	/// </summary>
	public class ElredorSearchExploreCategoryCollection : System.Collections.CollectionBase
	{
		private ElredorSearchExploreCategory parentCategory;

		/// <summary>
		/// Initializes a new ElredorSearchExploreCategoryCollection
		/// </summary>
		/// <param name="parentCategory">The parent category to add children to.</param>
		public ElredorSearchExploreCategoryCollection(ElredorSearchExploreCategory parentCategory)
		{
			this.parentCategory = parentCategory;
		}

		/// <summary>
		/// Gets or sets the ElredorSearchExploreCategory at the specified index.
		/// </summary>
		public ElredorSearchExploreCategory this[int index]
		{
			get {return ((ElredorSearchExploreCategory)(this.List[index]));}
			// The indexer setter and Insert do not call SetParent, so categories placed this way
			// keep their old ParentCategory. Only Add and AddRange set it.
			set {this.List[index] = value;}
		}

		/// <summary>
		/// Adds a ElredorSearchExploreCategory instance to the collection.
		/// </summary>
		public int Add(ElredorSearchExploreCategory value)
		{
			// The parent is set before the category is added to the list. A category added to a
			// second collection is re-parented, but it stays listed in the first one.
			value.SetParent(parentCategory);
			return List.Add(value);
		}

		/// <summary>
		/// Adds a range of ElredorSearchExploreCategory instances to the collection.
		/// </summary>
		public void AddRange(ElredorSearchExploreCategory []categories)
		{
			for (int i = 0; i < categories.Length; i++)
			{
				this.Add(categories[i]);
			}
		}

		/// <summary>
		/// Copies the collection items to the received ElredorSearchExploreCategory array starting at the desired destination array index.
		/// </summary>
		/// <param name="array">The destination array.</param>
		/// <param name="index">The zero-based index in array at which copying begins.</param>
		public void CopyTo(ElredorSearchExploreCategory []array, int index)
		{
			List.CopyTo(array, index);
		}

		/// <summary>
		/// Determines whether the collection contains the specified ElredorSearchExploreCategory instance.
		/// </summary>
		/// <param name="value">The ElredorSearchExploreCategory instance to locate in the collection.</param>
		/// <returns>true if value is found in the collection; otherwise, false.</returns>
		public bool Contains(ElredorSearchExploreCategory value)
		{
			return List.Contains(value);
		}

		/// <summary>
		/// Indicates the location of a specified item within the collection.
		/// </summary>
		/// <param name="value">The ElredorSearchExploreCategory instance whose location in the collection is to be returned.</param>
		/// <returns>The index of the specified ElredorSearchExploreCategory parameter if found in the collection; otherwise, -1.</returns>
		public int IndexOf(ElredorSearchExploreCategory value)
		{
			return List.IndexOf(value);
		}

		/// <summary>
		/// Removes the first occurrence of a specific ElredorSearchExploreCategory instance from the collection.
		/// </summary>
		/// <param name="value">The ElredorSearchExploreCategory instance to remove from the collection.</param>
		public void Remove(ElredorSearchExploreCategory value)
		{
			List.Remove(value);
		}

		/// <summary>
		/// Inserts an item into the collection at the specified index.
		/// </summary>
		/// <param name="index">The index at which to insert.</param>
		/// <param name="value">The ElredorSearchExploreCategory item to insert.</param>
		public void Insert(int index, ElredorSearchExploreCategory value)
		{
			List.Insert(index, value);
		}
	}
}
