using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;


namespace Weltador.Application.ManageExcelReport
{
	/// <summary>
	/// Typed cursor for collection <see cref="Weltador.Application.ManageExcelReport.PackageGrantTable
    /// ">Weltador.Application.ManageExcelReport.PackageGrantTable</see>.
    /// See
	/// documentation of <see cref="Weltador.Elredor.Feature.ElredorCursor">Weltador.Elredor.Feature.ElredorCursor</see>
	/// for usage.
	/// </summary>

	internal class PackageGrantCursor : ElredorDataTableCursorBase
	{
		/// <summary>The
		/// <see cref="Weltador.Application.ManageExcelReport.PackageGrant">Weltador.Application.ManageExcelReport.PackageGrant</see>
		/// object at the current position in the collection.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PackageGrant Current
		{
			// Get the current item.
			get
			{
				// The bound list must hold only PackageGrant rows for this cast.
				return (PackageGrant)CurrencyManager.Current;
			}
			// Set the current position to the row matching the row specified.
			set
			{
				// A row not in the list gives -1, passed to the currency manager unchanged.
				CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
			}
		}

		/// <summary>Index operator.</summary>
		/// <param name="index">Offset in collection.</param>
		/// <returns><see cref="Weltador.Application.ManageExcelReport.PackageGrant">PackageGrant</see> instance.</returns>
		public new PackageGrant this[int index]
		{
			get
			{
				// Indexes the bound list directly, whatever the current row.
				return (PackageGrant)CurrencyManager.List[index];
			}
		}

		private void Add(PackageGrant packageGrant)
		{
			CurrencyManager.List.Add(packageGrant);
		}
	}
}
