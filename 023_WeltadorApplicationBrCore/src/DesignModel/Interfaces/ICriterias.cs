/*
 * Contract for a criteria collection: its rows, an expression tree over them, and an advanced
 * criteria string with a flag that selects it. Callers can validate against a Location, remove
 * rows, copy from another instance and listen for changes through CriteriaChanged.
 */
using System.Collections;
using System.Collections.Generic;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.UiHelpers;

namespace Weltador.Application.Br.Core.DesignModel.Interfaces
{
    /// <summary>
    /// Handlers receive the ICriterias instance that changed.
    /// </summary>
    public delegate void CriteriaChangedHandler(ICriterias criterias);

    public interface ICriterias : IReportSerializeable
    {
        ICriteriaExpression Expression { get; set; }
        bool HasActiveCriteriaRows();
        List<ICriteriaRow> Rows { get; }
        void Validate(Location loc);
        void Remove(ICriteriaRow row);
        bool UseAdvancedCriteria { get; set; }
        ArrayList GetDataSetGroupValues(string id);
        bool IsEmpty();
        string AdvancedCriteria { get; set; }
        bool NotifyChange();
        event CriteriaChangedHandler CriteriaChanged;
        bool IsValid { get; }
        void CopyCriteriaObject(ICriterias source);
    }
}
