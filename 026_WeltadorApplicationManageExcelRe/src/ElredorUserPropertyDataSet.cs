using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;


namespace Weltador.Application.ManageExcelReport
{
    /// <summary>
    /// Typed dataset for data of type
    /// <see cref="Weltador.Application.ManageExcelReport.ElredorUserPropertyTable">Weltador.Application.ManageExcelReport.ElredorUserPropertyTable</see>.
    /// </summary>

    internal class ElredorUserPropertyDataSet : ElredorTypedDataSetBase
    {
        /// <summary>Constructor.  Allocates an empty dataset.</summary>
        public ElredorUserPropertyDataSet()
        {
            // Created and registered once; the ElredorUserPropertyTable property returns this
            // instance.
            table = new ElredorUserPropertyTable();
            Tables.Add(table);
        }

        ElredorUserPropertyTable table;


        /// <summary>
        /// Get the
        /// <see cref="Weltador.Application.ManageExcelReport.ElredorUserPropertyTable">Weltador.Application.ManageExcelReport.ElredorUserPropertyTable</see>
        /// contained in the dataset.
        /// </summary>
        [Browsable(false)]
        public ElredorUserPropertyTable ElredorUserPropertyTable
        {
            get { return table; }
        }
    }
}
/// \file
