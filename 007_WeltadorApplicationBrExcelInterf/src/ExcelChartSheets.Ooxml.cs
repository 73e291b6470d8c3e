/*
 * Wraps a sequence of chart wrappers as a chart-sheet collection: enumeration and ContextObject
 * both hand back the wrapped sequence itself, and no COM object is involved.
 */
using System.Collections;
using System.Collections.Generic;
using DocumentFormat.OpenXml;

namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
    class ExcelChartSheets:IExcelChartSheets
    {
        IEnumerable<IExcelChart> ooxmlObject;
        
        public ExcelChartSheets(IEnumerable<IExcelChart> ooxmlObject)
        {
            this.ooxmlObject = ooxmlObject;
        }

        #region IExcelBase Members

        public object ContextObject
        {
            get { return this.ooxmlObject; }
        }

        #endregion

         public IEnumerator GetEnumerator()
        {
            return ooxmlObject.GetEnumerator();
        }


         public bool IsComObject()
         {
             return false;
         }

         /// <summary>
         /// Nothing is released; the sequence stays referenced and the method returns 1.
         /// </summary>
         public int ReleaseComObject()
         {
             return 1;
         }


     }
}//close namespace
