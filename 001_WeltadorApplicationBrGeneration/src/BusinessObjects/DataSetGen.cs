/*
 * Stores the rows of one dataset as object arrays, with a Hashtable mapping each MetaDataItem to
 * its column index. DataSetDefinition.DefineDatasets creates it and adds its fields, and rows are
 * then appended through the AddRow overloads. When a report is filled, the GetData overloads read
 * cells: one returns a single value, and the other folds one row's value per call into a running
 * sum or a min/max pair, applying structure-repeater filters. GetStructureData accumulates
 * structure values in the same way. Equality is by reference.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Util;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.UiHelpers;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
    #region DataSetGen
    /// <summary>
    /// A generic implementation of the IDataSet interface. Stores data in an array of structures.
    /// </summary>
    public class DataSetGen : IDataSet
    {
        #region Constructors
        public DataSetGen(int id, DatasetType type)
        {
            mId = id;
            mType = type;
        }

        public DataSetGen(IDataSet source, int id)
        {
            // Copies the field map and the row list of a DataSetGen under a new id. The rows are
            // the same IDataSetRow objects, not copies, because the private AddRow adds each
            // instance as it is.
            var dataSet = source as DataSetGen;
            mId = id;
            mType = dataSet.mType;
            mFieldCount = dataSet.mFieldCount;
            mDataSourceName = dataSet.mDataSourceName;

            foreach (var key in dataSet.mFields.Keys)
            {
                var i = (int)dataSet.mFields[key];
                AddField((MetaDataItem)key, i);
            }

            foreach (var row in dataSet.mRows)
            {
                AddRow(row);
            }
        }

        #endregion Constructors

        #region Properties
        /// <summary>
        /// Identification of the dataset
        /// </summary>
        public int Id
        {
            get { return mId; }
        }

        /// <summary>
        /// Number of data rows in the dataset
        /// </summary>
        public int RowCount
        {
            get { return mRows.Count; }
        }

        /// <summary>
        /// Type of the dataset
        /// </summary>
        public DatasetType Type
        {
            get { return mType; }
        }

        public string DataSourceName
        {
            get { return mDataSourceName; }
            set { mDataSourceName = value; }
        }

        /// <summary>
        /// Number of fields (columns) in every row
        /// </summary>
        public int FieldCount
        {
            get { return mFieldCount; }
        }

        /// <summary>
        /// Gets the rows in the dataset
        /// </summary>
        public List<IDataSetRow> Rows
        {
            get { return mRows; }
        }

        public Hashtable Fields
        {
            get { return mFields; }
        }

        #endregion Properties

        #region Members
        private DatasetType mType;
        private int mId;
        /// <summary>
        /// One more than the highest column index added, not the number of entries; fields at 0 and
        /// 4 give 5.
        /// </summary>
        private int mFieldCount;
        /// <summary>
        /// Keys are MetaDataItem objects. GetFieldIndex and IsFieldExist look them up by key, while
        /// GetData matches them by Id.
        /// </summary>
        private Hashtable mFields = new Hashtable();
        private List<IDataSetRow> mRows = new List<IDataSetRow>();
        private string mDataSourceName = string.Empty;
        #endregion Members

        #region Methods
        #region Inteface methods
        public void AddField(MetaDataItem item, int no)
        {
            // The count grows even for an item that is already mapped, but that item keeps its
            // first index.
            if (no + 1 > mFieldCount)
                mFieldCount = no + 1;
            // The null check stops Hashtable.Add from throwing on a duplicate key.
            if (mFields[item] == null)
                mFields.Add(item, no);
        }

        private void AddRow(IDataSetRow row)
        {
            mRows.Add(row);
        }

        public void AddRow(object[] row)
        {
            IDataSetRow dataRow = new DataSetRowGen(row);
            mRows.Add(dataRow);
        }

        public void AddRow(object[] row, WritebackRowCrud crud)
        {
            IDataSetRow dataRow = new DataSetRowGen(row, crud);
            mRows.Add(dataRow);
        }

        public void AddRowManually(object[] row, bool manuallyAdded, int repeaterId, int parentRepeaterId)
        {
            IDataSetRow dataRow = new DataSetRowGen(row, manuallyAdded, repeaterId, parentRepeaterId);
            mRows.Add(dataRow);
        }

        public override bool Equals(object other)
        {
            // Extremely simple check. Just check the refrences has to be the same since really this is all that matter.
            return (this == other);
        }

        /// <summary>
        /// Declared without override, so a call through an object reference, such as a Hashtable's,
        /// uses the inherited hash rather than mId.
        /// </summary>
        public int GetHashCode()
        {
            return mId;
        }
        #endregion Inteface methods

        public object GetData(int row, MetaDataItem item)
        {
            object[] dataRow = mRows[row].DataRow;
            // The column is found by matching the item's Id, so a different object with the same
            // Id still finds the column. An unknown Id throws a plain Exception with the item id
            // and the dataset id.
            var value = GetValue(mFields, item);

            if (value == null)
                throw new Exception(string.Format(Translations.Instance.MSGDATASETFIELDNOTFOUND, item.Id, mId));

            var column = (int)value;
            return dataRow[column];
        }

        /// <summary>
        /// Called once per row, folding that row's value into min and max. Summed values collect in
        /// min: rows holding 2.0 and 3.5 leave min at 5.5. Other values track the smallest in min
        /// and the largest in max.
        /// </summary>
        public void GetData(int row, int col, ref IComparable min, ref IComparable max, bool isStructureRepeater, int structureItemIndex, DesignSectionRepeater repeater, MetaDataItem item, ReportSheet reportSheet, int currentExcelRow, int currentExcelCol)
        {
            object value = null;
            int result;
            IDataSetRow datasetRow = mRows[row];
            // Transaction rows whose current or previous writeback state is Create add nothing to
            // the result.
            if (Type == DatasetType.Transaction && (datasetRow.PreviousWritebackRowCrud == WritebackRowCrud.Create ||
                                                  datasetRow.WritebackRowCrud == WritebackRowCrud.Create))
            {
                return;
            }
            // For manually added rows whose item is generated on the server, the cell is recorded
            // on the sheet instead, and the value stays null.
            if (!ValueGeneratedInServer(datasetRow, item))
            {
                value = datasetRow.DataRow[col];
            }
            else
            {
                reportSheet.CellListValuesGenInServer.Add(new CellKey(currentExcelRow, currentExcelCol));
            }

            // In a structure repeater, a double is summed only when the row's structure value is
            // present and, for a structure item, when the repeater accepts the node.
            if (isStructureRepeater && value is double)
            {
                if (repeater.StructureItem != null && repeater.StructureItem.IsStructureItem())
                {
                    var rowValue = datasetRow.DataRow[structureItemIndex];
                    string relavantNode = null;

                    if (rowValue == null)
                        return;

                    var isChild = false;
                    relavantNode = repeater.GetRelevantNodeValue(rowValue.ToString(), ref isChild);
                    if (!repeater.IsSatisfyStructureRepeater(relavantNode, rowValue.ToString()))
                        return;
                }

                if (min != null)
                {
                    var min_double = (double)min + (double)value;
                    min = min_double;
                }
                else
                    min = (double)value;
            }
            else if (value is double && item is FactItem && ((FactItem)item).IsFact)
            {
                if (min != null)
                {
                    var min_double = (double)min + (double)value;
                    min = min_double;
                }
                else
                    min = (double)value;
            }
            else
            {
                // A null structure value skips the row, as in the numeric branch above.
                if (isStructureRepeater)
                {
                    var rowValue = datasetRow.DataRow[structureItemIndex];
                    if (rowValue == null)
                        return;
                    bool isChild = false;
                    string relavantNode = repeater.GetRelevantNodeValue(rowValue.ToString(), ref isChild);
                    if (repeater.StructureItem != null && repeater.StructureItem.IsStructureItem() && !repeater.IsSatisfyStructureRepeater(relavantNode, rowValue.ToString()))
                        return;
                }
                // Element 0 can lower min and element 1 can raise max, so the pair widens the
                // running range rather than adding up.
                if (value is IComparable[])
                {
                    // This is a repeater, make the sum of all values
                    var _value = (IComparable[])value;

                    if (min == null)
                        min = _value[0];
                    else
                    {
                        result = _value[0].CompareTo(min);
                        if (result < 0)
                            min = _value[0];
                    }

                    if (max == null)
                        max = _value[1];
                    else
                    {
                        result = _value[1].CompareTo(max);
                        if (result > 0)
                            max = _value[1];
                    }
                }
                else
                {
                    // The first value becomes min and max stays null until a different value
                    // arrives. For "b", "a", "c": min is b; then a is lower, so max becomes b and
                    // min a; then c beats max b, ending with min a and max c.
                    var comparable = (IComparable)value;

                    if (min == null)
                    {
                        min = comparable;
                    }
                    else
                    {
                        // A null value after the first is ignored, and a value equal to min
                        // changes nothing.
                        if (comparable != null)
                        {
                            // When two columns have same values with different case, when doing SI: control search, result is coming twice  
                            // Example of two columns are like apAMM_SET_DESC,APamm_SET_dESC
                            if (comparable is string)
                            {
                                var val1Str = comparable as string;
                                var minStr = min as string;
                                // Strings that differ only in case from min are dropped; only min
                                // is checked here, not max.
                                if (val1Str.Equals(minStr, StringComparison.OrdinalIgnoreCase)) return;
                                result = val1Str.CompareTo(minStr);
                            }
                            else
                                result = comparable.CompareTo(min);

                            if (result < 0)
                            {
                                if (max == null)
                                    max = min;
                                min = comparable;
                            }
                            else if (result > 0)
                            {
                                if (max == null)
                                    max = comparable;
                                else
                                {
                                    var resultMax = comparable.CompareTo(max);
                                    if (resultMax > 0)
                                        max = comparable;
                                }
                            }
                        }
                    }
                }
            }
        }

        private object GetValue(Hashtable mFields, MetaDataItem item)
        {
            // Linear scan by Id that returns the index of the first matching key. The parameter
            // hides the field of the same name.
            foreach (var key in mFields.Keys)
            {
                if (((MetaDataItem)key).Id.Equals(item.Id))
                    return mFields[key];
            }
            return null;
        }

        private bool ValueGeneratedInServer(IDataSetRow datasetRow, MetaDataItem item)
        {
            // Only manually added rows can have server-generated values, and the flag comes from a
            // fact or dimension item; any other item type gives false.
            if (datasetRow != null && datasetRow.ManualyAddedRow)
            {
                if (item is FactItem)
                    return ((FactItem)item).WbValGenInServer;
                else if (item is DimensionItem)
                    return ((DimensionItem)item).WbValGenInServer;
            }
            return false;
        }

        /// <summary>
        /// This method is to get the value of the structureItem to be displayed in Excel
        /// </summary>
        public void GetStructureData(int row, int col, ref IComparable min, DesignSectionRepeater repeater)
        {
            // Returns early, with min unchanged, when the row has no structure value or when this
            // repeater or any deeper repeater in the same design row rejects the node.
            var rowData = mRows[row].DataRow[col];
            if (rowData == null)
                return;
            bool isChild = false;
            string result = repeater.GetRelevantNodeValue(rowData.ToString(), ref isChild);

            // A null node from this repeater skips its own filter check and goes on to the deeper
            // repeaters.
            if (result != null && !repeater.IsSatisfyStructureFilterCriteria(result, isChild))
                return;

            var designRow = repeater.DesignRow;

            foreach (DesignSectionRepeater designRepeater in designRow.Repeaters)
            {
                // Deeper repeaters are those in the same design row that have a structure item and
                // a higher Level. Each must accept the node and give a non-null structure value.
                if (designRepeater.StructureItem != null && designRepeater.Level > repeater.Level)
                {
                    var relevantNode = designRepeater.GetRelevantNodeValue(rowData.ToString(), ref isChild);
                    if (!designRepeater.IsSatisfyStructureFilterCriteria(relevantNode, isChild))
                        return;
                    var usedValue = designRepeater.GetStructureItemValue((DimensionItem)designRepeater.Field, rowData.ToString());
                    if (usedValue == null)
                        return;
                }
            }

            // Doubles are summed and strings are joined with "^": "A" then "B" gives "A^B". Values
            // of any other type leave min unchanged.
            if (rowData is double)
            {
                if (min != null)
                {
                    var temp = (double)min + (double)rowData;
                    min = temp;
                }
                else
                    min = (double)rowData;
            }
            else if (rowData is string)
            {
                if (min != null)
                {
                    var temp = (string)min + "^" + (string)rowData;
                    min = temp;
                }
                else
                    min = ((string)rowData);
            }
        }
        public int GetFieldIndex(MetaDataItem item)
        {
            // Looks up by key, unlike GetData, and throws ReportException when the item is not
            // mapped.
            var index = mFields[item];
            if (index == null)
                throw new ReportException(string.Format(Translations.Instance.MSGDATASETFIELDNOTFOUND, item.Id, mId));
            return (int)index;
        }

        public bool IsFieldExist(MetaDataItem item)
        {
            return mFields.ContainsKey(item);
        }
        #endregion Methods
    }
    #endregion DataSetGen
}
