using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;


namespace Weltador.Application.ManageExcelReport
{
	/// <summary>
	/// Typed cursor for collection <see cref="Weltador.Application.ManageExcelReport.ElredorUserTable
    /// ">Weltador.Application.ManageExcelReport.ElredorUserTable</see>.
    /// See
	/// documentation of <see cref="Weltador.Elredor.Feature.ElredorCursor">Weltador.Elredor.Feature.ElredorCursor</see>
	/// for usage.
	/// </summary>

	internal class ElredorUserCursor : ElredorDataTableCursorBase
	{
		/// <summary>The
		/// <see cref="Weltador.Application.ManageExcelReport.ElredorUser">Weltador.Application.ManageExcelReport.ElredorUser</see>
		/// object at the current position in the collection.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ElredorUser Current
		{
			// Get the current item.
			get
			{
				// Casts the current item of the bound list; the list must hold only ElredorUser rows.
				return (ElredorUser)CurrencyManager.Current;
			}
			// Set the current position to the row matching the row specified.
			set
			{
				// A row not in the list gives index -1, which is passed to the currency manager as
				// is.
				CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
			}
		}

		/// <summary>Index operator.</summary>
		/// <param name="index">Offset in collection.</param>
		/// <returns><see cref="Weltador.Application.ManageExcelReport.ElredorUser">ElredorUser</see> instance.</returns>
		public new ElredorUser this[int index]
		{
			get
			{
				// Reads by position in the bound list, not relative to the current row.
				return (ElredorUser)CurrencyManager.List[index];
			}
		}

		private void Add(ElredorUser elredorUser)
		{
			CurrencyManager.List.Add(elredorUser);
		}
	}
}
