using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;


namespace Weltador.Application.ManageExcelReport
{
	/// <summary>
	/// Data table class for <see cref="Weltador.Application.ManageExcelReport.ElredorUser">Weltador.Application.ManageExcelReport.ElredorUser</see> objects.
	/// </summary>

	internal class ElredorUserTable : ElredorTypedDataTableBase
	{
		// ----------------------------------------------------------------------
		// Constructor
		// ----------------------------------------------------------------------

		/// <summary>
		/// Initializes an empty table with the schema from
		/// ElredorUser.Schema.
		/// </summary>
		public ElredorUserTable()
				: base(ElredorUser.Schema)
		{
		}

		// ----------------------------------------------------------------------
		// Add new object rows
		// ----------------------------------------------------------------------

		/// <summary>Add a new row object.</summary>
		public void Add(ElredorUser row)
		{
			// The typed indexer casts every row to ElredorUser, so only ElredorUser rows should go into
			// Rows.
			Rows.Add(row);
		}

		/// <summary>
		/// Get a row object by its index in the collection, performing a cast to
		/// <see cref="Weltador.Application.ManageExcelReport.ElredorUser">Weltador.Application.ManageExcelReport.ElredorUser</see>.
		/// </summary>
		/// <param name="index">Row index.</param>
		/// <returns><see cref="ElredorUser">ElredorUser</see> object.</returns>
		public new ElredorUser this[int index]
		{
			get
			{
				// Throws InvalidCastException for any row of another type added through Rows.
				return (ElredorUser)Rows[index];
			}
		}
		// End
	}
}
/// \file
