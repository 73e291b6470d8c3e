/*
 * Holds ElredorReferenceQualifier objects in order in the InnerList of CollectionBase; Add wraps a
 * qualifier name in a new qualifier and appends it, while the other members pass straight to
 * InnerList.
 */
using System.Collections;

namespace Weltador.Elredor.Data
{
   /// <summary>
   /// Collection of ElredorReferenceQulifier.
   /// </summary>
   public class ElredorReferenceQualifierCollection : CollectionBase
   {
	  internal ElredorReferenceQualifierCollection()
	  {
	  }

	  public ElredorReferenceQualifier Add(string qulifierName)
	  {
         ElredorReferenceQualifier qualifierReference = new ElredorReferenceQualifier(qulifierName);
         InnerList.Add(qualifierReference);
		 return qualifierReference;
	  }

	  public void Insert(int index, ElredorReferenceQualifier qualifierColumn)
	  {
		 // An index equal to Count appends; outside 0 to Count ArrayList throws
		 // ArgumentOutOfRangeException.
		 InnerList.Insert(index, qualifierColumn);
	  }

	  public int IndexOf(ElredorReferenceQualifier qualifierColumn)
	  {
		 return InnerList.IndexOf(qualifierColumn);
	  }

	  /// <summary>
	  /// ElredorReferenceQualifier does not override Equals, so this matches only the same instance,
	  /// not another qualifier with an equal name.
	  /// </summary>
	  public bool Contains(ElredorReferenceQualifier qualifierColumn)
	  {
		 return InnerList.Contains(qualifierColumn);
	  }

	  public void Remove(ElredorReferenceQualifier qualifierColumn)
	  {
		 // Matches by reference like Contains; a qualifier not in the list is ignored without
		 // error.
		 InnerList.Remove(qualifierColumn);
	  }

	  public ElredorReferenceQualifier this[int index]
	  {
		 get { return (ElredorReferenceQualifier)InnerList[index]; }
	  }

	  /// <summary>
	  /// The target array needs room for Count items starting at index.
	  /// </summary>
	  public void CopyTo(ElredorReferenceQualifier[] qualifierColumns, int index)
	  {
         ((ICollection)this).CopyTo(qualifierColumns, index);
	  }
   }
}
