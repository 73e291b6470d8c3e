/*
 * Contract for a data set definition: a list of cell Locations, its criteria, an external id, its
 * SQL text and the resulting IDataSet.
 */
using System.Collections.Generic;
using Weltador.Application.Br.Core.UiHelpers;

namespace Weltador.Application.Br.Core.DesignModel.Interfaces
{
    public interface IDataSetDefinition
    {
        List<Location> CellReferences { get; }
        ICriterias Criterias { get; }
        int ExternalId { get; set; }
        string DatasetToSqlString();
        IDataSet DataSet { get; }
    }
}
