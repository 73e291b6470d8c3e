#region Using Directives

using System.Collections.Generic;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces;

#endregion

namespace Weltador.Application.Br.Core.DesignModel.Interfaces
{
    /// <summary>
    /// Key of a writeback transaction cell. It joins the end user cell to its writeback item cell
    /// and to the row and column sections.
    /// </summary>
    public interface IWritebackTransactionCellKey
    {
        /// <summary>
        /// The Writeback group index to which this cell belongs to
        /// </summary>
        int DataSetId { get; set; }

        /// <summary>
        /// Cell key where this this cell is to be written end user wise
        /// </summary>
        CellKey EndUserCellKey { get; set; }
        
        /// <summary>
        /// Indicates wether the cell value has sufficiently changed so that
        /// it can be updated
        /// </summary>
        bool CellValueChanged { get; set; }

        /// <summary>
        /// Indicates wether the cell can be updated with the values in the report
        /// </summary>
        bool CellFormatChanged { get; set; }
        
        /// <summary>
        /// SheetSection to which a cell belongs
        /// </summary>
        IReportSection ColSection { get; set; }

        /// <summary>
        /// SheetSection to which a cell belongs
        /// </summary>
        IReportSection RowSection { get; set; }

        /// <summary>
        /// Reference to Zoom In item. 
        /// Note: This id also used to identify the key
        /// </summary>
        string DisplayItemId { get; set; }


        /// <summary>
        /// Collect multiple writeback items per cell
        /// </summary>
        Dictionary<string, CellKey> OtherWbItemCellReferences { get; set; }

        /// <summary>
        /// Original key of the cell. IE keyed cell on Report sheet excluding writeback column.
        /// EG. Before ordered repeaters applied.
        /// </summary>
        CellKey WritebackItemCellKey { get; set; }

        /// <summary>
        /// EG. Size 1 when has sheet repeaters with 4 members. Size 4-5 when there are rows.
        /// </summary>
        Dictionary<int, int> Rows { get; set; }

    }
}
