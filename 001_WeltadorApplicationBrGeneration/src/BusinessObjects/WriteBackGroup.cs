/*
 * Collects the write-back items that share one design cell and fact map, and resolves a key value
 * for every write-back field of that fact map. Refresh rebuilds the field table. It first locates
 * the row and column design sections from the first member, then looks each field up through
 * members, design sections, criteria and sheet values, and carries over what the user edited
 * earlier. Validate checks the resulting table, and WriteBackRow turns it into one dataset row per
 * report-section pair, reading cells from the virtual sheet or database values. Exchange saves and
 * restores ids, design coordinates and user-entered fields, and LoadDone must then reattach the
 * sheet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Util;
using System.Threading;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.DesignModel.DesignElements;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
    /// <summary>
    /// A WriteBackGroup is a collection of WriteBackItems. One WriteBackGroup contains all WriteBackItems defined in one DimensionGroup defined in the Design Tab, that is, all WriteBackItems that are identified by the same combination of DimensionItem key values.
    /// </summary>
    public class WriteBackGroup : IReportSerializeable, IComparable, IWriteBackGroup
    {
        private int mId;
        /// <summary>
        /// The id counter is ThreadLocal, so each thread counts separately from 0; Exchange raises
        /// it past any id it reads, so groups created later on that thread get larger ids.
        /// </summary>
        private static System.Threading.ThreadLocal<int> mNextId = new System.Threading.ThreadLocal<int>();
        /// <summary>
        /// The report sheet on which the writeback-group has been defined.
        /// </summary>
        private ReportSheet mReportSheet;

        private string mFactMapId;

        /// <summary>
        /// Design coordinates of the group; -1 means no design section was found, and
        /// GetDesignSection then falls back to the root section.
        /// </summary>
        private int mDesignColumn = -1;

        private int mDesignRow = -1;

        private int mColumnRepeaterNo = -1;

        private int mRowRepeaterNo = -1;

        /// <summary>
        /// Constructor!
        /// </summary>
        public WriteBackGroup(ReportSheet sheet, DesignSection rowSection, DesignSection colSection, string factMapId)
        {
            mReportSheet = sheet;
            mFactMapId = factMapId;
            mDesignColumn = colSection.DesignRowNo;
            mDesignRow = rowSection.DesignRowNo;
            mColumnRepeaterNo = colSection.Level;
            mRowRepeaterNo = rowSection.Level;
            // Post-increment stores the current counter value and then advances it, so on a fresh
            // thread the first group gets id 0 and the next gets 1.
            mId = mNextId.Value++;
        }

        /// <summary>
        /// A group built this way has no sheet, no fact map id and -1 coordinates until Exchange
        /// fills them and LoadDone sets the sheet.
        /// </summary>
        public WriteBackGroup()
        { }

        public IReportSheet ReportSheet
        {
            get { return mReportSheet; }
        }


        public IDesignSection DesignSectionColumn
        {
            get { return GetDesignSection(mReportSheet.DesignSectionColumns as DesignSectionRoot, mDesignColumn, mColumnRepeaterNo);}
        }

        public IDesignSection DesignSectionRow
        {
            get { return GetDesignSection(mReportSheet.DesignSectionRows as DesignSectionRoot, mDesignRow, mRowRepeaterNo); }
        }

        public string FactItemId
        {
            // Reads the first member, so it throws on an empty group; all members are expected to
            // share the fact item.
            get { return ((WriteBackItem)mMembers[0]).FactItem.Id; }
        }

        public FactMap FactMap
        {
            // Resolved on every call from the fact map id, so it returns null if the system
            // template has no map with that id.
            get { return BrSystemTemplate.Instance.GetFactMap(mFactMapId); }
        }

        public string FactMapId
        {
            get { return mFactMapId; }
        }

        public Int32 Id
        {
            get { return mId; }
        }

        public Location Location
        {
            get { return ((WriteBackItem)mMembers[0]).Location; }
        }

        public Int32 MemberCount
        {
            get { return mMembers.Count; }
        }

        /// <summary>
        /// Returns a fresh list of the field ids, sorted by WriteBackFieldComparer; Refresh and
        /// Validate walk the fields in this order, and Validate's row numbers follow it.
        /// </summary>
        public List<string> WriteBackFields
        {
            get
            {
                List<string> sortedList = new List<string>();

                foreach (string key in mOtherValues.Keys)
                {
                    sortedList.Add(key);
                }

                sortedList.Sort(new WriteBackFieldComparer());

                return sortedList;
            }
        }

        public int DesignColumn
        {
            get { return mDesignColumn; }
        }

        public int DesignRow
        {
            get { return mDesignRow; }
        }

        public int ColumnRepeaterNo
        {
            get { return mColumnRepeaterNo; }
        }

        public int RowRepeaterNo
        {
            get { return mRowRepeaterNo;}
            set { mRowRepeaterNo = value; }
        }

        public ArrayList ReportSectionsColumns
        {
            get { return mReportSheet.GetReportSections(DesignSectionColumn as DesignSection, DesignType.DesignColumns); }
        }

        public ArrayList ReportSectionsRows
        {
            get { return mReportSheet.GetReportSections(DesignSectionRow as DesignSection, DesignType.DesignRows); }
        }

        public ArrayList Members { get { return mMembers; } }

        public List<string> UniqueItems { get { return uniqueItems; } }

        public List<string> DetailItems { get { return mDetailItems; } }

        public Hashtable OtherWritebackFields { get { return mOtherValues; } }

        private readonly List<string> uniqueItems = new List<string>();

        private readonly ArrayList mMembers = new ArrayList();

        private Hashtable mOtherValues = new Hashtable();

        private List<string> mDetailItems = new List<string>();

        /// <summary>
        /// Method that adds a WriteBackItem to the WriteBackGroup if there is no equal one in it.
        /// </summary>
        public void Add(WriteBackItem item)
        {
            // Duplicates are skipped, so adding the same item twice leaves one entry.
            if (IndexOf(item) == -1)
            {
                mMembers.Add(item);
            }
        }

        public int CompareTo(object obj)
        {
            // Orders groups by id only; an argument that is not a WriteBackGroup throws
            // InvalidCastException.
            WriteBackGroup compareTarget = (WriteBackGroup)obj;

            return mId.CompareTo(compareTarget.Id);
        }

        public void Exchange(IReportSerializer ser)
        {
            ser.Start("writebackgroup");

            //Exchange id of WriteBackGroup
            mId = ser.Exchange("ID", mId);

            // Design identification
            mDesignColumn = ser.Exchange("row_key", mDesignColumn);
            mDesignRow = ser.Exchange("column_key", mDesignRow);
            mColumnRepeaterNo = ser.Exchange("column_repeater_no", mColumnRepeaterNo);
            mRowRepeaterNo = ser.Exchange("row_repeater_no", mRowRepeaterNo);

            // Check that "next Id" is updated.
            if (mId >= mNextId.Value)
            {
                mNextId.Value = (mId + 1);
            }

            // Serialize mFactMapId. 
            mFactMapId = ser.Exchange("fact_map_id", mFactMapId);

            // Then mOtherValues
            if (ser.WriteMode)
            {
                foreach (string Id in mOtherValues.Keys)
                {
                    var value = (KeyValue) mOtherValues[Id];
                    
                    // Evaluated as (not read-only and has a user value) or modified by user, so a
                    // field the user modified is saved even when it is read-only or its value is
                    // null.
                    if (!value.IsReadOnly() && value.UserValue != null || value.ModifiedByUser)
                    {
                        // Optional child elements are written in the same order that the read
                        // branch tests for them below.
                        ser.Start("field");
                        ser.Exchange("id", Id);
                        ser.Exchange("user_value", value.UserValue);
                        ser.Exchange("repeater", value.Repeater);
                        ser.Exchange("modified_by_user", value.ModifiedByUser);
                        ser.Exchange("key_value_type", (int) value.Type);
                        ser.Exchange("row_index", value.RowIndex);
                        ser.Exchange("col_index", value.ColIndex);
                        ser.Exchange("row_fixed", value.RowFixed);
                        ser.Exchange("col_fixed", value.ColFixed);
                        ser.End("field");
                    }
                }
            }
            else // Read mode
            {
                // Reading replaces the whole field table; fields that were not saved come back
                // only when Refresh rebuilds the table.
                mOtherValues = new Hashtable();

                while (ser.IsStartElement("field"))
                {
                    ser.Start("field");

                    string metaDataItemId = ser.Exchange("id", "");
                    // Every read field starts as a User value; a saved key_value_type element
                    // overrides this further down.
                    var value =
                        new KeyValue(BrSystemTemplate.Instance.GetMetaDataItem(metaDataItemId))
                        {
                            Type = KeyValueType.User
                        };
                    // Field translated to dim/fact-item or numeric value in defined format.

                    if (ser.IsStartElement("user_value")) // XML version 1.1
                    {
                        value.UserValue = ser.Exchange("user_value", value.UserValue);
                        // Field values in user's formatted configuration.
                    }
                    else if (ser.IsStartElement("double_value") || ser.IsStartElement("string_value"))
                        // XML version 1.0, "1.0.1" file from 8.1/2014 only had doublevalue, old values were formatted field value.
                    {
                        if (ser.IsStartElement("double_value"))
                        {
                            // Older files stored raw values, so they are turned into formula-style
                            // user text: a stored double 5 becomes "= 5", a missing number becomes
                            // an empty string, and a string x becomes "= 'x'".
                            object ob = ser.ExchangeNumber("double_value", "");
                            if (ob == null)
                                value.UserValue = "";
                            else
                                value.UserValue = "= " + ob;
                        }
                        else
                        {
                            value.UserValue = "= '" + ser.Exchange("string_value", "") + "'";
                        }
                    }
                    else
                    {
                        // A field with none of the known value elements cannot be read, so loading
                        // stops with an error.
                        throw new ReportException(Translations.Instance.MSGWRITEBACKGRNOTIMPLEMENTED);
                    }

                    if (ser.IsStartElement("repeater"))
                    {
                        value.Repeater = ser.Exchange("repeater", value.Repeater);
                    }
                    if (ser.IsStartElement("modified_by_user"))
                    {
                        value.ModifiedByUser = ser.Exchange("modified_by_user", value.ModifiedByUser);
                    }
                    if (ser.IsStartElement("key_value_type"))
                    {
                        value.Type = (KeyValueType) ser.Exchange("key_value_type", (int) value.Type);
                    }
                    if (ser.IsStartElement("row_index"))
                    {
                        value.RowIndex = ser.Exchange("row_index", value.RowIndex);
                    }
                    if (ser.IsStartElement("col_index"))
                    {
                        value.ColIndex = ser.Exchange("col_index", value.ColIndex);
                    }
                    if (ser.IsStartElement("row_fixed"))
                    {
                        value.RowFixed = ser.Exchange("row_fixed", value.RowFixed);
                    }
                    if (ser.IsStartElement("col_fixed"))
                    {
                        value.ColFixed = ser.Exchange("col_fixed", value.ColFixed);
                    }

                    ser.End("field");

                    // Hashtable.Add throws if the same field id appears twice in one group.
                    mOtherValues.Add(metaDataItemId, value);
                }
            }
            ser.End("writebackgroup");
        }

        public DesignSection GetDesignSection(DesignSectionRoot designSectionRoot, int designRow, int repeaterNo)
        {
            // -1 marks a group that has no design section on this axis, so the root section stands
            // in for it.
            if (designRow == -1)
            {
                return designSectionRoot;
            }

            return designSectionRoot.GetDesignSection(designRow, repeaterNo);

        }

        public KeyValue GetKeyValue(string fieldId)
        {
            return (KeyValue)mOtherValues[fieldId];
        }

        public object GetWriteBackValue(VirtualSheet sheet, KeyValue keyValue, IReportSection rowSection, IReportSection colSection, ref string reference, bool collectDbValue, string itemId, IReportSheet reportSheet, ref bool manuallyAddedRow)
        {
            // The reference is cleared first, so only a Cell or WritebackItem value leaves a cell reference for the
            // caller.
            reference = null;

            // The key value's type decides where the value comes from: a sheet cell, an enclosing
            // repeater's key, a fixed value, parsed user text, the sheet's repeating value, or
            // nothing for CellOut.
            switch (keyValue.Type)
            {
                case KeyValueType.Cell:
                case KeyValueType.WritebackItem:
                    return GetWriteBackValueCell(sheet, keyValue, rowSection as ReportSection, colSection as ReportSection, ref reference, collectDbValue, itemId);
                case KeyValueType.ColRepeater:
                {
                    // Repeater keys come from the enclosing report-section group whose repeater
                    // level equals the configured level, found by walking up the parents.
                    ReportSectionGroup group = GetWriteBackValueRepeater((ReportSectionGroup) colSection, keyValue.Repeater);
                    manuallyAddedRow = group.DatasetRowManuallyAdded;
                    return group.Key;
                }
                case KeyValueType.NoWriteBack:
                    return keyValue.Value;
                case KeyValueType.RowRepeater:
                {
                    ReportSectionGroup group = GetWriteBackValueRepeater((ReportSectionGroup) rowSection, keyValue.Repeater);
                    manuallyAddedRow = group.DatasetRowManuallyAdded;
                    return group.Key;
                }
                case KeyValueType.User:
                {
                    string format = null;
                    // A User value is parsed from its text; the format message that Parse may
                    // return is ignored here and only checked in Validate.
                    return keyValue.Parse(ref format);
                }
                case KeyValueType.Repeating:
                    return reportSheet.RepeatingValue;
                case KeyValueType.CellOut:
                    return null;
                default:
                    // Any other type throws a ReportException without a message.
                    throw new ReportException();
            }
        }

        private object GetWriteBackValueCell(VirtualSheet sheet, KeyValue keyVal, ReportSection rowSection, ReportSection colSection, ref string reference, bool collectDbValue, string itemId)
        {
            int rowIndex;
            int colIndex;
            // The write-back item is looked up at the stored design coordinates before they are
            // translated to report positions.
            WriteBackItem item = mReportSheet.GetWriteBackItem(keyVal.RowIndex, keyVal.ColIndex, false) as WriteBackItem;


            if (!keyVal.RowFixed)
            {
                // An unfixed index is a design position, so it is turned into an offset within its
                // design section and then into the actual sheet position of this report section;
                // fixed indices are used as they stand.
                rowIndex = rowSection.CalcPosition(((DesignSection)rowSection.Definition).CalcOffset(keyVal.RowIndex));
            }
            else
            {
                rowIndex = keyVal.RowIndex;
            }

            if (!keyVal.ColFixed)
            {
                colIndex = colSection.CalcPosition(((DesignSection)colSection.Definition).CalcOffset(keyVal.ColIndex));
            }
            else
            {
                colIndex = keyVal.ColIndex;
            }

            // Builds a sheet-qualified reference such as "Data!C5" for sheet Data, column name C
            // and row 5; WriteBackRow later quotes it and resolves it through Excel.
            var sb = new System.Text.StringBuilder();
            sb.Append(mReportSheet.SheetName);
            sb.Append("!");
            sb.Append(FormulaUtil.ToColumnName(colIndex));
            sb.Append(rowIndex);

            reference = sb.ToString();

                    
            // A cell that does not belong to this group's own items cannot be looked up in the
            // database, so its value is always read from the virtual sheet.
            if (!mMembers.Contains(item))
            {
                collectDbValue = false;
            }

            object wbValue;

            if (collectDbValue)
            {
                wbValue = GetWriteBackReferenceValue(rowSection, colSection, itemId);                                  
            }
            else
            {
                wbValue = sheet.Get(rowIndex, colIndex);
            }

            // Numbers from a known write-back item are wrapped together with its sign-swap
            // settings and with whether the value came from the database.
            if (wbValue is Double && item != null)
            {
                return new WritebackNumericValue((Double)wbValue, item.SwapNumericSignReport, item.SwapNumericSignWriteback, collectDbValue);
            }

            return wbValue;     
        }

        private ReportSectionGroup GetWriteBackValueRepeater(ReportSectionGroup group, int repeater)
        {
            // Recurses toward the root while the group is deeper than the wanted level; if it
            // reaches a group shallower than the wanted level, it throws.
            if (group.RepeaterLevel > repeater)
            {
                return GetWriteBackValueRepeater((ReportSectionGroup)group.Parent, repeater);
            }
            else if (group.RepeaterLevel == repeater)
            {
                return group;
            }
            else
                throw new ReportException();
        }

        /// <summary>
        /// Method that identifies a designrow and updates the value.
        /// </summary>
        private bool IdentifyDesignRow()
        {
            // With no members there is no cell to locate the design sections from, so Refresh
            // stops and keeps its old field table.
            if (mMembers.Count == 0)
            {
                return false;
            }

            var item = (WriteBackItem)mMembers[0];

            // Only the first member's position is used; the other members are assumed to lie in
            // the same design sections.
            var colSection = mReportSheet.DesignSectionColumns.FindDesignSection(item.ColIndex) as DesignSection;
            var rowSection = mReportSheet.DesignSectionRows.FindDesignSection(item.RowIndex) as DesignSection;

            mDesignColumn = colSection != null ? colSection.DesignRowNo : -1;
            mColumnRepeaterNo = colSection != null ? colSection.Level : -1;
            mDesignRow = rowSection != null ? rowSection.DesignRowNo : -1;
            mRowRepeaterNo = rowSection != null ? rowSection.Level : -1;

            return true;
        }

        /// <summary>
        /// Method that chects if there are an equal WriteBackItem in the Collection to the one compared.
        /// </summary>
        public int IndexOf(IWriteBackItem item)
        {
            int i = 0;

            foreach (WriteBackItem wbItem in mMembers)
            {
                // Compares with the == operator rather than Equals; Add uses the result to skip
                // items already present and Remove uses it to find the index to delete.
                if (wbItem == item)
                {
                    return i;
                }

                ++i;
            }

            return -1;
        }

        public bool IsEmpty(string id)
        {
            // Throws NullReferenceException if the id is not in the field table.
            return ((KeyValue)mOtherValues[id]).IsEmpty;
        }

        public void LoadDone(ReportSheet sheet)
        {
            // Restores the sheet reference after loading, since Exchange does not serialize it;
            // the design-section and sheet-based members need it.
            mReportSheet = sheet;
        }

        public void Refresh()
        {
            if (!IdentifyDesignRow())
            {
                return;
            }

            // Shared across loop iterations; the first loop sets it before each use, and the
            // second loop reassigns it only for fact and dimension items.
            KeyValue keyValue = null;

            // The previous table is kept aside so that values the user entered or edited survive
            // the rebuild.
            Hashtable oldValues = mOtherValues;
            mOtherValues = new Hashtable();
            mDetailItems = new List<string>();

            FactMap factMap = BrSystemTemplate.Instance.GetFactMap(mFactMapId);

            // A missing fact map leaves the new, empty field table and detail list in place, and
            // the unique items are not recalculated.
            if (factMap == null)
            {
                return;
            }

            // Fields are the grandchildren of the fact map: each child is a group whose children
            // are the dimension and fact items.
            foreach (MetaDataItem group in factMap.Children)
            {
                foreach (MetaDataItem item in group.Children)
                {
                    if (item is DimensionItem && ((DimensionItem)item).WriteBackType == Writebacktype.Nowriteback)
                    {
                        continue;
                    }

                    if (item is FactItem && ((FactItem)item).WriteBackType == Writebacktype.Nowriteback)
                    {
                        continue;
                    }

                    keyValue = SearchForKeyValue(item);

                    if (oldValues != null && oldValues.ContainsKey(item.Id))
                    {
                        var oldValue = (KeyValue)oldValues[item.Id];
                        // A field that was CellOut before gets a fresh key value if the search
                        // found none, so it skips the User defaults below.
                        if (oldValue.Type == KeyValueType.CellOut)
                        {
                            if (keyValue == null)
                            {
                                keyValue = new KeyValue(item);
                            }
                            else
                            {
                                oldValue.CopyFrom(keyValue);
                            }
                        }
                    }

                    if (keyValue == null)
                    {
                        // Nothing in the sheet defines this field, so it becomes a User value and
                        // may inherit the text the user entered last time.
                        keyValue = new KeyValue(item) {Type = KeyValueType.User};

                        // if copying, copying values.
                        if (oldValues != null &&
                            (!(item is FactItem) || ((FactItem) item).WriteBackType == Writebacktype.Mandatory))
                        {
                            var oldValue = (KeyValue) oldValues[item.Id];
                            if (oldValue != null && oldValue.Type == KeyValueType.User)
                            {
                                keyValue.UserValue = oldValue.UserValue;

                                if (item is FactItem && ((FactItem) item).WbValGenInServer)
                                {
                                    // Items whose values the server generates are given the marker
                                    // "=-999", which Validate skips instead of parsing.
                                    keyValue.UserValue = "=-999";
                                }
                                if (item is DimensionItem && ((DimensionItem) item).WbValGenInServer)
                                {
                                    keyValue.UserValue = "=-999";
                                }
                            }

                            // A user-edited cell or repeater mapping from before replaces the new
                            // default entirely.
                            if (oldValue != null && oldValue.ModifiedByUser &&
                                (oldValue.Type == KeyValueType.ColRepeater || oldValue.Type == KeyValueType.RowRepeater || oldValue.Type == KeyValueType.Cell || oldValue.Type == KeyValueType.CellOut))
                            {
                                keyValue.CopyFrom(oldValue);
                            }
                        }
                    }
                    else if (oldValues != null)
                    {
                        var oldValue = (KeyValue)oldValues[item.Id];
                        // When the search found a value, the user's earlier edit still takes
                        // precedence over it.
                        if (oldValue != null && oldValue.ModifiedByUser)
                        {
                            keyValue.CopyFrom(oldValue);
                        }
                    }

                    // Only the first occurrence of an item id is kept if it appears under more
                    // than one group of the fact map.
                    if (!mOtherValues.ContainsKey(item.Id))
                    {
                        mOtherValues.Add(item.Id, keyValue);
                        MarkKeyItemAsDetailItem(item, keyValue);

                        if (keyValue.Type == KeyValueType.CellOut)
                        {
                            mDetailItems.Add(item.Id);
                        }
                    }
                }
            }

            // Unique items are recomputed from scratch in sorted field order.
            uniqueItems.Clear();

            foreach (var field in WriteBackFields)
            {
                MetaDataItem item = factMap.GetItem(field);

                bool isUnique = false;

                bool isWritebackGroup = true;

                if (item is FactItem)
                {
                    // Any write-back type other than KeyItem makes the field unique.
                    isUnique = !(((FactItem)item).WriteBackType == Writebacktype.KeyItem);

                    // For fact items the row design section is asked first and then the column
                    // section; the flag is reset before the column lookup so that the first call
                    // cannot change it for the second.
                    keyValue = GetDesignSection(mReportSheet.DesignSectionRows as DesignSectionRoot, mDesignRow, mRowRepeaterNo).GetKeyValue(item, ref isWritebackGroup, KeyValueType.RowRepeater);

                    if (keyValue == null)
                    {
                        isWritebackGroup = true;

                        keyValue = GetDesignSection(mReportSheet.DesignSectionColumns as DesignSectionRoot, mDesignColumn, mColumnRepeaterNo).GetKeyValue(item, ref isWritebackGroup, KeyValueType.ColRepeater);
                    }

                    if (keyValue == null)
                    {
                        keyValue = GetKeyValue(field);
                    }
                }
                else if (item is DimensionItem)
                {
                    isUnique = !(((DimensionItem)item).WriteBackType == Writebacktype.KeyItem);

                    keyValue = GetKeyValue(field);
                }

                if (keyValue != null)
                {
                    if (isUnique && !(uniqueItems.Contains(field)))
                    {
                        uniqueItems.Add(field);
                    }

                    // Values taken from a repeater, fixed values and CellOut values also count as
                    // unique, even for key items.
                    if ((keyValue.Type == KeyValueType.ColRepeater || keyValue.Type == KeyValueType.RowRepeater || keyValue.Type == KeyValueType.NoWriteBack || keyValue.Type == KeyValueType.CellOut))
                    {
                        if (!(uniqueItems.Contains(field)))
                        {
                            uniqueItems.Add(field);
                        }
                    }
                }
            }
        }

        private void MarkKeyItemAsDetailItem(MetaDataItem key, KeyValue keyValue)
        {
            DesignRow rowDesignRow = null;
            DesignRow colDesignRow = null;

            // Only a repeater section has a design row, so a non-repeater section on either axis
            // contributes no SkipGroupBy setting.
            if (DesignSectionRow is DesignSectionRepeater)
            {
                rowDesignRow = ((DesignSectionRepeater)DesignSectionRow).DesignRow as DesignRow;
            }
            if (DesignSectionColumn is DesignSectionRepeater)
            {
                colDesignRow = ((DesignSectionRepeater)DesignSectionColumn).DesignRow as DesignRow;
            }

            // This conversion only happens when the row or column repeater skips grouping.
            if (!((rowDesignRow != null && rowDesignRow.SkipGroupBy) || (colDesignRow != null && colDesignRow.SkipGroupBy)))
            {
                return;
            }

            Writebacktype writeBackType;

            if (key is FactItem)
            {
                writeBackType = ((FactItem)key).WriteBackType;
            }
            else
            {
                // Any item that is not a FactItem is cast to DimensionItem, so another metadata
                // type here would throw InvalidCastException.
                writeBackType = ((DimensionItem)key).WriteBackType;
            }

            // A mandatory field with no defined source becomes a CellOut field marked as modified
            // by the user, and Refresh then adds it to the detail items.
            if (writeBackType == Writebacktype.Mandatory && keyValue.Type == KeyValueType.User)
            {
                keyValue.Type = KeyValueType.CellOut;
                keyValue.ModifiedByUser = true;
            }
        }

        public void Remove(WriteBackItem item)
        {
            int index = IndexOf(item);

            if (index == -1) return;
            mMembers.RemoveAt(index);
        }

        /// <summary>
        /// Searches in a fixed order and returns the first hit: the members' own values, a deeper
        /// search in the members, the row design section, the column design section, the sheet
        /// criteria, the sheet's repeating key value, and finally the report book's criteria. The
        /// result is null only if every source fails.
        /// </summary>
        private KeyValue SearchForKeyValue(MetaDataItem item)
        {
            foreach (WriteBackItem wbItem in mMembers)
            {
                KeyValue keyValue = wbItem.GetKeyValue(item);

                if (keyValue != null)
                {
                    return keyValue;
                }
            }

            // The same flag is passed by reference through every later lookup, so a value set by
            // one lookup carries over to the next.
            bool isWritebackGroup = false;

            foreach (WriteBackItem wbItem in mMembers)
            {
                KeyValue keyValue = wbItem.SearchForKeyValue(item, ref isWritebackGroup);

                if (keyValue != null)
                {
                    return keyValue;
                }
            }

            KeyValue foundKeyValue = GetDesignSection(mReportSheet.DesignSectionRows as DesignSectionRoot, mDesignRow, mRowRepeaterNo).GetKeyValue(item, ref isWritebackGroup, KeyValueType.RowRepeater);

            if (foundKeyValue != null)
            {
                return foundKeyValue;
            }

            foundKeyValue = GetDesignSection(mReportSheet.DesignSectionColumns as DesignSectionRoot, mDesignColumn, mColumnRepeaterNo).GetKeyValue(item, ref isWritebackGroup, KeyValueType.ColRepeater);

            if (foundKeyValue != null)
            {
                return foundKeyValue;
            }

            foundKeyValue = ((Criterias)mReportSheet.Criterias).GetKeyValue(item, ref isWritebackGroup);

            if (foundKeyValue != null)
            {
                return foundKeyValue;
            }

            foundKeyValue = mReportSheet.GetSheetRepKeyValue(item);

            if (foundKeyValue != null)
            {
                return foundKeyValue;
            }

            return ((Criterias)BrDesignTemplate.Instance.ReportBook.ReportCriterias).GetKeyValue(item, ref isWritebackGroup);
        }

        public void Validate()
        {
            // Counts from -1 so that the first field gets row number 0 in its error location.
            int rowno = -1;

            Location location;

            FactMap factMap = BrSystemTemplate.Instance.GetFactMap(mFactMapId);

            ErrorMessage commonMessage = null;

            foreach (string field in WriteBackFields)
            {
                rowno++;
                // Location comes from the first member, so an empty group throws here as soon as
                // there is a field to check.
                location = Location;
                location.RowNo = rowno;

                KeyValue keyValue = (KeyValue)mOtherValues[field];
                MetaDataItem item = factMap.GetItem(field);

                if (!keyValue.IsReadOnly())
                {
                    if (keyValue.IsEmpty)
                    {
                        // A missing value is reported for every field except key items, which may
                        // stay empty.
                        if ((!(item is DimensionItem) || ((DimensionItem)item).WriteBackType != Writebacktype.KeyItem) &&
                            (!(item is FactItem) || ((FactItem)item).WriteBackType != Writebacktype.KeyItem))
                        {
                            ErrorManager.ReportError(
                                new ErrorMessage(
                                    string.Format(
                                        Translations.Instance.MSGKEYVALUEFIELDVALUERQD,
                                        item.ItemName), this,
                                    location));
                        }
                    }
                    else
                    {
                        // The "=-999" marker set by Refresh for server-generated values is not
                        // parsed.
                        if ((item is FactItem && ((FactItem)item).WbValGenInServer) &&
                            keyValue.UserValue.Equals("=-999"))
                        {
                            continue;
                        }

                        if ((item is DimensionItem && ((DimensionItem)item).WbValGenInServer) &&
                            keyValue.UserValue.Equals("=-999"))
                        {
                            continue;
                        }

                        string format = null;

                        // Parse leaves a message in format when the text is invalid, and that
                        // message is reported below as an error.
                        keyValue.Parse(ref format);

                        // If no common message has been identified AND db comparison is on AND allow modify is on then: 
                        if (commonMessage == null && BrDesignTemplate.Instance.ReportBook.AllowDbWritebackComparison && BrDesignTemplate.Instance.ReportBook.AllowModifiedWb)
                        {
                            commonMessage = new ErrorMessage(
                                string.Format(
                                    Translations.Instance.MSGWBDIFFCONFIGURATIONWARN), location) { IsWarning = true };

                            ErrorManager.ReportError(commonMessage);
                        }

                        if (format != null)
                        {
                            ErrorManager.ReportError(new ErrorMessage(format, this, location));
                        }
                    }
                }
            }
        }

        public void WriteBackRow(IWriteBackDataSet datasetIn, VirtualSheet sheet, IReportSection rowSectionIn, IReportSection colSectionIn, bool collectDbValue, IReportSheet reportSheetIn)
        {
            var dataset = datasetIn as WriteBackDataSet;

            var rowSection = rowSectionIn as ReportSection;

            var colSection = colSectionIn as ReportSection;

            var reportSheet = reportSheetIn as ReportSheet;

            // One dataset row is built per call; its values follow the order of the dataset's
            // fields.
            var row = new WriteBackRow(dataset);

            int i = 0;

            string reference = null;

            bool manuallyAddedRow = false;

            if (dataset != null)
            {
                foreach (string field in dataset.Fields)
                {
                    row[i] = GetWriteBackValue(sheet, GetKeyValue(field), rowSection, colSection, ref reference, collectDbValue, field, reportSheet, ref manuallyAddedRow);

                    // The first cell reference becomes the row's main reference, and its field
                    // index is recorded as the referenced field.
                    if (reference != null && row.Reference == null)
                    {
                        row.Reference = reference;
                        row.WbReferencedField = i;
                    }
                    else if (reference != null)
                    {
                        // The sheet name is quoted for Excel: "Data!C5" becomes "'Data!C5", and
                        // inserting a quote before the last '!' gives "'Data'!C5"; the resolved
                        // row and column are stored under the field id.
                        var cellRef = reference.Insert(0, "'");
                        cellRef = cellRef.Insert(cellRef.LastIndexOf('!'), "'");
                        var refRow = BrSystemTemplate.Instance.ExcelApplication.GetRange(cellRef).Row;
                        var refCol = BrSystemTemplate.Instance.ExcelApplication.GetRange(cellRef).Column;
                        row.OtherWbItemCellReferences.Add(field, new CellKey(refRow, refCol));
                    }

                    // The row counts as manually added if any field's repeater group was added
                    // manually.
                    row.DatasetRowManuallyAdded = row.DatasetRowManuallyAdded || manuallyAddedRow;

                    i++;
                    // Cleared so that a field without a cell reference does not reuse the previous
                    // field's reference.
                    reference = null;
                }

                // Transaction rows replace the single row: the main cell must have a reference,
                // and the transaction cell key stored at that cell supplies one row per entry in
                // its Rows.
                if (dataset.TransactionRowsExists)
                {
                    var cellRef = row.Reference.Insert(0, "'");
                    cellRef = cellRef.Insert(cellRef.LastIndexOf('!'), "'");
                    row.CellRow = BrSystemTemplate.Instance.ExcelApplication.GetRange(cellRef).Row;
                    row.CellCol = BrSystemTemplate.Instance.ExcelApplication.GetRange(cellRef).Column;

                    if (reportSheet != null)
                    {
                        // Transaction keys are matched by the end-user cell position that the main
                        // reference resolves to.
                        var writebackTransactionCellKey = (WritebackTransactionCellKey)reportSheet.WritebackTransactionCellKeys.Find(x => x.EndUserCellKey.RowIndex == row.CellRow && x.EndUserCellKey.ColIndex == row.CellCol);
                        if (writebackTransactionCellKey != null)
                        {
                            writebackTransactionCellKey.RowSection = rowSection;
                            writebackTransactionCellKey.ColSection = colSection;
                            writebackTransactionCellKey.OtherWbItemCellReferences = new Dictionary<string, CellKey>(row.OtherWbItemCellReferences);
                            UpdateOtherWbTansactionCellKeys(reportSheet, writebackTransactionCellKey);
                            foreach (int rowNum in writebackTransactionCellKey.Rows.Keys)
                            {
                                var writebackTransactionRow = new WriteBackRow(dataset);
                                writebackTransactionRow.CreateWritebackTransactionRow(row, writebackTransactionCellKey, rowNum);
                                // Rows flagged for creation go through AddNewRow, and all other
                                // rows through Add.
                                if (writebackTransactionRow.WbRowCrudOperation == WritebackRowCrud.Create)
                                {
                                    dataset.AddNewRow(writebackTransactionRow);
                                }
                                else
                                {
                                    dataset.Add(writebackTransactionRow);
                                }
                            }
                        }

                    }
                }
                else
                {
                    // Without transaction rows, a manually added row is marked for creation before
                    // it is added.
                    if (row.DatasetRowManuallyAdded)
                    {
                        row.WbRowCrudOperation = WritebackRowCrud.Create;
                    }
                    dataset.Add(row);
                }
            }
        }

        /// <summary>
        /// Links transaction keys both ways: each referenced cell that has its own transaction key
        /// gets a back-reference to this key's cell. It also receives this key's other references,
        /// minus the one pointing to itself, and the same report sections.
        /// </summary>
        private void UpdateOtherWbTansactionCellKeys(ReportSheet reportSheet, WritebackTransactionCellKey writebackTransactionCellKey)
        {
            foreach (var item in writebackTransactionCellKey.OtherWbItemCellReferences)
            {
                if (reportSheet.WritebackTransactionCellKeys.Find(x => x.EndUserCellKey.RowIndex == item.Value.RowIndex && x.EndUserCellKey.ColIndex == item.Value.ColIndex) is WritebackTransactionCellKey referencedTransactionCellKey)
                {
                    // The check on the display item id means a referenced key is updated only once
                    // per source key.
                    if (!referencedTransactionCellKey.OtherWbItemCellReferences.ContainsKey(writebackTransactionCellKey.DisplayItemId))
                    {
                        referencedTransactionCellKey.OtherWbItemCellReferences.Add(writebackTransactionCellKey.DisplayItemId, writebackTransactionCellKey.EndUserCellKey);
                        var tmpOtherWbItemCellReferences =
                            writebackTransactionCellKey.OtherWbItemCellReferences.Where(x => x.Key != item.Key);
                        referencedTransactionCellKey.OtherWbItemCellReferences =
                            referencedTransactionCellKey.OtherWbItemCellReferences.Concat(
                                tmpOtherWbItemCellReferences).ToDictionary(x => x.Key, x => x.Value);
                        referencedTransactionCellKey.RowSection = writebackTransactionCellKey.RowSection;
                        referencedTransactionCellKey.ColSection = writebackTransactionCellKey.ColSection;
                    }
                }
            }
        }

        public void ReplaceWritebackData(IWriteBackDataSet datasetIn, VirtualSheet reportSheet, VirtualSheet externalSheet, IReportSection rowSectionIn, IReportSection colSectionIn, bool isCopyWritebackCellsOnly)
        {
            // In cell-only mode, only Cell-type fields are copied, each at its computed report
            // position and only when both report sections are known; otherwise the whole used
            // range of the external sheet replaces the report sheet.
            if (isCopyWritebackCellsOnly)
            {
                var dataset = datasetIn as WriteBackDataSet;

                var rowSection = rowSectionIn as ReportSection;

                var colSection = colSectionIn as ReportSection;

                if (dataset != null)
                {
                    foreach (string field in dataset.Fields)
                    {
                        KeyValue keyValue = GetKeyValue(field);

                        if (keyValue.Type == KeyValueType.Cell)
                        {
                            if (rowSection != null)
                            {
                                int rowIndex = rowSection.CalcPosition(
                                    ((DesignSection)rowSection.Definition).CalcOffset(keyValue.RowIndex));
                                if (colSection != null)
                                {
                                    int colIndex = colSection.CalcPosition(
                                        ((DesignSection)colSection.Definition).CalcOffset(keyValue.ColIndex));
                                    reportSheet.Set(rowIndex, colIndex, externalSheet.Get(rowIndex, colIndex));
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                reportSheet.SetEntireSheet(externalSheet.UsedRange);
            }
        }

        /// <summary>
        /// Fields already in this group are kept; missing ones are added as the same KeyValue
        /// instances as in the other group, not as copies.
        /// </summary>
        public void SetOtherWritebackItems(WriteBackGroup group)
        {
            foreach (string Id in group.OtherWritebackFields.Keys)
            {
                KeyValue value = (KeyValue)group.OtherWritebackFields[Id];

                if (!mOtherValues.ContainsKey(Id))
                {
                    mOtherValues.Add(Id, value);
                }
            }
        }

        /// <summary>
        /// Finds the display item at the write-back item's design cell, then the formula segment
        /// that names the item id, and reads that segment's value from the data rows the two report
        /// sections have in common. It returns null if no display item, segment or member matches.
        /// </summary>
        private object GetWriteBackReferenceValue(ReportSection rowSection, ReportSection colSection, string itemId)
        {
            IComparable sortOrderTo = null;
            IComparable value = null;
            var displayItems = mReportSheet.GetDisplayItems(rowSection.Definition as DesignSection, colSection.Definition as DesignSection);

            if (displayItems.Count > 0)
            {
                SectionDataSource sectionDataSource = rowSection.GetCommonDataRows(colSection);

                foreach (DisplayItem displayItem in displayItems)
                {
                    // If no member has this item id, the method returns null at the first display
                    // item.
                    var writebackItem = GetItemById(itemId) as WriteBackItem;

                    if (writebackItem == null)
                    {
                        return null;
                    }

                    if (displayItem.RowIndex == writebackItem.RowIndex && displayItem.ColIndex == writebackItem.ColIndex)
                    {
                        foreach (FormulaFragment segment in displayItem.Segments)
                        {
                            if (segment.FieldName != null && segment.FieldName.Equals(itemId))
                            {
                                MetaDataItem dataItem = BrSystemTemplate.Instance.GetMetaDataItem(writebackItem.ItemId);
                                // The segment is given its metadata item before the data source
                                // reads its value.
                                segment.Item = dataItem;

                                sectionDataSource.GetValue(segment, ref value, ref sortOrderTo, false, null, mReportSheet);

                                return value;
                            }
                        }
                    }
                }
            }

            return null;
        }

        public IWriteBackItem GetItemById(string itemId)
        {
            // Returns the first member with a matching item id, or null if none matches.
            foreach (WriteBackItem item in mMembers)
            {
                if (item.ItemId == itemId)
                {
                    return item;
                }
            }

            return null;
        }
    }
}
