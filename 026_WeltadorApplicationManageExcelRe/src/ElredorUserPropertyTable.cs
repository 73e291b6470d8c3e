using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;


namespace Weltador.Application.ManageExcelReport
{
	/// <summary>
	/// Data table class for <see cref="Weltador.Application.ManageExcelReport.ElredorUserProperty">Weltador.Application.ManageExcelReport.ElredorUserProperty</see> objects.
	/// </summary>

	internal class ElredorUserPropertyTable : ElredorTypedDataTableBase
	{
		// ----------------------------------------------------------------------
		// Constructor
		// ----------------------------------------------------------------------

		/// <summary>
		/// Initializes an empty table with the schema from
		/// ElredorUserProperty.Schema.
		/// </summary>
		public ElredorUserPropertyTable()
				: base(ElredorUserProperty.Schema)
		{
		}

		// ----------------------------------------------------------------------
		// Add new object rows
		// ----------------------------------------------------------------------

		/// <summary>Add a new row object.</summary>
		public void Add(ElredorUserProperty row)
		{
			// Only ElredorUserProperty rows should go into Rows, since the indexer casts each one.
			Rows.Add(row);
		}

		/// <summary>
		/// Get a row object by its index in the collection, performing a cast to
		/// <see cref="Weltador.Application.ManageExcelReport.ElredorUserProperty">Weltador.Application.ManageExcelReport.ElredorUserProperty</see>.
		/// </summary>
		/// <param name="index">Row index.</param>
		/// <returns><see cref="ElredorUserProperty">ElredorUserProperty</see> object.</returns>
		public new ElredorUserProperty this[int index]
		{
			get
			{
				// Throws InvalidCastException for a row of another type.
				return (ElredorUserProperty)Rows[index];
			}
		}
		// End
	}
}
/// \file
