using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;


namespace Weltador.Application.ManageExcelReport
{
    /// <summary>
    /// Typed dataset for data of type
    /// <see cref="Weltador.Application.ManageExcelReport.FactMapRequestTable">Weltador.Application.ManageExcelReport.FactMapRequestTable</see>.
    /// </summary>

    internal class FactMapRequestDataSet : ElredorTypedDataSetBase
    {
        /// <summary>Constructor.  Allocates an empty dataset.</summary>
        public FactMapRequestDataSet()
        {
            // The table is created and registered once here; the property below returns this same
            // instance for the dataset's whole life.
            table = new FactMapRequestTable();
            Tables.Add(table);
        }

        FactMapRequestTable table;


        /// <summary>
        /// Get the
        /// <see cref="Weltador.Application.ManageExcelReport.FactMapRequestTable">Weltador.Application.ManageExcelReport.FactMapRequestTable</see>
        /// contained in the dataset.
        /// </summary>
        [Browsable(false)]
        public FactMapRequestTable FactMapRequestTable
        {
            get { return table; }
        }
    }
}
/// \file
