/*
 * Stores filters in insertion order and, when a filter has a column name, also under that name;
 * filters without a name are reachable only by index. The object-typed Add and Remove are hidden
 * from designers and editors, leaving the Filter overloads as the visible path. Clone copies the
 * name and adds a clone of each filter in index order.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
	internal class FilterCollection:HashtableEx
	{
		internal string name = "profile1";
		public FilterCollection():base()
		{}
		public Filter this[int index]
		{
			get
			{
				// Returns null past the end, as the base indexer does, and also when the stored
				// item is not a Filter.
				return base[index] as Filter;			
			}
		}
		public Filter this[string key]
		{
			get
			{
				return base[key] as Filter;			
			}
		}
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
		public override void Add(object key, object value)
		{
			base.Add (key, value);
		}
		[EditorBrowsable(EditorBrowsableState.Never),Browsable(false)]
		public override void Remove(object item, object key)
		{
			base.Remove (item, key);
		}
		[EditorBrowsable(EditorBrowsableState.Never),Browsable(false)]
		public override void Remove(object key)
		{
			base.Remove (key);
		}
		public FilterCollection Clone()
		{
			FilterCollection clnFilters = new FilterCollection();
			clnFilters.name = this.name;
			for(int x=0; x<this.Count;x++)
			{
				clnFilters.Add(this[x].Clone());
			}
			return clnFilters;
		}
		public Filter Add(Filter filter)
		{
			// A second filter for the same column overwrites the name entry, but both stay in the
			// index list.
			base.Add(!ElredorString.IsEmpty(filter.columnName)?filter.columnName:null,filter); 
			return filter;
		}

		public void Remove(Filter filter)
		{
			base.Remove(filter,!ElredorString.IsEmpty(filter.columnName)?filter.columnName:null); 
		}

	}
}
