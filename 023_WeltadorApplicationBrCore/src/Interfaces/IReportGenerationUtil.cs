#region Using Directives

using System.Collections;
using System.Collections.Generic;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.UiHelpers;

#endregion

namespace Weltador.Application.Br.Core.Interfaces
{
    /// <summary>
    /// Scans the report for fact maps, parameters and dynamic structures.
    /// </summary>
    public interface IReportGenerationUtil
    {
        /// <param name="searchItem">When the method finds the Item it will brack (used to check condition-dependency during criteria validation)</param>
        /// <param name="itemId">The criteria value to search (always the 3 level item Id, eg DBI_10.DBI_11.STD)</param>
        void ScanForFactMapsInCriteria(Hashtable usedFactMaps, ArrayList dimensionList, ICriterias criteria, bool searchItem, string itemId, Location loc);

        bool IsDynamicStructuresUsedInReport();

	    /// <summary>
	    /// Its results are kept in UsedParameterResultItems, so a second scan is not needed.
	    /// </summary>
	    void ScanForUsedParameters(bool search, bool errorFixing, string parameterName);

        /// <summary>
        /// In order to avoid multiple scanning for the report parameters, the scan
        /// result is saved in this list.
        /// </summary>
        List<ResultItem> UsedParameterResultItems { get; set; }

        /// <summary>
        /// If any items results after search are saved in this var. 
        /// Should be initlaized to null on activeSheet change.
        /// </summary>
        List<ResultItem> SearchResultItems { get; set; }
    }
}
