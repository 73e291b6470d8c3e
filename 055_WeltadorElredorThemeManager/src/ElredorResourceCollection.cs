/*
 * Keeps an ordered list of theme resources and, beside it, a second list of resources that have
 * been removed, which other code in the assembly can read through ObsoleteResourceList. Both lists
 * are ArrayLists created in the constructor. Removing by object, by index or by name and owner
 * appends the removed item to the obsolete list, while Clear empties both lists at once. The IList
 * and ICollection members cast their object arguments to ElredorResource and forward to the typed
 * methods.
 */
using System;
using System.Collections;

namespace Weltador.Elredor.ThemeManager
{
	/// <summary> A Strongly Typed collection of ElredorResource items. </summary>
	public sealed class ElredorResourceCollection : System.Collections.IList
	{
    #region Private members

    private ArrayList resourceList;
    /// <summary>
    /// Records each resource passed to Remove or RemoveAt, in removal order. The same resource can
    /// appear more than once if it is removed repeatedly.
    /// </summary>
    private ArrayList obsoleteResourceList;

    #endregion

    #region ElredorResourceCollection - Constructors

    /// <summary> Initializes a new instance of the ElredorResourceCollection class. </summary>
    public ElredorResourceCollection()
		{
      resourceList = new ArrayList();
      obsoleteResourceList = new ArrayList();
		}

    #endregion

    #region ElredorResourceCollection - Methods

    /// <summary>
    /// Replacing an element through the setter does not record the old resource as obsolete.
    /// </summary>
    public ElredorResource this[int index]
    {
        get{ return(ElredorResource)resourceList[index]; }
        set{ resourceList[index] = value; }
    }

    /// <summary> Add resource to resources. </summary>
    /// <param name="value">Instance of type ElredorResource.</param>
    public Int32 Add(ElredorResource value)
    {      
      Int32 position = resourceList.Add(value);
      return position;
    }

    /// <summary>	Copies the elements of the specified <see cref="ElredorResource"></see> array to the end of this <see cref="ElredorResourceCollection"></see>. </summary>
    /// <param name="array"><see cref="Array"></see> of type <see cref="ElredorResource"></see> containing the instances to add to the end of this <see cref="ElredorResourceCollection"></see>. </param>
    /// <remarks>If array is a null reference (Nothing in Visual Basic), this method throws an <see cref="System.ArgumentNullException"></see>. No instances or references are added to this <see cref="ElredorResourceCollection"></see>.</remarks>
    public void AddRange(ElredorResource[] array)
    {
      resourceList.AddRange(array);
    }

    public Boolean Contains(ElredorResource item)
    {
      return resourceList.Contains(item);
    }

    public Int32 IndexOf(ElredorResource value)
    {
      return resourceList.IndexOf(value);
    }

    public void Insert(Int32 index, ElredorResource value)
    {
      resourceList.Insert(index, value);
    }

    public void Remove(ElredorResource obj)
    {
      resourceList.Remove(obj);
      // Appends obj even when it was not in resourceList, since ArrayList.Remove does nothing for
      // a missing item.
      obsoleteResourceList.Add(obj);
    }

    public ElredorResource[] ToArray()
    {
      return (ElredorResource[])resourceList.ToArray(typeof(ElredorResource));
    }

    public void Clear()
    {
      // Clearing also discards the record of earlier removals.
      resourceList.Clear();
      obsoleteResourceList.Clear();
    }
    #endregion

    #region System.Collections.IList Membes
    public bool IsReadOnly
    {
      get { return false; }
    }

    public bool IsFixedSize
    {
      get { return false; }
    }

    public void Remove(string name, string resourceOwner)
    {
      // When nothing matches, IndexOf returns -1 and RemoveAt then throws
      // ArgumentOutOfRangeException from the list indexer.
      int index = IndexOf(name,resourceOwner);
      RemoveAt(index);
    }

    public void RemoveAt(int index)
    {
        // Read before removal so the same object can be recorded as obsolete afterwards.
        ElredorResource resource = (ElredorResource)resourceList[index];
        resourceList.RemoveAt(index);

        obsoleteResourceList.Add(resource);
    }

    public int IndexOf(string name, string resourceOwner)
    {
      int i = 0;
      foreach (ElredorResource r in resourceList)
      {
        // Both name and owner must match through ElredorString.EqualsIgnoreCase; the position of
        // the first match is returned.
        if (ElredorString.EqualsIgnoreCase(r.Name,name) && ElredorString.EqualsIgnoreCase(r.ResourceOwner,resourceOwner))
        {
          return i;
        }
        i++;
      }
      return -1;
    }

    public System.Boolean Contains(string name, string resourceOwner)
    {
      foreach (ElredorResource r in resourceList)
      {
        // Uses ==, an ordinal case-sensitive comparison, unlike the helper that IndexOf calls.
        if (r.Name == name && r.ResourceOwner == resourceOwner)
        {
          return true;
        }
      }
      return false;
    }

    int System.Collections.IList.Add(object value)
    {
      // An argument that is not an ElredorResource throws InvalidCastException; null passes the
      // cast and is stored.
      return Add((ElredorResource)value);
    }

    bool System.Collections.IList.Contains(object obj)
    {
      return Contains((ElredorResource)obj);
    }

    object System.Collections.IList.this[int index]
    {
      get
      {
        return this[index];
      }
      set
      {
        this[index] = (ElredorResource)value;
      }
    }

    int System.Collections.IList.IndexOf(object obj)
    {
      return IndexOf((ElredorResource)obj);
    }

    void System.Collections.IList.Insert(int index, object value)
    {
      Insert(index, (ElredorResource)value);
    }

    void System.Collections.IList.Remove(object value)
    {
      Remove((ElredorResource)value);
    }
    #endregion

    #region System.Collections.ICollection Members

    public bool IsSynchronized
    {
      get { return false; }
    }

    public int Count
    {
      get { return this.resourceList.Count; }
    }

    public void CopyTo(ElredorResource[] array)
    {
      resourceList.CopyTo(array);
    }

    public void CopyTo(ElredorResource[] array, int index)
    {
      resourceList.CopyTo(array, index);
    }

    object System.Collections.ICollection.SyncRoot
    {
      // Returns null instead of a lock object, so callers have nothing to synchronize on.
      get { return null; }
    }

    void System.Collections.ICollection.CopyTo(Array array, int index)
    {
      CopyTo((ElredorResource[])array, index);
    }

    #endregion
  
    #region System.Collections.IEnumerable Members

    public IEnumerator GetEnumerator()
    {
      return this.resourceList.GetEnumerator();
    }
    #endregion


    internal ArrayList ObsoleteResourceList
    {
      // Returns the live list, not a copy, so changes made through it change this collection's
      // record of removals.
      get{ return obsoleteResourceList;}
    }
  }
}
