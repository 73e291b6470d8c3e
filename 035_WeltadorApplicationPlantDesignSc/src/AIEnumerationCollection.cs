using System;
using System.Collections;

namespace Weltador.Application.PlantDesign.Schema
{
	/// <summary>
	/// Summary description.
	/// 
	/// This is a collection of AIEnumerations.
	/// </summary>
	public class AIEnumerationCollection: CollectionBase
	{
		#region Private Attributes
		/// <summary>
		/// Provides a fast look up for first occurence of
		/// an enumeration of a given value.
		/// </summary>
		private Hashtable values;
		#endregion

		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		internal AIEnumerationCollection()
		{
			this.values = new Hashtable();
		}
		#endregion

		#region internal methods
		/// <summary>
		/// Method to add an AI Enumeration to the collection.
		/// </summary>
		/// <param name="aIEnumeration">AIEnumeration to be added.</param>
		internal int Add(AIEnumeration aIEnumeration)
		{
			// Rejects only the same instance a second time; two enumerations with the same value
			// fail in values.Add below.
			if(-1 != this.List.IndexOf(aIEnumeration))
			{
				throw new InvalidOperationException();
			}

			int index = this.List.Add(aIEnumeration);
			// The lookup is keyed by value, so values must be unique within one enumerator.
			this.values.Add(aIEnumeration.Value , aIEnumeration);

			return index; 
		}
		#endregion

		#region public methods
		/// <summary>
		/// Public indexer.
		/// </summary>
		public AIEnumeration this [int index]
		{
			get
			{
				return (AIEnumeration)this.List[index];
			}
		}

		/// <summary>
		/// public indexer to get the first enumeration
		/// with a given value.
		/// </summary>
		public AIEnumeration this [string name]
		{
			get
			{
				// Looks up by value despite the parameter name; returns null when the value is
				// unknown.
				return (AIEnumeration)this.values[name];
			}
		}

		/// <summary>
		/// Copies the entire collection to a compatible
		/// one dimensional array, starting at the specified
		/// index of the target array.
		/// </summary>
		/// <param name="aIEnumeration">
		/// The one dimensional Array that is the destination of 
		/// the elements copied from Collection. The Array must have 
		/// zero-based indexing.
		/// </param>
		/// <param name="index">
		/// The zero-based index in array at which copying begins.
		/// </param>
		public void CopyTo(AIEnumeration[] aIEnumeration, int index)
		{
			this.List.CopyTo(aIEnumeration, index);
		}

		/// <summary>
		/// Determines whether a given 
		/// element is in the Collection.
		/// </summary>
		/// <param name="aIEnumeration">
		/// The Object to locate in the Collection.
		/// </param>
		/// <returns>
		/// true if Object is found in the Collection; 
		/// otherwise, false.
		/// </returns>
		public bool Contains(AIEnumeration aIEnumeration)
		{
			return this.List.Contains(aIEnumeration);
		}

		/// <summary>
		/// Searches for the specified Object and returns 
		/// the zero-based index of the first occurrence within 
		/// the entire Collection.
		/// </summary>
		/// <param name="aIEnumeration">
		/// The Object to locate in the Collection. The value can be 
		/// a null reference(Nothing in Visual Basic) for reference 
		/// types.
		/// </param>
		/// <returns>
		/// The zero-based index of the first occurrence 
		/// of value within the entire Collection, if found; 
		/// otherwise, -1.
		/// </returns>
		public int IndexOf(AIEnumeration aIEnumeration)
		{
			return this.List.IndexOf(aIEnumeration);
		}
		#endregion
	}
}
