/*
 * Wraps one Excel chart series and passes its formula, chart type and deletion through to the
 * interop Series object. EnumUtil translates chart type values in both directions, so callers only
 * ever see the interface's XlChartType. Each interop call is guarded so that a COMException
 * surfaces as ExcelException. ContextObject exposes the underlying Series for code that needs raw
 * interop access.
 */
using Weltador.Application.Br.ExcelInterface.Enumerations;
using Weltador.Application.Br.ExcelInterface.Structs;
using VSTOApps = Microsoft.Office.Interop.Excel;
using Weltador.Application.Br.ExcelInterface.Vsto.Enumerations;

namespace Weltador.Application.Br.ExcelInterface.Vsto
{
    public class ExcelSeries : IExcelSeries
    {
        private VSTOApps.Series vstoObject;

        public ExcelSeries(VSTOApps.Series vstoObject)
        {
            try
            {
                this.vstoObject = vstoObject;
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                throw new ExcelException(ex);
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
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    throw new ExcelException(ex);
                }
            }
        }

        /// <summary>
        /// Reads and writes the series formula string held by Excel, passing the text through
        /// unchanged in either direction.
        /// </summary>
        public string Formula
        {
            get
            {
                try
                {
                    return vstoObject.Formula;
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    throw new ExcelException(ex);
                }
            }
            set
            {
                try
                {
                    vstoObject.Formula = value;
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    throw new ExcelException(ex);
                }
            }
        }

        /// <summary>
        /// The getter converts the interop chart type to the interface enum with
        /// ToInterfaceXlChartType, and the setter converts back with ToVstoXlChartType before
        /// assigning, so each side keeps its own enum type.
        /// </summary>
        public XlChartType ChartType
        {
            get
            {
                try
                {
                    return EnumUtil.ToInterfaceXlChartType(vstoObject.ChartType);
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    throw new ExcelException(ex);
                }
            }
            set
            {
                try
                {
                    vstoObject.ChartType = EnumUtil.ToVstoXlChartType(value);
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    throw new ExcelException(ex);
                }
            }
        }

        /// <summary>
        /// Removes the series from its chart in Excel; this wrapper still holds the reference
        /// afterwards.
        /// </summary>
        public void Delete()
        {
            try
            {
                vstoObject.Delete();
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                throw new ExcelException(ex);
            }
        }

        public bool IsComObject()
        {
            try
            {
                return ExcelUtilVsto.IsComObject(vstoObject);
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                throw new ExcelException(ex);
            }
        }

        /// <summary>
        /// Delegates to ExcelUtilVsto with the wrapped Series and returns its integer result
        /// unchanged.
        /// </summary>
        public int ReleaseComObject()
        {
            try
            {
                return ExcelUtilVsto.ReleaseComObject(vstoObject);
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                throw new ExcelException(ex);
            }
        }

        /// <summary>
        /// Writes the text from the ChartSeries value's ToString as the series formula, which is
        /// the same property the Formula setter assigns.
        /// </summary>
        public void SetChartFormula(ChartSeries series)
        {
            vstoObject.Formula = series.ToString();
        }
    }
}
