/*
 * Tracks, per section, which dataset rows it uses and how many times each row is referenced, then
 * reads cell values from those rows. Rows go into one of two dataset-to-row-count maps, depending
 * on whether the dataset type is WritebackCompareSum. GetRows picks the map by the same test, so a
 * dataset must be added before any lookup reaches it. Sections are merged with
 * Add(SectionDataSource), which sums the counts. GetValue and GetKeyValues scan normal datasets
 * first, then compare-only ones, and stop at the first dataset the formula fragment uses that has
 * rows, handing each row to DataSetGen as many times as its count requires.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
    /// <summary>
    /// Data sets and rows used by a section
    /// </summary>
    public class SectionDataSource 
    {
        /// <summary>
        /// Collection of data sets, rows and count
        /// </summary>
        private readonly Dictionary<IDataSet, Dictionary<int, int>> mDataSetRow = new Dictionary<IDataSet, Dictionary<int, int>>();

        /// <summary>
        /// Excluded rows for wb transactions
        /// </summary>
        private readonly Dictionary<IDataSet, Dictionary<int, int>> mWritebackCompareOnlyDataSetRow = new Dictionary<IDataSet, Dictionary<int, int>>();

        /// <summary>
        /// Constructor
        /// </summary>
        public SectionDataSource()
        {
        }

        /// <summary>
        /// Gets the number of datasets
        /// </summary>
        /// <returns>Number of datasets</returns>
        public int DatasetRowCount => mDataSetRow.Count;

        /// <summary>
        /// Set cell key data with dataset information
        /// </summary>
        /// <param name="segment">Address segment</param>
        /// <param name="cellKey">Transaction cell key</param>
        /// <param name="cachedDatasetIds">Cached dataset ids</param>
        /// <returns>Success or failure</returns>
        public bool SetDataSetInformation(FormulaFragment segment, WritebackTransactionCellKey cellKey, List<int> cachedDatasetIds)
        {
            // The fragment's used-dataset keys are cast to int, and only the first one is used
            // below, so a fragment that uses several datasets is keyed by whichever key comes
            // first.
            List<int> setIds = segment.UsedDataSet.Keys.Cast<int>().ToList();

            // A fragment with no dataset gives false and leaves cellKey untouched.
            if (setIds.Count == 0)
            {
                return false;
            }

            int setId = setIds[0];
            // The id must be among the caller's cached ids; otherwise false is returned before
            // cellKey is changed.
            if (!cachedDatasetIds.Contains(setId))
            {
                return false;
            }

            // DataSetId is assigned before the row lookup, so it is set even when no stored
            // dataset matches below.
            cellKey.DataSetId = setId;
            // Only the normal map is searched, so a WritebackCompareSum dataset never supplies
            // rows here. When nothing matches, Rows keeps its previous value and the method still
            // returns true.
            IDataSet dataset = mDataSetRow.Keys.FirstOrDefault(x => x.Id == setId);
            if (dataset != null)
            {
                Dictionary<int, int> allRows = GetRows(dataset);

                Dictionary<int, int> excludeManualAddition = new Dictionary<int, int>();

                // Rows flagged as manually added are dropped and the counts of the rest are kept.
                // The row key is the index into dataset.Rows; for example, {2:1, 4:3} with row 4
                // manually added yields {2:1}.
                excludeManualAddition = allRows.Where(x => dataset.Rows[x.Key].ManualyAddedRow == false).ToDictionary(p => p.Key, p => p.Value);

                cellKey.Rows = excludeManualAddition;
            }
            return true;
        }

        /// <summary>
        /// Adds a row to the collections
        /// </summary>
        /// <param name="dataSet">Dataset to add</param>
        /// <param name="row">Dataset row to add</param>
        public void Add(IDataSet dataSet, int row)
        {
            // The dataset type decides the map, matching the test in GetRows; a dataset stored in
            // the other map would not be found by later lookups.
            if (dataSet.Type == DatasetType.WritebackCompareSum)
            {
                if (!mWritebackCompareOnlyDataSetRow.TryGetValue(dataSet, out Dictionary<int, int> rows))
                {
                    rows = new Dictionary<int, int>();
                    mWritebackCompareOnlyDataSetRow.Add(dataSet, rows);
                }

                // A row seen for the first time gets count 1, and each repeat adds one, so three
                // calls with row 7 leave 7 -> 3.
                if (rows.TryGetValue(row, out int currentCount))
                {
                    rows[row] = currentCount + 1;
                }
                else
                {
                    rows.Add(row, 1);
                }
            }
            else
            {
                if (!mDataSetRow.TryGetValue(dataSet, out Dictionary<int, int> rows))
                {
                    rows = new Dictionary<int, int>();
                    mDataSetRow.Add(dataSet, rows);
                }

                if (rows.TryGetValue(row, out int currentCount))
                {
                    rows[row] = currentCount + 1;
                }
                else
                {
                    rows.Add(row, 1);
                }
            }
        }

        /// <summary>
        /// Adds a row of dataset and count to the collections
        /// </summary>
        /// <param name="dataSet">Dataset to add</param>
        /// <param name="row">Row to add</param>
        /// <param name="count">Value to count</param>
        private void Add(IDataSet dataSet, int row, int count)
        {
            // Same routing as the public Add, but it adds the given count, so a merge keeps the
            // other source's totals instead of counting each row once.
            if(dataSet.Type == DatasetType.WritebackCompareSum)
            {
                if (!mWritebackCompareOnlyDataSetRow.TryGetValue(dataSet, out Dictionary<int, int> rows))
                {
                    rows = new Dictionary<int, int>();
                    mWritebackCompareOnlyDataSetRow.Add(dataSet, rows);
                }

                if (rows.TryGetValue(row, out int currentCount))
                {
                    rows[row] = currentCount + count;
                }
                else
                {
                    rows.Add(row, count);
                }
            }
            else
            {
                if (!mDataSetRow.TryGetValue(dataSet, out Dictionary<int, int> rows))
                {
                    rows = new Dictionary<int, int>();
                    mDataSetRow.Add(dataSet, rows);
                }

                if (rows.TryGetValue(row, out int currentCount))
                {
                    rows[row] = currentCount + count;
                }
                else
                {
                    rows.Add(row, count);
                }
            }
        }

        /// <summary>
        /// Adds a sections collections to the current body
        /// </summary>
        /// <param name="other">The SectionDataSource to add</param>
        public void Add(SectionDataSource other)
        {
            // Both maps of the other source are copied, and counts for a row present on both sides
            // are summed; for example, this has row 5 -> 2 and other has 5 -> 3, giving 5 -> 5.
            foreach (IDataSet set in other.mDataSetRow.Keys)
            {
                foreach (int row in other.GetRows(set).Keys)
                {
                    int count = other.GetRows(set)[row];
                    Add(set, row, count);
                }
            }

            foreach(IDataSet set in other.mWritebackCompareOnlyDataSetRow.Keys)
            {
                // GetRows on other selects its compare map again by type, so these rows come from
                // other's compare-only entries and land in this object's compare-only map.
                foreach (int row in other.GetRows(set).Keys)
                {
                    int count = other.GetRows(set)[row];
                    Add(set, row, count);
                }
            }
        }

        /// <summary>
        /// Get all rows to dataset
        /// </summary>
        /// <param name="set">IDataSet</param>
        /// <returns>List of rows</returns>
        private Dictionary<int, int> GetRows(IDataSet set)
        {
            // The indexer throws KeyNotFoundException when the dataset was never added to the map
            // its type selects; callers here only pass keys taken from those same maps.
            if(set.Type == DatasetType.WritebackCompareSum)
            {
                return mWritebackCompareOnlyDataSetRow[set];
            }
            return mDataSetRow[set];
        }


        /// <summary>
        /// Get a rows value
        /// </summary>
        /// <param name="segment">Formula fragment</param>
        /// <param name="min">value</param>
        /// <param name="max">Comparison</param>
        /// <param name="isStructureRepeaterIn">Is key structure</param>
        /// <param name="repeater">Repeater</param>
        /// <param name="reportSheet">Report sheet</param>
        /// <param name="currentRow">Row number</param>
        /// <param name="currentCol">Column number</param>
        /// <returns>Success or failure</returns>
        public bool GetValue(FormulaFragment segment, ref IComparable min, ref IComparable max, bool isStructureRepeaterIn, DesignSectionRepeater repeater, ReportSheet reportSheet, int currentRow = 0, int currentCol = 0)
        {
            var items = new List<int>();
            int fieldIndex;
            int parentFieldIndex = -1;
            Dictionary<int, int> rows;


            bool isStructureRepeater = isStructureRepeaterIn;
            // On a repeating sheet, the repeating item's value comes from the sheet itself without
            // touching any dataset; only min is set and max is left unchanged.
            if (reportSheet.IsRepeatingSheet && segment.Item == reportSheet.RepeatingItem)
            {
                min = reportSheet.RepeatingValue.ToString();
                return true;
            }

            // The first dataset that the fragment uses and that has at least one row decides the
            // result; a used dataset with no rows is skipped and the search goes on.
            foreach (IDataSet set in mDataSetRow.Keys)
            {
                if (segment.UsingDataSet(set.Id))
                {
                    rows = GetRows(set);

                    if (rows != null && rows.Count != 0)
                    {
                        // For a structure repeater on a dimension, counts collapse to one and the
                        // index of the parent dimension's code key field is found, so GetData can
                        // group by it. Otherwise the flag is cleared and parentFieldIndex stays
                        // -1.
                        if (isStructureRepeater && repeater.Field is DimensionItem)
                        {
                            rows = GetUniqueRows(rows);
                            string dim = ((DimensionItem)repeater.Field).Parent.Id;
                            MetaDataItem parentField = BrSystemTemplate.Instance.GetDimensionCodeKeyItem(dim);
                            parentFieldIndex = set.GetFieldIndex(parentField);
                        }
                        else
                        {
                            isStructureRepeater = false;
                        }

                        // If the dataset lacks the fragment's field, false is returned at once and
                        // no later dataset is tried.
                        if (set.IsFieldExist(segment.Item))
                        {
                            fieldIndex = set.GetFieldIndex(segment.Item);
                        }
                        else
                        {
                            return false;
                        }

                        foreach (int row in rows.Keys)
                        {
                            items.Add(row);
                        }

                        // Rows are passed to GetData in the reverse of the order in which the
                        // dictionary enumerates its keys.
                        items.Reverse();
                        // Each dataset reaching this loop must be a DataSetGen; for any other
                        // IDataSet the as-cast gives null and the call throws.
                        foreach (int row in items)
                        {
                            int count = rows[row];
                            // String items call GetData once per reference, so a row counted 3
                            // times is passed 3 times; other types pass each row once. After
                            // GetUniqueRows every count is 1, so both branches then behave alike.
                            if (segment.Item.Type == Datatype.TypeString)
                            {
                                for (int i = 0; i < count; i++)
                                {
                                    (set as DataSetGen).GetData(row, fieldIndex, ref min, ref max, isStructureRepeater, parentFieldIndex, repeater, segment.Item, reportSheet, currentRow, currentCol);
                                }
                            }
                            else
                            {
                                (set as DataSetGen).GetData(row, fieldIndex, ref min, ref max, isStructureRepeater, parentFieldIndex, repeater, segment.Item, reportSheet, currentRow, currentCol);

                            }
                        }
                        return true;
                    }
                }
            }


            // Compare-only datasets are reached only when no normal dataset was used with rows.
            // Here every item type, not just strings, is passed to GetData once per reference
            // count.
            foreach (IDataSet set in mWritebackCompareOnlyDataSetRow.Keys)
            {
                items = new List<int>();
               

                if (segment.UsingDataSet(set.Id))
                {
                    rows = GetRows(set);

                    if (rows != null && rows.Count != 0)
                    {
                        if (isStructureRepeater && repeater.Field is DimensionItem)
                        {
                            rows = GetUniqueRows(rows);
                            string dim = ((DimensionItem)repeater.Field).Parent.Id;
                            MetaDataItem parentField = BrSystemTemplate.Instance.GetDimensionCodeKeyItem(dim);
                            parentFieldIndex = set.GetFieldIndex(parentField);
                        }
                        else
                        {
                            isStructureRepeater = false;
                        }

                        if (set.IsFieldExist(segment.Item))
                        {
                            fieldIndex = set.GetFieldIndex(segment.Item);
                        }
                        else
                        {
                            return false;
                        }

                        foreach (int row in rows.Keys)
                        {
                            items.Add(row);
                        }

                        items.Reverse();
                        foreach (int row in items)
                        {
                            int count = rows[row];
                            for (int i = 0; i< count; i++)
                            {
                                (set as DataSetGen).GetData(row, fieldIndex, ref min, ref max, isStructureRepeater, parentFieldIndex, repeater, segment.Item, reportSheet, currentRow, currentCol);
                            }
                            
                        }
                        return true;
                    }
                }
            }
           

            // False when the fragment uses none of the stored datasets or every used one has no
            // rows.
            return false;
        }

        /// <summary>
        /// Get the key value of a structure using the parent dimension item
        /// </summary>
        /// <param name="segment">Formula fragment</param>
        /// <param name="min">value</param>
        /// <param name="groupingItem">Dimension parent field</param>
        /// <param name="repeater">Repeater</param>
        /// <returns>Success or failure</returns>
        public bool GetKeyValues(FormulaFragment segment, ref IComparable min, MetaDataItem groupingItem, DesignSectionRepeater repeater)
        {
            var items = new List<int>();
            int fieldIndex;
            Dictionary<int, int> rows;

            // Uses the same search order as GetValue: normal datasets first, then compare-only
            // ones, stopping at the first used dataset with rows.
            foreach (IDataSet set in mDataSetRow.Keys)
            {
                if (segment.UsingDataSet(set.Id))
                {
                    rows = GetRows(set);
                    if (rows != null && rows.Count != 0)
                    {
                        // Counts are always collapsed here, so GetStructureData runs exactly once
                        // per distinct row; for example, {3:2, 8:1} gives two calls, not three.
                        rows = GetUniqueRows(rows);
                        // groupingItem must be a DimensionItem, or the cast throws. The column
                        // read is the code key item of its parent dimension, not groupingItem
                        // itself.
                        string dim = ((DimensionItem)groupingItem).Parent.Id;
                        MetaDataItem parentField = BrSystemTemplate.Instance.GetDimensionCodeKeyItem(dim);
                        fieldIndex = set.GetFieldIndex(parentField);

                        foreach (int row in rows.Keys)
                        {
                            items.Add(row);
                        }

                        items.Reverse();
                        foreach (int row in items)
                        {
                            int count = rows[row];
                            for (int i = 0; i < count; i++)
                            {
                                (set as DataSetGen).GetStructureData(row, fieldIndex, ref min, repeater);
                            }
                        }

                        return true;
                    }
                }
            }
            // Fallback to compare-only datasets with the same steps as above, reached only when no
            // normal dataset was used with rows.
            foreach (IDataSet set in mWritebackCompareOnlyDataSetRow.Keys)
            {
                items = new List<int>();
                if (segment.UsingDataSet(set.Id))
                {
                    rows = GetRows(set);
                    if (rows != null && rows.Count != 0)
                    {
                        rows = GetUniqueRows(rows);
                        string dim = ((DimensionItem)groupingItem).Parent.Id;
                        MetaDataItem parentField = BrSystemTemplate.Instance.GetDimensionCodeKeyItem(dim);
                        fieldIndex = set.GetFieldIndex(parentField);

                        foreach (int row in rows.Keys)
                        {
                            items.Add(row);
                        }

                        items.Reverse();
                        foreach (int row in items)
                        {
                            int count = rows[row];
                            for(int i = 0; i<count; i++)
                            {
                                (set as DataSetGen).GetStructureData(row, fieldIndex, ref min, repeater);
                            }
                            
                        }

                        return true;
                    }
                }
            }
            // False when no dataset the fragment uses has any rows.
            return false;
        }

        /// <summary>
        /// Make all rows a count of one
        /// </summary>
        /// <param name="rowsIn">Rows</param>
        /// <returns>New dictionary of rows</returns>
        private Dictionary<int, int> GetUniqueRows(Dictionary<int, int> rowsIn)
        {
            // For example, {3:2, 7:1} becomes {3:1, 7:1}. A new dictionary is returned, so the
            // stored counts used by other calls stay unchanged.
            return rowsIn.Keys.ToDictionary(row => row, row => 1);
        }
    }
}
