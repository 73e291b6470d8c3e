namespace Weltador.Application.Br.Core.DesignModel.Interfaces
{
    /// <summary>
    /// A group of report sections under one parent section; the two flags record whether sum and
    /// writeback compare sum data exist for it.
    /// </summary>
    public interface IReportSectionGroup
    {
        bool SumExists { get; set; }

        bool WritebackCompareSumExists { get; set; }

        IDesignSection Definition { get; }

        IReportSection Parent { get; }

        /// <summary>
        /// Mainly used in fixed sheets. It must be maintained. 
        /// Countered after the first repeater on the design sheet.
        /// </summary>
        int RepeaterLevel { get;  }

        /// <summary>
        /// Identifies this group within its parent section.
        /// </summary>
        object Key { get; }
    }
}
