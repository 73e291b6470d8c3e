/*
 * Wraps a worksheet's SheetProperties element so the sheet tab colour can be set from the
 * interface's Color enumeration. Purple and Gray are written as RGB hex taken from System.Drawing
 * colours. None removes the TabColor, and with it the properties element if nothing else is left,
 * while any other value throws. ReleaseComObject only drops the wrapped reference.
 */
using System;
using System.Collections.Generic;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.ExcelInterface.Enumerations;

namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
    public class ExcelTab : IExcelTab
    {
        SheetProperties ooxmlObject;

        #region Ctor

        public ExcelTab(SheetProperties ooxmlObject)
        {
            this.ooxmlObject = ooxmlObject;
        }

        #endregion

        public Weltador.Application.Br.ExcelInterface.Enumerations.Color Color
        {
            set
            {
                // The TabColor is created before the switch, so for None a newly created one is
                // removed again at once.
                if (ooxmlObject.TabColor == null)
                {
                    ooxmlObject.TabColor = new TabColor();
                }
                
                switch (value)
                {
                    case Weltador.Application.Br.ExcelInterface.Enumerations.Color.Purple:
                        // Each channel is formatted as two upper-case hex digits, so Purple (128,
                        // 0, 128) gives "800080" and Gray gives "808080", six digits with no alpha
                        // byte.
                        string colorCodePurple = System.Drawing.Color.Purple.R.ToString("X2") +
                                             System.Drawing.Color.Purple.G.ToString("X2") +
                                             System.Drawing.Color.Purple.B.ToString("X2");
                        ooxmlObject.TabColor.Rgb = new HexBinaryValue(colorCodePurple);
                        break;
                    case Weltador.Application.Br.ExcelInterface.Enumerations.Color.Gray:
                        string colorCodeGray = System.Drawing.Color.Gray.R.ToString("X2") +
                                             System.Drawing.Color.Gray.G.ToString("X2") +
                                             System.Drawing.Color.Gray.B.ToString("X2");
                        ooxmlObject.TabColor.Rgb = new HexBinaryValue(colorCodeGray);
                        break;
                    case Weltador.Application.Br.ExcelInterface.Enumerations.Color.None:
                        if (ooxmlObject.TabColor != null)
                        {
                            ooxmlObject.RemoveChild<TabColor>(ooxmlObject.TabColor);
                        }
                        // When the tab colour was the only child, the empty SheetProperties is
                        // detached from its worksheet; the wrapper still holds the detached
                        // element afterwards.
                        if (!ooxmlObject.HasChildren)
                        {
                            ooxmlObject.Remove();
                        }
                        break;
                    default:
                        // Any colour other than Purple, Gray and None is rejected, after a
                        // TabColor may already have been added.
                        throw new Exception("Color  " + value.ToString() + " is not supported.");
                }
            }
        }
        #region IExcelBase Members

        public object ContextObject
        {
            get { return ooxmlObject; }

        }

        #endregion


        public bool IsComObject()
        {
            return false;
        }


        public int ReleaseComObject()
        {
            // After this the wrapped element is null, so setting Color again throws a
            // NullReferenceException.
            ooxmlObject = null;
            return 1;
        }
    }
}
