using System;
using System.Collections;
using System.Windows.Forms;
using Weltador.Application.PlantDesign;

namespace Weltador.Application.PlantDesign.Migration
{
    /// <summary>
    /// This class is an implementation of the 'IComparer' interface.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        /// <summary>
        /// Specifies the column to be sorted
        /// </summary>
        private int col;
        /// <summary>
        /// Specifies the order in which to sort (i.e. 'Ascending').
        /// </summary>
        private SortOrder orderOfSort;
        /// <summary>
        /// Constructor.  Initializes various elements
        /// </summary>
        public ListViewColumnSorter()
        {
            // Initialize the column to '0'
            col = 0;

            // Initialize the sort order to 'ascending'
            orderOfSort = SortOrder.Ascending;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="col">The column</param>
        public ListViewColumnSorter(int col)
        {
            // Initialize the column
            this.col = col;

            // Initialize the sort order to 'ascending'
            orderOfSort = SortOrder.Ascending;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="col">The column</param>
        public ListViewColumnSorter(int col, System.Windows.Forms.SortOrder order)
        {
            // Initialize the column
            this.col = col;

            // Initialize the sort order
            orderOfSort = order;
        }

        /// <summary>
        /// This method is inherited from the IComparer interface. It compares the texts of the sorted column of the two objects passed.
        /// </summary>
        /// <param name="x">First object to be compared</param>
        /// <param name="y">Second object to be compared</param>
        /// <returns>The result of the comparison</returns>
        public int Compare(object x, object y)
        {
            // Both objects must be ListViewItems with a subitem at index col, or the cast or the
            // index throws. The comparison is culture-sensitive, so numbers sort as text, for
            // example "10" before "9".
            int compareResult = String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);

            // Calculate the Compare to Sort
            if (orderOfSort == SortOrder.Ascending)
            {
                // Ascending sort is selected, return normal result of compare operation
                return compareResult;
            }
            else if (orderOfSort == SortOrder.Descending)
            {
                // Descending sort is selected, return negative result of compare operation
                return (-compareResult);
            }
            else
            {
                // With SortOrder.None every pair compares equal, so the sort keeps no particular
                // order and the rows may not stay as they were.
                return 0;
            }
        }

        /// <summary>
        /// Changing this alone does not re-sort the list; the ListView has to be sorted again to
        /// apply it.
        /// </summary>
        public SortOrder Order
        {
            get { return orderOfSort; }
            set { orderOfSort = value; }
        }
    }
}
