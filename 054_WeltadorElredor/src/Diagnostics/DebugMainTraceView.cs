using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Diagnostics
{
	/// <summary>
	/// The debug console's trace list. Sorts on a column header click by the column's data type,
	/// and reports its horizontal scroll position so the filter combos can follow the columns.
	/// </summary>
	internal class DebugMainTraceView : ListView
	{
		private const int WM_HSCROLL = 0x0114;

		private readonly Hashtable columnDataTypes = new Hashtable();
		private int sortColumn = -1;
		private bool sortAscending = true;
		private int scrollPosition;

		/// <summary>
		/// Raised when the list is scrolled sideways, with the new scroll position.
		/// </summary>
		public event VScrollChangedEventHandler ResizeColumnHeaders;

		public DebugMainTraceView()
		{
			this.DoubleBuffered = true;
		}

		/// <summary>
		/// The horizontal scroll position in pixels.
		/// </summary>
		public int ScrollPosition
		{
			get { return scrollPosition; }
		}

		public void ClearColumnDataTypes()
		{
			columnDataTypes.Clear();
			sortColumn = -1;
			this.ListViewItemSorter = null;
		}

		public void SetColumnDataType(int column, ElredorAttributeType type)
		{
			columnDataTypes[column] = type;
		}

		/// <summary>
		/// Reads the scroll position again from the first item's place and tells the listeners.
		/// </summary>
		public void UpdateScrollPosition()
		{
			int position = 0;
			if (this.Items.Count > 0 && this.IsHandleCreated)
			{
				position = Math.Max(0, -this.Items[0].Bounds.Left);
			}
			if (position != scrollPosition)
			{
				scrollPosition = position;
				if (ResizeColumnHeaders != null)
					ResizeColumnHeaders(scrollPosition);
			}
		}

		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			if (m.Msg == WM_HSCROLL)
			{
				UpdateScrollPosition();
			}
		}

		protected override void OnColumnClick(ColumnClickEventArgs e)
		{
			base.OnColumnClick(e);
			sortAscending = e.Column == sortColumn ? !sortAscending : true;
			sortColumn = e.Column;
			ElredorListViewItemSortType sortType = ElredorListViewItemSortType.String;
			if (columnDataTypes.ContainsKey(e.Column))
			{
				switch ((ElredorAttributeType)columnDataTypes[e.Column])
				{
					case ElredorAttributeType.Number:
					case ElredorAttributeType.Integer:
					case ElredorAttributeType.Decimal:
						sortType = ElredorListViewItemSortType.Numeric;
						break;
					case ElredorAttributeType.Time:
					case ElredorAttributeType.Date:
					case ElredorAttributeType.TimeStamp:
						sortType = ElredorListViewItemSortType.DateTime;
						break;
				}
			}
			this.ListViewItemSorter = new ItemComparer(sortColumn, sortType, sortAscending);
			this.Sort();
		}

		private sealed class ItemComparer : IComparer
		{
			private readonly int column;
			private readonly ElredorListViewItemSortType sortType;
			private readonly bool ascending;

			public ItemComparer(int column, ElredorListViewItemSortType sortType, bool ascending)
			{
				this.column = column;
				this.sortType = sortType;
				this.ascending = ascending;
			}

			public int Compare(object x, object y)
			{
				string a = Text((ListViewItem)x), b = Text((ListViewItem)y);
				int result;
				switch (sortType)
				{
					case ElredorListViewItemSortType.Numeric:
						result = ToNumber(a).CompareTo(ToNumber(b));
						break;
					case ElredorListViewItemSortType.DateTime:
						result = ToTime(a).CompareTo(ToTime(b));
						break;
					default:
						result = string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
						break;
				}
				return ascending ? result : -result;
			}

			private string Text(ListViewItem item)
			{
				return column < item.SubItems.Count ? item.SubItems[column].Text : string.Empty;
			}

			/// <summary>
			/// Start times read like 14:03:07,045 (the long time, a comma, the milliseconds).
			/// </summary>
			private static TimeSpan ToTime(string text)
			{
				string[] parts = text.Split(',');
				DateTime time;
				int milliseconds;
				if (!DateTime.TryParse(parts[0], CultureInfo.CurrentCulture, DateTimeStyles.NoCurrentDateDefault, out time))
					return TimeSpan.MinValue;
				int.TryParse(parts.Length > 1 ? parts[1] : "0", out milliseconds);
				return time.TimeOfDay + TimeSpan.FromMilliseconds(milliseconds);
			}

			private static double ToNumber(string text)
			{
				double value;
				return double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out value) ? value : double.MinValue;
			}
		}
	}
}
