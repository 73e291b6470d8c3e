/*
 * Holds a list of ExcelRange objects and exposes it through IExcelAreas. Count and enumeration
 * read the list directly, and ContextObject returns that same list. ReleaseComObject drops the
 * reference, and after that GetEnumerator throws InvalidOperationException.
 */
using System.Collections.Generic;
using System.Collections;
using Weltador.Application.Br.ExcelInterface.Ooxml.Range;

namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
    public class ExcelAreas : IExcelAreas
    {
        List<ExcelRange> ooxmlRangeList = new List<ExcelRange>();

        /// <summary>
        /// Keeps the caller's list by reference, so changes the caller makes to it later show up in
        /// Count and in enumeration.
        /// </summary>
        public ExcelAreas( List<ExcelRange>  list)
        {
            this.ooxmlRangeList = list;

        }
        /// <summary>
        /// This will return the number of ranges
        /// </summary>
        public int Count
        {
            get
            { 
                return  ooxmlRangeList.Count;
            }
        }
        /// <summary>
        /// <see cref="IExcelAreas"/>
        /// </summary>
        public object ContextObject {
            get 
            {
                return ooxmlRangeList;
            }
        }

        /// <summary>
        /// Method to implement IEnumerable
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            if (ooxmlRangeList == null) {
                throw new System.InvalidOperationException();
            }
            return ooxmlRangeList.GetEnumerator();
        }
        /// <summary>
        /// <see cref="Interfaces.Base.IExcelBase.IsComObject()"/>
        /// </summary>
        public bool IsComObject()
        {
            return false;
        }
        /// <summary>
        /// <see cref="Interfaces.Base.IExcelBase.ReleaseComObject()"/>
        /// </summary>
        public int ReleaseComObject()
        {
            // No COM object sits behind this wrapper, so releasing only forgets the list and
            // reports 1.
            ooxmlRangeList = null;
            return 1;
        }
    }
}
