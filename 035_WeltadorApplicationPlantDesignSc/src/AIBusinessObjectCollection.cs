namespace Weltador.Application.PlantDesign.Schema
{
    using System;
    using System.Collections;
    /// <summary>
    /// Collection of BusinessObject.
    /// </summary>
    public class AIBusinessObjectCollection : CollectionBase
    {
        #region Fields
        /// <summary>
        /// Collection key is the business object type.
        /// </summary>
        private Hashtable businessObjectTypes;
        #endregion

        #region Constructor and Destructor

        #region AIBusinessObjectCollection
        /// <summary>
        /// Constructor.
        /// </summary>
        internal AIBusinessObjectCollection() 
        {
            // Lookup by type compares keys with their Equals and GetHashCode, so only one business
            // object can be registered for each type.
            businessObjectTypes = new Hashtable();
        }
        #endregion

        #endregion
        #region Indexer
        /// <summary>
        /// Indexer
        /// </summary>
        public AIBusinessObject this[int index] 
        {
            get 
            { 
                // An index outside 0 to Count - 1 throws ArgumentOutOfRangeException.
                return (AIBusinessObject)List[index]; 
            }
        }

        /// <summary>
        /// Indexer
        /// </summary>
        public AIBusinessObject this[AIBusinessObjectType type] 
        {
            get 
            { 
                // Returns null when no entry is keyed by this type, and a null type throws
                // ArgumentNullException.
                return (AIBusinessObject)businessObjectTypes[type]; 
            }
        }
        #endregion

        #region Methods

        #region Add
        /// <summary>
        /// Adds a new AIBusinessObject to the collection.
        /// This method is internal so that only this assembly may call it.
        /// </summary>
        /// <param name="businessObject"></param>
        /// <returns></returns>
        internal int Add(AIBusinessObject businessObject) 
        {
            // Business object for this object may not already be a part of collection.
            if (-1 != List.IndexOf(businessObject)) 
            {
                // Rejects any object that is Equals to one already held, found by a linear scan. A
                // null object passes this check and is then refused by the list with
                // ArgumentNullException.
                throw new InvalidOperationException();
            }
			
            // Add business object to collection
            int index = List.Add(businessObject);

            // Add business object to type key collection. Used in indexer, which
            // takes object type as input.
            businessObjectTypes.Add(businessObject.Type, businessObject);
			
            // Reached only when the type was not yet a key, because a repeated or null type makes
            // the table add throw first. The returned position is the old Count, so adding to
            // three items returns 3.
            return index;
        }
        #endregion

        
        #region Insert
        /// <summary>
        /// Inserts a new AIBusinessObject to the collection.
        /// This method is internal so that only this assembly may call it.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="businessObject"></param>
        internal void Insert(int index, AIBusinessObject businessObject) 
        {
            // Making sure the object is not yet in the collection
            if (-1 != List.IndexOf(businessObject)) 
            {
                // Same duplicate rule as Add. The index must lie in 0 to Count, or the list throws
                // ArgumentOutOfRangeException.
                throw new InvalidOperationException();
            }
			
            // Add business object to type key collection first, so a repeated type is refused
            // before the list changes.
            businessObjectTypes.Add(businessObject.Type, businessObject);

            // Add business object to collection
            try
            {
                List.Insert(index, businessObject);
            }
            catch
            {
                businessObjectTypes.Remove(businessObject.Type);
                throw;
            }

        }
        #endregion

        #region Remove
        /// <summary>
        /// Remove
        /// </summary>
        /// <param name="businessObject"></param>
        internal void Remove(AIBusinessObject businessObject) 
        {
            // Matches by Equals and throws ArgumentException when no such object is held.
            List.Remove(businessObject);
            businessObjectTypes.Remove(businessObject.Type);
        }
        #endregion

        #region CopyTo
        /// <summary>
        /// CopyTo
        /// </summary>
        /// <param name="businessObject"></param>
        /// <param name="index"></param>
        public void CopyTo(AIBusinessObject[] businessObject, int index) 
        {
            // Copies in list order, starting at index. An array without room for Count items from
            // there throws ArgumentException.
            List.CopyTo(businessObject, index);
        }

        #endregion

        #region Contains
        /// <summary>
        /// Contains
        /// </summary>
        /// <param name="businessObject"></param>
        /// <returns></returns>
        public bool Contains(AIBusinessObject businessObject) 
        {
            return List.Contains((AIBusinessObject)businessObject);
        }
        #endregion

        #region IndexOf
        /// <summary>
        /// IndexOf
        /// </summary>
        /// <param name="businessObject"></param>
        /// <returns></returns>
        public int IndexOf(AIBusinessObject businessObject) 
        {
            return List.IndexOf((AIBusinessObject)businessObject);
        }
        #endregion

        #endregion
    }
}
