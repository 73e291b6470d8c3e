/*
 * Keeps an ordered list of ElredorReferenceMirrorColumn objects in the InnerList of
 * CollectionBase; Add creates each column from a pair of attribute names, and the other members
 * pass straight to InnerList, with the indexer casting items back to the column type.
 */
using System;
using System.Collections;

namespace Weltador.Elredor.Data
{
   /// <summary>
   /// Collection of ElredorReferenceMirrorColumns.
   /// </summary>
   public class ElredorReferenceMirrorColumnCollection : CollectionBase
   {
	  /// <summary>
	  /// Internal, so only code in this assembly can create the collection.
	  /// </summary>
	  internal ElredorReferenceMirrorColumnCollection()
	  {
	  }

	  public ElredorReferenceMirrorColumn Add(string compoundRowAttributeName, string mirrorAttributeName)
	  {
         ElredorReferenceMirrorColumn mirrorColumn = new ElredorReferenceMirrorColumn(compoundRowAttributeName, mirrorAttributeName);
         InnerList.Add(mirrorColumn);
         // Returning the new column lets the caller keep working with it.
         return mirrorColumn;
	  }

	  public void Insert(int index, ElredorReferenceMirrorColumn mirrorColumn)
	  {
		 InnerList.Insert(index, mirrorColumn);
	  }

	  public int IndexOf(ElredorReferenceMirrorColumn mirrorColumn)
	  {
		 return InnerList.IndexOf(mirrorColumn);
	  }

	  public bool Contains(ElredorReferenceMirrorColumn mirrorColumn)
	  {
		 return InnerList.Contains(mirrorColumn);
	  }

	  public void Remove(ElredorReferenceMirrorColumn mirrorColumn)
	  {
		 InnerList.Remove(mirrorColumn);
	  }

	  public ElredorReferenceMirrorColumn this[int index]
	  {
		 get { return (ElredorReferenceMirrorColumn)InnerList[index]; }
	  }

	  public void CopyTo(ElredorReferenceMirrorColumn[] mirrorColumns, int index)
	  {
		 ((ICollection)this).CopyTo(mirrorColumns, index);
	  }
   }
}
