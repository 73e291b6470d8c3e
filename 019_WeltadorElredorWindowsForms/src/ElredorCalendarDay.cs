/*
 * Holds the values for one calendar day cell, with its date, day number, week, month, year,
 * weekday and an integer flags value, and turns the weekday into a localized name. Each
 * constructor sets only one field and leaves the rest at their initial values. The caller fills in
 * the remaining values through the setters.
 */
using System;
using Weltador.Elredor.Windows.Forms.CommonControls.Properties;

namespace Weltador.Elredor.Windows.Forms
{
    internal class ElredorCalendarDay 
    {
        int dayInMonth;
        /// <summary>
        /// Initialized to the current time when the object is built; only the DateTime constructor
        /// replaces it.
        /// </summary>
        DateTime dateInMonth = System.DateTime.Now;
        /// <summary>
        /// Week, month and year start at 1 rather than 0, and dayInMonth starts at 0 until it is
        /// set.
        /// </summary>
        int weekInYear = 1;
        /// <summary>
        /// Until set, this is the enum default, which is DayOfWeek.Sunday.
        /// </summary>
        DayOfWeek dayOfWeek;
        int monthNumber = 1;
        int yearNumber = 1;
        int flags;

        /// <summary>
        /// Only the day number is taken here; every other field keeps its initial value.
        /// </summary>
        public ElredorCalendarDay(int dayInMonth)
        {
            this.dayInMonth  = dayInMonth;
        }
        
        public ElredorCalendarDay(System.DateTime dateInMonth)
        {
            this.dateInMonth = dateInMonth;
        }
        
        /// <summary>
        /// Used for weekday header entries, where only the weekday matters.
        /// </summary>
        public ElredorCalendarDay(DayOfWeek dayOfWeek) 
        {
            this.dayOfWeek  = dayOfWeek;
        }

        public int DayInMonth 
        {
            get 
            {
                return dayInMonth;
            }
            set 
            {
                dayInMonth = value;
            }
        }
    
        public DateTime DateInMonth 
        {
            get 
            {
                return dateInMonth;
            }
            set 
            {
                dateInMonth = value;
            }
        }

        public int WeekInYear 
        {
            get 
            {
                return weekInYear;
            }
            set 
            {
                weekInYear = value;
            }
        }

        public DayOfWeek DayOfWeek 
        {
            get 
            {
                return dayOfWeek;
            }
            set 
            {
                dayOfWeek = value;
            }
        }

        /// <summary>
        /// Computed on every read from the resource strings; nothing is cached.
        /// </summary>
        public string TranslatedDayOfWeek 
        {
            get 
            {
                return GetTranslatedDayOfWeek(dayOfWeek);
            }
        }

        public int MonthNumber 
        {
            get 
            {
                return monthNumber;
            }
            set 
            {
                monthNumber = value;
            }
        }

        public int YearNumber 
        {
            get 
            {
                return yearNumber;
            }
            set 
            {
                yearNumber = value;
            }
        }

        public int Flags 
        {
            get 
            {
                return flags;
            }
            set 
            {
                flags = value;
            }
        }
     
        #region Internal Methods

        /// <summary>
        /// Maps each of the seven DayOfWeek values to its resource string.
        /// </summary>
        private string GetTranslatedDayOfWeek(DayOfWeek dvValue)
        {
            // Returned unchanged for a value outside the seven defined weekdays, for example
            // (DayOfWeek)9.
            string dayValue = "";
            switch(dvValue)
            {
                case DayOfWeek.Monday:
                    dayValue =  Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.WeekdayMonday;
                    break;
                case DayOfWeek.Tuesday:
                    dayValue =  Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.WeekdayTuesday;
                    break;
                case DayOfWeek.Wednesday:
                    dayValue =  Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.WeekdayWednesday;
                    break;
                case DayOfWeek.Thursday:
                    dayValue =  Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.WeekdayThursday;
                    break;
                case DayOfWeek.Friday:
                    dayValue =  Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.WeekdayFriday;
                    break;
                case DayOfWeek.Saturday:
                    dayValue =  Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.WeekdaySaturday;
                    break;
                case DayOfWeek.Sunday:
                    dayValue =  Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.WeekdaySunday;
                    break;

            }//switch(dvValue)
            return dayValue;
        }
        #endregion Internal Methods
    }
}
