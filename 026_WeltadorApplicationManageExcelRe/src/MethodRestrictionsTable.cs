using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;


namespace Weltador.Application.ManageExcelReport
{
	/// <summary>
	/// Data table class for <see cref="Weltador.Application.ManageExcelReport.MethodRestrictions">Weltador.Application.ManageExcelReport.MethodRestrictions</see> objects.
	/// </summary>

	internal class MethodRestrictionsTable : ElredorTypedDataTableBase
	{
		// ----------------------------------------------------------------------
		// Constructor
		// ----------------------------------------------------------------------

		/// <summary>
		/// Initializes an empty table with the schema from
		/// MethodRestrictions.Schema.
		/// </summary>
		public MethodRestrictionsTable()
				: base(MethodRestrictions.Schema)
		{
		}

		// ----------------------------------------------------------------------
		// Add new object rows
		// ----------------------------------------------------------------------

		/// <summary>Add a new row object.</summary>
		public void Add(MethodRestrictions row)
		{
			// Rows must all be MethodRestrictions, since the typed indexer casts each one.
			Rows.Add(row);
		}

		/// <summary>
		/// Get a row object by its index in the collection, performing a cast to
		/// <see cref="Weltador.Application.ManageExcelReport.MethodRestrictions">Weltador.Application.ManageExcelReport.MethodRestrictions</see>.
		/// </summary>
		/// <param name="index">Row index.</param>
		/// <returns><see cref="MethodRestrictions">MethodRestrictions</see> object.</returns>
		public new MethodRestrictions this[int index]
		{
			get
			{
				// Throws InvalidCastException for a row of another type.
				return (MethodRestrictions)Rows[index];
			}
		}
		// End
	}
}
/// \file
