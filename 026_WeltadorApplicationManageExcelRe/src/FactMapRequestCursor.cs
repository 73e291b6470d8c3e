using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;


namespace Weltador.Application.ManageExcelReport
{
	/// <summary>
	/// Typed cursor for collection <see cref="Weltador.Application.ManageExcelReport.FactMapRequestTable
    /// ">Weltador.Application.ManageExcelReport.FactMapRequestTable</see>.
    /// See
	/// documentation of <see cref="Weltador.Elredor.Feature.ElredorCursor">Weltador.Elredor.Feature.ElredorCursor</see>
	/// for usage.
	/// </summary>

	internal class FactMapRequestCursor : ElredorDataTableCursorBase
	{
		/// <summary>The
		/// <see cref="Weltador.Application.ManageExcelReport.FactMapRequest">Weltador.Application.ManageExcelReport.FactMapRequest</see>
		/// object at the current position in the collection.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FactMapRequest Current
		{
			// Get the current item.
			get
			{
				// Casts whatever the currency manager holds; the bound list must contain only
				// FactMapRequest rows.
				return (FactMapRequest)CurrencyManager.Current;
			}
			// Set the current position to the row matching the row specified.
			set
			{
				// If the row is not in the list, IndexOf gives -1; the currency manager then
				// decides how to treat that position.
				CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
			}
		}

		/// <summary>Index operator.</summary>
		/// <param name="index">Offset in collection.</param>
		/// <returns><see cref="Weltador.Application.ManageExcelReport.FactMapRequest">FactMapRequest</see> instance.</returns>
		public new FactMapRequest this[int index]
		{
			get
			{
				// Reads straight from the bound list, independent of the current position.
				return (FactMapRequest)CurrencyManager.List[index];
			}
		}

		private void Add(FactMapRequest factMapRequest)
		{
			CurrencyManager.List.Add(factMapRequest);
		}
	}
}
