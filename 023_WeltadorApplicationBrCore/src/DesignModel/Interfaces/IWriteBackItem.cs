/*
 * Describes one writeback cell of a report sheet: the design row and design column it sits on, its
 * row and column index, its fact map, and the writeback group it belongs to. It also carries
 * separate sign-swap flags for the reported value and the written-back value.
 */
#region Using Directives

using System.Collections.Generic;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.DesignModel.DesignElements;

#endregion

namespace Weltador.Application.Br.Core.DesignModel.Interfaces
{
    public interface IWriteBackItem
    {
        IDesignRow DesignRow { get; }

        IDesignRow DesignCol { get; }

        bool SwapNumericSignReport { get; set; }

        bool SwapNumericSignWriteback { get; set; }

        int RowIndex { get; }

        int ColIndex { get; }

        FactMap FactMap { get; }

        IWriteBackGroup Group { get; }

        bool IsEmpty { get; }

        string ItemId { get; }

        List<WritebackTransactionColumn> TransWindowCols { get; set; }

        void Refresh();

        /// <summary>
        /// Fills the item from a fact item and a fact map and returns a bool result. copyWbFields
        /// and repeatingSheetGroup are passed through to the implementation.
        /// </summary>
        bool Set(FactItem factItem, FactMap factMap, bool copyWbFields, IWriteBackGroup repeatingSheetGroup);
    }
}
