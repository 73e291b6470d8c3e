using System;
using System.Collections;

namespace Weltador.Application.PlantDesign.Schema
{
	/// <summary>
	/// A customized collection, that can contains items of the AIProperty class
	/// </summary>
	public class AIPropertyCollection : CollectionBase
   {
      /// <summary>
      /// Keyed by property name, so names must be unique within a collection.
      /// </summary>
      Hashtable       propertyNames;
      /// <summary>
      /// Holds the subset of properties declared with nillable="false", keyed by name, for checks
      /// of required values.
      /// </summary>
      Hashtable       mandatoryProperties;

      /// <summary>
      /// constructor
      /// </summary>
      internal AIPropertyCollection()
      {
         propertyNames = new Hashtable();
         mandatoryProperties = new Hashtable();
     }
        #region Public methods

        /// <summary>
        /// Indexer
        /// </summary>
        public AIProperty this[int index]
      {
			get{ return (AIProperty) List[index]; }
        }

        
        /// <summary>
		/// Indexer
		/// </summary>
        public AIProperty this[string name]
		{
			// Returns null for an unknown name, because the Hashtable indexer does not throw.
			get{ return (AIProperty) propertyNames[name]; }
        }
        #endregion
       #region Internal methods
        /// <summary>
        /// A duplicate instance throws InvalidOperationException before anything is stored; a
        /// different instance with an already used name passes the IndexOf check but makes
        /// propertyNames.Add throw, after the item was already appended to List.
        /// </summary>
        internal int Add(AIProperty property)
        {
            if (-1 != List.IndexOf(property))
			{
					// There is item already, so throw an exception.
				throw new InvalidOperationException();
			}
        	
				// Add the item in the collection
			int index = List.Add(property);
        	
				// Add it to hash table to allow searching for Name
			propertyNames.Add(property.Name, property); 
        	
				// Check if the property is mandatory
			if(!property.IsNillable)	// cache it
				mandatoryProperties.Add(property.Name, property); 

			return index;
		}

		/// <summary>
		/// mandatory properties
		/// </summary>
      internal Hashtable MandatoryProperties 
		{ 
			// The live table is returned, so callers must not modify it.
			get { return mandatoryProperties; } 
       }
        #endregion

        #region Synchronisation of the lookup tables
        /// <summary>
        /// Empties the name and mandatory tables together with the list.
        /// </summary>
        protected override void OnClearComplete()
        {
            propertyNames.Clear();
            mandatoryProperties.Clear();
        }

        /// <summary>
        /// Drops the removed item from the name and mandatory tables.
        /// </summary>
        protected override void OnRemoveComplete(int index, object value)
        {
            AIProperty property = (AIProperty) value;
            if (propertyNames[property.Name] == value)
                propertyNames.Remove(property.Name);
            if (mandatoryProperties[property.Name] == value)
                mandatoryProperties.Remove(property.Name);
        }
        #endregion

         #region Declaration section from base object CollectionBase
        /// <summary>
		/// Copies the entire collection to the provided array at the specified
		/// starting index
		/// </summary>
		/// <param name="index">
		/// Starting index in the collection
		/// </param>
		public void CopyTo(AIProperty[] property,int index)
		{
			List.CopyTo(property,index);
		}
        

		/// <summary>
		/// Check if the collection contains the given element
		/// </summary>
		/// <param name="property">
		/// Element we are looking for.
		/// </param>
		/// <returns>
		/// True if the element is found in the collection
		/// </returns>
		public bool Contains(AIProperty property)
		{
			return List.Contains(property);
		}
	 
		/// <summary>
		/// Returns the index position of the given element in the collection.
		/// </summary>
		/// <param name="property">
		/// Element we are looking for
		/// </param>
		/// <returns>
		/// Index position of the element in the collection.
		/// </returns>
		public int IndexOf(AIProperty property)
		{
			return List.IndexOf(property);
		}
        #endregion
   }
}
