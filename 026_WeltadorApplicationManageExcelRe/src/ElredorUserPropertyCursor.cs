using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;


namespace Weltador.Application.ManageExcelReport
{
	/// <summary>
	/// Typed cursor for collection <see cref="Weltador.Application.ManageExcelReport.ElredorUserPropertyTable
    /// ">Weltador.Application.ManageExcelReport.ElredorUserPropertyTable</see>.
    /// See
	/// documentation of <see cref="Weltador.Elredor.Feature.ElredorCursor">Weltador.Elredor.Feature.ElredorCursor</see>
	/// for usage.
	/// </summary>

	internal class ElredorUserPropertyCursor : ElredorDataTableCursorBase
	{
		/// <summary>The
		/// <see cref="Weltador.Application.ManageExcelReport.ElredorUserProperty">Weltador.Application.ManageExcelReport.ElredorUserProperty</see>
		/// object at the current position in the collection.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ElredorUserProperty Current
		{
			// Get the current item.
			get
			{
				// The bound list must hold only ElredorUserProperty rows for this cast to work.
				return (ElredorUserProperty)CurrencyManager.Current;
			}
			// Set the current position to the row matching the row specified.
			set
			{
				// A row not in the list gives -1, passed on to the currency manager unchanged.
				CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
			}
		}

		/// <summary>Index operator.</summary>
		/// <param name="index">Offset in collection.</param>
		/// <returns><see cref="Weltador.Application.ManageExcelReport.ElredorUserProperty">ElredorUserProperty</see> instance.</returns>
		public new ElredorUserProperty this[int index]
		{
			get
			{
				// Indexes the bound list directly, independent of the current position.
				return (ElredorUserProperty)CurrencyManager.List[index];
			}
		}

		private void Add(ElredorUserProperty elredorUserProperty)
		{
			CurrencyManager.List.Add(elredorUserProperty);
		}
	}
}
