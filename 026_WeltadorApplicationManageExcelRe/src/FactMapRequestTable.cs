using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;


namespace Weltador.Application.ManageExcelReport
{
	/// <summary>
	/// Data table class for <see cref="Weltador.Application.ManageExcelReport.FactMapRequest">Weltador.Application.ManageExcelReport.FactMapRequest</see> objects.
	/// </summary>

	internal class FactMapRequestTable : ElredorTypedDataTableBase
	{
		// ----------------------------------------------------------------------
		// Constructor
		// ----------------------------------------------------------------------

		/// <summary>
		/// Initializes an empty table with the schema from
		/// FactMapRequest.Schema.
		/// </summary>
		public FactMapRequestTable()
				: base(FactMapRequest.Schema)
		{
		}

		// ----------------------------------------------------------------------
		// Add new object rows
		// ----------------------------------------------------------------------

		/// <summary>Add a new row object.</summary>
		public void Add(FactMapRequest row)
		{
			// Rows of another record type can still reach the table through the untyped Rows
			// collection, which would make the typed indexer's cast fail.
			Rows.Add(row);
		}

		/// <summary>
		/// Get a row object by its index in the collection, performing a cast to
		/// <see cref="Weltador.Application.ManageExcelReport.FactMapRequest">Weltador.Application.ManageExcelReport.FactMapRequest</see>.
		/// </summary>
		/// <param name="index">Row index.</param>
		/// <returns><see cref="FactMapRequest">FactMapRequest</see> object.</returns>
		public new FactMapRequest this[int index]
		{
			get
			{
				// Throws InvalidCastException if a row of another type was added through Rows
				// directly.
				return (FactMapRequest)Rows[index];
			}
		}
		// End
	}
}
/// \file
