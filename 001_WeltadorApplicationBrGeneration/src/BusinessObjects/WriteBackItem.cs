/*
 * Represents one writeback cell at a row and column of a report sheet: it holds the id of the fact
 * written back and its membership in a WriteBackGroup supplied by the sheet. Set, Copy and
 * ChangeWritebackGroup attach the item to a group, and RemoveFromGroup detaches it and drops the
 * group from the sheet once it is empty. Serialization stores the group only as its numeric id, so
 * after loading, LoadDone must run with the owning sheet to turn that id back into a group and
 * register the item in it. Validate checks the fact against the metadata template, reports
 * problems to ErrorManager, and creates group membership when no group id was stored.
 */
using System.Collections.Generic;
using System;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Util;
using Weltador.Application.Br.Core.DesignModel.Interfaces;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
    /// <summary>Represents a single writeback cell in a report sheet.</summary>
    public class WriteBackItem : IReportSerializeable, Core.DesignModel.Interfaces.IWriteBackItem
    {
        /// <summary>
        /// mGroup and mGroupId describe the same group; an id of -1 means no group. After loading,
        /// only the id is set until LoadDone resolves it.
        /// </summary>
        private WriteBackGroup mGroup;
        /// <summary>
        /// Left null by the parameterless constructor and set by LoadDone, Copy or SetLocation;
        /// DesignRow, DesignCol, Set, Validate and SearchForKeyValue all dereference it.
        /// </summary>
        private ReportSheet mReportSheet;
        private int mGroupId = -1;

        #region Constructors

        /// <summary>Constructor.</summary>
        /// <remarks>Used to construct item from the UI.</remarks>
        public WriteBackItem(ReportSheet reportSheet, int rowIndex, int colIndex)
        {
            this.mReportSheet = reportSheet;
            RowIndex = rowIndex;
            ColIndex = colIndex;
        }

        /// <summary>Constructor.</summary>
        /// <remarks>Used when loading.</remarks>
        public WriteBackItem()
        {
        }

        #endregion

        #region Public properties

        /// <summary>Gets and sets ColumnIndex.</summary>
        /// <value>The ColumnIndex.</value>
        public int ColIndex { get; private set; }

        public FactMap FactMap
        {
            // Derived on each access from FactItem, so it follows any change of ItemId.
            get { return FactItem.GetFactMap(); }
        }

        public FactItem FactItem
        {
            // Looked up in the global template on every access, not cached; the cast throws if
            // ItemId names a metadata item that is not a FactItem.
            get { return (FactItem)BrSystemTemplate.Instance.GetMetaDataItem(ItemId); }
        }

        public string ItemId { get; private set; }

        public IWriteBackGroup Group
        {
            get { return mGroup; }
        }

        public IDesignRow DesignRow
        {
            // Searches the range from RowIndex to RowIndex, i.e. exactly this row, among the
            // sheet's row sections.
            get { return ((DesignSectionRoot)mReportSheet.DesignSectionRows).FindDesignRowIn(RowIndex, RowIndex); }
        }

        public IDesignRow DesignCol
        {
            get { return ((DesignSectionRoot)mReportSheet.DesignSectionColumns).FindDesignRowIn(ColIndex, ColIndex); }
        }


        public bool IsEmpty
        {
            get
            {
                // An item counts as empty when it has no fact; Set with a null fact map produces
                // this state.
                if (String.IsNullOrEmpty(ItemId))
                {
                    return true;
                }
                return false;
            }
        }

        public bool SwapNumericSignReport { get; set; }

        public bool SwapNumericSignWriteback { get; set; }


        public Location Location
        {
            // A new Location is built on each call and is used to point error messages at this
            // cell.
            get { return new Location { Sheet = mReportSheet, Type = LocationType.CellWriteBackItem, RowIndex = RowIndex, ColIndex = ColIndex }; }
        }

        /// <summary>
        /// Initialized here so that reading can append loaded columns to an existing list.
        /// </summary>
        public List<WritebackTransactionColumn> TransWindowCols { get; set; } = new List<WritebackTransactionColumn>();

        /// <summary>Gets and sets RowIndex.</summary>
        /// <value>The RowIndex.</value>
        public int RowIndex { get; private set; }


        #endregion

        #region IReportSerializeable Members

        public void Exchange(IReportSerializer ser)
        {
            if (ser.WriteMode)
            {
                // Before writing, the id is refreshed from the current group, so methods that
                // change mGroup without touching mGroupId (such as Copy) are still saved
                // correctly.
                if (mGroup == null)
                {
                    mGroupId = -1;
                }
                else
                {
                    mGroupId = mGroup.Id;
                }
            }

            ser.Start("writeback_item");
            ItemId = ser.Exchange("item_id", ItemId);
            mGroupId = ser.Exchange("group_id", mGroupId);
            // In read mode these optional flags are read only when present; otherwise they keep
            // their default of false.
            if (ser.WriteMode || ser.IsStartElement("swap_numeric_sign_report"))
            {
                SwapNumericSignReport = ser.Exchange("swap_numeric_sign_report", SwapNumericSignReport);
            }
            if (ser.WriteMode || ser.IsStartElement("swap_numeric_sign_writeback"))
            {
                SwapNumericSignWriteback = ser.Exchange("swap_numeric_sign_writeback", SwapNumericSignWriteback);
            }
            // Unlike the flags above, this list is exchanged only when the serializer reports the
            // element start, in both modes.
            if (ser.IsStartElement("wb_trans_col"))
            {
                if (ser.WriteMode)
                {
                    // The serializer is handed a copy of the list, not TransWindowCols itself.
                    List<WritebackTransactionColumn> l = new List<WritebackTransactionColumn>(TransWindowCols);
                    ser.Exchange("wb_trans_col", typeof(WritebackTransactionColumn), l);
                }
                else
                {
                    List<WritebackTransactionColumn> l = new List<WritebackTransactionColumn>();
                    l = ser.Exchange("wb_trans_col", typeof(WritebackTransactionColumn), l);
                    // Loaded columns are appended to TransWindowCols rather than replacing its
                    // contents.
                    foreach (WritebackTransactionColumn w in l)
                    {
                        TransWindowCols.Add(w);
                    }
                }
            }
            ser.End("writeback_item");
        }

        /// <summary>Invoked on all objects when load is done.</summary>
        /// <param name="reportSheet">Then report sheet containing the IReportSerializeable objects.</param>
        /// <remarks>
        /// Note that all classes inheriting from IreportSerializable should not access sibling
        /// objects in their constructers, but wait until LoadDone is invoked.
        /// </remarks>
        public void LoadDone(ReportSheet reportSheet)
        {
            mReportSheet = reportSheet;
            // If the stored id matches no group, mGroup stays null while mGroupId keeps the id;
            // Validate later reports this and resets the id to -1.
            if (mGroupId != -1)
            {
                mGroup = reportSheet.FindWriteBackGroup(mGroupId);
                if (mGroup != null)
                {
                    mGroup.Add(this);
                }
            }
        }

        #endregion

        #region internal/internal for test. should not bu used by client code

        /// <summary>Set FactItem</summary>
        /// <param name="factItem">Fact are we are measuring.</param>
        /// <param name="factMap">if null all other fields in current group are cleared.</param>
        /// <param name="copyWbFields">we sometimes want to clear those fields</param>
        /// <returns>true if changed group</returns>
        public bool Set(FactItem factItem, FactMap factMap, bool copyWbFields, IWriteBackGroup repeatingSheetGroupIn)
        {
            // A group of any other type than WriteBackGroup becomes null here.
            WriteBackGroup repeatingSheetGroup = repeatingSheetGroupIn as WriteBackGroup;
            bool changedGroup = false;
            // A null fact map clears the cell: it leaves its group, which is dropped from the
            // sheet if empty, and loses its fact; factItem is not used in this branch.
            if (factMap == null)
            {
                if (mGroup != null)
                {
                    RemoveFromGroup();
                }
                ItemId = null;
            }
            else
            {
                ItemId = factItem.Id;
                // The sheet supplies the group for this cell and fact map, which may be the
                // current group.
                WriteBackGroup newGroup = mReportSheet.GetWriteBackGroup(RowIndex, ColIndex, factMap, true, repeatingSheetGroup);
                if (mGroup != null)
                {
                    // Groups are compared by reference. The old group is kept before
                    // RemoveFromGroup so its other writeback fields can still be copied into the
                    // new group afterwards.
                    if (newGroup != mGroup)
                    {
                        WriteBackGroup oldGroup = mGroup;

                        RemoveFromGroup();
                        mGroup = newGroup;
                        mGroupId = mGroup.Id;
                        mGroup.Add(this);
                        if (copyWbFields)
                        {
                            mGroup.SetOtherWritebackItems(oldGroup);
                        }
                        changedGroup = true;
                    }
                }
                else
                {
                    // First assignment of a group: the item joins it, but changedGroup stays
                    // false.
                    mGroup = newGroup;
                    mGroupId = mGroup.Id;
                    mGroup.Add(this);
                }
                // The group is refreshed whether or not the item moved.
                mGroup.Refresh();
            }
            return changedGroup;
        }

        /// <summary>Change from one group to the other.</summary>
        /// <param name="newGroup">The new group.</param>
        public void ChangeWritebackGroup(WriteBackGroup newGroup)
        {
            // Any earlier group is left as it was; the item is only added to and refreshes the new
            // one.
            mGroup = newGroup;
            mGroupId = newGroup.Id;
            newGroup.Add(this);
            newGroup.Refresh();
        }

        /// <summary>Copy from</summary>
        /// <param name="source">Source item.</param>
        /// <param name="row">row index.</param>
        /// <param name="col">col index.</param>
        public void Copy(WriteBackItem source, int row, int col, ReportSheet reportSheet)
        {
            mReportSheet = reportSheet;
            this.RowIndex = row;
            this.ColIndex = col;
            // Only the fact id is taken from source; the group is looked up for the new position
            // using the source's fact map.
            this.ItemId = source.ItemId;
            
            WriteBackGroup newGroup = reportSheet.GetWriteBackGroup(row, col, source.FactMap, true, null);
            // mGroupId is not updated here; it is refreshed from mGroup the next time the item is
            // written.
            this.mGroup = newGroup;
            mGroup.Add(this);
            mGroup.Refresh();

        }

        /// <summary>Refreshed the items layout after changes.</summary>
        public void Refresh()
        {
            if (mGroup != null)
            {
                mGroup.Refresh();
            }
        }

        /// <summary>RemoveFromGroup</summary>
        public void RemoveFromGroup()
        {
            // Requires a current group; the sheet drops the group once its last member has left.
            // mGroupId keeps its old value.
            mGroup.Remove(this);
            if (mGroup.MemberCount == 0)
            {
                mReportSheet.Remove(mGroup);
            }
            mGroup = null;
        }

        public KeyValue GetKeyValue(MetaDataItem item)
        {
            // Returns a key value only when the requested item is this cell's fact, typed as a
            // writeback item and carrying the cell's coordinates; any other item gives null.
            if (item.Id.Equals(ItemId))
            {
                return new KeyValue(item)
                {
                    ColIndex = ColIndex,
                    RowIndex = RowIndex,
                    Type = KeyValueType.WritebackItem,
                };
            }
            return null;
        }

        public KeyValue SearchForKeyValue(MetaDataItem item, ref bool blockInheritance)
        {
            // Criterias come from the sheet for this cell; a result of another type is treated as
            // none. blockInheritance is passed through to the criteria lookup.
            Criterias criterias = mReportSheet.GetCellCriterias(RowIndex, ColIndex) as Criterias;
            KeyValue result = null;
            if (criterias != null)
            {
                result = criterias.GetKeyValue(item, ref blockInheritance);
                if (result != null)
                {
                    return result;
                }
            }

            return null;
        }

        /// <summary>SetLocation</summary>
        /// <param name="sheet">ReportSheet containning this item.</param>
        /// <param name="rowIndex">Row index</param>
        /// <param name="colIndex">Column index</param>
        public void SetLocation(ReportSheet sheet, int rowIndex, int colIndex)
        {
            mReportSheet = sheet;
            RowIndex = rowIndex;
            ColIndex = colIndex;
        }

        /// <summary>Validate</summary>
        public void Validate()
        {
            if (String.IsNullOrEmpty(ItemId))
            {
                // A cell without a fact has nothing to validate.
                return;
            }
            MetaDataItem metaItem = BrSystemTemplate.Instance.GetMetaDataItem(ItemId);
            if (metaItem == null)
            {
                ErrorManager.ReportError(new ErrorMessage(string.Format(Translations.Instance.MSGWRITEBACKUNKNOWNFACT, ItemId), Location));
                return;
            }
            if (!(metaItem is FactItem))
            {
                ErrorManager.ReportError(new ErrorMessage(Translations.Instance.MSGWRITEBACKINVALIDFACT, Location));
                return;
            }
            // A fact that does not allow writeback is reported, but validation goes on.
            if (((FactItem)metaItem).WriteBackType == Writebacktype.Nowriteback)
            {
                ErrorManager.ReportError(new ErrorMessage(string.Format(Translations.Instance.MSGWRITEBACKITEMNOTWRITEBACK, ItemId), Location));
            }

            ValidateDisplayItem();

            // With no stored group id the item joins the group for the fact's own map, without
            // copying writeback fields.
            if (mGroupId == -1)
            {
                mGroup = null;
                Set((FactItem)metaItem, ((FactItem)metaItem).GetFactMap(), false, null);
            }
            else
            {
                // A stored id that the sheet no longer knows is reported as a quick error and
                // reset, leaving the item without a group.
                if (mReportSheet.FindWriteBackGroup(mGroupId) == null)
                {
                    ErrorMessage e = new ErrorMessage(Translations.Instance.MSGRPTSHEETWBGNOTFOUND, Location);
                    mGroup = null;
                    mGroupId = -1;
                    e.Quick = true;
                    ErrorManager.ReportError(e);
                    return;
                }
            }
        }

		/// <summary>ValidateDisplayItem</summary>
        private void ValidateDisplayItem()
        {
            // The repeater counts as broken when either the row or the column design row has
            // SkipGroupBy set.
            bool breakRepeater = ((DesignRow != null && DesignRow.SkipGroupBy) || (DesignCol != null && DesignCol.SkipGroupBy));

            DisplayItem displayItem = mReportSheet.CreateDisplayItem(RowIndex, ColIndex);
            if (displayItem == null)
            {
                return;
            }
            FormulaFragment fragment;
            if (breakRepeater)
            {
                // For such cells the display must be exactly one formula segment showing a fact
                // from this item's fact map, and comparison with database values must be off; each
                // failed check reports an error, and all but the fact map check stop validation.
                if (displayItem.Segments.Count > 1)
                {
                    ErrorManager.ReportError(new ErrorMessage(Translations.Instance.MSGTRANSWBMULTIPLESEG, Location));
                    return;
                }
                fragment = (FormulaFragment)displayItem.Segments[0];
                if (fragment.Type != SegmentType.Formula)
                {
                    ErrorManager.ReportError(new ErrorMessage(Translations.Instance.MSGTRANSWBCELLFORMULA, Location));
                    return;
                }

                if (!(fragment.Item is FactItem))
                {
                    ErrorManager.ReportError(new ErrorMessage(String.Format(Translations.Instance.MSGWRITEBACKINVALIDFACT, fragment.Item.Id), Location));
                    return;
                }
                FactItem fi = (FactItem)fragment.Item;
                if (fi != null)
                {
                    if (fi.GetFactMap().Id != FactMap.Id)
                    {
                        ErrorManager.ReportError(new ErrorMessage(String.Format(Translations.Instance.MSGTRANSWBCELLFACTMAPMISMATCH), Location));
                    }
                }

                // The book-wide AllowDbWritebackComparison setting is rejected for cells with a
                // broken repeater.
                if (BrDesignTemplate.Instance.ReportBook.AllowDbWritebackComparison)
                {
                    ErrorManager.ReportError(new ErrorMessage(Translations.Instance.MSGTRANSWBCOMPAREDBVAL, Location));
                    return;
                }


            }
            else
            {
                // Otherwise only the fact in the first segment is checked: a non-fact item is
                // ignored, and a different fact map gives a warning only when both database
                // comparison and modified writeback are allowed.
                fragment = (FormulaFragment)displayItem.Segments[0];
                if (!(fragment.Item is FactItem))
                {
                    return;
                }
                FactItem fi = (FactItem)fragment.Item;
                if (fi != null)
                {
                    if (fi.GetFactMap().Id != FactMap.Id)
                    {
                        if (BrDesignTemplate.Instance.ReportBook.AllowDbWritebackComparison && BrDesignTemplate.Instance.ReportBook.AllowModifiedWb)
                        {
                            ErrorManager.ReportError(new ErrorMessage((string.Format(Translations.Instance.MSGWBDIFFISWARN)), Location) { IsWarning = true });
                        }

                    }
                }
            }

        }
        #endregion


    }
}
