/*
 * Wraps one conditional-formatting block of a worksheet and turns the cells it applies to into an
 * ExcelRange. ContextObject returns the wrapped XML element, and ReleaseComObject only drops the
 * reference.
 */
using DocumentFormat.OpenXml.Spreadsheet;


namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
    internal class ExcelFormatCondition : IExcelFormatCondition
    {
        private ConditionalFormatting ooxmlObject;

        public ExcelFormatCondition( ConditionalFormatting ooxmlObject )
        {
            this.ooxmlObject = ooxmlObject;
        }

        public IExcelRange AppliesTo {
            get 
            {
                // The sqref text lists areas separated by spaces. For example, "A1:B2 D4" splits
                // into "A1:B2" and "D4"; each gets its own holder on the parent worksheet, and the
                // results are combined into one multi-area ExcelRange.
                if(ooxmlObject.SequenceOfReferences.InnerText.Contains(" "))
                {
                    System.Collections.Generic.List<ExcelRange> rangeList = new System.Collections.Generic.List<ExcelRange>();
                    string[] refeences = ooxmlObject.SequenceOfReferences.InnerText.Split(new string[] { " " }, System.StringSplitOptions.None);
                    foreach(string reference in refeences)
                    {
                        Range.ExcelRangeOoxmlHolder ooxmlHolder = new Range.ExcelRangeOoxmlHolder(reference, (ooxmlObject.Parent as Worksheet));
                        rangeList.Add(new ExcelRange(ooxmlHolder));
                    }
                    return new ExcelRange(rangeList);
                }
                else
                {
                    // A single area such as "C3:C10" skips the list and becomes one plain range.
                    Range.ExcelRangeOoxmlHolder ooxmlHolder = new Range.ExcelRangeOoxmlHolder(ooxmlObject.SequenceOfReferences.InnerText, (ooxmlObject.Parent as Worksheet));
                    return new ExcelRange(ooxmlHolder); 
                }
                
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
            // Releasing forgets the element, after which AppliesTo and ContextObject no longer
            // reach it.
            ooxmlObject = null;
            return 1;
        }
    }
}
