#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.StructureRepeaters;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Util.Common;
#endregion

namespace Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects
{
    /// <summary>
    /// A design row or column from FirstLine to LastLine on its report sheet, with its own criteria
    /// and repeaters.
    /// </summary>
    public interface IDesignRow : IReportSerializeable, IComparable
    {
        void Exchange(IReportSerializer ser);

        int CompareTo(object obj);

        ICriterias Criterias { get; }

        DesignType DesignType { get; }

        /// <summary>
        /// Repeaters set on this design row.
        /// </summary>
        List<IDesignSectionRepeater> Repeaters { get; set; }

        bool DynamicStructureRepeatersUsed { get; }

        int FirstLine { get; }

        int LastLine { get; }

        IReportSheet ReportSheet { get; }

        int Id { get; set; }

        bool SkipGroupBy { get; set; }

        string CellStyle { get; set; }

        IDesignSectionRoot Parent { get; }

        string Name { get; set; }

        bool BasicRepeaterAllowed { get; }

        bool IsStructureRepeaterUsed { get; }

        bool BasicRepeaterDesignRow { get; }

        List<VirtualCritera> VirtualCriteraList { get;  }

        bool AutoStructureRepeatersAdded { get; set; }

        void Validate(Location loc);

        /// <summary>
        /// Sets the flag that DynamicStructureRepeatersUsed returns.
        /// </summary>
        void SetDynamicStructureRepeatersUsed(bool val);

        /// <summary>
        /// Style list used to get pivotColumn styles. This list is only defined 
        /// for pivot header sections (which inherits some styles from the design column)
        /// </summary>
        List<string> StructureStyleList { get; set; }

        /// <summary>
        /// NOTE: need to make sure this number is recalculated when editing the design.
        /// I made this public so that it can be udpated in the server.
        /// </summary>
        int TotalNumberOfDynamicGroupings { get; set; }

        /// <summary>
        /// Joins this row's criteria with others into one combined criteria.
        /// </summary>
        ICombinedCriteria GetCombinedCriterias();

        bool ShowOnlyConnectedToStructure { get; set; }

        bool ShowAllStructureNodes { get; set; }

        /// <summary>
        /// Cached repeater set. It must be refreshed when the repeaters change.
        /// </summary>
        ArrayList CachedRepeaterSet { get; set; }

    }
}
