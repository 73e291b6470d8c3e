/*
 * Keeps one process-wide store of copied DataGridView rows, keyed by GridType, so rows copied from
 * one grid can be fetched later by type. Callers reach it through GetInstance, which creates the
 * single instance on its first call.
 */
#region System Using
using System.Windows.Forms;
using System.Collections.Generic;
#endregion
namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls
{
    class DataGridViewController
    {
        private static DataGridViewController dataGridViewController;
        Dictionary<GridType, List<DataGridViewRow>> allCopiedRows = new Dictionary<GridType, List<DataGridViewRow>>();

        #region Construcors
        private DataGridViewController()
        {
        }
        #endregion

        #region Public Methods
        public static DataGridViewController GetInstance()
        {
            if (dataGridViewController == null)
            {
                dataGridViewController = new DataGridViewController();
            }

            return dataGridViewController;
        }

        /// <summary>
        /// Replaces any earlier list for the same type, so each type keeps only its latest copy.
        /// The list reference is stored as given.
        /// </summary>
        public void StoreCopiedRows(GridType type, List<DataGridViewRow> copiedRows)
        {
            if (allCopiedRows.ContainsKey(type))
            {
                allCopiedRows.Remove(type);
            }

            allCopiedRows.Add(type, copiedRows);
        }

        /// <summary>
        /// Returns null, not an empty list, when nothing was ever stored for that type.
        /// </summary>
        public List<DataGridViewRow> GetCopiedRows(GridType type)
        {
            if (allCopiedRows.ContainsKey(type))
            {
                return allCopiedRows[type];
            }
            return null;
        }
        #endregion
    }
}
