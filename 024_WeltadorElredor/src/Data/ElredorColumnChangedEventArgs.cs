using System;
using System.Windows.Forms;

namespace Weltador.Elredor.Data
{
	public class ElredorColumnChangedEventArgs : EventArgs
	{
		ElredorDataColumn column;
		/// <summary>
		/// Position of the changed row. ElredorBinding compares it with the currency manager's
		/// Position.
		/// </summary>
		int index;

		public ElredorColumnChangedEventArgs(ElredorDataColumn column, int index)
		{
			this.column = column;
			this.index = index;
		}

		public ElredorDataColumn Column
		{
			get { return column; }
		}

		public int Index
		{
			get { return index; }
		}
	}
}
