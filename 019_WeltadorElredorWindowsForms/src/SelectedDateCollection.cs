using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Weltador.Elredor.Windows.Forms
{
	/// <summary>
	/// A collection that stores <see cref='System.DateTime'/> objects.
	/// </summary>
	public sealed class SelectedDateCollection : CollectionBase
	{
		internal delegate void OnChange();
		
		internal event OnChange ItemChanged;
		
		/// <summary>
		/// Initializes a new instance of <see cref='SelectedDateCollection'/>.
		/// </summary>
		public SelectedDateCollection()
			: base()
		{
			
		}

		/// <summary>
		/// Adds with the specified value to the 
		/// <see cref='SelectedDateCollection'/> .
		/// </summary>
		public int Add (DateTime validDate)
		{
          	
      	    // Duplicates are rejected by exact DateTime equality, time included, and return -1
      	    // instead of an index; no change is reported.
      	    if (Contains(validDate))
                return -1;
      	  
       		int index = InnerList.Add(validDate);
            this.FireItemChanged();
            return index;
		}

		/// <summary>
		/// Determines if a specified value is in the <see cref='SelectedDateCollection'/>.
		/// </summary>
		public bool Contains(DateTime validDate)
		{
			return InnerList.Contains(validDate);
		}
        /// <summary>
        /// Compare dates (Months,days,years) and decide whether it exist
        /// in selected dates
        /// </summary>
		public bool ContainsInShortDate(DateTime validDate)
		{          
            for (int i = 0; i < InnerList.Count; i++)
            {
                // Matches on the calendar day alone, using the current culture's short date
                // format, so 9:00 and 17:00 on the same day count as a match.
                if (((DateTime)InnerList[i]).ToShortDateString() == validDate.ToShortDateString())
                {
                    return true;
                }

            }
            return false;
		}

		/// <summary>
		/// Retrieves the index of a specified value in the 
		/// <see cref='SelectedDateCollection'/> .
		/// </summary>
		public int IndexOf(DateTime validDate)
		{
			return InnerList.IndexOf(validDate);
		}

		/// <summary>
		/// Inserts the specified value into 
		/// <see cref='SelectedDateCollection'/> at the specified 
		/// index.
		/// </summary>
		public void Insert(int index, DateTime value)
		{
            InnerList.Insert(index, value);
            this.FireItemChanged();
		}

		/// <summary>
		/// Removes the specified date from the
		/// <see cref='SelectedDateCollection'/> .
		/// </summary>
		public void Remove (DateTime value)
		{
			// ItemChanged fires even when the date was not present.
			InnerList.Remove(value);
			this.FireItemChanged();
		}

		/// <summary>
		/// Represents the entry at the specified index of the
		/// <see cref='SelectedDateCollection'/> .
		/// </summary>
		public DateTime this[int index]  
		{
			get { return ((DateTime)(InnerList[index])); }
			set 
			{ 
				// Duplicates and Sundays are not checked on assignment.
				InnerList[index] = value;
				this.FireItemChanged();
			}
		}

		public void CopyTo(DateTime[] array, int index)
		{
			InnerList.CopyTo(array, index);
		}

		internal void FireItemChanged()
		{
			if (this.ItemChanged != null)
				this.ItemChanged();
		}
	}
}
