/*
 * Presents a list of conditional-formatting elements as an indexed, enumerable collection. The
 * indexer builds a fresh ExcelFormatCondition around the element at that position on each call.
 * Enumeration yields the raw ConditionalFormatting elements from the list instead.
 */
using DocumentFormat.OpenXml.Spreadsheet;
using System.Collections.Generic;
using System.Collections;


namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
    internal class ExcelFormatConditions : IExcelFormatConditions
    {
        private List<ConditionalFormatting> ooxmlObject;

        public ExcelFormatConditions( List<ConditionalFormatting> ooxmlObject )
        {
            this.ooxmlObject = ooxmlObject;
        }

        public int Count {
            get 
            {
                return ooxmlObject.Count;
            }
        }
        /// <summary>
        /// <see cref="IExcelBase.ContextObject"/>
        /// </summary>
        public object ContextObject {
            get 
            {
                return ooxmlObject;
            }
        }

        public void Delete()
        {
            // Detaches each element from its worksheet XML but leaves it in this list, so Count
            // and the indexer still reach the removed elements.
            foreach(ConditionalFormatting obj in ooxmlObject)
            {
                obj.Remove();
            }
        }
        public IExcelFormatCondition this[int key]
        {
            get{
                // The index is zero-based, and an out-of-range value throws
                // ArgumentOutOfRangeException from the list indexer.
                return new ExcelFormatCondition(ooxmlObject[key]);
            }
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
            ooxmlObject = null;
            return 1;
        }
        /// <summary>
        /// Method to implement IEnumerable
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            // After ReleaseComObject the list is null, and enumeration fails with
            // InvalidOperationException.
            if (ooxmlObject == null) 
            {
                throw new System.InvalidOperationException();
            }
            return ooxmlObject.GetEnumerator();
        }
    }
}
