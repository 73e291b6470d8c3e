namespace Weltador.Application.PlantDesign.Schema
{
    using System;
    using System.Collections;

    /// <summary>
    /// Collection of AIEnumerator.
    /// </summary>
    public class AIEnumeratorCollection : CollectionBase
    {
        #region Fields

        /// <summary>
        /// Collection key is the name of AIEnumerator.
        /// </summary>
        private Hashtable enumeratorNames;

        #endregion

        #region Constructor and Destructor
        /// <summary>
        /// Constructor.
        /// </summary>
        internal AIEnumeratorCollection() 
        {
            // Names are compared with string equality, so lookups are case-sensitive and each
            // exact name may key only one enumerator.
            enumeratorNames = new Hashtable();
        }
        #endregion

        #region Indexer

        /// <summary>
        /// Indexer
        /// </summary>
        public AIEnumerator this[int index] 
        {
            get 
            { 
                // An index outside 0 to Count - 1 throws ArgumentOutOfRangeException.
                return (AIEnumerator)List[index]; 
            }
        }
		
        /// <summary>
        /// Indexer
        /// </summary>
        public AIEnumerator this[string name] 
        {
            get 
            { 
                // Returns null for a name that is not a key, and a null name throws
                // ArgumentNullException.
                return (AIEnumerator)enumeratorNames[name]; 
            }
        }

        #endregion

        #region Methods

        #region Add
        /// <summary>
        /// Adds a new AIEnumerator to the collection.
        /// This method is internal so that only this assembly may call it.
        /// </summary>
        /// <param name="aIEnumerator"></param>
        /// <returns></returns>
        internal int Add(AIEnumerator aIEnumerator) 
        {
            // aIEnumerator for this object may not already be a part of collection.
            if (-1 != List.IndexOf(aIEnumerator)) 
            {
                // Rejects any enumerator that is Equals to one already held, found by a linear
                // scan. A null enumerator passes this check and is then refused by the list with
                // ArgumentNullException.
                throw new InvalidOperationException();
            }
			
            // Add aIEnumerator to collection
            int index = List.Add(aIEnumerator);

            // Add aIEnumerator to name key collection. Used in indexer, which
            // takes name as input.
            try
            {
                enumeratorNames.Add(aIEnumerator.Name, aIEnumerator);
            }
            catch
            {
                List.RemoveAt(index);
                throw;
            }
			
            // Reached only when the Name was not yet a key, because a repeated or null Name makes
            // the table add throw first. The returned position is the old Count.
            return index;
        }
        #endregion

        #region Insert

        /// <summary>
        /// Inserts a new AIEnumerator to the collection.
        /// This method is internal so that only this assembly may call it.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="aIEnumerator"></param>
        internal void Insert(int index, AIEnumerator aIEnumerator) 
        {
            // Making sure the object is not yet in the collection
            if (-1 != List.IndexOf(aIEnumerator)) 
            {
                // Same duplicate rule as Add. The index must lie in 0 to Count, or the list throws
                // ArgumentOutOfRangeException.
                throw new InvalidOperationException();
            }
			
            // Add aIEnumerator to collection
            List.Insert(index, aIEnumerator);

            // Add aIEnumerator to name key collection.
            try
            {
                enumeratorNames.Add(aIEnumerator.Name, aIEnumerator);
            }
            catch
            {
                List.RemoveAt(index);
                throw;
            }
        }
        #endregion

        #region Remove
        /// <summary>
        /// Remove
        /// </summary>
        /// <param name="aIEnumerator"></param>
        internal void Remove(AIEnumerator aIEnumerator) 
        {
            // Matches by Equals and throws ArgumentException when no such enumerator is held.
            List.Remove(aIEnumerator);
            enumeratorNames.Remove(aIEnumerator.Name);
        }
        #endregion

        #region CopyTo
        /// <summary>
        /// CopyTo
        /// </summary>
        /// <param name="aIEnumerator"></param>
        /// <param name="index"></param>
        public void CopyTo(AIEnumerator[] aIEnumerator, int index) 
        {
            // Copies in list order, starting at index. An array too short for Count items from
            // there throws ArgumentException.
            List.CopyTo(aIEnumerator, index);
        }

        #endregion

        #region Contains

        /// <summary>
        /// Contains
        /// </summary>
        /// <param name="aIEnumerator"></param>
        /// <returns></returns>
        public bool Contains(AIEnumerator aIEnumerator) 
        {
            return List.Contains(aIEnumerator);
        }
        #endregion

        #region IndexOf
        /// <summary>
        /// IndexOf
        /// </summary>
        /// <param name="aIEnumerator"></param>
        /// <returns></returns>
        public int IndexOf(AIEnumerator aIEnumerator) 
        {
            return List.IndexOf(aIEnumerator);
        }
        #endregion

        #endregion
    }
}
