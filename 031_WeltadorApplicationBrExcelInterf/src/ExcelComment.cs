/*
 * Wraps a single Excel cell comment behind IExcelComment. Each member forwards to the held interop
 * Comment and rethrows COMException as ExcelException. Shape gives access to the comment's drawing
 * shape through an ExcelShape wrapper.
 */
namespace Weltador.Application.Br.ExcelInterface.Vsto
{
    public class ExcelComment : IExcelComment
    {
        /// <summary>
        /// Assigned once by the constructor; ContextObject returns this same reference for callers
        /// that need the raw interop object.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Comment vstoObject = null;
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
        public ExcelComment(Microsoft.Office.Interop.Excel.Comment comment)
        {
            try
            {
                vstoObject = comment;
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

        /// <summary>
        /// A new ExcelShape is built on every read, so comparing two results by reference does not
        /// show whether they wrap the same shape.
        /// </summary>
        public IExcelShape Shape
        {
            get
            {
                try
                {
                    return new ExcelShape(vstoObject.Shape);
                }
                catch (System.Runtime.InteropServices.COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

    }
}
