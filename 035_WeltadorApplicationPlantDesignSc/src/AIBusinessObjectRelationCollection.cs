namespace Weltador.Application.PlantDesign.Schema
{
    using System;
    using System.Collections;

    /// <summary>
    /// Collection of BusinessObjectRelation.
    /// </summary>
    public class AIBusinessObjectRelationCollection : CollectionBase
    {
        #region Fields

        /// <summary>
        /// Collection key is the business object relation type.
        /// </summary>
        private Hashtable businessObjectRelationTypes;

        #endregion

        #region Constructor and Destructor
        /// <summary>
        /// Constructor.
        /// </summary>
        internal AIBusinessObjectRelationCollection() 
        {
            // The key is an AIBusinessObjectType, not a relation type of its own, so lookups must
            // use the same Type value the relation was added with. Each such value keys only one
            // relation.
            businessObjectRelationTypes = new Hashtable();
        }
        #endregion

        #region Indexer
        /// <summary>
        /// Indexer
        /// </summary>
        public AIBusinessObjectRelation this[int index] 
        {
            get 
            { 
                // An index outside 0 to Count - 1 throws ArgumentOutOfRangeException.
                return (AIBusinessObjectRelation)List[index]; 
            }
        }

        /// <summary>
        /// Indexer
        /// </summary>
        public AIBusinessObjectRelation this[AIBusinessObjectType type] 
        {
            get 
            { 
                // Returns null when no relation is keyed by this type, and a null type throws
                // ArgumentNullException.
                return (AIBusinessObjectRelation)businessObjectRelationTypes[type]; 
            }
        }
        #endregion

        #region Methods

        #region Add
        /// <summary>
        /// Adds a new AIBusinessObjectRelation to the collection.
        /// This method is internal so that only this assembly may call it.
        /// </summary>
        /// <param name="businessObjectRelation"></param>
        /// <returns></returns>
        internal int Add(AIBusinessObjectRelation businessObjectRelation) 
        {
            // businessObjectRelation for this object may not already be a part of collection.
            if (-1 != List.IndexOf(businessObjectRelation)) 
            {
                // Rejects any relation that is Equals to one already held, found by a linear scan.
                // A null relation passes this check and is then refused by the list with
                // ArgumentNullException.
                throw new InvalidOperationException();
            }
			
            // Add businessObjectRelation to collection
            int index = List.Add(businessObjectRelation);

            // Add businessObjectRelation to type key collection. Used in indexer, which
            // takes object type as input.
            businessObjectRelationTypes.Add(businessObjectRelation.Type, businessObjectRelation);
			
            // Reached only when the Type was not yet a key, because a repeated or null Type makes
            // the table add throw first. The returned position is the old Count, so adding to five
            // relations returns 5.
            return index;
        }
        #endregion

        #region Insert
        /// <summary>
        /// Inserts a new AIBusinessObjectRelation to the collection.
        /// This method is internal so that only this assembly may call it.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="businessObjectRelation"></param>
        internal void Insert(int index, AIBusinessObjectRelation businessObjectRelation) 
        {
            // Making sure the object is not yet in the collection
            if (-1 != List.IndexOf(businessObjectRelation)) 
            {
                // Same duplicate rule as Add. The index must lie in 0 to Count, or the list throws
                // ArgumentOutOfRangeException.
                throw new InvalidOperationException();
            }
			
            // Add business object to collection
            List.Insert(index, businessObjectRelation);

            // Add businessObjectRelation to type key collection. Used in indexer, which
            // takes object type as input.
            businessObjectRelationTypes.Add(businessObjectRelation.Type, businessObjectRelation);
        }
        #endregion

        #region Remove
        /// <summary>
        /// Remove
        /// </summary>
        /// <param name="businessObjectRelation"></param>
        internal void Remove(AIBusinessObjectRelation businessObjectRelation) 
        {
            // Matches by Equals and throws ArgumentException when no such relation is held.
            List.Remove(businessObjectRelation);

            // Remove businessObjectRelation from type key collection.
            businessObjectRelationTypes.Remove(businessObjectRelation.Type);
        }
        #endregion

        #region CopyTo
        /// <summary>
        /// CopyTo
        /// </summary>
        /// <param name="businessObjectRelation"></param>
        /// <param name="index"></param>
        public void CopyTo(AIBusinessObjectRelation[] businessObjectRelation, int index) 
        {
            // Copies in list order, starting at index. An array without room for Count items from
            // there throws ArgumentException.
            List.CopyTo(businessObjectRelation, index);
        }

        #endregion

        #region Contains
        /// <summary>
        /// Contains
        /// </summary>
        /// <param name="businessObjectRelation"></param>
        /// <returns></returns>
        public bool Contains(AIBusinessObjectRelation businessObjectRelation) 
        {
            return List.Contains(businessObjectRelation);
        }
        #endregion

        #region IndexOf
        /// <summary>
        /// IndexOf
        /// </summary>
        /// <param name="businessObjectRelation"></param>
        /// <returns></returns>
        public int IndexOf(AIBusinessObjectRelation businessObjectRelation) 
        {
            return List.IndexOf(businessObjectRelation);
        }
        #endregion

        #endregion
    }
}
