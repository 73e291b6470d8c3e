#region Using Directives

using System.Collections.Generic;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces;
#endregion

namespace Weltador.Application.Br.Core.DesignModel.Interfaces
{
	/// <summary>
	/// One row of a writeback dataset. Values can change while OriginalValues keeps what was
	/// loaded, so the two arrays are compared to find edits.
	/// </summary>
	public interface IWriteBackRow : IReportDesignable
	{
        /// <summary>
        /// Reference to the first WB Field index within WB group
        /// keyValues -> WriteBackItem -> group -> wbFields
        /// </summary>
        int WbReferencedField { get; set; }
	    
        IWriteBackDataSet DataSet { get; }

        bool DatasetRowManuallyAdded { get; set; }

        /// <summary>
        /// kept for backwards compatibility only
        /// </summary>
        string Reference { get; set; }

        int CellRow { get; set; }

        int CellCol { get; set; }

        void RefreshDataSetRow();

        WritebackStatus Status { get; set; }

        bool IsDirty { get; }

		string Text { get; set; }

        int TransactionId { get; }

		/// <summary>
		/// Current values
		/// </summary>
		object[] Values { get; set; }

		/// <summary>
		/// Original values, loaded from the database - before editing - cannot be updated
		/// </summary>
		object[] OriginalValues { get; }

		bool SelectiveWriteBack { get; set; }

		WritebackRowAggregateLevel WbRowAggregateLevel { get; }

		WritebackRowCrud WbRowCrudOperation { get; set; }

		Dictionary<string, CellKey> OtherWbItemCellReferences { get; set; }

		/// <summary>
		/// Indexer over the current values, with the same positions as Values.
		/// </summary>
		object this[int i] { get; set; }
	}
}
