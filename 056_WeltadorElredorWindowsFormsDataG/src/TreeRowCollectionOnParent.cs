/*
 * Indexes rows by the text of their cell at parentIndex, mapping each text to an ArrayList of the
 * rows that share it, so the rows under one parent key can be fetched together. parentIndex must
 * be set to a valid cell index before Add or Remove is called.
 */
using System.Collections;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    internal class TreeRowCollectionOnParent
    {
        internal int parentIndex = -1;
        Hashtable rows = new Hashtable();

        public TreeRowCollectionOnParent()
        {
        }    

        public void Add(ElredorDataGridRow row)
        {
            string key = row.cells[parentIndex].Text;
            // The as cast yields null for a key not yet present, which triggers creation of the
            // list.
            ArrayList list = this.rows[key] as ArrayList;

            if (list == null)
            {
                list = new ArrayList();
                this.rows.Add(key, list);
            }

            list.Add(row);
        }

        public void Remove(ElredorDataGridRow row)
        {
            string key = row.cells[parentIndex].Text;
            ArrayList list = this.rows[key] as ArrayList;
            if (list != null)
            {                
                // A key holding a single row is removed entirely, so GetRows returns an empty list
                // for it afterwards.
                if (list.Count == 1)
                    this.rows.Remove(key);
                else
                    list.Remove(row);
            }
        }

        public void Clear()
        {
            this.rows.Clear();
        }

        /// <summary>
        /// A missing key gives a new empty list rather than null. Rows added to that list are not
        /// stored in the index.
        /// </summary>
        public ArrayList GetRows(string key)
        {
            ArrayList list = this.rows[key] as ArrayList;
            if (list == null)
                list = new ArrayList();
            return list;
        }
    }
}
