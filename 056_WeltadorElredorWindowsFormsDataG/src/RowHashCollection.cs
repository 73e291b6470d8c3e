using System;
using System.Collections;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    /// <summary>
    /// Pairs the data source records with the grid rows bound to them. Looked up by record, or by
    /// position through indexs, the grid rows in data source order.
    /// </summary>
    internal class RowHashCollection
    {
        private Hashtable rowsBySource = new Hashtable();
        /// <summary>
        /// The bound grid rows in the order of their records in the data source.
        /// </summary>
        internal ArrayList indexs = new ArrayList();

        /// <summary>
        /// The grid row bound to the record, or null.
        /// </summary>
        public ElredorDataGridRow this[object source]
        {
            get { return source == null ? null : (ElredorDataGridRow)rowsBySource[source]; }
        }

        /// <summary>
        /// The grid row at the data source position, or null.
        /// </summary>
        public ElredorDataGridRow this[int index]
        {
            get { return index > -1 && index < indexs.Count ? (ElredorDataGridRow)indexs[index] : null; }
        }

        public int Count
        {
            get { return indexs.Count; }
        }

        public bool ContainsKey(object source)
        {
            return source != null && rowsBySource.ContainsKey(source);
        }

        /// <summary>
        /// Adds a bound row at the end; rows with no record are not kept.
        /// </summary>
        public void Add(ElredorDataGridRow row)
        {
            Insert(indexs.Count, row);
        }

        /// <summary>
        /// Adds a bound row at the data source position.
        /// </summary>
        public void Insert(int index, ElredorDataGridRow row)
        {
            if (row == null || row.rowSource == null)
                return;
            Remove(row);
            rowsBySource[row.rowSource] = row;
            indexs.Insert(Math.Min(Math.Max(index, 0), indexs.Count), row);
        }

        public void Remove(ElredorDataGridRow row)
        {
            if (row == null)
                return;
            if (row.rowSource != null && rowsBySource[row.rowSource] == row)
                rowsBySource.Remove(row.rowSource);
            indexs.Remove(row);
        }

        public void Clear()
        {
            rowsBySource.Clear();
            indexs.Clear();
        }
    }
}
