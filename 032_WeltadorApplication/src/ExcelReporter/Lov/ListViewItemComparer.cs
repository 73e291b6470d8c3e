/*
 * Orders two ListView rows by the text of one sub-item. The texts are compared as dates when both
 * parse as DateTime, and otherwise as case-insensitive strings. The result is then kept, negated
 * or replaced by zero depending on Order. The dialog sets SortColumn and Order, then calls Sort.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Weltador.Application.ExcelReporter.Lov
{
    internal class ListViewItemComparer : IComparer
    {
        private int columnToSort;
        private SortOrder orderOfSort;
        private CaseInsensitiveComparer objectCompare;

        public ListViewItemComparer()
        {
            columnToSort = 0;
            // With Order None every comparison returns 0, so nothing is reordered until a caller
            // sets a direction.
            orderOfSort = SortOrder.None;
            objectCompare = new CaseInsensitiveComparer();
        }

        public int Compare(object x, object y)
        {
            int compareResult;
            ListViewItem listviewX, listviewY;

            listviewX = (ListViewItem)x;
            listviewY = (ListViewItem)y;

            // Only x's sub-item count is checked. A column past x's sub-items makes the rows
            // compare equal.
            if (columnToSort >= listviewX.SubItems.Count)
                return 0;

            DateTime dateTimeX;
            // Date comparison needs both texts to parse under DateTime.TryParse's culture rules.
            // If only x parses, for example "1/2/2021" against "abc", it falls back to string
            // order. Non-date text is ordered as text, so "10" sorts before "9".
            if (DateTime.TryParse(listviewX.SubItems[columnToSort].Text, out dateTimeX))
            {
                DateTime dateTimeY;
                if (DateTime.TryParse(listviewY.SubItems[columnToSort].Text, out dateTimeY))
                {
                    compareResult = DateTime.Compare(dateTimeX, dateTimeY);
                }
                else
                    compareResult = objectCompare.Compare(listviewX.SubItems[columnToSort].Text,
                        listviewY.SubItems[columnToSort].Text);
            }
            else
                compareResult = objectCompare.Compare(listviewX.SubItems[columnToSort].Text,
                    listviewY.SubItems[columnToSort].Text);


            if (orderOfSort == SortOrder.Ascending)
            {
                return compareResult;
            }
            else if (orderOfSort == SortOrder.Descending)
            {
                // Negating the base result reverses the order without a second comparison path.
                return (-compareResult);
            }
            else
            {
                return 0;

            }
        }

        public int SortColumn
        {
            set { columnToSort = value; }
            get { return columnToSort; }
        }

        public SortOrder Order
        {
            set { orderOfSort = value; }
            get { return orderOfSort; }
        }
    }
}
