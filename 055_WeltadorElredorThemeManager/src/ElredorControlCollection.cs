using System;
using System.Collections;

namespace Weltador.Elredor.ThemeManager
{
	/// <summary>
	/// A typed list of ElredorControl that also answers to IList. The object-typed members cast their
	/// argument to ElredorControl, so any other type throws InvalidCastException.
	/// </summary>
	public  sealed class ElredorControlCollection: IList
	{   
		private ArrayList	 controlList;

		public ElredorControlCollection()
		{
            controlList = new ArrayList();
		}

		public  ElredorControl this[int index]
		{
			get
			{
				return ( ElredorControl ) controlList[index];
			}
			set
			{
				controlList[index] = value;
			}
		}

		public ElredorControl this[
			String name
			]
		{
			get
			{
				// Lookup by name uses IndexOf(String). An unknown name gives -1, and ArrayList
				// then throws ArgumentOutOfRangeException for both get and set.
				return ( ElredorControl ) controlList[IndexOf( name )];
			}
			set
			{
				// Replacing by name keeps the position. It does not check that the new control
				// carries the same name.
				controlList[IndexOf( name )] = value;
			}
		}

		public int Add( ElredorControl value )
		{
			return controlList.Add( value );
		}

		public void AddRange( 
			ElredorControl[] array 
			)
		{
			controlList.AddRange( array );
		}

		public bool Contains( 
			ElredorControl item 
			)
		{
            // These members compare by reference equality, since ElredorControl does not override
            // Equals. Lookups by name go through the String overloads instead.
            return controlList.Contains(item);			
		}

		public int IndexOf(
			ElredorControl value 
			)
		{
			return controlList.IndexOf(value);			
		}

		public void Insert( 
			int index, 
			ElredorControl value 
			)
		{
            controlList.Insert(index, value);
		}

		public void Remove(
			ElredorControl obj 
			)
		{
			controlList.Remove( obj );
		}

		public ElredorControl[] ToArray(
			)
		{
            return (ElredorControl[])controlList.ToArray(typeof(ElredorControl));
		}

        public void Clear()
        {
            controlList.Clear();
        }

		//-----------------------IList inferface specific methods-------------------

		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		public bool IsFixedSize
		{
			get
			{
				return false;
			}
		}

		public void Remove(
			String name
			)
		{
			// An unknown name makes RemoveAt throw ArgumentOutOfRangeException, unlike
			// Remove(ElredorControl), which ignores an item that is not there.
			int index = this.IndexOf( name );
			this.RemoveAt( index );
		}

		public void RemoveAt(
			int index
			)
		{
			controlList.RemoveAt( index );
		}

		public int IndexOf(
			String name 
			)
		{
			int counter = 0;
			foreach( ElredorControl nextControl in controlList )
			{
				// The match is exact and case-sensitive, and the first control with the name wins
				// if names repeat. An element that is null would throw NullReferenceException
				// here.
				if( nextControl.ControlName == name )
					return counter;
				counter++;
			}
			return -1;
		}

		public bool Contains(
			String name
			)
		{
			foreach( ElredorControl nextControl in controlList )
			{
				if( nextControl.ControlName == name )
					return true;
			}
			return false;
		}

		int IList.Add( 
			Object value 
			)
		{
			return Add( (ElredorControl)value );
		}

		bool IList.Contains(
			Object obj 
			)
		{
			return Contains( (ElredorControl)obj );
		}

		object IList.this[ int index ]
		{
			get
			{
				return this[ index ];
			}
			set
			{
                this[index] = (ElredorControl)value;
			}
		}

		int IList.IndexOf(
			Object obj 
			)
		{
			return IndexOf( (ElredorControl)obj );
		}

		void IList.Insert( 
			int index, 
			Object value 
			)
		{
			Insert( index, (ElredorControl)value );
		}

		void IList.Remove(
			Object value 
			)
		{
			Remove( (ElredorControl)value );
		}


		//---------------ICollection interface specific properties and methods-----------

		public bool IsSynchronized
		{
			get{ return false; }
		}	
		
		public int Count
		{
			get
			{
				return controlList.Count;
			}
		}	
			
		public void CopyTo(
			ElredorControl[]	array 
			)
		{
			controlList.CopyTo( array );
		}

		public void CopyTo (
			ElredorControl[] array,
			int index 
			)
		{
			controlList.CopyTo( array, index );
		}

		Object System.Collections.ICollection.SyncRoot
		{
			// A null SyncRoot means callers cannot synchronise through this collection. Access
			// from more than one thread needs an outside lock.
			get{ return null; }
		}	

		void System.Collections.ICollection.CopyTo(
			Array	array,
			int		index
			)
		{
			// Only arrays of ElredorControl, or arrays of derived types, are accepted. Other arrays
			// throw InvalidCastException.
			CopyTo( (ElredorControl[]) array, index );
		}		
			

		//---------------IEnumerable interface specific methods-----------

		public IEnumerator GetEnumerator(
			)
		{
			return controlList.GetEnumerator();
		}		
	}
}
