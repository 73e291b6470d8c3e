using System.Collections;
using System.Windows.Forms;

namespace Weltador.Elredor.Diagnostics
{
	/// <summary>
	/// One buffered row of the debug console: the list view item with all its columns.
	/// </summary>
	internal class DebugItem
	{
		private readonly ListViewItem listViewItem;

		public DebugItem(ListViewItem listViewItem)
		{
			this.listViewItem = listViewItem;
		}

		public ListViewItem ListViewItem
		{
			get { return listViewItem; }
		}
	}

	/// <summary>
	/// The debug console's buffer of traced rows, oldest first.
	/// </summary>
	internal class DebugItemCollection : CollectionBase
	{
		public DebugItem this[int index]
		{
			get { return (DebugItem)List[index]; }
		}

		public int Add(DebugItem item)
		{
			return List.Add(item);
		}

		public void Remove(int index)
		{
			RemoveAt(index);
		}
	}
}
