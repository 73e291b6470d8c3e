using System;
using System.Collections;

namespace Weltador.Application.PlantDesign.Schema
{
	/// <summary>
	/// Summary description for AIBusinessObjectRelationPointCollection.
	/// </summary>
	public class AIBusinessObjectRelationPointCollection:CollectionBase
	{
		#region Private Attributes
		/// <summary>
		/// Provides fast look up for a relationpoint
		/// given names.
		/// </summary>
		private Hashtable relationPointNames;
		#endregion
		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		internal AIBusinessObjectRelationPointCollection()
		{
			this.relationPointNames = new Hashtable();
		}
		#endregion
		#region internal methods
		/// <summary>
		/// Adds the specified relation point.
		/// </summary>
		/// <param name="relationPoint">Relation point to be added.</param>
		internal int Add(AIBusinessObjectRelationPoint relationPoint)
		{
			// The duplicate check compares references, but the name table below throws on any
			// second point with the same name.
			if(-1 != this.List.IndexOf(relationPoint))
			{
				throw new InvalidOperationException();
			}

			int index = this.List.Add(relationPoint);
			// The name table is kept in step with the list only through this method; points added
			// through CollectionBase's own IList bypass it.
			this.relationPointNames.Add(relationPoint.Name , relationPoint);

			return index; 
		}
		#endregion
		#region public methods
		/// <summary>
		/// Public indexer.
		/// </summary>
		public AIBusinessObjectRelationPoint this [int index]
		{
			get
			{
				return (AIBusinessObjectRelationPoint)this.List[index];
			}
		}

		/// <summary>
		/// public indexer to get relationpoint
		/// with a given name.
		/// </summary>
		public AIBusinessObjectRelationPoint this [string name]
		{
			get
			{
				// Returns null for an unknown name instead of throwing; callers test for null.
				return (AIBusinessObjectRelationPoint)this.relationPointNames[name];
			}
		}

		/// <summary>
		/// Copies the entire collection to a compatible
		/// one dimensional array, starting at the specified
		/// index of the target array.
		/// </summary>
		/// <param name="relationPoint">
		/// The one dimensional Array that is the destination of 
		/// the elements copied from Collection. The Array must have 
		/// zero-based indexing.
		/// </param>
		/// <param name="index">
		/// The zero-based index in array at which copying begins.
		/// </param>
		public void CopyTo(AIBusinessObjectRelationPoint[] relationPoint, int index)
		{
			this.List.CopyTo(relationPoint, index);
		}

		/// <summary>
		/// Determines whether a given 
		/// element is in the Collection.
		/// </summary>
		/// <param name="relationPoint">
		/// The Object to locate in the Collection.
		/// </param>
		/// <returns>
		/// true if Object is found in the Collection; 
		/// otherwise, false.
		/// </returns>
		public bool Contains(AIBusinessObjectRelationPoint relationPoint)
		{
			return this.List.Contains(relationPoint);
		}

		/// <summary>
		/// Searches for the specified Object and returns 
		/// the zero-based index of the first occurrence within 
		/// the entire Collection.
		/// </summary>
		/// <param name="relationPoint">
		/// The Object to locate in the Collection. The value can be 
		/// a null reference(Nothing in Visual Basic) for reference 
		/// types.
		/// </param>
		/// <returns>
		/// The zero-based index of the first occurrence 
		/// of value within the entire Collection, if found; 
		/// otherwise, -1.
		/// </returns>
		public int IndexOf(AIBusinessObjectRelationPoint relationPoint)
		{
			return this.List.IndexOf(relationPoint);
		}
		#endregion
	}
}
