using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;


namespace Weltador.Application.ManageExcelReport
{
	/// <summary>
	/// Typed cursor for collection <see cref="Weltador.Application.ManageExcelReport.MethodRestrictionsTable
    /// ">Weltador.Application.ManageExcelReport.MethodRestrictionsTable</see>.
    /// See
	/// documentation of <see cref="Weltador.Elredor.Feature.ElredorCursor">Weltador.Elredor.Feature.ElredorCursor</see>
	/// for usage.
	/// </summary>

	internal class MethodRestrictionsCursor : ElredorDataTableCursorBase
	{
		/// <summary>The
		/// <see cref="Weltador.Application.ManageExcelReport.MethodRestrictions">Weltador.Application.ManageExcelReport.MethodRestrictions</see>
		/// object at the current position in the collection.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MethodRestrictions Current
		{
			// Get the current item.
			get
			{
				// The bound list must hold only MethodRestrictions rows for this cast.
				return (MethodRestrictions)CurrencyManager.Current;
			}
			// Set the current position to the row matching the row specified.
			set
			{
				// A row not in the list gives -1, which goes to the currency manager as is.
				CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
			}
		}

		/// <summary>Index operator.</summary>
		/// <param name="index">Offset in collection.</param>
		/// <returns><see cref="Weltador.Application.ManageExcelReport.MethodRestrictions">MethodRestrictions</see> instance.</returns>
		public new MethodRestrictions this[int index]
		{
			get
			{
				// Reads by position in the bound list.
				return (MethodRestrictions)CurrencyManager.List[index];
			}
		}

		private void Add(MethodRestrictions methodRestrictions)
		{
			CurrencyManager.List.Add(methodRestrictions);
		}
	}
}
