using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;


namespace Weltador.Application.ManageExcelReport
{
    /// <summary>
    /// Typed dataset for data of type
    /// <see cref="Weltador.Application.ManageExcelReport.MethodRestrictionsTable">Weltador.Application.ManageExcelReport.MethodRestrictionsTable</see>.
    /// </summary>

    internal class MethodRestrictionsDataSet : ElredorTypedDataSetBase
    {
        /// <summary>Constructor.  Allocates an empty dataset.</summary>
        public MethodRestrictionsDataSet()
        {
            // Created once; the MethodRestrictionsTable property always returns this instance.
            table = new MethodRestrictionsTable();
            Tables.Add(table);
        }

        MethodRestrictionsTable table;


        /// <summary>
        /// Get the
        /// <see cref="Weltador.Application.ManageExcelReport.MethodRestrictionsTable">Weltador.Application.ManageExcelReport.MethodRestrictionsTable</see>
        /// contained in the dataset.
        /// </summary>
        [Browsable(false)]
        public MethodRestrictionsTable MethodRestrictionsTable
        {
            get { return table; }
        }
    }
}
/// \file
