/*
 * Holds one writeback row: its current and original field values, status, error text and the
 * worksheet cell it came from. CreateWritebackTransactionRow copies a source row and overlays
 * values from a cached dataset row found through a transaction cell key. It then, if format
 * refreshing is on, marks the cell keys that need reformatting because that dataset row was
 * created, deleted or had a tracked field change. RefreshDataSetRow later finds the same dataset
 * row through the Excel cell named by Reference and resets it to an unchanged Update state, using
 * the TransactionId stored by the earlier call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.Interfaces.ConstructorArgs;
using Weltador.Application.Br.ExcelInterface;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
    public class WriteBackRow : IWriteBackRow, IReportDesignable
    {
        public bool SelectiveWriteBack { get; set; } = true;
        public WritebackRowCrud WbRowCrudOperation { get; set; } = WritebackRowCrud.Update;
        /// <summary>
        /// Indexes straight into Values, so i must lie between 0 and FieldCount-1 of the owning
        /// set.
        /// </summary>
        public object this[int i]
        {
            get { return Values[i]; }
            set { Values[i] = value; }
        }
        public object[] Values { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// A row counts as erroneous whenever Text holds any message; SetDefaultStatus clears it.
        /// </summary>
        public bool HasErrors => !String.IsNullOrEmpty(Text);
        public string Reference { get; set; }
        /// <summary>
        /// Stays -1 until CreateWritebackTransactionRow stores the dataset row index, which
        /// RefreshDataSetRow then uses to find the row again.
        /// </summary>
        public int TransactionId { get; private set; } = -1;
        public WritebackStatus Status { get; set; }
        public WritebackRowAggregateLevel WbRowAggregateLevel { get; private set; }
        public IWriteBackDataSet DataSet { get; }
        public object[] OriginalValues { get; }
        public int CellRow { get; set; }
        public int CellCol { get; set; }
        public bool IsDirty { get; private set; }
        public bool DatasetRowManuallyAdded { get; set; }
        /// <summary>
        /// Index into DataSet.Fields of the metadata item this row's own cell writes back; further
        /// items are tracked through OtherWbItemCellReferences.
        /// </summary>
        public int WbReferencedField { get; set; }

        /// <summary>
        /// Maps metadata item ids to the cells of the other writeback items that belong to this
        /// row.
        /// </summary>
        public Dictionary<string, CellKey> OtherWbItemCellReferences { get; set; } = new Dictionary<string, CellKey>();
        public WriteBackRow(WriteBackDataSet set)
        {
            DataSet = set;
            // Both arrays are sized to the set's field count, so each position matches the same
            // position in DataSet.Fields.
            Values = new object[set.FieldCount];
            OriginalValues = new object[set.FieldCount];
        }
        /// <summary>
        /// args.DataSet must be a WriteBackDataSet; otherwise the cast yields null and the chained
        /// constructor cannot read its field count.
        /// </summary>
        public WriteBackRow(WriteBackRowConstructorArgs args) : this(args.DataSet as WriteBackDataSet)
        {
        }

        public void SetDefaultStatus(WritebackStatus status)
        {
            Status = status;
            Text = null;
        }
        /// <summary>
        /// The source's arrays must be no longer than this row's, since they are copied index by
        /// index. The dictionary is copied, so later changes to it don't reach the source row.
        /// </summary>
        public void CreateWritebackTransactionRow(WriteBackRow source, WritebackTransactionCellKey writebackTransactionCellKey, int currentRowId)
        {
            // Clean writeback row from write source
            IDataSet set = BrExecutionTemplate.Instance.CachedDataSets[writebackTransactionCellKey.DataSetId];
            var dataSetRow = set.Rows[currentRowId];
            Reference = source.Reference;
            WbReferencedField = source.WbReferencedField;
            CellRow = source.CellRow;
            CellCol = source.CellCol;
            SelectiveWriteBack = source.SelectiveWriteBack;
            Status = source.Status;
            Text = source.Text;
            WbRowAggregateLevel = WritebackRowAggregateLevel.Transaction;
            WbRowCrudOperation = dataSetRow.WritebackRowCrud;
            TransactionId = currentRowId;
            IsDirty = dataSetRow.IsDirty;
            OtherWbItemCellReferences = new Dictionary<string, CellKey>(source.OtherWbItemCellReferences);
            for (int i = 0; i < source.Values.Length; i++)
            {
                Values[i] = source.Values[i];
            }
            for (int i = 0; i < source.OriginalValues.Length; i++)
            {
                OriginalValues[i] = source.OriginalValues[i];
            }
            // Fields maps each MetaDataItem to its column in the dataset row. A value overwrites a
            // position only when the item's id also appears in this row's field list, so for
            // unmatched items the copied source value stays.
            foreach (DictionaryEntry entry in set.Fields)
            {
                var metaDataItem = (MetaDataItem)entry.Key;
                var assocDataItemPosition = (int)entry.Value;
                object dataSetValue = dataSetRow.DataRow[assocDataItemPosition];

                var writebackSourceIndex = DataSet.Fields.IndexOf(metaDataItem.Id);
                if (writebackSourceIndex >= 0)
                {
                    Values[writebackSourceIndex] = dataSetValue;
                }
            }
            // Runs after OtherWbItemCellReferences is copied, because flagging walks that
            // dictionary.
            this.SetCellFormatFlagForChangedCells(writebackTransactionCellKey, set.Fields, dataSetRow);
        }
        public void RefreshDataSetRow()
        {
            string reference = Reference.Insert(0, "\'"); // <SheetName>!<cell> --> '<SheetName>!<cell>
            // LastIndexOf keeps any '!' inside the sheet name within the quotes. Reference must
            // contain at least one '!', because a -1 index would make Insert throw.
            reference = reference.Insert(reference.LastIndexOf('!'), "\'"); // '<SheetName>!<cell> --> '<SheetName>'!<cell>

            IExcelApplication app = BrSystemTemplate.Instance.ExcelApplication;
            IExcelRange range = app.GetRange(reference);

            ReportSheet sheet = (ReportSheet) BrDesignTemplate.Instance.ReportBook.GetReportSheet(range.Worksheet.Name);
            // Matches on the worksheet row and column of the resolved range; when no key matches,
            // nothing is reset.
            IWritebackTransactionCellKey transactionCellKey = sheet.WritebackTransactionCellKeys.Find(x => x.EndUserCellKey.RowIndex == range.Row && x.EndUserCellKey.ColIndex == range.Column);
            if (transactionCellKey != null)
            {
                IDataSetRow dataSetRow = BrExecutionTemplate.Instance.CachedDataSets[transactionCellKey.DataSetId].Rows[TransactionId];
                // The prior CRUD state is saved before Update is forced, and clearing
                // PreviousDataRow and IsDirty marks the row as matching its stored data again.
                dataSetRow.PreviousWritebackRowCrud = dataSetRow.WritebackRowCrud;
                dataSetRow.WritebackRowCrud = WritebackRowCrud.Update;
                dataSetRow.PreviousDataRow = null;
                this.WbRowCrudOperation = WritebackRowCrud.Update;
                this.IsDirty = false;
            }
        }
        /// <summary>
        /// Sets CellFormatChanged on keys whose displayed cells need new formatting. A created or
        /// deleted row flags this row's key and every other item cell. A dirty Update flags only
        /// the cells whose field value differs from PreviousDataRow. Any other row flags nothing.
        /// </summary>
        private void SetCellFormatFlagForChangedCells(WritebackTransactionCellKey writebackTransactionCellKey, Hashtable dataSetFields, IDataSetRow currentRow)
        {
            if (!BrStateUtil.RefreshCellFormatting)
            {
                return;
            }
            if (currentRow.WritebackRowCrud == WritebackRowCrud.Delete || currentRow.WritebackRowCrud == WritebackRowCrud.Create)
            {
                writebackTransactionCellKey.CellFormatChanged = true;
                foreach (var pair in OtherWbItemCellReferences)
                {
                    // Each referenced cell must have a matching key on the sheet, since the result
                    // of Find is used directly.
                    DataSet.Group.ReportSheet.WritebackTransactionCellKeys.Find(x => x.EndUserCellKey.Equals(pair.Value)).CellFormatChanged = true;
                }
            }
            else if (currentRow.IsDirty && currentRow.WritebackRowCrud == WritebackRowCrud.Update)
            {
                // The list holds this row's own field id first, then every other item id, so one
                // loop compares them all.
                var items = new List<string>();
                // Writeback source for writeback cell
                items.Add(DataSet.Fields[WbReferencedField]);
                if (this.OtherWbItemCellReferences.Count > 0)
                {
                    items.AddRange(this.OtherWbItemCellReferences.Keys);
                }
                foreach (var item in items)
                {
                    MetaDataItem diffItem = BrSystemTemplate.Instance.GetMetaDataItem(item);
                    // diffItem must be a key of dataSetFields for the unboxing cast to int to
                    // succeed.
                    var assocDataItemposition = (int)dataSetFields[diffItem];
                    var newValue = currentRow.DataRow[assocDataItemposition];
                    // PreviousDataRow must be set for a dirty Modify row; null cell values in
                    // either row are compared safely.
                    var column = currentRow.PreviousDataRow[assocDataItemposition];
                    // object.Equals compares by value, so two equal boxed numbers count as
                    // unchanged. For example, if only the item behind one
                    // OtherWbItemCellReferences entry changed, just that entry's cell key is
                    // flagged and this row's own key stays unflagged.
                    if (!object.Equals(newValue, column))
                    {
                        if (this.OtherWbItemCellReferences.ContainsKey(item))
                        {
                            var cellKey = this.OtherWbItemCellReferences[item];
                            DataSet.Group.ReportSheet.WritebackTransactionCellKeys.Find(x => x.EndUserCellKey.Equals(cellKey)).CellFormatChanged = true;
                        }
                        else
                        {
                            writebackTransactionCellKey.CellFormatChanged = true;
                        }
                    }
                }
            }
        }
    }
}
