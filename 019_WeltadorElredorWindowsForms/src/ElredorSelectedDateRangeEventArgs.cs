/*
 * Extends DateRangeEventArgs with flags saying whether the start or the end of the range changed.
 * Only the four-argument constructor sets them; the other constructors leave both false.
 */
using System;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms
{
    public  class ElredorSelectedDateRangeEventArgs : DateRangeEventArgs
    {
        private bool startHasChanged ;
        private bool endHasChanged;
        public ElredorSelectedDateRangeEventArgs(DateTime startDate, DateTime endDate, bool startHasChanged, bool endHasChanged)
            : base(startDate, endDate)
        {
            this.startHasChanged = startHasChanged;
            this.endHasChanged = endHasChanged;
        }

        public ElredorSelectedDateRangeEventArgs(DateTime startDate, DateTime endDate)
            : base(startDate, endDate)
        { 
        }

        /// <summary>
        /// Uses the first date for both start and end, so an empty collection fails on dates[0].
        /// </summary>
        public ElredorSelectedDateRangeEventArgs(SelectedDateCollection dates)
            : base(dates[0],dates[0])
        { 
        }

        
        public bool StartHasChanged
        {
            get { return startHasChanged; }
        }

        public bool EndHasChanged
        {
            get { return endHasChanged; }
        }
    }
}
