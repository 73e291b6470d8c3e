using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Weltador.Elredor.Diagnostics;
using Weltador.Elredor.Windows.Forms;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.ApplicationForms;
using System.Xml.Schema;

namespace Weltador.Elredor.Diagnostics
{
	#region ElredorListViewItemSortType

	/// <summary>
	/// This enumeration is used from the Elredor.TraceViewerFilter project
	/// </summary>
	internal enum ElredorListViewItemSortType
	{
		/// <summary>
		/// String, Numeric and DateTime pick how list view items compare when sorted.
		/// </summary>
		String, 
		Numeric, 
		/// <summary>
		/// A trailing comma is legal here; new members can go after it.
		/// </summary>
		DateTime,
	}

	#endregion


}
