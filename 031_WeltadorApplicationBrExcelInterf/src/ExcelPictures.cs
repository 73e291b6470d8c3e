/*
 * Wraps an Excel Pictures collection behind IExcelPictures, with read-only access to its count and
 * visibility. Each member forwards to the interop collection and rethrows COMException as
 * ExcelException. ContextObject exposes the raw collection for operations this wrapper does not
 * offer.
 */
namespace Weltador.Application.Br.ExcelInterface.Vsto
{
    public class ExcelPictures : IExcelPictures
    {
        private Microsoft.Office.Interop.Excel.Pictures vstoObject = null;


        public ExcelPictures(Microsoft.Office.Interop.Excel.Pictures vstoPictures)
        {
            try
            {
                vstoObject = vstoPictures;
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }

        /// <summary>
        /// Nothing is cached, so each read is a fresh COM call that reports the number of pictures
        /// at that moment.
        /// </summary>
        public int Count
        {
            get
            {
                try
                {
                    return vstoObject.Count;
                }
                catch (System.Runtime.InteropServices.COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

    

        /// <summary>
        /// Only a getter is offered, so visibility cannot be changed through this interface.
        /// </summary>
        public bool Visible
        {
            get
            {
                try
                {
                   return vstoObject.Visible;
                }
                catch (System.Runtime.InteropServices.COMException comEx)
                {
                    throw new ExcelException(comEx);
                }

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
    }
}
