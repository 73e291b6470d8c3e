/*
 * Extension helpers that find GridView columns and row cells by a column's SortExpression rather
 * than by its position.
 */
using System;
using System.Web.UI.WebControls;

namespace Weltador.Cloud.Utils
{
    public static class WebControlsExt
    {
        /// <summary>
        /// Matching is case-sensitive and takes the first column whose SortExpression equals the
        /// name; -1 means no column matched.
        /// </summary>
        public static int GetColumnIndex(this GridView gridView, string columnName)
        {
            for (int i = 0; i < gridView.Columns.Count; i++)
            {
                if (gridView.Columns[i].SortExpression.Equals(columnName))
                {
                    return i;
                }
            }
            return -1;
        }

        public static TableCell GetCell(this GridViewRow row, string columnName)
        {
            // The row's naming container is taken to be its GridView, which supplies the column
            // list.
            GridView gridView = (GridView)(row.NamingContainer);
            int colIndex = GetColumnIndex(gridView, columnName);
            if (colIndex < 0) return null;
            return row.Cells[colIndex];
        }

        public static void SetColumnText(this GridViewRow row, string columnName, string value)
        {
            GridView gridView = (GridView)(row.NamingContainer);
            int colIndex = GetColumnIndex(gridView, columnName);
            // Expects the column to exist, since the index goes straight to Cells without the
            // negative check that GetCell makes.
            row.Cells[colIndex].Text = value;
        }
    }
}
