using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;


namespace Weltador.Application.ManageExcelReport
{
	/// <summary>
	/// Data table class for <see cref="Weltador.Application.ManageExcelReport.PackageGrant">Weltador.Application.ManageExcelReport.PackageGrant</see> objects.
	/// </summary>

	internal class PackageGrantTable : ElredorTypedDataTableBase
	{
		// ----------------------------------------------------------------------
		// Constructor
		// ----------------------------------------------------------------------

		/// <summary>
		/// Initializes an empty table with the schema from
		/// PackageGrant.Schema.
		/// </summary>
		public PackageGrantTable()
				: base(PackageGrant.Schema)
		{
		}

		// ----------------------------------------------------------------------
		// Add new object rows
		// ----------------------------------------------------------------------

		/// <summary>Add a new row object.</summary>
		public void Add(PackageGrant row)
		{
			// Only PackageGrant rows should go into Rows, since the indexer casts each one.
			Rows.Add(row);
		}

		/// <summary>
		/// Get a row object by its index in the collection, performing a cast to
		/// <see cref="Weltador.Application.ManageExcelReport.PackageGrant">Weltador.Application.ManageExcelReport.PackageGrant</see>.
		/// </summary>
		/// <param name="index">Row index.</param>
		/// <returns><see cref="PackageGrant">PackageGrant</see> object.</returns>
		public new PackageGrant this[int index]
		{
			get
			{
				// Throws InvalidCastException for a row of another type.
				return (PackageGrant)Rows[index];
			}
		}
		// End
	}
}
/// \file
