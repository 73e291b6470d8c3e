/*
 * Collects what a dataset query needs as a report template is read: fields, group-by items,
 * criteria, the dimension and the cells that refer to it. It then creates the DataSetGen that
 * holds the rows. AddField fixes the data source from the first fact item and checks every other
 * field against it through VerifyField, and AddGroup turns repeater structure items into their
 * dimension's key item first. Equals, CheckEquals and Identical compare definitions at increasing
 * strictness, while GetKey and GetSortKey build strings with sorted groupings so that equivalent
 * definitions give the same text. DefineDatasets or SetCache must run before AddRow, since AddRow
 * writes to the dataset they set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Util;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Core.DesignModel.DesignElements;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
    #region DataSetDefinition
    /// <summary>
    /// Definition of a dataset to be retrieved from the server.
    /// </summary>
    public class DataSetDefinition : DataSetDefinitionGeneric, IDataSetDefinition
    {
        /// <summary>
        /// Stays -1 until a caller assigns Id, and DefineDatasets passes the current value to the
        /// new DataSetGen.
        /// </summary>
        private int mId = -1;
        private CombinedCriteria mCriterias = new CombinedCriteria();
        private Dimension mDimension = null;
        /// <summary>
        /// -1 means no design row has been assigned; Equals ignores the value when either side is
        /// -1, while CheckEquals compares it exactly.
        /// </summary>
        private int designRowId = -1;
        /// <summary>
        /// Null until DefineDatasets or SetCache sets it, which is what IsCached tests.
        /// </summary>
        private IDataSet mDataSet = null;

        /// <summary>
        /// Holds copies of cell locations, each kept once per sheet, row and column by
        /// AddCellReference.
        /// </summary>
        private List<Location> cellReferences = new List<Location>();
        #region Constructors
        public DataSetDefinition(DatasetType type)
        {
            mId = -1;
            MType = type;
        }
        #endregion

        #region Properties
        public override ICriterias Criterias
        {
            get { return mCriterias; }
        }

        public IDataSet DataSet
        {
            get { return mDataSet; }
        }

        /// <summary>
        /// In order to filter off row depending on the Matrix Subtotal From/To Key
        /// </summary>
        public Dimension Dimension
        {
            get { return mDimension; }
            set { mDimension = value; }
        }

        #region IDataSetDefinition Members
        public int Id
        {
            get { return mId; }
            set { mId = value; }
        }

        /// <summary>
        /// Write-only, and read only by Equals and CheckEquals for Dimension datasets.
        /// </summary>
        public int DesignRowId
        {
            set { designRowId = value; }
        }
        #endregion
        #endregion

        #region Methods
        /// <summary>
        /// Add criteria to the definition
        /// </summary>
        /// <param name="masterCriterias">The criteria, e.g. TWENTY_FOUR_MONTHS_RR</param>
        /// <param name="location">The location in the source EXCEL template</param>
        public void Add(Criterias masterCriterias, Location location)
        {
            mCriterias.Add(masterCriterias, location);
        }

        public override void AddRow(object[] rowData)
        {
            // Throws on a null reference if neither DefineDatasets nor SetCache has run yet.
            mDataSet.AddRow(rowData);
        }


        /// <summary>
        /// Adds a field to be fetched from server
        /// </summary>
        /// <param name="id">ID of the column to include in the query</param>
        /// <param name="location">The location in the source EXCEL template</param>
        public void AddField(string id, Location location)
        {
            // A repeated id is ignored, so the first location is kept and no writeback items are
            // added a second time.
            if (MFields.ContainsKey(id))
                return;

            // Until the data source is known, ids are resolved against the global template, and
            // the first fact item found decides the data source.
            if (MDataSource == null)
            {
                MetaDataItem item = BrSystemTemplate.Instance.GetMetaDataItem(id);
                // Sets the id on the caller's location object itself, before the copy is stored
                // below.
                location.DataItemId = id;
                
                if (item == null)
                    throw new ReportException(string.Format(Translations.Instance.MSGDATASETFIELDNOTEXIST, id), location);

                if (item is FactItem)
                    MDataSource = ((FactItem)item).DataSource;

                // Fields added while no source was known are checked now. The current id is not
                // yet in MFields, so the fact field that set the source is not checked against
                // itself.
                if (MDataSource != null)
                {
                    foreach (String name in MFields.Keys)
                        VerifyField(name, (Location)MFields[name]);
                }
            }
            else
                VerifyField(id, location);

            // Stores a copy, so later changes the caller makes to its location do not reach this
            // definition.
            MFields.Add(id, new Location(location));
            // Writeback
            AddWritebackDetailItemsToDataset(location);
        }

        /// <summary>
        /// For a writeback dataset, add the writeback detail items to the dataset
        /// </summary>
        public void AddWritebackDetailItemsToDataset(Location location)
        {
            // Only Transaction datasets get extra fields here. The writeback item is looked up by
            // the cell's row and column in the sheet's WriteBackItems.
            if (Type == DatasetType.Transaction)
            {
                CellKey key = new CellKey(location.RowIndex, location.ColIndex);
                WriteBackItem writebackField = (WriteBackItem)(location.Sheet as ReportSheet).WriteBackItems[key];

                if (writebackField != null)
                {
                    // Detail items and the writeback item are added straight to MFields, without
                    // VerifyField. Each gets a copy of the location with DataItemId set to its own
                    // id, and ids already present are skipped.
                    foreach (string detailItem in writebackField.Group.DetailItems)
                    {
                        if (!MFields.ContainsKey(detailItem))
                        {
                            Location detailItemLocation = new Location(location);
                            detailItemLocation.DataItemId = detailItem;
                            MFields.Add(detailItem, detailItemLocation);
                        }
                    }
                    if (!MFields.ContainsKey(writebackField.ItemId))
                    {
                        Location writebackLocation = new Location(location);
                        writebackLocation.DataItemId = writebackField.ItemId;
                        MFields.Add(writebackField.ItemId, writebackLocation);
                    }
                }
            }
        }

        public void AddCellReference(Location location)
        {
            // Linear scan: two locations count as the same when column, row and sheet reference
            // all match.
            foreach (Location singleLocation in cellReferences)
            {
                if (singleLocation.ColIndex == location.ColIndex && singleLocation.RowIndex == location.RowIndex && singleLocation.Sheet == location.Sheet)
                    return;
            }

            cellReferences.Add(new Location(location));
        }

        /// <summary>
        /// Add a group by item
        /// </summary>
        /// <param name="itemId">ID of the item</param>
        /// <param name="location">The location in the source template</param>
        public void AddGroup(string itemId, Location location)
        {
            try
            {
                String id = itemId;
                String itemIdToRemove = null;

                // The mapping below applies only to locations of the four repeater types, and
                // other locations keep the id as given.
                if (location.Type == LocationType.RepeaterRow || location.Type == LocationType.RepeaterCol
                    || location.Type == LocationType.RepeaterRowAny || location.Type == LocationType.RepeaterColAny)
                {
                    MetaDataItem item = BrSystemTemplate.Instance.GetMetaDataItem(id);
                    if (item is DimensionItem)
                    {
                        // Every structure type except Gen is replaced by the code key item of its
                        // parent dimension. For example, a leaf item whose parent is dimension D
                        // is grouped by D's code key item.
                        StructureItemType itemType = ((DimensionItem)item).StructureItemType;
                        // All cases but Gen type
                        if (itemType == StructureItemType.Strc || itemType == StructureItemType.Leaf || itemType == StructureItemType.Field
                          || itemType == StructureItemType.Repeater || itemType == StructureItemType.RepeaterStrc || itemType == StructureItemType.RepeaterLeaf)
                        {
                            itemIdToRemove = ((DimensionItem)item).Parent.Id;
                            // Default repeater
                            id = BrSystemTemplate.Instance.GetDimensionCodeKeyItem(itemIdToRemove).Id;
                        }
                    }
                }

                // Allways use default value for groping fields.
                if (MGroupBy.ContainsKey(id))
                    return;

                // AddField may throw ReportException for an unknown or mixed-source item, which
                // the catch below handles.
                AddField(id, location);

                // Transaction datasets get the field but no grouping, so the grouping part of
                // GetKey and GetSortKey stays empty for them.
                if (Type != DatasetType.Transaction)
                    MGroupBy.Add(id, true);
            }
            catch (ReportException re)
            {
                // The error is reported with this location attached instead of being thrown, so
                // AddGroup returns normally after a failed item.
                re.Location = location;
                ErrorManager.ReportError(re, false);
            }
        }

        public void BuildCriteria()
        {
            // Uses whatever data source AddField has fixed so far, which is still null if no fact
            // field has been added.
            mCriterias.Build(MDataSource);
        }

        /// <summary>
        /// Field i of the array becomes column i of the new dataset. Fact, Sum and Transaction
        /// datasets are named after the fact id, and every other type takes the dimension id, which
        /// needs Dimension to be set.
        /// </summary>
        public override void DefineDatasets(ReportGeneratorBase gen, MetaDataItem[] fields)
        {
            mDataSet = new DataSetGen(Id, Type);

            for (int i = 0; i < fields.Length; i++)
            {
                mDataSet.AddField(fields[i], i);
            }

            if (Type == DatasetType.Fact || Type == DatasetType.Sum || Type == DatasetType.Transaction)
                mDataSet.DataSourceName = DataSource.FactId;
            else
                mDataSet.DataSourceName = mDimension.Id;

            gen.Add(mDataSet);
        }

        public override bool Equals(object other)
        {
            // The argument is cast without a check, so an object of another type throws
            // InvalidCastException.
            var otherDefinition = (DataSetDefinition)other;

            // Data sources are compared by reference. Field lists are not compared here; only
            // criteria, groupings and the Dimension checks below are.
            if (MDataSource != otherDefinition.MDataSource)
                return false;

            if (!mCriterias.Equals(otherDefinition.mCriterias))
                return false;

            if (MGroupBy.Count != otherDefinition.MGroupBy.Count)
                return false;

            // Together with the count check, this requires both definitions to have exactly the
            // same set of grouping keys.
            foreach (String key in MGroupBy.Keys)
            {
                if (!otherDefinition.GroupsBy(key))
                    return false;
            }

            // Two Dimension definitions with the same assigned design row are treated as
            // different. For example, rows 5 and 5 give false, while 5 and 7, or any -1, move on
            // to the dimension check.
            if (Type == DatasetType.Dimension && designRowId != -1 && otherDefinition.designRowId != -1 && designRowId == otherDefinition.designRowId)
                return false;
            if (Type == DatasetType.Dimension && otherDefinition.Dimension.Id != mDimension.Id)
                return false;

            return true;
        }

        /// <summary>
        /// Same as Equals(other) except for the check on designRowId.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool CheckEquals(object other)
        {
            var otherDefinition = (DataSetDefinition)other;

            if (MDataSource != otherDefinition.MDataSource)
                return false;

            if (!mCriterias.Equals(otherDefinition.mCriterias))
                return false;

            if (MGroupBy.Count != otherDefinition.MGroupBy.Count)
                return false;

            foreach (String key in MGroupBy.Keys)
            {
                if (!otherDefinition.GroupsBy(key))
                    return false;
            }

            // Unlike Equals, design rows must match exactly, so 5 and 5 or -1 and -1 pass, while 5
            // and 7 fail.
            if (Type == DatasetType.Dimension && designRowId != otherDefinition.designRowId)
                return false;
            if (Type == DatasetType.Dimension && otherDefinition.Dimension.Id != mDimension.Id)
                return false;

            return true;
        }


        /// <summary>
        /// Gets a meta data item by ID
        /// </summary>
        public override MetaDataItem GetDataItem(string id)
        {
            // Before a data source is fixed, ids resolve against the global template, and
            // afterwards only the data source is searched.
            if (MDataSource == null)
                return BrSystemTemplate.Instance.GetMetaDataItem(id);
            else
                return MDataSource.GetDataItem(id);
        }

        /// <summary>
        /// Gets the key for this dataset, to be used for gathering datasets
        /// </summary>
        public string GetKey()
        {
            // Builds "factId:g1,g2:" followed by what the criteria append. For example, facts from
            // map F with groupings {B, A} give "F:A,B:" plus the criteria fields. Returns null
            // when there are no fact fields, when the facts come from different maps, or when the
            // criteria refuse.
            bool firstTime = true;
            FactItem fact = null;
            MetaDataItem item = null;
            String factId = null;
            StringBuilder sb = null;

            factId = null;
            sb = new StringBuilder();

            foreach (String key in MFields.Keys)
            {
                item = BrSystemTemplate.Instance.GetMetaDataItem(key);

                // Only fact items decide the fact map id, and dimension fields are skipped.
                if (item is FactItem)
                {
                    fact = (FactItem)item;
                    if (factId == null)
                    {
                        factId = fact.GetFactMap().Id;
                        sb.Append(factId);
                        sb.Append(":");
                    }
                    else
                    {
                        if (!factId.Equals(fact.GetFactMap().Id))
                            return null;
                    }
                }
            }

            if (factId == null)
                return null;

            firstTime = true;

            // Sort the groupings to acheive consistency
            var sortedGroupBy = new List<string>(MGroupBy.Keys);
            // Sorting makes the key independent of the order in which groupings were added.
            sortedGroupBy.Sort();

            foreach (String key in sortedGroupBy)
            {
                if (firstTime)
                    firstTime = false;
                else
                    sb.Append(",");

                sb.Append(key);
            }
            sb.Append(":");

            if (!mCriterias.GetFieldList(sb))
                return null;

            return sb.ToString();
        }

        /// <summary>
        /// Dimension definitions start with "dimId^f1,f2:" using sorted fields, and others start
        /// with "factId^". Then come the criteria sort key, ":", the sorted groupings with no
        /// separator, and the type name. For example, dimension D with fields {Y, X}, grouping {G}
        /// and criteria text c gives "D^X,Y:c:GDimension".
        /// </summary>
        public override string GetSortKey()
        {
            StringBuilder key = new StringBuilder();

            if (Type == DatasetType.Dimension)
            {
                key.Append(mDimension.Id + "^");
                // Sort the fields to acheive consistency
                var sortedFields = new List<string>(Fields);
                sortedFields.Sort();
                // Add fields
                var sfields = string.Join(",", sortedFields);
                key.Append(sfields);
                key.Append(":");
            }
            else
            {
                key.Append(DataSource.FactId + "^");
            }

            key.Append(mCriterias.GetSortKey());
            key.Append(":");

            // Sort the groupings to acheive consistency
            var sortedGroupBy = new List<string>(MGroupBy.Keys);
            sortedGroupBy.Sort();

            foreach (String item in sortedGroupBy)
            {
                key.Append(item);
            }

            key.Append(Type.ToString());

            return key.ToString();
        }

        public bool Identical(DataSetDefinition other)
        {
            // Adds two checks to CheckEquals: the Dimension must be the same object, and both
            // definitions must hold exactly the same set of field ids.
            if (!CheckEquals(other))
                return false;

            if (mDimension != other.mDimension)
                return false;

            if (MFields.Count != other.MFields.Count)
                return false;

            foreach (String field in MFields.Keys)
            {
                if (!other.MFields.ContainsKey(field))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true if a cached version of this dataset is available
        /// </summary>
        /// <returns></returns>
        public override bool IsCached()
        {
            return mDataSet != null;
        }

        public void Merge(DataSetDefinition mergeWith)
        {
            // Each field goes through AddField, so the usual verification and writeback expansion
            // apply. The cell-reference loop runs once per field, but repeats add nothing, and no
            // references are copied when mergeWith has no fields.
            foreach (string fieldId in mergeWith.MFields.Keys)
            {
                AddField(fieldId, (Location)mergeWith.MFields[fieldId]);
                foreach(Location locationForCellRefrence in mergeWith.CellReferences)
                {
                   AddCellReference(locationForCellRefrence);
                }
            }
        }

        private void VerifyField(string id, Location location)
        {
            MetaDataItem item = null;

            // Sets the id on the caller's location before any check, so a thrown error carries it.
            location.DataItemId = id;

            item = MDataSource.GetDataItem(id);

            if (item != null)
                return;

            // The field is missing from the data source, so the method always throws from here on.
            // The global template decides the message: an unknown id, a fact from another data
            // source, or a dimension the data source lacks.
            item = BrSystemTemplate.Instance.GetMetaDataItem(id);

            if (item == null)
                throw new ReportException(string.Format(Translations.Instance.MSGDATASETFIELDNOTEXIST, id), location);

            if (item is FactItem)
                throw new ReportException(string.Format(Translations.Instance.MSGDATASETMIXDATASOURCE, MDataSource.DataSourceName, ((FactItem)item).DataSource.DataSourceName), location);
            else
                throw new ReportException(string.Format(Translations.Instance.MSGDATASETDIMENSIONNOTFOUND, id, MDataSource.DataSourceName), location);
        }
        public List<Location> CellReferences
        {
            // Returns the live list, so changes made by callers alter this definition.
            get
            {
                return cellReferences;
            }
        }
        public void SetBasicDataFilter(MetaDataItem dimension)
        {
            mCriterias.SetBasicDataFilter(dimension);
        }

        public void SetCache(IDataSet set)
        {
            // Replaces the dataset that AddRow writes to. After this, IsCached returns true unless
            // null was passed.
            mDataSet = set;
        }

        /// <summary>
        /// Declared without override, so only calls made through a DataSetDefinition reference use
        /// it. The text has the form "id^criteria^g1,g2Type", with the groupings written in GroupBy
        /// order and the type name following them directly.
        /// </summary>
        public string ToString()
        {
            String s = null;
            bool firstTime = true;

            if (Type == DatasetType.Dimension)
                s = mDimension.Id + "^" + mCriterias + "^";
            else
                s = DataSource.FactId + "^" + mCriterias + "^";

            if (MGroupBy.Count > 0)
            {
                firstTime = true;

                foreach (string id in GroupBy)
                {
                    if (firstTime)
                        firstTime = false;
                    else
                        s += ",";

                    s += id;
                }
            }

            s += Type.ToString();

            return s;
        }
        #endregion
    }
    #endregion
}
