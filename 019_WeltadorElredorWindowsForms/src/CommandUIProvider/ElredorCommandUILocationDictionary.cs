/*
 * Keeps command UI locations keyed by location name, so the provider can look one up by a
 * command's location id and reset every location's insertion index in one pass.
 */
using System;
using System.Collections;

namespace Weltador.Elredor.Windows.Forms.CommandUIProvider
{
	public class ElredorCommandUILocationDictionary : DictionaryBase
	{
		internal ElredorCommandUILocationDictionary()
		{
		}

		public ElredorCommandUILocation this[string locationName]
		{
			get
			{
				return (ElredorCommandUILocation) Dictionary[locationName];
			}
		}

		public void Add(ElredorCommandUILocation location)
		{
			// The key is the location's LocationName, so adding a second location with a name
			// already present throws.
			Dictionary.Add(location.LocationName, location);	
		}

		public bool Contains(string key)
		{
			return Dictionary.Contains(key);
		}

		public void Remove(String key)
		{
			Dictionary.Remove(key);
		}

		public void CopyTo(ElredorCommandUILocation[] array, int index)
		{
			Dictionary.Values.CopyTo(array, index);
		}

		/// <summary>
		/// Calls Initialize on each stored location, which recomputes its insertion index from the
		/// parent's current child count.
		/// </summary>
		internal void InitializeCounters()
		{
			IEnumerator enumerator = Dictionary.GetEnumerator();
			while( enumerator.MoveNext() )
			{
				if (enumerator.Current != null)
					((ElredorCommandUILocation) ((DictionaryEntry) enumerator.Current).Value).Initialize();
			}	
		}

	}
}
