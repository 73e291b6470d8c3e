using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;


namespace Weltador.Application.ManageExcelReport
{
    /// <summary>
    /// Typed dataset for data of type
    /// <see cref="Weltador.Application.ManageExcelReport.PackageGrantTable">Weltador.Application.ManageExcelReport.PackageGrantTable</see>.
    /// </summary>

    internal class PackageGrantDataSet : ElredorTypedDataSetBase
    {
        /// <summary>Constructor.  Allocates an empty dataset.</summary>
        public PackageGrantDataSet()
        {
            // Created once; the PackageGrantTable property returns this same table.
            table = new PackageGrantTable();
            Tables.Add(table);
        }

        PackageGrantTable table;


        /// <summary>
        /// Get the
        /// <see cref="Weltador.Application.ManageExcelReport.PackageGrantTable">Weltador.Application.ManageExcelReport.PackageGrantTable</see>
        /// contained in the dataset.
        /// </summary>
        [Browsable(false)]
        public PackageGrantTable PackageGrantTable
        {
            get { return table; }
        }
    }
}
/// \file
