using System.Collections.Generic;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Util;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.DesignModel.Interfaces;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
    /// <summary>
    /// Represents a key the identifies a group of writebackItems. Used in the Dictionary holding all writebackItems of a report sheet, and in the batch job for writeback
    /// </summary>
    public class WriteBackGroupKey : IReportSerializeable
    {
        /// <summary>
        /// Together with the design position, repeater numbers, row and column index and key value
        /// list, this field forms the identity that Equals and GetHashCode compare.
        /// </summary>
        private string mFactMapId;
        private int mDesignColumn = -1;
        private int mDesignRow = -1;
        private int mColumnRepeaterNo = -1;
        private int mRowRepeaterNo = -1;
        /// <summary>
        /// Set only by the constructor taking an item id. Equals, GetHashCode and Exchange never
        /// read it, so two keys differing only here count as equal.
        /// </summary>
        private readonly string item;
        private string keyValueList;
        /// <summary>
        /// Stays at -1 unless a constructor or a load supplies it. A key built from a group
        /// therefore matches only other keys that also carry -1.
        /// </summary>
        private int rowIndex = -1;
        private int colIndex = -1;

        /// <summary>Constructor.</summary>
        /// <remarks>Used when grouping</remarks>
        public WriteBackGroupKey(WriteBackGroup group)
        {
            mDesignColumn = group.DesignColumn;
            mDesignRow = group.DesignRow;
            mColumnRepeaterNo = group.ColumnRepeaterNo;
            mRowRepeaterNo = group.RowRepeaterNo;
            mFactMapId = group.FactMapId;

            // Only this constructor fills the key value list from the group. The other
            // constructors leave it null, which makes Equals skip that comparison for them.
            keyValueList = GenerateKeyValueList(group);
        }

        public WriteBackGroupKey(WriteBackGroup group, bool designMode)
        {
            mDesignColumn = group.DesignColumn;
            mDesignRow = group.DesignRow;
            mColumnRepeaterNo = group.ColumnRepeaterNo;
            mRowRepeaterNo = group.RowRepeaterNo;
            mFactMapId = group.FactMapId;
            // With several members no single cell identifies the group, so both indexes stay at -1
            // and the key matches on design position and fact map only.
            if(designMode == true && group.Members.Count == 1) //dont set RowIndex and ColumnIndex if there are more than one member in the group
            {
                this.rowIndex = ((WriteBackItem)group.Members[0]).RowIndex;
                this.colIndex = ((WriteBackItem)group.Members[0]).ColIndex;
            }
        }

        /// <summary>Constructor.</summary>
        /// <remarks>
        /// Used to construct new search key, when dates are available
        /// </remarks>
        public WriteBackGroupKey(DesignSection row, DesignSection col, string factMapId, string itemId)
        {
            // The column section's DesignRowNo serves as the design column, so row and column keys
            // share the same numbering scheme.
            mDesignColumn = col.DesignRowNo;
            mDesignRow = row.DesignRowNo;
            mColumnRepeaterNo = col.Level;
            mRowRepeaterNo = row.Level;
            mFactMapId = factMapId;
            item = itemId;
        }

        /// <summary>Constructor.</summary>
        /// <remarks>Used when loading and when batching without dates</remarks>
        public WriteBackGroupKey(DesignSection row, DesignSection col, string factMapId, int rowIndex, int colIndex)
        {
            mDesignColumn = col.DesignRowNo;
            mDesignRow = row.DesignRowNo;
            mColumnRepeaterNo = col.Level;
            mRowRepeaterNo = row.Level;
            mFactMapId = factMapId;
            this.rowIndex = rowIndex;
            this.colIndex = colIndex;
        }

        /// <summary>Constructor.</summary>
        /// <remarks>Used on loading project to improve performance</remarks>
        public WriteBackGroupKey(DesignSection row, DesignSection col, string factMapId)
        {
            mDesignColumn = col.DesignRowNo;
            mDesignRow = row.DesignRowNo;
            mColumnRepeaterNo = col.Level;
            mRowRepeaterNo = row.Level;
            mFactMapId = factMapId;
        }

        /// <summary>Constructor.</summary>
        /// <remarks>Used on load</remarks>
        public WriteBackGroupKey()
        {
        }

        #region IReportSerializeable Members

        public void Exchange(IReportSerializer ser)
        {
            ser.Start("writebackgroupkey");
            // The tag names look swapped against the fields they hold, but reading and writing use
            // the same pairing, so saved files round-trip. Renaming a tag would break loading of
            // existing reports.
            mDesignColumn = ser.Exchange("row_key", mDesignColumn);
            mDesignRow = ser.Exchange("column_key", mDesignRow);
            mColumnRepeaterNo = ser.Exchange("column_repeater_no", mColumnRepeaterNo);
            mRowRepeaterNo = ser.Exchange("row_repeater_no", mRowRepeaterNo);
            mFactMapId = ser.Exchange("fact_map_id", mFactMapId);
            // Older saves may lack these elements. On read the field keeps its default of -1, or
            // null for the key list, instead of failing.
            if (ser.WriteMode || ser.IsStartElement("row_index"))
            {
                rowIndex = ser.Exchange("row_index", rowIndex);
            }
            if (ser.WriteMode || ser.IsStartElement("col_index"))
            {
                colIndex = ser.Exchange("col_index", colIndex);
            }
            if (ser.WriteMode || ser.IsStartElement("key_list"))
            {
                keyValueList = ser.Exchange("key_list", keyValueList);
            }
            ser.End("writebackgroupkey");
        }

        #endregion

        public override bool Equals(object obj)
        {
            // A non-key argument throws InvalidCastException. A null argument falls through every
            // check and returns true.
            WriteBackGroupKey other = (WriteBackGroupKey)obj;

            if (other != null && mDesignColumn != other.mDesignColumn)
            {
                return false;
            }
            if (other != null && mDesignRow != other.mDesignRow)
            {
                return false;
            }
            if (other != null && mColumnRepeaterNo != other.mColumnRepeaterNo)
            {
                return false;
            }
            if (other != null && mRowRepeaterNo != other.mRowRepeaterNo)
            {
                return false;
            }
            // Throws NullReferenceException if this key's fact map id is null.
            if (other != null && !mFactMapId.Equals(other.mFactMapId))
            {
                return false;
            }
            if (other != null && rowIndex != other.rowIndex)
            {
                return false;
            }
            if (other != null && colIndex != other.colIndex)
            {
                return false;
            }
            // This check is one-sided. A key with a null list equals one with a list, but not the
            // reverse, so Equals is not symmetric when only one side has a list.
            if (other != null && keyValueList != null && keyValueList != other.keyValueList)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Keys without a list hash differently from otherwise identical keys with one. Dictionary
        /// lookups can therefore miss even when Equals would return true.
        /// </summary>
        public override int GetHashCode()
        {
            if (keyValueList != null)
            {
                // Arithmetic is unchecked by default, so large indexes wrap around instead of
                // throwing. Example: column 2, row 3, repeaters 0 and 0, indexes -1 and -1 give 6
                // + 21 - 17 - 19 = -9 before the string hashes are added.
                return (mDesignColumn * 3 + mDesignRow * 7 + mColumnRepeaterNo * 11 + mRowRepeaterNo * 13 + rowIndex * 17 + colIndex * 19 + mFactMapId.GetHashCode() + keyValueList.GetHashCode());
            }
            else
            {
                return (mDesignColumn * 3 + mDesignRow * 7 + mColumnRepeaterNo * 11 + mRowRepeaterNo * 13 + rowIndex * 17 + colIndex * 19 + mFactMapId.GetHashCode());
            }
        }

        #region Private

        /// <summary>Creates keyValueList.</summary>
        /// <remarks>
        /// Creates a string with all keys values for all fields in the group that are used for
        /// grouping.
        /// </remarks>
        /// <param name="group">The group to create the value list from.</param>
        /// <return>keyValueList.</return>
        private string GenerateKeyValueList(WriteBackGroup group)
        {
            string r = null;
            KeyValue kv = null;
            // Concatenates display values in WriteBackFields order, each after its length, so the
            // values stay apart. Example: "1" followed by "23" yields "1:12:23", and "12" followed
            // by "3" yields "2:121:3".
            foreach (string s in group.WriteBackFields)
            {
                MetaDataItem metaItem = BrSystemTemplate.Instance.GetMetaDataItem(s);
                //can be group with both key and fact
                //can have fact in group and fact in wridebackItem in "own" group on same merge
                if (metaItem is FactItem && ((FactItem)metaItem).WriteBackType == Writebacktype.CONSTANT)
                {
                    // Constant-writeback facts add nothing to the key, so cells that differ only
                    // in a constant still land in one group.
                    continue;
                }

                // Only fields listed in UniqueItems contribute. kv is reset after each use so that
                // a value cannot carry over to the next field.
                if (group.UniqueItems.Contains(s))
                {
                    kv = group.GetKeyValue(s);
                }
                if (kv != null)
                {
                    string value = kv.GetDisplayValue(metaItem.Type).ToString();
                    r += value.Length + ":" + value;
                    kv = null;
                }
            }
            // Returns null when no field adds a value, and Equals then ignores the list entirely.
            return r;
        }

        #endregion

        #region Public


        /// <summary>Sets keyValueList.</summary>
        /// <remarks>
        /// Generates a string with all keys values for all fields in the group that are used for
        /// grouping
        /// </remarks>
        /// <param name="group">The group to create the value list from.</param>
        public void SetKeyValueList(WriteBackGroup group)
        {
            keyValueList = GenerateKeyValueList(group);
        }


        /// <summary>
        /// Like Equals, but ignores the repeater numbers so keys from different repeater levels can
        /// match. It throws if other is null.
        /// </summary>
        public bool CheckEqualsForSheetRep(WriteBackGroupKey other)
        {
            if (mDesignColumn != other.mDesignColumn)
            {
                return false;
            }
            if (mDesignRow != other.mDesignRow)
            {
                return false;
            }
            if (!mFactMapId.Equals(other.mFactMapId))
            {
                return false;
            }
            if (rowIndex != other.rowIndex)
            {
                return false;
            }
            if (colIndex != other.colIndex)
            {
                return false;
            }
            if (keyValueList != null && keyValueList != other.keyValueList)
            {

                return false;


            }
            return true;
        }
        #endregion
    }
}
