/*
 * Extends the standard list-change event data with the data row involved and a flag that marks a
 * reset caused by sorting. The flag stays false unless the five-argument constructor sets it.
 */
using System.ComponentModel;

namespace Weltador.Elredor.Data
{
    public class ElredorListChangedEventArgs : ListChangedEventArgs
    {
        #region Private attributes
        private ElredorDataRow row;
        private bool resetCausedBySort;
        #endregion

        #region Constructors
        public ElredorListChangedEventArgs(ListChangedType type, int newIndex, ElredorDataRow row)
            : base(type, newIndex)
        {
            this.row = row;
        }

        public ElredorListChangedEventArgs(ListChangedType type, int newIndex, int oldIndex, ElredorDataRow row)
            : base(type, newIndex, oldIndex)
        {
            this.row = row;
        }

        public ElredorListChangedEventArgs(ListChangedType type, int newIndex, int oldIndex, ElredorDataRow row, bool resetCausedBySort)
            : base(type, newIndex, oldIndex)
        {
            this.row = row;
            this.resetCausedBySort = resetCausedBySort;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Stored as given, with no null check.
        /// </summary>
        public ElredorDataRow Row
        {
            get { return row; }
        }

        /// <summary>
        /// Set only through the five-argument constructor.
        /// </summary>
        public bool ResetCausedBySort
        {
            get { return resetCausedBySort; }
        }
        #endregion
    }
}
