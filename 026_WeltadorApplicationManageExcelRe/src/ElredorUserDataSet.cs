using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;


namespace Weltador.Application.ManageExcelReport
{
    /// <summary>
    /// Typed dataset for data of type
    /// <see cref="Weltador.Application.ManageExcelReport.ElredorUserTable">Weltador.Application.ManageExcelReport.ElredorUserTable</see>.
    /// </summary>

    internal class ElredorUserDataSet : ElredorTypedDataSetBase
    {
        /// <summary>Constructor.  Allocates an empty dataset.</summary>
        public ElredorUserDataSet()
        {
            // One table, created and added here, is what the ElredorUserTable property always returns.
            table = new ElredorUserTable();
            Tables.Add(table);
        }

        ElredorUserTable table;


        /// <summary>
        /// Get the
        /// <see cref="Weltador.Application.ManageExcelReport.ElredorUserTable">Weltador.Application.ManageExcelReport.ElredorUserTable</see>
        /// contained in the dataset.
        /// </summary>
        [Browsable(false)]
        public ElredorUserTable ElredorUserTable
        {
            get { return table; }
        }
    }
}
/// \file
