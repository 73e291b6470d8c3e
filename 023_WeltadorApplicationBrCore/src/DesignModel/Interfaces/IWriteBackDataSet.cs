/*
 * Abstract base, named like an interface, for a writeback data set: rows and new rows, fields,
 * items, a group, statuses, messages and row selection. StatusToText is its only concrete member
 * and turns a WritebackStatus into translated text.
 */
using System.Collections;
using System.Collections.Generic;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Util;

namespace Weltador.Application.Br.Core.DesignModel.Interfaces
{
	public abstract class IWriteBackDataSet : IReportDesignable
	{
		public abstract int SetId { get; set; }

        public abstract void FindTransactionRowsExists(DesignElements.IReportSheet reportSheet);
        public abstract string FactMapId { get; }
        public abstract IWriteBackGroup Group { get; }
        public abstract List<string> Fields { get; }
        public abstract ArrayList Rows { get; set; }

        /// <summary>
        /// Four states map to translation strings; any other WritebackStatus value falls out of the
        /// switch and returns an empty string.
        /// </summary>
        public static string StatusToText(WritebackStatus state)
        {
			switch (state)
			{
                case WritebackStatus.Collected:
					return Translations.Instance.MSGWRITEBACKSTATUSCOLLECTED;
                case WritebackStatus.Posted:
					return Translations.Instance.MSGWRITEBACKSTATUSPOSTED;
                case WritebackStatus.Processed:
					return Translations.Instance.MSGWRITEBACKSTATUSPROCESSED;
                case WritebackStatus.ProcessedWithError:
					return Translations.Instance.MSGWRITEBACKSTATUSPROCESSEDERR;
                }
            return "";
        }
        public abstract WritebackStatus WbStatus { get; set; }
		public abstract string WbMessage { get; set; }
		public abstract string Text { get; set; }
		public abstract WritebackStatus Status { get; set; }
		public abstract void SetDefaultStatus(WritebackStatus status, bool headStatus);
		public abstract int FieldCount { get; }
		public abstract bool HasErrors { get; }
		public abstract bool IsAllWritebackRowsNotSelected();

		public abstract ArrayList NewRows { get; }
		public abstract void RemoveRow(IWriteBackRow row);
		public abstract bool SelectAllRows { get; set; }
		public abstract bool TransactionRowsExists { get; }
        public abstract Dictionary<int, IWriteBackItem> WritebackItems { get;}
		/// <summary>
		/// WritebackSetNumber has a setter only, so it can be assigned but not read through this
		/// type.
		/// </summary>
		public abstract int WritebackSetNumber { set; }
	}
}
