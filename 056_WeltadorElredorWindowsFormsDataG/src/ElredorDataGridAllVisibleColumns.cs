/*
 * Offers a read-only, indexable and enumerable view over a column list held in allVisibleColumns,
 * adding no state or logic of its own; every member forwards to that list.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Security.Principal;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
	public class ElredorDataGridAllVisibleColumns
	{
		#region "Internal Variables"
		/// <summary>
		/// Starts null, so each member below throws until it is assigned.
		/// </summary>
		internal ArrayList allVisibleColumns;		

		#endregion

		internal ElredorDataGridAllVisibleColumns()
		{
		}
		public System.Collections.IEnumerator GetEnumerator()
		{
			return allVisibleColumns.GetEnumerator();
		}
		public int IndexOf(ElredorDataGridColumn column)
		{
			return allVisibleColumns.IndexOf(column);
		}
		public bool Contains(ElredorDataGridColumn column)
		{
			return allVisibleColumns.Contains(column);
		}

		public ElredorDataGridColumn this[int index]
		{
			get
			{
				return (ElredorDataGridColumn)allVisibleColumns[index];
			}
		}
		public int Count
		{
			get
			{
				return allVisibleColumns.Count;
			}
		}
			
	}
}
