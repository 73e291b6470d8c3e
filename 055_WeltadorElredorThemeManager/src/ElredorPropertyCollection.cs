using System;
using System.Collections;

namespace Weltador.Elredor.ThemeManager
{
	/// <summary> A Strongly Typed collection of ElredorProperty items. </summary>
	public sealed class ElredorPropertyCollection : System.Collections.IList
	{
    #region Private members

		/// <summary>
		/// Holds only ElredorProperty items; the typed indexer and the IList casts throw
		/// InvalidCastException on anything else.
		/// </summary>
		private ArrayList propertyList;
    #endregion

    #region ElredorPropertyCollection - Constructors

    /// <summary> Initializes a new instance of the PropertyCollection class. </summary>
    public ElredorPropertyCollection()
		{
			propertyList = new ArrayList();
		}
    #endregion

    #region ElredorPropertyCollection - Methods

    public ElredorProperty this[int index]
    {
        // An index outside 0 to Count-1 throws ArgumentOutOfRangeException.
        get { return (ElredorProperty)propertyList[index]; }
        set { propertyList[index] = value; }
    }

    /// <summary> Adds an instance of type <see cref="ElredorProperty"></see> to the end of this <see cref="ElredorPropertyCollection"></see>. </summary>
    /// <param name="value">The <see cref="ElredorProperty"></see> to be added to the end of this <see cref="ElredorPropertyCollection"></see>. </param>
    public Int32 Add(ElredorProperty value)
    {      
      Int32 position = propertyList.Add(value);
      return position;
    }

    /// <summary>	Copies the elements of the specified <see cref="ElredorProperty"></see> array to the end of this <see cref="ElredorPropertyCollection"></see>. </summary>
    /// <param name="array"><see cref="Array"></see> of type <see cref="ElredorProperty"></see> containing the instances to add to the end of this <see cref="ElredorPropertyCollection"></see>. </param>
    /// <remarks>If array is a null reference (Nothing in Visual Basic), this method throws an <see cref="System.ArgumentNullException"></see>. No instances or references are added to this <see cref="ElredorPropertyCollection"></see>.</remarks>
    public void AddRange(ElredorProperty[] array)
    {
      propertyList.AddRange(array);
    }

    public Boolean Contains(ElredorProperty item)
    {
      // Matches by reference equality, since ElredorProperty does not override Equals; use
      // Contains(string) to match by name.
      return propertyList.Contains(item);
    }

    public Int32 IndexOf(ElredorProperty value)
    {
      return propertyList.IndexOf(value);
    }

    public void Insert(Int32 index, ElredorProperty value)
    {
      propertyList.Insert(index, value);
    }

    public void Remove(ElredorProperty obj)
    {
      propertyList.Remove(obj);
    }

    public ElredorProperty[] ToArray()
    {
      return (ElredorProperty[])propertyList.ToArray(typeof(ElredorProperty));
    }

    public void Clear()
    {
      propertyList.Clear();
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

    /// <summary>
    /// IndexOf returns -1 when no property has this name, so RemoveAt then throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public void Remove(string name)
    {
      int index = IndexOf(name);
      RemoveAt(index);
    }

    public void RemoveAt(int index)
    {
      propertyList.RemoveAt(index);
    }

    /// <summary>
    /// Name matching is case-sensitive and the first match wins when names repeat; returns -1 when
    /// none match.
    /// </summary>
    public int IndexOf(string name)
    {
      int i = 0;
      foreach (ElredorProperty b in propertyList)
      {
        if (b.Name == name)
        {
          return i;
        }
        i++;
      }
      return -1;
    }

    /// <summary>
    /// Case-sensitive, like IndexOf(string).
    /// </summary>
    public bool Contains(string name)
    {
      foreach (ElredorProperty b in propertyList)
      {
        if (b.Name == name)
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// A value that is not an ElredorProperty throws InvalidCastException; null passes the cast and is
    /// stored.
    /// </summary>
    int System.Collections.IList.Add(object value)
    {
     return Add((ElredorProperty)value);
    }

    bool System.Collections.IList.Contains(object obj)
    {
      return Contains((ElredorProperty)obj);
    }

    object System.Collections.IList.this[int index]
    {
      get
      {
        return this[index];
      }
      set
      {
        this[index] = (ElredorProperty)value;
      }
    }

    int System.Collections.IList.IndexOf(object obj)
    {
      return IndexOf((ElredorProperty)obj);
    }

    void System.Collections.IList.Insert(int index, object value)
    {
      Insert(index, (ElredorProperty)value);
    }

    void System.Collections.IList.Remove(object value)
    {
      Remove((ElredorProperty)value);
    }
    #endregion

    #region System.Collections.ICollection Members

    public bool IsSynchronized
    {
      get { return false; }
    }

    public int Count
    {
      get { return this.propertyList.Count; }
    }

    public void CopyTo(ElredorProperty[] array)
    {
      propertyList.CopyTo(array);
    }

    public void CopyTo(ElredorProperty[] array, int index)
    {
      propertyList.CopyTo(array,index);
    }

    object System.Collections.ICollection.SyncRoot
    {
      // Returns null, so callers cannot lock on SyncRoot; the collection has no synchronization of
      // its own.
      get { return null; }
    }

    void System.Collections.ICollection.CopyTo(Array array, int index)
    {
      // The array must be an ElredorProperty[]; any other array type throws InvalidCastException.
      CopyTo((ElredorProperty[])array, index);
    }

    #endregion
  
    #region System.Collections.IEnumerable Members

    public IEnumerator GetEnumerator()
    {
      // Enumerates the live ArrayList, so changing the collection while looping throws
      // InvalidOperationException.
      return this.propertyList.GetEnumerator();
    }
    #endregion
  }
}
