/*
 * Links an end-user cell to the dataset and writeback item cell behind it, with flags that
 * WriteBackRow sets when the cell needs refreshing.
 */
using System.Collections.Generic;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
    public class WritebackTransactionCellKey : IWritebackTransactionCellKey
    {
        public CellKey EndUserCellKey { get; set; }
        public CellKey WritebackItemCellKey { get; set; }
        public int DataSetId { get; set; }
        public Dictionary<int, int> Rows { get; set; }
        public string DisplayItemId { get; set; }
        public IReportSection RowSection { get; set; }
        public IReportSection ColSection { get; set; }
        /// <summary>
        /// WriteBackRow sets this when a created, deleted or changed row needs this cell
        /// reformatted.
        /// </summary>
        public bool CellFormatChanged { get; set; }

        public Dictionary<string, CellKey> OtherWbItemCellReferences { get; set; }

        public bool CellValueChanged { get; set; }
        /// <summary>
        /// Both dictionaries start empty, so callers can add entries without null checks.
        /// </summary>
        public WritebackTransactionCellKey()
        {
            this.Rows = new Dictionary<int, int>();
            this.OtherWbItemCellReferences = new Dictionary<string, CellKey>();
        }
    }
}
