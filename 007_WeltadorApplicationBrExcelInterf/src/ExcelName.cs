/*
 * Wraps one defined name and reads its reference text in several forms. RefersToRange resolves the
 * text into cells by matching a sheet-name prefix against the workbook's Sheets and splitting
 * comma-separated areas. The RefersTo properties return the stored text unchanged. Scope is held
 * in LocalSheetId, a zero-based position in the Sheets list, which LocalSheetName converts to and
 * from a sheet name. Most accessors wrap any failure in ExcelException.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System.Collections.Generic;
using System.Linq;


namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
    public class ExcelName : IExcelName
    {
        private DefinedName ooxmlObject;

        public ExcelName( DefinedName openXmlObject )
        {
            this.ooxmlObject = openXmlObject;
        }
        /// <summary>
        /// Method to extract the worksheet name and cell address from the defined name
        /// fra instance; "'Sheet1'!$A$1"
        /// </summary>
        private void ExtractParts( string reference, out Worksheet worksheet, out string cellAddress ) 
	    {
 		    // Starts with no sheet and an empty address, which is what the caller gets when no
 		    // sheet name matches.
 		    worksheet = null;
            cellAddress = string.Empty;

            // Assumes the name sits in DefinedNames directly under the Workbook element, and reads
            // the sheet list from there.
            Workbook workbook = (ooxmlObject.Parent.Parent as Workbook);
            Sheets sheets = workbook.Sheets;
            foreach (Sheet sheet in sheets)
            {
                // Quotes the candidate name only when the reference itself begins with a quote, so
                // both 'Sheet1'!$A$1 and Sheet1!$A$1 match a sheet named Sheet1. Including the "!"
                // in the prefix keeps Sheet1 from matching a reference to Sheet10.
                string name = reference.StartsWith("'")?"'"+sheet.Name.Value+"'":sheet.Name.Value;
                string expectedValue = name+"!";
                if (reference.StartsWith(expectedValue))
                {
                    // The Sheet element holds only a relationship id, so the worksheet XML is
                    // loaded through the workbook part. For 'Sheet1'!$A$1 the address becomes A1,
                    // because every copy of the prefix and every $ is removed.
                    worksheet = ((WorksheetPart)workbook.WorkbookPart.GetPartById(sheet.Id)).Worksheet;
                    cellAddress = reference.Replace(expectedValue, "").Replace("$","");
                    break;
                }
            }

	    }
        /// <summary>
        /// <see cref="IExcelName.RefersToRange"/>
        /// </summary>
        public IExcelRange RefersToRange {
            get 
            {
                try
                {
                    Range.ExcelRangeOoxmlHolder ooxmlHolder = null;
                    Worksheet worksheet = null;
                    string cell = string.Empty;
                    ExtractParts(ooxmlObject.Text, out worksheet, out cell);

                    // For a multi-area name such as Sheet1!$A$1,Sheet1!$C$3, ExtractParts has
                    // already stripped both prefixes and left A1,C3. Each area then becomes a
                    // holder on the same worksheet, and the parts are joined into one ExcelRange.
                    if (cell.Contains(","))
                    {
                        System.Collections.Generic.List<string> refernces = cell.Split(new string[] { "," }, System.StringSplitOptions.None).ToList<string>();

                        System.Collections.Generic.List<ExcelRange> rangeList = new System.Collections.Generic.List<ExcelRange>();
                        foreach (string reference in refernces)
                        {
                            ooxmlHolder = new Range.ExcelRangeOoxmlHolder(reference, worksheet);
                            rangeList.Add(new ExcelRange(ooxmlHolder));
                        }
                        return new ExcelRange(rangeList);
                    }
                    // With no sheet match, the holder receives a null worksheet and an empty
                    // address.
                    ooxmlHolder = new Range.ExcelRangeOoxmlHolder(cell, worksheet);
                    return new ExcelRange(ooxmlHolder);

                }
                catch(System.Exception exception)
                {
                    throw new ExcelException(exception);
                }
            }
        }

        /// <summary>
        /// <see cref="IExcelName.RefersToLocal"/>
        /// </summary>
        public object RefersToLocal
        {
            get
            {
                try
                {
                    // Returns the stored text as it is. RefersTo and RefersToR1C1Local return this
                    // same text, with no R1C1 conversion.
                    return ooxmlObject.Text;
                }
                catch (System.Exception exception)
                {
                    throw new ExcelException(exception);
                }
            }
            set
            {
                try
                {
                    string text = value as string;
                    // Drops one leading "=", so "=Sheet1!$A$1" is stored as Sheet1!$A$1. A value
                    // that is not a string becomes null and ends in ExcelException.
                    ooxmlObject.Text = text.StartsWith("=") ? text.Substring(1) : text;
                }
                catch (System.Exception exception)
                {
                    throw new ExcelException(exception);
                }
            }
        }
        /// <summary>
        /// <see cref="IExcelName.ContextObject"/>
        /// </summary>
        public object ContextObject {
            get 
            {
                try
                {
                    return ooxmlObject;
                }
                catch (System.Exception exception)
                {
                    throw new ExcelException(exception);
                }
            }
        }
        /// <summary>
        /// <see cref="IExcelName.Name"/>
        /// </summary>
        public string Name {
            get 
            {
                try
                {
                    return ooxmlObject.Name;
                }
                catch (System.Exception exception)
                {
                    throw new ExcelException(exception);
                }
            }
           
        }
         /// <summary>
        /// <see cref="IExcelName.RefersToR1C1Local"/>
        /// </summary>
        public object RefersToR1C1Local {
            get 
            {
                try
                {
                    return ooxmlObject.Text;
                }
                catch (System.Exception exception)
                {
                    throw new ExcelException(exception);
                }
            }
        }

        public object RefersTo {
            get 
            {
                try
                {
                    return ooxmlObject.Text;
                }
                catch (System.Exception exception)
                {
                    throw new ExcelException(exception);
                }
            }
        }

        /// <summary>
        /// <see cref="IExcelName.IsWorkSheetScope"/>
        /// </summary>
        public bool IsWorkSheetScope {
            get 
            {
                // A present LocalSheetId, even 0, means the name is scoped to a sheet; an absent
                // one means workbook scope.
                return ooxmlObject.LocalSheetId != null;
            }
        }
        /// <summary>
        /// <see cref="IExcelName.LocalSheetName"/>
        /// </summary>
        public string LocalSheetName {
            get 
            {
                if(ooxmlObject.LocalSheetId == null)
                    return string.Empty;

                // LocalSheetId is the position among the Sheets children, not the sheet's SheetId.
                // With sheets Summary and Data, an id of 1 returns Data.
                int index = (int)ooxmlObject.LocalSheetId.Value;
                return (((ooxmlObject.Parent.Parent as Workbook).Sheets).ElementAt(index) as Sheet).Name;
            }
            set 
            {
                List<OpenXmlElement> sheets = (((ooxmlObject.Parent.Parent as Workbook).Sheets).ToList<OpenXmlElement>());
                // Stores the zero-based position of the first sheet whose name equals the value,
                // which is the inverse of the getter.
                int index = sheets.FindIndex(s =>(s as Sheet).Name==value);
                ooxmlObject.LocalSheetId = new UInt32Value ((uint)index);

            }
        }
        /// <summary>
        /// <see cref="IExcelName.NameLocal"/>
        /// </summary>
        public string NameLocal{
            get
            {
                try
                {
                    return ooxmlObject.LocalName;
                }
                catch (System.Exception exception)
                {
                    throw new ExcelException(exception);
                }
            }
        }

        /// <summary>
        /// <see cref="IExcelName.Delete"/>
        /// </summary>
        public void Delete()
        {
            try
            {
                // Detaches the element from DefinedNames. This wrapper still holds the element, so
                // its getters keep returning the old values.
                ooxmlObject.Remove();
            }
            catch (System.Exception exception)
            {
                throw new ExcelException(exception);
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
            // Nothing is released, and the wrapped element stays referenced.
            return 1;
        }
    }
}
