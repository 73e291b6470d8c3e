using System.Collections;
using System.Collections.Generic;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces.ConstructorArgs;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
    /// <summary>
    /// Writeback data object
    /// </summary>
    public class WriteBackDataSet : IWriteBackDataSet
    {
        #region Variables

        private int mSetId;

        private readonly IWriteBackGroup mGroup;

        private readonly string mFactMapId;

        private string mFeatureUrl;

        private string mFeatureUrlText;

        private string mWbMessage;

        private string mText;

        private WritebackStatus mStatus;

        private WritebackStatus mWbStatus;

        private readonly List<string> mFields = new List<string>();

        private ArrayList mRows = new ArrayList();

        private bool mSelectAllRows = true;

        private readonly ArrayList mNewRows = new ArrayList();

        private bool transactionRowsExists;

        private int writebackSetNumber;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for n args
        /// </summary>
        /// <param name="group">Writeback group member</param>
        public WriteBackDataSet(WriteBackGroup group)
        {
            mFactMapId = group.FactMapId;
            mGroup = group;
            // Fields that the group reports as empty are left out, so field indexes count only the
            // non-empty fields.
            foreach (string field in group.WriteBackFields)
            {
                if (!group.IsEmpty(field))
                {
                    mFields.Add(field);
                }
            }
        }

        public WriteBackDataSet(WriteBackDataSetConstructorArgs args) : this(args.Group as WriteBackGroup)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Sets the writeback set number
        /// </summary>
        public override int WritebackSetNumber { set => writebackSetNumber = value; }

        /// <summary>
        /// Gets or sets the error
        /// </summary> 
        public override string Text { get => mText; set => mText = value; }

        /// <summary>
        /// Gets factmapid
        /// </summary> 
        public override string FactMapId => mFactMapId;

        /// <summary>
        /// Gets fields
        /// </summary> 
        public override List<string> Fields => mFields;

        /// <summary>
        /// Gets fields count
        /// </summary> 
        public override int FieldCount => mFields.Count;

        /// <summary>
        /// Gets rows
        /// </summary> 
        public override ArrayList Rows { get => mRows; set => mRows = value; }

        /// <summary>
        /// Gets new rows
        /// </summary> 
        public override ArrayList NewRows => mNewRows;

        /// <summary>
        /// Gets group
        /// </summary> 
        public override IWriteBackGroup Group => mGroup;

        /// <summary>
        /// Gets or sets the set id
        /// </summary> 
        public override int SetId { get => mSetId; set => mSetId = value; }

        /// <summary>
        /// Gets or sets the Status 
        /// </summary> 
        public override WritebackStatus Status { get => mStatus; set => mStatus = value; }

        /// <summary>
        /// Gets or sets the WritebackStatus 
        /// </summary> 
        public override WritebackStatus WbStatus { get => mWbStatus; set => mWbStatus = value; }

        /// <summary>
        /// Gets or sets the WriteBack message
        /// </summary> 
        public override string WbMessage { get => mWbMessage; set => mWbMessage = value; }

        /// <summary>
        /// Gets or sets the SelectAllRows 
        /// </summary> 
        public override bool SelectAllRows { get => mSelectAllRows; set => mSelectAllRows = value; }

        /// <summary>
        /// Gets the HasErrors 
        ///     Does this set have any errors
        /// </summary> 
        public override bool HasErrors
        {
            get
            {
                if (mStatus == WritebackStatus.ProcessedWithError)
                {
                    return true;
                }
                // Any set-level text counts as an error, whatever the status is.
                if (!string.IsNullOrEmpty(mText))
                {
                    return true;
                }

                foreach (WriteBackRow row in mRows)
                {
                    if (row.HasErrors)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Gets whether transaction rows exists
        /// </summary>
        public override bool TransactionRowsExists => transactionRowsExists;

        /// <summary>
        /// Gets the WritebackItems 
        /// </summary> 
        public override Dictionary<int, IWriteBackItem> WritebackItems
        {
            get
            {
                var finalItems = new Dictionary<int, IWriteBackItem>();
                // Members whose item is not among the fields get index -1. Only the first of these
                // is kept, and likewise the first of any duplicates.
                foreach (WriteBackItem item in ((WriteBackGroup)mGroup).Members)
                {
                    int index = mFields.IndexOf(item.ItemId);
                    if (!finalItems.ContainsKey(index))
                    {
                        finalItems.Add(index, item);
                    }
                }
                return finalItems;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Find whether transaction rows exists
        /// </summary>
        /// <param name="reportSheet">IReportSheet</param>
        public override void FindTransactionRowsExists(IReportSheet reportSheet)
        {
            if (mGroup.DesignRow >= 0)
            {
                // Flags only accumulate, so once set to true, later calls never clear them. A
                // design row or column index of -1 means the group has none and is skipped.
                transactionRowsExists = transactionRowsExists || ((DesignRow)reportSheet.DesignSectionRows.DesignRows[mGroup.DesignRow]).SkipGroupBy;
            }
            if (mGroup.DesignColumn >= 0)
            {
                transactionRowsExists = transactionRowsExists || ((DesignRow)reportSheet.DesignSectionColumns.DesignRows[mGroup.DesignColumn]).SkipGroupBy;
            }
        }

        /// <summary>
        /// Adds a writeback row
        /// </summary>
        /// <param name="row">Writeback Row</param>
        public void Add(WriteBackRow row)
        {
            mRows.Add(row);
        }

        /// <summary>
        /// Removes a writeback row
        /// </summary>
        /// <param name="row">Writeback Row</param>

        public override void RemoveRow(IWriteBackRow row)
        {
            mRows.Remove(row);
        }

        /// <summary>
        /// Add a new row
        /// </summary>
        /// <param name="row">WriteBack row</param>
        public void AddNewRow(WriteBackRow row)
        {
            mNewRows.Add(row);
        }

        /// <summary>
        /// Remove a new row
        /// </summary>
        /// <param name="row">WriteBack row</param>
        public void RemoveNewRow(WriteBackRow row)
        {
            mNewRows.Remove(row);
        }

        /// <summary>
        /// Sets the WritebackStatus of this set.
        /// </summary>
        /// <param name="status">Status to set</param>        
        /// <param name="headStatus">Should set head rows status</param>
        public override void SetDefaultStatus(WritebackStatus status, bool headStatus)
        {
            // Set-level text, feature link and both statuses are reset only on request, while row
            // status is always reset.
            if (headStatus)
            {
                mText = null;
                mFeatureUrl = null;
                mFeatureUrlText = null;
                mStatus = status;
                mWbStatus = status;
            }

            foreach (WriteBackRow row in mRows)
            {
                // Only rows selected for write-back get the new status; unselected rows keep
                // theirs.
                if (row.SelectiveWriteBack)
                {
                    row.SetDefaultStatus(status);
                }
            }
        }

        /// <summary>
        /// When all rows are not selected (checked) for writeback, don't show anything
        /// </summary>
        /// <returns>Success or failure</returns>
        public override bool IsAllWritebackRowsNotSelected()
        {
            int unselectedCount = 0;
            foreach (WriteBackRow row in mRows)
            {
                if (!row.SelectiveWriteBack)
                    unselectedCount++;
            }

            // An empty row list also counts as all unselected and returns true.
            if (unselectedCount == mRows.Count)
                return true;

            return false;
        }
        #endregion
    }
}
