/*
 * Wraps an Excel interop Borders object behind IExcelBorders and keeps the interop object in one
 * field that every member uses. ColorIndex and LineStyle translate between the interface's
 * enumerations and the interop values through EnumUtil in both directions, so callers never handle
 * interop types for those settings. Each member that works with COM catches COMException and
 * rethrows it as ExcelException. ContextObject exposes the raw interop object, and IsComObject and
 * ReleaseComObject forward it to ExcelUtilVsto.
 */
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;
using Weltador.Application.Br.ExcelInterface.Enumerations;
using Weltador.Application.Br.ExcelInterface.Vsto.Enumerations;

namespace Weltador.Application.Br.ExcelInterface.Vsto
{
    public class ExcelBorders : IExcelBorders
    {
        /// <summary>
        /// Set once by the constructor; ContextObject returns it and ReleaseComObject passes it on.
        /// </summary>
        private Excel.Borders vstoObject;

        public ExcelBorders(Excel.Borders vstoBorders)
        {
            try
            {
                this.vstoObject = vstoBorders;

            }
            catch (COMException cex)
            {
                throw new ExcelException(cex);
            }
        }
        public XlColorIndex ColorIndex
        {
            get
            {
                try
                {
                    // Reads the interop color index and maps it to the interface enum; a COM
                    // failure during the read surfaces as ExcelException.
                    return EnumUtil.ToInterfaceXlColorIndex(vstoObject.ColorIndex);
                }
                catch (COMException cex)
                {
                    throw new ExcelException(cex);
                }
            }

            set
            {
                try
                {
                    vstoObject.ColorIndex = EnumUtil.ToVstoXlColorIndex(value);
                }
                catch (COMException cex)
                {
                    throw new ExcelException(cex);
                }
            }
        }

        public XlLineStyle LineStyle
        {
            get
            {
                try
                {
                    return EnumUtil.ToInterfaceXlLineStyle(vstoObject.LineStyle);
                }
                catch (COMException cex)
                {
                    throw new ExcelException(cex);
                }
            }

            set
            {
                try
                {
                    // Converts the interface value to the interop line style before assigning it,
                    // the reverse of the getter's mapping.
                    vstoObject.LineStyle = EnumUtil.ToVstoXlLineStyle(value);
                }
                catch (COMException cex)
                {
                    throw new ExcelException(cex);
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
                catch (COMException cex)
                {
                    throw new ExcelException(cex);
                }
            }
        }

        public bool IsComObject()
        {
            try
            {
                return ExcelUtilVsto.IsComObject(vstoObject);
            }
            catch (COMException cex)
            {
                throw new ExcelException(cex);
            }
        }

        public int ReleaseComObject()
        {
            try
            {
                // Returns whatever count ExcelUtilVsto reports for the held object; the field
                // keeps its reference afterwards.
                return ExcelUtilVsto.ReleaseComObject(vstoObject);
            }
            catch (COMException cex)
            {
                throw new ExcelException(cex);
            }
        }
    }
}
