#region Using Directives

using System.Collections;
using System.Collections.Generic;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Util.Common;
#endregion

namespace Weltador.Application.Br.Core.DesignModel.Interfaces
{
	/// <summary>
	/// Writeback group of a report sheet. Members holds its IWriteBackItem entries, and IndexOf
	/// returns a position in that list.
	/// </summary>
	public interface IWriteBackGroup
	{
		int DesignColumn { get; }

		/// <summary>
		/// Get the corresponding design columns based o the selection in the report
		/// </summary>
		ArrayList ReportSectionsColumns { get; }

		int DesignRow { get; }

		Hashtable OtherWritebackFields { get; }

		/// <summary>
		/// Get the corresponding design rows based on the selection in the report
		/// </summary>
		ArrayList ReportSectionsRows { get; }

		/// <summary>
		/// Copy the data from the cache from the server to the transaction cache
		/// Prepeare the writeback trxCache (data)
		/// </summary>
		/// <param name="isCopyWritebackCellsOnly">When copying designs only writeback cells must be copied</param>
		void ReplaceWritebackData(
			IWriteBackDataSet dataset,
			VirtualSheet reportSheet,
			VirtualSheet externalSheet,
			IReportSection rowSection,
			IReportSection colSection,
		    bool isCopyWritebackCellsOnly);

        IDesignSection DesignSectionColumn { get; }

        IDesignSection DesignSectionRow { get; }

        IWriteBackItem GetItemById(string itemId);

		KeyValue GetKeyValue(string fieldId);

		/// <summary>
		/// Both reference and manuallyAddedRow are passed by ref, so a call can change the caller's
		/// values.
		/// </summary>
		object GetWriteBackValue(
			VirtualSheet sheet,
			KeyValue keyValue,
			IReportSection rowSection,
			IReportSection colSection,
			ref string reference,
			bool collectDbValue,
			string itemId,
			IReportSheet reportSheet,
			ref bool manuallyAddedRow);

		int Id { get; }

		int IndexOf(IWriteBackItem item);

		Location Location { get; }

		ArrayList Members { get; }

		void Refresh();

		IReportSheet ReportSheet { get; }

		/// <summary>
		/// List of the unique items for the writeback group
		/// Mostly used to find the main writeback group
		/// </summary>
		List<string> UniqueItems { get; }

		List<string> WriteBackFields { get; }

		/// <summary>
		/// Writes one row into the dataset. The row and column sections choose which report cell is
		/// read.
		/// </summary>
		void WriteBackRow(
			IWriteBackDataSet dataset, 
			VirtualSheet sheet, 
			IReportSection rowSection, 
			IReportSection colSection,
			bool collectDbValue, 
			IReportSheet reportSheet);

        /// <summary>
        /// List of the Unique items for the DetailItem group for main writeback group
        /// </summary>
        List<string> DetailItems { get; }

    }
}
