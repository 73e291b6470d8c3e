/*
 * Wraps one Excel pivot table behind IExcelPivotTable. Its name, source data, cache index and
 * refresh call forward to the interop PivotTable, and TableRange2 is wrapped in a new ExcelRange
 * on each read. Each interop call rethrows COMException as ExcelException. SourceData and
 * CacheIndex decide what the table draws from, while RefreshTable asks Excel to rebuild the table
 * from that source.
 */
namespace Weltador.Application.Br.ExcelInterface.Vsto
{
    public class ExcelPivotTable : IExcelPivotTable
    {

        /// <summary>
        /// Set once by the constructor; every member forwards to it.
        /// </summary>
        private Microsoft.Office.Interop.Excel.PivotTable vstoObject = null;

        public ExcelPivotTable(Microsoft.Office.Interop.Excel.PivotTable chart)
        {
            try
            {
                vstoObject = chart;
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }

        public object ContextObject
        {
            get
            {
                try
                {
                    return vstoObject;
                }
                catch (System.Runtime.InteropServices.COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }
        public bool IsComObject()
        {
            try
            {
                return ExcelUtilVsto.IsComObject(vstoObject);
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }
        public int ReleaseComObject()
        {
            try
            {
                return ExcelUtilVsto.ReleaseComObject(vstoObject);
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }

 
        /// <summary>
        /// Calls the interop RefreshTable and discards the bool it returns.
        /// </summary>
        public void RefreshTable()
        {
            try
            {
                vstoObject.RefreshTable();
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }


        /// <summary>
        /// Assigns sourceData to the interop SourceData exactly as the SourceData setter does.
        /// </summary>
        public void SetSourceData(string sourceData, string sheetName)
        {
            try
            {
                vstoObject.SourceData = sourceData;
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }

        /// <summary>
        /// Assigning here changes what the table draws its data from. The text is not checked
        /// before it reaches Excel.
        /// </summary>
        public string SourceData
        {
            get
            {
                try
                {
                    return vstoObject.SourceData;
                }
                catch (System.Runtime.InteropServices.COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
            set
            {
                try
                {
                    vstoObject.SourceData = value;
                }
                catch (System.Runtime.InteropServices.COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

        public string Name
        {
            get
            {
                try
                {
                    return vstoObject.Name;
                }
                catch (System.Runtime.InteropServices.COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

        /// <summary>
        /// TableRange2 covers the whole table including page fields, unlike TableRange1; a new
        /// ExcelRange wraps it on each read.
        /// </summary>
        public IExcelRange TableRange2
        {
            get
            {
                try
                {
                    return new ExcelRange(vstoObject.TableRange2);
                }
                catch (System.Runtime.InteropServices.COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

        /// <summary>
        /// Index of the pivot cache the table uses. Assigning another table's value makes this
        /// table share that cache.
        /// </summary>
        public int CacheIndex
        {
            get
            {
                try
                {
                    return vstoObject.CacheIndex;
                }
                catch (System.Runtime.InteropServices.COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
            set
            {
                try
                {
                    vstoObject.CacheIndex = value;
                }
                catch (System.Runtime.InteropServices.COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }
    }
}
